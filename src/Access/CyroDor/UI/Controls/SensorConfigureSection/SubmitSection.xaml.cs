/*
 * A content view holding a submit command and an enable flag. Each setter stores the value and
 * then raises a change notification by name, so bindings in the view's markup pick up the new
 * value.
 */
namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    using System.Windows.Input;
    using Xamarin.Forms;

    public partial class SubmitSection : ContentView
    {
        private ICommand submitCommand;

        /// <summary>
        /// Starts true, so the action stays enabled until a caller turns it off.
        /// </summary>
        private bool isEnableAction = true;

        public SubmitSection()
        {
            this.InitializeComponent();
        }

        public ICommand SubmitCommand
        {
            get => this.submitCommand;

            set
            {
                this.submitCommand = value;
                OnPropertyChanged("SubmitCommand");
            }
        }

        public bool IsEnableAction
        {
            get => this.isEnableAction;

            set
            {
                this.isEnableAction = value;
                OnPropertyChanged("IsEnableAction");
            }
        }
    }
}
