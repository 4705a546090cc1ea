using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Access.Tests
{
    /// <summary>An address the app opens, as the phone hands it on: host/ started on a device with no app data.</summary>
    public class HeadOpenUriTests
    {
        [Fact]
        public async Task The_guides_help_address_goes_to_another_app_as_a_view_intent()
        {
            var data = Path.Combine(Path.GetTempPath(), "phone-" + Guid.NewGuid().ToString("N"));
            var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                Environment = { ["XDG_DATA_HOME"] = data },
            };
            string opened = null;
            using (var host = Process.Start(info))
            {
                var timeout = Task.Delay(TimeSpan.FromSeconds(90));
                string line;
                while (opened == null && await Task.WhenAny(host.StandardOutput.ReadLineAsync(), timeout) is Task<string> read && (line = read.Result) != null)
                {
                    if (line == "[Help?]") host.StandardInput.WriteLine("tap Help?");
                    if (line.StartsWith("(opens ")) opened = line;
                }
                host.StandardInput.WriteLine("quit");
                if (!host.WaitForExit(10000)) host.Kill();
            }
            if (Directory.Exists(data)) Directory.Delete(data, true);

            Assert.StartsWith("(opens https://help.example/help-centre?version=", opened);
        }
    }
}
