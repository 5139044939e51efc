/*
 * Tests the admin pages for adding, listing, editing and deleting photos, the info text and the
 * site settings. Category and Photo insert rows directly and return their new numbers. AddPhoto
 * posts the add_image form with a title, a two-line text and a category, plus an optional file
 * sent as fu_image. Png is a small byte array posted as an image/png upload.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

public class ContentAdminTests
{
    public static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 1, 2, 3 };

    public static string Category(string name)
    {
        return Site.Sql("insert into category (category_name,category_sorting) values ('" + name + "',0); select last_insert_id();");
    }

    static string Photo(string category, string title)
    {
        // Every photo inserted here points to x.png and has text containing a stored "<br>".
        return Site.Sql("insert into photos (photo_url,photo_title,photo_text,photo_date,photo_user,photo_category_no) values ('x.png','" +
            title + "','bir<br>iki','05.12.2026','yonetici'," + category + "); select last_insert_id();");
    }

    public static async Task<string> AddPhoto(Site site, string category, byte[] file, string fileName = "kedi.png")
    {
        await site.Get("admin/add_image.aspx");
        // The "\n" in the text is expected to be stored as "<br>".
        var fields = new Dictionary<string, string> { ["TextBox1"] = "Kedi", ["TextBox2"] = "satır bir\nsatır iki", ["DropDownList1"] = category };
        return await site.Post(fields, "Button1", "fu_image", fileName, file);
    }

    [Fact]
    public async Task AddPhotoChecksFileAndCategoryAndSavesIntoPhotos()
    {
        var category = Category("Hayvanlar");
        var site = await AdminTests.LogIn();

        // With a null file, no file part is posted, and the page asks for an image.
        Assert.Contains("Resim upload ediniz", await AddPhoto(site, category, null));
        // Category "0" is treated as no choice.
        Assert.Contains("Bir Kategori Seçiniz", await AddPhoto(site, "0", Png));
        // A file named sayfa.aspx is refused with the same message, and no row with that name is
        // stored.
        Assert.Contains("Resim upload ediniz", await AddPhoto(site, category, Png, "sayfa.aspx"));
        Assert.Equal("0", Site.Sql("select count(*) from photos where photo_url like '%sayfa.aspx'"));

        await AddPhoto(site, category, Png);
        Assert.EndsWith("/admin/all_images.aspx", site.Url.ToString());
        // Columns come back tab-separated: [0] photo_no, [1] photo_url, [2] photo_text, [3]
        // photo_user.
        var row = Site.Sql("select photo_no,photo_url,photo_text,photo_user from photos order by photo_no desc limit 1").Split('\t');
        Assert.Equal("satır bir<br>satır iki", row[2].Replace("\r", ""));
        Assert.Equal("yonetici", row[3]);
        // The stored name only ends with the uploaded file name, so the site may add a prefix.
        Assert.EndsWith("kedi.png", row[1]);
        // Site.Get asserts status 200, so this checks the uploaded file is served from Photos.
        await new Site().Get("Photos/" + row[1]);
        Assert.Contains("<img src=\"Photos/" + row[1] + "\"", await new Site().Get("view.aspx?photo=" + row[0]));
    }

    [Fact]
    public async Task PhotosListLinksEditAndDeletes()
    {
        var category = Category("Liste");
        var no = Photo(category, "Listelenen");
        var site = await AdminTests.LogIn();

        var html = await site.Get("admin/all_images.aspx");
        Assert.Contains("<a href=\"edit_image.aspx?no=" + no + "\">Listelenen</a>", html);
        Assert.Contains(">Liste<", html);

        await site.Get("admin/" + WebUtility.HtmlDecode(Regex.Match(html, "all_images.aspx\\?action=delete&amp;no=" + no + "&amp;key=\\w+").Value));
        Assert.Equal("0", Site.Sql("select count(*) from photos where photo_no=" + no));
    }

    [Fact]
    public async Task EditPhotoChecksAndSavesTitleTextAndCategory()
    {
        var other = Category("Diger");
        var no = Photo(Category("Ilk"), "Duzenlenecek");
        var site = await AdminTests.LogIn();

        var html = await site.Get("admin/edit_image.aspx?no=" + no);
        Assert.Contains("value=\"Duzenlenecek\"", html);
        // The edit page turns the stored "<br>" back into a newline inside the textarea. "\r" is
        // removed so the check ignores line-ending style.
        Assert.Contains("bir\niki</textarea>", html.Replace("\r", ""));
        // The path starts with "../" because the admin pages are one folder deeper than Photos.
        Assert.Contains("<img src=\"../Photos/x.png\"", html);

        Assert.Contains("Başlığı ve açıklamayı boş bırakamazsınız",
            await site.Post(new Dictionary<string, string> { ["TextBox1"] = "", ["TextBox2"] = "metin", ["DropDownList1"] = other }, "Button1"));
        await site.Post(new Dictionary<string, string> { ["TextBox1"] = "Yeni", ["TextBox2"] = "a\nb", ["DropDownList1"] = other }, "Button1");

        // Expected result: the new title, the newline stored as "<br>", and the other category
        // number, separated by tabs.
        Assert.Equal("Yeni\ta<br>b\t" + other, Site.Sql("select photo_title,photo_text,photo_category_no from photos where photo_no=" + no).Replace("\r", ""));
    }

    [Fact]
    public async Task InfoTextKeepsLineBreaks()
    {
        var site = await AdminTests.LogIn();
        await site.Get("admin/add_word.aspx");

        var html = await site.Post(new Dictionary<string, string> { ["TextBox1"] = "Hakkımızda\nikinci satır" }, "Button1");

        // The info text is kept in the info row with info_no 1.
        Assert.Equal("Hakkımızda<br>ikinci satır", Site.Sql("select info from info where info_no=1").Replace("\r", ""));
        Assert.Contains("Hakkımızda\nikinci satır</textarea>", html.Replace("\r", ""));
    }

    [Fact]
    public async Task SiteSettingsSaveAndTheLogoComesAndGoes()
    {
        var site = await AdminTests.LogIn();
        await site.Get("admin/site_settings.aspx");
        var fields = new Dictionary<string, string> { ["TextBox1"] = "http://galeri.example", ["TextBox2"] = "Galeri", ["TextBox3"] = "kod" };

        var html = await site.Post(fields, "Button1", "FileUpload1", "logo.png", Png);

        var row = Site.Sql("select site_url,site_title,site_code,site_logo from site where site_no=1").Split('\t');
        // row[..3] takes the first three columns: url, title and code.
        Assert.Equal(new[] { "http://galeri.example", "Galeri", "kod" }, row[..3]);
        Assert.EndsWith("logo.png", row[3]);
        // This src value is written without quotes.
        Assert.Contains("<img src=../images/" + row[3], html);
        await new Site().Get("images/" + row[3]);

        fields["TextBox2"] = "Galeri 2";
        await site.Post(fields, "Button1");
        // Saving without a file keeps the existing logo name.
        Assert.Equal("Galeri 2\t" + row[3], Site.Sql("select site_title,site_logo from site where site_no=1"));
        // Button2 clears the logo, and the page then offers the file input again.
        html = await site.Post(fields, "Button2");
        Assert.Equal("", Site.Sql("select site_logo from site where site_no=1"));
        Assert.Contains("type=\"file\" name=\"FileUpload1\"", html);
    }
}
