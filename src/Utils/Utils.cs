using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using MediaPortal.Profile;

namespace aMPedConfig.Utils
{
  /// <summary>
  /// The start guard, file copying, and the wide-skin and plugin checks.
  /// </summary>
  public static class Utils
  {
    /// <summary>
    /// Another running instance of this program (same process name, another id), or null.
    /// </summary>
    public static Process PriorProcess()
    {
      Process current = Process.GetCurrentProcess();
      foreach (Process process in Process.GetProcessesByName(current.ProcessName))
      {
        if (process.Id != current.Id)
          return process;
      }
      return null;
    }

    /// <summary>
    /// True while MediaPortal runs.
    /// </summary>
    public static bool MPRunning()
    {
      return Process.GetProcessesByName("MediaPortal").Length > 0;
    }

    /// <summary>
    /// Copies every file of source, at any depth, into dest, creating sub-folders as needed. The
    /// progress bar, when given, steps by one per file. With overWrite false, files already in
    /// dest stay as they are.
    /// </summary>
    public static void CopyFiles(string source, string dest, ProgressBar progressBar, bool overWrite = true)
    {
      if (!Directory.Exists(dest))
        Directory.CreateDirectory(dest);

      foreach (string file in Directory.GetFiles(source))
      {
        string target = Path.Combine(dest, Path.GetFileName(file));
        if (overWrite || !File.Exists(target))
          File.Copy(file, target, true);
        if (progressBar != null)
          Step(progressBar);
      }

      foreach (string folder in Directory.GetDirectories(source))
      {
        CopyFiles(folder, Path.Combine(dest, Path.GetFileName(folder)), progressBar, overWrite);
      }
    }

    private static void Step(ProgressBar progressBar)
    {
      // ActionForm copies from its BackgroundWorker, so the bar is stepped on its own thread.
      if (progressBar.InvokeRequired)
        progressBar.Invoke(new MethodInvoker(() => progressBar.Increment(1)));
      else
        progressBar.Increment(1);
    }

    /// <summary>
    /// Whether a font-size folder is for a wide screen: its references.xml gives the skin's width
    /// and height, and wider than 4:3 is wide. A folder without them is not wide.
    /// </summary>
    public static bool IsWideSkin(string fontSizePath)
    {
      string referencesPath = Path.Combine(fontSizePath, "references.xml");
      if (!File.Exists(referencesPath))
        return false;
      try
      {
        XmlDocument doc = new XmlDocument();
        doc.Load(referencesPath);
        XmlNode skin = doc.DocumentElement.SelectSingleNode("skin");
        int width = int.Parse(skin.SelectSingleNode("width").InnerText);
        int height = int.Parse(skin.SelectSingleNode("height").InnerText);
        return width * 3 > height * 4;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Whether MediaPortal has the plugin enabled (MediaPortal.xml, section plugins, entry named
    /// after the plugin).
    /// </summary>
    public static bool IsPluginEnabled(string name)
    {
      using (MediaPortal.Profile.Settings xmlreader = new MPSettings())
      {
        return xmlreader.GetValueAsBool("plugins", name, false);
      }
    }
  }
}
