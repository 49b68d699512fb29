namespace aMPedConfig.Panels
{
    partial class ReadmePanel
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
            this.readmeTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // readmeTextBox
            // 
            this.readmeTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.readmeTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.readmeTextBox.Location = new System.Drawing.Point(0, 0);
            this.readmeTextBox.Multiline = true;
            this.readmeTextBox.Name = "readmeTextBox";
            this.readmeTextBox.ReadOnly = true;
            this.readmeTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.readmeTextBox.Size = new System.Drawing.Size(445, 329);
            this.readmeTextBox.TabIndex = 0;
            // 
            // ReadmePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.readmeTextBox);
            this.Name = "ReadmePanel";
            this.Size = new System.Drawing.Size(445, 329);
            this.Load += new System.EventHandler(this.ReadmePanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox readmeTextBox;
    }
}
