/*
 * Gives the tests one shared HttpClient to the site, plus helpers that build module page URLs,
 * read pages, post JSON and fill in a Settings form as a browser would. Pages come back
 * HTML-decoded, so tests can search for plain text. Resource reads expected texts straight from a
 * module's .resx files, so the assertions follow the resources.
 */
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Tests;

// The site that `make test` serves, reached over HTTP as a browser would.
public static class Site
{
    /// <summary>
    /// The trailing slash matters, because relative paths such as Default.aspx resolve against
    /// BaseAddress.
    /// </summary>
    public static readonly string Url = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/";
    public static readonly HttpClient Client = new() { BaseAddress = new Uri(Url) };
    /// <summary>
    /// Climbs four levels from the test binaries, for example from
    /// tests/bin/&lt;config&gt;/&lt;framework&gt;/, to the repository root, which holds each
    /// module's folder.
    /// </summary>
    static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../"));

    public static string PageUrl(string module, string ctl, int tabModuleId) =>
        $"Default.aspx?module={module}&ctl={ctl}&tabmoduleid={tabModuleId}&portalid=0";

    public static async Task<string> Get(string module, string ctl, int tabModuleId) =>
        WebUtility.HtmlDecode(await Client.GetStringAsync(PageUrl(module, ctl, tabModuleId)));

    // A text from a module's resources in this repository.
    public static string Resource(string part, string file, string key) =>
        XDocument.Load(Path.Combine(Root, part, "src/App_LocalResources", file + ".resx")).Root!
            .Elements("data").Single(d => (string)d.Attribute("name")! == key).Element("value")!.Value;

    // Posts the Settings page as a browser does after the user changed the fields whose ids end
    // with the keys (a checkbox takes "on" or null); answers the page that Update leads to.
    public static async Task<string> UpdateSettings(string module, int tabModuleId, Dictionary<string, string?> changes)
    {
        string url = PageUrl(module, "Settings", tabModuleId);
        string html = await Client.GetStringAsync(url);
        var form = new Dictionary<string, string?>();
        // Every input except submit buttons is carried back, hidden fields such as ASP.NET's view
        // state included. A text field keeps its value or gets "". A checkbox becomes "on" when
        // checked and null otherwise.
        foreach (Match input in Regex.Matches(html, "<input [^>]*>"))
        {
            string? type = Attribute(input.Value, "type"), name = Attribute(input.Value, "name");
            if (name != null && type != "submit")
                form[name] = type != "checkbox" ? Attribute(input.Value, "value") ?? "" : input.Value.Contains("checked") ? "on" : null;
        }
        // The single newline right after the opening tag is dropped, as browsers do.
        foreach (Match area in Regex.Matches(html, "<textarea [^>]*name=\"([^\"]*)\"[^>]*>\r?\n?([^<]*)</textarea>"))
            form[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value);
        foreach (Match select in Regex.Matches(html, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
        {
            Match chosen = Regex.Match(select.Value, "selected=\"selected\" value=\"([^\"]*)\"");
            // A select posts its selected option, or its first option when none is marked.
            form[select.Groups[1].Value] = (chosen.Success ? chosen : Regex.Match(select.Value, "<option value=\"([^\"]*)\"")).Groups[1].Value;
        }
        foreach (var change in changes)
            form[form.Keys.Single(name => name.EndsWith("$" + change.Key))] = change.Value;
        form["cmdUpdate"] = "Update";
        // Null values, meaning unchecked boxes, are left out of the post.
        var posted = form.Where(f => f.Value != null).Select(f => new KeyValuePair<string, string>(f.Key, f.Value!));
        var response = await Client.PostAsync(url, new FormUrlEncodedContent(posted));
        return WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync());
    }

    static string? Attribute(string tag, string name)
    {
        Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    public static Task<HttpResponseMessage> PostJson(string path, string json) =>
        Client.PostAsync(path, new StringContent(json, System.Text.Encoding.UTF8, "application/json"));
}
