using System;
using System.IO;
using System.Windows.Forms;
using aMPedConfig.Utils;

namespace aMPedConfig.Panels
{
    public partial class ThemePanel : UserControl
    {
        #region Constructors
        public ThemePanel()
        {
            InitializeComponent();
        }
        #endregion


        #region Theme list
        /// <summary>
        /// The name of the selected theme, which is its folder name in Themes.
        /// </summary>
        internal string CurrentTheme
        {
            get { return themesListBox.SelectedItem.ToString(); }
        }

        /// <summary>
        /// Fill the list with the skin's themes, one per folder in the themes path
        /// </summary>
        /// <param name="themesPath">The themes path</param>
        internal void FillList(string themesPath)
        {
            themesListBox.Items.Clear();

            foreach (string dir in Directory.GetDirectories(themesPath))
            {
                if ((File.GetAttributes(dir) & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    // The item shows the folder name and keeps the full path.
                    themesListBox.Items.Add(new ShortPath(dir));
                }
            }
        }

        internal void SelectTheme(string name)
        {
            // theme is not available - default to first one
            themesListBox.SelectedIndex = 0;

            for (int i = 0; i < themesListBox.Items.Count; i++)
            {
                if (themesListBox.Items[i].ToString() == name)
                {
                    themesListBox.SelectedIndex = i;
                    return;
                }
            }
        }
        #endregion
    }
}
