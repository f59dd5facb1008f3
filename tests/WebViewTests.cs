// Job A1 (002_AwesomiumUnity): WebViewNative routes a native view's callbacks to the listener registered on it,
// on the renderer stand-in (stubs/Awesomium/native).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Awesomium.Mono;
using WebViewHandlers;
using WebViewInterop;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test creates its own native view and cleans up in finally, so a failing assert leaves
    /// no registered listener or live view for the next test.
    /// </summary>
    public class WebViewTests
    {
        /// <summary>
        /// Views are created through the native export directly. Destroying them goes through
        /// WebViewNative.
        /// </summary>
        [DllImport("Awesomium", EntryPoint = "awe_webview_create", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr awe_webview_create(int width, int height);

        const string Url = "http://www.example.com/index.html";

        [Fact]
        public void ListenerReceivesTheEventsOfTheLoadedUrl()
        {
            // The listener only wraps the view pointer; nothing is registered until AddListener.
            RecordingListener listener = new RecordingListener(awe_webview_create(800, 600));
            try {
                Assert.True(WebViewNative.AddListener(listener));
                WebViewNative.LoadUrl(listener.Instance, Url, "", "", "");
                // The list is checked right after LoadUrl, so these callbacks must have run before
                // it returned. The full equality also means no other event, such as dirty or
                // cursor, was recorded.
                Assert.Equal(new[] {
                    "begin navigation " + Url, "begin loading " + Url, "title www.example.com/index.html",
                    "dom ready", "load completed" }, listener.Events);
            } finally {
                Destroy(listener);
            }
        }

        [Fact]
        public void AddingASecondListenerToTheSameViewThrows()
        {
            // Both listeners return this same pointer as Instance, and a second registration for
            // it must throw ArgumentException.
            IntPtr view = awe_webview_create(800, 600);
            RecordingListener first = new RecordingListener(view);
            try {
                WebViewNative.AddListener(first);
                Assert.Throws<ArgumentException>(() => WebViewNative.AddListener(new RecordingListener(view)));
            } finally {
                // Only the first listener is cleaned up; the second was never registered.
                Destroy(first);
            }
        }

        [Fact]
        public void NoEventArrivesAfterRemoveListener()
        {
            RecordingListener listener = new RecordingListener(awe_webview_create(800, 600));
            try {
                WebViewNative.AddListener(listener);
                // Removed before loading, so the listener must record nothing, and
                // ContainsListener must report false.
                WebViewNative.RemoveListener(listener);
                WebViewNative.LoadUrl(listener.Instance, Url, "", "", "");
                Assert.Empty(listener.Events);
                Assert.False(WebViewNative.ContainsListener(listener));
            } finally {
                // Destroy calls RemoveListener again on a listener already removed, which must not
                // throw.
                Destroy(listener);
            }
        }

        static void Destroy(RecordingListener listener)
        {
            // The listener is unregistered before its view is destroyed.
            WebViewNative.RemoveListener(listener);
            WebViewNative.awe_webview_destroy(listener.Instance);
        }

        // Records the load events; any other event is recorded by name.
        sealed class RecordingListener : IWebViewHandler
        {
            readonly IntPtr view;
            /// <summary>
            /// Each callback appends one entry, so the list keeps the order in which the callbacks
            /// ran.
            /// </summary>
            public readonly List<string> Events = new List<string>();

            public RecordingListener(IntPtr view) { this.view = view; }

            /// <summary>
            /// The pointer is returned as Instance, and the tests pass it to LoadUrl and
            /// awe_webview_destroy.
            /// </summary>
            public IntPtr Instance { get { return view; } }
            /// <summary>
            /// The listener never reports itself as crashed.
            /// </summary>
            public bool IsCrashed { get { return false; } }

            public void OnBeginNavigation(BeginNavigationEventArgs e) { Events.Add("begin navigation " + e.Url); }
            public void OnBeginLoading(BeginLoadingEventArgs e) { Events.Add("begin loading " + e.Url); }
            public void OnTitleReceived(ReceiveTitleEventArgs e) { Events.Add("title " + e.Title); }
            public void OnDomReady(EventArgs e) { Events.Add("dom ready"); }
            public void OnLoadCompleted(EventArgs e) { Events.Add("load completed"); }

            /// <summary>
            /// Every callback other than the five load events records only a short name, so any
            /// unexpected event makes the Events comparison fail.
            /// </summary>
            public void OnIsDirtyChanged(EventArgs e) { Events.Add("dirty"); }
            public void OnCursorChanged(ChangeCursorEventArgs e) { Events.Add("cursor"); }
            public void OnKeyboardFocusChanged(ChangeKeyboardFocusEventArgs e) { Events.Add("focus"); }
            public void OnTargetUrlChanged(UrlEventArgs e) { Events.Add("target url"); }
            public void OnToolTipChanged(ChangeToolTipEventArgs e) { Events.Add("tooltip"); }
            public void OnPageContentsReceived(GetPageContentsEventArgs e) { Events.Add("contents"); }
            public void OnOpenExternalLink(OpenExternalLinkEventArgs e) { Events.Add("external link"); }
            public void OnPluginCrashed(PluginCrashedEventArgs e) { Events.Add("plugin crashed"); }
            public void OnMove(MoveEventArgs e) { Events.Add("move"); }
            public void OnDownload(UrlEventArgs e) { Events.Add("download"); }
            public void OnCrashed(EventArgs e) { Events.Add("crashed"); }
            public void OnSelectLocalFiles(SelectLocalFilesEventArgs e) { Events.Add("select files"); }
            public void OnScrollDataReceived(ScrollDataEventArgs e) { Events.Add("scroll data"); }
            public void OnJSConsoleMessageAdded(JSConsoleMessageEventArgs e) { Events.Add("console"); }
            public void OnFindResultsReceived(GetFindResultsEventArgs e) { Events.Add("find"); }
            public void OnSelectionChanged(WebSelectionEventArgs e) { Events.Add("selection"); }
            public void OnImeUpdated(UpdateImeEventArgs e) { Events.Add("ime"); }
            public void OnContextMenu(ContextMenuEventArgs e) { Events.Add("context menu"); }
            public void OnLoginRequest(LoginRequestEventArgs e) { Events.Add("login"); }
            public void OnHistoryChanged(ChangeHistoryEventArgs e) { Events.Add("history"); }
            public void OnResizeComplete(ResizeEventArgs e) { Events.Add("resize"); }
            public void OnJavascriptDialog(JavascriptDialogEventArgs e) { Events.Add("dialog"); }
            /// <summary>
            /// Every resource request is recorded and answered with null.
            /// </summary>
            public ResourceResponse OnResourceRequest(ResourceRequestEventArgs e) { Events.Add("resource request"); return null; }
            public void OnResourceResponse(ResourceResponseEventArgs e) { Events.Add("resource response"); }
            public void OnJSCallback(JSCallbackEventArgs e) { Events.Add("js callback"); }
        }
    }
}
