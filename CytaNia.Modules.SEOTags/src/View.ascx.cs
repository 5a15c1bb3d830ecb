/*
 * Checks the stored licence key against the one DNNLicense generates and fills the module area
 * based on the result. A missing or mismatched key puts a message into litModule and leaves the
 * form hidden. A matching key shows pnlForm, writes a script include and page-wide JavaScript
 * variables into litModule, and sets localized button and info text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Common;
using DotNetNuke.Services.Localization;
using DotNetNuke.Entities.Tabs;

namespace CytaNia.Modules.SEOTags
{
    public partial class View : DotNetNuke.Entities.Modules.PortalModuleBase
    {
        #region Event Handlers
        protected void Page_Load(object sender, EventArgs e)
        {
            //Check License
            if ((string)Settings["LicenseKey"] != null)
            {
                //If Module Inputed License Match System Generated License
                string result = DNNLicense.GetModuleLicenseKey();
                // The comparison is exact, so any difference in case or spacing counts as a
                // mismatch.
                if (result != (string)Settings["LicenseKey"])
                {
                    // An empty or whitespace-only key selects lblLicenseEmpty. Either message is
                    // prefixed with the generated key. A null key skips this branch and shows
                    // lblLicenseEmpty without the prefix.
                    if (((string)Settings["LicenseKey"]).Trim() == "")
                        litModule.Text = result + Localization.GetString("lblLicenseEmpty", LocalResourceFile);
                    else
                        litModule.Text = result + Localization.GetString("lblLicenseNotMatch", LocalResourceFile);
                }
                else
                {
                    pnlForm.Visible = true;
                    StringBuilder sbJs = new StringBuilder();
                    sbJs.Append("<script type='text/javascript' src='" + Globals.ApplicationPath + "/desktopmodules/cytania.modules.seotags/script.js'></script>");
                    sbJs.Append("<script>");
                    // PortalId is written as a bare number, so the script receives a numeric
                    // portalID.
                    sbJs.Append("var portalID = " + PortalId.ToString() + ";");
                    // ApplicationPath has its trailing slash removed, so for a site at the root
                    // this variable is an empty string.
                    sbJs.Append("var modulePath = '" + Globals.ApplicationPath + "';");
                    sbJs.Append("var res_WaitMessage = '" + Localization.GetString("res_WaitMessage", LocalResourceFile) + "';");
                    sbJs.Append("var res_WaitProcess = '" + Localization.GetString("res_WaitProcess", LocalResourceFile) + "';");
                    sbJs.Append("var res_WaitUpdate = '" + Localization.GetString("res_WaitUpdate", LocalResourceFile) + "';");
                    sbJs.Append("var res_UpdateSuccess = '" + Localization.GetString("res_UpdateSuccess", LocalResourceFile) + "';");
                    sbJs.Append("</script>");

                    litModule.Text = sbJs.ToString();

                    btnUpdate.Value = Localization.GetString("btnUpdate", this.LocalResourceFile);
                    btnCancel.Value = Localization.GetString("btnCancel", this.LocalResourceFile);
                    litInfoText.Text = Localization.GetString("litInfoText", this.LocalResourceFile);
                }
            }
            else
                litModule.Text = Localization.GetString("lblLicenseEmpty", LocalResourceFile);
        }
        #endregion
    }
}
