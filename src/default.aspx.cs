/*
 * Renders the gallery home page: on every load it binds a category menu grid, fills four statistic
 * labels from count or single-row queries, and binds an image grid either to all photos or to one
 * category chosen by the photo_category query-string value. Each data method opens its own MySQL
 * connection from MyGlobals.GloConnStr, runs one text query, and either returns a DataTable or
 * writes straight into a label, so no connection state is shared between calls. Exceptions are
 * swallowed in every data method, so a failed query leaves an empty table or an unchanged label.
 * The paging handlers rely on Page_Load having already set each grid's DataSource on the same
 * request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class _Default : System.Web.UI.Page
{
    /// <summary>
    /// Binding runs on every request, postbacks included, because there is no IsPostBack check, so
    /// both grids are refilled from the database before any paging event handler runs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        gv_menu.DataSource = get_category();
        gv_menu.DataBind();


        //photo_stats
        stats_photo();
        stats_category();
        stats_date();
        stats_photo_view();


        // An absent or empty photo_category shows every photo; any other value, even a non-numeric
        // one, goes to get_category_image, which does its own parsing.
        if (Request.QueryString["photo_category"] == "" || 
                Request.QueryString["photo_category"] == null)
        {
            gv_image.DataSource = get_image();
            gv_image.DataBind();
        }
        else
        {
            gv_image.DataSource = get_category_image();
            gv_image.DataBind();
        }
    }

    /// <summary>
    /// Only sets the page index and rebinds; DataSource is already the table Page_Load chose
    /// earlier in this request, so the new page comes from the same filtered or unfiltered set.
    /// </summary>
    protected void gv_image_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gv_image.PageIndex = e.NewPageIndex;
        gv_image.DataBind();
    }

    /// <summary>
    /// Returns all photos ordered by photo_click descending, most viewed first; if opening or
    /// querying fails, the empty table created here is returned.
    /// </summary>
    protected DataTable get_image()
    {
        string _Sql = null;
        MySQLDriverCS.MySQLConnection _Conn = null;

        MySQLDriverCS.MySQLCommand _Comm = null;
        MySQLDriverCS.MySQLDataAdapter _Adap = null;


        DataTable _Dt = null;
        _Dt = new DataTable();

        try
        {
            // left(photo_text,60) keeps only the first 60 characters and aliases them back to
            // photo_text, so the grid binds the same column name; a 200-character text arrives as
            // its first 60.
            _Sql = "select left(photo_text,60)photo_text,photo_url,photo_title" +
                        ",photo_category_no,photo_no,photo_user,photo_date" +
                        " from photos order by photo_click desc";
        
            _Conn = new MySQLDriverCS.MySQLConnection();
            _Conn.ConnectionString = MyGlobals.GloConnStr;
            _Conn.Open();

            _Comm = new MySQLDriverCS.MySQLCommand();
            _Comm.Connection = _Conn;
            _Comm.CommandType = CommandType.Text;
            _Comm.CommandText = _Sql;

            _Adap = new MySQLDriverCS.MySQLDataAdapter();
            _Adap.SelectCommand = _Comm;
            // Fill runs the query through the connection opened above and adds one row per photo
            // to _Dt.
            _Adap.Fill(_Dt);
        }
        catch
        {
        }
        finally
        {
            // The connection is disposed only if it reached the Open state; the command is
            // disposed whenever it was created.
            if ((_Conn != null) &&  (_Conn.State == ConnectionState.Open) ) _Conn.Dispose();
            if (_Comm != null) _Comm.Dispose();
        }

        return _Dt;
    }

    /// <summary>
    /// Returns the photos of the category named in the query string, highest photo_no first, and
    /// sends the browser back to default.aspx when that category has none.
    /// </summary>
    protected DataTable get_category_image()
    {
        string _Sql = null;
        MySQLDriverCS.MySQLConnection _Conn = null;

        MySQLDriverCS.MySQLCommand _Comm = null;
        MySQLDriverCS.MySQLDataAdapter _Adap = null;

        DataTable _Dt = new DataTable();

        MySQLDriverCS.MySQLParameter[] _myParams = null;
        int _SelectedNo;
        // TryParse leaves _SelectedNo at 0 when parsing fails, so photo_category=abc queries
        // category 0; the raw text never reaches the SQL, only this integer through the typed
        // @prmno parameter.
        int.TryParse(Request.QueryString["photo_category"], out _SelectedNo);

        try
        {
            _Sql = "select left(photo_text,60)photo_text,photo_url,photo_title" +
                        ",photo_category_no,photo_no,photo_user,photo_date" +
                        " from photos where photo_category_no=@prmno order by photo_no desc";


            _myParams = new MySQLDriverCS.MySQLParameter[1];

            _myParams[0] = new MySQLDriverCS.MySQLParameter("@prmno", DbType.Int32);
            _myParams[0].Value = _SelectedNo;
    
            _Conn = new MySQLDriverCS.MySQLConnection();
            _Conn.ConnectionString = MyGlobals.GloConnStr;
            _Conn.Open();

            _Comm = new MySQLDriverCS.MySQLCommand();
            _Comm.Connection = _Conn;
            _Comm.CommandType = CommandType.Text;
            _Comm.CommandText = _Sql;
            _Comm.Parameters.AddRange(_myParams);

            _Adap = new MySQLDriverCS.MySQLDataAdapter();
            _Adap.SelectCommand = _Comm;
            _Adap.Fill(_Dt);


            // Fill has finished by this point, so a zero row count means the number matched no
            // photos, for example an unknown category or the 0 left by a failed parse.
            if (_Dt.Rows.Count == 0)
            {
                //özel resim yok, default sayfaya yönlendir
                Response.Redirect("default.aspx");
            }
        }
        catch
        {
        }
        finally
        {
            if ((_Conn != null) && (_Conn.State == ConnectionState.Open)) _Conn.Dispose();
            if (_Comm != null) _Comm.Dispose();
        }

        return _Dt;
    }

    /// <summary>
    /// Returns every column of the categories whose category_flg is 1, in category_sorting order,
    /// for the menu grid.
    /// </summary>
    protected DataTable get_category()
    {
        string _Sql = null;
        MySQLDriverCS.MySQLConnection _Conn = null;

        MySQLDriverCS.MySQLCommand _Comm = null;
        MySQLDriverCS.MySQLDataAdapter _Adap = null;

        DataTable _Dt = null;
        _Dt = new DataTable();

        try
        {
            _Sql = "select * from category where category_flg=1 order by category_sorting";

            _Conn = new MySQLDriverCS.MySQLConnection();
            _Conn.ConnectionString = MyGlobals.GloConnStr;
            _Conn.Open();

            _Comm = new MySQLDriverCS.MySQLCommand();
            _Comm.Connection = _Conn;
            _Comm.CommandType = CommandType.Text;
            _Comm.CommandText = _Sql;

            _Adap = new MySQLDriverCS.MySQLDataAdapter();
            _Adap.SelectCommand = _Comm;
            _Adap.Fill(_Dt);
        }
        catch
        {
        }
        finally
        {
            if ((_Conn != null) && (_Conn.State == ConnectionState.Open)) _Conn.Dispose();
            if (_Comm != null) _Comm.Dispose();
        }

        return _Dt;
    }



    /// <summary>
    /// Like the image grid handler, this relies on Page_Load having set DataSource to
    /// get_category() earlier in the same request.
    /// </summary>
    protected void gv_menu_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gv_menu.PageIndex = e.NewPageIndex;
        gv_menu.DataBind();
    }


    //=========stats================
    protected void stats_photo()
    {
        // Counts every row in photos and writes it into lbl_stats; Convert.ToString turns the
        // scalar count into text, and on any failure the label is left unchanged.
        string _Sql = null;
        MySQLDriverCS.MySQLConnection _Conn = null;

        MySQLDriverCS.MySQLCommand _Comm = null;

        string _Val = null;

        try
        {
            _Sql = "select count(*) from photos";

            _Conn = new MySQLDriverCS.MySQLConnection();
            _Conn.ConnectionString = MyGlobals.GloConnStr;
            _Conn.Open();

            _Comm = new MySQLDriverCS.MySQLCommand();
            _Comm.Connection = _Conn;
            _Comm.CommandType = CommandType.Text;
            _Comm.CommandText = _Sql;

            _Val = Convert.ToString(_Comm.ExecuteScalar());
            lbl_stats.Text = "Sitede " + _Val + " tane resim ;" ;
        }
        catch
        {

        }
        finally
        {
            if ((_Conn != null) && (_Conn.State == ConnectionState.Open)) _Conn.Dispose();
            if (_Comm != null) _Comm.Dispose();
        }
    }

    /// <summary>
    /// Counts all category rows, including those whose category_flg is not 1 and that the menu
    /// hides, so this number can be larger than the menu's row count.
    /// </summary>
    protected void stats_category()
    {
        string _Sql = null;
        MySQLDriverCS.MySQLConnection _Conn = null;

        MySQLDriverCS.MySQLCommand _Comm = null;

        string _Val = null;

        try
        {
            _Sql = "select count(*) from category";

            _Conn = new MySQLDriverCS.MySQLConnection();
            _Conn.ConnectionString = MyGlobals.GloConnStr;
            _Conn.Open();

            _Comm = new MySQLDriverCS.MySQLCommand();
            _Comm.Connection = _Conn;
            _Comm.CommandType = CommandType.Text;
            _Comm.CommandText = _Sql;

            _Val = Convert.ToString(_Comm.ExecuteScalar());
            lbl_cat.Text = _Val + " tane kategori bulunmaktadır !";
        }
        catch
        {

        }
        finally
        {
            if ((_Conn != null) && (_Conn.State == ConnectionState.Open)) _Conn.Dispose();
            if (_Comm != null) _Comm.Dispose();
        }
    }

    protected void stats_date()
    {
        string _Sql = null;
        MySQLDriverCS.MySQLConnection _Conn = null;

        MySQLDriverCS.MySQLCommand _Comm = null;
        MySQLDriverCS.MySQLDataReader _DataReader = null;


        try
        {
            // The highest photo_no is taken as the latest upload; limit 1 means the loop body runs
            // at most once, and with no photos lbl_date is left unchanged.
            _Sql = "select photo_date,photo_no,photo_user from photos order by photo_no desc limit 1";

            _Conn = new MySQLDriverCS.MySQLConnection();
            _Conn.ConnectionString = MyGlobals.GloConnStr;
            _Conn.Open();

            _Comm = new MySQLDriverCS.MySQLCommand();
            _Comm.Connection = _Conn;
            _Comm.CommandType = CommandType.Text;
            _Comm.CommandText = _Sql;

            _DataReader = _Comm.ExecuteReaderEx();

            while (_DataReader.Read())
            {
                // Date and user are HTML-encoded before they go into the label text.
                lbl_date.Text = "En son resim " + HttpUtility.HtmlEncode(Convert.ToString(_DataReader["photo_date"])) + " tarihinde " + HttpUtility.HtmlEncode(Convert.ToString(_DataReader["photo_user"])) + " tarafından gönderilmiştir !";
            }
        }
        catch
        {
        }
        finally
        {
            if ((_Conn != null) && (_Conn.State == ConnectionState.Open)) _Conn.Dispose();
            if (_Comm != null) _Comm.Dispose();
        }

    }


    protected void stats_photo_view()
    {
        string _Sql = null;
        MySQLDriverCS.MySQLConnection _Conn = null;

        MySQLDriverCS.MySQLCommand _Comm = null;
        MySQLDriverCS.MySQLDataReader _DataReader = null;


        try
        {
            // Picks the single most-clicked photo; when several photos tie on photo_click, the
            // database decides which one is returned.
            _Sql = "select photo_title,photo_click,photo_no from photos order by photo_click desc limit 1";

            _Conn = new MySQLDriverCS.MySQLConnection();
            _Conn.ConnectionString = MyGlobals.GloConnStr;
            _Conn.Open();

            _Comm = new MySQLDriverCS.MySQLCommand();
            _Comm.Connection = _Conn;
            _Comm.CommandType = CommandType.Text;
            _Comm.CommandText = _Sql;

            _DataReader = _Comm.ExecuteReaderEx();

            while (_DataReader.Read())
            {
                // Builds a link to view.aspx with photo_no as the photo parameter and the
                // HTML-encoded title as link text; the click count and number are appended through
                // plain string concatenation.
                lbl_photo_view.Text = "En çok izlenen resim " + _DataReader["photo_click"] + " izlenme sayısı ile <a href=view.aspx?photo=" 
                    + _DataReader["photo_no"] + ">" + HttpUtility.HtmlEncode(Convert.ToString(_DataReader["photo_title"])) + "</a> başlıklı resim olmuştur !" ;
            }
        }
        catch
        {

        }
        finally
        {
            if ((_Conn != null) && (_Conn.State == ConnectionState.Open)) _Conn.Dispose();
            if (_Comm != null) _Comm.Dispose();
        }

    }

}
