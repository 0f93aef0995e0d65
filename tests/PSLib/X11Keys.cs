using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// Types into a window of another program on the test's X display (the report program's file
    /// dialog) as a user at its keyboard: key events sent to the top-level window with the title.
    /// </summary>
    internal static class X11Keys
    {
        private const string X11 = "libX11.so.6";

        [StructLayout(LayoutKind.Sequential, Size = 192)]
        private struct XKeyEvent
        {
            public int type;
            public IntPtr serial;
            public int send_event;
            public IntPtr display, window, root, subwindow, time;
            public int x, y, x_root, y_root;
            public uint state, keycode;
            public int same_screen;
        }

        [DllImport(X11)] private static extern IntPtr XOpenDisplay(IntPtr pName);
        [DllImport(X11)] private static extern int XCloseDisplay(IntPtr pDisplay);
        [DllImport(X11)] private static extern IntPtr XDefaultRootWindow(IntPtr pDisplay);
        [DllImport(X11)] private static extern int XQueryTree(IntPtr pDisplay, IntPtr w, out IntPtr pRoot, out IntPtr pParent, out IntPtr pChildren, out uint cChildren);
        [DllImport(X11)] private static extern int XFetchName(IntPtr pDisplay, IntPtr w, out IntPtr pName);
        [DllImport(X11)] private static extern int XFree(IntPtr p);
        [DllImport(X11)] private static extern byte XKeysymToKeycode(IntPtr pDisplay, IntPtr iKeysym);
        [DllImport(X11)] private static extern IntPtr XKeycodeToKeysym(IntPtr pDisplay, byte iKeycode, int ix);
        [DllImport(X11)] private static extern int XSendEvent(IntPtr pDisplay, IntPtr w, int bPropagate, IntPtr iMask, ref XKeyEvent oEvent);
        [DllImport(X11)] private static extern int XFlush(IntPtr pDisplay);

        /// <summary>
        /// Waits for the window, then types the text and Return; false when it never came.
        /// </summary>
        public static bool TypeInto(string sTitle, string sText, TimeSpan oWait)
        {
            IntPtr pDisplay = XOpenDisplay(IntPtr.Zero);
            try
            {
                DateTime dtEnd = DateTime.Now + oWait;
                IntPtr w = IntPtr.Zero;
                while ((w = Find(pDisplay, sTitle)) == IntPtr.Zero)
                {
                    if (DateTime.Now > dtEnd)
                        return false;
                    Thread.Sleep(500);
                }
                Thread.Sleep(2000);
                foreach (char c in sText)
                    Key(pDisplay, w, new IntPtr(c));
                Key(pDisplay, w, new IntPtr(0xff0d));
                return true;
            }
            finally
            {
                XCloseDisplay(pDisplay);
            }
        }

        private static IntPtr Find(IntPtr pDisplay, string sTitle)
        {
            IntPtr pRoot, pParent, pChildren;
            uint cChildren;
            XQueryTree(pDisplay, XDefaultRootWindow(pDisplay), out pRoot, out pParent, out pChildren, out cChildren);
            IntPtr wFound = IntPtr.Zero;
            for (int i = 0; i < cChildren && wFound == IntPtr.Zero; i++)
            {
                IntPtr w = Marshal.ReadIntPtr(pChildren, i * IntPtr.Size);
                IntPtr pName;
                if (XFetchName(pDisplay, w, out pName) != 0 && pName != IntPtr.Zero)
                {
                    if (Marshal.PtrToStringAnsi(pName) == sTitle)
                        wFound = w;
                    XFree(pName);
                }
            }
            if (pChildren != IntPtr.Zero)
                XFree(pChildren);
            return wFound;
        }

        private static void Key(IntPtr pDisplay, IntPtr w, IntPtr iKeysym)
        {
            byte iKeycode = XKeysymToKeycode(pDisplay, iKeysym);
            XKeyEvent oEvent = new XKeyEvent
            {
                display = pDisplay,
                window = w,
                root = XDefaultRootWindow(pDisplay),
                keycode = iKeycode,
                // shift for a character that is not the key's first symbol
                state = XKeycodeToKeysym(pDisplay, iKeycode, 0) == iKeysym ? 0u : 1u,
                same_screen = 1
            };
            foreach (int iType in new[] { 2, 3 })
            {
                oEvent.type = iType;
                XSendEvent(pDisplay, w, 1, new IntPtr(iType == 2 ? 1 : 2), ref oEvent);
                XFlush(pDisplay);
                Thread.Sleep(20);
            }
        }
    }
}
