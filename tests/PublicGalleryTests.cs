/*
 * Tests the public pages: the home page listing and paging, the category filter, the photo page
 * and voting. Category and Photo insert rows directly; Photo sets photo_click and uses the title
 * for the file name, the title and the text. Titles collects the decoded text of elements whose
 * tag contains IMAGE_TITLE, in page order.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

public class PublicGalleryTests
{
    static string Category(string name)
    {
        return Site.Sql("insert into category (category_name,category_sorting) values ('" + name + "',0); select last_insert_id();");
    }

    static string Photo(string category, string title, int clicks)
    {
        return Site.Sql("insert into photos (photo_url,photo_title,photo_text,photo_date,photo_user,photo_category_no,photo_click) values ('" +
            title + ".png','" + title + "','Metni " + title + "','05.12.2026','yonetici'," + category + "," + clicks + "); select last_insert_id();");
    }

    static string[] Titles(string html)
    {
        var titles = new List<string>();
        foreach (Match m in Regex.Matches(html, "IMAGE_TITLE[^>]*>([^<]*)<"))
            titles.Add(System.Net.WebUtility.HtmlDecode(m.Groups[1].Value));
        return titles.ToArray();
    }

    [Fact]
    public async Task HomePageListsTheMostViewedFourAPageAndPagesOn()
    {
        var category = Category("Gezi");
        // Click counts 900001 to 900005 put these photos ahead of lower-count rows in the
        // most-viewed order. With four per page, the first page shows Gezi5 to Gezi2 and the next
        // page starts with Gezi1.
        for (int i = 1; i <= 5; i++) Photo(category, "Gezi" + i, 900000 + i);
        // The text mixes a stored "<br>" and a bare "<" to check that the break survives and "<"
        // is encoded.
        Site.Sql("update photos set photo_text='Gezi<br>1 < 2' where photo_title='Gezi5'");
        var site = new Site();

        var html = await site.Get("default.aspx");

        Assert.Equal(new[] { "Gezi5", "Gezi4", "Gezi3", "Gezi2" }, Titles(html));
        Assert.Contains("href=\"default.aspx?photo_category=" + category + "\">Gezi</a>", html);
        Assert.Contains("<a href=\"view.aspx?photo=", html);
        Assert.Contains(">Gezi<br>1 &lt; 2</span>", html);
        // Posting the .x and .y fields of an image button is how a browser submits a click on it.
        // Here it moves the grid to its next page.
        html = await site.Post(new Dictionary<string, string> { ["gv_image$ctl01$ctl01.x"] = "1", ["gv_image$ctl01$ctl01.y"] = "1" });
        Assert.Equal("Gezi1", Titles(html)[0]);
    }

    [Fact]
    public async Task CategoryFilterShowsItsPhotosAndAnEmptyOneGoesHome()
    {
        var category = Category("Deniz");
        Photo(category, "Dalga", 0);
        var empty = Category("Boş");
        var site = new Site();

        Assert.Equal(new[] { "Dalga" }, Titles(await site.Get("default.aspx?photo_category=" + category)));

        // Filtering by a category with no photos redirects to the home page.
        await site.Get("default.aspx?photo_category=" + empty);
        Assert.EndsWith("/default.aspx", site.Url.ToString());
    }

    [Fact]
    public async Task PhotoPageShowsThePhotoAndCountsTheVisit()
    {
        var category = Category("Orman & Su");
        // One visit should raise the click count from 1000000000 to 1000000001.
        var photo = Photo(category, "Çam & Ladin", 1000000000);
        Site.Sql("update photos set photo_text='Metni<br>1 < 2' where photo_no=" + photo);
        var site = new Site();

        var html = await site.Get("view.aspx?photo=" + photo);
        Assert.Equal("1000000001", Site.Sql("select photo_click from photos where photo_no=" + photo));
        // The count is reset so this photo does not stay at the top of the home page's most-viewed
        // list for later tests.
        Site.Sql("update photos set photo_click=0 where photo_no=" + photo);

        Assert.Contains("<img src=\"Photos/&#199;am &amp; Ladin.png\"", html);
        Assert.Contains("<b>&#199;am &amp; Ladin</b>", html);
        Assert.Contains("Metni<br>1 &lt; 2", html);
        // The photo page writes this category link without quotes around href.
        Assert.Contains("<a href=default.aspx?photo_category=" + category + ">Orman &amp; Su</a>", html);
        Assert.Contains(">&#199;am &amp; Ladin</a> başlıklı resim", html);
        Assert.Contains("title=\"Resmi Oyla\"", html);

        // An unknown photo number, or no number at all, sends the visitor to the home page.
        await site.Get("view.aspx?photo=99999999");
        Assert.EndsWith("/default.aspx", site.Url.ToString());
        await site.Get("view.aspx");
        Assert.EndsWith("/default.aspx", site.Url.ToString());
    }

    [Fact]
    public async Task VoteCountsOncePerBrowser()
    {
        var photo = Photo(Category("Oylama"), "Oy", 0);
        var site = new Site();

        // A vote of 100000 is refused and changes neither the rate total nor the vote count.
        await site.Get("view.aspx?photo=" + photo + "&vote=100000");
        Assert.Equal("0\t0", Site.Sql("select photo_rate,photo_rate_click from photos where photo_no=" + photo));

        var html = await site.Get("view.aspx?photo=" + photo + "&vote=60");
        Assert.Equal("60\t1", Site.Sql("select photo_rate,photo_rate_click from photos where photo_no=" + photo));
        Assert.Contains("1 kişi oyladı", html);
        // After one vote, the same Site, with the same cookies, is told it has already voted. The
        // later vote of 100 leaves the row unchanged.
        Assert.Contains("Daha önce bu resmi oylamışsınız", html);

        await site.Get("view.aspx?photo=" + photo + "&vote=100");
        Assert.Equal("60\t1", Site.Sql("select photo_rate,photo_rate_click from photos where photo_no=" + photo));
    }
}
