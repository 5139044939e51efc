public partial class view
{
    protected global::System.Web.UI.WebControls.Label lbl_image;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::System.Web.UI.WebControls.Label Label5;
    protected global::System.Web.UI.WebControls.Label lbl_rate;
    protected global::System.Web.UI.WebControls.Label lbl_rtc;
    protected global::System.Web.UI.WebControls.Label lbl_text;
    protected global::System.Web.UI.WebControls.GridView gv_menu;
    protected global::System.Web.UI.WebControls.Label lbl_stats;
    protected global::System.Web.UI.WebControls.Label lbl_cat;
    protected global::System.Web.UI.WebControls.Label lbl_date;
    protected global::System.Web.UI.WebControls.Label lbl_photo_view;
    protected global::System.Web.UI.WebControls.TextBox qsno;
}
