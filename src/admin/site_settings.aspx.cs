/*
 * Admin page that shows and edits the site settings: URL, title, code and an optional logo image.
 * Page_Load redirects visitors without an Admins session value to default.aspx; on first load
 * only, get_site fills the text boxes and picks the MultiView view by whether a logo is stored.
 * Button1_Click saves an accepted uploaded image under ../images with a time-hashed prefix and
 * updates row site_no 1; Button2_Click clears the logo. Both handlers redirect to the same URL so
 * the row is read again, and errors appear in Label1.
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
            // The return stops further work in this handler once the visitor is being redirected.
            return;
        }

        // Filling only on the first request matters: on a postback it would overwrite the user's
        // edits before Button1_Click reads them.
        if (!this.Page.IsPostBack)
        {
            get_site();
        }

    }
    protected void get_site()
    {
        string SQL = null;
        MySQLConnection conn = null;
        MySQLCommand comm = null;
        MySQLDataReader dr = null;

        try
        {
            // Limit 1 with descending site_no reads just the row with the highest number.
            SQL = "select * from site order by site_no desc limit 1";
            conn = new MySQLConnection();
            conn.ConnectionString = MyGlobals.GloConnStr;
            conn.Open();
            comm = new MySQLCommand();
            comm.Connection = conn;
            comm.CommandType = CommandType.Text;
            comm.CommandText = SQL;
            dr = comm.ExecuteReaderEx();

            while (dr.Read())
            {
                string logo = null;

                logo = dr["site_logo"].ToString();
                // A null, empty or single-space logo counts as no logo and shows view 0; any other
                // value shows view 1 with the image from ../images.
                if (logo == null || logo == " " || logo == "")
                {
                    MultiView1.ActiveViewIndex = 0;
                }
                else
                {
                    MultiView1.ActiveViewIndex = 1;
                    Label2.Text = "<img src=../images/" + dr["site_logo"] + " height=150 />";
                }

                TextBox1.Text = dr["site_url"].ToString();
                TextBox2.Text = dr["site_title"].ToString();
                TextBox3.Text = dr["site_code"].ToString();


            }
        }
        catch (Exception ex) { Label1.Text = ex.Message; }
        finally
        {
            if ((conn != null) && (conn.State == ConnectionState.Open)) conn.Dispose();
            if (comm != null) comm.Dispose();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string SQL = null;
        MySQLConnection conn = null;
        MySQLParameter[] parameters = null;
        MySQLCommand comm = null;

        string zaman;
        string dosyaadi;
        // Seconds, minutes, hour, day, month and year, unpadded and each followed by an
        // underscore, make a string that changes every second.
        zaman = DateTime.Now.Second + "_" + DateTime.Now.Minute + "_" + DateTime.Now.Hour + "_" + DateTime.Today.Day + "_" + DateTime.Today.Month + "_" + DateTime.Today.Year + "_";
        // The MD5 hex hash of that time string becomes a prefix to the uploaded file name, so the
        // same file name uploaded in different seconds gets a different stored name.
        dosyaadi = "RALLEREX_NET_" + FormsAuthentication.HashPasswordForStoringInConfigFile(zaman, "md5");

        try
        {

            if (FileUpload1.HasFile)
            {
                // The file is written to disk only if both its content type and its extension pass
                // IsImageUpload.
                if (IsImageUpload())
                {
                    FileUpload1.SaveAs(Server.MapPath("../images/") + dosyaadi + FileUpload1.FileName);
                }

            }
            // Coalesce keeps the stored site_logo whenever @prmlogo is null, so the other fields
            // can be saved without touching the logo.
            SQL = "update site set site_url=@prmurl,site_title=@prmtitle,site_logo=coalesce(@prmlogo,site_logo),site_code=@prmcode where site_no=1";
            parameters = new MySQLParameter[4];

            parameters[0] = new MySQLParameter("@prmurl", DbType.String);
            parameters[0].Value = TextBox1.Text;

            parameters[1] = new MySQLParameter("@prmtitle", DbType.String);
            parameters[1].Value = TextBox2.Text;

            parameters[2] = new MySQLParameter("@prmlogo", DbType.String);
            if (FileUpload1.HasFile)
            {
                if (IsImageUpload())
                {
                    parameters[2].Value = dosyaadi + FileUpload1.FileName;
                }
            }
            else
            {
                // With no file posted, the null value makes coalesce keep the current logo.
                parameters[2].Value = null;
            }

            parameters[3] = new MySQLParameter("@prmcode", DbType.String);
            parameters[3].Value = TextBox3.Text;

            conn = new MySQLConnection();
            conn.ConnectionString = MyGlobals.GloConnStr;
            conn.Open();
            comm = new MySQLCommand();
            comm.Connection = conn;
            comm.CommandType = CommandType.Text;
            comm.CommandText = SQL;
            comm.Parameters.AddRange(parameters);
            comm.ExecuteNonQuery();

            // Redirecting to the same URL turns the next load into a fresh request, so get_site
            // shows the saved values.
            Response.Redirect(Request.Url.AbsoluteUri);
        }
        catch (Exception ex) { Label1.Text = ex.Message; }
        finally
        {
            if ((conn != null) && (conn.State == ConnectionState.Open)) conn.Dispose();
            if (comm != null) comm.Dispose();
        }

    }
    /// <summary>
    /// Both checks must pass. Worked example: "photo.PNG" sent as image/png passes because the
    /// extension is lower-cased first; a ".png" file sent as text/plain fails.
    /// </summary>
    private bool IsImageUpload()
    {
        string type = FileUpload1.PostedFile.ContentType;
        string ext = System.IO.Path.GetExtension(FileUpload1.FileName).ToLowerInvariant();
        bool typeOk = type == "image/jpeg" || type == "image/jpg" || type == "image/gif" || type == "image/png";
        bool extOk = ext == ".jpg" || ext == ".jpeg" || ext == ".gif" || ext == ".png";
        return typeOk && extOk;
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        string SQL = null;
        MySQLConnection conn = null;
        MySQLCommand comm = null;
        MySQLParameter[] parameters = null;

        try
        {
            SQL = "update site set site_logo=@prmlogo where site_no=1";
            parameters = new MySQLParameter[1];

            parameters[0] = new MySQLParameter("@prmlogo", DbType.String);
            // An empty string, unlike null, overwrites the logo; get_site then treats it as no
            // logo and shows view 0.
            parameters[0].Value = "";

            conn = new MySQLConnection();
            conn.ConnectionString = MyGlobals.GloConnStr;
            conn.Open();
            comm = new MySQLCommand();
            comm.Connection = conn;
            comm.CommandType = CommandType.Text;
            comm.CommandText = SQL;
            comm.Parameters.AddRange(parameters);
            comm.ExecuteNonQuery();

            Response.Redirect(Request.Url.AbsoluteUri);
        }
        catch (Exception ex) { Label1.Text = ex.Message; }
        finally
        {
            if ((conn != null) && (conn.State == ConnectionState.Open)) conn.Dispose();
            if (comm != null) comm.Dispose();
        }
    }
}
