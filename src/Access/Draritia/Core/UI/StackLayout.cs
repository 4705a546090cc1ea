/*
 * Extends the platform stack layout with two text size settings for its children, a height that
 * defaults to 25 and a width that defaults to 100%. Each can be set through its property or
 * through a fluent setter that returns the layout for chaining.
 */
using System;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace Draritia.Core.UI
{
    public class StackLayout : Xamarin.Forms.StackLayout
    {
        private const string KYM_STACK_LAYOUT_TAG = "StackLayout";

        private bool OnSizeAllocation;

        private string iChildrenHeight = "25";

        private string iChildrenWidth = "100%";

        public string ChildrenHeight
        {
            get
            {
                return iChildrenHeight;
            }
            set
            {
                // Assigns only when the text differs, and the comparison calls Equals on the
                // current value, so that value must not be null.
                if (!ChildrenHeight.Equals(value))
                {
                    iChildrenHeight = value;
                }
            }
        }

        public string ChildrenWidth
        {
            get
            {
                return iChildrenWidth;
            }
            set
            {
                if (!iChildrenWidth.Equals(value))
                {
                    iChildrenWidth = value;
                }
            }
        }

        public StackLayout() { }

        protected void OnSizeAllocated_not_used(double width, double height)
        {
            if (!OnSizeAllocation)
            {
                OnSizeAllocation = true;

                var childCount = Children.Count;

                var cw = ChildrenWidth.EndsWith("%") ? width * (double)ChildrenWidth.SubToken(0, "%").ToDecimal() / 100 : (double)ChildrenWidth.ToDecimal();
                var ch = ChildrenHeight.EndsWith("%") ? height * (double)ChildrenHeight.SubToken(0, "%").ToDecimal() / 100 / childCount : (double)ChildrenHeight.ToDecimal();

                Log.Debug(KYM_STACK_LAYOUT_TAG, "children width, height : " + cw.ToString() + ", " + ch.ToString());

                foreach (var c in Children)
                {
                    c.WidthRequest = cw;
                    c.HeightRequest = ch;
                    c.HorizontalOptions = LayoutOptions.Center;
                }

                base.OnSizeAllocated(width, height);

                OnSizeAllocation = false;
            }

        }

        /// <summary>
        /// Returns this layout so that calls can be chained, as in new
        /// StackLayout().SetChildrenHeight("40").SetChildrenWidth("50%").
        /// </summary>
        public StackLayout SetChildrenHeight(string childHeight)
        {
            ChildrenHeight = childHeight;

            return this;
        }

        public StackLayout SetChildrenWidth(string childWidth)
        {
            ChildrenWidth = childWidth;

            return this;
        }
    }
}
