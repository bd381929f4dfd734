/*
 * A test fixture that launches the site, waits until it answers, and logs in as admin. It then
 * offers helpers to get pages, post multipart forms and read row ids from list pages. Its
 * HttpClient does not follow redirects, so each post answers with the Location it redirects to,
 * and it keeps the login cookies for later requests. xUnit disposes the fixture after the
 * collection's tests, which stops the server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Tests
{
    // Serves the site with ./start on a free port while the "site" collection runs.
    public class Site : IDisposable
    {
        private readonly Process start;
        public readonly string Address;
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });

        public Site()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the test output folder to the first parent directory that holds the
            // start script.
            while (!File.Exists(Path.Combine(root, "start")))
                root = Path.GetDirectoryName(root);
            // Binding port 0 lets the system pick a free port, which is released again so that the
            // server can take it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var info = new ProcessStartInfo("bash", "start") { WorkingDirectory = root, UseShellExecute = false };
            info.EnvironmentVariables["PORT"] = port.ToString();
            start = Process.Start(info);
            // Points |DataDirectory| in this test process at the site's App_Data folder, so that
            // repositories called directly from tests resolve their data path there.
            AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(root, "src", "Semester_Project", "App_Data"));
            Address = "http://127.0.0.1:" + port + "/";
            client.BaseAddress = new Uri(Address);
            client.Timeout = TimeSpan.FromMinutes(3);
            // Polls the home page up to 300 times. The sleep sits in the increment, so it follows
            // only failed tries, which gives about five minutes in all. A refused connection
            // surfaces as an AggregateException from .Result and is simply retried.
            for (int i = 0; i < 300; i++, Thread.Sleep(1000))
                try { if (Send("/").IsSuccessStatusCode) break; } catch (AggregateException) { }
            // Logs the shared client in once, so its cookies make every later request an admin
            // one.
            Post("/Admin/Validate", null, "user", "ADMIN_USERNAME_PLACEHOLDER", "password", "ADMIN_PASSWORD_PLACEHOLDER");
        }

        public static string Unique(string prefix)
        {
            // Appends the first 8 hex digits of a new GUID, so "Person" becomes "Person" followed
            // by eight characters such as "3f9a1c07".
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public HttpResponseMessage Send(string path, HttpContent content = null)
        {
            // Blocks on the task, so any failure arrives wrapped in an AggregateException.
            return (content == null ? client.GetAsync(path) : client.PostAsync(path, content)).Result;
        }

        public string Get(string path)
        {
            return Send(path).Content.ReadAsStringAsync().Result;
        }

        // Posts a multipart form; answers where it redirects to.
        public string Post(string path, string fileName, params string[] fields)
        {
            var form = new MultipartFormDataContent();
            // The fields alternate name and value: ("Title", "x", "Summery", "y") adds two parts,
            // named Title and Summery.
            for (int i = 0; i < fields.Length; i += 2)
                form.Add(new StringContent(fields[i + 1]), fields[i]);
            if (fileName != null)
                form.Add(new StringContent("the paper"), "file", fileName);
            // Location is null when the answer is not a redirect, and reading it then throws.
            return Send(path, form).Headers.Location.OriginalString;
        }

        // The id in the edit link of text's row.
        public static string IdIn(string list, string text)
        {
            // Singleline lets .*? reach across line breaks to the first id1= after the text's
            // cell. When nothing matches, the result is an empty string.
            return Regex.Match(list, Regex.Escape(text) + "</td>.*?id1=(\\d+)", RegexOptions.Singleline).Groups[1].Value;
        }

        public void Dispose()
        {
            // kill sends the default SIGTERM to the bash process running start, and the wait that
            // follows is capped at one minute.
            Process.Start("kill", start.Id.ToString()).WaitForExit();
            start.WaitForExit(60000);
        }
    }

    /// <summary>
    /// Ties the "site" name used by the test classes to one Site instance that they all share.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }
}
