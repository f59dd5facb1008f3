// Stands in for Awesomium's obfuscated d.IWebViewBase (Awesomium.Mono.dll), written from how
// WebViewNative uses it: a web view gives its native handle, the key of its listener.
using System;

namespace d
{
    public interface IWebViewBase
    {
        // The native view (awe_webview*); IntPtr.Zero once the view is destroyed.
        IntPtr Instance { get; }
    }
}
