/*
 * Renames a category. Page_Load sends users without an "Admins" session object to default.aspx,
 * and on the first load puts the cat_name query string value into TextBox1. Button1_Click reads
 * cat_name again and, if TextBox1 is not empty, gives every categories row with the old name the
 * new text, then goes to all_categories.aspx. Errors are swallowed and the page stays as it is.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MySQLDriverCS;




    public partial class admin_edit_category : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Admins"] == null)
            {
                Response.Redirect("default.aspx");
            }
            
            // The query string is the only place the old name is kept. Button1_Click reads it
            // again on postback instead of storing it.
            String category = Request.QueryString["cat_name"];


            if (!Page.IsPostBack)
            {
               
                
                TextBox1.Text = category;

            }



        }
        protected void Button1_Click(object sender, EventArgs e)
        {


            String Category = Request.QueryString["cat_name"];



            // An empty box does nothing and shows no message.
            if (TextBox1.Text != "" )
            {
                String strSql = null;

                 MySQLConnection conn = null;
                 MySQLCommand cmd =null;
                MySQLParameter[] prams = null;

                try
                {



                    // Rows are matched by name, so every row whose category equals the old name
                    // gets the new one.
                    strSql = "update categories set category=@prm where category=@prm2";




                    prams = new MySQLParameter[2];

                    prams[0] = new MySQLParameter("@prm", DbType.String);
                    prams[0].Value = TextBox1.Text;


                    prams[1] = new MySQLParameter("@prm2", DbType.String);
                    prams[1].Value = Category;

                    

                    conn = new MySQLConnection();
                    conn.ConnectionString = MyGlobals.GloConnStr;
                    conn.Open();


                    cmd = new MySQLCommand();
                    cmd.Connection = conn;
                    cmd.CommandText = strSql;

                    cmd.Parameters.AddRange(prams);
                    cmd.CommandType = CommandType.Text;

                    cmd.ExecuteNonQuery();



                    Response.Redirect("all_categories.aspx");
                }
                catch
                { }
                
                finally {
                if (conn != null && conn.State == ConnectionState.Open) conn.Dispose ();
                

                if (cmd != null)  cmd.Dispose ();
                
                }
            
            
            }

           





        }
    
    
    }
