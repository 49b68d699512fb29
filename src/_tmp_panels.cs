// TEMPORARY placeholder so the build runs while the panels are written; deleted when they land.
namespace aMPedConfig.Panels {
public class ThemePanel : System.Windows.Forms.UserControl { internal void FillList(string p) {} internal void SelectTheme(string n) {} internal string CurrentTheme { get { return "aMPed"; } } }
public class ReadmePanel : System.Windows.Forms.UserControl {}
public class BackdropsPanel : System.Windows.Forms.UserControl { internal int CurrentBDropLayout { get; set; } internal void SelectBackDropLayout(int i) {} internal bool UseThumbAsBackdrop { get; set; } internal void SaveHomeWindowsLayout() {} } }
