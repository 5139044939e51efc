public partial class admin_add_category {
    
    /// <summary>
    /// Head1 denetimi.
    /// 
    /// Bu özellik, hem otomatik olarak oluşturan hem de dosya tabanlı sayfalar için geçerlidir. Sayfayı otomatik olarak oluşturulanın bulunduğu
    /// Codebehind'a dönüştürmek için bu özellik bir alana dönüşür.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    
    /// <summary>
    /// TextBox1 denetimi.
    /// 
    /// Bu özellik, hem otomatik olarak oluşturan hem de dosya tabanlı sayfalar için geçerlidir. Sayfayı otomatik olarak oluşturulanın bulunduğu
    /// Codebehind'a dönüştürmek için bu özellik bir alana dönüşür.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    
    /// <summary>
    /// Button1 denetimi.
    /// 
    /// Bu özellik, hem otomatik olarak oluşturan hem de dosya tabanlı sayfalar için geçerlidir. Sayfayı otomatik olarak oluşturulanın bulunduğu
    /// Codebehind'a dönüştürmek için bu özellik bir alana dönüşür.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;
    
    /// <summary>
    /// Label1 denetimi.
    /// 
    /// Bu özellik, hem otomatik olarak oluşturan hem de dosya tabanlı sayfalar için geçerlidir. Sayfayı otomatik olarak oluşturulanın bulunduğu
    /// Codebehind'a dönüştürmek için bu özellik bir alana dönüşür.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label1;
    
    /// <summary>
    /// form1 denetimi.
    /// 
    /// Bu özellik, hem otomatik olarak oluşturan hem de dosya tabanlı sayfalar için geçerlidir. Sayfayı otomatik olarak oluşturulanın bulunduğu
    /// Codebehind'a dönüştürmek için bu özellik bir alana dönüşür.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
