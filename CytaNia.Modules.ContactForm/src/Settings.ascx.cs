using System;
using System.Linq;
using System.Text;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;
using CytaNia.Modules.SEOTags;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CytaNia.Modules.ContactForm
{
    /// <summary>
    /// This class is used to implement the Settings for the ContactForm module
    /// </summary>
    /// <remarks>
    /// It inherits from the ModuleSettingsBase class
    /// </remarks>
    public class Settings : ModuleSettingsBase
    {
        /// <summary>
        /// These fields are bound by ID to the controls declared in Settings.ascx, so each name
        /// must match its control's ID there.
        /// </summary>
        protected UserControl lblDomainName;
        protected Literal litDomainName;
        protected UserControl lblVersion;
        protected Literal litVersion;
        protected UserControl lblLicenseKey;
        protected TextBox txtLicenseKey;
        protected UserControl lblSMTPAuthenticationType;
        protected DropDownList ddAuthenticationType;
        protected UserControl lblSMTPServer;
        protected TextBox txtSMTPServer;
        protected UserControl lblSMTPUsername;
        protected TextBox txtSMTPUsername;
        protected UserControl lblSMTPPassword;
        protected TextBox txtSMTPPassword;
        protected UserControl lblFromEmailAddress;
        protected TextBox txtFromEmailAddress;
        protected UserControl lblToEmailAddress;
        protected TextBox txtToEmailAddress;
        protected UserControl lblBCCEmailAddress;
        protected TextBox txtBCCEmailAddress;
        protected UserControl lblUseSSL;
        protected CheckBox chkUseSSL;
        protected UserControl lblMakeContactRequired;
        protected CheckBox chkContactRequired;
        protected UserControl lblUseCaptcha;
        protected CheckBox chkUseCaptcha;
        protected UserControl lblHeadingText;
        protected TextBox txtHeadingText;
        protected UserControl lblThankYouMessage;
        protected TextBox txtThankYouMessage;

        /// <summary>
        /// This Sub is used to save the old module settings to the form elements
        /// </summary>
        /// <remarks>
        /// Use TabModuleSettings to read settings specific to a tab (as opposed to ModuleSettings)
        /// </remarks>
        public override void LoadSettings()
        {
            //Add some items to the authentication type dropdown
            ddAuthenticationType.Items.Add(new ListItem(Localization.GetString("SMTP_Authentication_NoAuthentication",
                base.LocalResourceFile), "0"));
            // Only the values "0" and "2" are offered. A stored SMTP_AuthenticationType outside
            // these makes FindByValue return null, and the selection below then throws into the
            // catch block.
            ddAuthenticationType.Items.Add(new ListItem(Localization.GetString("SMTP_Authentication_ClearTextAuthentication",
                base.LocalResourceFile), "2"));

            //Display the domain name and module version
            litDomainName.Text = DNNLicense.GetDomainName();
            // The domain name and version are set on every request, postback or not, so they
            // always reflect the running module.
            litVersion.Text = DNNLicense.ModuleVersion();

            try
            {
                // Stored values are copied into the controls only on the first load. On a postback
                // the user's edits stay in place and are not overwritten before UpdateSettings
                // reads them.
                if (Page.IsPostBack == false)
                {
                    //Read the licensekey from the Tabmodulesettings
                    if (TabModuleSettings["FenveRen_ULicense_LicenseKey"] != null)
                    {
                        txtLicenseKey.Text = TabModuleSettings["FenveRen_ULicense_LicenseKey"].ToString();
                    }
                    //Read the Authentication Type from the Tabmodulesettings
                    if (TabModuleSettings["SMTP_AuthenticationType"] != null)
                    {
                        ddAuthenticationType.Items.FindByValue(TabModuleSettings["SMTP_AuthenticationType"].ToString()).Selected = true;
                    }
                    //Read the SMTP server from the Tabmodulesettings
                    if (TabModuleSettings["SMTP_Server"] != null)
                    {
                        txtSMTPServer.Text = TabModuleSettings["SMTP_Server"].ToString();
                    }
                    //Read the SMTP username from the Tabmodulesettings
                    if (TabModuleSettings["SMTP_UserName"] != null)
                    {
                        txtSMTPUsername.Text = TabModuleSettings["SMTP_UserName"].ToString();
                    }
                    //Read the SMTP password from the Tabmodulesettings
                    if (TabModuleSettings["SMTP_Password"] != null)
                    {
                        txtSMTPPassword.Text = TabModuleSettings["SMTP_Password"].ToString();
                        txtSMTPPassword.Attributes.Add("value", TabModuleSettings["SMTP_Password"].ToString());
                    }
                    //Read the Email From Address from the Tabmodulesettings
                    if (TabModuleSettings["Email_FromAddress"] != null)
                    {
                        txtFromEmailAddress.Text = TabModuleSettings["Email_FromAddress"].ToString();
                    }
                    //Read Email to Address from the Tabmodulesettings
                    if (TabModuleSettings["Email_ToAddress"] != null)
                    {
                        txtToEmailAddress.Text = TabModuleSettings["Email_ToAddress"].ToString();
                    }
                    //Read the Email BCC Address from the Tabmodulesettings
                    if (TabModuleSettings["Email_BCCAddress"] != null)
                    {
                        txtBCCEmailAddress.Text = TabModuleSettings["Email_BCCAddress"].ToString();
                    }
                    //Read the SMTP Use SSL setting from the Tabmodulesettings
                    if (TabModuleSettings["SMTP_UseSSL"] != null)
                    {
                        // Booleans are saved with bool.ToString(), which gives "True" or "False",
                        // so the comparison ignores case. Any other stored text reads as
                        // unchecked.
                        chkUseSSL.Checked = string.Equals(TabModuleSettings["SMTP_UseSSL"].ToString(), "true", StringComparison.OrdinalIgnoreCase);
                    }
                    //Read the captcha setting from the Tabmodulesettings
                    if (TabModuleSettings["form_usecaptcha"] != null)
                    {
                        chkUseCaptcha.Checked = string.Equals(TabModuleSettings["form_usecaptcha"].ToString(), "true", StringComparison.OrdinalIgnoreCase);
                    }
                    //Read the contact required setting from the Tabmodulesettings
                    if (TabModuleSettings["form_requirecontact"] != null)
                    {
                        chkContactRequired.Checked = string.Equals(TabModuleSettings["form_requirecontact"].ToString(), "true", StringComparison.OrdinalIgnoreCase);
                    }
                    //Read the form heading text from the Tabmodulesettings
                    if (TabModuleSettings["form_headingtext"] != null)
                    {
                        txtHeadingText.Text = TabModuleSettings["form_headingtext"].ToString();
                    }
                    else
                    {
                        // This default appears only while no heading has been stored. Saving the
                        // page then writes it to form_headingtext like any other value.
                        txtHeadingText.Text = "Please complete the form below. Required fields are marked with an asterisk (*)";
                    }
                    //Read the thank you text setting from the Tabmodulesettings
                    if (TabModuleSettings["form_thankyoumessage"] != null)
                    {
                        txtThankYouMessage.Text = TabModuleSettings["form_thankyoumessage"].ToString();
                    }
                    else
                    {
                        txtThankYouMessage.Text = "Thank you for sending your message. I'll get back to you as soon as I can.";
                    }
                }
            }
            catch (Exception exc)
            {
                //Module failed to load
                DotNetNuke.Services.Exceptions.Exceptions.ProcessModuleLoadException(this, exc);
            }
        }
        /// <summary>
        /// This Sub is used to save the new module settings to TabModuleSettings
        /// </summary>
        /// <remarks>
        /// Use TabModuleSettings to save settings specific to a tab (as opposed to ModuleSettings)
        /// </remarks>
        public override void UpdateSettings()
        {
            try
            {
                ModuleController objModules = new ModuleController();
                // Every value is stored as a string against this tab module. The keys must match
                // the ones LoadSettings and the View control read, or the saved value is never
                // picked up.
                objModules.UpdateTabModuleSetting(this.TabModuleId, "FenveRen_ULicense_LicenseKey", txtLicenseKey.Text);
                objModules.UpdateTabModuleSetting(this.TabModuleId, "form_thankyoumessage", txtThankYouMessage.Text);
                objModules.UpdateTabModuleSetting(this.TabModuleId, "form_headingtext", txtHeadingText.Text);
                objModules.UpdateTabModuleSetting(this.TabModuleId, "SMTP_Server", txtSMTPServer.Text);
                objModules.UpdateTabModuleSetting(this.TabModuleId, "SMTP_UserName", txtSMTPUsername.Text);
                objModules.UpdateTabModuleSetting(this.TabModuleId, "SMTP_Password", txtSMTPPassword.Text);
                objModules.UpdateTabModuleSetting(this.TabModuleId, "Email_FromAddress", txtFromEmailAddress.Text);
                objModules.UpdateTabModuleSetting(this.TabModuleId, "Email_ToAddress", txtToEmailAddress.Text);
                objModules.UpdateTabModuleSetting(this.TabModuleId, "Email_BCCAddress", txtBCCEmailAddress.Text);
                // These write "True" or "False", which the case-insensitive reads in LoadSettings
                // and View accept.
                objModules.UpdateTabModuleSetting(this.TabModuleId, "SMTP_UseSSL", chkUseSSL.Checked.ToString());
                objModules.UpdateTabModuleSetting(this.TabModuleId, "form_usecaptcha", chkUseCaptcha.Checked.ToString());
                objModules.UpdateTabModuleSetting(this.TabModuleId, "form_requirecontact", chkContactRequired.Checked.ToString());
                // SelectedValue is the list value "0" or "2", not the localized text shown to the
                // user.
                objModules.UpdateTabModuleSetting(this.TabModuleId, "SMTP_AuthenticationType", ddAuthenticationType.SelectedValue);
            }
            catch (Exception exc)
            {
                //Module failed to load
                DotNetNuke.Services.Exceptions.Exceptions.ProcessModuleLoadException(this, exc);
            }
        }
    }
}
