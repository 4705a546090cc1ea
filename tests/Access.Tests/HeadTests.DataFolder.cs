using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xunit;

namespace Access.Tests
{
    /// <summary>Where the app keeps its files: inside its data folder, as on a device, not in the working directory.</summary>
    public class HeadDataFolderTests
    {
        /// <summary>The app started in this process keeps its data beside the tests, not in the user's own data folder.</summary>
        [ModuleInitializer]
        internal static void TestsDataFolder() => Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(AppContext.BaseDirectory, "data"));

        [Fact]
        public async Task The_app_writes_its_preferences_inside_its_data_folder()
        {
            var phone = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "phone-" + Guid.NewGuid().ToString("N"))).FullName;
            var work = Directory.CreateDirectory(Path.Combine(phone, "work")).FullName;
            var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = work,
                Environment = { ["HOME"] = phone, ["XDG_DATA_HOME"] = Path.Combine(phone, "data") },
            };
            var preferences = Path.Combine(phone, "data", "com.cyrodor.access", "shared_prefs", "com.cyrodor.access.security.xml");
            using (var host = Process.Start(info))
            {
                var timeout = Task.Delay(TimeSpan.FromSeconds(90));
                while (!File.Exists(preferences) && !host.HasExited && !timeout.IsCompleted) await Task.Delay(200);
                host.StandardInput.WriteLine("quit");
                if (!host.WaitForExit(10000)) host.Kill();
            }
            var written = File.Exists(preferences);
            var left = Directory.GetFileSystemEntries(work);
            Directory.Delete(phone, true);

            Assert.True(written);
            Assert.Empty(left);
        }
    }
}
