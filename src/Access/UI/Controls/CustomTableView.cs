/*
 * Table view that carries a per-section height array, left null by the parameterless constructor
 * and stored as given otherwise.
 */
using Draritia.Core.UI.Controls;

namespace com.cyrodor.Access.UI.Controls
{
    public class CustomTableView : TableView
    {
        public int[] SectionHeights { get; set; }
        public CustomTableView()
        {

        }

        public CustomTableView(int[] sectionHeights)
        {
            this.SectionHeights = sectionHeights;
        }
    }
}
