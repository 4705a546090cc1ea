using System;
using Models = com.cyrodor.Access.Models;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    /// <summary>
    /// A ListView that exposes a callback for a check tap on one building access entry.
    /// </summary>
    public class AccountCredentialList : ListView
    {
        public Action<Models.BuildingAccess> TappedOnCheck { get; set; }
    }
}
