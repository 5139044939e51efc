/*
 * Admin-only page that uploads a picture into a chosen category. On the first load it fills the
 * category drop-down from the cat table. On submit it checks the file's type, builds a name from a
 * timestamp and finds the category's folder. It then writes an image row, sets its file name and
 * saves the original file. When the picture is larger than the target box, it also writes a
 * thumbnail with a 125-pixel longer side. The fields carry connection, command and folder values
 * between these steps within one request.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using MySql.Data.MySqlClient;
using System.Drawing;

public partial class admin_add_image : System.Web.UI.Page
{
    MySqlConnection MyConnection;
    string cmdString;
    MySqlCommand MyCommand;
    MySqlDataReader MyReader;
    string imageId;
    /// <summary>
    /// Thumbnail subfolder under the category folder. It ends in a slash because the file name is
    /// appended to it directly.
    /// </summary>
    string imageResizeFolder = "Width125/";
    /// <summary>
    /// Left empty, so originals are saved directly in the category folder once a slash is added in
    /// Button1_Click.
    /// </summary>
    string imageRealSizeFolder = "";
    string categoryFolder;
    /// <summary>
    /// Length in pixels of the thumbnail's longer side.
    /// </summary>
    int ResizeTo = 125;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Admins"] == null)
        {
            Response.Redirect("default.aspx");
        }
        // The drop-down is bound only on the first request, so the user's selection is kept across
        // postbacks. It shows name and posts iid.
        if (!IsPostBack)
        {
            MyConnection = new MySqlConnection(ConfigurationManager.ConnectionStrings["connSrv"].ConnectionString);
            cmdString = "select * from cat order by r_order";
            MyCommand = new MySqlCommand(cmdString, MyConnection);
            MyConnection.Open();
            MyReader = MyCommand.ExecuteReader();
            DropDownList1.DataSource = MyReader;
            DropDownList1.DataTextField = "name";
            DropDownList1.DataValueField = "iid";
            DropDownList1.DataBind();
            MyConnection.Close();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Label1.Text = "";
        // Nothing happens unless a non-empty file was posted and IsImageUpload accepts it. In that
        // case the label stays empty.
        if ((fu_image.PostedFile != null) && (fu_image.PostedFile.ContentLength > 0) && IsImageUpload())
        {
         
            FileInfo fileInfo = new FileInfo(fu_image.FileName);
            // The name joins the long date, the long time, the milliseconds and the original
            // extension. The replacements below turn spaces, commas and colons into underscores.
            // The exact text depends on the server's culture settings.
            string imagename = System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString() + System.DateTime.Now.Millisecond + fileInfo.Extension;
            imagename = imagename.Replace(" ", "_");
            imagename = imagename.Replace(",", "_");
            imagename = imagename.Replace(":", "_");
            MyConnection = new MySqlConnection(ConfigurationManager.ConnectionStrings["connSrv"].ConnectionString);
            cmdString = "select * from cat where iid=@iid";
            MyCommand = new MySqlCommand(cmdString, MyConnection);
            MyCommand.Parameters.AddWithValue("@iid", DropDownList1.SelectedValue);
            MyConnection.Open();
            MySqlDataReader reader = MyCommand.ExecuteReader();
            reader.Read();
            // The first column of the selected cat row names the folder under image/category.
            categoryFolder = reader[0].ToString();
            MyConnection.Close();

            MyConnection = new MySqlConnection(ConfigurationManager.ConnectionStrings["connSrv"].ConnectionString);
            cmdString = "insert into image (i_title,i_des,i_date,iid) values(@title,@des,now(),@iid)";
            MyCommand = new MySqlCommand(cmdString, MyConnection);
            MyCommand.Parameters.AddWithValue("@title", TextBox1.Text);
            MyCommand.Parameters.AddWithValue("@des", TextBox2.Text);
            MyCommand.Parameters.AddWithValue("@iid", DropDownList1.SelectedValue);
            MyConnection.Open();
            MyCommand.ExecuteNonQuery();
            MyConnection.Close();

            MyConnection = new MySqlConnection(ConfigurationManager.ConnectionStrings["connSrv"].ConnectionString);
            cmdString = "select * from image order by i_date desc";
            MyCommand = new MySqlCommand(cmdString, MyConnection);
            MyConnection.Open();
            reader = MyCommand.ExecuteReader();
            reader.Read();
            // The newest image row by i_date is read back, and its fifth column becomes imageId
            // for the update below.
            imageId = reader[4].ToString();
            MyConnection.Close();

            MyConnection = new MySqlConnection(ConfigurationManager.ConnectionStrings["connSrv"].ConnectionString);
            cmdString = "update image set img_name=@img_name where iid=@iid";
            MyCommand = new MySqlCommand(cmdString, MyConnection);
            MyCommand.Parameters.AddWithValue("@img_name", imagename);
            MyCommand.Parameters.AddWithValue("@iid", imageId);
            MyConnection.Open();
            MyCommand.ExecuteNonQuery();
            MyConnection.Close();

            // MapPath resolves relative to this page, so the path points at image/category one
            // level above the admin folder.
            string serverPath = Server.MapPath("../image/category")+"/"+categoryFolder + "/";

            //check real size folder
            imageRealSizeFolder = imageRealSizeFolder + "/";
            // The folder is created on demand, so a new category needs no prepared directory.
            if (Directory.Exists(serverPath + imageRealSizeFolder) == false)
            {
                Directory.CreateDirectory(serverPath + imageRealSizeFolder);
            }
            fu_image.PostedFile.SaveAs(serverPath + imageRealSizeFolder + imagename);

            //calculation new size
            System.Drawing.Image imgOriginal = System.Drawing.Image.FromFile(serverPath + imageRealSizeFolder + imagename);
            double ratio;
            int NewWidth;
            int NewHeight;
            // The aspect ratio is kept by fixing the longer side at ResizeTo. Example: 800x600
            // gives a ratio of 0.75, so the thumbnail is 125 by (int)93.75, which is 93. A 600x800
            // portrait gives 93x125.
            if (imgOriginal.Width > imgOriginal.Height)
            {
                ratio = (double)imgOriginal.Height / imgOriginal.Width;
                NewHeight = (int)(ResizeTo * ratio);
                NewWidth = ResizeTo;

            }
            else
            {
                ratio = (double)imgOriginal.Width / imgOriginal.Height;
                NewWidth = (int)(ResizeTo * ratio);
                NewHeight = ResizeTo;
            }
            // Image.FromFile keeps the file open until the image is disposed, so this image is
            // released before the file is reopened below.
            imgOriginal.Dispose();

            using (System.Drawing.Image imgOriginal2 = System.Drawing.Image.FromFile(serverPath + imageRealSizeFolder + imagename))
            {
                // If either side of the original is no larger than the computed box, no thumbnail
                // is written. The success message below is still appended.
                if ((imgOriginal2.Width <= NewWidth) || (imgOriginal2.Height <= NewHeight))
                {
                    Label1.Text += "Original Image smaller then your image<br>";
                }else
                {

                    using (System.Drawing.Image thumbnail = new Bitmap(NewWidth, NewHeight))
                    {
                        using (Graphics graphic = Graphics.FromImage(thumbnail))
                        {
                            // These quality settings are applied before DrawImage so that they
                            // affect the scaled-down copy.
                            graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            graphic.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                            graphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                            graphic.DrawImage(imgOriginal2, 0, 0, NewWidth, NewHeight);

                            if (Directory.Exists(serverPath + imageResizeFolder) == false)
                            {
                                Directory.CreateDirectory(serverPath + imageResizeFolder);
                            }
                            // The original is released before the thumbnail is written.
                            imgOriginal2.Dispose();
                            // The thumbnail takes the same file name as the original, so the
                            // stored img_name finds both files.
                            thumbnail.Save(serverPath + imageResizeFolder + imagename);
                        }
                    }
                }
            }

            Label1.Text += "Resim Başarı İle Yüklendi";
        }
    }
    /// <summary>
    /// The upload passes only if the browser-reported content type and the lower-cased extension
    /// both name JPEG, GIF or PNG. For example, a .bmp file fails even when it is sent as
    /// image/png.
    /// </summary>
    private bool IsImageUpload()
    {
        string type = fu_image.PostedFile.ContentType;
        string ext = Path.GetExtension(fu_image.FileName).ToLowerInvariant();
        bool typeOk = type == "image/jpeg" || type == "image/jpg" || type == "image/gif" || type == "image/png";
        bool extOk = ext == ".jpg" || ext == ".jpeg" || ext == ".gif" || ext == ".png";
        return typeOk && extOk;
    }
}
