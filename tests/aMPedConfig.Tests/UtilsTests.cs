/*
 * Tests file copying, wide-skin detection and the plugin check in Utils. xUnit builds a new
 * instance for each test, so each test gets its own temp folder, and Dispose deletes it and clears
 * MEDIAPORTAL_BASE.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MediaPortal.Configuration;
using Xunit;

namespace aMPedConfig.Tests
{
  public class UtilsTests : IDisposable
  {
    private readonly string folder = Path.Combine(Path.GetTempPath(), "aMPedTests", Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
      Environment.SetEnvironmentVariable(Config.BaseVariable, null);
      Directory.Delete(folder, true);
    }

    /// <summary>
    /// Creates any missing parent folders, so a test can write a nested path in one call.
    /// </summary>
    private string Write(string relativePath, string text)
    {
      string path = Path.Combine(folder, relativePath);
      Directory.CreateDirectory(Path.GetDirectoryName(path));
      File.WriteAllText(path, text);
      return path;
    }

    [Fact]
    public void CopyFilesCopiesEveryDepthAndStepsOncePerFile()
    {
      Write("src/a.xml", "new a");
      Write("src/sub/deeper/b.xml", "new b");
      Write("dest/a.xml", "old a");
      // The bar's Maximum of 10 leaves room to count steps; two files are copied, so Value ends at
      // 2 while the existing a.xml is overwritten.
      ProgressBar bar = new ProgressBar { Maximum = 10 };

      Utils.Utils.CopyFiles(Path.Combine(folder, "src"), Path.Combine(folder, "dest"), bar);

      Assert.Equal("new a", File.ReadAllText(Path.Combine(folder, "dest/a.xml")));
      Assert.Equal("new b", File.ReadAllText(Path.Combine(folder, "dest/sub/deeper/b.xml")));
      Assert.Equal(2, bar.Value);
    }

    [Fact]
    public void CopyFilesWithoutOverwriteKeepsExistingFiles()
    {
      Write("src/a.xml", "new a");
      Write("src/b.xml", "new b");
      Write("dest/a.xml", "old a");

      // With overWrite false, a.xml keeps its old text and b.xml is still copied; a null progress
      // bar is accepted.
      Utils.Utils.CopyFiles(Path.Combine(folder, "src"), Path.Combine(folder, "dest"), progressBar: null, overWrite: false);

      Assert.Equal("old a", File.ReadAllText(Path.Combine(folder, "dest/a.xml")));
      Assert.Equal("new b", File.ReadAllText(Path.Combine(folder, "dest/b.xml")));
    }

    [Fact]
    public void WideSkinIsWiderThanFourByThree()
    {
      // 1920×1080 gives a ratio of about 1.78, above 4:3 (1.33). 1024×768 is exactly 4:3, so it is
      // not wide, and a folder without references.xml is not wide either.
      Write("16x9/15pt/references.xml", "<controls><skin><width>1920</width><height>1080</height></skin></controls>");
      Write("4x3/15pt/references.xml", "<controls><skin><width>1024</width><height>768</height></skin></controls>");
      Directory.CreateDirectory(Path.Combine(folder, "empty"));

      Assert.True(Utils.Utils.IsWideSkin(Path.Combine(folder, "16x9/15pt")));
      Assert.False(Utils.Utils.IsWideSkin(Path.Combine(folder, "4x3/15pt")));
      Assert.False(Utils.Utils.IsWideSkin(Path.Combine(folder, "empty")));
    }

    [Fact]
    public void PluginIsEnabledOnlyWhenMediaPortalSaysYes()
    {
      Write("MediaPortal.xml", "<profile><section name=\"plugins\"><entry name=\"My Music\">yes</entry><entry name=\"My Weather\">no</entry></section></profile>");
      // Config takes its base folder from this variable, so IsPluginEnabled reads the
      // MediaPortal.xml written above. Only "yes" counts, and a plugin with no entry is off.
      Environment.SetEnvironmentVariable(Config.BaseVariable, folder);

      Assert.True(Utils.Utils.IsPluginEnabled("My Music"));
      Assert.False(Utils.Utils.IsPluginEnabled("My Weather"));
      Assert.False(Utils.Utils.IsPluginEnabled("Unknown"));
    }
  }
}
