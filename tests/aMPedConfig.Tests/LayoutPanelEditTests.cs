using System.IO;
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
  }
}
