// The web-view bridge's example (002_AwesomiumUnity, job A1): it does the caller's part. It creates a view
// through the native renderer, registers a listener of its own with WebViewNative.AddListener, loads a URL,
// prints the events the listener receives, then removes the listener.
// Usage: dotnet run --project example/webview [-- url]
using System;
using System.Runtime.InteropServices;
using Awesomium.Mono;
using WebViewHandlers;
using WebViewInterop;

namespace WebViewExample
{
    static class Program
    {
        // View creation is the renderer's own entry point: WebViewNative only wraps an existing view.
        [DllImport("Awesomium", EntryPoint = "awe_webview_create", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr awe_webview_create(int width, int height);

        static int Main(string[] args)
        {
            // Without a command-line argument the example loads this fixed page; the first
            // argument, when present, replaces it.
            string url = args.Length > 0 ? args[0] : "http://www.example.com/index.html";
            // The 800 by 600 view is created straight through the native entry point declared
            // above, and its handle is what every later WebViewNative call and the listener
            // receive.
            IntPtr view = awe_webview_create(800, 600);
            // The listener keeps this handle and hands it back through Instance, so it is tied to
            // this one view.
            PrintingListener listener = new PrintingListener(view);

            // The result of AddListener is only printed; the example goes on loading whether it is
            // true or false.
            bool added = WebViewNative.AddListener(listener);
            Console.WriteLine("listener added: " + added + "; loading " + url);
            WebViewNative.LoadUrl(view, url, "", "", "");
            // GetUrl is read right after LoadUrl returns, so it shows whatever URL the view
            // reports at that moment.
            Console.WriteLine("the view's url: " + WebViewNative.GetUrl(view));

            WebViewNative.RemoveListener(listener);
            // The count is taken after the listener is removed, so the difference printed below is
            // the number of events that still reached it during the second load; zero shows the
            // removal took effect.
            int before = listener.Events;
            WebViewNative.LoadUrl(view, url, "", "", "");
            Console.WriteLine("listener removed; events after a new load: " + (listener.Events - before));

            // The native view is destroyed first and only then is the listener told, after which
            // its Instance gives IntPtr.Zero.
            WebViewNative.awe_webview_destroy(view);
            listener.Destroyed();
            return 0;
        }
    }

    // A listener of the example's own: it prints each event its view raises.
    sealed class PrintingListener : IWebViewHandler
    {
        /// <summary>
        /// The view handle, set by the constructor and cleared by Destroyed.
        /// </summary>
        IntPtr view;

        public PrintingListener(IntPtr view) { this.view = view; }

        /// <summary>
        /// Raised once by Print for each event handled, so it counts every callback below.
        /// </summary>
        public int Events { get; private set; }
        public IntPtr Instance { get { return view; } }
        /// <summary>
        /// Always false: OnCrashed only prints and never changes this answer.
        /// </summary>
        public bool IsCrashed { get { return false; } }
        public void Destroyed() { view = IntPtr.Zero; }

        /// <summary>
        /// Every handler goes through here, which is why Events counts each of them exactly once.
        /// </summary>
        void Print(string text) { Events++; Console.WriteLine("  event: " + text); }

        public void OnBeginNavigation(BeginNavigationEventArgs e) { Print("begin navigation  " + e.Url + " (frame '" + e.FrameName + "')"); }
        public void OnBeginLoading(BeginLoadingEventArgs e) { Print("begin loading     " + e.Url + " (" + e.StatusCode + ", " + e.MimeType + ")"); }
        public void OnTitleReceived(ReceiveTitleEventArgs e) { Print("title received    " + e.Title); }
        public void OnDomReady(EventArgs e) { Print("DOM ready"); }
        public void OnLoadCompleted(EventArgs e) { Print("load completed"); }

        public void OnIsDirtyChanged(EventArgs e) { Print("dirty changed"); }
        public void OnCursorChanged(ChangeCursorEventArgs e) { Print("cursor changed"); }
        public void OnKeyboardFocusChanged(ChangeKeyboardFocusEventArgs e) { Print("keyboard focus changed"); }
        public void OnTargetUrlChanged(UrlEventArgs e) { Print("target url " + e.Url); }
        public void OnToolTipChanged(ChangeToolTipEventArgs e) { Print("tooltip changed"); }
        public void OnPageContentsReceived(GetPageContentsEventArgs e) { Print("page contents"); }
        public void OnOpenExternalLink(OpenExternalLinkEventArgs e) { Print("open external link"); }
        public void OnPluginCrashed(PluginCrashedEventArgs e) { Print("plugin crashed"); }
        public void OnMove(MoveEventArgs e) { Print("move"); }
        public void OnDownload(UrlEventArgs e) { Print("download " + e.Url); }
        public void OnCrashed(EventArgs e) { Print("crashed"); }
        public void OnSelectLocalFiles(SelectLocalFilesEventArgs e) { Print("select local files"); }
        public void OnScrollDataReceived(ScrollDataEventArgs e) { Print("scroll data"); }
        public void OnJSConsoleMessageAdded(JSConsoleMessageEventArgs e) { Print("console message"); }
        public void OnFindResultsReceived(GetFindResultsEventArgs e) { Print("find results"); }
        public void OnSelectionChanged(WebSelectionEventArgs e) { Print("selection changed"); }
        public void OnImeUpdated(UpdateImeEventArgs e) { Print("IME updated"); }
        public void OnContextMenu(ContextMenuEventArgs e) { Print("context menu"); }
        public void OnLoginRequest(LoginRequestEventArgs e) { Print("login request"); }
        public void OnHistoryChanged(ChangeHistoryEventArgs e) { Print("history changed"); }
        public void OnResizeComplete(ResizeEventArgs e) { Print("resize complete"); }
        public void OnJavascriptDialog(JavascriptDialogEventArgs e) { Print("javascript dialog " + e.Message); }
        /// <summary>
        /// Prints like the others but, as the only handler with a result, answers with null, giving
        /// the renderer no response of the listener's own.
        /// </summary>
        public ResourceResponse OnResourceRequest(ResourceRequestEventArgs e) { Print("resource request"); return null; }
        public void OnResourceResponse(ResourceResponseEventArgs e) { Print("resource response"); }
        public void OnJSCallback(JSCallbackEventArgs e) { Print("javascript callback"); }
    }
}
