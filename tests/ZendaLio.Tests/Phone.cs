using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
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
            var url = _server.Urls.Single() + "/";
            foreach (var setting in new[] { "TABAPIURL", "LOCKERAPIURL", "ANALYTICSAPIURL" })
                System.Environment.SetEnvironmentVariable("ZENDALIO_" + setting, url);
        }

        /// <summary>
        /// Starts the app and, once its start has settled (an empty line shows the screen again),
        /// gives the host the commands, then quit; returns the screens printed from there on, the
        /// first one before any command.
        /// </summary>
        public string[] Run(params string[] commands) => RunFrom(null, commands);

        /// <summary>
        /// Runs the app as Run does, started from a tapped notification with the link pushUrl.
        /// </summary>
        public string[] RunFrom(string pushUrl, params string[] commands)
        {
            System.Environment.SetEnvironmentVariable("XAMARIN_ESSENTIALS_DATA", Directory.CreateTempSubdirectory().FullName);
            var screen = new StringWriter();
            var ran = new TaskCompletionSource();
            MainThread.Add(() =>
            {
                try
                {
                    new Screen(new StringReader(string.Join("\n", commands.Prepend("").Append("quit"))), screen).Run(Program.Start, pushUrl);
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

        public void Dispose() => _server.DisposeAsync().AsTask().GetAwaiter().GetResult();
    }
}
