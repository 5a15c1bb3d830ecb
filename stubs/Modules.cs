// Stand-in for DNN Platform (DotNetNuke), which no registry here serves: only the members that
// the modules call. Settings live in memory per tab module id for the life of the web application.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web.UI;

namespace DotNetNuke.Entities.Modules
{
    public class PortalModuleBase : UserControl
    {
        public int TabModuleId { get; set; }

        public int PortalId { get; set; }

        public Hashtable Settings
        {
            get { return new ModuleController().GetTabModuleSettings(TabModuleId); }
        }

        public string LocalResourceFile
        {
            get { return TemplateSourceDirectory + "/App_LocalResources/" + Path.GetFileName(AppRelativeVirtualPath); }
        }
    }

    public class ModuleSettingsBase : PortalModuleBase
    {
        public Hashtable TabModuleSettings
        {
            get { return Settings; }
        }

        public virtual void LoadSettings()
        {
        }

        public virtual void UpdateSettings()
        {
        }
    }

    public class ModuleController
    {
        private static readonly Dictionary<int, Hashtable> tabModuleSettings = new Dictionary<int, Hashtable>();

        public Hashtable GetTabModuleSettings(int tabModuleId)
        {
            lock (tabModuleSettings)
            {
                Hashtable settings;
                return tabModuleSettings.TryGetValue(tabModuleId, out settings) ? new Hashtable(settings) : new Hashtable();
            }
        }

        public void UpdateTabModuleSetting(int tabModuleId, string settingName, string settingValue)
        {
            lock (tabModuleSettings)
            {
                if (!tabModuleSettings.ContainsKey(tabModuleId))
                    tabModuleSettings[tabModuleId] = new Hashtable();
                tabModuleSettings[tabModuleId][settingName] = settingValue;
            }
        }
    }
}
