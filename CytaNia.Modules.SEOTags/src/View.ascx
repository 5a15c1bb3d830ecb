<%@ Control Language="C#" AutoEventWireup="true" Inherits="CytaNia.Modules.SEOTags.View" CodeBehind="View.ascx.cs" %>
<%@ Register TagPrefix="dnn" TagName="label" Src="~/controls/LabelControl.ascx" %>
<asp:Literal ID="litModule" runat="server"></asp:Literal>
<asp:Panel ID="pnlForm" runat="server" Visible="False">
    <p><asp:Literal ID="litInfoText" runat="server"></asp:Literal></p>
    <p>
        <select id="ddlPages" size="10" class="NormalTextBox" style="width: 350px"></select>
    </p>
    <p id="pWait" class="Normal"></p>
    <table cellspacing="0" cellpadding="2" border="0">
        <tr valign="top">
            <td class="SubHead" width="30%">
                <dnn:label ID="lblPageTitle" runat="server" ControlName="txtPageTitle" ResourceKey="lblPageTitle.Text" Suffix=":"></dnn:label>
            </td>
            <td>
                <input id="txtPageTitle" type="text" class="NormalTextBox" maxlength="200" style="width: 350px" />
            </td>
        </tr>
        <tr valign="top">
            <td class="SubHead" width="30%">
                <dnn:label ID="lblPageDescription" runat="server" ControlName="txtPageDescription" ResourceKey="lblPageDescription.Text" Suffix=":"></dnn:label>
            </td>
            <td>
                <textarea id="txtPageDescription" cols="40" rows="4" class="NormalTextBox" style="width: 350px"></textarea>
            </td>
        </tr>
        <tr valign="top">
            <td class="SubHead" width="30%">
                <dnn:label ID="lblPageKeywords" runat="server" ControlName="txtPageKeywords" ResourceKey="lblPageKeywords.Text" Suffix=":"></dnn:label>
            </td>
            <td>
                <textarea id="txtPageKeywords" cols="40" rows="3" class="NormalTextBox" style="width: 350px"></textarea>
            </td>
        </tr>
    </table>
    <p>
        <input id="btnUpdate" type="button" runat="server" class="btn btn-default" />
        <input id="btnCancel" type="button" runat="server" class="btn btn-default" />
    </p>
</asp:Panel>
