/*
 * Supplies the company page's submit button, its color and auto-login switch. It also loads an
 * account's organizations as Company items, and the optional token cancels that load.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace com.cyrodor.Access.UI.Commons.CompanyPage
{
    public interface ICompanyPageAction
    {
        Xamarin.Forms.Color LoginCompanyButtonSubmitColor { get; }
        bool ShouldAutoLogin { get; }
        /// <summary>
        /// The handler returns a Task, so the button can await the submit work.
        /// </summary>
        Xamarin.Forms.View CreateButtonSubmit(Func<object, EventArgs, Task> submitClickTask);
        Task<IList<com.cyrodor.Access.Models.Company>> GetOrganizations(com.cyrodor.Access.Models.Account account, CancellationToken cancellationToken = default);
    }
}
