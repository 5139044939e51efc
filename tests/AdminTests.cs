/*
 * End-to-end tests for the admin login page and the pages that manage administrators. They drive
 * the running site through Site and check stored rows with Site.Sql. LogIn returns a logged-in
 * Site that the other test classes reuse; its default credentials assume an administrator
 * "yonetici" with password "sifre123" exists. Admin inserts a row directly and returns its new
 * number. Submit fills TextBox1..N and presses Button1.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

public class AdminTests
{
    /// <summary>
    /// Login counts as successful only when the site ends on admin/dairy.aspx. From then on, the
    /// session cookie kept by this Site carries the login.
    /// </summary>
    public static async Task<Site> LogIn(string name = "yonetici", string password = "sifre123")
    {
        var site = new Site();
        // The page is fetched first so Post can copy its hidden fields and its form action.
        await site.Get("admin/default.aspx");
        await site.Post(new Dictionary<string, string> { ["TextBox1"] = name, ["TextBox2"] = password }, "Button1");
        Assert.EndsWith("/admin/dairy.aspx", site.Url.ToString());
        return site;
    }

    static string Admin(string name, string password)
    {
        // last_insert_id() runs in the same mariadb session, so the query returns the new
        // yonetici_no. The surname is stored as "Ad " plus the name, which the settings test later
        // expects as "Ad kendisi".
        return Site.Sql("insert into yoneticiler (yonetici_adi,yonetici_soyadi,yonetici_sifresi) values ('" + name + "','Ad " + name + "','" + password + "'); select last_insert_id();");
    }

    static async Task<string> Submit(Site site, params string[] boxes)
    {
        var fields = new Dictionary<string, string>();
        // Boxes map by position, so Submit(site, "a", "b") posts TextBox1=a and TextBox2=b.
        for (int i = 0; i < boxes.Length; i++) fields["TextBox" + (i + 1)] = boxes[i];
        return await site.Post(fields, "Button1");
    }

    [Fact]
    public async Task LoginChecksItsFieldsAndLetsTheAdministratorIn()
    {
        var site = new Site();
        // An admin page requested without logging in ends on the login page.
        await site.Get("admin/all_admins.aspx");
        Assert.EndsWith("/admin/default.aspx", site.Url.ToString());

        Assert.Contains("Boş Bırakamazsınız", await Submit(site, "yonetici", ""));
        Assert.Contains("Girilen karakterler çok kısa", await Submit(site, "yon", "sifre123"));
        // "SIFRE123" is refused while "sifre123" works, so the password check is case-sensitive.
        Assert.Contains("Lütfen bilgilerinizi tekrar kontrol ediniz", await Submit(site, "yonetici", "SIFRE123"));

        await LogIn();
    }

    [Fact]
    public async Task AddAdministratorChecksAndTheNewOneCanLogIn()
    {
        var site = await LogIn();
        await site.Get("admin/add_admin.aspx");

        Assert.Contains("Zaten yonetici adında bir yönetici var", await Submit(site, "yonetici", "Ad", "parola1", "parola1"));
        Assert.Contains("Yazdığınız şifreler birbiryle uyuşmuyor", await Submit(site, "editor1", "Ad", "parola1", "parola2"));
        Assert.Contains("Lütfen bütün alanları doldurunuz", await Submit(site, "editor1", "", "parola1", "parola1"));
        // Names and passwords under 5 characters are refused: "edi" and "par" each fail.
        Assert.Contains("Kullanıcı adı 5 karakter", await Submit(site, "edi", "Ad", "parola1", "parola1"));
        Assert.Contains("Şifre 5 karakter", await Submit(site, "editor1", "Ad", "par", "par"));

        var html = await Submit(site, "editor1", "Editör Bir", "parola1", "parola1");
        Assert.EndsWith("/admin/all_admins.aspx", site.Url.ToString());
        Assert.Contains(">editor1</a>", html);
        // The list encodes the surname, so ö appears as &#246;.
        Assert.Contains("Edit&#246;r Bir", html);

        await LogIn("editor1", "parola1");
    }

    [Fact]
    public async Task AdministratorsListLinksEditAndDeletes()
    {
        var no = Admin("silinecek", "parola1");
        var site = await LogIn();

        var html = await site.Get("admin/all_admins.aspx");
        Assert.Contains("<a href=\"edit_admin.aspx?no=" + no + "\">silinecek</a>", html);
        Assert.Contains("all_admins.aspx?action=delete&amp;no=" + no + "&amp;key=", html);

        // The delete link is taken from the page so it carries this session's key. HtmlDecode
        // turns &amp; back into & before the request.
        html = await site.Get("admin/" + WebUtility.HtmlDecode(Regex.Match(html, "all_admins.aspx\\?action=delete&amp;no=" + no + "&amp;key=\\w+").Value));
        Assert.Equal("0", Site.Sql("select count(*) from yoneticiler where yonetici_no=" + no));
        Assert.DoesNotContain(">silinecek</a>", html);
    }

    [Fact]
    public async Task RenameAnAdministrator()
    {
        var no = Admin("eskiadi", "parola1");
        var site = await LogIn();

        Assert.Contains("value=\"eskiadi\"", await site.Get("admin/edit_admin.aspx?no=" + no));
        var html = await Submit(site, "yeniadi");

        Assert.Equal("yeniadi", Site.Sql("select yonetici_adi from yoneticiler where yonetici_no=" + no));
        Assert.Contains("value=\"yeniadi\"", html);
    }

    [Fact]
    public async Task OwnSettingsShowAndSaveTheLoggedInAdministrator()
    {
        var no = Admin("kendisi", "parola1");
        var site = await LogIn("kendisi", "parola1");

        var html = await site.Get("admin/admin_settings.aspx");
        Assert.Contains("value=\"kendisi\"", html);
        Assert.Contains("value=\"Ad kendisi\"", html);
        // The settings page puts the stored password back into its box.
        Assert.Contains("value=\"parola1\"", html);

        Assert.Contains("Yazdığınız şifreler birbiryle uyuşmuyor", await Submit(site, "kendisi", "Ad", "parola2", "parola3"));
        await Submit(site, "kendisi2", "Yeni Ad", "parola2", "parola2");

        Assert.EndsWith("/admin/all_admins.aspx", site.Url.ToString());
        // Because of the -N and -B options, Sql returns the row's columns separated by tabs.
        Assert.Equal("kendisi2\tYeni Ad\tparola2", Site.Sql("select yonetici_adi,yonetici_soyadi,yonetici_sifresi from yoneticiler where yonetici_no=" + no));
        var category = ContentAdminTests.Category("Kendi");
        // Uploading a photo right after the rename checks that the session now holds the new name.
        // The new photo's photo_user must be "kendisi2".
        await ContentAdminTests.AddPhoto(site, category, ContentAdminTests.Png);
        // The category is removed straight away; only the photo row is checked after it.
        Site.Sql("delete from category where category_no=" + category);
        Assert.Equal("kendisi2", Site.Sql("select photo_user from photos order by photo_no desc limit 1"));
    }
}
