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
      // With no backslash LastIndexOf gives -1, so the whole path is kept.
      sPath = path.Substring(path.LastIndexOf('\\') + 1);
    }

    public override string ToString()
    {
      return sPath;
    }
  }
}
