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
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected GridView GridView1;
}
