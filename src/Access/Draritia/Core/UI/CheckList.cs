/*
 * Extends Property with four checklist property names and defines a TableView subclass that holds
 * title, subtitle, extra-text and selection arrays. Each array setter stores the array as given,
 * writes a debug log line and raises PropertyChanged under the matching CheckingListProperty name,
 * without comparing the old and new values. SelectingChanged edits a flag in place inside the
 * Selects array, so it raises no notice.
 */
using System;
using System.ComponentModel;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace Draritia.Core.UI
{
    public class CheckingListProperty: Property
    {
        public const string Title = "Title";
        public const string SubTitle = "SubTitle";
        public const string Other = "Other";
        public const string Selected = "Selected";
    }

    public class CheckList : TableView, INotifyPropertyChanged
    {
        #region Attribute

        private const string PELVARIA_CHECKLIST_TAG = "CheckList";
        private string[] iTitles;
        private string[] iSubTitles;
        private string[] iOther;
        private bool[] iSelects;
        #endregion
        #region Interface

        public string[] Titles { 
            get { 
                return iTitles; 
            } 
            set { 
                iTitles = value; 
                Log.Debug(PELVARIA_CHECKLIST_TAG, "set Title"); 
                this.OnPropertyChanged(CheckingListProperty.Title); ;
            } 
        }

        public string[] SubTitles { 
            get { 
                return iSubTitles; 
            }
            set
            {
                iSubTitles = value;
                Log.Debug(PELVARIA_CHECKLIST_TAG, "set SubTitle");
                this.OnPropertyChanged(CheckingListProperty.SubTitle); ;
            }
        }

        public string[] Others { 
            get { 
                return iOther; 
            } 
            set {
                iOther = value;
                Log.Debug(PELVARIA_CHECKLIST_TAG, "set Other");
                this.OnPropertyChanged(CheckingListProperty.Other); ;
            }
        }

        public bool[] Selects { 
            get { 
                return iSelects; 
            }
            set
            {
                iSelects = value;
                Log.Debug(PELVARIA_CHECKLIST_TAG, "set Selected");
                this.OnPropertyChanged(CheckingListProperty.Selected); ;
            }
        }


        /// <summary>
        /// Runs through the property setters, so constructing a list logs four lines and raises
        /// four PropertyChanged notices, in the order Titles, SubTitles, Others, Selects.
        /// </summary>
        public CheckList(string[] titles, string[] subTitles, string[] others, bool[] selects)
        {
            Titles = titles;
            SubTitles = subTitles;
            Others = others;
            Selects = selects;
     }

        public void SelectingChanged(bool val, int index) {
            // Writes straight into the stored array, which is the same array the caller passed in,
            // so the caller sees the change. index must lie within Selects, or the access throws
            // IndexOutOfRangeException, and a null Selects throws NullReferenceException.
            Selects[index] = val;
        }

        public CheckList SetOthers(string[] others)
        {
            Others = others;
            return this;
        }

        public CheckList SetSelects(bool[] selects)
        {
            Selects = selects;
            return this;
        }

        public CheckList SetSubTitles(string[] subTitles)
        {
            SubTitles = subTitles;
            return this;
        }


        public CheckList SetTitles(string[] titles)
        {
            Titles = titles;
            return this;
        }
        #endregion
    }
}
