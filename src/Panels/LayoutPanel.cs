/*
 * Backs a panel of skin layout settings. Each combobox is filled with the names of the non-hidden
 * subfolders of a skin directory, and a matching Select method then picks a saved name, the
 * MainForm.defaultSettings name, or the first entry. Choosing a screen size refills the font
 * sizes. Choosing a font size decides whether the skin is wide, which moves the list width between
 * MainForm.width and MainForm.widthW for each list layout. Basic Home layouts are wrapped in
 * BasicHomeLayout objects that read a version and a reserved flag from their BasicHome.xml; these
 * values drive the preview image, the Edit and Delete buttons, and which editor form opens or
 * re-saves a layout.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using aMPedConfig.MenuEditor;
using aMPedConfig;
using MediaPortal.Profile;
using System.Globalization;
using MediaPortal.Configuration;

namespace aMPedConfig.Panels
{
    public partial class LayoutPanel : UserControl
    {

        /// <summary>
        /// Two bit flags, where bit 0 chooses Basic over Classic and bit 1 limits use to one home
        /// screen. The four combinations map onto homeComboBox indexes 0 to 3 in the order of its
        /// items. For example, UseOnlyOne | PreferBasic is 2 | 1 = 3, "Only Basic Home".
        /// </summary>
        [Flags]
        private enum HomeUsageEnum
        {
            /// <summary>
            /// Has no explicit value, so as the first member it is 0, the same as UseBoth; OR-ing
            /// it into a value leaves the value unchanged.
            /// </summary>
            PreferClassic,
            PreferBasic = 0x01,
            UseBoth = 0x00,
            UseOnlyOne = 0x02
        }


        #region Skin specific classes
        /// <summary>
        /// One entry of basichomeComboBox: a layout folder name plus the version and reserved flag
        /// read from that folder's BasicHome.xml when the object is built.
        /// </summary>
        internal class BasicHomeLayout
        {
            private string _name;
            private double _version;
            /// <summary>
            /// Parent folder that holds the layout folders; the XML file is looked up at
            /// path\name\BasicHome.xml.
            /// </summary>
            private string path;
            private bool _reserved;


            public double Version
            {
                get { return _version; }
            }

            public bool Reserved
            {
                get { return _reserved; }
            }

            public BasicHomeLayout(string name, string path)
            {
                _name = name;
                _version = 0.0;
                this.path = path;

                // The metadata is read only once, here, so later edits to BasicHome.xml show up
                // only after the combobox is refilled with new objects.
                ReadVersion();
            }


            /// <summary>
            /// Read fields from BasicHome.xml
            /// </summary>
            private void ReadVersion()
            {
                // Both values are reset first, so a file that is missing or incomplete yields
                // version 0.0 and not reserved.
                _version = 0.0;
                _reserved = false;

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                try
                {
                    string basicHomeXml = Path.Combine(path, _name + "\\BasicHome.xml");

                    doc.PreserveWhitespace = true;
                    doc.Load(basicHomeXml);

                    System.Xml.XmlElement root = doc.DocumentElement;
                    if (root != null)
                    {
                        // Expects the structure root > controls > settings > version/reserved; a
                        // missing node at any level leaves the default values in place.
                        System.Xml.XmlNode controls = root.SelectSingleNode("controls");
                        if (controls != null)
                        {
                            System.Xml.XmlNode settings = controls.SelectSingleNode("settings");
                            if (settings != null)
                            {
                                System.Xml.XmlNode versionNode = settings.SelectSingleNode("version");
                                if (versionNode != null)
                                {
                                    // Parsed with the invariant culture, so the file must use a
                                    // dot as decimal separator ("2.0") whatever the user's locale
                                    // is.
                                    _version = Double.Parse(versionNode.InnerText, CultureInfo.InvariantCulture);
                                }

                                System.Xml.XmlNode reservedNode = settings.SelectSingleNode("reserved");
                                if (reservedNode != null)
                                {
                                    // Only the exact, case-sensitive text "yes" marks a layout as
                                    // reserved.
                                    _reserved = (reservedNode.InnerText == "yes");
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // A load or parse failure falls back to version 0.0; the version is parsed
                    // before the reserved flag is read, so _reserved also stays false in that
                    // case.
                    _version = 0.0;
                }
                finally
                {
                    doc = null;
                }
            }


            /// <summary>
            /// Returns the folder name, which the combobox displays and which callers compare
            /// against saved layout names.
            /// </summary>
            public override string ToString()
            {
                return _name;
            }


            /// <summary>
            /// Looks in the skin's template.xml for a root child element named "version" whose
            /// "value" attribute equals the argument, and returns the text of its "name" child. If
            /// there is no match, or the file or any expected node or attribute is missing, it
            /// returns an empty string.
            /// </summary>
            internal static string BaseLayout(string version)
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

                string templateXml = MediaPortal.Configuration.Config.GetFile(MediaPortal.Configuration.Config.Dir.Skin, Program.skinName, "template.xml");

                try
                {
                    doc.PreserveWhitespace = true;
                    doc.Load(templateXml);

                    foreach (System.Xml.XmlNode node in doc.DocumentElement.ChildNodes)
                    {
                        if (node.Name == "version" && node.Attributes["value"].Value == version)
                        {
                            // Found wanted version
                            return node.SelectSingleNode("name").InnerText;
                        }
                    }
                    // Not found
                    return String.Empty;
                }
                catch (Exception)
                {
                    return String.Empty;
                }
            }


        }
        #endregion


        #region Control variables
        /// <summary>
        /// Folder last passed to FillBHomeLayoutComboBox; the delete and edit handlers and both
        /// editor forms build their paths from it.
        /// </summary>
        private string bHomeLayoutPath;
        /// <summary>
        /// Each def...Exists flag records whether the last Fill call found the default name from
        /// MainForm.defaultSettings among the folders, so the matching Select method knows whether
        /// it can fall back to that default.
        /// </summary>
        private bool defFontExists = false;
        private bool defScreenExists = false;
        private bool defVideoExists = false;
        private bool defTVExists = false;
        private bool defBHExists = false;
        private bool defListsExists = false;
        #endregion


        #region Fields
        /// <summary>
        /// Result of the last Utils.Utils.IsWideSkin check for the selected screen and font size
        /// folder; it chooses between MainForm.widthW and MainForm.width.
        /// </summary>
        private bool wideSkin = false;
        /// <summary>
        /// Static copy of prefixCheckBox, kept in sync by its CheckedChanged handler so it can be
        /// read without a panel instance.
        /// </summary>
        internal static bool UsePrefix;
        /// <summary>
        /// True until the first RefreshPreview, which is the only time homeComboBox is set from
        /// UseBasicHome and UseOnlyOneHome.
        /// </summary>
        private bool first = true;
        #endregion


        #region Constructors
        public LayoutPanel()
        {
            InitializeComponent();
        }
        #endregion


        #region Public properties
        internal bool IsWideSkin
        {
            get { return wideSkin; }
        }

        internal bool UseLegacyMP
        {
            get { return legacyCheckBox.Checked; }
            set { legacyCheckBox.Checked = value; }
        }

        internal bool UseMyPrefix
        {
            get { return prefixCheckBox.Checked; }
            set { prefixCheckBox.Checked = value; }
        }

        /// <summary>
        /// Set by the caller before the first RefreshPreview, and afterwards updated by
        /// homeComboBox_SelectedIndexChanged.
        /// </summary>
        internal bool UseBasicHome { get; set; }

        internal bool UseOnlyOneHome { get; set; }

        /// <summary>
        /// Assigning a value outside the 250–530 range set on listWNumericUpDown throws, so the
        /// stored widths in MainForm.width and MainForm.widthW must stay within that range.
        /// </summary>
        internal decimal CurrentListWidth
        {
            get { return listWNumericUpDown.Value; }
            set { listWNumericUpDown.Value = value; }
        }
        #endregion


        #region Event handlers
        private void prefixCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UsePrefix = prefixCheckBox.Checked;
        }
        #endregion


        #region Font size combobox
        internal string CurrentFontSize
        {
            get { return (string)fontSizeComboBox.SelectedItem; }
        }

        /// <summary>
        /// Fill font size combobox with available sizes
        /// </summary>
        /// <param name="fontSPath">The font size path</param>
        internal void FillFontSizeComboBox(string fontSPath)
        {
            defFontExists = false;
            fontSizeComboBox.Items.Clear();

            foreach (string dir in Directory.GetDirectories(fontSPath))
            {
                if ((File.GetAttributes(dir) & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    // The name is the last path segment; for example, "C:\Skin\Fonts\Big"
                    // gives "Big".
                    string name = Path.GetFileName(dir);

                    if (name == MainForm.defaultSettings.fontSize)
                    {
                        defFontExists = true;
                    }
                    fontSizeComboBox.Items.Add(name);
                }
            }
        }

        /// <summary>
        /// First selects index 0, which needs at least one item. It then selects the exact match if
        /// there is one. Otherwise, if the default size was found while filling, it calls itself
        /// once with that default, which is then found by the loop and ends the recursion. If
        /// neither name exists, index 0 stays selected.
        /// </summary>
        internal void SelectFontSize(string fontSize)
        {
            // fontSize is not available - default to first one
            fontSizeComboBox.SelectedIndex = 0;

            for (int i = 0; i < fontSizeComboBox.Items.Count; i++)
            {
                if ((string)fontSizeComboBox.Items[i] == fontSize)
                {
                    fontSizeComboBox.SelectedIndex = i;
                    return;
                }
            }

            // check for default candidate
            if (defFontExists)
            {
                SelectFontSize(MainForm.defaultSettings.fontSize);
            }
        }

        /// <summary>
        /// Runs on every font size change, including the reselection done after a screen size
        /// change.
        /// </summary>
        private void fontSizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string currentScreenSize = CurrentScreenSize;
            string screenSizePath = Path.Combine(MainForm.screenSPath, currentScreenSize);
            string currentFontSize = CurrentFontSize;
            string fontSizePath = Path.Combine(screenSizePath, currentFontSize);

            bool wasWide = wideSkin;
            // Wideness is a property of the screen size and font size folder, so it is checked
            // again each time either one changes.
            wideSkin = Utils.Utils.IsWideSkin(fontSizePath);

            // With a list layout selected, the width is moved between the two arrays only when the
            // wide state changes. For example, a change from normal to wide with layout index 1
            // stores the spinner value in width[1] and then shows widthW[1].
            if (CurrentListLayoutIndex > -1)
            {
                if (wideSkin && !wasWide)
                {
                    MainForm.width[CurrentListLayoutIndex] = (int)CurrentListWidth;
                    CurrentListWidth = MainForm.widthW[CurrentListLayoutIndex];
                }
                else if (!wideSkin && wasWide)
                {
                    MainForm.widthW[CurrentListLayoutIndex] = (int)CurrentListWidth;
                    CurrentListWidth = MainForm.width[CurrentListLayoutIndex];
                }
            }
            else
            {
                // With no list layout selected yet (index -1), slot 0 of the array for the current
                // mode supplies the width.
                if (wideSkin)
                {
                    CurrentListWidth = MainForm.widthW[0];
                }
                else
                {
                    CurrentListWidth = MainForm.width[0];
                }
            }
        }
        #endregion


        #region Screen size combobox
        internal string CurrentScreenSize
        {
            get { return (string)screenSizeComboBox.SelectedItem; }
        }

        /// <summary>
        /// Fill screen sizes combobox with available sizes
        /// </summary>
        /// <param name="screenSPath">The screen size path</param>
        internal void FillScreenSizeComboBox(string screenSPath)
        {
            defScreenExists = false;
            screenSizeComboBox.Items.Clear();

            foreach (string dir in Directory.GetDirectories(screenSPath))
            {
                if ((File.GetAttributes(dir) & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    string name = Path.GetFileName(dir);

                    if (name == MainForm.defaultSettings.screenSize)
                    {
                        defScreenExists = true;
                    }
                    screenSizeComboBox.Items.Add(name);
                }
            }
        }


        internal void SelectScreenSize(string screenSize)
        {
            // screen size is not available - default to first one
            screenSizeComboBox.SelectedIndex = 0;

            for (int i = 0; i < screenSizeComboBox.Items.Count; i++)
            {
                if ((string)screenSizeComboBox.Items[i] == screenSize)
                {
                    screenSizeComboBox.SelectedIndex = i;
                    return;
                }
            }

            // check for default candidate
            if (defScreenExists)
            {
                SelectScreenSize(MainForm.defaultSettings.screenSize);
            }
        }

        /// <summary>
        /// The current font size is read before the refill because FillFontSizeComboBox clears the
        /// items and loses the selection. Reselecting it under the new screen size then raises the
        /// font size handler again, which checks wideness again and may switch the list width.
        /// </summary>
        private void screenSizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string currentFontSize = CurrentFontSize;
            string screenSizePath = Path.Combine(MainForm.screenSPath, CurrentScreenSize);

            // Refresh font size combobox for new screen size
            FillFontSizeComboBox(screenSizePath);

            // Empty only when no font size was selected before, for example on the first fill; the
            // font list is then left without a selection for the caller to set.
            if (!String.IsNullOrEmpty(currentFontSize))
            {
                SelectFontSize(currentFontSize);
            }
        }
        #endregion


        #region Video Layout combobox
        /// <summary>
        /// Video Layout folder
        /// </summary>
        internal string CurrentVideoLayout
        {
            get { return (string)videoSharesComboBox.SelectedItem; }
        }

        /// <summary>
        /// Fill Video Layout combobox with available Layouts
        /// </summary>
        /// <param name="vShareLPath">The Layout path</param>
        internal void FillVideoLayoutComboBox(string vShareLPath)
        {
            defVideoExists = false;
            videoSharesComboBox.Items.Clear();

            foreach (string dir in Directory.GetDirectories(vShareLPath))
            {
                if ((File.GetAttributes(dir) & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    string name = Path.GetFileName(dir);

                    if (name == MainForm.defaultSettings.videoSharesLayout)
                    {
                        defVideoExists = true;
                    }
                    videoSharesComboBox.Items.Add(name);
                }
            }
        }

        /// <summary>
        /// Same fallback order as SelectFontSize: exact match, then the default if it was found
        /// during the fill, otherwise the first item.
        /// </summary>
        internal void SelectVideoLayout(string videoSharesLayout)
        {
            // video layout is not available - default to first one
            videoSharesComboBox.SelectedIndex = 0;

            for (int i = 0; i < videoSharesComboBox.Items.Count; i++)
            {
                if ((string)videoSharesComboBox.Items[i] == videoSharesLayout)
                {
                    videoSharesComboBox.SelectedIndex = i;
                    return;
                }
            }

            // check for default candidate
            if (defVideoExists)
            {
                SelectVideoLayout(MainForm.defaultSettings.videoSharesLayout);
            }
        }
        #endregion


        #region TVGuide combobox
        internal string CurrentTVGuideLayout
        {
            get { return (string)tvguideComboBox.SelectedItem; }
        }

        /// <summary>
        /// Lists the TV guide layout folders; defTVExists records whether the default TV guide
        /// layout is among them.
        /// </summary>
        internal void FillTVGuideComboBox(string tvGLPath)
        {
            defTVExists = false;
            tvguideComboBox.Items.Clear();

            foreach (string dir in Directory.GetDirectories(tvGLPath))
            {
                if ((File.GetAttributes(dir) & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    string name = Path.GetFileName(dir);

                    if (name == MainForm.defaultSettings.TVGuideLayout)
                    {
                        defTVExists = true;
                    }
                    tvguideComboBox.Items.Add(name);
                }
            }
        }

        /// <summary>
        /// Falls back in the same order as the other Select methods; it needs at least one item
        /// because index 0 is set first.
        /// </summary>
        internal void SelectTVGuideLayout(string tvGuideLayout)
        {
            // tv guide layout name is not available - default to first one
            tvguideComboBox.SelectedIndex = 0;

            for (int i = 0; i < tvguideComboBox.Items.Count; i++)
            {
                if ((string)tvguideComboBox.Items[i] == tvGuideLayout)
                {
                    tvguideComboBox.SelectedIndex = i;
                    return;
                }
            }

            // check for default candidate
            if (defTVExists)
            {
                SelectTVGuideLayout(MainForm.defaultSettings.TVGuideLayout);
            }
        }
        #endregion


        #region Basic Home combobox
        internal string CurrentBHomeLayout
        {
            // Items are BasicHomeLayout objects, so ToString gives the folder name; this throws
            // when nothing is selected.
            get { return basichomeComboBox.SelectedItem.ToString(); }
        }


        internal void FillBHomeLayoutComboBox(string bHomeLPath)
        {
            defBHExists = false;
            basichomeComboBox.Items.Clear();

            // The path is stored before the existence check, so the delete and edit handlers still
            // have a folder to work with even when the list stays empty.
            bHomeLayoutPath = bHomeLPath;
            if (!Directory.Exists(bHomeLPath)) return;

            foreach (string dir in Directory.GetDirectories(bHomeLPath))
            {
                if ((File.GetAttributes(dir) & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    string name = Path.GetFileName(dir);

                    if (name == MainForm.defaultSettings.BasicHomeLayout)
                    {
                        defBHExists = true;
                    }
                    // Creating each object reads that layout's BasicHome.xml at once, so filling
                    // the list costs one file read per folder.
                    basichomeComboBox.Items.Add(new BasicHomeLayout(name, bHomeLayoutPath));
                }
            }
        }


        internal void SelectBHomeLayout(string basicHomeLayout)
        {
            // basic home layout name is not available - default to first one
            basichomeComboBox.SelectedIndex = 0;

            for (int i = 0; i < basichomeComboBox.Items.Count; i++)
            {
                // Compared through ToString because the items are BasicHomeLayout objects, not
                // strings.
                if (basichomeComboBox.Items[i].ToString() == basicHomeLayout)
                {
                    basichomeComboBox.SelectedIndex = i;
                    return;
                }
            }

            // check for default candidate
            if (defBHExists)
            {
                SelectBHomeLayout(MainForm.defaultSettings.BasicHomeLayout);
            }
        }


        /// <summary>
        /// Raised on every basichomeComboBox selection change. It updates the preview image and
        /// enables or disables the Edit and Delete buttons for the selected layout.
        /// </summary>
        internal void RefreshPreview()
        {
            if (first)
            {
                // Initialize Home Usage picklist
                HomeUsageEnum val = (UseOnlyOneHome ? HomeUsageEnum.UseOnlyOne : HomeUsageEnum.UseBoth) |
                                    (UseBasicHome ? HomeUsageEnum.PreferBasic : HomeUsageEnum.PreferClassic);
                // This assignment raises homeComboBox_SelectedIndexChanged, which writes the same
                // two values back into the properties.
                homeComboBox.SelectedIndex = (Int32)val;
            }
            first = false;

            // The old image is kept until the new one is in place and only then disposed, so the
            // picture box never shows a disposed bitmap.
            Image oldImage = bHomePictureBox.Image;
            string bhLayout = basichomeComboBox.SelectedItem.ToString();
            string skinMediaPath = Path.Combine(Config.GetSubFolder(Config.Dir.Skin, Program.skinName), "Media");
            string previewPath = Path.Combine(skinMediaPath, bhLayout + ".png.");

            using (MediaPortal.Profile.Settings settings = new MediaPortal.Profile.Settings(Config.GetFile(Config.Dir.Skin, Program.skinName, "Defaults.xml")))
            {
                // The preview file name comes from the "previews" section of the skin's
                // Defaults.xml. The entry is the version formatted with one decimal, such as
                // "2.0", and the layout name is the default value.
                string filename = settings.GetValueAsString("previews", ((BasicHomeLayout)basichomeComboBox.SelectedItem).Version.ToString("F1", CultureInfo.InvariantCulture), bhLayout);
                previewPath = Path.Combine(skinMediaPath, filename);
                settings.Dispose();
            }

            if (File.Exists(previewPath))
            {
                bHomePictureBox.Image = new Bitmap(previewPath);
            }
            else
            {
                bHomePictureBox.Image = null;
            }

            if (oldImage != null)
            {
                oldImage.Dispose();
            }

            // Reserved layouts cannot be deleted from the panel.
            if (((BasicHomeLayout)basichomeComboBox.SelectedItem).Reserved)
            {
                bHomeDeleteButton.Enabled = false;
            }
            else
            {
                bHomeDeleteButton.Enabled = true;
            }

            // Layouts below version 2.0, including the 0.0 given to layouts whose XML could not be
            // read, cannot be edited.
            if (((BasicHomeLayout)basichomeComboBox.SelectedItem).Version >= 2.0)
            {
                bHomeEditButton.Enabled = true;
            }
            else
            {
                bHomeEditButton.Enabled = false;
            }
        }


        /// <summary>
        /// Recreate BasicHome layouts (in case of skin version change)
        /// </summary>
        internal void RecreateBHLayouts()
        {
            foreach (BasicHomeLayout item in basichomeComboBox.Items)
            {
                if (!item.Reserved)
                {
                    // Not for Reserved Layouts
                    string theme = ((MainForm)Parent.Parent.Parent).themePanel.CurrentTheme;
                    // Only a version of exactly 2.0 uses the classic editor; every other version,
                    // including 0.0, goes to BHome3EditorForm.
                    if (item.Version == 2.0)
                    {
                        RecreateClassicLayout(item, theme);
                    }
                    else
                    {
                        BHome3EditorForm BHomeEditor = new BHome3EditorForm(bHomeLayoutPath, item.ToString(), item.Reserved);
                        BHomeEditor.Save(item.ToString(), true);
                        BHomeEditor.Dispose();
                    }
                }
            }
        }

        // The classic editor needs WPF. Kept apart so that RecreateBHLayouts runs without it.
        private void RecreateClassicLayout(BasicHomeLayout item, string theme)
        {
            // The form is built only to call Save and is disposed right after; it is never shown
            // here.
            BHomeClassicEditorForm BHomeEditor = new BHomeClassicEditorForm(bHomeLayoutPath, item.ToString(), item.Reserved, theme);
            BHomeEditor.Save(item.ToString(), true);
            BHomeEditor.Dispose();
        }


        private void basichomeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshPreview();
        }

        private void homeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is read as HomeUsageEnum flags. For example, index 2 gives
            // UseOnlyOneHome true and UseBasicHome false, which is "Only Classic Home".
            UseOnlyOneHome = (((HomeUsageEnum)homeComboBox.SelectedIndex & HomeUsageEnum.UseOnlyOne) != 0);
            UseBasicHome = (((HomeUsageEnum)homeComboBox.SelectedIndex & HomeUsageEnum.PreferBasic) != 0);
        }

        private void bHomeDeleteButton_Click(object sender, EventArgs e)
        {
            // All paths are built before the confirmation dialog while the layout to delete is
            // still selected. The ProgramData copy lives under
            // CommonApplicationData\<mainName>\BasicHome\<layout>.
            string bHLFolder = Path.Combine(bHomeLayoutPath, CurrentBHomeLayout);
            string appDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Program.mainName + "\\BasicHome");
            string itemPath = Path.Combine(appDataPath, CurrentBHomeLayout);

            DialogResult dr = MessageBox.Show("Are you sure you wish to delete " + CurrentBHomeLayout + "?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                try
                {
                    // After the delete the selection moves to the item above, clamped at 0. For
                    // example, deleting index 3 selects 2, and deleting index 0 selects the new
                    // item 0.
                    int newIndex = basichomeComboBox.SelectedIndex;
                    newIndex--;
                    if (newIndex < 0) newIndex = 0;

                    // The layout folder in the skin is removed recursively first. If that fails,
                    // the catch shows the error and the list is not refilled.
                    Directory.Delete(bHLFolder, true);

                    // Also delete original layout from ProgramData
                    if (Directory.Exists(itemPath))
                    {
                        Directory.Delete(itemPath, true);
                    }

                    basichomeComboBox.Items.Clear();
                    FillBHomeLayoutComboBox(bHomeLayoutPath);
                    // Setting the index raises basichomeComboBox_SelectedIndexChanged, which
                    // refreshes the preview and the buttons for the new selection.
                    basichomeComboBox.SelectedIndex = newIndex;
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Error deleting layout.\n Error message: " + exc.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void bHomeEditButton_Click(object sender, EventArgs e)
        {
            // The button stays disabled and the wait cursor shows while the modal editor is open;
            // both are restored at the end of the method.
            bHomeEditButton.Enabled = false;
            Cursor = Cursors.WaitCursor;

            string theme = ((MainForm)Parent.Parent.Parent).themePanel.CurrentTheme;
            string appDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Program.mainName + "\\BasicHome");
            BasicHomeLayout item = (basichomeComboBox.SelectedItem as BasicHomeLayout);

            // Create destination folder if needed
            if (!Directory.Exists(appDataPath))
            {
                Directory.CreateDirectory(appDataPath);
            }

            // Version 2.0 opens the classic editor with the current theme; any other version opens
            // BHome3EditorForm.
            if (item.Version == 2.0)
            {
                EditClassicLayout(item, theme, appDataPath);
            }
            else
            {
                BHome3EditorForm BHomeEditor = new BHome3EditorForm(bHomeLayoutPath, CurrentBHomeLayout, item.Reserved);
                if (BHomeEditor.ShowDialog() == DialogResult.OK)
                {
                    // NewLayout is the name the editor saved under. Its ProgramData folder is
                    // created if needed and emptied before copying, so it ends up as a copy of
                    // that layout's skin folder.
                    string itemPath = Path.Combine(appDataPath, BHomeEditor.NewLayout);
                    if (!Directory.Exists(itemPath))
                    {
                        Directory.CreateDirectory(itemPath);
                    }

                    foreach (string file in Directory.GetFiles(itemPath))
                    {
                        File.Delete(file);
                    }

                    Utils.Utils.CopyFiles(Path.Combine(bHomeLayoutPath, BHomeEditor.NewLayout), itemPath, null);

                    // The list is rebuilt so the new or changed layout gets a BasicHomeLayout with
                    // freshly read version and reserved values.
                    basichomeComboBox.Items.Clear();
                    FillBHomeLayoutComboBox(bHomeLayoutPath);
                    // Select added item
                    SelectBHomeLayout(BHomeEditor.NewLayout);
                }

                if (BHomeEditor != null)
                {
                    BHomeEditor.Dispose();
                }
            }
            bHomeEditButton.Enabled = true;
            Cursor = Cursors.Arrow;
        }

        // The classic editor needs WPF. Kept apart so that bHomeEditButton_Click runs without it.
        private void EditClassicLayout(BasicHomeLayout item, string theme, string appDataPath)
        {
            // Does the same work as the non-classic branch of bHomeEditButton_Click, but the
            // editor also receives the current theme.
            BHomeClassicEditorForm BHomeEditor = new BHomeClassicEditorForm(bHomeLayoutPath, CurrentBHomeLayout, item.Reserved, theme);

            if (BHomeEditor.ShowDialog() == DialogResult.OK)
            {
                string itemPath = Path.Combine(appDataPath, BHomeEditor.NewLayout);
                if (!Directory.Exists(itemPath))
                {
                    Directory.CreateDirectory(itemPath);
                }

                // Existing files are removed first so that files the edited layout no longer has
                // do not remain in the ProgramData copy.
                foreach (string file in Directory.GetFiles(itemPath))
                {
                    File.Delete(file);
                }

                Utils.Utils.CopyFiles(Path.Combine(bHomeLayoutPath, BHomeEditor.NewLayout), itemPath, null);

                basichomeComboBox.Items.Clear();
                FillBHomeLayoutComboBox(bHomeLayoutPath);
                // Select added item
                SelectBHomeLayout(BHomeEditor.NewLayout);
            }
            if (BHomeEditor != null)
            {
                BHomeEditor.Dispose();
            }
        }

        #endregion


        #region Lists combobox
        internal string CurrentListsLayout
        {
            get { return (string)listsLayoutsComboBox.SelectedItem; }
        }

        /// <summary>
        /// Used as the index into MainForm.width and MainForm.widthW, so those arrays need one slot
        /// for each list layout; the value is -1 when nothing is selected.
        /// </summary>
        internal int CurrentListLayoutIndex
        {
            get { return listsLayoutsComboBox.SelectedIndex; }
        }


        /// <summary>
        /// Fill Lists Layout combobox with available Layouts
        /// </summary>
        /// <param name="listsLPath">The Layout path</param>
        internal void FillListsLayoutComboBox(string listsLPath)
        {
            defListsExists = false;
            listsLayoutsComboBox.Items.Clear();

            foreach (string dir in Directory.GetDirectories(listsLPath))
            {
                if ((File.GetAttributes(dir) & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    string name = Path.GetFileName(dir);

                    if (name == MainForm.defaultSettings.listsLayout)
                    {
                        defListsExists = true;
                    }
                    listsLayoutsComboBox.Items.Add(name);
                }
            }
        }

        /// <summary>
        /// Selecting a layout raises listsLayoutsComboBox_SelectedIndexChanged, which may swap the
        /// list width.
        /// </summary>
        internal void SelectListsLayout(string listsLayout)
        {
            // Layout is not available - default to first one
            listsLayoutsComboBox.SelectedIndex = 0;

            for (int i = 0; i < listsLayoutsComboBox.Items.Count; i++)
            {
                if ((string)listsLayoutsComboBox.Items[i] == listsLayout)
                {
                    listsLayoutsComboBox.SelectedIndex = i;
                    return;
                }
            }

            // check for default candidate
            if (defListsExists)
            {
                SelectListsLayout(MainForm.defaultSettings.listsLayout);
            }
        }
        #endregion



        /// <summary>
        /// Index that was selected before the current change; -1 until the first selection, so the
        /// first change only records the index.
        /// </summary>
        private int previousListLayoutsComboBoxIndex = -1;


        /// <summary>
        /// Saves the spinner value into the array slot of the layout being left and loads the
        /// stored width of the new layout, using widthW for wide skins and width otherwise. For
        /// example, moving from index 0 to 2 on a normal skin stores the value in width[0] and
        /// shows width[2].
        /// </summary>
        private void listsLayoutsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (previousListLayoutsComboBoxIndex > -1)
            {
                if (wideSkin)
                {
                    MainForm.widthW[previousListLayoutsComboBoxIndex] = (int)CurrentListWidth;
                    CurrentListWidth = MainForm.widthW[CurrentListLayoutIndex];
                }
                else
                {
                    MainForm.width[previousListLayoutsComboBoxIndex] = (int)CurrentListWidth;
                    CurrentListWidth = MainForm.width[CurrentListLayoutIndex];
                }
            }
            previousListLayoutsComboBoxIndex = CurrentListLayoutIndex;
        }

        internal bool aMPedLogo
        {
            get { return aMPedLogoCheckbox.Checked; }
            set { aMPedLogoCheckbox.Checked = value; }
        }

        internal bool UseBigCovers
        {
            get { return bigCoversCheckbox.Checked; }
            set { bigCoversCheckbox.Checked = value; }
        }

        internal bool UseDateFormat
        {
            get { return dateformatCheckbox.Checked; }
            set { dateformatCheckbox.Checked = value; }
        }

    }
}
