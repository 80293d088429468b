using System;
using System.Runtime.InteropServices;

namespace WelroNex.Gui
{
    class DllInvoker
    {
        // Dll Export
        //# Aufruf fuer Dll
        [DllImport("kernel32")]
        public extern static int LoadLibrary(string lpLibFileName);

        [DllImport("kernel32")]
        public extern static bool FreeLibrary(int hLibModule);

        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        public extern static int GetProcAddress(int hModule, string lpProcName);

        [DllImport("Invoke", CharSet = CharSet.Unicode)]
        public extern static int InvokeFunc(int funcptr, int hwnd, String message, String title, int flags);

        /// <summary>
        /// Loads a module library by name, looks up an entry point in it and passes that pointer to
        /// InvokeFunc. The library handle is never freed.
        /// </summary>
        public static int loadDll()
        {
            int DLLhandle = LoadLibrary("TestModul");
            int ptr = GetProcAddress(DLLhandle, "TestMain");
            InvokeFunc(ptr, 0, "Hello World", ".Net dynamic export invocation", 0x1);
            return ptr;
        }
    }
}
