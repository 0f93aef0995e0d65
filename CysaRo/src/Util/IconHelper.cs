using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Obsaro.Util
{
  /// <summary>
  /// Helper to retrieve Icons for files from the Operating System
  /// To create generic icons for a File based on its extension
  /// </summary>
  public class IconHelper
  {
    // Get a generic file icon
    public static Icon GetGenericFileIcon(string sExtension)
    {
      // Create icon object
      IconHelper.SHFILEINFO shinfo = new IconHelper.SHFILEINFO();

      IconHelper.Win32.SHGetFileInfo(sExtension, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), IconHelper.Win32.SHGFI_ICON | IconHelper.Win32.SHGFI_SMALLICON | IconHelper.Win32.SHGFI_FILEATTR);

      // Return icon
      Icon icon = (Icon)Icon.FromHandle(shinfo.hIcon).Clone();
      IconHelper.Win32.DestroyIcon(shinfo.hIcon);

      return icon;
    }


    private class Win32
    {
      public const uint SHGFI_ICON = 0x000000100;
      // get icon
      public const uint SHGFI_LARGEICON = 0x000000000;
      // get large icon
      public const uint SHGFI_SMALLICON = 0x000000001;
      // get small icon
      public const uint SHGFI_SYSICON = 0x000004000;
      // get system icon
      public const uint SHGFI_FILEATTR = 0x000000010;
      // get file attributes

      [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
      public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref IconHelper.SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

      [DllImport("user32.dll", EntryPoint = "DestroyIcon")]
      public static extern bool DestroyIcon(IntPtr hIcon);
    }

    public struct SHFILEINFO
    {
      public IntPtr hIcon;
      public IntPtr iIcon;
      public uint dwAttributes;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
      public string szDisplayName;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
      public string szTypeName;
    };
  }
}
