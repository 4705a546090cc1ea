using System;
using System.Collections.Generic;
using com.cyrodor.Access.Models;
using AccessUtilities;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Shortcut that uses the default ChildStore for the model type.
    /// </summary>
    public class CompanyGenericManager<T> : CompanyGenericManager<T, ChildStore<T>>
    where T : CompanyIdentity
    {
        public CompanyGenericManager() : base() { }
    }

    /// <summary>
    /// Manager for models owned by a company, where the company ID serves as the store's parent
    /// key.
    /// </summary>
    public class CompanyGenericManager<TModel, TStore> : BaseParentGenericManager<TModel, TStore>
        where TModel : CompanyIdentity
        where TStore : ChildStore<TModel>, new()
    {
        protected CompanyGenericManager() : base() { }

        /// <summary>
        /// Delete all of a given Company Identity.
        /// </summary>
        /// <param name="companyID">Unique company identifier</param>
        public void DeleteByCompany(long companyID)
        {
            // Removes every stored model whose parent is this company.
            Stores.DeleteByParent(companyID);
        }

        /// <summary>
        /// Delete asyncronously all of a given Company Identity.
        /// </summary>
        /// <param name="companyID">Unique company identifier</param>
        public System.Threading.Tasks.Task DeleteByCompanyAsync(long companyID)
        {
            return Stores.DeleteByParentAsync(companyID);
        }

        /// <summary>
        /// Lists all models associated to the given company
        /// </summary>
        /// <param name="companyID">Unique company identifier</param>
        /// <param name="condition">Select condition</param>
        public IList<TModel> ListByCompany(long companyID, Func<TModel, bool> condition = null)
        {
            // Each listed model passes through doAfterGet, the same as a single get does.
            return Stores.ListByParent(companyID, condition, (m) => doAfterGet(m));
        }

        /// <summary>
        /// Lists asynchronously all models associated to the given company
        /// </summary>
        /// <param name="companyID">Unique company identifier</param>
        /// <param name="condition">Select condition</param>
        public System.Threading.Tasks.Task<IList<TModel>> ListByCompanyAsync(long companyID, Func<TModel, bool> condition = null)
        {
            // A null condition is passed on unchanged to the store.
            return Stores.ListByParentAsync(companyID, condition, (m) => doAfterGet(m));
        }
    }
}
