/*
 * Groups cell view models under a header title for a grouped list, and keeps the sequence passed
 * to the constructor in GroupData.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using com.cyrodor.Access.ViewModels;
using Xamarin.Forms.Internals;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public class SensorInformation : ObservableCollection<CellViewModel>
    {
        /// <summary>
        /// Leaves GroupData null and HeaderTitle unset, so readers of them must handle that case.
        /// </summary>
        public SensorInformation() : base() { }
        public SensorInformation(IEnumerable<CellViewModel> items) : base(items) {
            GroupData = items;
        }
        public SensorInformation( List<CellViewModel> items ) : base( items )
        {
            GroupData = items;
        }

        public string HeaderTitle { get; set; }

        public IEnumerable GroupData { get; set; }
    }
}
