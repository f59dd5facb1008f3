// Stands in for Awesomium's obfuscated r.bv (Awesomium.Mono.dll), written from how WebViewNative uses it:
// afa() runs before anything touches the renderer (in both of WebViewNative's constructors), so it checks,
// once, that the native renderer library can be loaded, and says where it was looked for if not.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace r
{
    public static class bv
    {
        static readonly object gate = new object();
        static bool checkedOnce;

        public static void afa()
        {
            lock (gate) {
                if (checkedOnce) {
                    return;
                }
                IntPtr handle;
                if (!NativeLibrary.TryLoad("Awesomium", typeof(bv).Assembly, null, out handle)) {
                    throw new DllNotFoundException("The native renderer libAwesomium.so was not found in "
                        + Path.GetDirectoryName(typeof(bv).Assembly.Location) + " (it is built by stubs/Awesomium).");
                }
                checkedOnce = true;
            }
        }
    }
}
