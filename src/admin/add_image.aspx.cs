/*
 * Admin page that saves an uploaded image into the ../Photos folder and records it as a row in the
 * photos table. Page_Load sends any request without Session["Admins"] to default.aspx, and on the
 * first load fills the category dropdown through get_category. Button1_Click requires a file that
 * passes IsImageUpload and a category other than "0", saves the file under a time-based hashed
 * prefix, inserts the row with parameters, then redirects to all_images.aspx. Errors in
 * Button1_Click are shown in Label1, while get_category ignores its own errors.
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
using AllOperations;

public class admin_add_image : System.Web.UI.Page
{
    protected TextBox TextBox1;
    protected TextBox TextBox2;
    protected FileUpload fu_image;
    protected DropDownList DropDownList1;
    protected Label Label1;
    protected Button Button1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks also pass through here, so Button1_Click only runs once this check has found
        // an Admins object to cast.
        if (Session["Admins"] == null)
        {
            Response.Redirect("default.aspx");
        }
        else
        {
            // Binding only on the first load keeps a rebind on postback from resetting the
            // category the user selected.
            if (!IsPostBack)
            {
                get_category();
            }
        }
    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        string sql = null;
        MySQLConnection cnn = null;
        MySQLCommand cmd = null;
        MySQLParameter[] prms = null;

        Admins admins = (Admins)Session["Admins"];

        string zaman;
        string dosyaadi;
        // Fields are not zero-padded and go from seconds up to year; second 9, minute 5, hour 14
        // give "9_5_14_", followed by day, month and year.
        zaman = DateTime.Now.Second + "_" + DateTime.Now.Minute + "_" + DateTime.Now.Hour + "_" + DateTime.Today.Day + "_" + DateTime.Today.Month + "_" + DateTime.Today.Year + "_";

        // The MD5 hash is 32 hex characters, so dosyaadi is the fixed prefix plus those
        // characters; the uploaded file's own name is appended to it when saving.
        dosyaadi = "RALLEREX_NET_" + System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(zaman, "md5");
         


        Label1.Text = "";
        try
        {
            if (fu_image.HasFile == true && IsImageUpload())
            {
                // Value "0" counts as no category chosen.
                if (DropDownList1.SelectedItem.Value != "0")
                {

                    // The saved name matches the photo_url value below, so the row points at this
                    // file.
                    fu_image.SaveAs(Server.MapPath("../Photos/") + dosyaadi + fu_image.FileName);

                    sql = "insert into photos (photo_url,photo_title,photo_text,photo_date,photo_user,photo_category_no) Values (@prmphoto_url,@prmphoto_title,@prmphoto_text,@prmphoto_date,@prmphoto_user,@prmid)";

                    prms = new MySQLParameter[6];

                    prms[0] = new MySQLParameter("@prmphoto_url", DbType.String);
                    prms[0].Value = dosyaadi + fu_image.FileName;

                    prms[1] = new MySQLParameter("@prmphoto_title", DbType.String);
                    prms[1].Value = TextBox1.Text;

                    prms[2] = new MySQLParameter("@prmphoto_text", DbType.String);
                    // Newlines become <br> before storing, and the converted text is also written
                    // back into TextBox2.
                    TextBox2.Text = TextBox2.Text.Replace("\n", "<br>");
                    prms[2].Value = TextBox2.Text;

                    prms[3] = new MySQLParameter("@prmphoto_date", DbType.String);
                    // The date is stored as text in the server's current culture format.
                    prms[3].Value = DateTime.Now.ToString();

                    prms[4] = new MySQLParameter("@prmphoto_user", DbType.String);
                    prms[4].Value = admins.yonetici_adi;

                    prms[5] = new MySQLParameter("@prmid", DbType.Int32);
                    // The selected value is a category_no string bound by get_category, sent
                    // through an Int32 parameter.
                    prms[5].Value = DropDownList1.SelectedItem.Value;

                    cnn = new MySQLConnection();
                    cnn.ConnectionString = MyGlobals.GloConnStr;
                    cnn.Open();

                    cmd = new MySQLCommand();
                    cmd.Connection = cnn;
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = sql;
                    cmd.Parameters.AddRange(prms);

                    cmd.ExecuteNonQuery();

                    Response.Redirect("all_images.aspx");
                }
                else
                {
                    Label1.Text = "Bir Kategori Seçiniz";
                }
            }
            else
            {
                Label1.Text = "Resim upload ediniz";
            }
        }
        catch (Exception ex)
        {
            Label1.Text = ex.Message;
        }
        finally
        {
            // The connection is disposed only if it is still open, while the command is disposed
            // whenever it was created.
            if ((cnn != null) && (cnn.State == ConnectionState.Open))
            {
                cnn.Dispose();
            }

            if (cmd != null)
            {
                cmd.Dispose();
            }
        }
    }
 
 
    protected void get_category()
    {
        string sql = null;
        MySQLConnection cnn = null;
        MySQLCommand cmd = null;
        DataSet ds = null;
        MySQLDataAdapter da = null;
        try
        {
            // Descending order puts the highest category_no first in the dropdown.
            sql = "select * from category order by category_no desc";

            cnn = new MySQLConnection();
            cnn.ConnectionString = MyGlobals.GloConnStr;
            cnn.Open();

            cmd = new MySQLCommand();
            cmd.Connection = cnn;
            cmd.CommandType = CommandType.Text;

            cmd.CommandText = sql;

            da = new MySQLDataAdapter();
            da.SelectCommand = cmd;

            ds = new DataSet("category");
            da.Fill(ds);

            // Each item shows category_name and carries category_no, which Button1_Click checks
            // against "0" and stores.
            DropDownList1.DataSource = ds.Tables[0].DefaultView;
            DropDownList1.DataTextField = "category_name";
            DropDownList1.DataValueField = "category_no";
            DropDownList1.DataBind();
        }
        catch
        {
        }
         finally
        {
            if ((cnn != null) && (cnn.State == ConnectionState.Open))
            {
                cnn.Dispose();
            }

            if (cmd != null)
            {
                cmd.Dispose();
            }
        }


    }

    private bool IsImageUpload()
    {
        string type = fu_image.PostedFile.ContentType;
        string ext = System.IO.Path.GetExtension(fu_image.FileName).ToLowerInvariant();
        // Both the MIME type and the extension must match; the extension is lower-cased first, so
        // "photo.JPG" sent as image/jpeg passes, but "photo.png" sent as text/plain fails.
        bool typeOk = type == "image/jpeg" || type == "image/jpg" || type == "image/gif" || type == "image/png";
        bool extOk = ext == ".jpg" || ext == ".jpeg" || ext == ".gif" || ext == ".png";
        return typeOk && extOk;
    }
}
