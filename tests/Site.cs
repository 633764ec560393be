using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Xunit;

/// <summary>
/// Starts the site with start.sh on a free port of 127.0.0.1 (with the test host page copied in) and stops it by its PID.
/// </summary>
public class Site : IDisposable
{
    readonly Process server;
    readonly string hostPage;
    public readonly string BaseUrl;

    public Site()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "start.sh")))
        {
            root = Path.GetDirectoryName(root.TrimEnd('/'));
        }
        hostPage = Path.Combine(root, "src", "LoadUserHost.aspx");
        File.Copy(Path.Combine(root, "tests", "LoadUserHost.aspx"), hostPage, true);
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        server = Process.Start(new ProcessStartInfo("bash", "start.sh " + port) { WorkingDirectory = root, UseShellExecute = false });
        BaseUrl = "http://127.0.0.1:" + port + "/";
        for (int attempt = 0; ; attempt++)
        {
            try { Get("Default.aspx"); break; }
            catch (WebException) when (attempt < 180) { Thread.Sleep(1000); }
        }
    }

    public string Get(string path)
    {
        using (WebClient client = new WebClient())
        {
            return client.DownloadString(BaseUrl + path);
        }
    }

    /// <summary>Posts the page's hidden fields back with the given name, value pairs, as a browser's full postback does.</summary>
    public string PostBack(string path, string html, params string[] fields)
    {
        NameValueCollection form = new NameValueCollection();
        foreach (Match hidden in Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
        {
            form[hidden.Groups[1].Value] = HttpUtility.HtmlDecode(hidden.Groups[2].Value);
        }
        for (int i = 0; i < fields.Length; i += 2)
        {
            form[fields[i]] = fields[i + 1];
        }
        using (WebClient client = new WebClient())
        {
            return Encoding.UTF8.GetString(client.UploadValues(BaseUrl + path, form));
        }
    }

    /// <summary>The opening tag of the element whose ID ends with id.</summary>
    public static string Tag(string html, string id)
    {
        return Regex.Match(html, "<[^>]*id=\"[^\"]*" + id + "\"[^>]*>").Value;
    }

    /// <summary>The option values of the list whose ID ends with id.</summary>
    public static string[] Options(string html, string id)
    {
        string list = Regex.Match(html, "<select[^>]*id=\"[^\"]*" + id + "\"[^>]*>.*?</select>", RegexOptions.Singleline).Value;
        return Regex.Matches(list, "value=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
    }

    public void Dispose()
    {
        Process.Start("kill", "-TERM " + server.Id).WaitForExit();
        server.WaitForExit(10000);
        File.Delete(hostPage);
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site>
{
}
