/*
 * Maps "{controller}/{action}" routes to controllers in the WebAPI namespace, under this module's
 * service path.
 */
using DotNetNuke.Web.Api;

namespace CytaNia.Modules.SEOTags.WebAPI
{
    public class RouterMapper : IServiceRouteMapper
    {
        public void RegisterRoutes(IMapRoute mapRouteManager)
        {
            mapRouteManager.MapHttpRoute("CytaNia.Modules.SEOTags.WebAPI", "default", "{controller}/{action}", new[] { "CytaNia.Modules.SEOTags.WebAPI" });
        }
    }
}
