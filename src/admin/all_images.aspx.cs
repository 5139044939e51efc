/*
 * Lists every photo joined with its category in a paged grid for a signed-in admin, and deletes
 * one photo when the request asks for it. Page_Load checks the session and binds the grid on every
 * request. Only after that does it run image_delete, which redirects back so the grid is rebuilt
 * without the removed row.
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

public partial class admin_all_images : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Requests without the Admins session entry go to the login page before any data is read
        // or deleted.
        if (Session["Admins"] == null)
        {
            Response.Redirect("default.aspx");
            return;
        }
        // The grid is bound on postbacks too, so its DataSource is already set when paging events
        // fire later in the page cycle.
        GridView1.DataSource = get_images();
        GridView1.DataBind();
        // Deletion needs both action=delete and a key equal to what GridViewBind.key() returns; if
        // either differs, the delete is skipped.
        if (Request.QueryString["action"] == "delete" && Request.QueryString["key"] == GridViewBind.key())
        {
            image_delete();
        }
    }
    protected DataTable get_images()
    {
        string query = null;
        MySQLConnection connection = null;
        MySQLCommand command = null;
        MySQLDataAdapter adapter = null;
        DataTable dataTable = null;
        dataTable = new DataTable();
        try
        {
            // The join keeps only photos whose category exists, highest category number first. On
            // any failure the empty catch leaves the table empty or partly filled, and it is still
            // returned.
            query = "select * from category,photos where category_no=photo_category_no order by category_no desc";

            connection = new MySQLConnection();
            connection.ConnectionString = MyGlobals.GloConnStr;
            connection.Open();

            command = new MySQLCommand();
            command.Connection = connection;
            command.CommandType = CommandType.Text;
            command.CommandText = query;

            adapter = new MySQLDataAdapter();
            adapter.SelectCommand = command;
            adapter.Fill(dataTable);
        }
        catch
        {
        }
        finally
        {

            if (connection != null)
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Dispose();
                }
            }

            if (command != null)
            {
                command.Dispose();
            }
        }
        return dataTable;
    }
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Rebinding after setting the index reuses the DataSource assigned in Page_Load.
        GridView1.PageIndex = e.NewPageIndex;
        GridView1.DataBind();
    }
    protected void image_delete()
    {
        String query = null;
        MySQLConnection connection = null;
        MySQLCommand command = null;
        MySQLParameter[] para = null;
        try
        {
            query = "delete from photos where photo_no=@prmno";

            para = new MySQLParameter[1];
            para[0] = new MySQLParameter("@prmno", DbType.Int32);
            // If the no query value is missing, ToString throws and the empty catch ends the
            // method with nothing deleted.
            para[0].Value = Request.QueryString["no"].ToString();

            connection = new MySQLConnection();
            connection.ConnectionString = MyGlobals.GloConnStr;
            connection.Open();

            command = new MySQLCommand();
            command.Connection = connection;
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            command.Parameters.AddRange(para);
            command.ExecuteNonQuery();
            // The redirect drops the action query, so refreshing the page does not repeat the
            // delete.
            Response.Redirect("all_images.aspx");
        }
        catch
        {
        }
        finally
        {
            if (connection != null)
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Dispose();
                }
            }
            if (command != null)
            {
                command.Dispose();
            }
        }
    }
}
