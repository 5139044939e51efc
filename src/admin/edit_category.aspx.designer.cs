public partial class admin_edit_category
{
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
}
