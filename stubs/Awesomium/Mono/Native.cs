// Stands in for the Awesomium.Mono classes (Awesomium.Mono.dll) that wrap a native renderer handle:
// JSValue, ResourceRequest, ResourceResponse, RenderBuffer, and the JSCallback delegate.
using System;

namespace Awesomium.Mono
{
    public delegate void JSCallback(object sender, JSCallbackEventArgs e);

    // A JavaScript value held by the renderer.
    public class JSValue
    {
        readonly IntPtr handle;

        public JSValue(IntPtr handle) { this.handle = handle; }

        // Set by WebViewNative on a value the renderer handed over: this wrapper owns the native value.
        public bool ub;

        // The native handle, as passed back to the renderer.
        public IntPtr uu() { return handle; }
    }

    // A resource request the renderer is about to make.
    public class ResourceRequest
    {
        public ResourceRequest(IntPtr handle) { }
    }

    // A listener's answer to a resource request; tx() is the native response handed to the renderer.
    public class ResourceResponse
    {
        readonly IntPtr handle;

        internal ResourceResponse(IntPtr handle) { this.handle = handle; }

        public IntPtr tx() { return handle; }
    }

    // The pixels of a rendered view (awe_webview_render). The stand-in renderer draws nothing and does not
    // export awe_webview_render: WebViewNative.GetRenderBuffer throws EntryPointNotFoundException, so no
    // buffer is made through it; saving one is not supported.
    public class RenderBuffer
    {
        public RenderBuffer(IntPtr handle) { }

        public bool SaveToPNG(string filePath, bool preserveTransparency)
        {
            throw new NotSupportedException("The renderer stand-in does not draw pages.");
        }

        public bool SaveToJPEG(string filePath, int quality)
        {
            throw new NotSupportedException("The renderer stand-in does not draw pages.");
        }
    }
}
