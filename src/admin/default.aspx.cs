/*
 * Handles the admin login form by asking AdminUtils for an Admins record matching the entered name
 * and password. Empty or short input and unmatched records get a message in Label1. On success the
 * record becomes the session's Admins entry that the other admin pages check, and the visitor goes
 * to dairy.aspx.
 */
using System;

using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AllOperations;
using DBOperations;
using MySQLDriverCS;

public partial class admin_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Admins admins = AdminUtils.getadmins(TextBox1.Text, TextBox2.Text);

        if (TextBox1.Text == "" || TextBox2.Text == "")
        {
            Label1.Text = "Boş Bırakamazsınız";
            return;

        }
        else if (TextBox1.Text.Length < 5 || TextBox2.Text.Length < 5)
        {
            Label1.Text = "Girilen karakterler çok kısa";
            return;
        }
        else if (admins.yonetici_adi == null || admins.yonetici_sifresi == null )
        {
            Label1.Text = "Lütfen bilgilerinizi tekrar kontrol ediniz";
            return;

        }
        else
        {
            Session["Admins"] = admins;
            Response.Redirect("dairy.aspx");
        }
    }
}
