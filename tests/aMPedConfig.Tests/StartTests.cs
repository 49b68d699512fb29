/*
 * Runs the built aMPedConfig.exe and MediaPortal.exe as child processes under mono, each pointed
 * at a SampleSkin copy through the MEDIAPORTAL_BASE variable. One test checks that a second start
 * exits with code 0 while either program is running and the running one stays up. Another saves a
 * profile in this process and then has a child process apply it. The last calls the private
 * CheckPermissions through reflection and closes the dialog it opens.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MediaPortal.Configuration;
using aMPedConfig.Panels;
using Xunit;

namespace aMPedConfig.Tests
{
  /// <summary>
  /// The program's own start, run as the built aMPedConfig.exe under Mono.
  /// </summary>
  public class StartTests
  {
    private static Process Start(SampleSkin skin, string file, string arguments)
    {
      // The file name is quoted because the temp path may hold spaces.
      ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file) + "\" " + arguments);
      // ProcessStartInfo only passes EnvironmentVariables to the child when UseShellExecute is
      // false.
      info.UseShellExecute = false;
      info.EnvironmentVariables[Config.BaseVariable] = skin.BaseFolder;
      return Process.Start(info);
    }

    private static void WaitUntilRunning(string processName, Process process)
    {
      // Polls up to 100 times at 200 ms, about 20 seconds, until the process shows up by name, and
      // then waits two more seconds before the second start.
      for (int i = 0; i < 100 && Array.Find(Process.GetProcessesByName(processName), p => p.Id == process.Id) == null; i++)
        Thread.Sleep(200);
      Thread.Sleep(2000);
    }

    private static void StartIsRefusedWhile(SampleSkin skin, Process running, string runningName)
    {
      Process second = null;
      try
      {
        WaitUntilRunning(runningName, running);
        second = Start(skin, "aMPedConfig.exe", "/skin=" + skin.SkinName);
        // The second start must end within 60 seconds with exit code 0, and the first process must
        // still be running.
        Assert.True(second.WaitForExit(60000), "the start was not refused");
        Assert.Equal(0, second.ExitCode);
        Assert.False(running.HasExited);
      }
      finally
      {
        // Both processes are killed whatever the outcome, so no instance outlives the test.
        running.Kill();
        if (second != null && !second.HasExited)
          second.Kill();
      }
    }

    [Fact]
    public void SecondInstanceExitsWhileTheFirstRuns()
    {
      using (SampleSkin skin = new SampleSkin())
      {
        StartIsRefusedWhile(skin, Start(skin, "aMPedConfig.exe", "/skin=" + skin.SkinName), "aMPedConfig");
      }
    }

    [Fact]
    public void StartExitsWhileMediaPortalRuns()
    {
      using (SampleSkin skin = new SampleSkin())
      {
        StartIsRefusedWhile(skin, Start(skin, "MediaPortal.exe", string.Empty), "MediaPortal");
      }
    }

    [Fact]
    public void ProfileStartAppliesTheProfileNamedAsTyped()
    {
      using (SampleSkin skin = new SampleSkin())
      {
        MainForm form = new MainForm(false);
        SampleSkin.Field<LayoutPanel>(form, "layoutPanel").SelectTVGuideLayout("15 Lines");
        // Saves the TV guide layout choice under the profile "Evening"; SaveCache writes it to
        // disk before the child process reads it.
        form.SaveSettings(true, "Evening");
        MediaPortal.Profile.Settings.SaveCache();

        Process start = Start(skin, "aMPedConfig.exe", "/skin=" + skin.SkinName + " /profile=Evening");
        Assert.True(start.WaitForExit(60000));
        Assert.Equal(0, start.ExitCode);
        // Applying the profile copies the layout's mytvguide.xml to the skin root.
        Assert.Equal(File.ReadAllText(Path.Combine(skin.SkinPath, "Layouts", "TV Guide", "15 Lines", "mytvguide.xml")),
                     File.ReadAllText(Path.Combine(skin.SkinPath, "mytvguide.xml")));
      }
    }

    [Fact]
    public void MissingSkinFolderIsRefusedWithItsMessage()
    {
      using (SampleSkin skin = new SampleSkin())
      {
        Directory.Delete(skin.SkinPath, true);
        string message = null;
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 500 };
        // This WinForms timer ticks on this thread, so it runs while the modal dialog inside
        // CheckPermissions pumps messages. It records the first open form's caption and closes
        // that form so the call can return.
        timer.Tick += (s, e) =>
        {
          foreach (Form form in Application.OpenForms)
          {
            message = form.Text;
            form.Close();
            break;
          }
        };
        timer.Start();
        MethodInfo check = typeof(Program).GetMethod("CheckPermissions", BindingFlags.Static | BindingFlags.NonPublic);
        bool result = (bool)check.Invoke(null, null);
        timer.Stop();

        Assert.False(result);
        Assert.Equal("Error!", message);
      }
    }
  }
}
