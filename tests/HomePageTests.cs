/*
 * Checks that the home page is sent as utf-8. It also checks that its statistics give the photo
 * and category counts read straight from the database, after one row of each is inserted.
 */
using System.Threading.Tasks;
using Xunit;

public class HomePageTests
{
    [Fact]
    public async Task HomePageShowsStatisticsFromTheDatabase()
    {
        // last_insert_id() in the second statement links the new photo to the category just
        // inserted.
        Site.Sql("insert into category (category_name,category_sorting) values ('İstatistik',99);" +
                 "insert into photos (photo_url,photo_title,photo_text,photo_date,photo_user,photo_category_no) values ('s.png','Sayım','metin','01.12.2026','yonetici',last_insert_id());");
        var photos = Site.Sql("select count(*) from photos");
        var categories = Site.Sql("select count(*) from category");

        var site = new Site();
        var html = await site.Get("default.aspx");

        Assert.Equal("utf-8", site.Charset);
        Assert.Contains("Sitede " + photos + " tane resim", html);
        Assert.Contains(categories + " tane kategori bulunmaktadır", html);
    }
}
