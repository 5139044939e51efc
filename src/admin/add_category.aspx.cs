/*
 * Admin page that appends a new category after every existing one in sort order. Page_Load sends
 * visitors without an Admins session value to default.aspx. Button1_Click reads the highest
 * category_sorting on one connection, then inserts the TextBox1 name with the next sorting value
 * on a second connection and redirects to all_categories.aspx. An empty box or any exception shows
 * a message in Label1 instead.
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

public partial class admin_add_category : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Admins"] == null)
        {
            Response.Redirect("default.aspx");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string SQL = null;
        MySQLConnection conn = null;
        MySQLCommand comm = null;
        MySQLParameter[] parameters = null;

        // The index of the category
        string SQLnum = null;
        MySQLConnection connectnum = null;
        MySQLCommand commandnum = null;

        try
        {
            // Only a non-empty name is inserted; a name of spaces still passes this check.
            if (TextBox1.Text != "")
            {
                // Retrieving the index of the category
                SQLnum = "select category_sorting from category order by category_sorting desc limit 1";
                // This connection is used only to read the current highest sorting value; the
                // insert opens its own connection below.
                connectnum = new MySQLConnection();
                connectnum.ConnectionString = MyGlobals.GloConnStr;
                connectnum.Open();
                commandnum = new MySQLCommand();
                commandnum.Connection = connectnum;
                commandnum.CommandType = CommandType.Text;
                commandnum.CommandText = SQLnum;
                // the sorting starts at 11, as the up and down moves of all_categories.aspx.cs expect
                int ct = Math.Max(10, Convert.ToInt32(commandnum.ExecuteScalar()));

                // Then execute the add category query
                SQL = "insert into category (category_name,category_sorting) Values (@prmname,@prmsort)";
                parameters = new MySQLParameter[2];

                parameters[0] = new MySQLParameter("@prmname", DbType.String);
                parameters[0].Value = TextBox1.Text;

                parameters[1] = new MySQLParameter("@prmsort", DbType.Int32);
                // Placing the new category one past the current highest keeps sorting values
                // unique. Worked example: a highest value of 15 stores 16, and any highest value
                // below 10, including 0, stores 11.
                parameters[1].Value = ct + 1;

                conn = new MySQLConnection();
                conn.ConnectionString = MyGlobals.GloConnStr;
                conn.Open();
                comm = new MySQLCommand();
                comm.Connection = conn;
                comm.CommandType = CommandType.Text;
                comm.CommandText = SQL;
                comm.Parameters.AddRange(parameters);
                comm.ExecuteNonQuery();

                // The redirect runs only after the insert succeeds, so a failed insert leaves the
                // user on this page with the error in Label1.
                Response.Redirect("all_categories.aspx");
            }
            else
            {
                Label1.Text = "Kutucuğu doldurunuz.";
            }
        }
        catch (Exception ex) { Label1.Text = ex.Message; }
        finally
        {
            // Both connection and command pairs are released here, so an exception at either step
            // still frees what was created; connections are disposed only while open.
            if ((conn != null) && (conn.State == ConnectionState.Open)) conn.Dispose();
            if (comm != null) comm.Dispose();

            if (connectnum != null && connectnum.State == ConnectionState.Open) connectnum.Dispose();
            if (commandnum != null) commandnum.Dispose();
        }
    }
}
