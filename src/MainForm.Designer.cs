namespace aMPedConfig
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.profilesTabPage = new System.Windows.Forms.TabPage();
            this.deleteProfileButton = new System.Windows.Forms.Button();
            this.saveProfilebutton = new System.Windows.Forms.Button();
            this.loadProfileButton = new System.Windows.Forms.Button();
            this.profilesComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.themeTabPage = new System.Windows.Forms.TabPage();
            this.themePanel = new aMPedConfig.Panels.ThemePanel();
            this.layoutTabPage = new System.Windows.Forms.TabPage();
            this.layoutPanel = new aMPedConfig.Panels.LayoutPanel();
            this.backdropsTabPage = new System.Windows.Forms.TabPage();
            this.backdropsPanel = new aMPedConfig.Panels.BackdropsPanel();
            this.aboutTabPage = new System.Windows.Forms.TabPage();
            this.readmePanel = new aMPedConfig.Panels.ReadmePanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.restoreButton = new System.Windows.Forms.Button();
            this.runButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.profilesTabPage.SuspendLayout();
            this.themeTabPage.SuspendLayout();
            this.layoutTabPage.SuspendLayout();
            this.backdropsTabPage.SuspendLayout();
            this.aboutTabPage.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(465, 100);
            this.panel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(465, 100);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.Location = new System.Drawing.Point(175, 3);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(88, 23);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "Apply && Close";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(376, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(76, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.profilesTabPage);
            this.tabControl1.Controls.Add(this.themeTabPage);
            this.tabControl1.Controls.Add(this.layoutTabPage);
            this.tabControl1.Controls.Add(this.backdropsTabPage);
            this.tabControl1.Controls.Add(this.aboutTabPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 100);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(465, 364);
            this.tabControl1.TabIndex = 4;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // profilesTabPage
            // 
            this.profilesTabPage.Controls.Add(this.deleteProfileButton);
            this.profilesTabPage.Controls.Add(this.saveProfilebutton);
            this.profilesTabPage.Controls.Add(this.loadProfileButton);
            this.profilesTabPage.Controls.Add(this.profilesComboBox);
            this.profilesTabPage.Controls.Add(this.label1);
            this.profilesTabPage.Location = new System.Drawing.Point(4, 22);
            this.profilesTabPage.Name = "profilesTabPage";
            this.profilesTabPage.Size = new System.Drawing.Size(457, 338);
            this.profilesTabPage.TabIndex = 5;
            this.profilesTabPage.Text = "Profiles";
            this.profilesTabPage.UseVisualStyleBackColor = true;
            // 
            // deleteProfileButton
            // 
            this.deleteProfileButton.Enabled = false;
            this.deleteProfileButton.Location = new System.Drawing.Point(173, 191);
            this.deleteProfileButton.Name = "deleteProfileButton";
            this.deleteProfileButton.Size = new System.Drawing.Size(75, 23);
            this.deleteProfileButton.TabIndex = 4;
            this.deleteProfileButton.Text = "Delete";
            this.deleteProfileButton.UseVisualStyleBackColor = true;
            this.deleteProfileButton.Click += new System.EventHandler(this.deleteProfileButton_Click);
            // 
            // saveProfilebutton
            // 
            this.saveProfilebutton.Location = new System.Drawing.Point(92, 191);
            this.saveProfilebutton.Name = "saveProfilebutton";
            this.saveProfilebutton.Size = new System.Drawing.Size(75, 23);
            this.saveProfilebutton.TabIndex = 3;
            this.saveProfilebutton.Text = "Save As...";
            this.saveProfilebutton.UseVisualStyleBackColor = true;
            this.saveProfilebutton.Click += new System.EventHandler(this.saveProfilebutton_Click);
            // 
            // loadProfileButton
            // 
            this.loadProfileButton.Enabled = false;
            this.loadProfileButton.Location = new System.Drawing.Point(11, 191);
            this.loadProfileButton.Name = "loadProfileButton";
            this.loadProfileButton.Size = new System.Drawing.Size(75, 23);
            this.loadProfileButton.TabIndex = 2;
            this.loadProfileButton.Text = "Load";
            this.loadProfileButton.UseVisualStyleBackColor = true;
            this.loadProfileButton.Click += new System.EventHandler(this.loadProfileButton_Click);
            // 
            // profilesComboBox
            // 
            this.profilesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.profilesComboBox.FormattingEnabled = true;
            this.profilesComboBox.Location = new System.Drawing.Point(11, 147);
            this.profilesComboBox.Name = "profilesComboBox";
            this.profilesComboBox.Size = new System.Drawing.Size(237, 21);
            this.profilesComboBox.TabIndex = 1;
            this.profilesComboBox.SelectedIndexChanged += new System.EventHandler(this.profilesComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(320, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Profiles allow you to quickly load or save multiple settings at a time.\n     e.g" +
                ". for multiple screens or for different users. \n\nYou can even autoload MP and" +
                " aMPed using a specific profile\nassigned to a button on your remote. \n\nSee " +
                "aMPedConfig > Profiles in the wiki";
            // 
            // themeTabPage
            // 
            this.themeTabPage.Controls.Add(this.themePanel);
            this.themeTabPage.Location = new System.Drawing.Point(4, 22);
            this.themeTabPage.Name = "themeTabPage";
            this.themeTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.themeTabPage.Size = new System.Drawing.Size(457, 338);
            this.themeTabPage.TabIndex = 0;
            this.themeTabPage.Text = "Theme";
            this.themeTabPage.UseVisualStyleBackColor = true;
            // 
            // themePanel
            // 
            this.themePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.themePanel.Location = new System.Drawing.Point(3, 3);
            this.themePanel.Name = "themePanel";
            this.themePanel.Size = new System.Drawing.Size(451, 332);
            this.themePanel.TabIndex = 0;
            // 
            // layoutTabPage
            // 
            this.layoutTabPage.Controls.Add(this.layoutPanel);
            this.layoutTabPage.Location = new System.Drawing.Point(4, 22);
            this.layoutTabPage.Name = "layoutTabPage";
            this.layoutTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.layoutTabPage.Size = new System.Drawing.Size(457, 338);
            this.layoutTabPage.TabIndex = 1;
            this.layoutTabPage.Text = "Layouts";
            this.layoutTabPage.UseVisualStyleBackColor = true;
            // 
            // layoutPanel
            // 
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(3, 3);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.Size = new System.Drawing.Size(451, 332);
            this.layoutPanel.TabIndex = 0;
            // 
            // backdropsTabPage
            // 
            this.backdropsTabPage.Controls.Add(this.backdropsPanel);
            this.backdropsTabPage.Location = new System.Drawing.Point(4, 22);
            this.backdropsTabPage.Name = "backdropsTabPage";
            this.backdropsTabPage.Size = new System.Drawing.Size(457, 338);
            this.backdropsTabPage.TabIndex = 2;
            this.backdropsTabPage.Text = "Backdrops";
            this.backdropsTabPage.UseVisualStyleBackColor = true;
            // 
            // backdropsPanel
            // 
            this.backdropsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backdropsPanel.Location = new System.Drawing.Point(0, 0);
            this.backdropsPanel.Name = "backdropsPanel";
            this.backdropsPanel.Size = new System.Drawing.Size(457, 338);
            this.backdropsPanel.TabIndex = 0;
            // 
            // aboutTabPage
            // 
            this.aboutTabPage.Controls.Add(this.readmePanel);
            this.aboutTabPage.Location = new System.Drawing.Point(4, 22);
            this.aboutTabPage.Name = "aboutTabPage";
            this.aboutTabPage.Size = new System.Drawing.Size(457, 338);
            this.aboutTabPage.TabIndex = 3;
            this.aboutTabPage.Text = "Readme";
            this.aboutTabPage.UseVisualStyleBackColor = true;
            // 
            // readmePanel
            // 
            this.readmePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.readmePanel.Location = new System.Drawing.Point(0, 0);
            this.readmePanel.Name = "readmePanel";
            this.readmePanel.Size = new System.Drawing.Size(457, 338);
            this.readmePanel.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.restoreButton);
            this.panel2.Controls.Add(this.runButton);
            this.panel2.Controls.Add(this.OkButton);
            this.panel2.Controls.Add(this.cancelButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 464);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(465, 32);
            this.panel2.TabIndex = 5;
            // 
            // restoreButton
            // 
            this.restoreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.restoreButton.Location = new System.Drawing.Point(12, 3);
            this.restoreButton.Name = "restoreButton";
            this.restoreButton.Size = new System.Drawing.Size(111, 23);
            this.restoreButton.TabIndex = 7;
            this.restoreButton.Text = "Restore defaults";
            this.toolTip1.SetToolTip(this.restoreButton, "Use before updating from SVN");
            this.restoreButton.UseVisualStyleBackColor = true;
            this.restoreButton.Click += new System.EventHandler(this.restoreButton_Click);
            // 
            // runButton
            // 
            this.runButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.runButton.Location = new System.Drawing.Point(269, 3);
            this.runButton.Name = "runButton";
            this.runButton.Size = new System.Drawing.Size(101, 23);
            this.runButton.TabIndex = 4;
            this.runButton.Text = "Apply && Run MP";
            this.runButton.UseVisualStyleBackColor = true;
            this.runButton.Click += new System.EventHandler(this.runButton_Click);
            // 
            // MainForm
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(465, 496);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "aMPed Config";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.profilesTabPage.ResumeLayout(false);
            this.profilesTabPage.PerformLayout();
            this.themeTabPage.ResumeLayout(false);
            this.layoutTabPage.ResumeLayout(false);
            this.backdropsTabPage.ResumeLayout(false);
            this.aboutTabPage.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage themeTabPage;
        private System.Windows.Forms.TabPage layoutTabPage;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TabPage backdropsTabPage;
        private System.Windows.Forms.TabPage aboutTabPage;
        private System.Windows.Forms.Button runButton;
        internal Panels.ThemePanel themePanel;
        private Panels.ReadmePanel readmePanel;
        private Panels.BackdropsPanel backdropsPanel;
        private Panels.LayoutPanel layoutPanel;
        private System.Windows.Forms.Button restoreButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabPage profilesTabPage;
        private System.Windows.Forms.Button deleteProfileButton;
        private System.Windows.Forms.Button saveProfilebutton;
        private System.Windows.Forms.Button loadProfileButton;
        private System.Windows.Forms.ComboBox profilesComboBox;
        private System.Windows.Forms.Label label1;
    }
}
