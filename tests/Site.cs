/*
 * Site starts the web app with start.sh on a free loopback port once for the "site" collection,
 * waits until default.aspx answers 200, and kills it when the collection ends. Browser keeps
 * cookies per instance and, for each post, rebuilds the current page's form from its hidden inputs
 * and selected options, then applies the caller's changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

// Starts the site with start.sh on a free port, once for all tests.
public class Site : IDisposable
{
    public readonly string Url;
    readonly Process process;

    public Site()
    {
        // Binding to port 0 lets the system pick a free port; the listener stops at once so the
        // site can take it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // Four levels above the test output folder is taken as the root that holds start.sh.
        string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        var start = new ProcessStartInfo(Path.Combine(root, "start.sh")) { UseShellExecute = false };
        start.Environment["PORT"] = port.ToString();
        process = Process.Start(start);
        Url = "http://127.0.0.1:" + port + "/Questions/MakePage/";
        using var client = new HttpClient();
        // Polls once a second, up to 120 tries; connection failures arrive as AggregateException
        // from Result and are ignored.
        for (int i = 0; i < 120; i++, Thread.Sleep(1000))
        {
            try { if (client.GetAsync(Url + "default.aspx").Result.StatusCode == HttpStatusCode.OK) return; }
            catch (AggregateException) { }
        }
        throw new Exception("the site did not start");
    }

    /// <summary>
    /// Kill(true) ends the whole process tree, not only the shell.
    /// </summary>
    public void Dispose() => process.Kill(true);
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

// A cookie-keeping client that posts the page's form back as a browser does.
public class Browser
{
    readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
    readonly string root;
    public Uri Address;
    public HttpResponseMessage Response;
    public string Html;

    public Browser(Site site) => root = site.Url;

    public string Get(string page) => Load(client.GetAsync(root + page).Result);

    // Clicks the submit button of that name.
    public string Click(string name) => Post(new Dictionary<string, string> { [name] = Regex.Match(Html, "name=\"" + Regex.Escape(name) + "\" value=\"([^\"]*)\"").Groups[1].Value });

    // Chooses value in a list that posts back when it changes.
    public string Choose(string name, string value) => Post(new Dictionary<string, string> { [name] = value, ["__EVENTTARGET"] = name });

    /// <summary>
    /// Click sends a button's current value under its name and Choose sets __EVENTTARGET; both go
    /// through here, and their changes override same-named fields.
    /// </summary>
    public string Post(Dictionary<string, string> changes)
    {
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input type=\"hidden\"[^>]* name=\"([^\"]+)\"[^>]* value=\"([^\"]*)\""))
            form[input.Groups[1].Value] = WebUtility.HtmlDecode(input.Groups[2].Value);
        foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
        {
            // A select with no selected option posts its first option, as browsers do.
            var option = Regex.Match(select.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            form[select.Groups[1].Value] = (option.Success ? option : Regex.Match(select.Value, "<option value=\"([^\"]*)\"")).Groups[1].Value;
        }
        foreach (var change in changes)
            form[change.Key] = change.Value;
        // The action is HTML-encoded and may be relative, so it is decoded and resolved against
        // the current Address.
        string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form method=\"post\" action=\"([^\"]*)\"").Groups[1].Value);
        return Load(client.PostAsync(new Uri(Address, action), new FormUrlEncodedContent(form)).Result);
    }

    string Load(HttpResponseMessage response)
    {
        Response = response;
        // After redirects RequestUri is the final address, which later relative posts resolve
        // against.
        Address = response.RequestMessage.RequestUri;
        // Any non-200 answer fails the calling test at once.
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return Html = response.Content.ReadAsStringAsync().Result;
    }
}
