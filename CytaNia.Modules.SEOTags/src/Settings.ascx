<%@ Control Language="C#" AutoEventWireup="false" Inherits="CytaNia.Modules.SEOTags.Settings" CodeBehind="Settings.ascx.cs" %>
<%@ Register TagPrefix="dnn" TagName="label" Src="~/controls/LabelControl.ascx" %>
<table cellspacing="0" cellpadding="2" border="0">
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblDomainName" runat="server" ControlName="litDomainName" ResourceKey="lblDomainName.Text" Suffix=":"></dnn:label>
        </td>
        <td>
            <asp:Literal runat="server" ID="litDomainName"></asp:Literal>
        </td>
    </tr>
    <tr valign="top">
        <td class="SubHead" width="50%">
            <dnn:label ID="lblVersion" runat="server" ControlName="litVersion" ResourceKey="lblVersion.Text" Suffix=":"></dnn:label>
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
</table>
