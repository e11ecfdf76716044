using System;
using System.IO;
using Android.OS;
using AndroidHost;
using Xunit;

namespace ZendaLio.Tests
{
    public class AppStartTests
    {
        [Fact]
        public void TheAppStartsOnTheWorkspacePageAsTheHostStartsIt()
        {
            Environment.SetEnvironmentVariable("XAMARIN_ESSENTIALS_DATA", Directory.CreateTempSubdirectory().FullName);
            Looper.PrepareMainLooper();
            var screen = new StringWriter();

            new Screen(new StringReader("quit\n"), screen).Run(Program.Start);

            var text = screen.ToString();
            Assert.Contains("== ZendaLio.Forms.Views.BuildLoadPage", text);
            Assert.Matches(@"\d+ entry  ", text);
            Assert.Matches(@"\d+ button \[", text);
        }
    }
}
