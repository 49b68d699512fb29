// TEMPORARY placeholder so the build runs while the control is written; deleted when it lands.
using System.Collections.Generic;
namespace aMPedConfig.MenuEditor { public class BHomeClassicEditor : System.Windows.Controls.UserControl { public BHomeClassicEditor(string theme, ref List<BHomeMenuItem> s, ref BHomeMenuItem r) {} internal void FillListView(string w, List<BHomeMenuItem> items) {} } }
