// Stands in for Awesomium's obfuscated b.t (Awesomium.Mono.dll), written from how WebViewNative uses it:
// the registered listeners, keyed by their view's native Instance (Contains/indexer/Remove by IntPtr), and
// itself a Collection<IWebViewHandler> (WebViewNative adds a listener and finds one through it).
// It holds the game's internal IWebViewHandler, so it cannot live in Awesomium.dll: Game.csproj compiles it
// into the game assembly, beside WebViewNative (Awesomium.csproj leaves it out).
using System;
using System.Collections.ObjectModel;
using WebViewHandlers;

namespace b
{
    sealed class t : KeyedCollection<IntPtr, IWebViewHandler>
    {
        protected override IntPtr GetKeyForItem(IWebViewHandler item)
        {
            return item.Instance;
        }
    }
}
