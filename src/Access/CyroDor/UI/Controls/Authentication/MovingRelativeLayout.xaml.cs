/*
 * Vertically centres a content view within a band that begins at TopOffsetPosition and ends at
 * ExpectHeight. It does this by setting the top padding of its inner relative layout.
 * LayoutChildren recomputes and remembers that position. ResetPosition restores it after something
 * else has moved TopViewPosition.
 */
using com.cyrodor.Access.CyroDor.Utils;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.Authentication
{
	public partial class MovingRelativeLayout : ContentView
	{
		public double TopOffsetPosition
		{
			get { return (double)GetValue(TopOffsetPositionProperty); }
			set
			{
				SetValue(TopOffsetPositionProperty, value);
			}
		}

		public static readonly BindableProperty TopOffsetPositionProperty =
					BindableProperty.Create("TopOffsetPosition", typeof(double), typeof(MovingRelativeLayout), null, BindingMode.TwoWay);

		public double ExpectHeight
		{
			get { return (double)GetValue(ExpectHeightProperty); }
			set
			{
				SetValue(ExpectHeightProperty, value);
			}
		}

		public static readonly BindableProperty ExpectHeightProperty =
					BindableProperty.Create("ExpectHeight", typeof(double), typeof(MovingRelativeLayout), null, BindingMode.TwoWay);

		public double TopViewPosition
		{
			get { return (double)GetValue(TopViewPositionProperty); }
			set
			{
				SetValue(TopViewPositionProperty, value);
				// The setter can run before InitializeComponent has created relative_layout, so
				// the padding update is skipped until the field exists.
				if (relative_layout != null)
				{
					relative_layout.Padding = new Thickness(0, TopViewPosition, 0, 0);
				}
			}
		}

		public static readonly BindableProperty TopViewPositionProperty =
					BindableProperty.Create("TopViewPosition", typeof(double), typeof(MovingRelativeLayout), null, BindingMode.TwoWay);

		/// <summary>
		/// SavedTop, savedHeight and view_height hold the last computed top, control height and
		/// content height. All three start at 0.
		/// </summary>
		private double SavedTop;
		private double savedHeight;
		private double view_height;
		public View ContentDataView
		{
			get { return (View)GetValue(ContentDataViewProperty); }
			set
			{
				SetValue(ContentDataViewProperty, value);
			}
		}

		public static readonly BindableProperty ContentDataViewProperty =
					BindableProperty.Create("ContentDataView", typeof(View), typeof(MovingRelativeLayout), null, BindingMode.TwoWay);

		protected override void LayoutChildren(double x, double y, double width, double height)
		{
			base.LayoutChildren(x, y, width, height);
			// Recomputes when the content has shrunk below its recorded height or the control has
			// grown taller than before. Because view_height starts at 0, the first pass is
			// triggered by Height exceeding the initial savedHeight of 0.
			if (ContentDataView != null
				 && (ContentDataView.Height > 0 && ContentDataView.Height < view_height
				 || (Height > 0 && Height > savedHeight)))
			{
				view_height = ContentDataView.Height;
				// Centres the content in the band. For example, with TopOffsetPosition 50,
				// ExpectHeight 450 and a 200-high view, the top is 50 + (450 - 50 - 200) / 2 =
				// 150.
				TopViewPosition = TopOffsetPosition + ((ExpectHeight - TopOffsetPosition - view_height) / 2);
				SavedTop = TopViewPosition;
				savedHeight = Height;
			}
		}

		private void TopViewPositionReset()
		{
			TopViewPosition = SavedTop;
		}

		/// <summary>
		/// Use this to move layout to predefined position 
		/// </summary>
		public void ResetPosition()
		{
			if (ContentDataView != null
				 && ContentDataView.Height > 0)
			{
				var diff = Math.Abs(SavedTop - TopViewPosition);
				// Differences of 1 unit or less are ignored, so tiny drifts do not reassign
				// TopViewPosition and re-pad the layout.
				if (diff > 1)
					ValsatoUtils.ExecuteSafely(TopViewPositionReset);
			}
		}

		public MovingRelativeLayout()
		{
			InitializeComponent();
		}
	}
}
