/*
 * Grid that applies a style resource by key and skips the lookup for an empty key. Its Col and Row
 * helpers build column and row definitions of a given size with an optional SizeChanged handler.
 */
using System;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using XF = Xamarin.Forms;

namespace Draritia.Core.UI.Layouts {
    public class Grid : XF.Grid {

        public Grid() : this("Default.Grid.Style") { }
        public Grid(string style) {
            if(!style.IsNullOrEmpty()) {
                Style = Application.GetResource<Style>(style);
            }
        }

        /// <summary>
        /// Example: Col(GridLength.Star) gives a star-sized column with no handler. A handler
        /// passed here stays attached to the returned definition.
        /// </summary>
        public static ColumnDefinition Col(GridLength width, System.EventHandler sizeChanged = null) {
            var _col = new ColumnDefinition { Width = width };
            if(sizeChanged != null) {
                _col.SizeChanged += sizeChanged;
            }
            return _col;
        }

        public static RowDefinition Row(GridLength height, System.EventHandler sizeChanged = null) {
            var _row = new RowDefinition { Height = height };
            if(sizeChanged != null) {
                _row.SizeChanged += sizeChanged;
            }
            return _row;
        }
    }
}
