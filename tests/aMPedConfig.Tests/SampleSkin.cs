using System;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using Xunit;

// The program keeps its skin name and MediaPortal's base folder process-wide, so tests run one at
// a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace aMPedConfig.Tests
{
  /// <summary>
  /// A fresh copy of the sample MediaPortal folder that the build puts beside the program, with
  /// the skin under a name of its own so that its config file in the data folder is new too.
  /// MediaPortal's Config reads its base folder from MEDIAPORTAL_BASE.
  /// </summary>
  public sealed class SampleSkin : IDisposable
  {
    private static int count;

    public string BaseFolder { get; }
    public string SkinName { get; }
    public string SkinPath { get; }
    public string DataFolder { get; }
    public string ConfigFile { get; }

    public SampleSkin()
    {
      string output = AppDomain.CurrentDomain.BaseDirectory;
      BaseFolder = Path.Combine(Path.GetTempPath(), "aMPedTests", Guid.NewGuid().ToString("N"));
      CopyFolder(Path.Combine(output, "language"), Path.Combine(BaseFolder, "language"));
      File.Copy(Path.Combine(output, "MediaPortal.xml"), Path.Combine(BaseFolder, "MediaPortal.xml"));
      // With capitals, since "/skin=NAME" takes the name as typed.
      SkinName = "aMPedTest" + Interlocked.Increment(ref count) + DateTime.Now.Ticks;
      SkinPath = Path.Combine(BaseFolder, "skin", SkinName);
      CopyFolder(Path.Combine(output, "skin", Program.mainName), SkinPath);
      Environment.SetEnvironmentVariable(MediaPortal.Configuration.Config.BaseVariable, BaseFolder);
      Program.skinName = SkinName;
      Program.useProfile = false;
      // Program.Main makes the thread's principal a WindowsPrincipal, which CheckPermissions takes.
      Thread.CurrentPrincipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
      DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Program.mainName);
      ConfigFile = Path.Combine(DataFolder, SkinName + "Config.xml");
    }

    public static void CopyFolder(string source, string dest)
    {
      Directory.CreateDirectory(dest);
      foreach (string file in Directory.GetFiles(source))
        File.Copy(file, Path.Combine(dest, Path.GetFileName(file)));
      foreach (string folder in Directory.GetDirectories(source))
        CopyFolder(folder, Path.Combine(dest, Path.GetFileName(folder)));
    }

    /// <summary>
    /// A private field of one of the program's forms, such as MainForm's layoutPanel.
    /// </summary>
    public static T Field<T>(object owner, string name)
    {
      return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    public void Dispose()
    {
      Environment.SetEnvironmentVariable(MediaPortal.Configuration.Config.BaseVariable, null);
      Program.skinName = Program.mainName;
      try
      {
        Directory.Delete(BaseFolder, true);
        foreach (string file in Directory.GetFiles(DataFolder, "*" + SkinName + "Config.xml"))
          File.Delete(file);
      }
      catch (IOException)
      {
      }
    }
  }
}
