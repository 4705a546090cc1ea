/*
 * Shares log files and plain text through the Xamarin.Essentials share sheet. The three log
 * methods differ only in which Log path getter supplies the folder. Each passes that folder, the
 * file name and the subject to PerformShareRequestAsync, which builds the full path and awaits the
 * share request.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Droid.Services
{
	public class ShareAppServiceDroid : AppServiceDroid
	{
		#region Share Methods
		private async Task PerformShareRequestAsync(string logFileName, string title, string path)
        {    
            // The file name is appended to the folder, so under Path.Combine rules a rooted
            // logFileName would replace the folder entirely.
            var fulllogPath = System.IO.Path.Combine(path, logFileName);
            await Xamarin.Essentials.Share.RequestAsync(new ShareFileRequest
            {
                Title = title,
                File = new ShareFile(fulllogPath)
            });
        }

		public override async Task ShareLog(string logFileName, string subject)
		{		

			string log_path = Log.GetLogPath();
			await PerformShareRequestAsync (logFileName, subject, log_path);
		}

		public override async Task ShareSupportLog(string logFileName, string subject)
		{

            string log_path = Log.GetSupportLogPath();
            await PerformShareRequestAsync(logFileName, subject, log_path);
        }

		public override async Task ShareAdvancedTestingLog(string logFileName, string subject)
		{            
            string log_path = Log.GetAdvancedTestingLogPath();
            await PerformShareRequestAsync(logFileName, subject, log_path);
        }

        public override async Task ShareMessage(string message, string subject = "")
        {
            await Xamarin.Essentials.Share.RequestAsync(new ShareTextRequest(message, subject));
        }
        #endregion
    }
}
