/*
 * Edits an image's title, description and category. On the first load, get_image_info fills the
 * title and description boxes from the images row named by the img_name query string.
 * get_categories fills DropDownList1 with category names ordered by category_no, and lbl_image
 * shows the image name. Button1_Click turns the chosen name back into its category_no and updates
 * the image row with the two text boxes and that number, then goes to all_images.aspx. Errors in
 * any database method are swallowed by empty catch blocks.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MySQLDriverCS;


    public partial class admin_edit_image : System.Web.UI.Page
    {     


    



    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Admins"] == null)
        {
            Response.Redirect("default.aspx");
        }
        
        // img_name identifies the image both here and in Button1_Click, which reads it again from
        // the query string.
        String Image = Request.QueryString["img_name"];

        if (!Page.IsPostBack)
        {

            get_image_info(Image);
            get_categories();

            lbl_image.Text = Image;



        }



    }

    /// <summary>
    /// Runs a parameterised select on img_name and copies img_title and img_desc into the boxes.
    /// With no matching row the boxes stay as they were; if several match, the last row read wins.
    /// </summary>
    protected void get_image_info(String image_name)
    {

        String strSql = null;

        MySQLConnection conn = null;
        MySQLCommand cmd =null;
        MySQLDataReader dr= null;
        MySQLParameter[] prams = null;

        


        try
        {
            

            strSql = "select img_desc,img_title,category_id from images where img_name=@prm";

            prams = new MySQLParameter[1];

            prams[0] = new MySQLParameter("@prm", DbType.String);

            prams[0].Value = image_name;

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

               TextBox1.Text = dr["img_title"].ToString();
               TextBox2.Text = dr["img_desc"].ToString();


           }

        }

        catch
        { }

        finally
         {
             if (conn != null && conn.State == ConnectionState.Open)  conn.Dispose ();
             if (cmd != null)  cmd.Dispose ();
          
             
         }

        
       


    }
    /// <summary>
    /// Works in two steps on one connection. It first reads every category_no in ascending order,
    /// then for each one runs a second query to get its name and adds it to arr. For example,
    /// numbers 1, 2 and 5 lead to three lookups, and the list shows their names in that order.
    /// </summary>
    protected void get_categories()
    {

        ArrayList arr=new ArrayList();
                     
        String strSql = null;
        
        MySQLConnection conn = null;
        
        MySQLCommand cmd = null ;
        MySQLCommand cmd2=null;

        MySQLDataReader dr = null ;
        MySQLDataReader dr2=null;
        MySQLParameter[] prams = null;
        try{

            


           



            strSql = "select category_no from categories order by category_no asc";



             conn = new MySQLConnection();
            conn.ConnectionString = MyGlobals.GloConnStr;
            conn.Open();


            cmd = new MySQLCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;
          
            cmd.CommandType = CommandType.Text;



            dr = cmd.ExecuteReaderEx();

            while (dr.Read())
            {
               
                String strSql2 = "select category from categories where category_no=@prm";


                prams = new MySQLParameter[1];

                prams[0] = new MySQLParameter("@prm", DbType.String);
                // The number is passed as a string parameter taken from the outer reader's current
                // row.
                prams[0].Value = dr["category_no"].ToString();


                cmd2 = new MySQLCommand();
                cmd2.Connection = conn;
                cmd2.CommandText = strSql2;

                cmd2.Parameters.AddRange(prams);

                cmd2.CommandType = CommandType.Text;



                dr2 = cmd2.ExecuteReaderEx();
                while (dr2.Read())
                {
                    

                    arr.Add(dr2["category"].ToString());
                    
                   
                }
                // dr2 is closed and cmd2 disposed in each pass, before the next category_no
                // creates new ones.
                dr2.Close();
                cmd2.Dispose();
                    
              
                 
            }




         

            // Because the source is a list of plain strings, each item's text and value are both
            // the category name. That is why Button1_Click has to look the number up again.
            DropDownList1.DataSource = arr;
            DropDownList1.DataBind();
           
          


 
        
        
        }
            
        
        catch
        { }
        finally{
        
          if (conn != null && conn.State == ConnectionState.Open) conn.Dispose ();
                 if (cmd != null)  cmd.Dispose ();
                 
        
        
        }
        
        
        
    
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        String strSql = null;

        MySQLConnection conn = null;
        
        MySQLCommand cmd = null;
   

        MySQLConnection conn2 = null;

        MySQLCommand cmd2 = null;

        MySQLCommand cmd3 = null;
             
        MySQLParameter[] prams = null;

        String Image = Request.QueryString["img_name"];


        try
        {
            // The update needs both text boxes filled and a selected item. Otherwise nothing
            // happens and no message is shown.
            if (TextBox1.Text != "" && TextBox2.Text != "" && DropDownList1.SelectedItem != null)
            {

                String strSql2 = "select category_no from categories where category=@prm";

               

                prams = new MySQLParameter[1];

                prams[0] = new MySQLParameter("@prm", DbType.String);
                // ListItem.ToString returns the item's Text, which here is the category name.
                prams[0].Value= DropDownList1.SelectedItem.ToString();




                conn2 = new MySQLConnection();
                conn2.ConnectionString = MyGlobals.GloConnStr;
                conn2.Open();


                cmd3 = new MySQLCommand();
                cmd3.Connection = conn2;
                cmd3.CommandText = strSql2;

                cmd3.Parameters.AddRange(prams);
                cmd3.CommandType = CommandType.Text;

                // ExecuteScalar returns the category_no of the first row with that name. If none
                // matches it returns null, so ToString throws and the empty catch leaves the image
                // unchanged.
                String category_id = cmd3.ExecuteScalar().ToString();
             
           



            // The row is found by img_name, and category_id is written from the string looked up
            // just above.
            strSql = "update images set img_desc=@prm1,img_title=@prm3,category_id=@prm4 where img_name=@prm2";



            prams = new MySQLParameter[4];

            prams[0] = new MySQLParameter("@prm1", DbType.String);
            prams[0].Value = TextBox2.Text;


            prams[1] = new MySQLParameter("@prm2", DbType.String);
            prams[1].Value = Image;

            prams[2] = new MySQLParameter("@prm3", DbType.String);
            prams[2].Value = TextBox1.Text;


           
            prams[3] = new MySQLParameter("@prm4", DbType.String);
            prams[3].Value = category_id;

           

            conn = new MySQLConnection();
            conn.ConnectionString = MyGlobals.GloConnStr;
            conn.Open();


            cmd = new MySQLCommand();
            cmd.Connection = conn;
            cmd.CommandText = strSql;

            cmd.Parameters.AddRange(prams);
            cmd.CommandType = CommandType.Text;

            cmd.ExecuteNonQuery();
            


            Response.Redirect("all_images.aspx");
            }


        }
        catch
        { }
        
        finally
        {
            
            
            // conn2 and cmd3 belong to the category lookup, and conn and cmd to the update. Either
            // pair is still null if the code stopped before it was created.
            if (conn != null && conn.State == ConnectionState.Open) conn.Dispose ();
            if (cmd != null) cmd.Dispose();

            if (conn2 != null && conn2.State == ConnectionState.Open) conn2.Dispose();
            if (cmd3 != null) cmd3.Dispose();

        }
               


    }
    }
