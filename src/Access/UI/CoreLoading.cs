using System;
using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.UI.Pages;

namespace com.cyrodor.Access.UI
{
    /// <summary>
    /// How a reader action shows that it is running: Start when the action begins (with the
    /// action's cancel), Stop when it ends.
    /// </summary>
    public interface ILoadingUiHelper
    {
        void Start(Action onCancel);

        Task Stop();
    }

    /// <summary>
    /// The shared loading for reader actions: one progress popup, or the helper a page sets in its
    /// place (Show) while its own control shows the progress.
    /// </summary>
    public class CoreLoading
    {
        private static CoreLoading iInstance;

        private ILoadingUiHelper iUiHelper = new PopupLoadingUiHelper();

        public static CoreLoading GetInstance()
        {
            if (iInstance == null)
            {
                iInstance = new CoreLoading();
            }
            return iInstance;
        }

        /// <summary>
        /// The helper in use now, so a caller can put it back with Close.
        /// </summary>
        public ILoadingUiHelper BlockUiHelper()
        {
            return iUiHelper;
        }

        /// <summary>
        /// Reader actions from now on show their progress through the given helper.
        /// </summary>
        public void Show(ILoadingUiHelper uiHelper)
        {
            iUiHelper = uiHelper ?? new PopupLoadingUiHelper();
        }

        /// <summary>
        /// Puts back the helper BlockUiHelper returned.
        /// </summary>
        public void Close(ILoadingUiHelper uiHelper)
        {
            Show(uiHelper);
        }

        /// <summary>
        /// Runs a reader action in a new session of the reader service; cancelling the loading
        /// cancels that session.
        /// </summary>
        public async Task ProcessTask<T>(Func<ulong, Task<PelririoTransportContext<T>>> task)
        {
            var readerService = ServiceLocator.get<IReaderService>();
            var sessionId = readerService.generateSessionID();
            var uiHelper = iUiHelper;
            uiHelper.Start(() => readerService.cancelSession(sessionId));
            try
            {
                await task(sessionId);
            }
            finally
            {
                await uiHelper.Stop();
            }
        }
    }

    /// <summary>
    /// The progress popup (Loading.Progress) over the page.
    /// </summary>
    public class PopupLoadingUiHelper : ILoadingUiHelper
    {
        private LoadingPopupPage iProgressDialog;

        public void Start(Action onCancel)
        {
            iProgressDialog = Loading.Progress(null, true, onCancel);
        }

        public async Task Stop()
        {
            if (iProgressDialog != null)
            {
                await Loading.StopProgress(iProgressDialog);
                iProgressDialog = null;
            }
        }
    }

    /// <summary>
    /// No popup: the button that started the action shows that it runs (EntryWithButton's
    /// loading).
    /// </summary>
    public class BtnLoadingUiHelper : ILoadingUiHelper
    {
        public void Start(Action onCancel)
        {
        }

        public Task Stop()
        {
            return Task.CompletedTask;
        }
    }
}
