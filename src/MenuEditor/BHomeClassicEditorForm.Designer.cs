namespace aMPedConfig.MenuEditor
{
  partial class BHomeClassicEditorForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BHomeClassicEditorForm));
      this.panel1 = new System.Windows.Forms.Panel();
      this.label2 = new System.Windows.Forms.Label();
      this.menuComboBox = new System.Windows.Forms.ComboBox();
      this.saveAsButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.panel2 = new System.Windows.Forms.Panel();
      this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.label2);
      this.panel1.Controls.Add(this.menuComboBox);
      this.panel1.Controls.Add(this.saveAsButton);
      this.panel1.Controls.Add(this.cancelButton);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(0, 557);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(714, 32);
      this.panel1.TabIndex = 3;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(12, 9);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(157, 13);
      this.label2.TabIndex = 3;
      this.label2.Text = "Choose a window/menu to edit:";
      // 
      // menuComboBox
      // 
      this.menuComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.menuComboBox.FormattingEnabled = true;
      this.menuComboBox.Items.AddRange(new object[] {
            "Basic Home"});
      this.menuComboBox.Location = new System.Drawing.Point(186, 8);
      this.menuComboBox.Name = "menuComboBox";
      this.menuComboBox.Size = new System.Drawing.Size(147, 21);
      this.menuComboBox.TabIndex = 2;
      this.menuComboBox.SelectedIndexChanged += new System.EventHandler(this.menuComboBox_SelectedIndexChanged);
      // 
      // saveAsButton
      // 
      this.saveAsButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.saveAsButton.Location = new System.Drawing.Point(545, 6);
      this.saveAsButton.Name = "saveAsButton";
      this.saveAsButton.Size = new System.Drawing.Size(75, 23);
      this.saveAsButton.TabIndex = 1;
      this.saveAsButton.Text = "Save as...";
      this.saveAsButton.UseVisualStyleBackColor = true;
      this.saveAsButton.Click += new System.EventHandler(this.saveAsButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(626, 6);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(76, 23);
      this.cancelButton.TabIndex = 0;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.UseVisualStyleBackColor = true;
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.elementHost1);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(714, 557);
      this.panel2.TabIndex = 4;
      // 
      // elementHost1
      // 
      this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.elementHost1.Location = new System.Drawing.Point(0, 0);
      this.elementHost1.Name = "elementHost1";
      this.elementHost1.Size = new System.Drawing.Size(714, 557);
      this.elementHost1.TabIndex = 0;
      this.elementHost1.Child = null;
      // 
      // BHomeClassicEditorForm
      // 
      this.AcceptButton = this.saveAsButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(714, 589);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "BHomeClassicEditorForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Basic Home Editor";
      this.Shown += new System.EventHandler(this.BHomeClassicEditorForm_Shown);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox menuComboBox;
    private System.Windows.Forms.Button saveAsButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Integration.ElementHost elementHost1;
    private BHomeClassicEditor bHomeClassicEditor1;
  }
}
