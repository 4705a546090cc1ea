using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.UI.Utils;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The members of the credential list that AccountCredentialPage.cs uses and does not declare:
    /// the user and the list, and the repository its credentials are read from (the device's
    /// store, or the server) and their default flag written to.
    /// </summary>
    public partial class AccountCredentialPage
    {
        private User iUser;
        private AccountCredentialList iListCredentials;
        private readonly CredentialsManager iManager = new CredentialsManager();

        /// <summary>
        /// Whose credentials are read: the user's own.
        /// </summary>
        public enum Usecases
        {
            AsUser
        }

        /// <summary>
        /// Which credentials are read: those of the organisation's server (all the user holds).
        /// </summary>
        public enum Domain
        {
            CYRODOR
        }

        /// <summary>
        /// A bound collection that can be emptied before the list shows another.
        /// </summary>
        public interface IClearObservableCollection<T>
        {
            void clear();
        }

        private class CredentialsManager
        {
            public CredentialsRepository credentialsRepository { get; } = new CredentialsRepository();
        }

        /// <summary>
        /// The user's credentials (BuildingAccessManager): read from the device's store or from
        /// the server, grouped by building system; a changed credential is stored again.
        /// </summary>
        private class CredentialsRepository
        {
            public CredentialsQuery orLocal(bool useLocal)
            {
                return new CredentialsQuery(useLocal);
            }

            public Task<BuildingAccess> setCredential(BuildingAccess credential)
            {
                return global::Platform.ManagerRegistry.BuildingAccesses.Set(credential);
            }
        }

        private class CredentialsQuery
        {
            private readonly bool iUseLocal;

            public CredentialsQuery(bool useLocal)
            {
                iUseLocal = useLocal;
            }

            /// <summary>
            /// Reads the user's credentials and groups them by building system (one group per
            /// card system's building system, named after the card system).
            /// </summary>
            public CredentialsLoad andMapItemsAsync(User user, Usecases usecase, Domain domain, CancellationToken cancellationToken = default)
            {
                return new CredentialsLoad(load(user, cancellationToken));
            }

            private async Task<ObservableCollection<Grouping<long, BuildingAccess>>> load(User user, CancellationToken cancellationToken)
            {
                var manager = global::Platform.ManagerRegistry.BuildingAccesses;
                IList<BuildingAccess> credentials = iUseLocal
                    ? await manager.ListByParentAsync(user.ID)
                    : await manager.SyncByUser(true, user, cancellationToken, true);
                var groups = (credentials ?? new List<BuildingAccess>())
                    .Where(ba => ba.CardSystem != null)
                    .GroupBy(ba => ba.CardSystem.BuildingSystemID)
                    .Select(group => new Grouping<long, BuildingAccess>(group.Key, group)
                    {
                        LongName = group.First().CardSystem.DisplayName
                    });
                return new ObservableCollection<Grouping<long, BuildingAccess>>(groups);
            }
        }

        /// <summary>
        /// A running read: the continuation gets its result on the UI thread; an error is shown
        /// in an alert.
        /// </summary>
        private class CredentialsLoad
        {
            private readonly Task<ObservableCollection<Grouping<long, BuildingAccess>>> iTask;
            private Action<ObservableCollection<Grouping<long, BuildingAccess>>> iContinuation;

            public CredentialsLoad(Task<ObservableCollection<Grouping<long, BuildingAccess>>> task)
            {
                iTask = task;
            }

            public CredentialsLoad continueOnUiThread(Action<ObservableCollection<Grouping<long, BuildingAccess>>> continuation)
            {
                iContinuation = continuation;
                return this;
            }

            public async Task onErrorShowAlert()
            {
                try
                {
                    var result = await iTask;
                    await Device.InvokeOnMainThreadAsync(() => iContinuation?.Invoke(result));
                }
                catch (Exception e)
                {
                    await Loading.AlertAsync(e.Message, TranslationData.ERROR);
                }
            }
        }
    }
}
