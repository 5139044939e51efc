/*
 * Tests adding, reordering, deleting and renaming categories through the admin pages. Order first
 * reads this session's key from the category list, then optionally requests an action on a
 * category found by name. It returns the category names in the order shown, joined by spaces, so
 * each test compares an order as one string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

public class CategoryTests
{
    static async Task<string> Add(Site site, string name)
    {
        await site.Get("admin/add_category.aspx");
        return await site.Post(new Dictionary<string, string> { ["TextBox1"] = name }, "Button1");
    }

    static string No(string name)
    {
        // If several categories share a name, the output holds one number per line.
        return Site.Sql("select category_no from category where category_name='" + name + "'");
    }

    static async Task<string> Order(Site site, string action = null, string name = null)
    {
        // Every delete link in a session carries the same key, so the first match is enough.
        var key = Regex.Match(await site.Get("admin/all_categories.aspx"), "key=(\\w+)").Groups[1].Value;
        var html = await site.Get("admin/all_categories.aspx" + (action == null ? "" : "?action=" + action + "&no=" + No(name) + "&key=" + key));
        // Takes the link text of each edit_category link in page order.
        return string.Join(" ", Regex.Matches(html, "edit_category.aspx\\?no=\\d+\">([^<]*)<").Select(m => m.Groups[1].Value));
    }

    [Fact]
    public async Task AddCategoryChecksTheBoxAndPutsTheNewOneLast()
    {
        var site = await AdminTests.LogIn();

        Assert.Contains("Kutucuğu doldurunuz.", await Add(site, ""));

        await Add(site, "Yeni Kategori");
        Assert.EndsWith("/admin/all_categories.aspx", site.Url.ToString());
        Assert.EndsWith("Yeni Kategori", await Order(site));
        Assert.Contains("photo_category=" + No("Yeni Kategori") + "\">Yeni Kategori</a>", await new Site().Get("default.aspx"));
    }

    [Fact]
    public async Task MovesSwapWithTheNeighbourAndDeleteClosesTheGap()
    {
        // Clears every category so that only the three added below are listed.
        Site.Sql("delete from category");
        var site = await AdminTests.LogIn();
        foreach (var name in new[] { "Bir", "Iki", "Uc" }) await Add(site, name);
        Assert.Equal("Bir Iki Uc", await Order(site));

        // Moving the first category up changes nothing. Moving Uc up from "Bir Iki Uc" swaps it
        // with Iki, giving "Bir Uc Iki", and a second move gives "Uc Bir Iki".
        Assert.Equal("Bir Iki Uc", await Order(site, "up", "Bir"));
        Assert.Equal("Bir Uc Iki", await Order(site, "up", "Uc"));
        Assert.Equal("Uc Bir Iki", await Order(site, "up", "Uc"));
        Assert.Equal("Uc Bir Iki", await Order(site, "down", "Iki"));
        Assert.Equal("Bir Uc Iki", await Order(site, "down", "Uc"));
        // Moving the last category down also changes nothing.
        Assert.Equal("Bir Iki Uc", await Order(site, "down", "Uc"));

        var iki = No("Iki");
        Assert.Equal("Bir Uc", await Order(site, "delete", "Iki"));
        // Deleting the same number a second time is requested. The next move still swaps only the
        // remaining two categories, giving "Uc Bir".
        await site.Get("admin/all_categories.aspx?action=delete&no=" + iki + "&key=" + Regex.Match(site.Html, "key=(\\w+)").Groups[1].Value);
        Assert.Equal("Uc Bir", await Order(site, "up", "Uc"));
        var menu = await new Site().Get("default.aspx");
        // The public menu lists categories in the same order as the admin list.
        Assert.True(menu.IndexOf(">Uc</a>") < menu.IndexOf(">Bir</a>"));
    }

    [Fact]
    public async Task RenameACategory()
    {
        var site = await AdminTests.LogIn();
        await Add(site, "Eski Ad");
        var no = No("Eski Ad");

        Assert.Contains("value=\"Eski Ad\"", await site.Get("admin/edit_category.aspx?no=" + no));
        await site.Post(new Dictionary<string, string> { ["TextBox1"] = "Yeni Ad" }, "Button1");

        Assert.Equal("Yeni Ad", Site.Sql("select category_name from category where category_no=" + no));
    }
}
