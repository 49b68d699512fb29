using System;
using System.Collections.Generic;
using System.Windows.Forms;
using aMPedConfig.MenuEditor;

namespace aMPedConfig.Panels
{
    public partial class BackdropsPanel : UserControl
    {
        #region Fields
        /// <summary>
        /// The editors of the home windows the user has opened. Each is created on first use,
        /// because the panel exists before the skin is read and HomeEditor reads the skin's files
        /// in its constructor.
        /// </summary>
        private Dictionary<HomeWindow, HomeEditor> homeEditors = new Dictionary<HomeWindow, HomeEditor>();
        #endregion


        #region Constructors
        public BackdropsPanel()
        {
            InitializeComponent();
        }
        #endregion


        #region Public properties
        /// <summary>
        /// The backdrop layout: 0 Single, 1 Multiple, 2 None, the order of the combobox items.
        /// </summary>
        internal int CurrentBDropLayout
        {
            get { return bDropComboBox.SelectedIndex; }
            set { bDropComboBox.SelectedIndex = value; }
        }

        internal bool UseThumbAsBackdrop
        {
            get { return thumbCheckBox.Checked; }
            set { thumbCheckBox.Checked = value; }
        }
        #endregion


        internal void SelectBackDropLayout(int layout)
        {
            CurrentBDropLayout = layout;
        }


        #region Home windows
        internal HomeEditor GetHomeEditor(HomeWindow wnd)
        {
            if (!homeEditors.ContainsKey(wnd))
            {
                homeEditors[wnd] = new HomeEditor(wnd);
            }
            return homeEditors[wnd];
        }

        /// <summary>
        /// Writes the backdrops of the home windows opened here to myHome.xml and
        /// myHomePlugIns.xml. The files of home windows never opened are left as they are.
        /// </summary>
        internal void SaveHomeWindowsLayout()
        {
            foreach (HomeEditor editor in homeEditors.Values)
            {
                editor.SaveLayout();
            }
        }

        private void myHomeButton_Click(object sender, EventArgs e)
        {
            GetHomeEditor(HomeWindow.MYHOME).EditBackdrop();
        }

        private void myPluginsButton_Click(object sender, EventArgs e)
        {
            GetHomeEditor(HomeWindow.MYPLUGINS).EditBackdrop();
        }
        #endregion
    }
}
