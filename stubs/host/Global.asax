<%-- Stand-in for DNN's host application: at start it registers the routes of every IServiceRouteMapper in bin. --%>
<%@ Application Language="C#" %>
<script runat="server">
    void Application_Start(object sender, EventArgs e)
    {
        new DotNetNuke.Web.Api.ServicesRoutingManager().RegisterRoutes();
    }
</script>
