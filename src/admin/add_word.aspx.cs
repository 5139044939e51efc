/*
 * Lets a signed-in admin view and edit one text kept in the info table. On first load the page
 * reads the row with the highest info_no into TextBox1 and turns each <br> into a newline for
 * editing. On save the newlines become <br> again, the text is written to the row whose info_no is
 * 1, and the page redirects to itself. Requests without an Admins session value are sent to
 * default.aspx.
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

public partial class admin_add_word : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Admins"] == null)
        {
            Response.Redirect("default.aspx");
        }
        else if (!Page.IsPostBack)
        {
            // Loading only on the first request keeps a posted-back edit from being overwritten by
            // the stored value before Button1_Click reads it.
            get_info();
            TextBox1.Text = TextBox1.Text.Replace("<br>", "\n");
        }
    }

    protected void get_info()
    {
        string strSQL = null;
        MySQLConnection objConn = null;
        MySQLCommand objCmd = null;
        MySQLDataReader objData = null;

        try
        {
            strSQL = "select info from info order by info_no desc limit 1";

            objConn = new MySQLConnection();
            objConn.ConnectionString = MyGlobals.GloConnStr;
            objConn.Open();

            objCmd = new MySQLCommand();
            objCmd.Connection = objConn;
            objCmd.CommandType = CommandType.Text;
            objCmd.CommandText = strSQL;

            objData = objCmd.ExecuteReaderEx();

            // With limit 1 the loop runs at most once; if no row comes back or an exception is
            // raised, the text box keeps the text it already had.
            while (objData.Read())
            {
                TextBox1.Text = TextBox1.Text.Replace("<br>", "\n");
                TextBox1.Text = objData["info"].ToString();
            }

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

    protected void Button1_Click(object sender, EventArgs e)
    {
        string strSQL = null;
        MySQLConnection objConn = null;
        MySQLCommand objCmd = null;

        try
        {
            MySQLParameter[] objParam = new MySQLParameter[1];

            strSQL = "update info set info=@prminfo where info_no=1";

            objParam[0] = new MySQLParameter("@prminfo", DbType.String);
            // Stored text keeps line breaks as <br>, so "a\nb" is saved as "a<br>b"; Page_Load
            // reverses this on the next load.
            TextBox1.Text = TextBox1.Text.Replace("\n", "<br>");
            objParam[0].Value = TextBox1.Text;

            objConn = new MySQLConnection();
            objConn.ConnectionString = MyGlobals.GloConnStr;
            objConn.Open();

            objCmd = new MySQLCommand();
            objCmd.Connection = objConn;
            objCmd.CommandType = CommandType.Text;
            objCmd.CommandText = strSQL;
            objCmd.Parameters.AddRange(objParam);
            objCmd.ExecuteNonQuery();

            TextBox1.Text = TextBox1.Text.Replace("<br>", "\n");

            // The redirect makes the browser issue a fresh request, so Page_Load reloads the saved
            // text rather than reusing the posted one.
            Response.Redirect("add_word.aspx");

        }

        catch (Exception ex) { Label1.Text = ex.Message; }
        finally
        {
            if ((objConn != null) && (objConn.State == ConnectionState.Open))
                objConn.Dispose();
            if (objCmd != null)
                objCmd.Dispose();
        }
    }
}
