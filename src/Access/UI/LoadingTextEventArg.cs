using System;
using System.Threading;

namespace com.cyrodor.Access.UI
{
    /// <summary>
    /// What Loading.DoInLoadingTextAsync shows and hands to the work it runs: the loading text
    /// (null shows no popup of its own), the action the popup's cancel button runs, and the token
    /// (with its source) that the work watches.
    /// </summary>
    public class LoadingTextEventArg : EventArgs
    {
        public string text { get; set; }
        public Action cancelAction { get; set; }
        public CancellationToken cancellationToken { get; set; }
        public CancellationTokenSource cancellationTokenSource { get; set; }
    }
}
