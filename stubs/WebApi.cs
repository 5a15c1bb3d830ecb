// Stand-in for DNN Platform (DotNetNuke), which no registry here serves: only the members that
// the modules call. Sign-in is not rebuilt: DnnAuthorize lets every call through.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace DotNetNuke.Web.Api
{
    public class DnnApiController : ApiController
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class DnnAuthorizeAttribute : Attribute
    {
    }

    public interface IServiceRouteMapper
    {
        void RegisterRoutes(IMapRoute mapRouteManager);
    }

    public interface IMapRoute
    {
        void MapHttpRoute(string moduleFolderName, string routeName, string url, string[] namespaces);
    }

    // The host's part: hands every IServiceRouteMapper in bin to Web API's routing.
    public class ServicesRoutingManager : IMapRoute
    {
        public void MapHttpRoute(string moduleFolderName, string routeName, string url, string[] namespaces)
        {
            GlobalConfiguration.Configuration.Routes.MapHttpRoute(moduleFolderName + "-" + routeName,
                "DesktopModules/" + moduleFolderName + "/API/" + url);
        }

        public void RegisterRoutes()
        {
            var mappers = Directory.GetFiles(HttpRuntime.BinDirectory, "*.dll")
                .Select(f => Assembly.Load(AssemblyName.GetAssemblyName(f)))
                .SelectMany(a => a.GetTypes())
                .Where(t => typeof(IServiceRouteMapper).IsAssignableFrom(t) && t.IsClass);
            foreach (Type mapper in mappers)
                ((IServiceRouteMapper)Activator.CreateInstance(mapper)).RegisterRoutes(this);
            GlobalConfiguration.Configuration.EnsureInitialized();
        }
    }
}
