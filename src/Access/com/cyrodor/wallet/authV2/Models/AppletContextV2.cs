/*
 * Holds the callbacks and options for one applet session. The parameterless constructor keeps the
 * defaults below, while the full constructor replaces every field, including with null.
 */
using System;
namespace com.cyrodor.wallet.authV2.Models
{
    public class AppletContextV2
    {
        public Action cardConnectedAction;
        /// <summary>
        /// The nullable flags start false and retry starts at 0, so a default context has concrete
        /// values rather than unknown ones.
        /// </summary>
        public bool? autoConnect = false;
        public Action disconnectHandler;
        public Action lostHandler;
        public Action accessReport;
        public bool? readerHandleTapOut = false;
        public int? retry = 0;
        public bool? sendInitPackage = false;
        public string pin = "";
        public AppletContextV2()
        {
        }

        public AppletContextV2(Action cardConnectedAction, Action disconnectHandler, Action lostHandler, Action accessReport,
            bool? autoConnect, bool? readerHandleTapOut, int? retry, bool? sendInitPackage, string pin)
        {
            this.cardConnectedAction = cardConnectedAction;
            this.disconnectHandler = disconnectHandler;
            this.lostHandler = lostHandler;
            this.accessReport = accessReport;
            this.autoConnect = autoConnect;
            this.readerHandleTapOut = readerHandleTapOut;
            this.retry = retry;
            this.sendInitPackage = sendInitPackage;
            this.pin = pin;
        }
    }
}
