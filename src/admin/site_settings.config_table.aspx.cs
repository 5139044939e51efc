/*
 * Lets a signed-in admin view the site name, title, keywords and logo from the config table, and
 * remove or upload the logo. On first load set_site fills the text boxes and sets Button1's
 * caption. Button1_Click later reads that caption to choose between removing the logo and
 * uploading a new one. Both paths save through set_controls, which updates every config row, or
 * inserts a row when called with edit false. Uploaded images are written under the site's images
 * folder, and their stored path is relative to the admin folder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MySQLDriverCS;



public partial class admin_site_settings : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Admins"] == null)
        {
            Response.Redirect("default.aspx");
        }
        else
        {
            // Filling the form only on the first request keeps an admin's edits in the text boxes
            // from being overwritten on postback.
            if (!IsPostBack)
            {
                set_site();
                Label1.Text = "SİTE AYARLARI";
            }
        }
    }
    protected void set_site()
    {
        string sorgu = null;
        MySQLConnection baglanti = null;
        MySQLCommand komut = null;
        MySQLDataReader okuyucu = null;
        try
        {
            sorgu = "select * from config";
            baglanti = new MySQLConnection();
            baglanti.ConnectionString = MyGlobals.GloConnStr;
            baglanti.Open();
            komut = new MySQLCommand();
            komut.Connection = baglanti;
            komut.CommandType = CommandType.Text;
            komut.CommandText = sorgu;
            okuyucu = komut.ExecuteReader();
            // Only the first config row is read; with no rows the controls keep their current
            // values.
            if (okuyucu.HasRows == true && okuyucu.Read())
            {
                TextBox1.Text = okuyucu["site_name"].ToString();
                TextBox2.Text = okuyucu["site_title"].ToString();
                TextBox3.Text = okuyucu["site_keyword"].ToString();
                // An empty logo column means no logo. Otherwise Button1 switches to its remove
                // caption and View2 is shown.
                if (okuyucu["site_logo"].ToString() == null || okuyucu["site_logo"].ToString() == "")
                {
                    Label2.Text = "SİTE LOGOSU YÜKLENMEMİŞ";
                    Button1.Text = "Yükle";
                }
                else
                {
                    // The stored path carries a ../ prefix for use from the admin folder, which is
                    // stripped for display, so ../images/123_logo.png shows as
                    // images/123_logo.png.
                    Label2.Text = okuyucu["site_logo"].ToString().Replace("../", "");
                    Button1.Text = "Kaldır";
                    MultiView1.SetActiveView(View2);
                }
            }
        }
        catch (Exception hata)
        {
            Response.Redirect(hata.Message);
        }
        finally
        {
            if (baglanti != null)
            {
                if (baglanti.State == ConnectionState.Open)
                {
                    baglanti.Dispose();
                }
            }
            if (komut != null)
            {
                komut.Dispose();
            }
            if (okuyucu != null)
            {
                okuyucu.Dispose();
            }
        }
    }
    /// <summary>
    /// The name argument is not written by either branch: the update leaves site_name alone, and
    /// the insert uses a fixed site name literal.
    /// </summary>
    protected void set_controls(Boolean edit, String name, String title, String keyword, String logo)
    {
        if (edit == true)
        {
            string sorgu = null;
            MySQLConnection baglanti = null;
            MySQLCommand komut = null;
            MySQLParameter[] param = new MySQLParameter[3];
            param[0] = new MySQLParameter("@prmtitle", DbType.String);
            param[0].Value = title;
            param[1] = new MySQLParameter("@prmkeyword", DbType.String);
            param[1].Value = keyword;
            param[2] = new MySQLParameter("@prmlogo", DbType.String);
            param[2].Value = logo;
            try
            {
                // The update has no WHERE clause, so it applies to every row in config.
                sorgu = "update config set site_title=@prmtitle,site_keyword=@prmkeyword,site_logo=@prmlogo";
                baglanti = new MySQLConnection();
                baglanti.ConnectionString = MyGlobals.GloConnStr;
                baglanti.Open();
                komut = new MySQLCommand();
                komut.Connection = baglanti;
                komut.CommandType = CommandType.Text;
                komut.CommandText = sorgu;
                komut.Parameters.AddRange(param);
                komut.ExecuteNonQuery();
                // On success the page reloads with action=edited; any failure is swallowed and the
                // method returns without a message.
                Response.Redirect("site_settings.aspx?action=edited");
            }
            catch
            {
            }
        }
        else
        {
            string sorgu = null;
            MySQLConnection baglanti = null;
            MySQLCommand komut = null;
            MySQLParameter[] param = new MySQLParameter[4];
            param[0] = new MySQLParameter("@prmname", DbType.String);
            param[0].Value = "www.sample-site.example";
            param[1] = new MySQLParameter("@prmtitle", DbType.String);
            param[1].Value = title;
            param[2] = new MySQLParameter("@prmkeyword", DbType.String);
            param[2].Value = keyword;
            param[3] = new MySQLParameter("@prmlogo", DbType.String);
            param[3].Value = logo;
            try
            {
                sorgu = "insert into config(site_name, site_title, site_keyword, site_logo) values(@prmname, @prmtitle,@prmkeyword,@prmlogo)";
                baglanti = new MySQLConnection();
                baglanti.ConnectionString = MyGlobals.GloConnStr;
                baglanti.Open();
                komut = new MySQLCommand();
                komut.Connection = baglanti;
                komut.CommandType = CommandType.Text;
                komut.CommandText = sorgu;
                komut.Parameters.AddRange(param);
                komut.ExecuteNonQuery();
            }
            catch (Exception haa)
            {
                Label1.Text = haa.Message;
            }
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        MultiView1.SetActiveView(View1);
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Button1's caption, set by set_site, picks the mode: the remove caption clears the logo
        // column, and any other caption tries an upload.
        if (Button1.Text == "Kaldır")
        {
            // Saving an empty logo string makes set_site take its no-logo branch, resetting the
            // label and caption.
            set_controls(true, TextBox1.Text,TextBox2.Text,TextBox3.Text, "");
            set_site();
            Label1.Text = "LOGO KALDIRILDI";
        }
        else
        {
            if (FileUpload1.HasFile && IsImageUpload())
            {
                Label1.Text = "";
                try
                {
                    // Prefixing the current tick count keeps two uploads of logo.png apart, for
                    // example as 638000000000000000_logo.png.
                    string logo = DateTime.Now.Ticks + "_" + FileUpload1.FileName;
                    FileUpload1.SaveAs(Server.MapPath("~/images/") + logo);
                    // The ../images/ prefix makes the path resolve from the admin folder, and it
                    // is the same prefix set_site strips for display.
                    set_controls(true, TextBox1.Text, TextBox2.Text, TextBox3.Text, "../images/" + logo);
                    Response.Redirect("site_settings.aspx");
                }
                catch (Exception ex)
                {
                    Label1.Text = ex.Message;
                }
            }
            else
            {
                Label1.Text = "YÜKLENECEK LOGO SEÇİLMEMİŞ";
            }
        }
    }
    /// <summary>
    /// Both the MIME type the browser sent and the lowercased extension must be allowed. So
    /// photo.PNG sent as image/png passes, while a .png sent as text/plain or a file with no
    /// extension fails.
    /// </summary>
    private bool IsImageUpload()
    {
        string type = FileUpload1.PostedFile.ContentType;
        string ext = System.IO.Path.GetExtension(FileUpload1.FileName).ToLowerInvariant();
        bool typeOk = type == "image/jpeg" || type == "image/jpg" || type == "image/gif" || type == "image/png";
        bool extOk = ext == ".jpg" || ext == ".jpeg" || ext == ".gif" || ext == ".png";
        return typeOk && extOk;
    }
}
