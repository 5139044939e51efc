/*
 * Lets the logged-in admin change their own first name, surname and password. Page_Load sends a
 * request with no "Admins" session object to default.aspx. On the first load, get_admin copies
 * that admin's yoneticiler row into four text boxes. Button1_Click first looks for a different
 * admin row with the same yonetici_adi. It then checks the two passwords match, that no field is
 * empty and that both name and password have at least 5 characters. Only then does it update the
 * row and go to all_admins.aspx. Any exception in either database method puts its message in
 * Label1.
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
using MySQLDriverCS;
using AllOperations;


   
    public partial class admin_admin_settings : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {


            // There is no admin number to work with unless a logged-in admin is in the session, so
            // such requests go to default.aspx and the return ends Page_Load.
            if (Session["Admins"] == null)
            {
                Response.Redirect("default.aspx");
                return;
            }

            // The form is filled from the database only on the first request, so a postback keeps
            // what the user typed instead of reloading stored values.
            if (!Page.IsPostBack)
            {



                Admins a = (Admins)Session["Admins"];


              
                // The session's yonetici_no goes through Convert.ToInt32 because get_admin takes
                // an int parameter.
                get_admin(Convert.ToInt32(a.yonetici_no));
                


               


             


            }


        }
        /// <summary>
        /// Reads the yoneticiler row whose yonetici_no equals no with a parameterised query and
        /// fills the text boxes from it. If no row matches, the boxes stay as they were.
        /// </summary>
        protected void get_admin(int no)
        {

            String strSql = null;

            MySQLConnection conn = null;
            MySQLCommand cmd=null;
            MySQLDataReader dr=null;

            MySQLParameter[] prams = null;


           
            try
            {

                strSql = "select * from yoneticiler where yonetici_no=@prmno";

                prams = new MySQLParameter[1];

                prams[0] = new MySQLParameter("@prmno", DbType.Int32);
                prams[0].Value = no;

               

                conn = new MySQLConnection();
                conn.ConnectionString = MyGlobals.GloConnStr;
                conn.Open();


                cmd = new MySQLCommand();
                cmd.Connection = conn;
                cmd.CommandText = strSql;

                cmd.Parameters.AddRange(prams);
                cmd.CommandType = CommandType.Text;


                dr = cmd.ExecuteReaderEx();
                while (dr.Read())
                {

                    TextBox1.Text = dr["yonetici_adi"].ToString();
                    TextBox2.Text = dr["yonetici_soyadi"].ToString();
                    // The stored password goes into both TextBox3 and TextBox4, so an untouched
                    // form already satisfies the TextBox3 == TextBox4 check in Button1_Click.
                    TextBox3.Text = dr["yonetici_sifresi"].ToString();
                    TextBox4.Text = dr["yonetici_sifresi"].ToString();

                   


                }

             
            }
               

            catch (Exception ex)
            { Label1.Text = ex.Message; }
            finally
            {
                // This cleanup runs whether the read succeeded or threw.
                if (conn != null && conn.State == ConnectionState.Open) conn.Dispose ();
                if (cmd != null) cmd.Dispose();
                
            }


        }

        /// <summary>
        /// Checks run in a fixed order: duplicate name, matching passwords, non-empty fields, name
        /// length, then password length. The first check that fails writes its own message to
        /// Label1, and no update is made.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            String strSql = null;

            MySQLConnection conn = null;

            MySQLCommand cmd = null;
           
            MySQLParameter[] prams = null;



            String strSql2 = null;

            MySQLConnection conn2 = null;

            MySQLCommand cmd2 = null;

            MySQLParameter[] prams2 = null;
            String result = null;
            //Admin session için...
            Admins a = (Admins)Session["Admins"];

            // The duplicate check and the update both use this number, so only the logged-in
            // admin's own row can be changed.
            int no = Convert.ToInt32(a.yonetici_no);




            try
            {

                    // aynı kullanıcı adlı yönetici kontrolü başlangdıc

                        strSql2 = "select yonetici_adi from yoneticiler where yonetici_adi=@prmadi and yonetici_no<>@prmno";



                        // The yonetici_no<>@prmno condition leaves out the admin's own row.
                        // Keeping the current name therefore does not count as a clash.
                        prams2 = new MySQLParameter[2];
                        prams2[0] = new MySQLParameter("@prmadi", DbType.String);
                        prams2[0].Value = TextBox1.Text;

                        prams2[1] = new MySQLParameter("@prmno", DbType.Int32);
                        prams2[1].Value = no;



                        conn2 = new MySQLConnection();
                        conn2.ConnectionString = MyGlobals.GloConnStr;
                        conn2.Open();


                        cmd2 = new MySQLCommand();
                        cmd2.Connection = conn2;
                        cmd2.CommandText = strSql2;

                        cmd2.Parameters.AddRange(prams2);
                        cmd2.CommandType = CommandType.Text;


                        // ExecuteScalar gives null when no row matches, and Convert.ToString turns
                        // that into "". For example, if admin 3 types a name that admin 7 already
                        // has, result holds that name and the message at the end is shown.
                        result = Convert.ToString(cmd2.ExecuteScalar());


                    //aynı kullanıcı adlı yönetici kontrolü bitt.           
                if (result == "")

                {
                        // For example, with matching passwords "abcdef" but TextBox1 set to "ali"
                        // (3 characters), the flow reaches the length check and Label1 gets the
                        // name-length message without any update.
                        if (TextBox3.Text == TextBox4.Text)
                        {

                            if (TextBox1.Text != "" && TextBox2.Text != "" && TextBox3.Text != "" && TextBox4.Text != "")
                            {
    
                            if (TextBox1.Text.Length >= 5)
                            {

                      

                    // Only TextBox4 is measured, because the earlier match check already made
                    // TextBox3 equal to it.
                    if (TextBox4.Text.Length >= 5)
                    {

                        strSql = "update yoneticiler set yonetici_adi=@prmad,yonetici_soyadi=@prmsoyad,yonetici_sifresi=@prmsifre where yonetici_no=@prmno";



                        prams = new MySQLParameter[4];

                        prams[0] = new MySQLParameter("@prmad", DbType.String);
                        prams[0].Value = TextBox1.Text;

                        prams[1] = new MySQLParameter("@prmsoyad", DbType.String);
                        prams[1].Value = TextBox2.Text;




                        prams[2] = new MySQLParameter("@prmsifre", DbType.String);
                        // By this point TextBox4 equals TextBox3, so either one could supply the
                        // stored password.
                        prams[2].Value = TextBox4.Text;


                        prams[3] = new MySQLParameter("@prmno", DbType.Int32);
                        prams[3].Value = no;


                        conn = new MySQLConnection();
                        conn.ConnectionString = MyGlobals.GloConnStr;
                        conn.Open();


                        cmd = new MySQLCommand();
                        cmd.Connection = conn;
                        cmd.CommandText = strSql;

                        cmd.Parameters.AddRange(prams);
                        cmd.CommandType = CommandType.Text;
                        cmd.ExecuteNonQuery();
                        // This changes the name on the Admins object taken from the session so it
                        // shows the new value after the update.
                        a.yonetici_adi = TextBox1.Text;

                        // The redirect is reached only after ExecuteNonQuery returns without
                        // throwing.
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
                            {
                                Label1.Text = "Lütfen bütün alanları doldurunuz !";
                            }
                        
                        }

                        else
                        {
                            Label1.Text = "Yazdığınız şifreler birbiryle uyuşmuyor !";
                        }
                       
                }
               
               else
                    {


                        // The typed name is put into the message so the user can see which name is
                        // already taken.
                        Label1.Text = "Zaten " + TextBox1.Text + " adında bir yönetici var";


                    }
            }
                
             
            catch (Exception ex)
            {
                Label1.Text = ex.Message;
            }

            finally
            {
                // conn and cmd stay null when validation stops before the update, and conn2/cmd2
                // stay null if building the duplicate check throws. The null checks cover both
                // cases.
                if (conn != null && conn.State == ConnectionState.Open) conn.Dispose ();
                if (cmd != null) cmd.Dispose();

                if (conn2 != null && conn2.State == ConnectionState.Open) conn2.Dispose();
                if (cmd2 != null) cmd2.Dispose();

            }


        }
    }
