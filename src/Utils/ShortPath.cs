using System;

namespace aMPedConfig.Utils
{
  /// <summary>
  /// Shows only the last path segment while keeping the full path, e.g. "C:\a\b.xml" shows "b.xml".
  /// </summary>
  class ShortPath
  {
    private string fullPath;
    private string sPath;

    public string FullPath
    {
      get { return fullPath; }
    }

    public ShortPath(string path)
    {
      fullPath = path;
      // Splits at '\' or '/' (Mono gives '/' paths); with neither the whole path is kept.
      sPath = path.Substring(path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
    }

    public override string ToString()
    {
      return sPath;
    }
  }
}
