/*
 * Lets a signed-in administrator rename the administrator whose number comes in the query string's
 * no value. The first GET loads the current name into TextBox1 through get_admins. The button
 * writes TextBox1 back with an update and then reloads the same URL, so the next load is a fresh
 * GET that shows the stored value again. Database errors from either step appear in Label1.
 */
using System;
using System.Data;

using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MySQLDriverCS;
using AllOperations;
using DBOperations;

public partial class admin_edit_admin : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Admins"] == null)
        {
            Response.Redirect("default.aspx");
            return;
        }

        // Convert.ToInt32 turns a missing no value (null) into 0.
        string no = Request.QueryString["no"];
        // Loading only on the first request keeps a postback from overwriting the name the user
        // typed before Button1_Click reads it.
        if (!IsPostBack)
        {

            get_admins(Convert.ToInt32(no));
        }
    }

    protected void get_admins(int no)
    {

        string sql = null;

        MySQLConnection connection = null;
        MySQLCommand command = null;
        MySQLParameter[] prm = null;
        MySQLDataReader dr = null;

        try
        {
            sql = "select * from yoneticiler where yonetici_no=@prmno";
            prm = new MySQLParameter[1]
							{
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

            // With no matching row TextBox1 keeps its current text; if several rows matched, the
            // last one's name would remain.
            while (dr.Read())
            {
                TextBox1.Text = dr["yonetici_adi"].ToString();                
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
    protected void Button1_Click(object sender, EventArgs e)
    {
        string query = null;

        MySQLConnection connection = null;
        MySQLCommand command = null;

        MySQLParameter[] prm = null;

        // The record number is read again from the query string, since the page keeps it nowhere
        // else.
        int ID = Convert.ToInt32(Request.QueryString["no"]);

        try
        {

                query = "update yoneticiler set yonetici_adi=@prmname where yonetici_no=@prmno";

                prm = new MySQLParameter[2]
							{
							new MySQLParameter("@prmname",DbType.String),
							new MySQLParameter("@prmno",DbType.Int32)
							};
                prm[0].Value = TextBox1.Text;
                prm[1].Value = ID;

                connection = new MySQLConnection();
                connection.ConnectionString = MyGlobals.GloConnStr;
                connection.Open();
                command = new MySQLCommand();
                command.Connection = connection;
                command.CommandType = CommandType.Text;
                command.CommandText = query;
                command.Parameters.AddRange(prm);
                command.ExecuteNonQuery();

                // Redirecting to the same address turns the next request into a GET, so Page_Load
                // runs get_admins and shows the saved name.
                Response.Redirect(Request.Url.AbsoluteUri);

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
