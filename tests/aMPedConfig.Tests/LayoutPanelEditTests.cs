using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using aMPedConfig.MenuEditor;
using aMPedConfig.Panels;
using Xunit;

namespace aMPedConfig.Tests
{
  public class LayoutPanelEditTests
  {
    // The `/rc` start: every non-reserved layout is saved again from its version's base layout.
    // The sample's reserved 2.0 layout stands beside them, and only 2.0 layouts need WPF, which
    // Mono lacks.
    [Fact]
    public void RecreateBHLayouts_ResavesNonReserved30Layout()
    {
      using (var skin = new SampleSkin())
      {
        string layout = Path.Combine(skin.SkinPath, "Layouts", "BasicHome", "My Menu");
        string stale = Path.Combine(layout, "stale.xml");
        File.WriteAllText(stale, "<window />");

        new MainForm(true).RecreateBHLayouts();

        // Save empties the layout folder and fills it again.
        Assert.False(File.Exists(stale));
        Assert.Contains("<reserved>no</reserved>", File.ReadAllText(Path.Combine(layout, "BasicHome.xml")));
      }
    }

    // A silent save leaves the editor open, so a later save must write the same buttons again.
    [Fact]
    public void SilentSave_Twice_KeepsEveryButton()
    {
      using (var skin = new SampleSkin())
      {
        string layouts = Path.Combine(skin.SkinPath, "Layouts", "BasicHome");
        string file = Path.Combine(layouts, "My Menu", "BasicHome.xml");
        int buttons = Regex.Matches(File.ReadAllText(file), "<type>button</type>").Count;
        using (var editor = new BHome3EditorForm(layouts, "My Menu", false))
        {
          editor.Save("My Menu", true);
          editor.Save("My Menu", true);
        }

        Assert.Equal(buttons, Regex.Matches(File.ReadAllText(file), "<type>button</type>").Count);
      }
    }

    // The version picks the editor; BasicHome.xml writes it with a dot whatever the locale.
    [Fact]
    public void LayoutVersion_IsReadAlikeWhereTheDecimalSeparatorIsAComma()
    {
      using (var skin = new SampleSkin())
      {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
          Assert.Equal(3.0, new LayoutPanel.BasicHomeLayout("My Menu", Path.Combine(skin.SkinPath, "Layouts", "BasicHome")).Version);
        }
        finally
        {
          Thread.CurrentThread.CurrentCulture = culture;
        }
      }
    }
  }
}
