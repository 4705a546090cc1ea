/*
 * Defines a general bindable cell: title and text, editability with a placeholder, a select
 * command, and an optional switch with its toggle state and layout values. Most backing fields are
 * protected, so subclasses can set them directly without raising a notification. The public
 * setters always notify, even when the value is unchanged.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Utils;
using Cyteno.Core.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Cyteno.Core.Extensions;
using Cyteno.Core;
using Cyteno.Core.Utils;

namespace com.cyrodor.Access.ViewModels
{
    public class CellViewModel : BaseViewModel
    {
        protected string title;
        protected string text;
        protected bool isEditable;
        protected string placeholder;
        private System.Windows.Input.ICommand valueSelectCommand;

        protected bool isShowSwitch;
        /// <summary>
        /// Default height of 25 until a subclass or binding changes it.
        /// </summary>
        protected double cellHeight = 25;
        /// <summary>
        /// Private, unlike the other backing fields, so subclasses can change it only through
        /// TitleWithRatio, which always notifies.
        /// </summary>
        private double titleWithRatio = 0.5;
        /// <summary>
        /// Starts as true, so a cell that shows its switch shows it toggled unless set otherwise.
        /// </summary>
        protected bool isToggled = true;
        public CellViewModel()
        {
        }
        public string Title
        {
            get => title;
            set
            {
                title = value;
                NotifyPropertyChanged("Title");
            }
        }

        public string Text
        {
            get => text;
            set
            {
                text = value;
                NotifyPropertyChanged("Text");
            }
        }

        public double CellHeight
        {
            get => cellHeight;
            set
            {
                cellHeight = value;
                NotifyPropertyChanged("CellHeight");
            }
        }

        public bool IsEditable
        {
            get => isEditable;
            set
            {
                isEditable = value;
                NotifyPropertyChanged("IsEditable");
            }
        }

        public string Placeholder
        {
            get => placeholder;
            set
            {
                placeholder = value;
                NotifyPropertyChanged("Placeholder");
            }
        }

        /// <summary>
        /// Null unless assigned; this view model only stores and announces the command and never
        /// runs it.
        /// </summary>
        public System.Windows.Input.ICommand ValueSelectCommand
        {
            get => valueSelectCommand;
            set
            {
                valueSelectCommand = value;
                NotifyPropertyChanged("ValueSelectCommand");
            }
        }


        public double TitleWithRatio
        {
            get => titleWithRatio;
            set
            {
                titleWithRatio = value;
                NotifyPropertyChanged("TitleWithRatio");
            }
        }

        public bool IsShowSwitch
        {
            get => isShowSwitch;
            set
            {
                isShowSwitch = value;
                NotifyPropertyChanged("IsShowSwitch"); ;
            }
        }
        public bool IsToggled
        {
            get => isToggled;
            set
            {
                isToggled = value;
                NotifyPropertyChanged("IsToggled"); ;
            }
        }
    }
}
