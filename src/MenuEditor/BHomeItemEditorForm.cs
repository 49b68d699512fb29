/*
 * A modal dialog that edits one BHomeMenuItem in place. A combo box lists the item itself (when it
 * is already visible) followed by the supported items; picking an entry copies its label,
 * hyperlink, button image and hover image into the text boxes and reloads the previews. The detail
 * panel starts hidden and disabled until Advanced reveals it, reshaped by item type. OK runs
 * CheckValues, writes the text boxes back into the item and closes with DialogResult.OK; closing
 * by either button disposes the preview images and the file dialog.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using MediaPortal.Configuration;

namespace aMPedConfig.MenuEditor
{
    public class BHomeItemEditorForm : System.Windows.Forms.Form
    {
        string pluginType;
        /// <summary>
        /// Drives both layout and validation: the code compares it against "2.0", "3.0" and
        /// "plugin".
        /// </summary>
        string itemType;        
        /// <summary>
        /// The object being edited; its properties are written only when OK passes validation, so
        /// Cancel leaves it unchanged.
        /// </summary>
        BHomeMenuItem item;
        /// <summary>
        /// Base folder for image names that carry no directory, and the folder whose files are
        /// stored as bare names.
        /// </summary>
        private string mediaPath;
        List<BHomeMenuItem> supportedItems;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox windowsComboBox;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button advancedButton;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Label labelLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox windowTextBox;
        private System.Windows.Forms.TextBox labelTextBox;
        private System.Windows.Forms.TextBox buttonTextBox;
        private System.Windows.Forms.Label buttonLabel;
        private System.Windows.Forms.Button bBrowseButton;
        private System.Windows.Forms.Button hBrowserButton;
        private System.Windows.Forms.TextBox hoverTextBox;
        private System.Windows.Forms.Label hoverLabel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.PictureBox hoverPictureBox;
        private System.Windows.Forms.PictureBox buttonPictureBox;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// The list is only read here; the ref parameter is never reassigned.
        /// </summary>
        public BHomeItemEditorForm(BHomeMenuItem item, string pluginType, string itemType, ref List<BHomeMenuItem> supportedItems)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.item = item;
            this.pluginType = pluginType;
            this.itemType = itemType;

            this.supportedItems = supportedItems;
            // Resolves the Media folder of the skin named by Program.skinName; every later
            // relative image name is combined with this path.
            mediaPath = Config.GetSubFolder(Config.Dir.Skin, Program.skinName + @"\Media");
            openFileDialog1.InitialDirectory = mediaPath;
            // Must run after item and supportedItems are assigned, because it reads both.
            FillComboBox();
        }

        private void FillComboBox()
        {
            windowsComboBox.BeginUpdate();
            windowsComboBox.Sorted = false;
            if (supportedItems != null)
            {
                foreach (BHomeMenuItem mi in supportedItems)
                {
                    // Disabled entries are skipped, except that "3.0" items also get an entry
                    // named "more" (compared case-insensitively via ToLower) even when it is
                    // disabled.
                    if(mi.Enabled || (itemType == "3.0" && mi.Name.ToLower() == "more"))
                        windowsComboBox.Items.Add(mi);
                }
            }
            windowsComboBox.Sorted = false;

            // Putting the edited item at index 0 makes the preselection show its current values;
            // for a hidden item the first supported entry is preselected instead.
            if (item.Visible)
                windowsComboBox.Items.Insert(0, item);

            windowsComboBox.EndUpdate();
            // Changing the index from -1 raises SelectedIndexChanged, which fills the text boxes
            // and previews; the list needs at least one entry for index 0 to exist.
            windowsComboBox.SelectedIndex = 0;
        }

        private void advancedButton_Click(object sender, System.EventArgs e)
        {
            switch (itemType)
            {
                case "2.0":
                case "plugin":
                    // "2.0" and "plugin" items have no hover image, so that row is dropped and the
                    // panel shrinks by the 96-pixel hover preview height.
                    mainPanel.Height -= hoverPictureBox.Height;
                    mainPanel.Controls.Remove(hoverLabel);
                    mainPanel.Controls.Remove(hBrowserButton);
                    mainPanel.Controls.Remove(hoverTextBox);
                    mainPanel.Controls.Remove(hoverPictureBox);
                    break;
                case "3.0":
                    // For "3.0" the hover row takes over the button row's position before the
                    // button row is removed, so no empty gap is left where the button controls
                    // were.
                    hoverLabel.Location = buttonLabel.Location;
                    hoverTextBox.Location = buttonTextBox.Location;
                    hBrowserButton.Location = bBrowseButton.Location;
                    hoverPictureBox.Location = buttonPictureBox.Location;

                    mainPanel.Height -= buttonPictureBox.Height;
                    mainPanel.Controls.Remove(buttonLabel);
                    mainPanel.Controls.Remove(buttonTextBox);
                    mainPanel.Controls.Remove(bBrowseButton);
                    mainPanel.Controls.Remove(buttonPictureBox);
                    break;
            }

            // The form was shrunk in Shown to hide the panel, so it grows by the panel's remaining
            // height to make the fields visible.
            this.Height += mainPanel.Height;            

            mainPanel.Enabled = true;
            mainPanel.Visible = true;
            // Disabling the button keeps this from running twice, which would subtract the row
            // height and grow the form again.
            advancedButton.Enabled = false;
        }

        private void BHomeItemEditorForm_Shown(object sender, System.EventArgs e)
        {
            // Dirty hack, hiding (some) scroll bars
            this.Height = panel1.Height + panel2.Height + okButton.Height;

            if (this.Owner != null)
                this.Owner.Cursor = Cursors.AppStarting;
            this.Cursor = Cursors.WaitCursor;

            this.Cursor = Cursors.Arrow;                        

            if (this.Owner != null)
                this.Owner.Cursor = Cursors.Arrow;               
        }

        private void windowsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Every combo entry is a BHomeMenuItem. Setting labelTextBox.Text below also fires
            // labelTextBox_TextChanged, so the localized label refreshes even before the explicit
            // UpdateLabel call.
            var mi = windowsComboBox.SelectedItem as BHomeMenuItem;
            labelTextBox.Text = mi.Label;
            windowTextBox.Text = mi.HyperLink;
            buttonTextBox.Text = mi.ButtonImage;
            hoverTextBox.Text = mi.HoverImage;
            UpdatePreviews();
            UpdateLabel();
        }

        private void UpdateLabel()
        {
            // Shows, next to the text box, the string that the typed label ID resolves to in
            // Program.language.
            labelLabel.Text = Utils.Localization.GetString(Program.language, labelTextBox.Text);
        }

        /// <summary>
        /// Runs on OK and Cancel alike. Images from Image.FromFile keep their files locked until
        /// disposed, so they are released here.
        /// </summary>
        private void BHomeItemEditorForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            DisposeImages();
            openFileDialog1.Dispose();
        }

        private void labelTextBox_TextChanged(object sender, System.EventArgs e)
        {
            UpdateLabel();
        }

        private void bBrowseButton_Click(object sender, System.EventArgs e)
        {
            // A bare name such as "button.png" becomes mediaPath\button.png, so the dialog opens
            // in the Media folder with that file preselected.
            string path = buttonTextBox.Text;
            if (!String.IsNullOrEmpty(path))
            {
                string dir = Path.GetDirectoryName(path);
                if (String.IsNullOrEmpty(dir))
                {
                    path = Path.Combine(mediaPath, path);
                }
            }
            
            if (!String.IsNullOrEmpty(path))
            {
                openFileDialog1.InitialDirectory = Path.GetDirectoryName(path);
                openFileDialog1.FileName = Path.GetFileName(path);
            }
            else
            {
                openFileDialog1.InitialDirectory = mediaPath;
            }

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {               
                path = openFileDialog1.FileName;
                string mPath = Path.GetDirectoryName(path);
                // A file picked directly in the Media folder is stored as its bare name; a file in
                // any other folder, including a subfolder of Media, keeps its full path.
                if (String.Equals(mPath, mediaPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    path = Path.GetFileName(path);
                }
                buttonTextBox.Text = path;

                UpdatePreviews();
            }
        }

        private void hBrowserButton_Click(object sender, System.EventArgs e)
        {
            // Same resolution as the button browse: bare names are treated as living in the Media
            // folder.
            string path = hoverTextBox.Text;
            if (!String.IsNullOrEmpty(path))
            {
                string dir = Path.GetDirectoryName(path);
                if (String.IsNullOrEmpty(dir))
                {
                    path = Path.Combine(mediaPath, path);
                }
            }

            if (!String.IsNullOrEmpty(path))
            {
                openFileDialog1.InitialDirectory = Path.GetDirectoryName(path);
                openFileDialog1.FileName = Path.GetFileName(path);
            }
            else
            {
                openFileDialog1.InitialDirectory = mediaPath;
            }
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                path = openFileDialog1.FileName;
                string mPath = Path.GetDirectoryName(path);
                if (String.Equals(mPath, mediaPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    path = Path.GetFileName(path);
                }
                hoverTextBox.Text = path;

                UpdatePreviews();
            }
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            // Removes any balloon left from an earlier failed check before validating again.
            toolTip1.Hide(this);
            if (!CheckValues())
            {
                // If validation fails while the fields are still hidden, the panel is revealed so
                // the user can see the field the balloon points at.
                if (advancedButton.Enabled)
                    advancedButton_Click(sender, e);
                return;
            }
            // Marking the item visible puts it first in the combo box the next time this dialog is
            // opened for it.
            item.Visible = true;
            item.ButtonImage = buttonTextBox.Text;
            item.HoverImage = hoverTextBox.Text;            
            item.HyperLink = windowTextBox.Text;
            item.Label = labelTextBox.Text;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, which shows a three-second
        /// balloon just below the offending text box.
        /// </summary>
        private bool CheckValues()
        {
            if (String.IsNullOrEmpty(labelTextBox.Text.Trim()))
            {
                toolTip1.Show("Label must not be empty.", this, labelTextBox.Location.X, labelTextBox.Location.Y + labelTextBox.Height, 3000);
                return false;
            }

            // The window ID may be left empty only for "3.0" items.
            if (itemType != "3.0" && String.IsNullOrEmpty(windowTextBox.Text))
            {
                toolTip1.Show("ID must not be empty.", this, windowTextBox.Location.X, windowTextBox.Location.Y + windowTextBox.Height, 3000);
                return false;
            }

            // "(empty)" is rejected in any letter case and with surrounding spaces, e.g. " (Empty)
            // ".
            if (labelTextBox.Text.Trim().ToLower() == "(empty)")
            {
                toolTip1.Show("Invalid label.", this, labelTextBox.Location.X,
                    labelTextBox.Location.Y + labelTextBox.Height, 3000);
                return false;
            }

            ulong id;
            // A non-empty ID must parse as an unsigned 64-bit number: "25" passes, while "-1" and
            // "12a" fail.
            if (!String.IsNullOrEmpty(windowTextBox.Text) && !ulong.TryParse(windowTextBox.Text, out id))
            {
                toolTip1.Show("ID must be a number.", this, windowTextBox.Location.X,
                    windowTextBox.Location.Y + windowTextBox.Height, 3000);
                return false;
            }

            string path = hoverTextBox.Text;
            if (!String.IsNullOrEmpty(path))
            {
                string dir = Path.GetDirectoryName(path);
                if (String.IsNullOrEmpty(dir))
                {
                    path = Path.Combine(mediaPath, path);
                }
            }

            // An empty hover image is allowed, and for "plugin" items its file is not checked at
            // all.
            if (!String.IsNullOrEmpty(path) && itemType != "plugin" && !File.Exists(path))
            {
                toolTip1.Show("File does not exist. Choose another file.", this, hoverTextBox.Location.X,
                    hoverTextBox.Location.Y + hoverTextBox.Height, 3000);
                return false;
            }

            path = buttonTextBox.Text;
            if (!String.IsNullOrEmpty(path))
            {
                string dir = Path.GetDirectoryName(path);
                if (String.IsNullOrEmpty(dir))
                {
                    path = Path.Combine(mediaPath, path);
                }
            }

            // Except for "3.0" the button image is mandatory: an empty path reaches
            // File.Exists("") and fails.
            if (itemType != "3.0" && !File.Exists(path))
            {
                toolTip1.Show("File does not exist. Choose another file.", this, buttonTextBox.Location.X,
                    buttonTextBox.Location.Y + buttonTextBox.Height, 3000);
                return false;
            }

            return true;
        }

        private void UpdatePreviews()
        {
            // Old previews are released first so that a missing or unreadable file leaves the box
            // blank instead of showing the previous image.
            DisposeImages();

            string path = hoverTextBox.Text;
            if (!String.IsNullOrEmpty(path))
            {
                string dir = Path.GetDirectoryName(path);
                if (String.IsNullOrEmpty(dir))
                {
                    path = Path.Combine(mediaPath, path);
                }

                if (File.Exists(path))
                {
                    try
                    {
                        // A file that exists but cannot be decoded is ignored, leaving the preview
                        // empty.
                        hoverPictureBox.Image = Image.FromFile(path);
                    }
                    catch { }
                }
            }

            path = buttonTextBox.Text;
            if (!String.IsNullOrEmpty(path))
            {
                string dir = Path.GetDirectoryName(path);
                if (String.IsNullOrEmpty(dir))
                {
                    path = Path.Combine(mediaPath, path);
                }

                if (File.Exists(path))
                {
                    try
                    {
                        buttonPictureBox.Image = Image.FromFile(path);
                    }
                    catch { }
                }
            }
        }

        private void DisposeImages()
        {
            // Each image is detached from its PictureBox before being disposed, so the control
            // never holds a disposed image.
            Image h = hoverPictureBox.Image;
            Image b = buttonPictureBox.Image;
            hoverPictureBox.Image = null;
            buttonPictureBox.Image = null;
            if(h != null)
                h.Dispose();
            if(b != null)
                b.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ( components != null ) 
                {
                    // The container owns toolTip1, so disposing it releases the tooltip; the file
                    // dialog is disposed separately in FormClosing.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BHomeItemEditorForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.advancedButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.windowsComboBox = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.hoverPictureBox = new System.Windows.Forms.PictureBox();
            this.buttonPictureBox = new System.Windows.Forms.PictureBox();
            this.hBrowserButton = new System.Windows.Forms.Button();
            this.hoverTextBox = new System.Windows.Forms.TextBox();
            this.hoverLabel = new System.Windows.Forms.Label();
            this.bBrowseButton = new System.Windows.Forms.Button();
            this.buttonTextBox = new System.Windows.Forms.TextBox();
            this.buttonLabel = new System.Windows.Forms.Label();
            this.windowTextBox = new System.Windows.Forms.TextBox();
            this.labelTextBox = new System.Windows.Forms.TextBox();
            this.labelLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hoverPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.advancedButton);
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 312);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(441, 34);
            this.panel1.TabIndex = 0;
            // 
            // advancedButton
            // 
            this.advancedButton.Location = new System.Drawing.Point(192, 8);
            this.advancedButton.Name = "advancedButton";
            this.advancedButton.Size = new System.Drawing.Size(75, 23);
            this.advancedButton.TabIndex = 2;
            this.advancedButton.Text = "Advanced";
            this.advancedButton.UseVisualStyleBackColor = true;
            this.advancedButton.Click += new System.EventHandler(this.advancedButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(273, 8);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(354, 8);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Choose a supported window for this item:";
            // 
            // windowsComboBox
            // 
            this.windowsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.windowsComboBox.FormattingEnabled = true;
            this.windowsComboBox.Location = new System.Drawing.Point(209, 12);
            this.windowsComboBox.Name = "windowsComboBox";
            this.windowsComboBox.Size = new System.Drawing.Size(193, 21);
            this.windowsComboBox.TabIndex = 2;
            this.windowsComboBox.SelectedIndexChanged += new System.EventHandler(this.windowsComboBox_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.windowsComboBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(441, 40);
            this.panel2.TabIndex = 3;
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.hoverPictureBox);
            this.mainPanel.Controls.Add(this.buttonPictureBox);
            this.mainPanel.Controls.Add(this.hBrowserButton);
            this.mainPanel.Controls.Add(this.hoverTextBox);
            this.mainPanel.Controls.Add(this.hoverLabel);
            this.mainPanel.Controls.Add(this.bBrowseButton);
            this.mainPanel.Controls.Add(this.buttonTextBox);
            this.mainPanel.Controls.Add(this.buttonLabel);
            this.mainPanel.Controls.Add(this.windowTextBox);
            this.mainPanel.Controls.Add(this.labelTextBox);
            this.mainPanel.Controls.Add(this.labelLabel);
            this.mainPanel.Controls.Add(this.label3);
            this.mainPanel.Controls.Add(this.label2);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Enabled = false;
            this.mainPanel.Location = new System.Drawing.Point(0, 40);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(441, 272);
            this.mainPanel.TabIndex = 4;
            this.mainPanel.Visible = false;
            // 
            // hoverPictureBox
            // 
            this.hoverPictureBox.Location = new System.Drawing.Point(312, 176);
            this.hoverPictureBox.Name = "hoverPictureBox";
            this.hoverPictureBox.Size = new System.Drawing.Size(96, 96);
            this.hoverPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.hoverPictureBox.TabIndex = 15;
            this.hoverPictureBox.TabStop = false;
            // 
            // buttonPictureBox
            // 
            this.buttonPictureBox.Location = new System.Drawing.Point(324, 99);
            this.buttonPictureBox.Name = "buttonPictureBox";
            this.buttonPictureBox.Size = new System.Drawing.Size(64, 64);
            this.buttonPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.buttonPictureBox.TabIndex = 14;
            this.buttonPictureBox.TabStop = false;
            // 
            // hBrowserButton
            // 
            this.hBrowserButton.Location = new System.Drawing.Point(247, 202);
            this.hBrowserButton.Name = "hBrowserButton";
            this.hBrowserButton.Size = new System.Drawing.Size(39, 23);
            this.hBrowserButton.TabIndex = 11;
            this.hBrowserButton.Text = "...";
            this.hBrowserButton.UseVisualStyleBackColor = true;
            this.hBrowserButton.Click += new System.EventHandler(this.hBrowserButton_Click);
            // 
            // hoverTextBox
            // 
            this.hoverTextBox.Location = new System.Drawing.Point(92, 204);
            this.hoverTextBox.Name = "hoverTextBox";
            this.hoverTextBox.ReadOnly = true;
            this.hoverTextBox.Size = new System.Drawing.Size(149, 20);
            this.hoverTextBox.TabIndex = 10;
            // 
            // hoverLabel
            // 
            this.hoverLabel.AutoSize = true;
            this.hoverLabel.Location = new System.Drawing.Point(12, 207);
            this.hoverLabel.Name = "hoverLabel";
            this.hoverLabel.Size = new System.Drawing.Size(70, 13);
            this.hoverLabel.TabIndex = 9;
            this.hoverLabel.Text = "Hover image:";
            // 
            // bBrowseButton
            // 
            this.bBrowseButton.Location = new System.Drawing.Point(247, 113);
            this.bBrowseButton.Name = "bBrowseButton";
            this.bBrowseButton.Size = new System.Drawing.Size(39, 23);
            this.bBrowseButton.TabIndex = 7;
            this.bBrowseButton.Text = "...";
            this.bBrowseButton.UseVisualStyleBackColor = true;
            this.bBrowseButton.Click += new System.EventHandler(this.bBrowseButton_Click);
            // 
            // buttonTextBox
            // 
            this.buttonTextBox.Location = new System.Drawing.Point(92, 113);
            this.buttonTextBox.Name = "buttonTextBox";
            this.buttonTextBox.ReadOnly = true;
            this.buttonTextBox.Size = new System.Drawing.Size(149, 20);
            this.buttonTextBox.TabIndex = 6;
            // 
            // buttonLabel
            // 
            this.buttonLabel.AutoSize = true;
            this.buttonLabel.Location = new System.Drawing.Point(12, 113);
            this.buttonLabel.Name = "buttonLabel";
            this.buttonLabel.Size = new System.Drawing.Size(72, 13);
            this.buttonLabel.TabIndex = 5;
            this.buttonLabel.Text = "Button image:";
            // 
            // windowTextBox
            // 
            this.windowTextBox.Location = new System.Drawing.Point(92, 63);
            this.windowTextBox.Name = "windowTextBox";
            this.windowTextBox.Size = new System.Drawing.Size(149, 20);
            this.windowTextBox.TabIndex = 4;
            // 
            // labelTextBox
            // 
            this.labelTextBox.Location = new System.Drawing.Point(92, 23);
            this.labelTextBox.Name = "labelTextBox";
            this.labelTextBox.Size = new System.Drawing.Size(149, 20);
            this.labelTextBox.TabIndex = 3;
            this.labelTextBox.TextChanged += new System.EventHandler(this.labelTextBox_TextChanged);
            // 
            // labelLabel
            // 
            this.labelLabel.AutoSize = true;
            this.labelLabel.Location = new System.Drawing.Point(267, 26);
            this.labelLabel.Name = "labelLabel";
            this.labelLabel.Size = new System.Drawing.Size(0, 13);
            this.labelLabel.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Window ID:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Label ID:";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "png";
            this.openFileDialog1.Filter = "PNG images|*.png";
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // BHomeItemEditorForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(441, 346);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BHomeItemEditorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Item...";
            this.Shown += new System.EventHandler(this.BHomeItemEditorForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BHomeItemEditorForm_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hoverPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
