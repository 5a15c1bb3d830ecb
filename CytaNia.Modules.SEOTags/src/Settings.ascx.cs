/*
 * A settings panel that shows the host and version the license key is derived from, and stores a
 * typed key for each tab-module. DotNetNuke calls LoadSettings to fill the form and UpdateSettings
 * to save it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Exceptions;

namespace CytaNia.Modules.SEOTags
{
    public partial class Settings : ModuleSettingsBase
    {
        #region Overridden methods

        public override void LoadSettings()
        {
            litDomainName.Text = DNNLicense.GetDomainName();
            litVersion.Text = DNNLicense.ModuleVersion();

            try
            {
                // The stored key is loaded only on first load, so a key typed before a postback is
                // not overwritten by the stored one.
                if (!Page.IsPostBack)
                {
                    if (TabModuleSettings["LicenseKey"] != null)
                        this.txtLicenseKey.Text = (string)TabModuleSettings["LicenseKey"];
                }
            }
            catch (Exception ex)
            {
                Exceptions.ProcessModuleLoadException(this, ex);
            }
        }

        public override void UpdateSettings()
        {
            try
            {
                var objModules = new ModuleController();

                // Saves the text as entered, even when empty, under the same "LicenseKey" setting
                // that LoadSettings reads.
                objModules.UpdateTabModuleSetting(this.TabModuleId, "LicenseKey", txtLicenseKey.Text);
            }
            catch (Exception ex)
            {
                Exceptions.ProcessModuleLoadException(this, ex);
            }
        }

        #endregion
    }
}
