<%-- Stand-in for DNN's label control: its ResourceKey from the module's resources, else its Text, with its Suffix. --%>
<%@ Control Language="C#" %>
<script runat="server">
    public string ControlName { get; set; }
    public string ResourceKey { get; set; }
    public string Suffix { get; set; }
    public string Text { get; set; }

    protected string Caption()
    {
        Control module = Parent;
        while (!(module is DotNetNuke.Entities.Modules.PortalModuleBase))
            module = module.Parent;
        string text = ResourceKey == null ? null : DotNetNuke.Services.Localization.Localization.GetString(ResourceKey,
            ((DotNetNuke.Entities.Modules.PortalModuleBase)module).LocalResourceFile);
        return HttpUtility.HtmlEncode((text ?? Text) + Suffix);
    }
</script>
<label id="<%= ClientID %>"><%= Caption() %></label>
