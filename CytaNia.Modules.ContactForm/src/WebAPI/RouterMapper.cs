/*
 * Publishes the controller under the ContactForm module folder, so SendForm answers at
 * DesktopModules/ContactForm/API/ContactForm/SendForm.
 */
using DotNetNuke.Web.Api;

namespace CytaNia.Modules.ContactForm.WebAPI
{
    public class RouterMapper : IServiceRouteMapper
    {
        public void RegisterRoutes(IMapRoute mapRouteManager)
        {
            mapRouteManager.MapHttpRoute("ContactForm", "default", "{controller}/{action}", new[] { "CytaNia.Modules.ContactForm.WebAPI" });
        }
    }
}
