/*
 * Tests the main window's layout settings, Apply and Restore defaults against a SampleSkin built
 * fresh inside each test's using block. A test builds a MainForm without showing it, reaches its
 * private layoutPanel through SampleSkin.Field, and changes the selections. It then saves, applies
 * or restores and checks the skin's files or the settings XML. Saved values are read back through
 * a second MainForm, which stands for a restart, or directly through the Settings class. Settings
 * holds values in memory until SaveCache, so every check of a written file comes after a flush.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
using aMPedConfig.MenuEditor;
using aMPedConfig.Panels;
using Xunit;

namespace aMPedConfig.Tests
{
  /// <summary>
  /// The main window's Layouts tab, Apply and Restore defaults, on the sample skin.
  /// </summary>
  public class ApplyTests
  {
    /// <summary>
    /// Writes the form's settings under an empty profile name, then flushes the Settings cache,
    /// which holds values in memory until SaveCache, so that a new MainForm or a direct read of the
    /// file finds them.
    /// </summary>
    private static void Save(MainForm form)
    {
      form.SaveSettings(true, string.Empty);
      MediaPortal.Profile.Settings.SaveCache();
    }

    [Fact]
    public void LayoutsTabShowsFolderNamesAndFindsTheSavedOnesAfterARestart()
    {
      using (SampleSkin skin = new SampleSkin())
      {
        MainForm form = new MainForm(false);
        LayoutPanel layouts = SampleSkin.Field<LayoutPanel>(form, "layoutPanel");
        Assert.Equal("4x3", layouts.CurrentScreenSize);
        Assert.Equal("revaMPed (3.0)", layouts.CurrentBHomeLayout);

        layouts.SelectScreenSize("16x9");
        layouts.SelectTVGuideLayout("15 Lines");
        Save(form);

        // A second MainForm stands for a restart of the editor, so both selections must come back
        // from the stored settings and not from the first form's state.
        layouts = SampleSkin.Field<LayoutPanel>(new MainForm(false), "layoutPanel");
        Assert.Equal("16x9", layouts.CurrentScreenSize);
        Assert.Equal("15 Lines", layouts.CurrentTVGuideLayout);
      }
    }

    [Fact]
    public void ApplyCopiesTheChosenLayoutsIntoTheSkinFolder()
    {
      using (SampleSkin skin = new SampleSkin())
      {
        MainForm form = new MainForm(false);
        SampleSkin.Field<LayoutPanel>(form, "layoutPanel").SelectTVGuideLayout("15 Lines");

        // The worker may touch the action dialog's controls only through their own thread.
        Control.CheckForIllegalCrossThreadCalls = true;
        try
        {
          form.ApplyActions(false);
        }
        finally
        {
          // The flag is static and applies to the whole process, so it is reset in finally even
          // when Apply throws, and later tests run without it.
          Control.CheckForIllegalCrossThreadCalls = false;
        }

        // The skin's own mytvguide.xml must now equal, as text, the copy in the chosen Layouts/TV
        // Guide/15 Lines folder.
        Assert.Equal(File.ReadAllText(Path.Combine(skin.SkinPath, "Layouts", "TV Guide", "15 Lines", "mytvguide.xml")),
                     File.ReadAllText(Path.Combine(skin.SkinPath, "mytvguide.xml")));
      }
    }

    [Fact]
    public void ListWidthIsKeptForWideOrNarrowFontSizes()
    {
      using (SampleSkin skin = new SampleSkin())
      {
        MainForm form = new MainForm(false);
        LayoutPanel layouts = SampleSkin.Field<LayoutPanel>(form, "layoutPanel");
        // The width is set once before and once after switching to 16x9, so the two values land in
        // separate entries: 400 under ListWidth plus the layout index, 500 under ListWidthW plus
        // the same index.
        layouts.CurrentListWidth = 400;
        layouts.SelectScreenSize("16x9");
        Assert.True(layouts.IsWideSkin);
        layouts.CurrentListWidth = 500;
        Save(form);

        // Reads the skin's config file directly; the default of 0 makes a missing entry fail the
        // asserts.
        using (MediaPortal.Profile.Settings config = new MediaPortal.Profile.Settings(skin.ConfigFile))
        {
          Assert.Equal(400, config.GetValueAsInt("general", "ListWidth" + layouts.CurrentListLayoutIndex, 0));
          Assert.Equal(500, config.GetValueAsInt("general", "ListWidthW" + layouts.CurrentListLayoutIndex, 0));
        }
      }
    }

    [Fact]
    public void ApplyAndRunMPWritesTheSkinIntoMediaPortalAndStartsIt()
    {
      using (SampleSkin skin = new SampleSkin())
      {
        string mediaPortal = Path.Combine(skin.BaseFolder, "MediaPortal.exe");
        // Copies the MediaPortal.exe built beside the tests into the sample's base folder; its
        // full path is what the process search below looks for.
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MediaPortal.exe"), mediaPortal);
        MainForm form = new MainForm(false);

        // Calls the private click handler by reflection with a null sender, since no window is
        // shown to click.
        typeof(MainForm).GetMethod("runButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        MediaPortal.Profile.Settings.SaveCache();

        Process started = null;
        // Polls up to 50 times with 200 ms pauses, about 10 seconds in all, for a process whose
        // /proc/<id>/cmdline contains the copied path; this relies on the Linux proc file system.
        for (int i = 0; i < 50 && started == null; i++, Thread.Sleep(200))
          started = Process.GetProcesses().FirstOrDefault(p => File.Exists("/proc/" + p.Id + "/cmdline") && File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(mediaPortal));
        Assert.NotNull(started);
        started.Kill();
        XmlDocument settings = new XmlDocument();
        settings.Load(Path.Combine(skin.BaseFolder, "MediaPortal.xml"));
        Assert.Equal(skin.SkinName, settings.SelectSingleNode("//section[@name='skin']/entry[@name='name']").InnerText);
      }
    }

    [Fact]
    public void ItemEditorListsOnlyEnabledPlugins()
    {
      using (SampleSkin skin = new SampleSkin())
      {
        List<BHomeMenuItem> supported = BHomeMenuItem.GetSupportedPlugins(3);
        BHomeItemEditorForm editor = new BHomeItemEditorForm(new BHomeMenuItem { Visible = false }, "all", "3.0", ref supported);

        ComboBox windows = SampleSkin.Field<ComboBox>(editor, "windowsComboBox");
        Assert.Contains(windows.Items.Cast<BHomeMenuItem>(), item => item.Name == "Music");
        Assert.DoesNotContain(windows.Items.Cast<BHomeMenuItem>(), item => item.Name == "Pictures");
      }
    }

    [Fact]
    public void RestoreDefaultsPutsTheDefaultHomeWindowsBack()
    {
      using (SampleSkin skin = new SampleSkin())
      {
        // Both home windows are overwritten with a bare placeholder, so the equality checks below
        // show that RestoreDefaults rewrote them from defmyHome.xml and defmyHomePlugIns.xml.
        File.WriteAllText(Path.Combine(skin.SkinPath, "myHome.xml"), "<window />");
        File.WriteAllText(Path.Combine(skin.SkinPath, "myHomePlugIns.xml"), "<window />");

        new MainForm(false).RestoreDefaults();

        Assert.Equal(File.ReadAllText(Path.Combine(skin.SkinPath, "defmyHome.xml")), File.ReadAllText(Path.Combine(skin.SkinPath, "myHome.xml")));
        Assert.Equal(File.ReadAllText(Path.Combine(skin.SkinPath, "defmyHomePlugIns.xml")), File.ReadAllText(Path.Combine(skin.SkinPath, "myHomePlugIns.xml")));
      }
    }

    [Fact]
    public void ApplyCopiesTheMovingPicturesLayoutOfTheInstalledVersion()
    {
      using (SampleSkin skin = new SampleSkin())
      {
        // Any assembly with a version resource serves as the installed plugin.
        string dll = Path.Combine(skin.BaseFolder, "plugins", "Windows", "MovingPictures.dll");
        Directory.CreateDirectory(Path.GetDirectoryName(dll));
        File.Copy(typeof(FactAttribute).Assembly.Location, dll);
        FileVersionInfo version = FileVersionInfo.GetVersionInfo(dll);
        string layout = Path.Combine(skin.SkinPath, "Layouts", "MovingPictures",
          "Ver " + version.ProductMajorPart + "." + version.ProductMinorPart + "." + version.ProductBuildPart);
        Directory.CreateDirectory(layout);
        File.WriteAllText(Path.Combine(layout, "movingpictures.xml"), "<window />");

        new MainForm(false).ApplyActions(false);

        Assert.True(File.Exists(Path.Combine(skin.SkinPath, "movingpictures.xml")));
      }
    }
  }
}
