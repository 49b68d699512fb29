// Stand-in for MediaPortal (the host program): its folder configuration, written from the calls
// that aMPedConfig makes. Every folder hangs off one base folder: the MEDIAPORTAL_BASE environment
// variable when set (read on each call), else the folder this program runs from.
using System;
using System.IO;

namespace MediaPortal.Configuration
{
  public static class Config
  {
    public enum Dir
    {
      Base,
      Skin,
      Language,
      Config,
      Cache,
      Plugins
    }

    public const string BaseVariable = "MEDIAPORTAL_BASE";

    public static string GetFolder(Dir dir)
    {
      string baseFolder = Environment.GetEnvironmentVariable(BaseVariable);
      if (string.IsNullOrEmpty(baseFolder))
        baseFolder = AppDomain.CurrentDomain.BaseDirectory;
      baseFolder = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar);
      switch (dir)
      {
        case Dir.Skin:
          return Path.Combine(baseFolder, "skin");
        case Dir.Language:
          return Path.Combine(baseFolder, "language");
        case Dir.Cache:
          return Path.Combine(baseFolder, "cache");
        case Dir.Plugins:
          return Path.Combine(baseFolder, "plugins");
        default:
          return baseFolder;
      }
    }

    public static string GetSubFolder(Dir dir, string subFolder)
    {
      return Path.Combine(GetFolder(dir), Native(subFolder));
    }

    public static string GetFile(Dir dir, string file)
    {
      return Path.Combine(GetFolder(dir), Native(file));
    }

    public static string GetFile(Dir dir, string subFolder, string file)
    {
      return Path.Combine(GetSubFolder(dir, subFolder), Native(file));
    }

    public static DirectoryInfo GetSubDirectoryInfo(Dir dir, string subFolder)
    {
      return new DirectoryInfo(GetSubFolder(dir, subFolder));
    }

    // Callers join sub-paths with backslashes; give them back with this platform's separator.
    private static string Native(string path)
    {
      return path.Replace('\\', Path.DirectorySeparatorChar);
    }
  }
}
