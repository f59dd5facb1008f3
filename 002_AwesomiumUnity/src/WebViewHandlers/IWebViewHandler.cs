/*
 * Declares an internal contract for objects that are web views and also take each web-view event
 * as its own callback, receiving that event's argument object. All callbacks but one return
 * nothing, so implementers react through side effects rather than results.
 */
namespace WebViewHandlers
{
    /// <summary>
    /// Implementers must satisfy both base interfaces as well, so one instance can be used wherever
    /// either base type is expected.
    /// </summary>
    internal interface IWebViewHandler : d.IWebViewBase, Awesomium.Mono.IWebView
    {
        /// <summary>
        /// Takes plain EventArgs with no payload, as do OnDomReady, OnLoadCompleted and OnCrashed.
        /// </summary>
        void OnIsDirtyChanged(System.EventArgs e);

        void OnBeginLoading(Awesomium.Mono.BeginLoadingEventArgs e);

        void OnBeginNavigation(Awesomium.Mono.BeginNavigationEventArgs e);

        void OnCursorChanged(Awesomium.Mono.ChangeCursorEventArgs e);

        void OnKeyboardFocusChanged(Awesomium.Mono.ChangeKeyboardFocusEventArgs e);

        /// <summary>
        /// Shares UrlEventArgs with OnDownload, so the same argument type serves both events.
        /// </summary>
        void OnTargetUrlChanged(Awesomium.Mono.UrlEventArgs e);

        void OnToolTipChanged(Awesomium.Mono.ChangeToolTipEventArgs e);

        void OnDomReady(System.EventArgs e);

        void OnLoadCompleted(System.EventArgs e);

        void OnPageContentsReceived(Awesomium.Mono.GetPageContentsEventArgs e);

        void OnOpenExternalLink(Awesomium.Mono.OpenExternalLinkEventArgs e);

        void OnPluginCrashed(Awesomium.Mono.PluginCrashedEventArgs e);

        void OnTitleReceived(Awesomium.Mono.ReceiveTitleEventArgs e);

        void OnMove(Awesomium.Mono.MoveEventArgs e);

        void OnDownload(Awesomium.Mono.UrlEventArgs e);

        void OnCrashed(System.EventArgs e);

        void OnSelectLocalFiles(Awesomium.Mono.SelectLocalFilesEventArgs e);

        void OnScrollDataReceived(Awesomium.Mono.ScrollDataEventArgs e);

        void OnJSConsoleMessageAdded(Awesomium.Mono.JSConsoleMessageEventArgs e);

        void OnFindResultsReceived(Awesomium.Mono.GetFindResultsEventArgs e);

        void OnSelectionChanged(Awesomium.Mono.WebSelectionEventArgs e);

        void OnImeUpdated(Awesomium.Mono.UpdateImeEventArgs e);

        void OnContextMenu(Awesomium.Mono.ContextMenuEventArgs e);

        void OnLoginRequest(Awesomium.Mono.LoginRequestEventArgs e);

        void OnHistoryChanged(Awesomium.Mono.ChangeHistoryEventArgs e);

        void OnResizeComplete(Awesomium.Mono.ResizeEventArgs e);

        void OnJavascriptDialog(Awesomium.Mono.JavascriptDialogEventArgs e);

        /// <summary>
        /// The only callback with a return value: the implementer answers the request by handing
        /// back a ResourceResponse.
        /// </summary>
        Awesomium.Mono.ResourceResponse OnResourceRequest(Awesomium.Mono.ResourceRequestEventArgs e);

        void OnResourceResponse(Awesomium.Mono.ResourceResponseEventArgs e);

        void OnJSCallback(Awesomium.Mono.JSCallbackEventArgs e);
    }

}
