/*
 * Retries stored crash reports by sending each saved record through the platform crash reporter
 * and deleting it locally only after a successful send.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace com.cyrodor.Access.BL.Managers
{
	public class CrashManager : GenericManager<Access.Models.Crash>
	{
		private const string TAG = "com.cyrodor.Access.BL.Managers";

		public CrashManager() : base()
		{
		}

		public async Task Resend()
		{
			try
			{
				Cyteno.Core.Services.Log.Debug(TAG, "Resend ()");
				var crashs = await this.GetAllAsync(); // Can't use current acct because login not complete yet
				if (crashs != null && crashs.Count > 0)
				{
					for (int i = 0, max = crashs.Count; i < max; i++)
					{
						var crash = crashs[i];
						Cyteno.Core.Services.Log.Debug(TAG, "Start resend: uri " + crash.UserName + " json " + crash.Json);
						// A failed send keeps the record, so a later Resend call retries it.
						if (await Platform.CrashReporter.Send(crash.ID, crash.UserName, crash.Json))
							await this.DeleteAsync(crash.ID);
						Cyteno.Core.Services.Log.Debug(TAG, "Resend Crash successful");
					}
				}

			}
			catch (Exception e)
			{
				// Any exception ends the loop, leaving unsent records stored.
				Cyteno.Core.Services.Log.Error(TAG, "Can't send crash report with Exception: " + e.Message);
				// do nothing, it just won't send ...
			}
		}

		public async Task Test()
		{
			// Selects only the third stored crash; with fewer than three records, nothing is
			// deleted.
			var crashes = (await this.GetAllAsync()).Skip(2).Take(1).ToList();
			await this.DeleteAllAsync(crash => crashes.Any(c => c.ID == crash.ID));
		}
	}
}
