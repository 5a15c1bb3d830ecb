// Stand-in for DNN Platform (DotNetNuke), which no registry here serves: only the members that
// the modules call. The pages are the nested <tab> elements of the site's App_Data/Tabs.xml.
using System.Collections.Generic;
using System.Linq;
using System.Web.Hosting;
using System.Xml.Linq;

namespace DotNetNuke.Entities.Tabs
{
    public class TabInfo
    {
        public int TabID { get; set; }
        public int PortalID { get; set; }
        public int ParentId { get; set; }
        public int Level { get; set; }
        public string TabName { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string KeyWords { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsSuperTab { get; set; }
    }

    public class TabController
    {
        private static readonly object fileLock = new object();

        private static string FilePath
        {
            get { return HostingEnvironment.MapPath("~/App_Data/Tabs.xml"); }
        }

        private static List<TabInfo> GetTabs()
        {
            XDocument doc;
            lock (fileLock)
                doc = XDocument.Load(FilePath);
            return doc.Descendants("tab").Select(t => new TabInfo
            {
                TabID = (int)t.Attribute("id"),
                PortalID = (int)t.Attribute("portal"),
                ParentId = (int?)t.Parent.Attribute("id") ?? -1,
                Level = t.Ancestors("tab").Count(),
                TabName = (string)t.Attribute("name"),
                Title = (string)t.Attribute("title"),
                Description = (string)t.Attribute("description"),
                KeyWords = (string)t.Attribute("keywords"),
                IsDeleted = (bool?)t.Attribute("deleted") ?? false,
                IsSuperTab = (bool?)t.Attribute("super") ?? false
            }).ToList();
        }

        public static List<TabInfo> GetTabsByParent(int parentId, int portalId)
        {
            return GetTabs().Where(t => t.ParentId == parentId && t.PortalID == portalId).ToList();
        }

        public TabInfo GetTab(int tabId, int portalId, bool ignoreCache)
        {
            // portalId and ignoreCache are ignored here, so a tab of any portal with this id
            // matches and the file is read on every call. DNN looks the tab up among the given
            // portal's tabs.
            return GetTabs().FirstOrDefault(t => t.TabID == tabId);
        }

        public void UpdateTab(TabInfo updatedTab)
        {
            lock (fileLock)
            {
                XDocument doc = XDocument.Load(FilePath);
                // Only name, title, description and keywords are written back. DNN's UpdateTab
                // saves the other TabInfo fields as well.
                XElement tab = doc.Descendants("tab").First(t => (int)t.Attribute("id") == updatedTab.TabID);
                tab.SetAttributeValue("name", updatedTab.TabName);
                tab.SetAttributeValue("title", updatedTab.Title);
                tab.SetAttributeValue("description", updatedTab.Description);
                tab.SetAttributeValue("keywords", updatedTab.KeyWords);
                doc.Save(FilePath);
            }
        }
    }
}

namespace DotNetNuke.Security.Permissions
{
    // Sign-in is not rebuilt: every caller counts as the host user, who may edit every page.
    public class TabPermissionController
    {
        public static bool CanManagePage(DotNetNuke.Entities.Tabs.TabInfo tab)
        {
            return true;
        }
    }
}
