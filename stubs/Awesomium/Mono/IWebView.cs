// Stands in for Awesomium.Mono.IWebView (Awesomium.Mono.dll): what a web view shows its listeners' router.
namespace Awesomium.Mono
{
    public interface IWebView
    {
        // WebViewNative dispatches nothing to a view that has crashed.
        bool IsCrashed { get; }
    }
}
