// Stands in for the Awesomium.Mono enums and value types (Awesomium.Mono.dll) that WebViewNative passes
// through its native calls and callbacks. The stand-in renderer never produces these values, so the enums
// name no members; the structs keep the layout their native signatures imply.
using System;
using System.Runtime.InteropServices;

namespace Awesomium.Mono
{
    public enum CursorType { }
    public enum IMEState { }
    public enum MediaType { }
    public enum MediaState { }
    [Flags] public enum EditFlags { }
    [Flags] public enum JSDialogFlags { }
    public enum MouseButton { }
    public enum URLFilteringMode { }

    // A rectangle passed by value between the renderer and the callbacks.
    [StructLayout(LayoutKind.Sequential)]
    public struct AweRect
    {
        public int X, Y, Width, Height;
    }

    // A keyboard event passed by value to the renderer (awe_webview_inject_keyboard_event).
    [StructLayout(LayoutKind.Sequential)]
    public struct WebKeyboardEvent
    {
    }

    // The scroll metrics of a frame (awe_webview_request_scroll_data's answer).
    public struct ScrollData
    {
        /// <summary>
        /// Drops its arguments, unlike Awesomium's ScrollData, which keeps them as properties.
        /// </summary>
        public ScrollData(int contentWidth, int contentHeight, int preferredWidth, int scrollX, int scrollY)
        {
        }
    }
}
