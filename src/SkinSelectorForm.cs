using System;
using System.IO;
using System.Windows.Forms;
using MediaPortal.Configuration;

namespace aMPedConfig
{
    /// <summary>
    /// The /sel start: lists the skins that hold aMPed.colors.xml. OK hides the form, and Program
    /// then opens the editor on SkinName; Cancel closes it and so ends the program.
    /// </summary>
    public partial class SkinSelectorForm : Form
    {
        public SkinSelectorForm(string skinName)
        {
            InitializeComponent();

            foreach (string dir in Directory.GetDirectories(Config.GetFolder(Config.Dir.Skin)))
            {
                if (File.Exists(Path.Combine(dir, "aMPed.colors.xml")))
                    skinListBox.Items.Add(Path.GetFileName(dir));
            }

            // FindStringExact ignores case, so a /skin= name typed in another case is found too.
            skinListBox.SelectedIndex = Math.Max(skinListBox.FindStringExact(skinName), 0);
        }

        public string SkinName
        {
            get { return skinListBox.SelectedItem as string; }
        }

        /// <summary>
        /// Program opens the editor whenever this form hides, so only a hide after OK is let
        /// through; closing by Cancel or the title bar passes nothing on.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible || DialogResult == DialogResult.OK)
                base.OnVisibleChanged(e);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Hide();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
