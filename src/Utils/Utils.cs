using System;
using System.Collections.Generic;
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
      foreach (Process process in ProcessesNamed(NameOf(current)))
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
      return ProcessesNamed("MediaPortal").Count > 0;
    }

    private static List<Process> ProcessesNamed(string name)
    {
      List<Process> found = new List<Process>();
      foreach (Process process in Process.GetProcesses())
      {
        try
        {
          if (NameOf(process) == name)
            found.Add(process);
        }
        catch (Exception)
        {
          // The process ended while it was looked at.
        }
      }
      return found;
    }

    /// <summary>
    /// The process's name. Mono names another Mono process after the runtime (mono-sgen), so the
    /// name of such a program is taken from the assembly on its command line.
    /// </summary>
    private static string NameOf(Process process)
    {
      string name = process.ProcessName;
      string cmdline = "/proc/" + process.Id + "/cmdline";
      if (name.StartsWith("mono") && File.Exists(cmdline))
      {
        foreach (string argument in File.ReadAllText(cmdline).Split('\0'))
        {
          if (argument.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
            return Path.GetFileNameWithoutExtension(argument);
        }
      }
      return name;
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
