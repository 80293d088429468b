/*
 * Loads a native library by name at run time, looks up one exported function in it, and calls that
 * function through a native helper. The helper receives the function pointer together with a
 * window handle, two strings and a flag.
 */
using System;
using System.Runtime.InteropServices;

namespace WelroNex.Gui
{
    class DllInvoker
    {
        // Dll Export
        //# Aufruf fuer Dll
        [DllImport("kernel32")]
        public extern static IntPtr LoadLibrary(string lpLibFileName);

        [DllImport("kernel32")]
        public extern static bool FreeLibrary(IntPtr hLibModule);

        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        public extern static IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        [DllImport("Invoke", CharSet = CharSet.Unicode)]
        public extern static int InvokeFunc(IntPtr funcptr, IntPtr hwnd, String message, String title, int flags);

        public static IntPtr loadDll()
        {
            IntPtr DLLhandle = LoadLibrary("TestModul");
            IntPtr ptr = GetProcAddress(DLLhandle, "TestMain");
            InvokeFunc(ptr, IntPtr.Zero, "Hello World", ".Net dynamic export invocation", 0x1);
            // The caller gets back the looked-up function address; the library handle is not
            // returned.
            return ptr;
        }
    }
}
