using System;
using System.IO;
using System.Windows.Forms;
using MediaPortal.Configuration;

namespace aMPedConfig.Panels
{
    public partial class ReadmePanel : UserControl
    {
        #region Constructors
        public ReadmePanel()
        {
            InitializeComponent();
        }
        #endregion


        #region Event handlers
        private void ReadmePanel_Load(object sender, EventArgs e)
        {
            // Read on first show rather than in the constructor, which runs before the skin name
            // is known. A skin without a readme leaves the box empty.
            string readmeFile = Config.GetFile(Config.Dir.Skin, Program.skinName, "readme.txt");
            if (File.Exists(readmeFile))
            {
                // Set as lines, so files with either line ending break lines in the box.
                readmeTextBox.Lines = File.ReadAllLines(readmeFile);
            }
        }
        #endregion
    }
}
