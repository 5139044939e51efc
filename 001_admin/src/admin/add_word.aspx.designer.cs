public partial class admin_add_word
{
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
}
