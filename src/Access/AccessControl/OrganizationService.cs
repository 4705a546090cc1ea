/*
 * Adapts a callback-based organization API into Tasks and callbacks for accepting invitations,
 * loading companies, requesting a two-factor one-time code and receiving downloaded organization
 * images. Every response is parsed from JSON, and a parse error reaches the listener together with
 * a default result. getOrganizations also stores the parsed organizations in a field that each
 * load replaces. Image downloads use the API's single Callback property, so a later registration
 * replaces the earlier handler.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Access.Sdk;
using V = com.cyrodor.Access.Models.Company;

namespace AccessControl
{
    internal class OrganizationService : CancellableSessionBase, IOrganizationService, ISessionService
    {
        private static OrganizationService instanceInstance;

        private readonly App.Logging.OrganizationService API = App.Logging.OrganizationService.GetInstance();
        private IList<Organization> organizations = new List<Organization>();

        public static IOrganizationService instance()
        {
            return instanceInstance ?? (instanceInstance = new OrganizationService());
        }
        public Task<bool> acceptInvitation(string accountId, string organizationId, bool inviteAccepted)
        {
            return ErrorCodeMapper.asAsync<bool>(listener =>
                API.UpdateCompany(accountId, organizationId, inviteAccepted, dataEncrypted =>
                {
                    // A parse error completes the Task with false and the error; otherwise the
                    // parsed bool is the result.
                    var (accepted, error) = JsonParser.parseData<bool>(dataEncrypted);

                    if (error != null)
                    {
                        listener(false, error);
                        return;
                    }
                    listener?.Invoke(accepted, null);
                }));
        }

        public void registerDownloadImageEvent(Action<long, string> onDownloaded)
        {
            API.Callback = (dataEncrypted =>
            {
                var (result, err) = JsonParser.parseData<Organization>(dataEncrypted);
                if (err != null)
                    return;
                // Only a non-empty image is forwarded, with the organization's Id converted by
                // ToLong.
                if (!result.Image.IsNullOrEmpty()) // handle base64 null
                    onDownloaded(result.Id.ToLong(), result.Image);
            });
        }

        public Task<IList<V>> getOrganizations(string accountId)
        {
            return ErrorCodeMapper.asAsync<IList<V>>(listener =>
            {
                API.LoadCompanies(accountId, dataEncrypted =>
                {
                    var (orgs, err) = JsonParser.parseData<List<Organization>>(dataEncrypted);
                    // The cache is replaced on every load and becomes an empty list whenever
                    // parsing yields null, including on error.
                    this.organizations = orgs ?? new List<Organization>();

                    // When orgs is null, mapped is null too and the listener gets null alongside
                    // the error.
                    IList<V> mapped = orgs?.Select(it => it.transformCompany())?.ToList();

                    listener(mapped, err);
                }, false);
            });
        }

        public Task<bool> requestOtpFor2FA(long accountId, IList<long> organizationIds)
        {
            return ErrorCodeMapper.asAsync<bool>(listener =>
            {
                // The one-time code request goes through SyncReaders with the account and
                // organization ids; its parsed bool becomes the Task result.
                API.SyncReaders(accountId, organizationIds, dataEncrypted =>
                {
                    var (data, err) = JsonParser.parseData<bool>(dataEncrypted);
                    if (err != null)
                    {
                        listener(false, err);
                        return;
                    }
                    listener?.Invoke(data, null);
                });
            });
        }
    }
}
