using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
            System.Environment.SetEnvironmentVariable("ZENDALIO_REGISTERURL", url + "client/account/register");
            System.Environment.SetEnvironmentVariable("ZENDALIO_FORGOTPASSWORDURL", url + "client/account/forgotpassword");
            Console.SetOut(TextWriter.Synchronized(Texts));
        }

        /// <summary>
        /// What the server wrote to its console: the text messages and mails that it sends.
        /// </summary>
        public static StringWriter Texts { get; } = new StringWriter();

        /// <summary>
        /// Starts the app on a new phone and, once its start has settled (an empty line shows the
        /// screen again), gives the host the commands, then quit; returns the screens printed from
        /// there on, the first one before any command.
        /// </summary>
        public string[] Run(params string[] commands) => RunOn(Directory.CreateTempSubdirectory().FullName, commands);

        /// <summary>
        /// The same on the phone whose data is in the folder.
        /// </summary>
        public string[] RunOn(string data, params string[] commands)
        {
            System.Environment.SetEnvironmentVariable("XAMARIN_ESSENTIALS_DATA", data);
            var screen = new StringWriter();
            var ran = new TaskCompletionSource();
            MainThread.Add(() =>
            {
                try
                {
                    new Screen(new Commands(commands.Prepend("").Append("quit"), screen), screen).Run(Program.Start);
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

        /// <summary>
        /// "{text}" in a command stands for the number of the first item on the last screen whose
        /// line holds the text, and "{sms}" for the last word of the last text message or mail
        /// that the server sent (a code or a password).
        /// </summary>
        public static string Resolve(string command, string screens) => Regex.Replace(command, @"\{(.+?)\}", match => match.Groups[1].Value == "sms"
            ? Texts.ToString().Split('\n').Last(line => line.StartsWith("SMS to ") || line.StartsWith("Mail to ")).Trim().Split(' ').Last()
            : screens.Substring(screens.LastIndexOf("\n== ")).Split('\n').First(line => Regex.IsMatch(line, @"^ *\d+ ") && line.Contains(match.Groups[1].Value)).Trim().Split(' ')[0]);

        /// <summary>
        /// The commands, each read once the screen before it has been printed.
        /// </summary>
        sealed class Commands : TextReader
        {
            readonly Queue<string> _commands;
            readonly StringWriter _screen;

            public Commands(IEnumerable<string> commands, StringWriter screen)
            {
                _commands = new Queue<string>(commands);
                _screen = screen;
            }

            public override string ReadLine() => _commands.Count == 0 ? null : Resolve(_commands.Dequeue(), _screen.ToString());
        }
    }
}
