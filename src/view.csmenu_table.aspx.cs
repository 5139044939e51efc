/*
 * Shows one suggestion from the csmenu table. On the first request, a visitor with no "username"
 * in session is sent to login.aspx. Otherwise BindGrid loads the row matching the "code" query
 * value into labels, and BindGrid_1 turns each gv_menu row's "link" label into an anchor to
 * view.aspx. The read-only properties hand out the label text BindGrid wrote, and paging changes
 * the grid page and then rebuilds the anchors.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Sql;
using System.Data.SqlClient;
using MySql.Data;
using MySql.Data.Types;
using MySql.Data.MySqlClient;
using MySql.Web.Common;

public partial class view : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip both the session check and the data loading.
        if (!IsPostBack)
        {

            if (Session["username"] == null)
            {

                Response.Redirect("login.aspx");
            }
            else
            {

                BindGrid();

                BindGrid_1();
            }

        }
    }


    public void BindGrid_1()
    {

        // Each row's data key gives the code, and the "link" label's current text becomes the
        // anchor text.
        foreach (GridViewRow row in gv_menu.Rows)
        {

            Label label3 = row.FindControl("link") as Label;

            string code = gv_menu.DataKeys[row.RowIndex].Value.ToString();

            string link_name = GridViewBind.category(code);

            // Both values are URL-encoded so characters such as & or spaces cannot split the query
            // string; for example, the code "a&b" is sent as "a%26b".
            string link = "<a href='view.aspx?code=" + Server.UrlEncode(code) + "&cate=" + Server.UrlEncode(link_name) + "'>" + label3.Text + "</a>";
            label3.Text = link;


        }
    }

    public void BindGrid()
    {
        // With no "code" in the query string, the labels are left as they were.
        if (Request.QueryString["code"] != null)
        {
            string dbconn = "";
            dbconn = "server= localhost;User Id=homestead;Password=YOUR_DB_PASSWORD;Persist Security Info=True;database=cs1";

            MySqlConnection con = new MySqlConnection();
            con.ConnectionString = dbconn;


            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            String query = "Select *  FROM csmenu where suggestion_id = @code ";

            MySqlCommand cmd = new MySqlCommand(query, con);
            cmd.Parameters.AddWithValue("@code", Request.QueryString["code"]);
            // CloseConnection closes con when the reader is disposed at the end of this block.
            using (MySqlDataReader sdr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
            {
                // If several rows match, the labels end up with the last row's values.
                while (sdr.Read())
                {

                    // Encoding makes database text render as text, not markup.
                    lbl_cat.Text = Server.HtmlEncode(Convert.ToString(sdr["category"]));
                    lbl_image.Text = Server.HtmlEncode(Convert.ToString(sdr["name"]));
                    lbl_date.Text = Server.HtmlEncode(Convert.ToString(sdr["date"]));
                    lbl_rtc.Text = Server.HtmlEncode(Convert.ToString(sdr["no_comments"]));
                    lbl_text.Text = Server.HtmlEncode(Convert.ToString(sdr["suggestion_area"]));
                    lbl_rate.Text = Server.HtmlEncode(Convert.ToString(sdr["rating"]));

                    qsno.Text = Convert.ToString(sdr["suggestion_id"]);
                }
            }


        }



    }


    /// <summary>
    /// Each property reflects whatever BindGrid last wrote to its label.
    /// </summary>
    public String Category
    {
        get { return lbl_cat.Text; }

    }
    public String Date
    {
        get { return lbl_date.Text; }

    }

    public String ImageName
    {
        get { return lbl_image.Text; }

    }



    public String Comments
    {
        get { return lbl_rtc.Text; }

    }

    public String Suggestion
    {
        get { return lbl_text.Text; }
    }

    public String Rating
    {
        get { return lbl_rate.Text; }

    }


    protected void gv_menu_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new page index is set first so the rebuild works on that page's rows.
        gv_menu.PageIndex = e.NewPageIndex;
        BindGrid_1();
    }



}
