/*
 * Renders one photo's detail page, chosen by the "photo" query-string number, and sends the
 * visitor back to default.aspx when that number is missing or matches no photo. Page_Load shows
 * the photo first, then adds one to its view counter, then records a vote if "vote" is present,
 * and finally binds the category menu and fills four site statistics. Each database method opens
 * its own MySQL connection from MyGlobals.GloConnStr, swallows any error in an empty catch and
 * disposes the command and open connection in finally. A cookie named after the photo number marks
 * a browser that has already voted on that photo.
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

public partial class view : System.Web.UI.Page
{

   
   

    protected void Page_Load(object sender, EventArgs e)
    {
        // Null and empty are both rejected here, so every method called in the else branch can
        // call ToString on the "photo" value.
        if ((Request.QueryString["photo"] == null) || (Request.QueryString["photo"] == ""))
        {
            // Response.Redirect with one argument ends the response, so nothing after this call in
            // Page_Load runs.
            Response.Redirect("default.aspx");
        }
        else
        {

            // get_image runs before photo_click, so the view count shown on the page is the value
            // from before this request's increment.
            get_image();
            photo_click();
           
            // The vote runs after the page content is built; when photo_vote redirects, the new
            // request shows the updated totals.
            if (Request.QueryString["vote"] != "" && Request.QueryString["vote"] != null)
            {
                photo_vote();
            }
         
        }
        // The table is bound on every request, including postbacks, so gv_menu_PageIndexChanging
        // can rebind without querying again.
        gv_menu.DataSource = get_category();
        gv_menu.DataBind();

        stats_photo();
        stats_category();
        stats_date();
        stats_photo_view();
    }
    protected void get_image()
    {
        string cmdText = null;

        MySQLConnection objConnection = null;
        MySQLCommand objCommand = null;
        MySQLDataReader dr = null;

        MySQLParameter[] prm = null;

        string photo_number = Request.QueryString["photo"].ToString();


        try
        {
            // The join on category_no attaches the category name for the breadcrumb link; a photo
            // whose category row is gone returns no row.
            cmdText = "select * from photos,category where photo_no=@prmno and category_no=photo_category_no";
            prm = new MySQLParameter[1];
            prm[0] = new MySQLParameter("@prmno", DbType.Int32);

            prm[0].Value = photo_number;

            objConnection = new MySQLConnection();
            objConnection.ConnectionString = MyGlobals.GloConnStr;
            objConnection.Open();

            objCommand = new MySQLCommand();
            objCommand.Connection = objConnection;
            objCommand.CommandType = CommandType.Text;

            objCommand.CommandText = cmdText;
            objCommand.Parameters.AddRange(prm);

            dr = objCommand.ExecuteReaderEx();


            // photo_no selects at most one photo, so the loop body runs once, or never when the
            // number matches nothing.
            while (dr.Read())
            {
               
                lbl_image.Text = "<img src=\"Photos/" + HttpUtility.HtmlEncode(Convert.ToString(dr["photo_url"])) + "\" width=245 height=245 border=0 />";
                // The whole text is HTML-encoded first, and then only the encoded line-break tag
                // is turned back into a real <br>, so line breaks are the only markup that
                // renders.
                lbl_text.Text = HttpUtility.HtmlEncode(Convert.ToString(dr["photo_text"])).Replace("&lt;br&gt;", "<br>");
                Label1.Text = HttpUtility.HtmlEncode(Convert.ToString(dr["photo_user"]));
                Label3.Text = "<b>" + HttpUtility.HtmlEncode(Convert.ToString(dr["photo_title"])) + "</b>";

                // category_no is written into the link without encoding because it is read from
                // the database row rather than from the request.
                Label4.Text = "<a href=default.aspx?photo_category="+ dr["category_no"]+">"+HttpUtility.HtmlEncode(Convert.ToString(dr["category_name"]))+"</a>";
                Label5.Text = HttpUtility.HtmlEncode(Convert.ToString(dr["photo_date"]));
                Label2.Text = dr["photo_click"].ToString();
                qsno.Text = dr["photo_no"].ToString();
                
                // photo_rate_click counts the votes cast; the Turkish suffix reads as "people
                // voted".
                lbl_rtc.Text = dr["photo_rate_click"]+" kişi oyladı";

                int star_count = 0;
                int star_width = 0;
                // photo_rate holds the running sum of all votes, each between 1 and 100, while
                // photo_count holds how many votes were added to it.
                int photo_rate = Convert.ToInt32(dr["photo_rate"]);
                int photo_count = Convert.ToInt32(dr["photo_rate_click"]);

                if (photo_rate != 0 | photo_count != 0)
                {
                    // Integer division gives the average vote, rounded down, which is also the
                    // number shown beside the stars; for example, a sum of 170 over 2 votes gives
                    // 85.
                    star_count = photo_rate / photo_count;

                    // Each band subtracts a fixed amount to turn the average into the pixel width
                    // of the filled star bar; 85 falls in the 80 to 89 band and gives 85 - 13 = 72
                    // px, 100 gives 84 px, and 9 gives 8 px. A photo with no votes keeps both
                    // values at 0.
                    if (star_count >= 90)
                    {
                        star_width = star_count - 16;
                    }
                    if (star_count >= 80 && star_count<90)
                    {
                        star_width = star_count - 13;
                    }
                    if (star_count >= 70 && star_count < 80)
                    {
                        star_width = star_count - 11;
                    }
                    if (star_count >= 60 && star_count < 70)
                    {
                        star_width = star_count - 9;
                    }
                    if (star_count >= 50 && star_count < 60)
                    {
                        star_width = star_count - 8;
                    }
                    if (star_count >= 40 && star_count < 50)
                    {
                        star_width = star_count - 7;
                    }
                    if (star_count >= 30 && star_count < 40)
                    {
                        star_width = star_count - 6;
                    }
                    if (star_count >= 20 && star_count < 30)
                    {
                        star_width = star_count - 5;
                    }
                    if (star_count >= 10 && star_count < 20)
                    {
                        star_width = star_count - 1;
                    }
                    if (star_count >= 1 && star_count < 10)
                    {
                        star_width = star_count - 1;
                    }
                }


                // Request.Browser.Cookies reports what the browser definition says about cookie
                // support, not whether this visitor has cookies turned on.
                if (Request.Browser.Cookies)
                {
                    // A request cookie named after this photo number means photo_vote has already
                    // recorded a vote from this browser, so the widget title switches to the
                    // already-voted message.
                    if (keyExist(photo_number))
                    {
                        
                        lbl_rate.Text = "<div id=" + '"' + "star" + '"' + "><ul id=" + '"' + "star0" + '"' + " class=" + '"' + "star" + '"' + " onmousedown"+'"'+ "star.update(event,this)" + '"' + " onmousemove"+'"'+"star.cur(event,this)" + '"' + " title="+'"' + "Daha önce bu resmi oylamışsınız !" + '"' + " ><li id=" + '"' + "starCur0" + '"' + " class=" + '"' + "curr" + '"' + " title=" + '"' + star_count + '"' + " style="+'"' + "width:" + star_width + "px;" + '"' + " ></li></ul><div style=" + '"' + "color: rgb(136, 136, 136);" + '"' + " id=" + '"' + "starUser0" + '"' + " class=" + '"' + "user" + '"' + ">" + star_count + "</div><br style=" + '"' + "clear:both;" + '"' + "></div>";

                    }
                    else
                    {
                        // This is the only branch that invites a vote; the star script is expected
                        // to reload the page with a "vote" value, which photo_vote then handles.
                        lbl_rate.Text = "<div id=" + '"' + "star" + '"' + "><ul id=" + '"' + "star0" + '"' + " class=" + '"' + "star" + '"' + " onmousedown=" + '"' + "star.update(event,this)" + '"' + " onmousemove=" + '"' + "star.cur(event,this)" + '"' + " title=" + '"' + "Resmi Oyla" + '"' + " ><li id=" + '"' + "starCur0" + '"' + " class=" + '"' + "curr" + '"' + " title=" + '"' + star_count + '"' + " style=" + '"' + "width:" + star_width + "px;" + '"' + " ></li></ul><div style=" + '"' + "color: rgb(136, 136, 136);" + '"' + " id=" + '"' + "starUser0" + '"' + " class=" + '"' + "user" + '"' + ">" + star_count + "</div><br style=" + '"' + "clear:both;" + '"' + "></div>";

                    }
                }
                else
                {
                    // When cookies are reported as unsupported, the already-voted title is shown,
                    // matching photo_vote, which also refuses to count votes from such browsers.
                    lbl_rate.Text = "<div id=" + '"' + "star" + '"' + "><ul id=" + '"' + "star0" + '"' + " class=" + '"' + "star" + '"' + " onmousedown" + '"' + "star.update(event,this)" + '"' + " onmousemove" + '"' + "star.cur(event,this)" + '"' + " title=" + '"' + "Daha önce bu resmi oylamışsınız !" + '"' + " ><li id=" + '"' + "starCur0" + '"' + " class=" + '"' + "curr" + '"' + " title=" + '"' + star_count + '"' + " style=" + '"' + "width:" + star_width + "px;" + '"' + " ></li></ul><div style=" + '"' + "color: rgb(136, 136, 136);" + '"' + " id=" + '"' + "starUser0" + '"' + " class=" + '"' + "user" + '"' + ">" + star_count + "</div><br style=" + '"' + "clear:both;" + '"' + "></div>";

                }
               
            }
            // An empty photo_text label, which also happens when no row was found, sends the
            // visitor back to default.aspx.
            if (lbl_text.Text == "" || lbl_text.Text == null)
                Response.Redirect("default.aspx");
        }
        catch
        {
        }
        finally
        {
            // The connection is disposed only when it reached the Open state; a connection that
            // failed to open is left alone.
            if (objConnection != null && objConnection.State == ConnectionState.Open)
                objConnection.Dispose();

            if (objCommand != null)
                objCommand.Dispose();

        }
    }
    /// <summary>
    /// Loads the categories with category_flg = 1, ordered by category_sorting, for the menu grid.
    /// </summary>
    protected DataTable get_category()
    {
        string cmdText = null;
        
        MySQLConnection objConnection = null;
        MySQLCommand objCommand = null;
        MySQLDataAdapter objDataAdapter = null;
        DataTable dt = null;
        // The table is created before the try block, so a failed query returns an empty table
        // rather than null and binding still works.
        dt = new DataTable();
        try
        {


            cmdText = "select * from category where category_flg=1 order by category_sorting";




            objConnection = new MySQLConnection();
            objConnection.ConnectionString = MyGlobals.GloConnStr;
            objConnection.Open();

            objCommand = new MySQLCommand();
            objCommand.Connection = objConnection;
            objCommand.CommandType = CommandType.Text;

            objCommand.CommandText = cmdText;



            objDataAdapter = new MySQLDataAdapter();
            objDataAdapter.SelectCommand = objCommand;
            objDataAdapter.Fill(dt);
        }
        catch
        {

        }
        finally
        {
            if (objConnection != null && objConnection.State == ConnectionState.Open)
                objConnection.Dispose();

            if (objCommand != null)
                objCommand.Dispose();

        }
        return dt;
    }
    /// <summary>
    /// Paging only changes the index and rebinds; the data source is the table that Page_Load
    /// already set on this postback.
    /// </summary>
    protected void gv_menu_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gv_menu.PageIndex = e.NewPageIndex;
        gv_menu.DataBind();
    }
    /// <summary>
    /// Adds one to the photo's view counter on every page load that reaches this point, including
    /// the reload after a vote redirect.
    /// </summary>
    protected void photo_click()
    {
        string cmdText = null;

        MySQLConnection objConnection = null;
        MySQLCommand objCommand = null;

        MySQLParameter[] prm = null;

        // The query-string text is assigned to an Int32 parameter; the driver is left to convert
        // it.
        string photo_number = Request.QueryString["photo"].ToString();


        try
        {
            cmdText = "update photos set photo_click=photo_click+1 where photo_no=@prmno";

            prm = new MySQLParameter[1];
            prm[0] = new MySQLParameter("@prmno", DbType.Int32);

            prm[0].Value = photo_number;

            objConnection = new MySQLConnection();
            objConnection.ConnectionString = MyGlobals.GloConnStr;
            objConnection.Open();

            objCommand = new MySQLCommand();
            objCommand.Connection = objConnection;
            objCommand.CommandType = CommandType.Text;

            objCommand.CommandText = cmdText;
            objCommand.Parameters.AddRange(prm);

            objCommand.ExecuteNonQuery();

         
        }
        catch
        {
        }
        finally
        {
            if (objConnection != null && objConnection.State == ConnectionState.Open)
                objConnection.Dispose();

            if (objCommand != null)
                objCommand.Dispose();

        }
    }
    /// <summary>
    /// Writes the total number of photos into lbl_stats; on failure the label keeps its markup
    /// value.
    /// </summary>
    protected void stats_photo()
    {
        string cmdText = null;
       
        MySQLConnection objConnection = null;
        MySQLCommand objCommand = null;
        try
        {
            cmdText = "select count(*) from photos";
           

            objConnection = new MySQLConnection();
            objConnection.ConnectionString = MyGlobals.GloConnStr;
            objConnection.Open();

            objCommand = new MySQLCommand();
            objCommand.Connection = objConnection;
            objCommand.CommandType = CommandType.Text;

            objCommand.CommandText = cmdText;

            string stats = Convert.ToString(objCommand.ExecuteScalar());
            lbl_stats.Text = "Sitede "+stats+" tane resim ;";

        }
        catch
        {
        }
        finally
        {
            if (objConnection != null && objConnection.State == ConnectionState.Open)
                objConnection.Dispose();

            if (objCommand != null)
                objCommand.Dispose();

        }
    }
    /// <summary>
    /// Writes the total number of categories into lbl_cat; all categories are counted, whatever
    /// their category_flg value.
    /// </summary>
    protected void stats_category()
    {
        string cmdText = null;
       
        MySQLConnection objConnection = null;
        MySQLCommand objCommand = null;
        try
        {
            cmdText = "select count(*) from category";
          

            objConnection = new MySQLConnection();
            objConnection.ConnectionString = MyGlobals.GloConnStr;
            objConnection.Open();

            objCommand = new MySQLCommand();
            objCommand.Connection = objConnection;
            objCommand.CommandType = CommandType.Text;

            objCommand.CommandText = cmdText;

            string stats = Convert.ToString(objCommand.ExecuteScalar());
            lbl_cat.Text = stats + " tane kategori bulunmaktadır !";

        }
        catch
        {
        }
        finally
        {
            if (objConnection != null && objConnection.State == ConnectionState.Open)
                objConnection.Dispose();

            if (objCommand != null)
                objCommand.Dispose();

        }
    }
    /// <summary>
    /// Treats the photo with the highest photo_no as the newest and reports its date and uploader.
    /// </summary>
    protected void stats_date()
    {
        string cmdText = null;
     
        MySQLConnection objConnection = null;
        MySQLCommand objCommand = null;
        MySQLDataReader dr = null;
        try
        {
            cmdText = "select photo_date,photo_no,photo_user from photos order by photo_no desc limit 1";
          

            objConnection = new MySQLConnection();
            objConnection.ConnectionString = MyGlobals.GloConnStr;
            objConnection.Open();

            objCommand = new MySQLCommand();
            objCommand.Connection = objConnection;
            objCommand.CommandType = CommandType.Text;

            objCommand.CommandText = cmdText;

            dr = objCommand.ExecuteReaderEx();
           
            // With limit 1 the label is set at most once; an empty photos table leaves lbl_date
            // unchanged.
            while (dr.Read())
            lbl_date.Text = "En son resim " + HttpUtility.HtmlEncode(Convert.ToString(dr["photo_date"])) + " tarihinde "+ HttpUtility.HtmlEncode(Convert.ToString(dr["photo_user"])) + " tarafından gönderilmiştir !";

        }
        catch
        {
        }
        finally
        {
            if (objConnection != null && objConnection.State == ConnectionState.Open)
                objConnection.Dispose();

            if (objCommand != null)
                objCommand.Dispose();

        }
    }
    /// <summary>
    /// Reports the photo with the highest photo_click count and links to its own view page; ties
    /// are resolved by the database's row order.
    /// </summary>
    protected void stats_photo_view()
    {
        string cmdText = null;
      
        MySQLConnection objConnection = null;
        MySQLCommand objCommand = null;
        MySQLDataReader dr = null;
        try
        {
            cmdText = "select photo_title,photo_click,photo_no from photos order by photo_click desc limit 1";
         
            objConnection = new MySQLConnection();
            objConnection.ConnectionString = MyGlobals.GloConnStr;
            objConnection.Open();

            objCommand = new MySQLCommand();
            objCommand.Connection = objConnection;
            objCommand.CommandType = CommandType.Text;

            objCommand.CommandText = cmdText;
            dr = objCommand.ExecuteReaderEx();

            // photo_no and photo_click come from the row and are written without encoding; only
            // the title is HTML-encoded.
            while (dr.Read())
                lbl_photo_view.Text = "En çok izlenen resim " + dr["photo_click"] + " izlenme sayısı ile <a href=view.aspx?photo=" + dr["photo_no"] + ">" + HttpUtility.HtmlEncode(Convert.ToString(dr["photo_title"])) + "</a> başlıklı resim olmuştur !";


        }
        catch
        {
        }
        finally
        {
            if (objConnection != null && objConnection.State == ConnectionState.Open)
                objConnection.Dispose();

            if (objCommand != null)
                objCommand.Dispose();

        }
    }
    /// <summary>
    /// Adds one vote to the photo and marks the browser with a cookie; every path ends in a
    /// redirect to the same photo without the "vote" parameter.
    /// </summary>
    protected void photo_vote()
    {
        string cmdText = null;
      
        MySQLConnection objConnection = null;
        MySQLParameter[] prm = null;
        MySQLCommand objCommand = null;
    

        string vote = Request.QueryString["vote"].ToString();
        string photo_number = Request.QueryString["photo"].ToString();


        try
        {

            int rate;
            // A vote is refused when this browser already holds the photo's cookie, when the value
            // is not an integer, or when it falls outside 1 to 100; for example, "0", "101" or
            // "abc" all redirect without changing anything.
            if (keyExist(photo_number) || !int.TryParse(vote, out rate) || rate < 1 || rate > 100)
            {
                Response.Redirect("view.aspx?photo="+photo_number);
            }
            else
            {
                if (Request.Browser.Cookies)
                {

                 
                    // Both counters are updated in one statement, so the sum and the vote count
                    // that get_image divides always change together.
                    cmdText = "update photos set photo_rate=photo_rate+@prmrate,photo_rate_click=photo_rate_click+1 where photo_no=@prmno";
                  
                    prm = new MySQLParameter[2];

                    // The vote is sent as a string parameter, but TryParse above has already
                    // confirmed it is an integer from 1 to 100.
                    prm[0] = new MySQLParameter("@prmrate", DbType.String);
                    prm[1] = new MySQLParameter("@prmno", DbType.Int32);

                    prm[0].Value = vote;
                    prm[1].Value = photo_number;


                    objConnection = new MySQLConnection();
                    objConnection.ConnectionString = MyGlobals.GloConnStr;
                    objConnection.Open();

                    objCommand = new MySQLCommand();
                    objCommand.Connection = objConnection;
                    objCommand.CommandType = CommandType.Text;

                    objCommand.CommandText = cmdText;
                    objCommand.Parameters.AddRange(prm);

                    objCommand.ExecuteNonQuery();



                    // The cookie's name is the photo number, which is exactly what keyExist looks
                    // for on later requests.
                    HttpCookie myCookie = new HttpCookie(photo_number);

                    // Clearing drops any other cookies already queued on this response, so only
                    // the vote cookie is sent with the redirect.
                    Response.Cookies.Clear();
                    Response.Cookies.Add(myCookie);


                    // The cookie object was added before its value and expiry are set; both
                    // changes still reach the client because the collection holds this same
                    // object.
                    myCookie.Values.Add(photo_number, photo_number);
                    Response.Cookies[photo_number].Expires = System.DateTime.Now.AddDays(365);

                    // The redirect removes "vote" from the address, so refreshing the page does
                    // not submit the same vote again.
                    Response.Redirect("view.aspx?photo=" + photo_number);

               
                }
                else
                {

                    // Browsers reported as lacking cookie support cannot be marked, so their vote
                    // is dropped and the page simply reloads.
                    Response.Redirect("view.aspx?photo=" + photo_number);

                }
            }
           
        }
        catch
        {
        }
        finally
        {
            if (objConnection != null && objConnection.State == ConnectionState.Open)
                objConnection.Dispose();

            if (objCommand != null)
                objCommand.Dispose();

        }
    }


    // keyExist function to check if the key exist or not. It takes a string which is key to lookup in the
    // Request.Cookie collection and returns true if found and else it returns false.
    private bool keyExist(string bkey)
    {
       

        // The match is an exact, case-sensitive string comparison between cookie names and the
        // photo number taken from the query string.
        foreach (string aKey in Request.Cookies.AllKeys)
        {
           
            if (aKey == bkey)
            {
               
                return true;
            }
        }
        return false;
    }
   

    
}
