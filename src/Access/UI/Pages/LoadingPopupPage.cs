/*
 * Shows a loading popup with a centered activity indicator, a white title label below it, an
 * optional percent label below the title, and a close button tied to a cancel callback when one is
 * given. The constructor places everything in a RelativeLayout whose constraints measure the
 * labels against the parent each time layout runs, so the labels stay centered as their text
 * changes. Setting PercentComplete stores the value and posts the label refresh to the main
 * thread. GetId names the popup by its constructor title, or by its type name when there is no
 * title.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Draritia.Core.UI.Controls;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    public class LoadingPopupPage : BasePopupPage, IPageIdentifier
    {
        /// <summary>
        /// Static, so every popup asks the same factory for its indicator view.
        /// </summary>
        private static ILoadingIndicatorFactory IndicatorFactory = new DefaultIndicatorFactory();
        public int CurrentActionStateKey { get; set; }

        public Action CancelAction { get; set; }
        /// <summary>
        /// Suffix placed after the percent sign. A null value adds nothing, since string
        /// concatenation treats null as empty. It is read only when the percent text is rebuilt, so
        /// changing it alone leaves the label as it was.
        /// </summary>
        public string extraText { get; set; }
        /// <summary>
        /// Holds the constructor title for GetId. UpdateTitle and LoadingTitle change only the
        /// label, so the id keeps the original title.
        /// </summary>
        private String iTitle;
        private const int PADDING = 10;
        private const int INDICATOR_SIZE = 40;
        private Draritia.Core.UI.Controls.Label iLoadingLabel;
        private Draritia.Core.UI.Controls.Label iPercentLabel;
        private double iPercentComplete;

        public double PercentComplete
        {
            get
            {
                return iPercentComplete;
            }
            set
            {
                iPercentComplete = value;
                // Without showPercent the label is never created, so the value is stored but
                // nothing is shown.
                if (iPercentLabel != null)
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // N0 rounds to a whole number with the current culture's group separators.
                        // For example, 42.6 with extraText " left" shows "43% left".
                        iPercentLabel.Text = (iPercentComplete.ToString("N0") + "%" + extraText);
                    });
            }
        }
        public String LoadingTitle
        {
            // The getter is private, so outside code can set the displayed title but not read it
            // back.
            private get { return iLoadingLabel.Text; }
            set
            { iLoadingLabel.Text = value; }
        }

        /// <summary>
        /// The indicator sits in the middle, the title under it and, for a progress popup, the
        /// percent under the title; a cancel hook gets the close button in the top corner.
        /// </summary>
        public LoadingPopupPage(string title, Action onCancel, bool showPercent)
        {
            iTitle = title;
            CancelAction = onCancel;
            CloseWhenBackgroundIsClicked = false;

            var layout = new RelativeLayout();
            // Centers a fixed 40x40 indicator. On a 400x800 parent its top-left corner lands at
            // (180, 380).
            layout.Children.Add(IndicatorFactory.GetIndicatorView(),
                Constraint.RelativeToParent(parent => (parent.Width - INDICATOR_SIZE) / 2),
                Constraint.RelativeToParent(parent => (parent.Height - INDICATOR_SIZE) / 2),
                Constraint.Constant(INDICATOR_SIZE),
                Constraint.Constant(INDICATOR_SIZE));

            iLoadingLabel = Draritia.Core.UI.Utils.UI.Label("loading.popup.title", string.Empty);
            iLoadingLabel.Text = title;
            iLoadingLabel.TextColor = Color.White;
            // The x constraint centers the measured label width. The y constraint starts one
            // PADDING below the indicator's bottom edge: (800+40)/2+10 = 430 for an 800-high
            // parent. Width and height are left unconstrained, so the label takes its requested
            // size.
            layout.Children.Add(iLoadingLabel,
                Constraint.RelativeToParent(parent => (parent.Width - GetLoadingLabelWidth(parent)) / 2),
                Constraint.RelativeToParent(parent => (parent.Height + INDICATOR_SIZE) / 2 + PADDING));

            if (showPercent)
            {
                iPercentLabel = Draritia.Core.UI.Utils.UI.Label("loading.popup.percent", string.Empty);
                iPercentLabel.TextColor = Color.White;
                // Sits a further PADDING below the title, so y adds 2*PADDING plus the title's
                // measured height. With a 20-high title on an 800-high parent, that gives
                // 420+20+20 = 460.
                layout.Children.Add(iPercentLabel,
                    Constraint.RelativeToParent(parent => (parent.Width - GetPercentLabelWidth(parent)) / 2),
                    Constraint.RelativeToParent(parent => (parent.Height + INDICATOR_SIZE) / 2 + 2 * PADDING + GetLoadingLabelHeight(parent)));
                // Fills the label from the stored value, 0% until PercentComplete is set, so it is
                // not blank at first.
                UpdatePercentText();
            }

            if (onCancel != null)
            {
                // The base popup class provides CloseButton and CLOSE_BUTTON_SIZE. The button is
                // placed PADDING in from the top-right corner.
                CloseButton.Clicked += OnCancelClicked;
                layout.Children.Add(CloseButton,
                    Constraint.RelativeToParent(parent => parent.Width - CLOSE_BUTTON_SIZE - PADDING),
                    Constraint.Constant(PADDING));
            }

            Content = layout;
        }

        public void UpdateTitle(string title)
        {
            iLoadingLabel.Text = title;
        }

        public string GetId()
        {
            // A null or empty title falls back to the type name, so popups that share a title also
            // share an id.
            if (!String.IsNullOrEmpty(iTitle))
                return iTitle;
            return GetType().Name;
        }

        private async Task UpdatePercentText()
        {
            iPercentLabel.Text = iPercentComplete.ToString("N0") + "%" + extraText;
        }

        private async void OnCancelClicked(object sender, EventArgs e)
        {
            // CancelAction is read at click time, so reassigning it later changes what the button
            // does. Setting it to null makes clicks do nothing, but the button stays visible.
            if (CancelAction != null)
                CancelAction();
        }

        private double GetLoadingLabelWidth(RelativeLayout parent)
        {
            // The measure helpers run inside layout constraints and measure against the full
            // parent size on every layout pass.
            return iLoadingLabel.Measure(parent.Width, parent.Height).Request.Width;
        }

        private double GetLoadingLabelHeight(RelativeLayout parent)
        {
            return iLoadingLabel.Measure(parent.Width, parent.Height).Request.Height;
        }

        private double GetPercentLabelWidth(RelativeLayout parent)
        {
            return iPercentLabel.Measure(parent.Width, parent.Height).Request.Width;
        }

        private double GetPercentLabelHeight(RelativeLayout parent)
        {
            return iPercentLabel.Measure(parent.Width, parent.Height).Request.Height;
        }
    }
}
