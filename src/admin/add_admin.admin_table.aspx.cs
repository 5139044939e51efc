/*
 * Admin-only page that creates a new administrator account. It turns away visitors who lack an
 * admin session, then checks four text boxes. It looks up the admin table for the requested
 * username and inserts a new row only when that lookup finds nothing.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MySql.Data.MySqlClient;

public partial class admin_add_admin : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Any request without the Admins session entry is sent to default.aspx, and Redirect ends
        // the response there.
        if (Session["Admins"] == null)
        {
            Response.Redirect("default.aspx");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Label1 collects the errors: each failed check appends a line, and the database step
        // below runs only if the label is still empty.
        Label1.Text = "";
        if (TextBox1.Text == "")
        {
            Label1.Text += "Lütfen Yönetici Adını Girin...<br>";
        }
        if (TextBox2.Text == "")
        {
            Label1.Text += "Lütfen Yönetici Kullanıcı Adını Girin...<br>";
        }
        if (TextBox3.Text == "")
        {
            Label1.Text += "Lütfen Kullanıcı Şifresini Girin...<br>";
        }
        if (TextBox4.Text == "")
        {
            Label1.Text += "Lütfen Kullanıcı Şifresini Tekrar Girin...<br>";
        }
        // Two empty password boxes count as matching, so they reach the else-if, but the label
        // already holds the empty-field messages and the database is not touched.
        if (TextBox3.Text != TextBox4.Text)
        {
            Label1.Text += "Kullanıcı Şifreleri Aynı Değil...<br>";
        }
        else if (Label1.Text=="")
        {
            MySqlConnection MyConnection = new MySqlConnection(ConfigurationManager.ConnectionStrings["connSrv"].ConnectionString);
            string cmdString = "select * from admin where username=@username";
            MySqlCommand MyCommand = new MySqlCommand(cmdString, MyConnection);
            MyCommand.Parameters.AddWithValue("@username", TextBox2.Text);
            MyCommand.Parameters.AddWithValue("@user", TextBox1.Text);
            MyConnection.Open();
            MySqlDataReader reader = MyCommand.ExecuteReader();
            // Read returns true when at least one admin row has this username, which is enough to
            // reject the new account.
            bool tf = reader.Read();
            reader.Close();
            MyConnection.Close();
            if (tf == true)
            {
                Label1.Text += "Kullanıcı Zaten Var! Daha Önceden Bu Adda Bir Kullanıcı Girilmiş...";
            }
            else
            {
                
                // A new connection is built for the insert because the lookup connection was
                // closed above.
                MyConnection = new MySqlConnection(ConfigurationManager.ConnectionStrings["connSrv"].ConnectionString);
                cmdString = "insert into admin (user,username,password) values(@user,@username,@password)";
                MyCommand = new MySqlCommand(cmdString, MyConnection);
                MyCommand.Parameters.AddWithValue("@user", TextBox1.Text);
                MyCommand.Parameters.AddWithValue("@username", TextBox2.Text);
                MyCommand.Parameters.AddWithValue("@password", TextBox3.Text);
                MyConnection.Open();
                MyCommand.ExecuteNonQuery();
                MyConnection.Close();
                // This assignment replaces the label's content instead of appending to it, so only
                // the success message shows.
                Label1.Text = "Yönetici Başarı İle Oluşturuldu";
            }
        }
    }
}
