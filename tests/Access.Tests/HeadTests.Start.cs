using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The start as the phone runs it: host/ on a device with no app data (a new data folder), its
    /// main looper running MainApplication, the launcher and the main activity.
    /// </summary>
    public class HeadStartTests
    {
        /// <summary>Runs the host until a screen shows the page after the splash, and returns the pages shown on the way.</summary>
        static async Task<List<string>> startUntil(string page)
        {
            var data = Path.Combine(Path.GetTempPath(), "phone-" + Guid.NewGuid().ToString("N"));
            var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                Environment = { ["XDG_DATA_HOME"] = data },
            };
            var pages = new List<string>();
            using (var host = Process.Start(info))
            {
                var timeout = Task.Delay(TimeSpan.FromSeconds(90));
                string line;
                while (!(pages.Contains("SplashScreen") && pages.LastOrDefault() == page) && await Task.WhenAny(host.StandardOutput.ReadLineAsync(), timeout) is Task<string> read && (line = read.Result) != null)
                    if (line.StartsWith("== ")) pages.Add(line.Substring(3).Split(':')[0]);
                host.StandardInput.WriteLine("quit");
                if (!host.WaitForExit(10000)) host.Kill();
            }
            if (Directory.Exists(data)) Directory.Delete(data, true);
            return pages;
        }

        [Fact]
        public async Task A_new_device_shows_the_splash_then_the_user_guide()
        {
            var pages = await startUntil("UserGuidePage");

            // The splash closes once its video fails; the guide may be pushed under it first, as
            // the splash's own close races its push.
            Assert.Contains("SplashScreen", pages);
            Assert.Equal("UserGuidePage", pages.Last());
        }
    }
}
