// Stands in for the Awesomium.Mono event-argument classes (Awesomium.Mono.dll) that WebViewNative builds from
// the native callbacks: the constructors it calls, and the properties that it and the example read.
using System;

namespace Awesomium.Mono
{
    public class UrlEventArgs : EventArgs
    {
        public UrlEventArgs(string url) { Url = url; }
        public string Url { get; }
    }

    public class BeginNavigationEventArgs : EventArgs
    {
        public BeginNavigationEventArgs(string url, string frameName) { Url = url; FrameName = frameName; }
        public string Url { get; }
        public string FrameName { get; }
    }

    public class BeginLoadingEventArgs : EventArgs
    {
        public BeginLoadingEventArgs(string url, string frameName, int statusCode, string mimeType)
        {
            Url = url; FrameName = frameName; StatusCode = statusCode; MimeType = mimeType;
        }
        public string Url { get; }
        public string FrameName { get; }
        public int StatusCode { get; }
        public string MimeType { get; }
    }

    public class ReceiveTitleEventArgs : EventArgs
    {
        public ReceiveTitleEventArgs(string title, string frameName) { Title = title; FrameName = frameName; }
        public string Title { get; }
        public string FrameName { get; }
    }

    public class JavascriptDialogEventArgs : EventArgs
    {
        /// <summary>
        /// This stub keeps only the message and the frame URL; requestId, dialogFlags and
        /// defaultPrompt are ignored, unlike Awesomium's class, which exposes the request id, the
        /// dialog flags and the default prompt.
        /// </summary>
        public JavascriptDialogEventArgs(int requestId, JSDialogFlags dialogFlags, string message, string defaultPrompt, string frameUrl)
        {
            Message = message; FrameURL = frameUrl;
        }
        public string Message { get; }
        public string FrameURL { get; }
    }

    // The events below are never raised by the stand-in renderer; only their constructors are called.
    public class ChangeCursorEventArgs : EventArgs { public ChangeCursorEventArgs(CursorType cursorType) { } }
    /// <summary>
    /// In this stub these constructors discard every argument and the classes expose no properties,
    /// unlike Awesomium's event arguments, which carry the values they are built with.
    /// </summary>
    public class ChangeKeyboardFocusEventArgs : EventArgs { public ChangeKeyboardFocusEventArgs(bool isFocused) { } }
    public class ChangeToolTipEventArgs : EventArgs { public ChangeToolTipEventArgs(string toolTip) { } }
    public class GetPageContentsEventArgs : EventArgs { public GetPageContentsEventArgs(string url, string contents) { } }
    public class OpenExternalLinkEventArgs : EventArgs { public OpenExternalLinkEventArgs(string url, string source) { } }
    public class PluginCrashedEventArgs : EventArgs { public PluginCrashedEventArgs(string pluginName) { } }
    public class MoveEventArgs : EventArgs { public MoveEventArgs(int x, int y) { } }
    public class SelectLocalFilesEventArgs : EventArgs { public SelectLocalFilesEventArgs(bool selectMultipleFiles, string title, string defaultPath) { } }
    public class ScrollDataEventArgs : EventArgs { public ScrollDataEventArgs(ScrollData scrollData) { } }
    public class JSConsoleMessageEventArgs : EventArgs { public JSConsoleMessageEventArgs(string message, int lineNumber, string source) { } }
    public class GetFindResultsEventArgs : EventArgs { public GetFindResultsEventArgs(int requestId, int numMatches, AweRect selection, int curMatch, bool finalUpdate) { } }
    public class WebSelectionEventArgs : EventArgs { }
    public class UpdateImeEventArgs : EventArgs { public UpdateImeEventArgs(IMEState state, AweRect caretRect) { } }
    public class ContextMenuEventArgs : EventArgs
    {
        public ContextMenuEventArgs(int mouseX, int mouseY, MediaType type, MediaState mediaState, string linkUrl, string srcUrl,
            string pageUrl, string frameUrl, string selectionText, bool isEditable, EditFlags editFlags) { }
    }
    public class LoginRequestEventArgs : EventArgs
    {
        public LoginRequestEventArgs(int requestId, string requestUrl, bool isProxy, string hostAndPort, string scheme, string realm) { }
    }
    public class ChangeHistoryEventArgs : EventArgs { public ChangeHistoryEventArgs(int backCount, int forwardCount) { } }
    public class ResizeEventArgs : EventArgs { public ResizeEventArgs(int width, int height) { } }
    public class ResourceRequestEventArgs : EventArgs { public ResourceRequestEventArgs(ResourceRequest request) { } }
    public class ResourceResponseEventArgs : EventArgs
    {
        public ResourceResponseEventArgs(string url, int statusCode, bool wasCached, long requestTimeMs, long responseTimeMs,
            long expectedContentSize, string mimeType) { }
    }
    public class JSCallbackEventArgs : EventArgs
    {
        public JSCallbackEventArgs(string objectName, string callbackName, JSValue[] arguments) { }
    }
}
