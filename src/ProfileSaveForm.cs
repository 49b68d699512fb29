using System;
using System.IO;
using System.Windows.Forms;

namespace aMPedConfig
{
    /// <summary>
    /// Asks for the name a profile is saved under. The profile's file is NAME_SKINConfig.xml in the
    /// data folder, as MainForm reads and writes it.
    /// </summary>
    public partial class ProfileSaveForm : Form
    {
        private string dataFolder;
        private string newName;
        private bool overWrite;

        public ProfileSaveForm(string dataFolder, string currentProfile)
        {
            InitializeComponent();

            this.dataFolder = dataFolder;
            nameTextBox.Text = currentProfile;
        }

        public string NewName
        {
            get { return newName; }
        }

        /// <summary>
        /// True when the chosen name was an existing profile and the user agreed to overwrite it.
        /// </summary>
        public bool OverWrite
        {
            get { return overWrite; }
        }

        /// <summary>
        /// The refusal message for a name no file can be saved under, or null when it will do.
        /// A backslash is refused on every system, as it is on Windows.
        /// </summary>
        internal static string CheckName(string name)
        {
            if (name.Length == 0)
                return "Please enter a name for the profile.";
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.IndexOf('\\') >= 0)
                return "'" + name + "' cannot be used in a file name.";
            return null;
        }

        internal bool ProfileExists(string name)
        {
            return File.Exists(Path.Combine(dataFolder, name + "_" + Program.skinName + "Config.xml"));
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

            // A No keeps the dialog open so another name can be given.
            bool exists = ProfileExists(name);
            if (exists && MessageBox.Show("The profile '" + name + "' already exists. Do you wish to overwrite it?", Text,
                                          MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            newName = name;
            overWrite = exists;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
