// Stands in for Awesomium's obfuscated i.be (Awesomium.Mono.dll), written from how WebViewNative uses it:
// a native string (NUL-terminated UTF-16, as the stand-in renderer takes it) made from a managed one, freed here
// unless it was handed to the renderer with pz(), and the static helpers that read, make and free native strings.
using System;
using System.Runtime.InteropServices;

namespace i
{
    public sealed class be
    {
        IntPtr native;

        // Copies text into native memory; a null text gives a null native string.
        public be(string text)
        {
            native = pw(text);
        }

        ~be()
        {
            pv(native);
            native = IntPtr.Zero;
        }

        // The native string, handed over to the renderer, which frees it once it has copied it: from here on
        // the finalizer leaves it alone, so the collector cannot free it while the renderer reads it.
        public IntPtr pz()
        {
            IntPtr handed = native;
            native = IntPtr.Zero;
            return handed;
        }

        // Reads a native string the renderer handed over (it stays the renderer's); null reads as "".
        public static string px(IntPtr text)
        {
            return text == IntPtr.Zero ? string.Empty : Marshal.PtrToStringUni(text);
        }

        // Reads a native string; with destroy, frees it too (the renderer gave it away).
        public static string py(IntPtr text, bool destroy)
        {
            string value = px(text);
            if (destroy) {
                pv(text);
            }
            return value;
        }

        // Makes a native string that the caller frees with pv.
        public static IntPtr pw(string text)
        {
            return text == null ? IntPtr.Zero : Marshal.StringToHGlobalUni(text);
        }

        // Frees a native string made by pw (or given away by the renderer, which allocates with malloc).
        public static void pv(IntPtr text)
        {
            if (text != IntPtr.Zero) {
                Marshal.FreeHGlobal(text);
            }
        }
    }
}
