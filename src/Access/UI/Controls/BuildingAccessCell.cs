/*
 * Hosts a BuildingAccessView in a fixed-height list cell and hands each check tap on a building
 * access to the parent AccountCredentialList, if the parent is one; otherwise the tap is dropped.
 */
using com.cyrodor.Access.Models;
using Draritia.Core.UI.Cells;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class BuildingAccessCell : Draritia.Core.UI.Cells.ViewCell
    {
        const int HEIGHT = 150;
        public BuildingAccessCell()
        {
            Height = HEIGHT;
            var buildingView = new BuildingAccessView();
            View = buildingView;
            // Parent is read at each tap, so the cell may be attached to its list after it is
            // built.
            buildingView.TappedOnCheck = ba =>
            {
                if (Parent is AccountCredentialList parent)
                {
                    parent.TappedOnCheck(ba);
                }
            };
        }

        void TappedOnCheck(BuildingAccess ba)
        {
            if (Parent is AccountCredentialList parent)
            {
                parent.TappedOnCheck(ba);
            }
        }
    }
}
