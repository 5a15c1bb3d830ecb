<%-- Stand-in for DNN's page: loads the module control that the module's .dnn manifest names for ?ctl=. --%>
<%@ Page Language="C#" %>
<%@ Import Namespace="System.IO" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="System.Xml.Linq" %>
<%@ Import Namespace="DotNetNuke.Entities.Modules" %>
<script runat="server">
    PortalModuleBase module;

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        string manifest = Directory.GetFiles(Server.MapPath("~/DesktopModules/" + Request.QueryString["module"]), "*.dnn")[0];
        string controlSrc = XDocument.Load(manifest).Descendants("moduleControl")
            .Where(c => (string)c.Element("controlKey") == (Request.QueryString["ctl"] ?? ""))
            .Select(c => (string)c.Element("controlSrc")).First();
        module = (PortalModuleBase)LoadControl("~/" + controlSrc);
        module.TabModuleId = int.Parse(Request.QueryString["tabmoduleid"] ?? "-1");
        module.PortalId = int.Parse(Request.QueryString["portalid"] ?? "0");
        phModule.Controls.Add(module);
        cmdUpdate.Visible = module is ModuleSettingsBase;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        if (module is ModuleSettingsBase)
            ((ModuleSettingsBase)module).LoadSettings();
    }

    protected void cmdUpdate_Click(object sender, EventArgs e)
    {
        ((ModuleSettingsBase)module).UpdateSettings();
        Response.Redirect("Default.aspx?module=" + Request.QueryString["module"] + "&tabmoduleid=" + module.TabModuleId + "&portalid=" + module.PortalId);
    }
</script>
<!DOCTYPE html>
<html>
<head>
    <title>DNN stand-in</title>
    <script src="<%= DotNetNuke.Common.Globals.ApplicationPath %>/Resources/Shared/Scripts/jquery/jquery.min.js"></script>
    <script src="<%= DotNetNuke.Common.Globals.ApplicationPath %>/Resources/Shared/Scripts/jquery/jquery-ui.min.js"></script>
</head>
<body>
    <form id="Form" runat="server">
        <asp:PlaceHolder ID="phModule" runat="server" />
        <asp:Button ID="cmdUpdate" runat="server" Text="Update" OnClick="cmdUpdate_Click" />
    </form>
</body>
</html>
