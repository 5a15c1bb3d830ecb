<%@ Control Language="C#" AutoEventWireup="false" Inherits="CytaNia.Modules.ContactForm.Settings" CodeBehind="Settings.ascx.cs" %>
<%@ Register TagPrefix="dnn" TagName="label" Src="~/controls/LabelControl.ascx" %>
<table cellspacing="0" cellpadding="2" border="0">
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblDomainName" runat="server" ControlName="txtDomainName" ResourceKey="lblDomainName.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:Literal runat="server" ID="litDomainName"></asp:Literal>
        </td>
    </tr>
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblVersion" runat="server" ControlName="txtLicenseKeyVersion" ResourceKey="lblVersion.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:Literal runat="server" ID="litVersion"></asp:Literal>
        </td>
    </tr>
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblLicenseKey" runat="server" ControlName="txtLicenseKey" ResourceKey="lblLicenseKey.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:TextBox ID="txtLicenseKey" CssClass="NormalTextBox" runat="server" MaxLength="100"
                Width="350"></asp:TextBox>
        </td>
    </tr>
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblSMTPAuthenticationType" Text="SMTP Authentication Type:" runat="server" ControlName="lblSMTPAuthenticationType" ResourceKey="lblSMTPAuthenticationType.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:DropDownList ID="ddAuthenticationType" CssClass="NormalTextBox" 
                runat="server" Width="350px">
            </asp:DropDownList>
        </td>
    </tr>
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblSMTPServer" Text="SMTP Authentication Type:" runat="server" ControlName="txtSMTPServer" ResourceKey="lblSMTPServer.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:TextBox ID="txtSMTPServer" CssClass="NormalTextBox" runat="server" MaxLength="50"
                ToolTip="SMTP Server to use" Width="350px"></asp:TextBox>
        </td>
    </tr>
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblSMTPUsername" Text="SMTP Authentication Type:" runat="server" ControlName="txtSMTPUsername" ResourceKey="lblSMTPUsername.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:TextBox ID="txtSMTPUsername" CssClass="NormalTextBox" runat="server" MaxLength="50"
                ToolTip="SMTP Username to use" Width="350px"></asp:TextBox>
        </td>
    </tr>
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblSMTPPassword" Text="SMTP Authentication Type:" runat="server" ControlName="txtSMTPPassword" ResourceKey="lblSMTPPassword.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:TextBox ID="txtSMTPPassword" CssClass="NormalTextBox" runat="server" MaxLength="50"
                ToolTip="SMTP Password to use" Width="350px"></asp:TextBox>
        </td>
    </tr>
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblFromEmailAddress" Text="From Email Address:" runat="server" ControlName="txtFromEmailAddress" ResourceKey="lblFromEmailAddress.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:TextBox ID="txtFromEmailAddress" CssClass="NormalTextBox" runat="server" MaxLength="100"
                ToolTip="From Email Address" Width="350px"></asp:TextBox>
        </td>
    </tr>
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblToEmailAddress" Text="To Email Address: " runat="server" ControlName="txtToEmailAddress" ResourceKey="lblToEmailAddress.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:TextBox ID="txtToEmailAddress" CssClass="NormalTextBox" runat="server" MaxLength="100"
                ToolTip="To Email Address" Width="350px"></asp:TextBox>
        </td>
    </tr>
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblBCCEmailAddress" Text="BCC Email Address:" runat="server" ControlName="txtBCCEmailAddress" ResourceKey="lblBCCEmailAddress.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:TextBox ID="txtBCCEmailAddress" CssClass="NormalTextBox" runat="server" MaxLength="100"
                ToolTip="BCC Email Address" Width="350px"></asp:TextBox>
        </td>
    </tr>
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblUseSSL" Text="Use SSL?" runat="server" ControlName="chkUseSSL" ResourceKey="lblUseSSL.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:CheckBox ID="chkUseSSL" runat="server" />
        </td>
    </tr>
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblMakeContactRequired" Text="Require Contact Information?" runat="server" ControlName="chkContactRequired" ResourceKey="lblMakeContactRequired.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:CheckBox ID="chkContactRequired" runat="server" ToolTip="Choose whether you want customers to provide contact information or not." />
        </td>
    </tr>
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblUseCaptcha" Text="Require captcha response?" runat="server" ControlName="chkUseCaptcha" ResourceKey="lblUseCaptcha.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:CheckBox ID="chkUseCaptcha" runat="server" ToolTip="Choose whether or not to have a captcha response scheme (verify humanity)." />
        </td>
    </tr>
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblHeadingText" Text="Heading text:" runat="server" ControlName="txtHeadingText" ResourceKey="lblHeadingText.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:TextBox ID="txtHeadingText" CssClass="NormalTextBox" runat="server" MaxLength="255"
                ToolTip="Heading text that su with user after they enter a URL." 
                Width="350px"></asp:TextBox>
        </td>
    </tr>
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblThankYouMessage" Text="Thank you message:" runat="server" ControlName="txtThankYouMessage" ResourceKey="lblThankYouMessage.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:TextBox ID="txtThankYouMessage" Width="300px" Height="100" TextMode="MultiLine"
                CssClass="NormalTextBox" runat="server" ToolTip="The message a user will see after saving a profile.">
            </asp:TextBox>
        </td>
    </tr>
</table>
