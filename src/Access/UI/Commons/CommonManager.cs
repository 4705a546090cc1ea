/*
 * Creates each of four helper objects lazily and caches it, so every read after the first returns
 * the same instance. Each property fills its private backing field on first access with the
 * null-coalescing pattern.
 */
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Commons.ActionBar;
using com.cyrodor.Access.UI.Commons.CompanyCell;
using com.cyrodor.Access.UI.Commons.CompanyPage;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Commons
{
    public class CommonManager : ICommonManager
    {
        /// <summary>
        /// Null until CompanyCellAction is first read.
        /// </summary>
        private ICompanyCellAction iCompanyCellAction;

        public ICompanyCellAction CompanyCellAction
        {
            get
            {
                // Builds the instance only while the field is null, then returns the cached one.
                return iCompanyCellAction ?? (iCompanyCellAction = new CompanyCellAction());
            }
        }

        private ICompanyPageAction iCompanyPageAction;

        public ICompanyPageAction CompanyPageAction
        {
            get
            {
                return iCompanyPageAction ?? (iCompanyPageAction = new CompanyPageAction());
            }
        }

        private IActionBarAction iActionbarAction;

        public IActionBarAction ActionbarAction
        {
            get
            {
                return iActionbarAction ?? (iActionbarAction = new ActionBarAction());
            }
        }

        /// <summary>
        /// Cache behind the CommonConstant property, typed as ICommonConstant.
        /// </summary>
        private ICommonConstant iCommonConstant;

        public ICommonConstant CommonConstant
        {
            get
            {
                return iCommonConstant ?? (iCommonConstant = new CommonConstant());
            }
        }

        /// <summary>
        /// Nothing is created here; all helpers wait until their property is read.
        /// </summary>
        public CommonManager()
        {
        }
    }
}
