/*
 * Builds the HTML fragments that GridView templates show for each bound row. Each public method
 * reads columns through DataBinder.Eval and HTML-encodes any text a user sees. Most of them wrap
 * the result in a link to a public or admin page. Row numbers go into URLs through field() without
 * encoding, while displayed text goes through encoded(). Delete links also carry the per-session
 * value from key(), so rendering them needs session state.
 */
using System;
using System.Web;
using System.Web.UI;

// GridView şablonlarındaki etiketlerin HTML'i; item, sayfanın bağladığı tablonun bir satırı (Container.DataItem)
public class GridViewBind
{
    private static string field(object item, string name)
    {
        // A null or DBNull column value becomes an empty string rather than throwing.
        return Convert.ToString(DataBinder.Eval(item, name));
    }

    private static string encoded(object item, string name)
    {
        // Encodes the column text for HTML, for example "Çam & Ladin" becomes "&#199;am &amp;
        // Ladin", as the photo page test expects.
        return HttpUtility.HtmlEncode(field(item, name));
    }

    private static string link(string href, string text)
    {
        // Both href and text are inserted as given, so callers pass text that is already encoded.
        return "<a href=\"" + href + "\">" + text + "</a>";
    }

    // silme bağlantılarının oturuma özgü anahtarı: sayfa, bağlantıdaki anahtar bununla aynıysa siler
    public static string key()
    {
        if (HttpContext.Current.Session["key"] == null)
        {
            // Created on first use and then reused for the rest of the session. The "N" format is
            // 32 hex digits with no hyphens, which is why the tests can match it with \w+.
            HttpContext.Current.Session["key"] = Guid.NewGuid().ToString("N");
        }
        return (string)HttpContext.Current.Session["key"];
    }

    //=========site================
    public static string image(object item)
    {
        return link("view.aspx?photo=" + field(item, "photo_no"),
            "<img src=\"Photos/" + encoded(item, "photo_url") + "\" width=\"100\" height=\"100\" border=\"0\" />");
    }

    public static string title(object item)
    {
        return encoded(item, "photo_title");
    }

    public static string text(object item)
    {
        // After encoding, only the encoded "<br>" is turned back into a real break. For example
        // "Gezi<br>1 < 2" becomes "Gezi<br>1 &lt; 2".
        return encoded(item, "photo_text").Replace("&lt;br&gt;", "<br>");
    }

    public static string date(object item)
    {
        return encoded(item, "photo_date");
    }

    public static string user(object item)
    {
        return encoded(item, "photo_user");
    }

    public static string category(object item)
    {
        return link("default.aspx?photo_category=" + field(item, "category_no"), encoded(item, "category_name"));
    }

    //=========admin================
    public static string admin_get_admin_username(object item)
    {
        return link("edit_admin.aspx?no=" + field(item, "yonetici_no"), encoded(item, "yonetici_adi"));
    }

    public static string admin_get_admin_name(object item)
    {
        return encoded(item, "yonetici_soyadi");
    }

    public static string admin_get_admin_delete(object item)
    {
        // The separators are written as &amp; because the URL sits inside an HTML attribute; the
        // browser requests it with plain & characters.
        return link("all_admins.aspx?action=delete&amp;no=" + field(item, "yonetici_no") + "&amp;key=" + key(), "Sil");
    }

    public static string admin_get_category_name(object item)
    {
        return link("edit_category.aspx?no=" + field(item, "category_no"), encoded(item, "category_name"));
    }

    public static string admin_get_category_up(object item)
    {
        // Unlike the delete links, the up and down links carry no key.
        return link("all_categories.aspx?action=up&amp;no=" + field(item, "category_no"), "Yukarı");
    }

    public static string admin_get_category_down(object item)
    {
        return link("all_categories.aspx?action=down&amp;no=" + field(item, "category_no"), "Aşağı");
    }

    public static string admin_get_category_delete(object item)
    {
        return link("all_categories.aspx?action=delete&amp;no=" + field(item, "category_no") + "&amp;key=" + key(), "Sil");
    }

    public static string admin_get_image_title(object item)
    {
        return link("edit_image.aspx?no=" + field(item, "photo_no"), encoded(item, "photo_title"));
    }

    public static string admin_get_image_category(object item)
    {
        return encoded(item, "category_name");
    }

    public static string admin_get_image_delete(object item)
    {
        return link("all_images.aspx?action=delete&amp;no=" + field(item, "photo_no") + "&amp;key=" + key(), "Sil");
    }
}
