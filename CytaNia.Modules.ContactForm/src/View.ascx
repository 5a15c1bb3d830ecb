<%@ Control Language="C#" AutoEventWireup="true" Inherits="CytaNia.Modules.ContactForm.View" CodeBehind="View.ascx.cs" %>
<%@ Register TagPrefix="dnn" TagName="label" Src="~/controls/LabelControl.ascx" %>
<asp:Literal ID="litModule" runat="server"></asp:Literal>
<asp:Panel ID="pnlForm" runat="server" Visible="False">
    <asp:Literal ID="litHeadingText" runat="server"></asp:Literal>

    <p>
        <dnn:label ID="lblName" runat="server" ControlName="txtName" ResourceKey="lblName.Text" Suffix=":"></dnn:label>
        <input id="txtName" type="text" 
            class="NormalTextBox" 
            runat="server" onmouseup="clearField(this)" 
            style="font-size: xx-small; width: 200px" />
    </p>
    <p>
        <dnn:label ID="lblSubject" runat="server" ControlName="txtSubject" ResourceKey="lblSubject.Text" Suffix=":"></dnn:label>
        <input id="txtSubject" type="text" 
            class="NormalTextBox" 
            runat="server" onmouseup="clearField(this)" 
            style="font-size: xx-small; width: 200px" />
    </p>
    <p>
        <dnn:label ID="lblEmail" runat="server" ControlName="txtEmail" ResourceKey="lblEmail.Text" Suffix=":"></dnn:label>
        <input id="txtEmail" type="text" 
            class="NormalTextBox" 
            runat="server" onmouseup="clearField(this)" 
            style="font-size: xx-small; width: 200px" />
    </p>
    <p>
        <dnn:label ID="lblPhone" runat="server" ControlName="txtPhone" ResourceKey="lblPhone.Text" Suffix=":"></dnn:label>
        <input id="txtPhone" type="text" 
            class="NormalTextBox" 
            runat="server" onmouseup="clearField(this)" 
            style="font-size: xx-small; width: 200px" />
    </p>
    <p>
        <dnn:label ID="lblMessage" runat="server" ControlName="txtMessage" ResourceKey="lblMessage.Text" Suffix=":"></dnn:label>
        <textarea ID="txtMessage" cols="40" rows="5" class="NormalTextBox" 
            runat="server" 
            onmouseup="clearField(this)" style="font-size: xx-small"></textarea>
    </p>
    <p>
        <dnn:label ID="lblCaptchaCode" Text="Please enter the code to verify:" 
            runat="server" ControlName="lblCaptchaCode" 
            ResourceKey="lblCaptchaCode.Text" Suffix=":"></dnn:label>
    </p>

    <p>
        <dnn:label ID="lblEnterCode" Text="Please enter the code to verify:" 
            runat="server" ControlName="lblEnterCode" ResourceKey="lblEnterCode.Text" 
            Suffix=":"></dnn:label>
        <input id="txtCaptchaCode" type="text" 
            class="NormalTextBox" runat="server" onmouseup="clearField(this)" 
            style="font-size: xx-small" />
    </p>

    <p>
        <a id="aSendForm" href=""></a>
        <input id="btnSendForm" type="button" value="Submit" runat="server" onmouseup="SendForm(_jsForm.value,CurrentModuleId,ContactControl_bUseCaptcha,ContactControl_bRequireContact)" 
            class="btn btn-default btn-blue pull-right" style="margin-bottom: 15px;" />
    </p>
</asp:Panel>
