public partial class _Default
{
    protected global::System.Web.UI.WebControls.GridView gv_image;
    protected global::System.Web.UI.WebControls.GridView gv_menu;
    protected global::System.Web.UI.WebControls.Label lbl_stats;
    protected global::System.Web.UI.WebControls.Label lbl_cat;
    protected global::System.Web.UI.WebControls.Label lbl_date;
    protected global::System.Web.UI.WebControls.Label lbl_photo_view;
}
