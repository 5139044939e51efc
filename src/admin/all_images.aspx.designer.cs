public partial class admin_all_images
{
    protected global::System.Web.UI.WebControls.GridView GridView1;
}
