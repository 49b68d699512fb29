/*
 * Resolves a shell folder path from one of three names: "Desktop", "Start Menu" or "User Start
 * Menu". Before Windows major version 6 it maps the name to a CSIDL and goes through
 * SHGetSpecialFolderLocation and SHGetPathFromIDList; from 6 on it maps to a Known Folder GUID and
 * calls SHGetKnownFolderPath. In both branches the shell-allocated memory is freed with
 * FreeCoTaskMem once the path is copied into a managed string. Names other than the three fall to
 * each branch's default.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace aMPedConfig.Utils
{
  public class FolderPaths
  {
    [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
    public static class CSIDL
    {
      public static readonly int CSIDL_COMMON_PROGRAMS = 0x0017, // All user Start Menu programs
                             CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019, // All user desktop
                             CSIDL_PROGRAMS = 0x0002; // User's Start Menu programs
    }

    public static class KnownFolder
    {
      public static readonly Guid CommonPrograms = new Guid("0139D44E-6AFE-49F2-8690-3DAFCAE6FFB8"); //All Programs folder
      public static readonly Guid PublicDesktop = new Guid("C4AA340D-F20F-4863-AFEF-F87EF2E6BA25"); //Public
      public static readonly Guid Programs = new Guid("A77F5D77-2E2B-44C3-A6A2-ABA601054A51"); // Programs folder (User)
      public static readonly Guid Desktop = new Guid("B4BFCC3A-DB2C-424C-B029-7FE99A87C641"); //user
    }

    [DllImport("shell32.dll", EntryPoint = "SHGetFolderPath")]
    static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder,
    IntPtr hToken, uint dwFlags, out StringBuilder lpszPath);

    [DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderPath")]
    static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, out StringBuilder lpszPath, int nFolder, bool fCreate);

    [DllImport("shell32.dll", EntryPoint = "SHGetKnownFolderPath")]
    [return: MarshalAs(UnmanagedType.Error)]
    static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint dwFlags, IntPtr hToken, out IntPtr pszPath);

    [DllImport("Shell32.DLL")]
    public static extern Int32 SHGetSpecialFolderLocation(IntPtr hwndOwner, Int32 nFolder, out IntPtr ppidl);

    [DllImport("Shell32.DLL")]
    public static extern Int32 SHGetPathFromIDList(IntPtr pidl, StringBuilder Path);

    public static string GetSpecialFolder(string location)
    {
      // Receives the path that SHGetPathFromIDList writes in the pre-6 branch.
      StringBuilder result = new StringBuilder(256);
      string sPath = "";

      if (Environment.OSVersion.Version.Major < 6)
      {
        // An unrecognised location keeps 0 and is still passed to the shell.
        Int32 sType = 0; // CSIDL

        switch (location)
        {
          case "Desktop":
            sType = CSIDL.CSIDL_COMMON_DESKTOPDIRECTORY;
            break;
          case "Start Menu":
            sType = CSIDL.CSIDL_COMMON_PROGRAMS;
            break;
          case "User Start Menu":
            sType = CSIDL.CSIDL_PROGRAMS;
            break;
          default:
            break;
        }

        IntPtr pidl = IntPtr.Zero;
        // Neither return code is checked; the path is whatever SHGetPathFromIDList left in result.
        SHGetSpecialFolderLocation(IntPtr.Zero, sType, out pidl);
        SHGetPathFromIDList(pidl, result);
        sPath = result.ToString();
        Marshal.FreeCoTaskMem(pidl);
      }
      else
      {
        // Default for unknown names is the current user's desktop, while "Desktop" maps to the
        // public desktop below.
        Guid sType = KnownFolder.Desktop; // KF

        switch (location)
        {
          case "Desktop":
            sType = KnownFolder.PublicDesktop;
            break;
          case "Start Menu":
            sType = KnownFolder.CommonPrograms;
            break;
          case "User Start Menu":
            sType = KnownFolder.Programs;
            break;
          default:
            break;
        }

        IntPtr pszPath;
        uint flags = 0;
        // Zero means success; on any other result sPath stays empty and nothing is freed.
        if (SHGetKnownFolderPath(sType, flags, IntPtr.Zero, out pszPath) == 0)
        {
          // The string is copied out before the shell's buffer is released.
          sPath = Marshal.PtrToStringUni(pszPath);
          Marshal.FreeCoTaskMem(pszPath);
        }
      }
      
      return sPath;
    }
  }
}
