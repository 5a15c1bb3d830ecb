/*
 * Web API endpoints for signed-in users that list a portal's pages as a flat, indented list in
 * tree order, read one page's SEO fields, and save a page's title, description and keywords.
 * GetPortalPages starts at the root pages, and GetSubPages recurses through their children. Every
 * page is returned as a DNNPage. Each endpoint turns any exception into a 500 response that
 * carries the exception message.
 */
using System;
using System.Web.Http;
using System.Net;
using System.Net.Http;
using DotNetNuke.Web.Api;
using System.Web.UI;
using System.Collections.Generic;
using DotNetNuke.Entities.Tabs;
using DotNetNuke.Security.Permissions;
using System.Linq;

namespace CytaNia.Modules.SEOTags.WebAPI
{
    public class SEOTagsController : DnnApiController
    {
        #region Fetch Data
        [HttpPost]
        [DnnAuthorize]
        public HttpResponseMessage GetPortalPages([FromBody]int portalID)
        {
            try
            {
                List<DNNPage> TabList = new List<DNNPage>();
                //Get Pages under parent id -1
                var tabsSamePortal = TabController.GetTabsByParent(-1, portalID).Where(x => x.IsDeleted == false && x.IsSuperTab == false && x.TabName.ToUpper() != "ADMIN" && x.TabName.ToUpper() != "HOST").ToList();
                // Root pages named Admin or Host, in any letter case, are left out, as are deleted
                // pages and super tabs; child pages are not filtered by name.
                foreach (var objTab in tabsSamePortal)
                {
                    //Add page to list
                    DNNPage sPage = new DNNPage();
                    sPage.TabID = objTab.TabID;
                    sPage.TabName = objTab.TabName;
                    sPage.ParentID = objTab.ParentId;
                    sPage.Title = objTab.Title;
                    sPage.Description = objTab.Description;
                    sPage.KeyWords = objTab.KeyWords;
                    sPage.Level = objTab.Level;
                    // Root pages get an empty indent whatever their Level, unlike children built
                    // in GetSubPages.
                    sPage.Indent = "";
                    // Each root is added before its descendants, so the list reads parent, then
                    // its whole subtree, then the next root.
                    TabList.Add(sPage);
                    //Recursive Child Pages
                    GetSubPages(TabList, portalID, objTab);
                }
                return Request.CreateResponse(HttpStatusCode.OK, TabList);
            }
            catch (Exception exc)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, exc.Message);
            }
        }

        [HttpPost]
        [DnnAuthorize]
        public HttpResponseMessage GetPage([FromBody]DNNPage oPage)
        {
            try
            {
                //Get Page Object
                TabController tb = new TabController();
                // Only the TabID and PortalID of the posted page are read here.
                TabInfo objTab = tb.GetTab(oPage.TabID, oPage.PortalID, true);
                //Build Response Object
                DNNPage sPage = new DNNPage();
                sPage.TabID = objTab.TabID;
                sPage.TabName = objTab.TabName;
                sPage.ParentID = objTab.ParentId;
                sPage.Title = objTab.Title;
                sPage.Description = objTab.Description;
                sPage.KeyWords = objTab.KeyWords;
                sPage.Level = objTab.Level;
                sPage.Indent = "";
                return Request.CreateResponse(HttpStatusCode.OK, sPage);
            }
            catch (Exception exc)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, exc.Message);
            }
        }

        [HttpPost]
        [DnnAuthorize]
        public HttpResponseMessage UpdatePage([FromBody] DNNPage objPage)
        {
            try
            {
                TabController tb = new TabController();
                // Of the posted DNNPage, only TabID, PortalID, Title, Description and KeyWords are
                // used; TabName, Level and the other fields are ignored.
                TabInfo objTab = tb.GetTab(objPage.TabID, objPage.PortalID, true);
                // A page that is not found is reported as a 500 response with a message, not as a
                // 404.
                if (objTab != null)
                {
                    //Only a user who may edit the page changes its tags
                    if (!TabPermissionController.CanManagePage(objTab))
                        return Request.CreateResponse(HttpStatusCode.Forbidden, "You do not have permission to edit this page");
                    //Build Response Object
                    objTab.Title = objPage.Title;
                    // Posted values overwrite the stored ones as they are, so a null or empty
                    // field clears that tag.
                    objTab.Description = objPage.Description;
                    objTab.KeyWords = objPage.KeyWords;
                    //Save change
                    tb.UpdateTab(objTab);
                    // Success returns an empty string as the body.
                    return Request.CreateResponse(HttpStatusCode.OK, "");
                }
                else
                    return Request.CreateResponse(HttpStatusCode.InternalServerError, "Page Information is not found");
            }
            catch (Exception exc)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, exc.Message);
            }
        }
        #endregion

        /// <summary>
        /// Appends each non-deleted, non-super child of objTab to the shared list, then recurses
        /// into that child before moving to its next sibling. This gives parent-first, depth-first
        /// order, and the recursion goes as deep as the page tree.
        /// </summary>
        private void GetSubPages(List<DNNPage> newTabList, int portalID, TabInfo objTab)
        {
            //Part of Level 1 Pages
            List<TabInfo> tabsSubPage = TabController.GetTabsByParent(objTab.TabID, portalID).Where(x => x.IsDeleted == false && x.IsSuperTab == false).ToList();
            if (tabsSubPage.Count > 0)
            {
                foreach (var objSubTab in tabsSubPage)
                {
                    if (objSubTab.IsSuperTab == false)
                    {
                        DNNPage objSubPage = new DNNPage();
                        objSubPage.TabID = objSubTab.TabID;
                        objSubPage.TabName = objSubTab.TabName;
                        objSubPage.ParentID = objSubTab.ParentId;
                        objSubPage.Title = objSubTab.Title;
                        objSubPage.Description = objSubTab.Description;
                        objSubPage.KeyWords = objSubTab.KeyWords;
                        objSubPage.Level = objSubTab.Level;
                        // Children are indented by their level; for example, a child at Level 2
                        // gets "....".
                        objSubPage.Indent = ReturnIndent(objSubTab.Level);
                        newTabList.Add(objSubPage);
                        //Recursive Child Pages
                        GetSubPages(newTabList, portalID, objSubTab);
                    }
                }
            }
        }

        /// <summary>
        /// Returns two dots per level: 0 gives an empty string and 3 gives "......"; a negative
        /// level also gives an empty string because the loop never runs.
        /// </summary>
        private string ReturnIndent(int level)
        {
            string indent = "";
            if (level == 0)
                return indent;
            for (int i = 0; i < level; i++)
                indent += "..";
            return indent;
        }
    }

    #region DNNPage
    /// <summary>
    /// The transfer shape shared by all three endpoints. PortalID is only read from requests and is
    /// never set in responses, so it serializes as 0.
    /// </summary>
    public class DNNPage
    {
        public int TabID { get; set; }
        public string TabName { get; set; }
        public int ParentID { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string KeyWords { get; set; }
        public int Level { get; set; }
        public string Indent { get; set; }
        public int PortalID { get; set; }
    }
    #endregion
}
