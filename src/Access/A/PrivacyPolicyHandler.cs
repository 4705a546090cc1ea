/*
 * Asks the user to accept the privacy policy for each account and records the answer on the
 * locally stored users. Confirm shows a modal policy page, waits for its result, then either signs
 * the account out or saves the accepted version, and ConfirmAll runs it per account. AcceptAll
 * marks every local user as accepted without prompting. Both save paths load all users, edit them
 * in place and write the whole list back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages;
using FFImageLoading.Forms;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Plugin.SimpleAudioPlayer;
using Polly;
using Rg.Plugins.Popup.Services;
using Cyteno.Core;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace A
{
	public class PrivacyPolicyHandler
	{
		public async Task<bool> ConfirmAll()
		{
			PrivacyStatus privacyStatus = null;
			// Accounts are prompted one at a time, and the first refusal returns false and leaves
			// later accounts unasked.
			foreach (var account in com.cyrodor.Access.AccountManager.GetInstance().Accounts)
			{
				var result = await this.Confirm(account.Value);
				if (!result)
					return false;
			}

			return true;
		}

		[SuppressMessage("ReSharper.DPA", "DPA0007: Large number of DB records", MessageId = "type: System.Collections.Generic.Dictionary`2[System.Int64,com.cyrodor.Access.Models.Account]")]
		public async Task<bool> Confirm(Account account, CancellationToken cancellationToken = default(CancellationToken))
		{
			if (account == null)
				return false;

			var pg = com.cyrodor.Access.App.Instance;
			var page = new PrivacyPolicyPage(account);
			// The push is queued on the main thread and not awaited, so Confirm waits on the
			// page's result instead.
			com.cyrodor.Access.App.RunOnMain(async () =>
			{
				await pg.MainPage.Navigation.PushModalAsync(page, false);
			});

			// Waits until the page reports the user's choice; the modal is popped only after that,
			// from the root page.
			bool accepted = await page.Result;
			await pg.MainPage.Navigation.PopModalAsync();
			if (!accepted)
			{
				// A refusal signs out only this account, by its ID.
				await pg.SignOutAccount(account.ID);
			}
			else
			{
				var privacyStatus = new PrivacyStatus();
				privacyStatus.AcceptedPrivacyPolicy = true;
				// The saved version comes from the account itself, not from a caller's argument.
				privacyStatus.PrivacyVersion = account.PrivacyVersion;
				await this.SavePrivacyStatus(account, privacyStatus);
			}

			return accepted;
		}

		public async Task<bool> AcceptAll(string newVersion)
		{
			// No version means nothing changes. False is also returned when no local users exist.
			if (newVersion.IsNullOrEmpty())
				return false;


			IList<User> localUsers = global::Platform.ManagerRegistry.Users.GetAll();
			if (localUsers != null && localUsers.Count > 0)
			{
				foreach (var item in localUsers)
				{
					item.Account.AcceptedPrivacyPolicy = true;
					item.Account.PrivacyVersion = newVersion;
				}

				await global::Platform.ManagerRegistry.Users.Set(localUsers);
				return true;
			}

			return false;
		}

		private async Task<bool> SavePrivacyStatus(Account account, PrivacyStatus privacyStatus)
		{
			if (privacyStatus == null)
				return false;

			IList<User> localUsers = global::Platform.ManagerRegistry.Users.GetAll();
			if (localUsers != null && localUsers.Count > 0)
			{
				// Only users tied to this account change, but the full list is written back.
				foreach (var user in localUsers.Where(x => x.AccountID == account.ID))
				{
					user.Account.AcceptedPrivacyPolicy = privacyStatus.AcceptedPrivacyPolicy;
					user.Account.PrivacyVersion = privacyStatus.PrivacyVersion;
				}

				await global::Platform.ManagerRegistry.Users.Set(localUsers);
			}

			// Returns true even when no users are stored, because only a null status yields false.
			return true;
		}
	}
}
