/*
 * Holds user32 imports for window positioning and message sending, with the structures they
 * marshal and the constants passed to them. The structs use sequential layout so their fields
 * reach native code in declared order, and the class is sealed with a private constructor so it
 * serves only as a holder of static members.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Obsaro.UI.Shared
{
  public sealed class NativeMethods
  {
    /// <summary>
    /// 0x80000000 is above int.MaxValue, so the unchecked cast keeps the bit pattern and yields
    /// int.MinValue.
    /// </summary>
    public const int WS_POPUP = unchecked((int)0x80000000);

    [DllImport("user32", EntryPoint = "SetWindowPos")]
    public static extern bool SetWindowPos(
      IntPtr hWnd,
       IntPtr hWndInsertAfter,
       int x,
       int y,
       int cx,
       int cy,
       int flags);
    [StructLayout(LayoutKind.Sequential)]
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

      public TOOLINFO(int flags)
      {
        // cbSize must hold the struct's marshaled size, which native code reads; a struct
        // constructor must also assign every field, hence the zero and empty defaults below.
        cbSize = Marshal.SizeOf(typeof(TOOLINFO));
        this.flags = flags;
        this.hwnd = IntPtr.Zero;
        this.uId = IntPtr.Zero;
        this.rect = new RECT(0, 0, 0, 0);
        this.hinst = IntPtr.Zero;
        this.text = String.Empty;
        this.lparam = IntPtr.Zero;
      }
    }

    [DllImport("user32", EntryPoint = "SendMessage")]
    public static extern IntPtr SendMessage(IntPtr hWnd, int Msg,
        int wParam, ref TOOLINFO lParam);

    [DllImport("user32", EntryPoint = "SendMessage")]
    public static extern IntPtr SendMessage(IntPtr hWnd, int Msg,
        int wParam, int lParam);

    public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

    private NativeMethods() { }

    [StructLayout(LayoutKind.Sequential)]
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
        // Right and bottom are left plus width and top plus height, so (10, 20) with size 30×40
        // gives right 40 and bottom 60.
        this.right = topLeft.X + size.Width;
        this.bottom = topLeft.Y + size.Height;
      }
    }
  }
}
