/*
 * Draws a horizontal rule, optionally with a translated caption sitting over its middle. The gray
 * bar is pinned to the top of a RelativeLayout at the parent's full width. When text is given, a
 * label filled with the app background colour is laid on top, masking the part of the rule behind
 * the caption. Its horizontal position comes from the label's measured width, and its vertical
 * placement differs between Android and other platforms.
 */
using System;
using com.cyrodor.Access.TranslatorUtils;
using Draritia.Core.UI.Controls;
using Xamarin.Forms;
namespace com.cyrodor.Access.UI.Controls {
public class LineBreak : StackLayout {

	private const int ANDROID_LABEL_HEIGHT = 20;

	public LineBreak (string text = "", int height = 2) {

		Xamarin.Forms.Label lineText = null;
		if (!String.IsNullOrEmpty (text)) {

			lineText = new Draritia.Core.UI.Controls.Label ();
			// The four spaces on each side widen the background patch, so the rule stops short of
			// the caption instead of touching its letters.
			lineText.Text = "    " + Translator.Translate (text) + "    ";
			lineText.BackgroundColor = Themes.Theme.ColorAppBackground;			
			lineText.FontSize = 13;
			lineText.VerticalOptions = LayoutOptions.FillAndExpand;
			lineText.HorizontalOptions = LayoutOptions.FillAndExpand;

		}

		var line = new Draritia.Core.UI.Controls.BoxView () {

			HeightRequest = height,
			BackgroundColor = Themes.Theme.ColorTextGray,
			HorizontalOptions = LayoutOptions.FillAndExpand
		};


		var lineContentLayout = new RelativeLayout () {

			VerticalOptions = LayoutOptions.FillAndExpand,
			HorizontalOptions = LayoutOptions.FillAndExpand
		};

		lineContentLayout.Children.Add (line, Constraint.RelativeToParent (arg => 0), Constraint.RelativeToParent (arg => 0), Constraint.RelativeToParent (arg => arg.Width), Constraint.RelativeToParent (arg => 2));

		if (lineText != null) {

			// The label is measured against the layout's current size each time a constraint is
			// evaluated, so the results follow the current text and layout size.
			Func<RelativeLayout, double> getTextWidth = (parent) => {

				return lineText.Measure (parent.Width, parent.Height).Request.Width;

			};


			Func<RelativeLayout, double> getTextHeight = (parent) => {

				return lineText.Measure (parent.Width, parent.Height).Request.Height;

			};


			Constraint heightConstraint = null, topConstraint = null, widthConstraint = null;

			// On Android the label gets a fixed 20-unit height and a top of -10, so it spans
			// -10..10 and is centred on the rule's top edge.
			if (Device.RuntimePlatform == Device.Android) {

				widthConstraint = Constraint.RelativeToView (line, (relativeLayoutInfo, lineInfo) => {

					return getTextWidth (relativeLayoutInfo);

				});

				heightConstraint = Constraint.RelativeToView (line, (relativeLayoutInfo, lineInfo) => {

					return ANDROID_LABEL_HEIGHT;

				});

				topConstraint = Constraint.RelativeToView (line, (relativeLayoutInfo, lineInfo) => {

					return -10;

				});

			} else {

				topConstraint = Constraint.RelativeToView (line, (relativeLayoutInfo, lineInfo) => {

					// The label keeps its own size here. For example, with line Y 0, text height
					// 16 and height 2, the top is (0 - 14) / 2 = -7.
					return (lineInfo.Y - (getTextHeight (relativeLayoutInfo) - height)) / 2;

				});

			}



			lineContentLayout.Children.Add (lineText,
				Constraint.RelativeToView (line, (relativeLayoutInfo, lineInfo) => {

					// This centres the caption on the line: with line X 0, width 300 and text
					// width 100, X is 0 + 200 / 2 = 100.
					return lineInfo.X + (lineInfo.Width - getTextWidth (relativeLayoutInfo)) / 2;

				}),
				topConstraint,
				widthConstraint,
				heightConstraint
			);

		}

		this.Children.Add (lineContentLayout);



	}



}

}
