using System;
using System.IO;
using System.Windows.Forms;
using aMPedConfig.Panels;

namespace aMPedConfig.MenuEditor
{
    /// <summary>
    /// Asks for the name a Basic Home layout is saved under, a folder in layoutPath. The editors'
    /// Save empties that folder before copying the base layout into it, so reserved layouts are
    /// refused and other existing ones are overwritten only when the user agrees.
    /// </summary>
    public partial class SaveDialog : Form
    {
        private string layoutPath;
        private string currentLayout;
        private string newName;

        public SaveDialog(string layoutPath, string currentLayout)
        {
            InitializeComponent();

            this.layoutPath = layoutPath;
            this.currentLayout = currentLayout;
            nameTextBox.Text = currentLayout;
        }

        public string NewName
        {
            get { return newName; }
        }

        /// <summary>
        /// The refusal message for a name that cannot be saved under, or null when it will do.
        /// A backslash is refused on every system, as it is on Windows.
        /// </summary>
        internal string CheckName(string name)
        {
            if (name.Length == 0)
                return "Please enter a name for the layout.";
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.IndexOf('\\') >= 0 || name.Trim('.').Length == 0)
                return "'" + name + "' cannot be used as a folder name.";
            if (new LayoutPanel.BasicHomeLayout(name, layoutPath).Reserved)
                return "'" + name + "' is a reserved layout and cannot be overwritten. Please choose another name.";
            return null;
        }

        /// <summary>
        /// True when saving under name would replace a layout other than the one being edited.
        /// </summary>
        internal bool OverwritesOther(string name)
        {
            return name != currentLayout && Directory.Exists(Path.Combine(layoutPath, name));
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string name = nameTextBox.Text.Trim();
            string message = CheckName(name);
            if (message != null)
            {
                MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (OverwritesOther(name) && MessageBox.Show("The layout '" + name + "' already exists. Do you wish to overwrite it?", Text,
                                                         MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            newName = name;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
