/*
 * Lists categories in a pageable grid and lets an admin move them up, move them down or delete
 * them, driven by the query-string values action, no and key. Page_Load turns away requests that
 * have no Admins session entry. It then binds the grid from get_categories and hands off to
 * category_down, category_up or category_delete. Reordering swaps the category_sorting values of
 * the chosen row and the neighbour whose sorting is one higher or lower. Deleting first lowers
 * every higher sorting value by one and then removes the row. Each query opens its own connection
 * from MyGlobals.GloConnStr, and after changing data an action redirects back to this page so the
 * grid reloads in its new order.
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


public partial class admin_all_categories : System.Web.UI.Page
{
    /// <summary>
    /// Runs on every request, postbacks included, so the grid's DataSource is set before any paging
    /// event handler runs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an Admins entry in the session, the request is sent to default.aspx before any
        // data is read or changed.
        if (Session["Admins"] == null)
        {
            Response.Redirect("default.aspx");
            return;
        }
        // The grid is filled before any action runs. Each action redirects back here, so the order
        // shown after a change comes from the new request, not from this binding.
        GridView1.DataSource = get_categories();
        GridView1.DataBind();
        // The three checks are independent ifs, but each action redirects when it finishes, so in
        // practice at most one completes per request.
        if (Request.QueryString["action"] == "down")
        {
            category_down();
        }
        if (Request.QueryString["action"] == "up")
        {
            category_up();
        }
        // Unlike up and down, a delete runs only when the key parameter equals the value returned
        // by GridViewBind.key(); any other key value leaves the data untouched.
        if (Request.QueryString["action"] == "delete" && Request.QueryString["key"] == GridViewBind.key())
        {
            category_delete();
        }
    }
    /// <summary>
    /// Page_Load has already set DataSource on this postback, so setting the new page index and
    /// rebinding is enough to show the requested page.
    /// </summary>
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        GridView1.DataBind(); 
    }

    /// <summary>
    /// Returns every category row ordered by category_sorting, ascending. Any database error is
    /// caught, and the method then returns an empty or partly filled table instead of throwing, so
    /// the page still renders.
    /// </summary>
    protected DataTable get_categories()
    {
        string MyQuery = null;
        MySQLConnection MyConn = null;
        MySQLCommand MyComm = null;
        MySQLDataAdapter MyData = null;
        DataTable DT = null;
        DT = new DataTable();
        try
        {
            MyQuery = "select * from category order by category_sorting";
            MyConn = new MySQLConnection();
            MyConn.ConnectionString = MyGlobals.GloConnStr;
            MyConn.Open();
            MyComm = new MySQLCommand();
            MyComm.Connection = MyConn;
            MyComm.CommandType = CommandType.Text;
            MyComm.CommandText = MyQuery;
            MyData = new MySQLDataAdapter();
            MyData.SelectCommand = MyComm;
            // Fill runs the select through the adapter and loads the result rows into DT.
            MyData.Fill(DT);
        }
        catch
        { }
        finally
        {
            // The connection is disposed only if it reached the Open state. The command is
            // disposed whenever it was created.
            if (MyConn != null && MyConn.State == System.Data.ConnectionState.Open)
            {
                MyConn.Dispose();
            }
            if (MyComm != null)
            {
                MyComm.Dispose();
            }
        }
        return DT;
    }


    /// <summary>
    /// Moves the category named by the no parameter one place later in the sort order. It reads the
    /// highest sorting value, the category's own sorting, the category_no at sorting plus one, and
    /// that neighbour's sorting. It then writes the two swapped values, each query on its own
    /// connection.
    /// </summary>
    protected void category_down()
    { 
        string MyQuery = null;
        MySQLConnection MyConn = null;
        MySQLCommand MyComm = null;
        MySQLParameter[] MyP = null;

        string query_max = null;
        MySQLConnection conn_max = null;
        MySQLCommand comm_max = null; 

        string query_cat = null;
        MySQLConnection conn_cat = null;
        MySQLCommand comm_cat = null;
        MySQLParameter[] prm_cat = null;

        // This runs before the try block, so a missing no parameter (ToString on null) or a
        // non-numeric one throws out of the method and is not caught by the empty catch below.
        int i = Convert.ToInt32(Request.QueryString["no"].ToString());

        string query_etkilenen_sirano = null;
        MySQLConnection conn_etkilenen_sirano = null;
        MySQLCommand comm_etkilenen_sirano = null;
        MySQLParameter[] prm_etkilenen_sirano = null;

        string query_etkilenen = null;
        MySQLConnection conn_etkilenen = null;
        MySQLCommand comm_etkilenen = null;
        MySQLParameter[] prm_etkilenen = null;

        string query_degisen = null;
        MySQLConnection conn_degisen = null;
        MySQLCommand comm_degisen = null;
        MySQLParameter[] prm_degisen = null;
        try
        { 
            // MAX_SIRA is the largest category_sorting value in the table, taken from the first
            // row of a descending sort.
            query_max = "select category_sorting from category order by category_sorting desc limit 1";
            conn_max = new MySQLConnection();
            conn_max.ConnectionString = MyGlobals.GloConnStr;
            conn_max.Open();
            comm_max = new MySQLCommand();
            comm_max.Connection = conn_max;
            comm_max.CommandType = CommandType.Text;
            comm_max.CommandText = query_max;
            int MAX_SIRA = Convert.ToInt32(comm_max.ExecuteScalar());

            // sayi is the current sorting position of the category being moved.
            query_cat = "select category_sorting from category where category_no = @prmno";
            prm_cat = new MySQLParameter[1];
            prm_cat[0] = new MySQLParameter("@prmno", DbType.Int32);
            prm_cat[0].Value = i;
            conn_cat = new MySQLConnection();
            conn_cat.ConnectionString = MyGlobals.GloConnStr;
            conn_cat.Open();
            comm_cat = new MySQLCommand();
            comm_cat.Connection = conn_cat;
            comm_cat.CommandType = CommandType.Text;
            comm_cat.CommandText = query_cat;
            comm_cat.Parameters.AddRange(prm_cat);
            int sayi = Convert.ToInt32(comm_cat.ExecuteScalar());



            // kategori is the category_no of the row whose sorting is sayi + 1, the one the moving
            // category will trade places with.
            MyQuery = "select category_no from category where category_sorting=@prmdiz";
            MyP = new MySQLParameter[1];
            MyP[0] = new MySQLParameter("@prmdiz", DbType.Int32);
            MyP[0].Value = sayi + 1;
            MyConn = new MySQLConnection();
            MyConn.ConnectionString = MyGlobals.GloConnStr;
            MyConn.Open();
            MyComm = new MySQLCommand();
            MyComm.Connection = MyConn;
            MyComm.CommandType = CommandType.Text;
            MyComm.CommandText = MyQuery;
            MyComm.Parameters.AddRange(MyP);
            int kategori = Convert.ToInt32(MyComm.ExecuteScalar());



            // Reads the neighbour's sorting back from its number. When a single row holds sayi +
            // 1, etkilenen_sirano equals sayi + 1.
            query_etkilenen_sirano = "select category_sorting from category where category_no = @prmno";
            prm_etkilenen_sirano = new MySQLParameter[1];
            prm_etkilenen_sirano[0] = new MySQLParameter("@prmno", DbType.Int32);
            prm_etkilenen_sirano[0].Value = kategori;
            conn_etkilenen_sirano = new MySQLConnection();
            conn_etkilenen_sirano.ConnectionString = MyGlobals.GloConnStr;
            conn_etkilenen_sirano.Open();
            comm_etkilenen_sirano = new MySQLCommand();
            comm_etkilenen_sirano.Connection = conn_etkilenen_sirano;
            comm_etkilenen_sirano.CommandType = CommandType.Text;
            comm_etkilenen_sirano.CommandText = query_etkilenen_sirano;
            comm_etkilenen_sirano.Parameters.AddRange(prm_etkilenen_sirano);
            int etkilenen_sirano = Convert.ToInt32(comm_etkilenen_sirano.ExecuteScalar());


            // Because sayi < MAX_SIRA already implies sayi != MAX_SIRA, this test passes whenever
            // sayi differs from MAX_SIRA, and also when sayi equals MAX_SIRA but is above 10. The
            // inner test on etkilenen_sirano follows the same pattern.
            if (sayi > 10 || sayi < MAX_SIRA || sayi != MAX_SIRA)
            {
                if (etkilenen_sirano > 10 || etkilenen_sirano < MAX_SIRA || etkilenen_sirano != MAX_SIRA)
                {
                    // The category already in the last position is not moved. Redirect ends the
                    // request by aborting the thread, so the updates below never run, and the
                    // finally block still disposes what was opened.
                    if (sayi == MAX_SIRA)
                    {
                        Response.Redirect("all_categories.aspx");
                    }

                    // The neighbour moves up one place. Example: category 7 at sorting 3 and
                    // neighbour 9 at sorting 4. Neighbour 9 is set to 4 - 1 = 3.
                    query_etkilenen = "update category set category_sorting=@prm_etkilenen where category_no=@prm_etkilenenno";
                    prm_etkilenen = new MySQLParameter[2];
                    prm_etkilenen[0] = new MySQLParameter("@prm_etkilenen", DbType.Int32);
                    prm_etkilenen[0].Value = etkilenen_sirano-1;
                    prm_etkilenen[1] = new MySQLParameter("@prm_etkilenenno", DbType.Int32);
                    prm_etkilenen[1].Value = kategori;
                    conn_etkilenen = new MySQLConnection();
                    conn_etkilenen.ConnectionString = MyGlobals.GloConnStr;
                    conn_etkilenen.Open();
                    comm_etkilenen = new MySQLCommand();
                    comm_etkilenen.Connection = conn_etkilenen;
                    comm_etkilenen.CommandType = CommandType.Text;
                    comm_etkilenen.CommandText = query_etkilenen;
                    comm_etkilenen.Parameters.AddRange(prm_etkilenen);
                    comm_etkilenen.ExecuteNonQuery();



                    // The moving category takes sayi + 1. In the example, category 7 goes from 3
                    // to 4, which completes the swap. The two updates are separate statements, so
                    // a failure between them leaves both rows at the same sorting value.
                    query_degisen = "update category set category_sorting=@prm_degisen where category_no=@prm_degisenno";
                    prm_degisen = new MySQLParameter[2];
                    prm_degisen[0] = new MySQLParameter("@prm_degisen", DbType.Int32);
                    prm_degisen[0].Value = sayi+1;
                    prm_degisen[1] = new MySQLParameter("@prm_degisenno", DbType.Int32);
                    prm_degisen[1].Value = i;
                    conn_degisen = new MySQLConnection();
                    conn_degisen.ConnectionString = MyGlobals.GloConnStr;
                    conn_degisen.Open();
                    comm_degisen = new MySQLCommand();
                    comm_degisen.Connection = conn_degisen;
                    comm_degisen.CommandType = CommandType.Text;
                    comm_degisen.CommandText = query_degisen;
                    comm_degisen.Parameters.AddRange(prm_degisen);
                    comm_degisen.ExecuteNonQuery();



                    // Reloads the list so the grid shows the new order. Because of the thread
                    // abort, the empty catch does not stop the redirect.
                    Response.Redirect("all_categories.aspx");
                }
            }
            else
            {
                // Reached only when sayi equals MAX_SIRA and is 10 or less. It reloads the page
                // with no change.
                Response.Redirect("all_categories.aspx");
            }

        }
        catch
        { }
        finally
        {
            // The finally block frees every connection that is still open and every command that
            // was created. Variables for steps never reached are still null and are skipped.
            if (conn_cat != null && conn_cat.State == System.Data.ConnectionState.Open)
            {
                conn_cat.Dispose();
            }
            if (comm_cat != null)
            {
                comm_cat.Dispose();
            }

            if (conn_etkilenen_sirano != null && conn_etkilenen_sirano.State == System.Data.ConnectionState.Open)
            {
                conn_etkilenen_sirano.Dispose();
            }
            if (comm_etkilenen_sirano != null)
            {
                comm_etkilenen_sirano.Dispose();
            }

            if (conn_etkilenen != null && conn_etkilenen.State == System.Data.ConnectionState.Open)
            {
                conn_etkilenen.Dispose();
            }
            if (comm_etkilenen != null)
            {
                comm_etkilenen.Dispose();
            }

            if (conn_degisen != null && conn_degisen.State == System.Data.ConnectionState.Open)
            {
                conn_degisen.Dispose();
            }
            if (comm_degisen != null)
            {
                comm_degisen.Dispose();
            }

            if (conn_max != null && conn_max.State == System.Data.ConnectionState.Open)
            {
                conn_max.Dispose();
            }
            if (comm_max != null)
            {
                comm_max.Dispose();
            }


            if (MyConn != null && MyConn.State == System.Data.ConnectionState.Open)
            {
                MyConn.Dispose();
            }
            if (MyComm != null)
            {
                MyComm.Dispose();
            }
        }

    }
    /// <summary>
    /// Mirror of category_down. It moves the category named by no one place earlier by swapping
    /// sorting values with the row whose sorting is one lower.
    /// </summary>
    protected void category_up()
    { 
        string MyQuery = null;
        MySQLConnection MyConn = null;
        MySQLCommand MyComm = null;
        MySQLParameter[] MyP = null;


        string query_max = null;
        MySQLConnection conn_max = null;
        MySQLCommand comm_max = null;

        string query_cat = null;
        MySQLConnection conn_cat = null;
        MySQLCommand comm_cat = null;
        MySQLParameter[] prm_cat = null;

        // Same rule as in category_down: this runs outside the try, so a missing or non-numeric no
        // parameter throws to the caller.
        int i = Convert.ToInt32(Request.QueryString["no"].ToString());

 
        string query_etkilenen_sirano = null;
        MySQLConnection conn_etkilenen_sirano = null;
        MySQLCommand comm_etkilenen_sirano = null;
        MySQLParameter[] prm_etkilenen_sirano = null;

        string query_etkilenen = null;
        MySQLConnection conn_etkilenen = null;
        MySQLCommand comm_etkilenen = null;
        MySQLParameter[] prm_etkilenen = null;

        string query_degisen = null;
        MySQLConnection conn_degisen = null;
        MySQLCommand comm_degisen = null;
        MySQLParameter[] prm_degisen = null;


        try
        {
            query_max = "select category_sorting from category order by category_sorting desc limit 1";
            conn_max = new MySQLConnection();
            conn_max.ConnectionString = MyGlobals.GloConnStr;
            conn_max.Open();
            comm_max = new MySQLCommand();
            comm_max.Connection = conn_max;
            comm_max.CommandType = CommandType.Text;
            comm_max.CommandText = query_max;
            int MAX_SIRA = Convert.ToInt32(comm_max.ExecuteScalar());

            query_cat = "select category_sorting from category where category_no = @prmno";
            prm_cat = new MySQLParameter[1];
            prm_cat[0] = new MySQLParameter("@prmno", DbType.Int32);
            prm_cat[0].Value = i;
            conn_cat = new MySQLConnection();
            conn_cat.ConnectionString = MyGlobals.GloConnStr;
            conn_cat.Open();
            comm_cat = new MySQLCommand();
            comm_cat.Connection = conn_cat;
            comm_cat.CommandType = CommandType.Text;
            comm_cat.CommandText = query_cat;
            comm_cat.Parameters.AddRange(prm_cat);
            int sayi = Convert.ToInt32(comm_cat.ExecuteScalar());



            // kategori is the category_no of the row at sayi - 1, the row just above the moving
            // category.
            MyQuery = "select category_no from category where category_sorting=@prmdiz";
            MyP = new MySQLParameter[1];
            MyP[0] = new MySQLParameter("@prmdiz", DbType.Int32);
            MyP[0].Value = sayi -1 ;
            MyConn = new MySQLConnection();
            MyConn.ConnectionString = MyGlobals.GloConnStr;
            MyConn.Open();
            MyComm = new MySQLCommand();
            MyComm.Connection = MyConn;
            MyComm.CommandType = CommandType.Text;
            MyComm.CommandText = MyQuery;
            MyComm.Parameters.AddRange(MyP);
            int kategori = Convert.ToInt32(MyComm.ExecuteScalar());



            query_etkilenen_sirano = "select category_sorting from category where category_no = @prmno";
            prm_etkilenen_sirano = new MySQLParameter[1];
            prm_etkilenen_sirano[0] = new MySQLParameter("@prmno", DbType.Int32);
            prm_etkilenen_sirano[0].Value = kategori;
            conn_etkilenen_sirano = new MySQLConnection();
            conn_etkilenen_sirano.ConnectionString = MyGlobals.GloConnStr;
            conn_etkilenen_sirano.Open();
            comm_etkilenen_sirano = new MySQLCommand();
            comm_etkilenen_sirano.Connection = conn_etkilenen_sirano;
            comm_etkilenen_sirano.CommandType = CommandType.Text;
            comm_etkilenen_sirano.CommandText = query_etkilenen_sirano;
            comm_etkilenen_sirano.Parameters.AddRange(prm_etkilenen_sirano);
            int etkilenen_sirano = Convert.ToInt32(comm_etkilenen_sirano.ExecuteScalar());



            // The swap is tried only when sayi is below MAX_SIRA or above 10. Any other case goes
            // to the else branch, which reloads the page without changes.
            if (sayi < MAX_SIRA || sayi > 10)
            {
                if (etkilenen_sirano < MAX_SIRA || etkilenen_sirano > 10)
                {
                    // When sayi is 11, the request is redirected before either update, so a
                    // category at position 11 is not moved up.
                    if (sayi == 11)
                    {
                        Response.Redirect("all_categories.aspx");
                    }


                    // The neighbour moves down one place. Example: category 7 at sorting 4 and
                    // neighbour 9 at sorting 3. Neighbour 9 becomes 3 + 1 = 4.
                    query_etkilenen = "update category set category_sorting=@prm_etkilenen where category_no=@prm_etkilenenno";
                    prm_etkilenen = new MySQLParameter[2];
                    prm_etkilenen[0] = new MySQLParameter("@prm_etkilenen", DbType.Int32);
                    prm_etkilenen[0].Value = etkilenen_sirano + 1 ;
                    prm_etkilenen[1] = new MySQLParameter("@prm_etkilenenno", DbType.Int32);
                    prm_etkilenen[1].Value = kategori;
                    conn_etkilenen = new MySQLConnection();
                    conn_etkilenen.ConnectionString = MyGlobals.GloConnStr;
                    conn_etkilenen.Open();
                    comm_etkilenen = new MySQLCommand();
                    comm_etkilenen.Connection = conn_etkilenen;
                    comm_etkilenen.CommandType = CommandType.Text;
                    comm_etkilenen.CommandText = query_etkilenen;
                    comm_etkilenen.Parameters.AddRange(prm_etkilenen);
                    comm_etkilenen.ExecuteNonQuery();



                    // The moving category takes sayi - 1. In the example, category 7 goes from 4
                    // to 3.
                    query_degisen = "update category set category_sorting=@prm_degisen where category_no=@prm_degisenno";
                    prm_degisen = new MySQLParameter[2];
                    prm_degisen[0] = new MySQLParameter("@prm_degisen", DbType.Int32);
                    prm_degisen[0].Value = sayi - 1 ;
                    prm_degisen[1] = new MySQLParameter("@prm_degisenno", DbType.Int32);
                    prm_degisen[1].Value = i;
                    conn_degisen = new MySQLConnection();
                    conn_degisen.ConnectionString = MyGlobals.GloConnStr;
                    conn_degisen.Open();
                    comm_degisen = new MySQLCommand();
                    comm_degisen.Connection = conn_degisen;
                    comm_degisen.CommandType = CommandType.Text;
                    comm_degisen.CommandText = query_degisen;
                    comm_degisen.Parameters.AddRange(prm_degisen);
                    comm_degisen.ExecuteNonQuery();



                    // Reloads the page so the grid shows the new order. When the inner condition
                    // fails, nothing is updated and the method falls through to the finally block
                    // without redirecting.
                    Response.Redirect("all_categories.aspx");
                }
            }
            else
            {
                Response.Redirect("all_categories.aspx");
            }

        }
        catch
        { }
        finally
        {
            // Cleanup as in category_down: it disposes the open connections and the created
            // commands from every step that ran.
            if (conn_cat != null && conn_cat.State == System.Data.ConnectionState.Open)
            {
                conn_cat.Dispose();
            }
            if (comm_cat != null)
            {
                comm_cat.Dispose();
            }

            if (conn_etkilenen_sirano != null && conn_etkilenen_sirano.State == System.Data.ConnectionState.Open)
            {
                conn_etkilenen_sirano.Dispose();
            }
            if (comm_etkilenen_sirano != null)
            {
                comm_etkilenen_sirano.Dispose();
            }

            if (conn_etkilenen != null && conn_etkilenen.State == System.Data.ConnectionState.Open)
            {
                conn_etkilenen.Dispose();
            }
            if (comm_etkilenen != null)
            {
                comm_etkilenen.Dispose();
            }

            if (conn_degisen != null && conn_degisen.State == System.Data.ConnectionState.Open)
            {
                conn_degisen.Dispose();
            }
            if (comm_degisen != null)
            {
                comm_degisen.Dispose();
            }

            if (conn_max != null && conn_max.State == System.Data.ConnectionState.Open)
            {
                conn_max.Dispose();
            }
            if (comm_max != null)
            {
                comm_max.Dispose();
            }


            if (MyConn != null && MyConn.State == System.Data.ConnectionState.Open)
            {
                MyConn.Dispose();
            }
            if (MyComm != null)
            {
                MyComm.Dispose();
            }
        }
    }
    /// <summary>
    /// Removes the category named by no and closes the gap it leaves in the sort order. The
    /// renumbering runs before the row is deleted, each on its own connection.
    /// </summary>
    protected void category_delete()
    {
        string MyQuery = null;
        MySQLConnection MyConn = null;
        MySQLCommand MyComm = null;
        MySQLParameter[] MyP = null;

        // Convert.ToInt32 on a null string returns 0, so a missing no parameter gives i = 0 and
        // does not throw. Non-numeric text still throws a FormatException, here outside the try.
        int i = Convert.ToInt32(Request.QueryString["no"]);

        string query = null;
        MySQLConnection conn = null;
        MySQLCommand comm = null;
        MySQLParameter[] prm = null;

        string query_delete = null;
        MySQLConnection conn_delete = null;
        MySQLCommand comm_delete = null;
        MySQLParameter[] prm_delete = null;



        try
        {
            // sayi is the sorting position of the category to be removed.
            MyQuery = "select category_sorting from category where category_no=@prmno ";
            MyP = new MySQLParameter[1];
            MyP[0] = new MySQLParameter("@prmno", DbType.Int32);
            MyP[0].Value = i;
            MyConn = new MySQLConnection();
            MyConn.ConnectionString = MyGlobals.GloConnStr;
            MyConn.Open();
            MyComm = new MySQLCommand();
            MyComm.Connection = MyConn;
            MyComm.CommandType = CommandType.Text;
            MyComm.CommandText = MyQuery;
            MyComm.Parameters.AddRange(MyP);
            int sayi = Convert.ToInt32(MyComm.ExecuteScalar());
            // A sorting value of 0 stops the delete with a redirect before anything is changed.
            if (sayi == 0)
            {
                Response.Redirect("all_categories.aspx");
            }



            //siranini degistir.............
            query = "update category set category_sorting=category_sorting-1 where category_sorting > @prmdiz";
            // Every row placed after the deleted one moves up by one. Example: with sortings 1 to
            // 5 and sayi = 3, rows at 4 and 5 become 3 and 4. The target row itself is not changed
            // because its value is not greater than sayi. Once it is deleted, the positions run 1
            // to 4 without a gap.
            prm = new MySQLParameter[1];
            prm[0] = new MySQLParameter("@prmdiz", DbType.Int32);
            prm[0].Value = sayi;
            conn = new MySQLConnection();
            conn.ConnectionString = MyGlobals.GloConnStr;
            conn.Open();
            comm = new MySQLCommand();
            comm.Connection = conn;
            comm.CommandType = CommandType.Text;
            comm.CommandText = query;
            comm.Parameters.AddRange(prm);
            comm.ExecuteNonQuery();

            // The row is removed by category_no only after the renumbering. If this step fails,
            // the other rows have already shifted, and the target now shares its sorting value
            // with the row that moved into its place.
            query_delete = "delete from category where category_no=@prmno";
            prm_delete = new MySQLParameter[1];
            prm_delete[0] = new MySQLParameter("@prmno", DbType.Int32);
            prm_delete[0].Value = i;
            conn_delete = new MySQLConnection();
            conn_delete.ConnectionString = MyGlobals.GloConnStr;
            conn_delete.Open();
            comm_delete = new MySQLCommand();
            comm_delete.Connection = conn_delete;
            comm_delete.CommandType = CommandType.Text;
            comm_delete.CommandText = query_delete;
            comm_delete.Parameters.AddRange(prm_delete);
            comm_delete.ExecuteNonQuery();
            // Reloads the list. The thread abort raised by Redirect passes through the empty
            // catch, and the finally block still runs.
            Response.Redirect("all_categories.aspx");

        }
        catch
        { }
        finally
        {
            // Disposes each connection that is still open and each command that was created.
            if (MyConn != null && MyConn.State == System.Data.ConnectionState.Open)
            {
                MyConn.Dispose();
            }
            if (MyComm != null)
            {
                MyComm.Dispose();
            }

            if (conn != null && conn.State == System.Data.ConnectionState.Open)
            {
                conn.Dispose();
            }
            if (comm != null)
            {
                comm.Dispose();
            }

            if (conn != null && conn.State == System.Data.ConnectionState.Open)
            {
                conn.Dispose();
            }
            if (comm != null)
            {
                comm.Dispose();
            }

            if (conn_delete != null && conn_delete.State == System.Data.ConnectionState.Open)
            {
                conn_delete.Dispose();
            }
            if (comm_delete != null)
            {
                comm_delete.Dispose();
            }

        }

    }
}
