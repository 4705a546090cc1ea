/*
 * Holds the session rows for either the signed-in account or a company account and fills them page
 * by page through one SessionViewPaging instance. A refresh clears Sessions and resets the pager's
 * count before fetching, while doLoadMoreItem appends the next page only when the pager allows it.
 * The account and company fetches filter records differently, sort each batch by last use and wrap
 * each record in a SessionCellViewModel. Terminating a session calls the device-info manager and,
 * on success, removes the row by its DeviceKey.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.ViewModels.ViewerPaging;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using DeviceInfo = com.cyrodor.Access.Models.DeviceInfo;

namespace com.cyrodor.Access.ViewModels
{
	public class SessionViewModel : BaseViewModel
	{
		#region Constant

		private const string TAG = "SessionViewModel";

		#endregion Constant
		#region Variables
		private bool isLoadingMore;

		public bool IsLoadingMore
		{
			get { return isLoadingMore; }
			set
			{
				isLoadingMore = value;
				NotifyPropertyChanged("IsLoadingMore");
			}
		}
		/// <summary>
		/// The account and company fetches share this pager, and its fetched-item count is cleared
		/// together with Sessions on every refresh.
		/// </summary>
		private SessionViewPaging sessionViewPaging = new SessionViewPaging();
		#endregion Variables

		#region Properties

		private string userName = string.Empty;

		public string UserName
		{
			get { return userName; }
			set
			{
				userName = value;
				NotifyPropertyChanged("UserName");
			}
		}


		private ObservableCollection<SessionCellViewModel> sessions = new ObservableCollection<SessionCellViewModel>();

		public ObservableCollection<SessionCellViewModel> Sessions
		{
			get { return sessions; }
			set
			{
				sessions = value;
				NotifyPropertyChanged("Sessions");
			}
		}
		#endregion Properties

		#region Constructors

		public SessionViewModel()
		{
		}

		public async Task RefreshByAccount(CancellationToken cancellationToken = default(CancellationToken))
		{
			// When offline, nothing is cleared or fetched: the existing rows stay and only a
			// warning toast is shown.
			var isOffline = await global::Platform.ManagerRegistry.CheckRunOffline(cancellationToken);
			if (!isOffline)
			{
				await FetchByAccount(true, cancellationToken);
			}
			else
			{
				await Toast.Warning(TranslationData.WARNING, TranslationData.ERROR_CONNECTION_FAIL);
			}
		}
		

		/// <summary>
		/// accountId and companyId are used only for company paging. If isFetchByAccount is false
		/// and both keep their -1 defaults, FetchByCompany logs a warning and adds nothing.
		/// </summary>
		public async Task doLoadMoreItem( bool isFetchByAccount = true, long accountId = -1L,
			long companyId = -1L)
		{
			// This returns before IsLoadingMore is set, so the loading flag never toggles when the
			// pager reports no more items.
			if (!sessionViewPaging.isCanLoadMore()) return;
			
			IsLoadingMore = true;

			try
			{
				if (isFetchByAccount)
				{
					await FetchByAccount();
				}
				else
				{
					await FetchByCompany(accountId,companyId);
				}
			}
			finally
			{
				// This is reset in a finally block, so it also clears when the fetch throws.
				IsLoadingMore = false;
			}
		}

		
		private async Task FetchByAccount(bool isClearItems =false, CancellationToken  cancellationToken = default(CancellationToken))
		{
			// Clearing happens before the await, so the list stays empty while the first page
			// loads.
			if (isClearItems)
			{
				Sessions.Clear();
				sessionViewPaging.clearCountItemsFetched();
			}
			
			var devices = await sessionViewPaging.getDeviceSessionsByAccount(cancellationToken);

			// Only records with Status "I" are kept. The sort applies to this batch alone: rows
			// already in Sessions are not re-sorted, so the order across pages depends on the
			// batches the pager returns.
			var items =
				from item in devices
				where string.Equals(item.Status, "I")
				orderby item.LastUsedDateTime descending
				select item;

			var data = items.Select((DeviceInfo info) => new SessionCellViewModel(info)).ToList();
			foreach (var item in data)
			{
				Sessions.Add(item);
			}
		}

		public async Task TerminalSession(SessionCellViewModel cellView, CancellationToken cancellationToken = default(CancellationToken))
		{
			var runOffLine = await global::Platform.ManagerRegistry.CheckRunOffline(cancellationToken);
			if (!runOffLine)
			{
				try
				{
					// The termination task runs behind a loading text. A false result and a thrown
					// exception both end in the same failure toast.
					if (await LoadingRunner.RunWithLoadingText(global::Platform.ManagerRegistry.DeviceInfos.TerminateSession(cellView.DeviceKey), TranslationData.SESSION_REMOVING))
					{

						((SessionViewModel)CurrentPage.BindingContext).RemoveSession(cellView.DeviceKey);
						await Toast.Success(TranslationData.SUCCESS, TranslationData.SESSION_TERMINATE_SESSION_SUCCESSFUL);
					}
					else
					{
						await Toast.Error(413, TranslationData.ERROR, TranslationData.SESSION_TERMINATE_SESSION_FAILED);
					}
				}
				catch (System.Exception e)
				{
					await Toast.Error(413, TranslationData.ERROR, TranslationData.SESSION_TERMINATE_SESSION_FAILED);
					Log.Exception(TAG, "TerminateSessionCommand() - Exception:", e);
				}
			}
			else
			{
				await Toast.Error(414, TranslationData.ERROR, TranslationData.SESSION_TERMINATE_SESSION_INTERNET_ERROR);
			}
		}

		/// <summary>
		/// The method returns early when the list is empty. If no row has the key, FirstOrDefault
		/// yields null and Remove leaves the list unchanged.
		/// </summary>
		public void RemoveSession(long deviceKey)
		{
			if (Sessions == null || Sessions.Any() != true)
				return;

			var item = Sessions.FirstOrDefault(deviceInfo => deviceInfo.DeviceKey == deviceKey);

			Sessions.Remove(item);
		}

		#endregion Constructors

		#region Company Sesison

		public async Task RefreshCompanySession(long accountId, long companyKey, CancellationToken cancellationToken = default(CancellationToken))
		{
			Sessions.Clear();
			sessionViewPaging.clearCountItemsFetched();
			await FetchByCompany(accountId, companyKey, cancellationToken);
		}

		private async Task FetchByCompany(long accountId, long companyId, CancellationToken cancellationToken = default(CancellationToken))
		{
			// Negative ids, including the -1 defaults, are rejected with a warning before any
			// fetch.
			if (accountId < 0 || companyId < 0)
			{
				Log.Warning(TAG, $"FetchByCompany() - Invalid accountID or companyID");
				return;
			}
			var devices = await sessionViewPaging.getDeviceSessionsByCompany(accountId, companyId, true, cancellationToken);

			// Unlike the account fetch, this keeps every status except "O" and drops rows whose
			// app package is an admin app.
			var items =
				from item in devices
				where !string.Equals(item.Status, "O") && !item.GetAppPackage().IsAdminOrPelririoAdminApp() 
				orderby item.LastUsedDateTime descending
				select item;

			var data = items.Select((DeviceInfo info) => new SessionCellViewModel(info)).ToList();
			foreach (var item in data)
			{
				Sessions.Add(item);
			}
			
		}

		/// <summary>
		/// Unlike TerminalSession, this does not check whether the app is offline first, and it
		/// removes the row from this instance directly.
		/// </summary>
		public async Task TerminalCompanySession(long accountId, SessionCellViewModel cellView, CancellationToken cancellationToken = default(CancellationToken))
		{
			try
			{
				if (await LoadingRunner.RunWithLoadingText(global::Platform.ManagerRegistry.DeviceInfos.TerminateSessionByAccount(accountId, cellView.DeviceKey), TranslationData.SESSION_REMOVING))
				{
					RemoveSession(cellView.DeviceKey);
					await Toast.Success(TranslationData.SUCCESS, TranslationData.SESSION_TERMINATE_SESSION_SUCCESSFUL);
				}
				else
				{
					await Toast.Error(413, TranslationData.ERROR, TranslationData.SESSION_TERMINATE_SESSION_FAILED);
				}
			}
			catch (System.Exception e)
			{
				await Toast.Error(413, TranslationData.ERROR, TranslationData.SESSION_TERMINATE_SESSION_FAILED);
				Log.Exception(TAG, "TerminateSessionCommand() - Exception:", e);
			}
		}

		#endregion Sessions
	}

}
