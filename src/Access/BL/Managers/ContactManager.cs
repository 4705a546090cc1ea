using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    public class ContactManager : CompanyGenericManager<Contact>
    {
        /// <summary>
        /// Fetch the information of a given contact ID from the API.
        /// </summary>
        /// <param name="user">The current user</param>
        /// <param name="id">The requested contact ID</param>
        /// <returns>A contact with the requested fields.</returns>
        public async Task<Contact> Fetch(User user, long id)
        {
            if (user == null)
            {
                // Passing true to GetActiveUser here differs from the card-type manager's call.
                user = GetActiveUser(true);
            }

            // Invoke Contact Fetch
            Contact contact = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetEventStore().Get(user.AccountID, user.ID, id);

            return contact;
        }
        
        // Fetch all Contact information from all Buildings.
        public async Task<IList<Contact>> Fetch(User user = null, CancellationToken cancellationToken = default)
        {
            if (user == null)
            {
                user = GetActiveUser(true);
            }

            // Invoke Contact Fetch
            return await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetEventStore().ListByCompany(user.AccountID, user.ID, user.CompanyID, cancellationToken);
        }

        // Fetch all Contact information from all Buildings.
        public async Task<IList<Contact>> FetchAdmin(User user = null, CancellationToken cancellationToken = default)
        {
            if (user == null)
            {
                user = GetActiveUser(true);
            }

            // Invoke Contact Fetch
            IList<Contact> IList = await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetEventStore().ListAdminByCompany(user.AccountID, user.ID, user.CompanyID, cancellationToken);

            return IList;
        }

        public async Task<Contact> Retreive(User user)
        {
            Company company = user.Company;
            if(company != null)
            {
                long id = company.PrimaryContactID;
                // The local store is checked first; the server is asked only on a miss.
                Contact contact = ManagerRegistry.Contacts.Get(id);

                if(contact == null)
                {
                    contact = await Fetch(user, id);
                    if(contact != null)
                    {
                        // Only contacts that were fetched are saved; one that was already local is
                        // not rewritten.
                        await Stores.SetAsync(contact);
                    }
                }

                return contact;
            }
            // Null when the user has no company.
            return null;
        }

        /// <summary>
        /// Deletes the contact only when no stored building system or company still names it;
        /// returns whether it was deleted.
        /// </summary>
        public bool CheckDelete(long id)
        {
            IList<BuildingSystem> systems = ManagerRegistry.BuildingSystems.GetAll(arg => arg.PrimaryContactID == id || arg.SecondaryContactID == id);
            IList<Company> companies = ManagerRegistry.Companies.GetAll(arg => arg.PrimaryContactID == id);
            if ((systems == null || systems.Count == 0) && (companies == null || companies.Count == 0))
            {
                Delete(id);
                return true;
            }
            return false;
        }

        // Get a list of contact from server update local store.
        public async Task<IList<Contact>> SyncAll(User user = null, CancellationToken cancellationToken = default)
        {
            if (user == null)
            {
                user = GetActiveUser(true);
            }

            // With no real company there is nothing to sync against, and null is returned rather
            // than an empty list.
            if (user.CompanyID <= 0)
            {
                return null;
            }

            IList<Contact> contacts = await Fetch(user, cancellationToken);

            // The server list is reconciled with the local contacts held under the user's company.
            IList<Contact> IList = (await SyncAll(user.CompanyID, contacts)).Models;

            return IList;
        }

        /// <summary>
        /// The shared contact manager (the registry's), as the sensor contact section reads it.
        /// </summary>
        public static ContactManager Current => ManagerRegistry.Contacts;
    }
}
