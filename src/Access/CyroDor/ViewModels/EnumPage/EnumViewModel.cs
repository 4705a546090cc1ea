/*
 * Holds one selectable option row: a display name, a hint, an untyped value and checked and
 * enabled flags, each setter raising a change notification. The overridden NotifyPropertyChanged
 * passes every name to the base first, then derives CheckedColor from IsChecked, so binding
 * IsChecked alone is enough to drive the highlight.
 */
namespace com.cyrodor.Access.CyroDor.ViewModels.EnumPage
{
    using com.cyrodor.Access.ViewModels;
    using System.Runtime.CompilerServices;
    using Xamarin.Forms;

    /// <summary>
    /// Option row whose highlight colour follows IsChecked.
    /// </summary>
    public class EnumViewModel : CellViewModel
    {
        #region Fields
        private Color checkedColor = Color.WhiteSmoke;
        private bool isChecked;
        /// <summary>
        /// Rows start enabled unless a caller clears this.
        /// </summary>
        private bool isEnabled = true;
        private string enumName;
        private string hint;
        /// <summary>
        /// Any object or null is accepted; nothing here checks its type.
        /// </summary>
        private object enumValue;
        #endregion

        #region Constructors

        public EnumViewModel()
        {
        }

        #endregion

        #region Properties

        #region CheckedColor

        public Color CheckedColor
        {
            get => this.checkedColor;

            set
            {
                this.checkedColor = value;
                // This re-enters NotifyPropertyChanged with "CheckedColor", which matches no case,
                // so the colour update does not loop.
                this.NotifyPropertyChanged();
            }
        }
        #endregion

        #region IsChecked

        public bool IsChecked
        {
            get => this.isChecked;

            set
            {
                // There is no equality check, so assigning the same value still notifies and
                // reassigns CheckedColor.
                this.isChecked = value; this.NotifyPropertyChanged();
            }
        }
        #endregion

        #region IsEnabled

        public bool IsEnabled
        {
            get => this.isEnabled;

            set
            {
                this.isEnabled = value; this.NotifyPropertyChanged();

            }
        }
        #endregion

        #region EnumName

        public string EnumName
        {
            get => this.enumName;
            set
            {
                this.enumName = value;
                this.NotifyPropertyChanged();
            }
        }
        #endregion

        #region Hint

        public string Hint
        {
            get => this.hint;
            set
            {
                this.hint = value;
                this.NotifyPropertyChanged();
            }
        }
        #endregion

        #region EnumValue

        public object EnumValue
        {
            get => this.enumValue;
            set
            {
                this.enumValue = value;
                this.NotifyPropertyChanged();
            }
        }
        #endregion

        #endregion
        protected override void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The base runs before the switch, so listeners hear IsChecked change before
            // CheckedColor follows.
            base.NotifyPropertyChanged(propertyName);

            switch (propertyName)
            {
                // Checked rows use BlueText and unchecked ones go transparent, so the initial
                // WhiteSmoke shows only until IsChecked is first set.
                case nameof(this.IsChecked):
                    this.CheckedColor = this.IsChecked ? CyroDor.Color.BlueText : Color.Transparent;
                    break;
            }
        }
    }
}
