using System;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// What the firmware page hears of one DFU run: the state and upload progress handlers it sets,
    /// and the controller whose Done / StateChanged events it follows and whose run it can abort.
    /// </summary>
    public class DfuManagerBinding
    {
        private readonly DfuController iController = new DfuController();

        public Action<DfuState> OnStateChangedHandler { get; set; }

        // (percent uploaded, bytes in the last packet)
        public Action<int, int> OnUploadProgressHandler { get; set; }

        public DfuController GetController()
        {
            return iController;
        }

        internal void NotifyState(DfuState state)
        {
            OnStateChangedHandler?.Invoke(state);
            iController.NotifyState(state);
        }

        internal void NotifyProgress(int percent, int dataLength)
        {
            OnUploadProgressHandler?.Invoke(percent, dataLength);
        }

        internal void NotifyDone(bool isSuccess)
        {
            iController.NotifyDone(isSuccess);
        }
    }

    /// <summary>
    /// The running DFU: its outcome (Done), its states (StateChanged) and the run itself
    /// (Controller) for an abort.
    /// </summary>
    public class DfuController
    {
        public event Action<bool> Done;

        public event Action<DfuState> StateChanged;

        public DfuRun Controller { get; } = new DfuRun();

        internal void NotifyState(DfuState state)
        {
            StateChanged?.Invoke(state);
        }

        internal void NotifyDone(bool isSuccess)
        {
            Done?.Invoke(isSuccess);
        }
    }

    /// <summary>
    /// Aborts the firmware transfer the initiator started; onAborted runs once it is stopped (at
    /// once when nothing runs).
    /// </summary>
    public class DfuRun
    {
        private global::App.Card.FirmwareUpdater iUpdater;
        private Action iOnAborted;

        internal bool IsAborted { get; private set; }

        internal void Attach(global::App.Card.FirmwareUpdater updater)
        {
            iUpdater = updater;
        }

        public async void Abort(Action onAborted)
        {
            IsAborted = true;
            iOnAborted = onAborted;
            if (iUpdater != null)
            {
                await iUpdater.abort();
            }
            iOnAborted?.Invoke();
        }
    }
}
