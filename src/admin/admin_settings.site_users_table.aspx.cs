/*
 * Lets the signed-in admin edit their own site_users row. The first load fills the four boxes from
 * the row named by Session["adminName"]. The button updates that row when both password boxes
 * match, moves the session to the new name, and reloads the page.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MySQLDriverCS;

public partial class admin_admin_settings : MsListv2.PageBase
{

    protected void Page_Load(object sender, EventArgs e)
    {

        // Filling only on the first request keeps the user's edits on postback instead of
        // overwriting them with the stored row.
        if (IsPostBack == false)
        {

            adminFunctions.isAdmin(Session["adminName"]);

            string strSql = "SELECT * FROM site_users WHERE user_name='" + EscapeSql(Session["adminName"]) + "'";
            MySQLDataReader dr;
            try
            {
                dr = DB.GetData(strSql);
                dr.Read();
                TextBox1.Text = dr["user_name"].ToString();
                TextBox2.Text = dr["real_name"].ToString();
                // Both password boxes get the stored value, so the match check in Button1_Click
                // passes when neither is touched.
                TextBox3.Text = dr["user_password"].ToString();
                TextBox4.Text = dr["user_password"].ToString();
                dr.Close();
            }
            catch (DbException ex)
            {
                dr = null;
                Response.Redirect("error.aspx");
            }

        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (TextBox3.Text == TextBox4.Text)
        {
            string strSql = "UPDATE site_users SET user_name='" + EscapeSql(TextBox1.Text) + "',real_name='" + EscapeSql(TextBox2.Text) + "',user_password='" + EscapeSql(TextBox3.Text) + "' WHERE user_name='" + EscapeSql(Session["adminName"]) + "'";
            try
            {
                DB.updateData(strSql);
                // Later loads look the row up by this session value, so it must follow the new
                // user_name.
                Session["adminName"] = TextBox1.Text;
                Response.Redirect("admin_settings.aspx");
            }
            catch (DbException ex)
            {
                Response.Redirect("error.aspx");
            }
        }
        else Label1.Text = "Şifreler eşleşmiyor.Zorunlu alanlar doldurulmadan bu işlem yapılamaz.";
    }

    private static string EscapeSql(object value)
    {
        if (value == null) return "";
        // For example, O'Brien becomes O''Brien.
        return value.ToString().Replace("\\", "\\\\").Replace("'", "''");
    }
}
