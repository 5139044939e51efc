public partial class admin_all_admins
{
    protected global::System.Web.UI.WebControls.GridView GridView1;
}
