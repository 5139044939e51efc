/*
 * Fills two grids on first load: one with the eight most recently dated images, one with every
 * category row. Each grid's paging handler sets the new page and rebinds from its table, and the
 * image grid then reads all images, newest first. Any request carrying both album and kat is
 * redirected to list.aspx with them URL-encoded.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using MySQLDriverCS;

public partial class _Default : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            GridViewBind.GridBind("SELECT top 8 id,imagekey,title,category,gallery,datum,imagename FROM  image ORDER BY datum DESC", gv_image);

            gv_menu.DataSource = kategoribind;
            gv_menu.DataBind();

        }
        // This check also runs on postbacks; if either value is missing, the page renders
        // normally.
        if (Request.QueryString["album"] != null && Request.QueryString["kat"] != null)
        {
            string albComp = Request.QueryString["album"];
            string katComp = Request.QueryString["kat"];
            string url = "list.aspx?album=" + HttpUtility.UrlEncode(albComp) + "&kat=" + HttpUtility.UrlEncode(katComp);
            // The single-argument Redirect ends the current response, so nothing after it runs.
            Response.Redirect(url);
        }
    }
    public void writeCookie(string cook)
    {
        HttpCookie mySessionCookie = new HttpCookie("cookieID");
        mySessionCookie.Values.Add("KatId", cook);
        // The expiry is fifteen minutes after the server's local clock time.
        mySessionCookie.Expires = DateTime.Now.AddMinutes(15);
        Response.Cookies.Add(mySessionCookie);
	
    }


    /// <summary>
    /// Each read runs the query again on a new connection rather than caching the table.
    /// </summary>
    private DataTable kategoribind
    {

        get
        {
            using (MySQLConnection myConnection = new MySQLConnection(GridViewBind.constr))
            {
                using (MySQLDataAdapter myAdapter = new MySQLDataAdapter("SELECT * FROM category order by id", myConnection))
                {
                    DataTable menu= new DataTable();
                    myAdapter.Fill(menu);

                    return menu;
                }
            }
        }
    }

    protected void gv_image_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The page index is set before rebinding so the grid shows the requested page.
        gv_image.PageIndex = e.NewPageIndex;
        GridViewBind.GridBind("SELECT * FROM image ORDER BY datum DESC", gv_image);

    }
    protected void gv_menu_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gv_menu.PageIndex = e.NewPageIndex;
        GridViewBind.GridBind("SELECT * FROM category ORDER BY id ASC", gv_menu);
    }
}
