// Stands in for Awesomium's obfuscated n.bk (Awesomium.Mono.dll), written from how WebViewNative uses it:
// native arrays of JavaScript values, laid out as a count followed by that many value handles.
using System;
using System.Runtime.InteropServices;
using Awesomium.Mono;

namespace n
{
    public static class bk
    {
        // Makes a native array of the values' handles; freed with acr.
        public static IntPtr acq(JSValue[] values)
        {
            int count = values == null ? 0 : values.Length;
            IntPtr array = Marshal.AllocHGlobal((count + 1) * IntPtr.Size);
            Marshal.WriteIntPtr(array, 0, (IntPtr)count);
            for (int index = 0; index < count; index++) {
                Marshal.WriteIntPtr(array, (index + 1) * IntPtr.Size, values[index].uu());
            }
            return array;
        }

        // Frees an array made by acq.
        public static void acr(IntPtr array)
        {
            if (array != IntPtr.Zero) {
                Marshal.FreeHGlobal(array);
            }
        }

        // Reads a native array of value handles (the renderer keeps it).
        public static JSValue[] acn(IntPtr array)
        {
            if (array == IntPtr.Zero) {
                return new JSValue[0];
            }
            int count = (int)Marshal.ReadIntPtr(array, 0);
            JSValue[] values = new JSValue[count];
            for (int index = 0; index < count; index++) {
                values[index] = new JSValue(Marshal.ReadIntPtr(array, (index + 1) * IntPtr.Size));
            }
            return values;
        }
    }
}
