using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Obsaro.Util
{
  /// <summary>
  /// Defines all unmanaged methods, structures, and constants that are required to interact with native Win32 API
  /// </summary>
  public sealed class NativeMethods
  {
    public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
    public static readonly IntPtr HWND_TOP = IntPtr.Zero;

    public static readonly int WS_POPUP = unchecked((int) 0x80000000);

    public static readonly int SWP_ASYNCWINDOWPOS = 0x0400;
    public static readonly int SWP_NOSIZE = 0x0001;
    public static readonly int SWP_NOMOVE = 0x0002;
    public static readonly int SWP_SHOWWINDOW = 0x0040;
    public static readonly int SWP_NOREPOSITION = 0x200;

    [DllImport("user32")]
    public static extern bool SetWindowPos(
      IntPtr hWnd,
      IntPtr hWndInsertAfter,
      int x,
      int y,
      int cx,
      int cy,
      int flags);

    /// <summary>
    /// Defines the tool info super structure used as a data container by tool tips
    /// </summary>
    public struct TOOLINFO
    {
      public int cbSize;
      public int flags;
      public IntPtr hwnd;
      public IntPtr uId;
      public RECT rect;
      public IntPtr hinst;
      [MarshalAs(UnmanagedType.LPTStr)]
      public string text;
      public IntPtr lparam;

      /// <summary>
      /// Constructs a new instance of <see cref="NativeMethods.TOOLINFO"/>
      /// </summary>
      /// <param name="flags"></param>
      public TOOLINFO(int flags)
      {
        this.cbSize = Marshal.SizeOf(typeof(TOOLINFO));
        this.flags = flags;
        this.hwnd = IntPtr.Zero;
        this.uId = IntPtr.Zero;
        this.rect = new RECT(0, 0, 0, 0);
        this.hinst = IntPtr.Zero;
        this.text = string.Empty;
        this.lparam = IntPtr.Zero;
      }
    }

    /// <summary>
    /// Contains the coordinates of the upper-left and lower-right corners of a rectangle
    /// </summary>
    public struct RECT
    {
      public int left;
      public int top;
      public int right;
      public int bottom;

      public RECT(int left, int top, int right, int bottom)
      {
        this.left = left;
        this.top = top;
        this.right = right;
        this.bottom = bottom;
      }

      public RECT(Point topLeft, Size size)
      {
        this.left = topLeft.X;
        this.top = topLeft.Y;
        this.right = topLeft.X + size.Width;
        this.bottom = topLeft.Y + size.Height;
      }
    }

    public struct LVCOLUMN
    {
      public uint mask;
      public int fmt;
      public int cx;
      public IntPtr pszText;
      public int cchTextMax;
      public int iSubItem;
      public int iImage;
      public int iOrder;
    }

    [DllImport("user32")]
    public static extern IntPtr SendMessage(IntPtr hWnd,
                        int Msg, int wParam, ref TOOLINFO lParam);

    [DllImport("user32")]
    public static extern IntPtr SendMessage(IntPtr hWnd,
                      int Msg, int wParam, ref LVCOLUMN lParam);

    [DllImport("user32")]
    public static extern IntPtr SendMessage(IntPtr hWnd,
                      int Msg, int wParam, int lParam);

    private NativeMethods()
    {
    }
  }
}
