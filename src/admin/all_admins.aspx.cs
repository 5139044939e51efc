/*
 * Lists the rows of the yoneticiler table in a paged grid for a signed-in admin and deletes one on
 * request. Each request loads the whole table into GridView1. When the query string has
 * action=delete and a key equal to GridViewBind.key(), the row whose yonetici_no matches the no
 * parameter is deleted, and the page redirects to itself so the grid is rebuilt. Requests without
 * an Admins session value go to default.aspx.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using MySQLDriverCS;

public partial class admin_all_admins : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Admins"] == null)
        {
            Response.Redirect("default.aspx");
        }
        else
        {
            // The grid is bound on every request, postbacks included, so the paging handler can
            // rebind the same source. A delete therefore runs after the old list is bound, and the
            // redirect in admin_delete shows the new list.
            GridView1.DataSource = get_admins();
            GridView1.DataBind();

            if (Request.QueryString["action"] == "delete" && Request.QueryString["key"] == GridViewBind.key())
            {
                admin_delete();
            }
        }
    }

    protected DataTable get_admins()
    {
        string strSQL = null;
        MySQLConnection objConn = null;
        MySQLCommand objCmd = null;
        MySQLDataAdapter objda = null;

        DataTable dt = new DataTable();

        try
        {
            strSQL = "select * from yoneticiler order by yonetici_no";

            objConn = new MySQLConnection();
            objConn.ConnectionString = MyGlobals.GloConnStr;
            objConn.Open();

            objCmd = new MySQLCommand();
            objCmd.Connection = objConn;
            objCmd.CommandType = CommandType.Text;
            objCmd.CommandText = strSQL;

            objda = new MySQLDataAdapter();
            objda.SelectCommand = objCmd;

            objda.Fill(dt);
        }
        catch { }
        finally
        {
            if ((objConn != null) && (objConn.State == ConnectionState.Open))
                objConn.Dispose();
            if (objCmd != null)
                objCmd.Dispose();
        }

        // If the query fails, the exception is dropped and an empty table comes back, so the grid
        // shows no rows.
        return dt;
    }

    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Page_Load has already set DataSource for this request, so this rebind pages through the
        // freshly loaded table.
        GridView1.PageIndex = e.NewPageIndex;
        GridView1.DataBind();
    }

    protected void admin_delete()
    {
        string strSQL = null;
        MySQLConnection objConn = null;
        MySQLCommand objCmd = null;

        try
        {
            MySQLParameter[] objParam = new MySQLParameter[1];

            strSQL = "delete from yoneticiler where yonetici_no=@prmno";

            objParam[0] = new MySQLParameter("@prmno", DbType.Int32);
            // A missing no parameter makes ToString throw; the catch below then ends the method
            // with nothing deleted.
            objParam[0].Value = Request.QueryString["no"].ToString();

            objConn = new MySQLConnection();
            objConn.ConnectionString = MyGlobals.GloConnStr;
            objConn.Open();

            objCmd = new MySQLCommand();
            objCmd.Connection = objConn;
            objCmd.CommandType = CommandType.Text;
            objCmd.CommandText = strSQL;
            objCmd.Parameters.AddRange(objParam);
            objCmd.ExecuteNonQuery();

            // Sending the browser back without the delete query string stops a reload from
            // repeating the delete and rebinds the grid without the removed row.
            Response.Redirect("all_admins.aspx");
        }
        catch { }
        finally
        {
            if ((objConn != null) && (objConn.State == ConnectionState.Open))
                objConn.Dispose();
            if (objCmd != null)
                objCmd.Dispose();
        }
    }
}
