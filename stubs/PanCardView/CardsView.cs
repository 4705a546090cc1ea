// Stand-in for PanCardView (the CardsView package is not served here): shows the item at
// SelectedIndex through the item template; a horizontal swipe moves to the next or previous item
// and is reported through UserInteracted.
using System;
using System.Collections;
using System.Linq;
using PanCardView.Enums;
using PanCardView.EventArgs;
using Xamarin.Forms;

namespace PanCardView.Enums
{
    public enum UserInteractionStatus
    {
        Started,
        Running,
        Ending,
        Ended
    }
}

namespace PanCardView.EventArgs
{
    public class UserInteractedEventArgs : System.EventArgs
    {
        public UserInteractedEventArgs(UserInteractionStatus status, double diff, int index)
        {
            Status = status;
            Diff = diff;
            Index = index;
        }

        public UserInteractionStatus Status { get; }

        public double Diff { get; }

        public int Index { get; }
    }
}

namespace PanCardView
{
    public class CardsView : AbsoluteLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(CardsView), null,
                propertyChanged: (b, o, n) => ((CardsView)b).ShowSelected());

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CardsView), null,
                propertyChanged: (b, o, n) => ((CardsView)b).ShowSelected());

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(CardsView), 0, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((CardsView)b).ShowSelected());

        public static readonly BindableProperty IsCyclicalProperty =
            BindableProperty.Create(nameof(IsCyclical), typeof(bool), typeof(CardsView), false);

        public static readonly BindableProperty IsViewReusingEnabledProperty =
            BindableProperty.Create(nameof(IsViewReusingEnabled), typeof(bool), typeof(CardsView), true);

        /// <summary>The indicator that follows SelectedIndex: an IndicatorView, or the x:Name of one.</summary>
        public static readonly BindableProperty IndicatorViewProperty =
            BindableProperty.Create(nameof(IndicatorView), typeof(object), typeof(CardsView), null,
                propertyChanged: (b, o, n) => ((CardsView)b).UpdateIndicator());

        /// <summary>Share of the view's width a swipe must travel to move to the next item.</summary>
        public double MoveWidthPercentage { get; set; } = 0.325;

        private double iPanX;

        public CardsView()
        {
            var pan = new PanGestureRecognizer();
            pan.PanUpdated += OnPanUpdated;
            GestureRecognizers.Add(pan);
        }

        public event EventHandler<UserInteractedEventArgs> UserInteracted;

        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public bool IsCyclical
        {
            get { return (bool)GetValue(IsCyclicalProperty); }
            set { SetValue(IsCyclicalProperty, value); }
        }

        public bool IsViewReusingEnabled
        {
            get { return (bool)GetValue(IsViewReusingEnabledProperty); }
            set { SetValue(IsViewReusingEnabledProperty, value); }
        }

        public object IndicatorView
        {
            get { return GetValue(IndicatorViewProperty); }
            set { SetValue(IndicatorViewProperty, value); }
        }

        public object SelectedItem
        {
            get
            {
                var items = ItemsSource;
                return items != null && SelectedIndex >= 0 && SelectedIndex < items.Count ? items[SelectedIndex] : null;
            }
        }

        private void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            switch (e.StatusType)
            {
                case GestureStatus.Started:
                    iPanX = 0;
                    UserInteracted?.Invoke(this, new UserInteractedEventArgs(UserInteractionStatus.Started, 0, SelectedIndex));
                    break;
                case GestureStatus.Running:
                    iPanX = e.TotalX;
                    UserInteracted?.Invoke(this, new UserInteractedEventArgs(UserInteractionStatus.Running, iPanX, SelectedIndex));
                    break;
                case GestureStatus.Completed:
                case GestureStatus.Canceled:
                    UserInteracted?.Invoke(this, new UserInteractedEventArgs(UserInteractionStatus.Ending, iPanX, SelectedIndex));
                    if (e.StatusType == GestureStatus.Completed && Width > 0 && Math.Abs(iPanX) >= Width * MoveWidthPercentage)
                        Move(iPanX < 0 ? 1 : -1);
                    UserInteracted?.Invoke(this, new UserInteractedEventArgs(UserInteractionStatus.Ended, iPanX, SelectedIndex));
                    iPanX = 0;
                    break;
            }
        }

        private void Move(int step)
        {
            var count = ItemsSource?.Count ?? 0;
            if (count == 0)
                return;
            var index = SelectedIndex + step;
            if (IsCyclical)
                index = (index % count + count) % count;
            if (index >= 0 && index < count)
                SelectedIndex = index;
        }

        private void ShowSelected()
        {
            Children.Clear();
            var item = SelectedItem;
            if (item != null && ItemTemplate != null)
            {
                var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
                if (template.CreateContent() is View view)
                {
                    view.BindingContext = item;
                    SetLayoutBounds(view, new Rectangle(0, 0, 1, 1));
                    SetLayoutFlags(view, AbsoluteLayoutFlags.All);
                    Children.Add(view);
                }
            }
            UpdateIndicator();
        }

        private void UpdateIndicator()
        {
            var indicator = IndicatorView as Xamarin.Forms.IndicatorView;
            if (indicator == null && IndicatorView is string name)
            {
                // While the view is being loaded it may not sit in its page's name scope yet.
                Element scoped = this;
                while (scoped != null && Xamarin.Forms.Internals.NameScope.GetNameScope(scoped) == null)
                    scoped = scoped.Parent;
                indicator = scoped == null ? null : Xamarin.Forms.Internals.NameScope.GetNameScope(scoped).FindByName(name) as Xamarin.Forms.IndicatorView;
            }
            if (indicator == null)
                return;
            indicator.Count = ItemsSource?.Count ?? 0;
            indicator.Position = SelectedIndex;
        }
    }

    public class CarouselView : CardsView
    {
    }
}
