using System;
using System.Threading.Tasks;
using com.cyrodor.Access.UI.Controls;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Draritia.Core.UI.Cells;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The fields of the reader OSDP page (used by ReaderOsdpPage.xaml.cs): the OSDP
    /// configuration shown, its cells, and the page's own wrapper for a guarded handler.
    /// </summary>
    public partial class ReaderOsdpPage
    {
        // The baud rate shown when the reader reports none (the OSDP section's default).
        private const int DEFAULT_SERIAL_BAUDRATE = 9600;

        private bool isAdvanceUser;

        private OSDPConf iOSDPConf;

        private GenericPicker<int> iSerialBaudratePicker;
        private PickerCell iSerialBaudrateCell;
        private EntryCell iDeviceIDCell;
        private EntryCell iSCBKCell;

        // A handler that runs the task.
        private Func<Task> Async(Func<Task> task)
        {
            return task;
        }

        /// <summary>
        /// Runs a handler; a failure goes to the page's exception handling.
        /// </summary>
        private async void Handling(Func<Task> handler)
        {
            await AccessUtilities.TaskRunner.RunAndHandleError(handler, doExceptionHandled);
        }
    }
}
