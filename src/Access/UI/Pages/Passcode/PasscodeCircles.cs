/*
 * Holds bindable state for a row of passcode circles: the circle count, how many are filled, the
 * colors, the border color and the spacing. Each setter raises a property-change notification,
 * using the public name constants where they exist, so a bound renderer can redraw. Wrong raises a
 * notification that has no matching property, and NotifyShaked invokes whatever callback was
 * assigned to Shaked.
 */
using System;

using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages.Passcode
{
	public class PasscodeCircles : View
	{
		private int filledCount;

		private Color iBorderColor = Color.Gray;

		/// <summary>
		/// Ten entries that repeat a four-color cycle, which is more than the default Count of
		/// four.
		/// </summary>
		private Color[] colors = new Color[] { Color.Blue, Color.Yellow, Color.Red, Color.Green, Color.Blue, Color.Yellow, Color.Red, Color.Green, Color.Blue, Color.Yellow };

		private int count = 4;

		private double iMarginCircle = 20.0;

		public Color BorderColor
		{
			get
			{
				return this.iBorderColor;
			}
			set
			{
				iBorderColor = value;
				OnPropertyChanged("BorderColor");
			}
		}

		public const String COLORS = "Colors";

		public Color[] Colors
		{
			get
			{
				return colors;
			}
			set
			{
				colors = value;
				OnPropertyChanged(COLORS);
			}
		}

		public const String COUNT = "Count";

		public int Count
		{
			get
			{
				return count;
			}
			set
			{
				count = value;
				OnPropertyChanged(COUNT);
			}
		}

		public const String FILLED_COUNT = "FilledCount";

		public int FilledCount
		{
			get
			{
				return filledCount;
			}
			set
			{
				filledCount = value;
				// The value is clamped after it is stored. With Count 4, setting 7 stores 4 and
				// setting -2 stores 0. Lowering Count later does not re-clamp a FilledCount that
				// is already stored.
				if (filledCount < 0)
				{
					filledCount = 0;
				}
				else if (filledCount > Count)
				{
					filledCount = Count;
				}
				OnPropertyChanged(FILLED_COUNT);
			}
		}

		public double MarginCircle
		{
			get
			{
				return this.iMarginCircle;
			}
			set
			{
				iMarginCircle = value;
				OnPropertyChanged("MarginCircle");
			}
		}

		public Action Shaked { get; set; }

		public void NotifyShaked()
		{
			Shaked?.Invoke();
		}

		public void Reset()
		{
			FilledCount = 0;
		}

		public const String WRONG = "Wrong";

		public void Wrong()
		{
			OnPropertyChanged(WRONG);
		}

		public PasscodeCircles()
		{
		}
	}
}
