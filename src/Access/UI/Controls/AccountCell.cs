/*
 * Builds a list row for one account: company, user name and role labels bound to the row's binding
 * context, a tick image whose picture follows IsActive, and a credentials button at the right
 * edge. The constructor builds the whole view tree, so IsVisibleCredential and GetUserID work only
 * on a constructed cell. Taps on the row, on the credentials button and on the sign-out context
 * action are not handled here. They are forwarded through CellTapped, ShowCredentials and
 * DeleteEvent for the owning list to act on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Controls.Converters;
using com.cyrodor.Access.UI.Themes;
using Draritia.Core.UI.Cells;
using Draritia.Core.UI.Utils;
using Cyteno.Core;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class AccountCell : Draritia.Core.UI.Cells.ViewCell
    {
        /// <summary>
        /// Created in initialize; IsVisibleCredential reads and writes its IsVisible directly, so
        /// the property has no backing field of its own.
        /// </summary>
        private Xamarin.Forms.ImageButton iImgCrential;
        public EventHandler CellTapped { get; set; }
        public EventHandler DeleteEvent { get; set; }
        /// <summary>
        /// Hidden label bound to ID. GetUserID parses its text back, so the value is there only
        /// once a binding context with ID has been applied.
        /// </summary>
        Label iUserID
        {
            get;
            set;
        }
        public EventHandler ShowCredentials { get; set; }
        public bool IsVisibleCredential
        {
            get
            {
                return iImgCrential.IsVisible;
            }

            set
            {
                iImgCrential.IsVisible = value;
            }
        }

        
        public AccountCell()
        {
            this.initialize();
        }

        public long GetUserID()
        {
            return iUserID.Text.ToLong();
        }

        private void initialize()
        {
            Label account = Draritia.Core.UI.Utils.UI.Label("account.name", null, "Label.Description");
            account.SetBinding(Label.TextProperty, "UserName");

            iUserID = Draritia.Core.UI.Utils.UI.Label();
            iUserID.SetBinding(Label.TextProperty, "ID");
            iUserID.IsVisible = false;

            Label company = Draritia.Core.UI.Utils.UI.Label("account.company", null, "Label.Account");
            company.SetBinding(Label.TextProperty, "CompanyName");

            Label role = Draritia.Core.UI.Utils.UI.Label("account.role", null, "Label.Description");
            // The converter gets the whole User object rather than a single role field, and turns
            // it into the shown text.
            role.SetBinding(Label.TextProperty, "User", BindingMode.OneWay, new UserRoleToString());

            iImgCrential = new Xamarin.Forms.ImageButton();
            iImgCrential.IsVisible = IsVisibleCredential;
            iImgCrential.Source = ImageSource.FromFile("credentials.png");
            iImgCrential.Aspect = Aspect.AspectFit;
            iImgCrential.WidthRequest = 40;
            iImgCrential.HeightRequest = 40;
            iImgCrential.HorizontalOptions = LayoutOptions.EndAndExpand;
            iImgCrential.VerticalOptions = LayoutOptions.Fill;
            iImgCrential.BackgroundColor = Color.Transparent;
            iImgCrential.BorderColor = Color.Transparent;

            // Raised with the cell, not the button, as sender, so handlers can reach the cell and
            // its binding context.
            iImgCrential.Clicked += (object sender, EventArgs args) =>
            {
                ShowCredentials?.Invoke(this, args);
            };

            StackLayout layoutLabel = Draritia.Core.UI.Utils.UI.StackLayout("account.layout.info", "StackLayout.Center.Vertical");
            layoutLabel.Padding = new Thickness(20, 0, 0, 0);
            layoutLabel.Spacing = 7;
            layoutLabel.Children.Add(company);
            layoutLabel.Children.Add(account);
            layoutLabel.Children.Add(role);
            layoutLabel.Children.Add(iUserID);

            var iActive = new Image() {
                Source = ImageSource.FromFile("tick.png"),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Fill,
                HeightRequest = 40,
                WidthRequest = 40
            };

            // Replaces the tick.png set above once a context is bound: the converter maps true to
            // tick.png and false to cleartick.png.
            iActive.SetBinding(Image.SourceProperty, "IsActive", BindingMode.OneWay, new ActiveResourceConverter());


            var b = new MenuItem() { Text = TranslationData.ACCOUNT_SIGN_OUT, IsDestructive = true };// red background
            // The parameter is the whole binding context ("."). DeleteEvent is raised with this
            // menu item as sender, so handlers read the account from its CommandParameter.
            b.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));
            b.Clicked += (object sender, EventArgs e) => {
                DeleteEvent?.Invoke(sender, e);
            };
            
            ContextActions.Add(b);

            var layoutImage = new StackLayout
            {
                Padding = new Thickness(20, 0, 5, 0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand

            };
            layoutImage.Children.Add(iActive);
            layoutImage.Children.Add(layoutLabel);
            layoutImage.Children.Add(iImgCrential);



            StackLayout finalLayout = new StackLayout()
            {
                Spacing = 0, 
                VerticalOptions = LayoutOptions.FillAndExpand

            };

            finalLayout.Children.Add(layoutImage);

            // The two-unit line at the bottom of the row acts as the separator between accounts.
            BoxView line = new BoxView()
            {
                VerticalOptions = LayoutOptions.End,
                HeightRequest = 2,
                BackgroundColor = Theme.ColorMenuLine
            };
            finalLayout.Children.Add(line);



            View = finalLayout;
            // Both branches route to AccountCell_Tapped, which raises CellTapped with the cell as
            // sender. On other platforms the tap is caught by a recognizer on the root view
            // instead of the cell's own Tapped event.
            if (Device.RuntimePlatform == "Android")
            {
                Tapped += AccountCell_Tapped;
            }
            else
            {
                TapGestureRecognizer tappy = new TapGestureRecognizer();
                tappy.Tapped += AccountCell_Tapped;
                View.GestureRecognizers.Add(tappy);

            }


        }

        private void AccountCell_Tapped(object sender, EventArgs e)
        {
            CellTapped?.Invoke(this, e);
        }


        private void Tappy_Tapped(object sender, EventArgs args)
        {
            ShowCredentials?.Invoke(this, args);
        }
        

        private class ActiveResourceConverter : IValueConverter
        {
            private const string TAG = "[cyrodor.access.UI.Controls.ActiveResourceConverter]";
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // If value is not a bool, for example null before a context is bound, the cast
                // throws. The error is logged and the value is passed through unchanged.
                try
                {
                    return ((bool)value) ? "tick.png" : "cleartick.png";
                }
                catch (Exception e)
                {
                    Cyteno.Core.Services.Log.Exception(TAG, "ActiveResourceConverter Exception: " + e.Message + "\n Stack trace : " + e.StackTrace, e);
                }
                return value;
            }

            /// <summary>
            /// Used one-way only; nothing is written back to the source.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return null;
            }
        }


        private void DeleteEvent_cell(object sender, EventArgs e)
        {
            DeleteEvent?.Invoke(sender, e);
        }
    }
}
