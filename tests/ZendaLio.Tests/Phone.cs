using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using AndroidHost;
using Microsoft.AspNetCore.Builder;
using Xunit;

// Forms, the app's container and the main Looper are global: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZendaLio.Tests
{
    /// <summary>
    /// The app as the host runs it, on one main thread for all tests (the main Looper is prepared
    /// once), against the app's server stand-in started on a free loopback port, which the app's
    /// settings are pointed at. Each run starts on a new device: an empty data folder.
    /// </summary>
    [CollectionDefinition(Name)]
    public sealed class Phone : ICollectionFixture<Phone>, IDisposable
    {
        public const string Name = "The app in the host";

        static readonly BlockingCollection<Action> MainThread = new BlockingCollection<Action>();

        readonly WebApplication _server;
        readonly string _url;

        static Phone()
        {
            new Thread(() =>
            {
                Looper.PrepareMainLooper();
                foreach (var work in MainThread.GetConsumingEnumerable())
                    work();
            }) { IsBackground = true }.Start();
        }

        public Phone()
        {
            _server = TabApi.Program.Create(new[] { "--urls", "http://127.0.0.1:0" });
            _server.StartAsync().GetAwaiter().GetResult();
            _url = _server.Urls.Single() + "/";
            foreach (var setting in new[] { "TABAPIURL", "LOCKERAPIURL", "ANALYTICSAPIURL" })
                System.Environment.SetEnvironmentVariable("ZENDALIO_" + setting, _url);
        }

        /// <summary>
        /// Starts the app and, once its start has settled (an empty line shows the screen again),
        /// gives the host the commands, then quit; returns the screens printed from there on, the
        /// first one before any command. An action among the commands runs, between the screen
        /// before it and the next command, as something done elsewhere meanwhile.
        /// </summary>
        public string[] Run(params object[] commands) => RunFrom(null, commands);

        /// <summary>
        /// Runs the app as Run does, started from a tapped notification with the link pushUrl.
        /// </summary>
        public string[] RunFrom(string pushUrl, params object[] commands)
        {
            System.Environment.SetEnvironmentVariable("XAMARIN_ESSENTIALS_DATA", Directory.CreateTempSubdirectory().FullName);
            var screen = new StringWriter();
            var ran = new TaskCompletionSource();
            MainThread.Add(() =>
            {
                try
                {
                    new Screen(new Steps(commands.Prepend("").Append("quit")), screen).Run(Program.Start, pushUrl);
                    ran.SetResult();
                }
                catch (Exception e)
                {
                    ran.SetException(e);
                }
            });
            ran.Task.GetAwaiter().GetResult();
            return screen.ToString().Split("\n== ").Skip(2).ToArray();
        }

        /// <summary>
        /// Another user's request to the server, as their phone sends it once signed in.
        /// </summary>
        public HttpResponseMessage Send(string userName, string password, HttpMethod method, string path)
        {
            using var client = new HttpClient { BaseAddress = new Uri(_url) };
            client.DefaultRequestHeaders.Add("Organization", "harbour");
            var token = client.PostAsync("token", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "password",
                ["username"] = userName,
                ["password"] = password,
            })).Result.Content.ReadAsStringAsync().Result;
            var request = new HttpRequestMessage(method, path);
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", System.Text.Json.JsonDocument.Parse(token).RootElement.GetProperty("access_token").GetString());
            return client.SendAsync(request).Result;
        }

        public void Dispose() => _server.DisposeAsync().AsTask().GetAwaiter().GetResult();
    }

    /// <summary>
    /// The host's input: the commands one line each, running the actions among them as they come.
    /// </summary>
    sealed class Steps : TextReader
    {
        readonly Queue<object> _steps;

        public Steps(IEnumerable<object> steps) => _steps = new Queue<object>(steps);

        public override string ReadLine()
        {
            while (_steps.Count > 0 && _steps.Peek() is Action)
                ((Action)_steps.Dequeue())();
            return _steps.Count > 0 ? (string)_steps.Dequeue() : null;
        }
    }
}
