// TEMPORARY placeholder so the build runs while the dialogs are written; deleted when they land.
namespace aMPedConfig { public class SkinSelectorForm : System.Windows.Forms.Form { public SkinSelectorForm(string s) {} public string SkinName { get { return null; } } }
public class ProfileSaveForm : System.Windows.Forms.Form { public ProfileSaveForm(string d, string c) {} public string NewName { get { return null; } } public bool OverWrite { get { return false; } } } }
namespace aMPedConfig.MenuEditor { public class SaveDialog : System.Windows.Forms.Form { public SaveDialog(string l, string c) {} public string NewName { get { return null; } } }
public class BackDropEditorForm : System.Windows.Forms.Form { public BackDropEditorForm(BHomeMenuItem i, string v) {} } }
