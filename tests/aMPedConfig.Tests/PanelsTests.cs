/*
 * Checks that choices made on MainForm's panels reach the files of a fresh SampleSkin copy and are
 * read back by the next start: the theme, the backdrop layout, a home window's backdrop, and the
 * readme. ChooseBackdrop changes the item that the panel's HomeEditor will save, then the test
 * saves through the form or the panel and reads the XML with XPath. For a round trip, a new form
 * or panel is built over the same copy. ThemePanel is tested alone against bare folders.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using aMPedConfig.MenuEditor;
using aMPedConfig.Panels;
using Xunit;

namespace aMPedConfig.Tests
{
  public class PanelsTests
  {
    // Does what BackDropEditorForm does with the item HomeEditor hands it, without the modal
    // dialog; the item is HomeEditor's private rootItem.
    private static void ChooseBackdrop(BackdropsPanel panel, HomeWindow wnd, BackDrop.BackDropType type, string value)
    {
      // GetHomeEditor gives the editor that SaveHomeWindowsLayout writes for this window, so a
      // change to its rootItem is saved with it.
      HomeEditor editor = panel.GetHomeEditor(wnd);
      var item = SampleSkin.Field<BHomeMenuItem>(editor, "rootItem");
      item.BackDropType = type;
      item.BackDropValue = value;
    }

    private static string Entry(string file, string section, string entry)
    {
      var doc = new XmlDocument();
      doc.Load(file);
      // Reads the text of one entry in a MediaPortal-style profile file, so config files and
      // SkinSettings.xml can be checked with the same helper.
      return doc.SelectSingleNode("/profile/section[@name='" + section + "']/entry[@name='" + entry + "']").InnerText;
    }

    // The backdrop controls are found by their description, type prefix plus item ID.
    private static XmlNode[] Backdrops(string file, string description)
    {
      var doc = new XmlDocument();
      doc.Load(file);
      return doc.SelectNodes("//control[description='" + description + "']").Cast<XmlNode>().ToArray();
    }

    [Fact]
    public void ThemeBackdropLayoutAndHomeBackdropChosenOnTheTabsAreSavedOnApply()
    {
      using (var skin = new SampleSkin())
      {
        // Takes the first theme folder that is not named Program.mainName, so the choice can be
        // told apart from the main theme.
        string theme = Directory.GetDirectories(Path.Combine(skin.SkinPath, "Themes")).Select(Path.GetFileName).First(n => n != Program.mainName);
        var form = new MainForm(false);
        var backdrops = (BackdropsPanel)form.Controls.Find("backdropsPanel", true)[0];
        form.themePanel.SelectTheme(theme);
        // Layout index 0 is checked further down as the "Single" value under
        // #amped.BackDropLayout.
        backdrops.SelectBackDropLayout(0);
        ChooseBackdrop(backdrops, HomeWindow.MYHOME, BackDrop.BackDropType.Normal, "backdrops\\mine");

        // ApplyActions writes the skin files; SaveSettings then stores the choices, and SaveCache
        // flushes MediaPortal's cached settings so Entry reads the new file from disk.
        form.ApplyActions(false);
        form.SaveSettings(true, string.Empty);
        MediaPortal.Profile.Settings.SaveCache();

        Assert.Equal(theme, Entry(skin.ConfigFile, "general", "Theme"));
        string skinSettings = Path.Combine(skin.SkinPath, "SkinSettings.xml");
        Assert.Equal(theme, Entry(skinSettings, "theme", "name"));
        // Applying a theme copies its media over the skin's Media folder, so both files must have
        // the same bytes.
        Assert.Equal(File.ReadAllBytes(Path.Combine(skin.SkinPath, "Themes", theme, "media", "button_tv.png")),
                     File.ReadAllBytes(Path.Combine(skin.SkinPath, "Media", "button_tv.png")));
        Assert.Equal("Single", Entry(skinSettings, "stringsettings", "#amped.BackDropLayout"));
        // 350000 is the item ID behind "backdrop", and Single requires exactly one such control in
        // myHome.xml.
        XmlNode backdrop = Backdrops(Path.Combine(skin.SkinPath, "myHome.xml"), "backdrop350000").Single();
        Assert.Equal("backdrops\\mine", backdrop.SelectSingleNode("imagepath").InnerText);
        // A second form reads the saved theme back as its current one.
        Assert.Equal(theme, new MainForm(false).themePanel.CurrentTheme);
      }
    }

    [Fact]
    public void ReadmeTabShowsTheSkinsReadme()
    {
      using (var skin = new SampleSkin())
      {
        // A saved last tab makes the start no first run, which would show a message box.
        using (var settings = new MediaPortal.Profile.Settings(skin.ConfigFile))
          settings.SetValue("UI", "LastSelectedTab", 4);
        MediaPortal.Profile.Settings.SaveCache();
        var form = new MainForm(false);
        // Showing the form and pumping its messages lets it load, which fills the readme box.
        form.Show();
        Application.DoEvents();
        var readme = (TextBox)form.Controls.Find("readmeTextBox", true)[0];
        Assert.Equal(File.ReadAllLines(Path.Combine(skin.SkinPath, "readme.txt")), readme.Lines);
        form.Close();
      }
    }

    [Fact]
    public void SelectThemeOfAMissingNameSelectsTheFirst()
    {
      // A bare temp folder with two theme subfolders is enough, since FillList only lists folder
      // names.
      string themes = Path.Combine(Path.GetTempPath(), "aMPedTests", Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(Path.Combine(themes, "Blue"));
      Directory.CreateDirectory(Path.Combine(themes, "Red"));
      var panel = new ThemePanel();
      panel.FillList(themes);

      panel.SelectTheme("Red");
      Assert.Equal("Red", panel.CurrentTheme);
      panel.SelectTheme("Green");
      // "Green" is not listed, so the first entry is chosen; the expected name comes from
      // Directory.GetDirectories, because the file system sets that order.
      Assert.Equal(Path.GetFileName(Directory.GetDirectories(themes)[0]), panel.CurrentTheme);
      Directory.Delete(themes, true);
    }

    [Fact]
    public void AChangedBackdropTypeReplacesTheOldControl()
    {
      using (var skin = new SampleSkin())
      {
        var panel = new BackdropsPanel();
        // The sample's default plugins home has a multi-image backdrop.
        ChooseBackdrop(panel, HomeWindow.MYPLUGINS, BackDrop.BackDropType.Simple, "plugins.jpg");

        // Saving writes a "singlebackdrop" control with a texture, and the old multi-image
        // "backdrop" control for the same ID must be gone.
        panel.SaveHomeWindowsLayout();

        string file = Path.Combine(skin.SkinPath, "myHomePlugIns.xml");
        Assert.Equal("plugins.jpg", Backdrops(file, "singlebackdrop350000").Single().SelectSingleNode("texture").InnerText);
        Assert.Empty(Backdrops(file, "backdrop350000"));
      }
    }

    // A later start reads the window without a backdrop as None, so saving it again adds none.
    [Fact]
    public void NoBackdrop_StaysNoneWhenTheWindowIsSavedAgain()
    {
      using (var skin = new SampleSkin())
      {
        var panel = new BackdropsPanel();
        ChooseBackdrop(panel, HomeWindow.MYPLUGINS, BackDrop.BackDropType.None, string.Empty);
        panel.SaveHomeWindowsLayout();

        // A new panel reads the saved myHomePlugIns.xml again, as a later start would.
        panel = new BackdropsPanel();
        Assert.Equal(BackDrop.BackDropType.None, SampleSkin.Field<BHomeMenuItem>(panel.GetHomeEditor(HomeWindow.MYPLUGINS), "rootItem").BackDropType);
        panel.SaveHomeWindowsLayout();

        string file = Path.Combine(skin.SkinPath, "myHomePlugIns.xml");
        Assert.Empty(Backdrops(file, "backdrop350000"));
        Assert.Empty(Backdrops(file, "singlebackdrop350000"));
      }
    }
  }
}
