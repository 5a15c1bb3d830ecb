/*
 * Drives the SEOTags module against the running site. It covers the View page's licence messages,
 * the key stored through the Settings page, and the Web API that lists a portal's pages and reads
 * and updates a page's title, description and keywords. The API tests post JSON straight to the
 * module's routes and parse the JSON answer. They rely on the pages defined in the site's
 * App_Data/Tabs.xml, such as page 25, History. UpdatePage writes that file, so the page keeps its
 * new values after the test.
 */
using System.Net;
using System.Text.Json;
using Xunit;

namespace Tests;

public class SEOTagsTests
{
    /// <summary>
    /// Module names the module in page URLs. Api is the base path of the module's service routes,
    /// to which an action name is appended.
    /// </summary>
    const string Module = "CytaNia.Modules.SEOTags", Api = "DesktopModules/CytaNia.Modules.SEOTags.WebAPI/API/SEOTags/";

    static string ViewText(string key) => Site.Resource("CytaNia.Modules.SEOTags", "View.ascx", key);

    [Fact]
    public async Task ViewShowsTheLicenceMessagesAndNeverTheEditor()
    {
        string page = await Site.Get(Module, "", 201);
        Assert.Contains(ViewText("lblLicenseEmpty.Text"), page);

        page = await Site.UpdateSettings(Module, 201, new() { ["txtLicenseKey"] = "" });
        Assert.Contains(ViewText("lblLicenseEmpty.Text"), page);
        Assert.DoesNotContain("ddlPages", page);

        page = await Site.UpdateSettings(Module, 201, new() { ["txtLicenseKey"] = "AAAA-BBBB-CCCC-DDDD" });
        Assert.Contains(ViewText("lblLicenseNotMatch.Text"), page);
        Assert.DoesNotContain("ddlPages", page);
    }

    [Fact]
    public async Task SettingsShowDomainVersionAndTheStoredKey()
    {
        string page = await Site.Get(Module, "Settings", 202);
        Assert.Contains(new Uri(Site.Url).Host, page);
        Assert.Contains("01.00.00", page);

        await Site.UpdateSettings(Module, 202, new() { ["txtLicenseKey"] = "WXYZ-1234-5678-ABCD" });
        page = await Site.Get(Module, "Settings", 202);
        Assert.Contains("value=\"WXYZ-1234-5678-ABCD\"", page);
    }

    static async Task<(HttpStatusCode Status, JsonElement Body)> Post(string action, string json)
    {
        var response = await Site.PostJson(Api + action, json);
        // Every answer body is parsed as JSON, error answers included. The missing-page test reads
        // its error as a JSON string.
        return (response.StatusCode, JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement);
    }

    [Fact]
    public async Task GetPortalPagesListsThePortalsOwnPagesAsATree()
    {
        var (status, pages) = await Post("GetPortalPages", "0");
        Assert.Equal(HttpStatusCode.OK, status);
        // Pages arrive parent first, each followed by its children. Every level below the top adds
        // two dots of Indent, so Jobs, under Team under About, reads "....Jobs".
        Assert.Equal(new[] { "Home", "About", "..Team", "....Jobs", "..History", "Contact" },
            pages.EnumerateArray().Select(p => p.GetProperty("Indent").GetString() + p.GetProperty("TabName").GetString()));
    }

    [Fact]
    public async Task UpdatePageChangesWhatGetPageReads()
    {
        var (status, page) = await Post("GetPage", "{\"TabID\":25,\"PortalID\":0}");
        Assert.Equal(HttpStatusCode.OK, status);
        Assert.Equal(("History", "Since 1999", "history"),
            (page.GetProperty("Title").GetString(), page.GetProperty("Description").GetString(), page.GetProperty("KeyWords").GetString()));

        (status, _) = await Post("UpdatePage", "{\"TabID\":25,\"PortalID\":0,\"Title\":\"Our story\",\"Description\":\"How it began\",\"KeyWords\":\"story,history\"}");
        Assert.Equal(HttpStatusCode.OK, status);

        (_, page) = await Post("GetPage", "{\"TabID\":25,\"PortalID\":0}");
        Assert.Equal(("Our story", "How it began", "story,history"),
            (page.GetProperty("Title").GetString(), page.GetProperty("Description").GetString(), page.GetProperty("KeyWords").GetString()));
    }

    [Fact]
    public async Task UpdatePageOfAMissingPageAnswersNotFound()
    {
        var (status, message) = await Post("UpdatePage", "{\"TabID\":999,\"PortalID\":0,\"Title\":\"x\"}");
        // A missing page is expected as status 500, with the message as a JSON string.
        Assert.Equal(HttpStatusCode.InternalServerError, status);
        Assert.Equal("Page Information is not found", message.GetString());
    }
}
