/*
 * Lays out a caption label and a caller-supplied editor side by side in a horizontal stack, which
 * becomes the cell's View. The constructor builds the stack and the label. IsEnabled, Padding and
 * TranslateKey forward to those child views, so they rely on the label and editor existing. The
 * constructor ensures this by rejecting a null editor before any layout is built.
 */
using Draritia.Core.UI.Controls;
using Draritia.Core.UI.Layouts;
using Draritia.Core.UI.Utils;
using System;
using Xamarin.Forms;

namespace Draritia.Core.UI.Cells
{
    public class FieldCell<T> : ViewCell where T : View
    {

        /// <summary>
        /// Default inner padding: Thickness(horizontal, vertical) gives 15 on left and right and 5
        /// on top and bottom.
        /// </summary>
        private const double PADDING_H = 15;
        private const double PADDING_V = 5;

        protected Controls.Label iTitleView;
        protected T iEditorView;
        protected Layouts.StackLayout iCellWrapper;

        /// <summary>
        /// Declared with new, so it only takes effect when the cell is referenced as a FieldCell.
        /// Setting IsEnabled through a base-type reference changes the cell alone, not the label,
        /// editor or stack.
        /// </summary>
        public new bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
                iTitleView.IsEnabled = value;
                iEditorView.IsEnabled = value;
                iCellWrapper.IsEnabled = value;
            }
        }
        public new Thickness Padding
        {
            get
            {
                return iCellWrapper.Padding;
            }
            set
            {
                iCellWrapper.Padding = value;
            }
        }
        public Controls.Label Title
        {
            get
            {
                return iTitleView;
            }
        }

        public String TranslateKey
        {
            get
            {
                return iTitleView.TranslateKey;
            }
            set
            {
                iTitleView.TranslateKey = value;
            }
        }

        public FieldCell(T editor) : this(null, editor)
        { }

        public FieldCell(string styleName, T editor) : base(styleName)
        {
            if (editor == null)
                throw new System.ArgumentNullException("Cannot create FieldCell for an editor nullable.");
            iCellWrapper = UI.Utils.UI.StackLayout();
            iCellWrapper.Orientation = StackOrientation.Horizontal;
            iCellWrapper.VerticalOptions = LayoutOptions.CenterAndExpand;
            iCellWrapper.Padding = new Thickness(PADDING_H, PADDING_V);
            // The title style is derived from the cell style: "Form" gives "FormTitle", while a
            // null or empty style name passes null.
            iTitleView = UI.Utils.UI.Label(null, null, Cyteno.Core.Extensions.StringExtension.IsNullOrEmpty(styleName) ? null : styleName + "Title");
            iTitleView.VerticalOptions = LayoutOptions.Center;
            iEditorView = editor;
            iCellWrapper.Add(iTitleView);
            iCellWrapper.Add(editor);
            View = iCellWrapper;
        }

    }
}
