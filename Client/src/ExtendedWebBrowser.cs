using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// A WebBrowser that raises NewWindow3, from the browser's DWebBrowserEvents2, before it opens
    /// a new window; setting Cancel keeps the window from opening.
    /// </summary>
    public class ExtendedWebBrowser : WebBrowser
    {
        private AxHost.ConnectionPointCookie cookie;

        public event System.EventHandler<NewWindow3EventArgs> NewWindow3;

        protected override void CreateSink()
        {
            base.CreateSink();
            cookie = new AxHost.ConnectionPointCookie(ActiveXInstance, new BrowserEvents(this), typeof(DWebBrowserEvents2));
        }

        protected override void DetachSink()
        {
            if (cookie != null)
            {
                cookie.Disconnect();
                cookie = null;
            }
            base.DetachSink();
        }

        [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
        public interface DWebBrowserEvents2
        {
            [DispId(273)]
            void NewWindow3([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp, [In, Out] ref bool Cancel, [In] uint dwFlags,
                [In, MarshalAs(UnmanagedType.BStr)] string bstrUrlContext, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrl);
        }

        [ClassInterface(ClassInterfaceType.None)]
        private class BrowserEvents : StandardOleMarshalObject, DWebBrowserEvents2
        {
            private readonly ExtendedWebBrowser browser;

            public BrowserEvents(ExtendedWebBrowser browser)
            {
                this.browser = browser;
            }

            public void NewWindow3(ref object ppDisp, ref bool Cancel, uint dwFlags, string bstrUrlContext, string bstrUrl)
            {
                NewWindow3EventArgs e = new NewWindow3EventArgs();
                browser.NewWindow3?.Invoke(browser, e);
                Cancel = e.Cancel;
            }
        }
    }

    public class NewWindow3EventArgs : CancelEventArgs
    {
    }
}
