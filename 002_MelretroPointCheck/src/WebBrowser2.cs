/*
 * The banner's web browser, with a NavigateError event the plain WebBrowser lacks: it listens to
 * the browser control's own NavigateError notification (DWebBrowserEvents2, dispatch id 271)
 * and raises the event. Where the browser has no ActiveX control behind it, no notification
 * arrives and the event never fires.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace Melretro.PointCheck
{
    /// <summary>
    /// The browser's event sink is hooked up in CreateSink and released in DetachSink, which share
    /// the connection point and cookie fields. After the base sink is made, CreateSink asks the
    /// ActiveX instance for the DWebBrowserEvents2 connection point and registers an EventSink that
    /// holds this browser. Each NavigateError notification reaches EventSink, which calls
    /// OnNavigateError with empty arguments, so handlers learn that a navigation failed but not its
    /// URL, frame or status code. DetachSink unregisters with the saved cookie before the base
    /// detaches.
    /// </summary>
    public delegate void WebBrowserNavigateErrorEventHandler(object sender, WebBrowserNavigateErrorEventArgs e);

    public class WebBrowserNavigateErrorEventArgs : EventArgs
    {
    }

    public class WebBrowser2 : WebBrowser
    {
        private IConnectionPoint connectionPoint;
        /// <summary>
        /// The token Advise returns; Unadvise needs the same value to remove this sink.
        /// </summary>
        private int connectionCookie;

        public event WebBrowserNavigateErrorEventHandler NavigateError;

        protected virtual void OnNavigateError(WebBrowserNavigateErrorEventArgs e)
        {
            if (NavigateError != null)
            {
                NavigateError(this, e);
            }
        }

        protected override void CreateSink()
        {
            base.CreateSink();
            IConnectionPointContainer container = ActiveXInstance as IConnectionPointContainer;
            if (container != null)
            {
                // The connection point is looked up by the events interface's GUID, taken from its
                // Guid attribute.
                Guid eventsId = typeof(DWebBrowserEvents2).GUID;
                container.FindConnectionPoint(ref eventsId, out connectionPoint);
                connectionPoint.Advise(new EventSink(this), out connectionCookie);
            }
        }

        protected override void DetachSink()
        {
            if (connectionPoint != null)
            {
                connectionPoint.Unadvise(connectionCookie);
                // Clearing it makes a later DetachSink skip Unadvise.
                connectionPoint = null;
            }
            base.DetachSink();
        }

        [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        public interface DWebBrowserEvents2
        {
            [DispId(271)]
            void NavigateError([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object url,
                [In] ref object frame, [In] ref object statusCode, [In, Out] ref bool cancel);
        }

        [ClassInterface(ClassInterfaceType.None)]
        public class EventSink : DWebBrowserEvents2
        {
            private readonly WebBrowser2 browser;

            public EventSink(WebBrowser2 browser)
            {
                this.browser = browser;
            }

            public void NavigateError(object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel)
            {
                // cancel is not changed here, and the event arguments give handlers no way to set
                // it.
                browser.OnNavigateError(new WebBrowserNavigateErrorEventArgs());
            }
        }
    }
}
