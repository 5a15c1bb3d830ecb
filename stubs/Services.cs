// Stand-in for DNN Platform (DotNetNuke), which no registry here serves: only the members that
// the modules call. Resources are read from the modules' own .resx files.
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Xml.Linq;

namespace DotNetNuke.Services.Localization
{
    public class Localization
    {
        public static string GetString(string key, string resourceFileRoot)
        {
            if (key.IndexOf('.') < 0)
                key += ".Text";
            string path = HostingEnvironment.MapPath(resourceFileRoot + ".resx");
            if (!File.Exists(path))
                return null;
            return XDocument.Load(path).Root.Elements("data")
                .Where(d => (string)d.Attribute("name") == key)
                .Select(d => (string)d.Element("value")).FirstOrDefault();
        }

        public static string GetSafeJSString(string key, string resourceFileRoot)
        {
            return HttpUtility.JavaScriptStringEncode(GetString(key, resourceFileRoot));
        }
    }
}

namespace DotNetNuke.Services.Exceptions
{
    public class Exceptions
    {
        // Shows the error in the module's place.
        public static void ProcessModuleLoadException(Control ctrl, Exception exc)
        {
            ctrl.Controls.Clear();
            ctrl.Controls.Add(new LiteralControl("<div class=\"dnnFormMessage dnnFormError\">" + HttpUtility.HtmlEncode(exc.Message) + "</div>"));
        }
    }
}

namespace DotNetNuke.Common
{
    public class Globals
    {
        public static string ApplicationPath
        {
            get { return HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/'); }
        }
    }
}
