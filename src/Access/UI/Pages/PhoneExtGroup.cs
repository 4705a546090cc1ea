/*
 * Defines a phone-extension item whose icon is built from its value, an observable collection of
 * such items that carries a group name, and a loading-indicator factory that returns a white,
 * running activity indicator at 1.5 scale.
 */
using Draritia.Core.UI.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
   
    public class PhoneExt
    {
        public long Key { get; set; }
        public string Value { get; set; }
        public bool IsDefault { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Uppercases Value and shifts each character by 0x1F1A5, so A–Z land on the Unicode
        /// regional indicator symbols: "us" becomes "US", then U+1F1FA U+1F1F8, which renders as a
        /// flag. A null Value throws here.
        /// </summary>
        public string IconSource => string.Concat(Value.ToUpper().Select(x => char.ConvertFromUtf32(x + 0x1F1A5)));

        public override string ToString() => $"{{key: {Key}, value: {Value}, isDefault: {IsDefault}, ic: {IconSource}";

    }


    public class PhoneExtGroup : ObservableCollection<PhoneExt>
    {
        public string Name { get; private set; }
        public PhoneExtGroup(string name) => Name = name;
        public PhoneExtGroup(string name, IEnumerable<PhoneExt> source) : base(source) => Name = name;
    }

    internal class DefaultIndicatorFactory : ILoadingIndicatorFactory {
        public View GetIndicatorView() => new Draritia.Core.UI.Controls.ActivityIndicator {
            IsEnabled = true, IsVisible = true, IsRunning = true, Color = Color.White, Scale = 1.5
        };
    }
}
