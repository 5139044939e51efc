/*
 * Edits a photo's title, description and category for a signed-in administrator, with the photo
 * chosen by the query string's no value. On the first GET, get_category fills DropDownList1 with
 * every category, and get_image then fills the text boxes, picks the photo's category and shows a
 * preview image. The database keeps line breaks in the description as <br>, while TextBox2 shows
 * them as newlines, so the text is converted one way on load and the other way on save. Errors are
 * shown in Label1.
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
using DBOperations;

public partial class admin_edit_image : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Admins"] == null)
        {
            Response.Redirect("default.aspx");
            return;
        }

        string no = Request.QueryString["no"];
        if (!IsPostBack)
        {
            // The list is bound before get_image runs, so the category number it selects is
            // already among the list items.
            get_category();
            get_image(Convert.ToInt32(no));
        }

        // This also runs on postbacks, so TextBox2 never holds <br> when Button1_Click converts
        // newlines back; a typed <br> therefore also ends up saved as <br>.
        TextBox2.Text = TextBox2.Text.Replace("<br>", "\n");
    }

    protected void get_image(int no)
    {
        string sql = null;
        MySQLConnection connection = null;
        MySQLCommand command = null;
        MySQLParameter[] prm = null;
        MySQLDataReader dr = null;
        try
        {
            // Joins photos to category through photo_category_no, so a photo whose category number
            // matches no category returns no row and the boxes are left unchanged.
            sql = "select * from photos,category where photo_no=@prmno and category_no=photo_category_no";
            prm = new MySQLParameter[1] {
							new MySQLParameter("@prmno",DbType.Int32)
							};
            prm[0].Value = no;

            connection = new MySQLConnection();
            connection.ConnectionString = MyGlobals.GloConnStr;
            connection.Open();
            command = new MySQLCommand();
            command.Connection = connection;
            command.CommandType = CommandType.Text;
            command.CommandText = sql;
            command.Parameters.AddRange(prm);
            dr = command.ExecuteReaderEx();

            while (dr.Read())
            {
                string category_no = dr["category_no"].ToString();
                TextBox1.Text = dr["photo_title"].ToString();
                TextBox2.Text = dr["photo_text"].ToString();
                TextBox2.Text = TextBox2.Text.Replace("<br>", "\n");
                // The preview points at the file under ../Photos, with the stored photo_url
                // HTML-encoded for the attribute, and is drawn at a fixed 245 by 245.
                lbl_image.Text = "<img src=\"../Photos/" + HttpUtility.HtmlEncode(dr["photo_url"].ToString()) + "\" width=245 height=245 border=0 />";
                if (category_no != "" || category_no != null)
                {
                    // The category number from the join is used as the list value, matching the
                    // DataValueField set in get_category.
                    DropDownList1.SelectedValue = dr["category_no"].ToString();
                }

            }

        }
        catch (Exception ex)
        {
            Label1.Text = ex.Message;
        }
        finally
        {
            if (connection != null && connection.State == ConnectionState.Open)
            {
                connection.Dispose();
            }
            if (command != null)
            {
                command.Dispose();
            }

        }
    }
    protected void get_category()
    {
        string sql = null;
        MySQLConnection connection = null;
        MySQLCommand command = null;
        DataSet dataSet = null;
        MySQLDataAdapter dataAdapter = null;
        try
        {
            // Newest category numbers come first; each item shows category_name and carries
            // category_no as its value.
            sql = "select * from category order by category_no desc";

            connection = new MySQLConnection();
            connection.ConnectionString = MyGlobals.GloConnStr;
            connection.Open();

            command = new MySQLCommand();
            command.Connection = connection;
            command.CommandType = CommandType.Text;
            command.CommandText = sql;

            dataAdapter = new MySQLDataAdapter();
            dataAdapter.SelectCommand = command;
            dataSet = new DataSet("category");
            dataAdapter.Fill(dataSet);

            DropDownList1.DataSource = dataSet.Tables[0].DefaultView;
            DropDownList1.DataTextField = "category_name";
            DropDownList1.DataValueField = "category_no";
            DropDownList1.DataBind();
        }
        catch (Exception ex)
        {
            Label1.Text = ex.Message;
        }
        finally
        {
            if (connection != null && connection.State == ConnectionState.Open)
            {
                connection.Dispose();
            }
            if (command != null)
            {
                command.Dispose();
            }

        }

    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string query = null;

        MySQLConnection connection = null;
        MySQLCommand command = null;

        MySQLParameter[] prm = null;

        // Unlike the other edit pages, the number stays a string here and is passed as the Int32
        // parameter value.
        string ID = Request.QueryString["no"].ToString();

        try
        {
            // Both title and description must be non-empty; otherwise nothing is saved and Label1
            // explains why.
            if (TextBox1.Text != "" && TextBox2.Text != "") // ilk önce başlığı kontrol et sonra gerekli sql cümlesine geç
            {
                query = "update photos set photo_title=@prmtitle,photo_text=@prmtext,photo_category_no=@prmcategory where photo_no=@prmno";

                prm = new MySQLParameter[4]
							{
							new MySQLParameter("@prmtitle",DbType.String),
							new MySQLParameter("@prmtext",DbType.String),
							new MySQLParameter("@prmcategory",DbType.Int32),
							new MySQLParameter("@prmno",DbType.Int32)
							};
                prm[0].Value = TextBox1.Text;
                // Each newline becomes <br> before saving, the stored form that get_image expects.
                TextBox2.Text = TextBox2.Text.Replace("\n", "<br>");

                prm[1].Value = TextBox2.Text;
                // The selected item's value is the category_no bound in get_category.
                prm[2].Value = DropDownList1.SelectedItem.Value;
                prm[3].Value = ID;
                connection = new MySQLConnection();
                connection.ConnectionString = MyGlobals.GloConnStr;
                connection.Open();
                command = new MySQLCommand();
                command.Connection = connection;
                command.CommandType = CommandType.Text;
                command.CommandText = query;
                command.Parameters.AddRange(prm);
                command.ExecuteNonQuery();

            }
            else
            {
                Label1.Text = "| Başlığı ve açıklamayı boş bırakamazsınız";
            }
            // There is no redirect after saving, so the box is converted back here to keep showing
            // newlines on the returned page.
            TextBox2.Text = TextBox2.Text.Replace("<br>", "\n");
        }
        catch (Exception ex)
        {
            Label1.Text = ex.Message;
        }

        finally
        {
            if (connection != null && connection.State == ConnectionState.Open)
            {
                connection.Dispose();
            }

            if (command != null)
            {
                command.Dispose();
            }

        }
    }
}
