using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MySQLDriverCS;

public class admin_all_categories : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected GridView GridView1;

    protected void Page_Load(object sender, EventArgs e)
    {
        
        if (Session["Admins"] == null)
        {
            Response.Redirect("default.aspx");
        }
        else
        {
            GridView1.DataSource = GridViewBind.GetData("select * from category order by category_no desc");
            GridView1.DataBind();
        }


      
    }


    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.DataSource = GridViewBind.GetData("select * from category order by category_no desc");
        GridView1.PageIndex = e.NewPageIndex;
        GridView1.DataBind();
    }
}
