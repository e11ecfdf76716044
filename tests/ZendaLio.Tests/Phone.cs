using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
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
            PointAt(_url);
            Console.SetOut(TextWriter.Synchronized(Texts));
        }

        static void PointAt(string url)
        {
            foreach (var setting in new[] { "TABAPIURL", "LOCKERAPIURL", "ANALYTICSAPIURL" })
                System.Environment.SetEnvironmentVariable("ZENDALIO_" + setting, url);
            System.Environment.SetEnvironmentVariable("ZENDALIO_REGISTERURL", url + "client/account/register");
            System.Environment.SetEnvironmentVariable("ZENDALIO_FORGOTPASSWORDURL", url + "client/account/forgotpassword");
        }

        /// <summary>
        /// Runs the app as Run does against a server of its own, seeded afresh and started with the
        /// arguments (its settings), so that what the run changes there stays there.
        /// </summary>
        public string[] RunOnOwnServer(string[] serverArguments, params object[] commands)
        {
            var server = TabApi.Program.Create(new[] { "--urls", "http://127.0.0.1:0" }.Concat(serverArguments).ToArray());
            server.StartAsync().GetAwaiter().GetResult();
            try
            {
                PointAt(server.Urls.Single() + "/");
                return Run(commands);
            }
            finally
            {
                PointAt(_url);
                server.DisposeAsync().AsTask().GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// What the server wrote to its console: the text messages and mails that it sends.
        /// </summary>
        public static StringWriter Texts { get; } = new StringWriter();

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
        public string[] RunFrom(string pushUrl, params object[] commands) => Run(Directory.CreateTempSubdirectory().FullName, pushUrl, commands);

        /// <summary>
        /// Runs the app as Run does on the phone whose data is in the folder.
        /// </summary>
        public string[] RunOn(string data, params object[] commands) => Run(data, null, commands);

        string[] Run(string data, string pushUrl, object[] commands)
        {
            System.Environment.SetEnvironmentVariable("XAMARIN_ESSENTIALS_DATA", data);
            var screen = new StringWriter();
            var ran = new TaskCompletionSource();
            MainThread.Add(() =>
            {
                try
                {
                    new Screen(new Steps(commands.Prepend("").Append("quit"), screen), screen).Run(Program.Start, pushUrl);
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

        /// <summary>
        /// "{text}" in a command stands for the number of the first item on the last screen whose
        /// line holds the text, and "{sms}" for the last word of the last text message or mail
        /// that the server sent (a code or a password).
        /// </summary>
        public static string Resolve(string command, string screens) => Regex.Replace(command, @"\{(.+?)\}", match => match.Groups[1].Value == "sms"
            ? Texts.ToString().Split('\n').Last(line => line.StartsWith("SMS to ") || line.StartsWith("Mail to ")).Trim().Split(' ').Last()
            : screens.Substring(screens.LastIndexOf("\n== ")).Split('\n').First(line => Regex.IsMatch(line, @"^ *\d+ ") && line.Contains(match.Groups[1].Value)).Trim().Split(' ')[0]);
    }

    /// <summary>
    /// The host's input: the commands one line each, each read once the screen before it has been
    /// printed, running the actions among them as they come.
    /// </summary>
    sealed class Steps : TextReader
    {
        readonly Queue<object> _steps;
        readonly StringWriter _screen;

        public Steps(IEnumerable<object> steps, StringWriter screen)
        {
            _steps = new Queue<object>(steps);
            _screen = screen;
        }

        public override string ReadLine()
        {
            while (_steps.Count > 0 && _steps.Peek() is Action)
                ((Action)_steps.Dequeue())();
            return _steps.Count > 0 ? Phone.Resolve((string)_steps.Dequeue(), _screen.ToString()) : null;
        }
    }
}
