/*
 * Test helper. Each Site holds its own cookie container, so separate instances act as separate
 * browser sessions. Get and Post keep the last page's HTML, final URL and charset; Post reads
 * these to rebuild that page's form. Sql pipes statements into the mariadb command-line client and
 * returns its trimmed, tab-separated output. The assembly attribute turns off parallel tests
 * because they all share one database.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A browser-like client of the running site, and SQL on its database through the mariadb client.
public class Site
{
    /// <summary>
    /// SITE_URL overrides the default local address.
    /// </summary>
    public static readonly Uri Root = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:18080/");
    readonly HttpClient http;
    public string Html;
    public Uri Url;
    public string Charset;

    public Site()
    {
        http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = Root, Timeout = TimeSpan.FromMinutes(3) };
        http.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36");
    }

    public async Task<string> Get(string path)
    {
        return await Read(await http.GetAsync(path));
    }

    // Posts the form of the page just fetched, as the button named (if any) would.
    public async Task<string> Post(Dictionary<string, string> fields, string button = null, string fileField = null, string fileName = null, byte[] file = null)
    {
        var form = new MultipartFormDataContent();
        // Copies ASP.NET hidden fields such as __VIEWSTATE so the postback carries the page's
        // state. The pattern needs the attributes in exactly this order: type, name, id, value.
        foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
        foreach (var f in fields)
            form.Add(new StringContent(f.Value), f.Key);
        if (button != null)
            form.Add(new StringContent(Regex.Match(Html, "name=\"" + Regex.Escape(button) + "\" value=\"([^\"]*)\"").Groups[1].Value), button);
        if (file != null)
        {
            var content = new ByteArrayContent(file);
            // The content type is image/png whatever the file name is.
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("image/png");
            form.Add(content, fileField, fileName);
        }
        var action = Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value;
        // The form action is decoded and resolved against the current page's URL.
        return await Read(await http.PostAsync(new Uri(Url, WebUtility.HtmlDecode(action)), form));
    }

    async Task<string> Read(HttpResponseMessage response)
    {
        // HttpClient follows redirects, so Url becomes the final address. Any status other than
        // 200 fails the test.
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Url = response.RequestMessage.RequestUri;
        Charset = response.Content.Headers.ContentType?.CharSet;
        return Html = await response.Content.ReadAsStringAsync();
    }

    public static string Sql(string sql)
    {
        // -N drops column names and -B gives tab-separated rows. The database is photov2, reached
        // through the socket named by DB_SOCKET.
        var info = new ProcessStartInfo("mariadb", "-uroot -N -B --socket=" + Environment.GetEnvironmentVariable("DB_SOCKET") + " photov2")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
        };
        using var process = Process.Start(info);
        process.StandardInput.Write(sql);
        process.StandardInput.Close();
        // Output is read to the end before WaitForExit, so a full output pipe cannot block the
        // client.
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        // A nonzero exit fails the test, with the client's error text as the message.
        Assert.True(process.ExitCode == 0, process.StandardError.ReadToEnd());
        return output.Trim();
    }
}
