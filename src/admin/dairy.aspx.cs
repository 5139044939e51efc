/*
 * Admin-only page whose only behaviour is to redirect visitors without the Admins session entry to
 * default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_dairy : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Admins"] == null)
        {
            Response.Redirect("default.aspx");
        }
    }
}
