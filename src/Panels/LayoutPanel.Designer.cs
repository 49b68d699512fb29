namespace aMPedConfig.Panels
{
    partial class LayoutPanel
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bHomePictureBox = new System.Windows.Forms.PictureBox();
            this.listWNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.prefixCheckBox = new System.Windows.Forms.CheckBox();
            this.basichomeComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tvguideComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.fontSizeComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.videoSharesComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bHomeEditButton = new System.Windows.Forms.Button();
            this.bHomeDeleteButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.screenSizeComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.listsLayoutsComboBox = new System.Windows.Forms.ComboBox();
            this.bigCoversCheckbox = new System.Windows.Forms.CheckBox();
            this.dateformatCheckbox = new System.Windows.Forms.CheckBox();
            this.aMPedLogoCheckbox = new System.Windows.Forms.CheckBox();
            this.legacyCheckBox = new System.Windows.Forms.CheckBox();
            this.homeComboBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bHomePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listWNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bHomePictureBox);
            this.groupBox2.Location = new System.Drawing.Point(254, 14);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(182, 164);
            this.groupBox2.TabIndex = 28;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Basic Home Preview";
            // 
            // bHomePictureBox
            // 
            this.bHomePictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bHomePictureBox.Location = new System.Drawing.Point(3, 16);
            this.bHomePictureBox.Name = "bHomePictureBox";
            this.bHomePictureBox.Size = new System.Drawing.Size(176, 100);
            this.bHomePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.bHomePictureBox.TabIndex = 0;
            this.bHomePictureBox.TabStop = false;
            // 
            // listWNumericUpDown
            // 
            this.listWNumericUpDown.Location = new System.Drawing.Point(125, 228);
            this.listWNumericUpDown.Maximum = new decimal(new int[] {
            530,
            0,
            0,
            0});
            this.listWNumericUpDown.Minimum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.listWNumericUpDown.Name = "listWNumericUpDown";
            this.listWNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.listWNumericUpDown.TabIndex = 26;
            this.listWNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.listWNumericUpDown, "4x3  - max 400 recommended \n4x3 + Big Covers - 375 recommended \n16x9 + Fanart layout - 320 recommended \n16x9 + Wide Fanart layout - up to 530 supported");
            this.listWNumericUpDown.Value = new decimal(new int[] {
            375,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 231);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(102, 13);
            this.label5.TabIndex = 25;
            this.label5.Text = "List width (250-530):";
            // 
            // prefixCheckBox
            // 
            this.prefixCheckBox.AutoSize = true;
            this.prefixCheckBox.Enabled = false;
            this.prefixCheckBox.Location = new System.Drawing.Point(6, 309);
            this.prefixCheckBox.Name = "prefixCheckBox";
            this.prefixCheckBox.Size = new System.Drawing.Size(376, 17);
            this.prefixCheckBox.TabIndex = 24;
            this.prefixCheckBox.Text = "Use string prefixes (e.g. TV = My TV) (Not recommended for 18pt font size)";
            this.prefixCheckBox.UseVisualStyleBackColor = true;
            this.prefixCheckBox.Visible = false;
            this.prefixCheckBox.CheckedChanged += new System.EventHandler(this.prefixCheckBox_CheckedChanged);
            // 
            // basichomeComboBox
            // 
            this.basichomeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.basichomeComboBox.FormattingEnabled = true;
            this.basichomeComboBox.Location = new System.Drawing.Point(125, 159);
            this.basichomeComboBox.Name = "basichomeComboBox";
            this.basichomeComboBox.Size = new System.Drawing.Size(121, 21);
            this.basichomeComboBox.TabIndex = 22;
            this.basichomeComboBox.SelectedIndexChanged += new System.EventHandler(this.basichomeComboBox_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 164);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Basic Home Layout:";
            // 
            // tvguideComboBox
            // 
            this.tvguideComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tvguideComboBox.FormattingEnabled = true;
            this.tvguideComboBox.Location = new System.Drawing.Point(125, 125);
            this.tvguideComboBox.Name = "tvguideComboBox";
            this.tvguideComboBox.Size = new System.Drawing.Size(121, 21);
            this.tvguideComboBox.TabIndex = 20;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 130);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "TV/Radio Guide Rows:";
            // 
            // fontSizeComboBox
            // 
            this.fontSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontSizeComboBox.FormattingEnabled = true;
            this.fontSizeComboBox.Location = new System.Drawing.Point(125, 55);
            this.fontSizeComboBox.Name = "fontSizeComboBox";
            this.fontSizeComboBox.Size = new System.Drawing.Size(121, 21);
            this.fontSizeComboBox.TabIndex = 18;
            this.fontSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.fontSizeComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Font Size:";
            // 
            // videoSharesComboBox
            // 
            this.videoSharesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.videoSharesComboBox.FormattingEnabled = true;
            this.videoSharesComboBox.Location = new System.Drawing.Point(125, 91);
            this.videoSharesComboBox.Name = "videoSharesComboBox";
            this.videoSharesComboBox.Size = new System.Drawing.Size(121, 21);
            this.videoSharesComboBox.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Video Shares Layout:";
            // 
            // bHomeEditButton
            // 
            this.bHomeEditButton.Location = new System.Drawing.Point(257, 181);
            this.bHomeEditButton.Name = "bHomeEditButton";
            this.bHomeEditButton.Size = new System.Drawing.Size(75, 23);
            this.bHomeEditButton.TabIndex = 30;
            this.bHomeEditButton.Text = "Edit";
            this.bHomeEditButton.UseVisualStyleBackColor = true;
            this.bHomeEditButton.Click += new System.EventHandler(this.bHomeEditButton_Click);
            // 
            // bHomeDeleteButton
            // 
            this.bHomeDeleteButton.Location = new System.Drawing.Point(358, 181);
            this.bHomeDeleteButton.Name = "bHomeDeleteButton";
            this.bHomeDeleteButton.Size = new System.Drawing.Size(75, 23);
            this.bHomeDeleteButton.TabIndex = 31;
            this.bHomeDeleteButton.Text = "Delete";
            this.bHomeDeleteButton.UseVisualStyleBackColor = true;
            this.bHomeDeleteButton.Click += new System.EventHandler(this.bHomeDeleteButton_Click);
            // 
            // screenSizeComboBox
            // 
            this.screenSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.screenSizeComboBox.FormattingEnabled = true;
            this.screenSizeComboBox.Location = new System.Drawing.Point(125, 21);
            this.screenSizeComboBox.Name = "screenSizeComboBox";
            this.screenSizeComboBox.Size = new System.Drawing.Size(121, 21);
            this.screenSizeComboBox.TabIndex = 33;
            this.screenSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.screenSizeComboBox_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 13);
            this.label6.TabIndex = 32;
            this.label6.Text = "Screen Size:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 197);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(57, 13);
            this.label8.TabIndex = 36;
            this.label8.Text = "Layout Style:";
            // 
            // listsLayoutsComboBox
            // 
            this.listsLayoutsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listsLayoutsComboBox.FormattingEnabled = true;
            this.listsLayoutsComboBox.Location = new System.Drawing.Point(125, 192);
            this.listsLayoutsComboBox.Name = "listsLayoutsComboBox";
            this.listsLayoutsComboBox.Size = new System.Drawing.Size(121, 21);
            this.listsLayoutsComboBox.TabIndex = 37;
            this.listsLayoutsComboBox.SelectedIndexChanged += new System.EventHandler(this.listsLayoutsComboBox_SelectedIndexChanged);
            // 
            // aMPedLogoCheckbox
            // 
            this.aMPedLogoCheckbox.AutoSize = true;
            this.aMPedLogoCheckbox.Location = new System.Drawing.Point(257, 231);
            this.aMPedLogoCheckbox.Name = "aMPedLogoCheckbox";
            this.aMPedLogoCheckbox.Size = new System.Drawing.Size(97, 17);
            this.aMPedLogoCheckbox.TabIndex = 38;
            this.aMPedLogoCheckbox.Text = "aMPed Logo on home screens";
            this.toolTip1.SetToolTip(this.aMPedLogoCheckbox, "Display aMPed logo on home screens");
            this.aMPedLogoCheckbox.UseVisualStyleBackColor = true;
            // 
            // bigCoversCheckbox
            // 
            this.bigCoversCheckbox.AutoSize = true;
            this.bigCoversCheckbox.Location = new System.Drawing.Point(5, 270);
            this.bigCoversCheckbox.Name = "bigCoversCheckbox";
            this.bigCoversCheckbox.Size = new System.Drawing.Size(97, 17);
            this.bigCoversCheckbox.TabIndex = 39;
            this.bigCoversCheckbox.Text = "Use big covers";
            this.toolTip1.SetToolTip(this.bigCoversCheckbox, "Normally used with No Fanart Layout Style");
            this.bigCoversCheckbox.UseVisualStyleBackColor = true;
            // 
            // dateformatCheckbox
            // 
            this.dateformatCheckbox.AutoSize = true;
            this.dateformatCheckbox.Location = new System.Drawing.Point(5, 300);
            this.dateformatCheckbox.Name = "dateformatCheckbox";
            this.dateformatCheckbox.Size = new System.Drawing.Size(97, 17);
            this.dateformatCheckbox.TabIndex = 40;
            this.dateformatCheckbox.Text = "Use abbreviated date format";
            this.toolTip1.SetToolTip(this.dateformatCheckbox, "Abbreviated days and months in date (ddd dd MMM)");
            this.dateformatCheckbox.UseVisualStyleBackColor = true;
            // 
            // legacyCheckBox
            // 
            this.legacyCheckBox.AutoSize = true;
            this.legacyCheckBox.Enabled = false;
            this.legacyCheckBox.Location = new System.Drawing.Point(6, 286);
            this.legacyCheckBox.Name = "legacyCheckBox";
            this.legacyCheckBox.Size = new System.Drawing.Size(69, 17);
            this.legacyCheckBox.TabIndex = 23;
            this.legacyCheckBox.Text = "MP 1.0.0";
            this.legacyCheckBox.UseVisualStyleBackColor = true;
            this.legacyCheckBox.Visible = false;
            // 
            // homeComboBox
            // 
            this.homeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.homeComboBox.Enabled = false;
            this.homeComboBox.FormattingEnabled = true;
            this.homeComboBox.Items.AddRange(new object[] {
            "Classic and Basic, prefer Classic",
            "Classic and Basic, prefer Basic",
            "Only Classic Home",
            "Only Basic Home"});
            this.homeComboBox.Location = new System.Drawing.Point(124, 284);
            this.homeComboBox.Name = "homeComboBox";
            this.homeComboBox.Size = new System.Drawing.Size(181, 21);
            this.homeComboBox.TabIndex = 35;
            this.homeComboBox.Visible = false;
            this.homeComboBox.SelectedIndexChanged += new System.EventHandler(this.homeComboBox_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Enabled = false;
            this.label7.Location = new System.Drawing.Point(5, 287);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 13);
            this.label7.TabIndex = 34;
            this.label7.Text = "Home Screen:";
            this.label7.Visible = false;
            // 
            // LayoutPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMPedLogoCheckbox);
            this.Controls.Add(this.bigCoversCheckbox);
            this.Controls.Add(this.dateformatCheckbox);
            this.Controls.Add(this.listsLayoutsComboBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.homeComboBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.screenSizeComboBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.bHomeDeleteButton);
            this.Controls.Add(this.bHomeEditButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.listWNumericUpDown);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.prefixCheckBox);
            this.Controls.Add(this.legacyCheckBox);
            this.Controls.Add(this.basichomeComboBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tvguideComboBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.fontSizeComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.videoSharesComboBox);
            this.Controls.Add(this.label1);
            this.Name = "LayoutPanel";
            this.Size = new System.Drawing.Size(445, 329);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bHomePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listWNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox bHomePictureBox;
        private System.Windows.Forms.NumericUpDown listWNumericUpDown;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox prefixCheckBox;
        private System.Windows.Forms.ComboBox basichomeComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox tvguideComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox fontSizeComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox videoSharesComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bHomeEditButton;
        private System.Windows.Forms.Button bHomeDeleteButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox screenSizeComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox listsLayoutsComboBox;
        private System.Windows.Forms.CheckBox aMPedLogoCheckbox;
        private System.Windows.Forms.CheckBox bigCoversCheckbox;
        private System.Windows.Forms.CheckBox dateformatCheckbox;
        private System.Windows.Forms.CheckBox legacyCheckBox;
        private System.Windows.Forms.ComboBox homeComboBox;
        private System.Windows.Forms.Label label7;
    }
}
