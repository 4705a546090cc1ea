/*
 * Circular checkbox that carries an integer key and reports each change of its checked state by
 * executing a bound command, with itself as the parameter. The constructor fixes its look and
 * size, and OnPropertyChanged watches for the checked-state property and fires the command, so one
 * handler shared by many boxes can read Key to tell which one changed.
 */
using System.Windows.Input;
using Xamarin.Forms;

using IntelliAbb.Xamarin.Controls;
using System.Runtime.CompilerServices;

namespace com.cyrodor.Access.CyroDor.UI.Controls {
    public class CustomCheckBox: Checkbox {

        /// <summary>
        /// The key is -1 until one is bound or set.
        /// </summary>
        public static readonly BindableProperty KeyProperty =
            BindableProperty.Create("Key", typeof(int), typeof(CustomCheckBox),defaultValue: -1,defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CheckChangedProperty =
              BindableProperty.Create("CheckChanged", typeof(ICommand), typeof(CustomCheckBox), default(ICommand), defaultBindingMode: BindingMode.TwoWay);

        public int Key {
            get { return (int)GetValue(KeyProperty); }
            set { SetValue(KeyProperty, value); }
        }


        public ICommand CheckChanged {
            get { return (ICommand)GetValue(CheckChangedProperty); }
            set { SetValue(CheckChangedProperty, value); }
        }
        

        public CustomCheckBox() {
            this.Shape = Shape.Circle;
            this.CheckColor = Xamarin.Forms.Color.White;
            this.FillColor = Color.BlueText;
            this.OutlineColor = Color.BlueText;
            this.OutlineWidth = 2;
            this.WidthRequest = 25;
            this.HeightRequest = 25;
            this.MinimumHeightRequest = 25;
            this.MinimumWidthRequest = 25;
        }

        /// <summary>
        /// Runs for every property change. The base call comes first, and the command runs only for
        /// the checked-state property and only when a command is bound; a null command is skipped.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            base.OnPropertyChanged(propertyName);
            if(string.Equals(propertyName, IsCheckedProperty.PropertyName)) {
                CheckChanged?.Execute(this);
            }
        }

    }
}
