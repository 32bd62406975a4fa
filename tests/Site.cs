/*
 * Test fixture that runs the start script on a loopback port and waits until the home page answers
 * with 200. It then gives tests an HttpClient, form posting with an optional anti-forgery token,
 * and SQL on the site's SQLite file through the sqlite3 tool. Dispose kills the whole process
 * tree. WebFramework and WebTemplate only choose the site folder.
 */
namespace VelteLix.Tests
{
    using System.Diagnostics;
    using System.Net;
    using System.Net.Sockets;
    using System.Text.Json;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Starts a site with the README's start command on a free loopback port, and stops it after.
    /// </summary>
    public abstract class Site : IDisposable
    {
        private readonly Process process;
        private readonly string database;

        protected Site(string folder)
        {
            var root = AppContext.BaseDirectory;
            // Walks up from the test binaries' folder until it finds the folder that holds the
            // start script, which is then used as the root.
            while (!File.Exists(Path.Combine(root, "start")))
            {
                root = Path.GetDirectoryName(root)!;
            }

            // Port 0 lets the OS pick a free port, which is read back and released at once so that
            // the site can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            database = Path.Combine(root, folder, "App_Data", "VelteLix.db");
            process = Process.Start(new ProcessStartInfo("bash", $"start {folder} {port}") { WorkingDirectory = root })!;
            // Redirects are not followed, so tests can check a redirect's status and Location
            // header themselves.
            Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri($"http://127.0.0.1:{port}/") };

            // Polls every half second for up to two minutes. The process is killed before throwing
            // because a constructor that throws leaves no fixture for anyone to dispose.
            for (var deadline = DateTime.Now.AddMinutes(2); !Answers(); Thread.Sleep(500))
            {
                if (DateTime.Now > deadline)
                {
                    Dispose();
                    throw new TimeoutException(folder + " did not start");
                }
            }
        }

        public HttpClient Client { get; }

        /// <summary>
        /// A title that no other row has, within the model's 20 characters.
        /// </summary>
        public static string NewTitle() => "t" + Guid.NewGuid().ToString("N")[..12];

        public static async Task<JsonElement> Json(HttpResponseMessage response) =>
            JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;

        /// <summary>
        /// Sends the fields form-encoded, with the anti-forgery token from the page where one is asked for.
        /// </summary>
        public async Task<HttpResponseMessage> Send(HttpMethod method, string url, bool token, params string[] fields)
        {
            // Each field is written as name=value and split at the first '=' only, so a value may
            // itself contain '='.
            var form = fields.Select(f => f.Split('=', 2)).Select(f => KeyValuePair.Create(f[0], f[1])).ToList();
            if (token)
            {
                var page = await Client.GetStringAsync("/");
                // The token is read from the hidden input on the home page. When no such input
                // exists, the captured group is empty and an empty token is sent.
                form.Add(KeyValuePair.Create("__RequestVerificationToken", Regex.Match(page, "__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)").Groups[1].Value));
            }

            return await Client.SendAsync(new HttpRequestMessage(method, url) { Content = new FormUrlEncodedContent(form) });
        }

        /// <summary>
        /// Runs SQL on the site's database, with @title bound to the title, and returns what sqlite3 prints.
        /// </summary>
        public string Sql(string sql, string title)
        {
            // sqlite3 runs each argument after the database file as a separate command: first the
            // binding of @title, then the query.
            var arguments = new[] { database, $".parameter set @title '{title}'", sql };
            var sqlite = Process.Start(new ProcessStartInfo("sqlite3", arguments) { RedirectStandardOutput = true })!;
            var output = sqlite.StandardOutput.ReadToEnd().Trim();
            sqlite.WaitForExit();
            return output;
        }

        public string IdOf(string title) => Sql("SELECT Id FROM SampleModels WHERE Title = @title", title);

        public void Dispose() => process.Kill(true);

        private bool Answers()
        {
            try
            {
                // A connection failure surfaces through .Result as an AggregateException and
                // counts as not up yet, the same as any status other than 200.
                return Client.GetAsync("/").Result.StatusCode == HttpStatusCode.OK;
            }
            catch (AggregateException)
            {
                return false;
            }
        }
    }

    public class WebFramework() : Site("VelteLix.WebFramework");

    public class WebTemplate() : Site("VelteLix.WebTemplate");
}
