namespace aMPedConfig.Panels
{
    partial class BackdropsPanel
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
            this.label1 = new System.Windows.Forms.Label();
            this.bDropComboBox = new System.Windows.Forms.ComboBox();
            this.thumbCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.myHomeButton = new System.Windows.Forms.Button();
            this.myPluginsButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Backdrop Layout:";
            // 
            // bDropComboBox
            // 
            this.bDropComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bDropComboBox.FormattingEnabled = true;
            this.bDropComboBox.Items.AddRange(new object[] {
            "Single",
            "Multiple",
            "None"});
            this.bDropComboBox.Location = new System.Drawing.Point(125, 21);
            this.bDropComboBox.Name = "bDropComboBox";
            this.bDropComboBox.Size = new System.Drawing.Size(121, 21);
            this.bDropComboBox.TabIndex = 1;
            // 
            // thumbCheckBox
            // 
            this.thumbCheckBox.AutoSize = true;
            this.thumbCheckBox.Location = new System.Drawing.Point(6, 58);
            this.thumbCheckBox.Name = "thumbCheckBox";
            this.thumbCheckBox.Size = new System.Drawing.Size(141, 17);
            this.thumbCheckBox.TabIndex = 2;
            this.thumbCheckBox.Text = "Use thumb as backdrop";
            this.thumbCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.myHomeButton);
            this.groupBox1.Controls.Add(this.myPluginsButton);
            this.groupBox1.Location = new System.Drawing.Point(6, 92);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(436, 60);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Home Windows Backdrops";
            // 
            // myHomeButton
            // 
            this.myHomeButton.Location = new System.Drawing.Point(6, 22);
            this.myHomeButton.Name = "myHomeButton";
            this.myHomeButton.Size = new System.Drawing.Size(120, 23);
            this.myHomeButton.TabIndex = 0;
            this.myHomeButton.Text = "My Home...";
            this.myHomeButton.UseVisualStyleBackColor = true;
            this.myHomeButton.Click += new System.EventHandler(this.myHomeButton_Click);
            // 
            // myPluginsButton
            // 
            this.myPluginsButton.Location = new System.Drawing.Point(140, 22);
            this.myPluginsButton.Name = "myPluginsButton";
            this.myPluginsButton.Size = new System.Drawing.Size(120, 23);
            this.myPluginsButton.TabIndex = 1;
            this.myPluginsButton.Text = "My Plugins...";
            this.myPluginsButton.UseVisualStyleBackColor = true;
            this.myPluginsButton.Click += new System.EventHandler(this.myPluginsButton_Click);
            // 
            // BackdropsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.thumbCheckBox);
            this.Controls.Add(this.bDropComboBox);
            this.Controls.Add(this.label1);
            this.Name = "BackdropsPanel";
            this.Size = new System.Drawing.Size(445, 329);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox bDropComboBox;
        private System.Windows.Forms.CheckBox thumbCheckBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button myHomeButton;
        private System.Windows.Forms.Button myPluginsButton;
    }
}
