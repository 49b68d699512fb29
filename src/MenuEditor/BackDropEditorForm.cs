using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace aMPedConfig.MenuEditor
{
    /// <summary>
    /// Edits the backdrop of a menu item: a folder of images (Normal), one image (Simple), one of
    /// the template's fan-art entries (FanArt) or none. Only OK writes to the item.
    /// </summary>
    public partial class BackDropEditorForm : Form
    {
        private BHomeMenuItem item;

        /// <summary>
        /// Fan-art entries of the template, listed by name; the value is what the item keeps.
        /// </summary>
        private Dictionary<string, string> fanArtValues;

        public BackDropEditorForm(BHomeMenuItem item, string version)
        {
            InitializeComponent();

            this.item = item;
            fanArtValues = new TemplateDoc(version).GetFanArtValues();
            foreach (KeyValuePair<string, string> fanArt in fanArtValues)
            {
                fanArtComboBox.Items.Add(fanArt.Key);
                if (item.BackDropType == BackDrop.BackDropType.FanArt && fanArt.Value == item.BackDropValue)
                    fanArtComboBox.SelectedItem = fanArt.Key;
            }

            switch (item.BackDropType)
            {
                case BackDrop.BackDropType.Normal:
                    normalRadioButton.Checked = true;
                    valueTextBox.Text = item.BackDropValue;
                    break;
                case BackDrop.BackDropType.Simple:
                    simpleRadioButton.Checked = true;
                    valueTextBox.Text = item.BackDropValue;
                    break;
                case BackDrop.BackDropType.FanArt:
                    fanArtRadioButton.Checked = true;
                    break;
                default:
                    noneRadioButton.Checked = true;
                    break;
            }
            UpdateControls();
        }

        internal BackDrop.BackDropType SelectedType
        {
            get
            {
                if (normalRadioButton.Checked)
                    return BackDrop.BackDropType.Normal;
                if (simpleRadioButton.Checked)
                    return BackDrop.BackDropType.Simple;
                if (fanArtRadioButton.Checked)
                    return BackDrop.BackDropType.FanArt;
                return BackDrop.BackDropType.None;
            }
        }

        /// <summary>
        /// The value for the selected type: the image folder or image as typed, the chosen fan-art
        /// entry's value, or empty for None.
        /// </summary>
        internal string SelectedValue
        {
            get
            {
                switch (SelectedType)
                {
                    case BackDrop.BackDropType.Normal:
                    case BackDrop.BackDropType.Simple:
                        return valueTextBox.Text.Trim();
                    case BackDrop.BackDropType.FanArt:
                        if (fanArtComboBox.SelectedItem == null)
                            return string.Empty;
                        return fanArtValues[(string)fanArtComboBox.SelectedItem];
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The refusal message for a backdrop other than None without a value, or null when it
        /// will do.
        /// </summary>
        internal static string CheckValue(BackDrop.BackDropType type, string value)
        {
            if (type != BackDrop.BackDropType.None && value.Length == 0)
                return "Please choose the backdrop's " + (type == BackDrop.BackDropType.FanArt ? "fan art." : "image.");
            return null;
        }

        private void UpdateControls()
        {
            valueTextBox.Enabled = normalRadioButton.Checked || simpleRadioButton.Checked;
            fanArtComboBox.Enabled = fanArtRadioButton.Checked;
        }

        private void typeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string message = CheckValue(SelectedType, SelectedValue);
            if (message != null)
            {
                MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            item.BackDropType = SelectedType;
            item.BackDropValue = SelectedValue;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
