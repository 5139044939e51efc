/*
 * Creates a new administrator record from the form, after a chain of checks, for visitors who
 * already have an Admins entry in session. Button1_Click first looks up the entered name on one
 * connection. It then validates the form and inserts the record on a second connection, showing
 * the first failing rule in Label1 or going to all_admins.aspx on success. Both connections and
 * commands are released in the shared finally block.
 */
using System;
using System.Data;

using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DBOperations;
using AllOperations;
using MySQLDriverCS;

public partial class admin_add_admin : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Every page in this admin area uses the session's Admins entry as its gate; the login
        // page sets it, and without it the visitor is sent back to the login form.
        if (Session["Admins"] == null)
        {
            Response.Redirect("default.aspx");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string query = null;

        MySQLConnection connection = null;
        MySQLCommand command = null;
        MySQLParameter[] prm = null;

        string sql2 = null;
        MySQLConnection connection2 = null;
        MySQLCommand command2 = null;
        MySQLParameter[] prm2 = null;

        try
        {

            // The duplicate check runs before any field validation, so it also runs when the name
            // box is empty.
            sql2 = "select yonetici_adi from yoneticiler where yonetici_adi=@prmadi";
            prm2 = new MySQLParameter[1] {
							new MySQLParameter("@prmadi",DbType.String)
							};
            prm2[0].Value = TextBox1.Text;

            connection2 = new MySQLConnection();
            connection2.ConnectionString = MyGlobals.GloConnStr;
            connection2.Open();
            command2 = new MySQLCommand();
            command2.Connection = connection2;
            command2.CommandType = CommandType.Text;
            command2.CommandText = sql2;
            command2.Parameters.AddRange(prm2);

            // Convert.ToString turns both a null result (no matching row) and DBNull into an empty
            // string, so an empty userName means the name is still free.
            string userName = Convert.ToString(command2.ExecuteScalar());

            if (userName == "")
            {
                // The checks are nested in a fixed order: matching passwords, all four fields
                // filled, name length, then password length. Only the first failure's message is
                // shown; for example, a 4-character name with matching 4-character passwords
                // reports the name length, not the password.
                if (TextBox3.Text == TextBox4.Text)
                {
                    if (TextBox1.Text != "" && TextBox2.Text != "" && TextBox3.Text != "" && TextBox4.Text != "")
                    {
                        if (TextBox1.Text.Length >= 5)
                        {
                            if (TextBox4.Text.Length >= 5)
                            {
                                query = "insert into yoneticiler (yonetici_adi,yonetici_soyadi,yonetici_sifresi) Values (@prmad,@prmsoyad,@prmsifre)";
                                prm = new MySQLParameter[3]
							{
							new MySQLParameter("@prmad",DbType.String),
							new MySQLParameter("@prmsoyad",DbType.String),
							new MySQLParameter("@prmsifre",DbType.String)
							};
                                prm[0].Value = TextBox1.Text;
                                prm[1].Value = TextBox2.Text;
                                // TextBox4 is stored as the password; it equals TextBox3 here
                                // because of the match check above.
                                prm[2].Value = TextBox4.Text;

                                connection = new MySQLConnection();
                                connection.ConnectionString = MyGlobals.GloConnStr;
                                connection.Open();
                                command = new MySQLCommand();
                                command.Connection = connection;
                                command.CommandType = CommandType.Text;
                                command.CommandText = query;
                                command.Parameters.AddRange(prm);
                                command.ExecuteNonQuery();

                                Response.Redirect("all_admins.aspx");
                            }
                            else
                            {
								Label1.Text = "Şifre 5 karakter veya daha fazlası olmalıdır.";
                            }
                        }
                        else
                        {
							Label1.Text = "Kullanıcı adı 5 karakter veya daha fazlası olmalıdır.";
                        }


                    }
                    else
                        Label1.Text = "Lütfen bütün alanları doldurunuz !"; //'Hata mesajı verdim
                }
                else
                    Label1.Text = "Yazdığınız şifreler birbiryle uyuşmuyor !"; //'Hata mesajı verdim


        }
        else
        {
                    Label1.Text = "Zaten " + TextBox1.Text + " adında bir yönetici var";
        }

        }

        catch (Exception ex)
        {
            Label1.Text = ex.Message;
        }

        finally
        {
            // connection stays null when validation stopped before the insert, so in that case
            // only the lookup connection is released.
            if (connection != null && connection.State == ConnectionState.Open)
            {
                connection.Dispose();
            }
            if (command != null)
            {
                command.Dispose();
            }

            if (connection2 != null && connection2.State == ConnectionState.Open)
            {
                connection2.Dispose();
            }
            if (command2 != null)
            {
                command2.Dispose();
            }
        }

    }
}
