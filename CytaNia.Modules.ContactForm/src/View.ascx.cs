using System;
using System.Linq;
using System.Text;
using System.Web;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;
using CytaNia.Modules.SEOTags;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CytaNia.Modules.ContactForm
{
    /// <summary>
    /// This class is used to implement the main View for the ContactForm module
    /// </summary>
    /// <remarks>
    /// It inherits from the PortalModuleBase class, which passes a number of parameters to it.
    /// </remarks>
    public class View : PortalModuleBase
    {
        /// <summary>
        /// These fields are bound by ID to the controls declared in View.ascx, so each name must
        /// match its control's ID there.
        /// </summary>
        protected Literal litModule;
        protected Panel pnlForm;
        protected Literal litHeadingText;
        protected UserControl lblName;
        protected HtmlInputText txtName;
        protected UserControl lblSubject;
        protected HtmlInputText txtSubject;
        protected UserControl lblEmail;
        protected HtmlInputText txtEmail;
        protected UserControl lblPhone;
        protected HtmlInputText txtPhone;
        protected UserControl lblMessage;
        protected HtmlTextArea txtMessage;
        protected UserControl lblCaptchaCode;
        protected UserControl lblEnterCode;
        protected HtmlInputText txtCaptchaCode;
        protected HtmlInputButton btnSendForm;

        /// <summary>
        /// This Sub is used to load this class and set controls and/or classes on the page
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Check it's a valid license
            if (Settings["FenveRen_ULicense_LicenseKey"] != null)
            {
                // The stored key must equal the value from DNNLicense.GetModuleLicenseKey exactly.
                // Any difference, including case or spacing, stops the form from showing.
                if (DNNLicense.GetModuleLicenseKey() != Settings["FenveRen_ULicense_LicenseKey"].ToString())
                {
                    //Invalid license so display a message
                    if (Settings["Email_ToAddress"] == null || Settings["Email_ToAddress"].ToString().Trim() == "")
                    {
                        // Which invalid-licence text is shown depends on whether a recipient
                        // address has been entered: a missing or whitespace-only address selects
                        // the NoEmail variant.
                        litModule.Text = Localization.GetString("InvalidLicense_NoEmail",
                            base.LocalResourceFile);
                    }
                    else
                    {
                        litModule.Text = Localization.GetString("InvalidLicense", base.LocalResourceFile);
                    }
                }
                else
                {
                    //Valid license so process the module
                    if (Settings["Email_ToAddress"] != null && Settings["Email_ToAddress"].ToString().Trim() != "")
                    {
                        // The form is revealed only when the licence matches and a recipient
                        // address is stored; an empty or whitespace-only address shows the setup
                        // message instead.
                        pnlForm.Visible = true;

                        //JavaScript Localization
                        txtCaptchaCode.Attributes.Add("onfocus", Localization.GetString("CaptchaCode.Text",
                            base.LocalResourceFile));
                        txtEmail.Attributes.Add("onfocus", Localization.GetString("Email.Text",
                            base.LocalResourceFile));
                        txtMessage.Attributes.Add("onfocus", Localization.GetString("Message.Text",
                            base.LocalResourceFile));
                        txtName.Attributes.Add("onfocus", Localization.GetString("Name.Text",
                            base.LocalResourceFile));
                        txtPhone.Attributes.Add("onfocus", Localization.GetString("Phone.Text",
                            base.LocalResourceFile));
                        txtSubject.Attributes.Add("onfocus", Localization.GetString("Subject.Text",
                            base.LocalResourceFile));

                        btnSendForm.Attributes.Add("value", Localization.GetString("btnSubmit.Value",
                            base.LocalResourceFile));

                        //Create JavaScript to call the web service
                        StringBuilder strSB = new StringBuilder();
                        // ApplicationPath is empty for a site at the root, so these paths start
                        // with "/DesktopModules".
                        strSB.Append("<link rel='stylesheet' type='text/css' href='" +
                            DotNetNuke.Common.Globals.ApplicationPath +
                            "/DesktopModules/ContactForm/js/jquery/css/ui-lightness/jquery-ui-1.8.5.custom.css' />");
                        strSB.Append("<span id='spanMessageBox'></span>");
                        strSB.Append("<script type='text/javascript' src='" +
                            DotNetNuke.Common.Globals.ApplicationPath +
                            "/DesktopModules/ContactForm/js/contactform.js'></script>");
                        strSB.Append("<div id='dialogMessageBox' title='" +
                            Localization.GetString(
                            "dialogMessageBox.Title", base.LocalResourceFile) +
                            "'></div>");
                        strSB.Append("<div id='dialog_form_contact' title='" +
                            Localization.GetString(
                            "dialog_form_contact.Title", base.LocalResourceFile) +
                            "'><p id='tips_contact'></p><form><fieldset></fieldset></form></div>");
                        strSB.Append("<div id='dialogConfirmBox' title='" +
                            Localization.GetString(
                            "dialogConfirmBox.Title", base.LocalResourceFile) +
                            "'></div>");
                        strSB.Append("<div id='dialogErrorBox' title='" +
                            Localization.GetString(
                            "dialogErrorBox.Title", base.LocalResourceFile) +
                            "'></div>");

                        //Use the heading text from the settings page
                        string strThankYouMessage = "";
                        if (Settings["form_headingtext"] != null)
                        {
                            litHeadingText.Text = Settings["form_headingtext"].ToString();
                        }

                        //Use the thankyoumessage from the settings page
                        if (Settings["form_thankyoumessage"] != null)
                        {
                            strThankYouMessage = Settings["form_thankyoumessage"].ToString();
                        }

                        // Encoding keeps quotes or line breaks in the message from ending the
                        // JavaScript string literal. If no message is stored, an empty string is
                        // sent.
                        strSB.Append("<script language='JavaScript' type='text/javascript'>ThankYouMessage = '" + HttpUtility.JavaScriptStringEncode(strThankYouMessage) + "';</script>");
                        strSB.Append("<script language='JavaScript' type='text/javascript'>ModuleResources['miscDialogError'] = '" +
                            Localization.GetSafeJSString("miscDialogError", base.LocalResourceFile) + "';</script>");
                        // The tab module id is used here, which is the same id the markup passes
                        // to SendForm.
                        strSB.Append("<script language='JavaScript' type='text/javascript'>CurrentModuleId = " + base.TabModuleId + ";</script>");

                        // If the setting has never been saved, both captcha and contact details
                        // default to required.
                        bool bUseCaptcha = true;
                        if (Settings["form_usecaptcha"] != null)
                        {
                            bUseCaptcha = string.Equals(Settings["form_usecaptcha"].ToString(), "true", StringComparison.OrdinalIgnoreCase);
                        }

                        bool bRequireContact = true;
                        if (Settings["form_requirecontact"] != null)
                        {
                            bRequireContact = string.Equals(Settings["form_requirecontact"].ToString(), "true", StringComparison.OrdinalIgnoreCase);
                        }

                        // The value is lowercased because bool.ToString gives "True"/"False",
                        // which are not JavaScript literals.
                        strSB.Append("<script language='JavaScript' type='text/javascript'>ContactControl_bUseCaptcha = " +
                            bUseCaptcha.ToString().ToLower() + ";</script>");
                        strSB.Append("<script language='JavaScript' type='text/javascript'>ContactControl_bRequireContact = " +
                            bRequireContact.ToString().ToLower() + ";</script>");

                        // This call must come after the script include and the global assignments
                        // above, since it relies on them.
                        strSB.Append("<script type='text/javascript'>InitSendForm();</script>");
                        //Add the call to the dialog box to open up the contact form
                        litModule.Text = strSB.ToString();
                    }
                    else
                    {
                        //Must have an email address for this to work
                        litModule.Text = Localization.GetString("SetupDetailsNotComplete",
                            base.LocalResourceFile);
                    }
                }
            }
            else
            {
                //Invalid license so display a message
                litModule.Text = Localization.GetString("InvalidLicense", base.LocalResourceFile);
            }
        }
    }
}
