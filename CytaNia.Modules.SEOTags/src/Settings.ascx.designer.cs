namespace CytaNia.Modules.SEOTags
{
    public partial class Settings
    {
        protected global::System.Web.UI.UserControl lblDomainName;
        protected global::System.Web.UI.WebControls.Literal litDomainName;
        protected global::System.Web.UI.UserControl lblVersion;
        protected global::System.Web.UI.WebControls.Literal litVersion;
        protected global::System.Web.UI.UserControl lblLicenseKey;
        protected global::System.Web.UI.WebControls.TextBox txtLicenseKey;
    }
}
