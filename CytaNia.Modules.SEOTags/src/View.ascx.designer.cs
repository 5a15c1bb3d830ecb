namespace CytaNia.Modules.SEOTags
{
    public partial class View
    {
        protected global::System.Web.UI.WebControls.Literal litModule;
        protected global::System.Web.UI.WebControls.Panel pnlForm;
        protected global::System.Web.UI.WebControls.Literal litInfoText;
        protected global::System.Web.UI.UserControl lblPageTitle;
        protected global::System.Web.UI.UserControl lblPageDescription;
        protected global::System.Web.UI.UserControl lblPageKeywords;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnUpdate;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnCancel;
    }
}
