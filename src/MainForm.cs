/*
 * Loads the skin's configuration into the theme, layout and backdrops panels, then writes the
 * panel values back out when the user applies or saves. The values come from an XML file in the
 * common application data folder under Program.mainName, with Defaults.xml in the skin folder as
 * the fallback. The constructor must call LoadDefaultSettings before LoadSettings: LoadSettings
 * falls back to defaultSettings and fills the width arrays that LoadDefaultSettings sizes. The
 * buttons call ApplyActions, which runs an ActionForm on a Settings built from the panels, and
 * then SaveSettings, which writes the config file or a profile file plus SkinSettings.xml.
 * Profiles are sibling files named "<profile>_<skin>Config.xml" in the same folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using MediaPortal.Configuration;
using MediaPortal.Profile;
using aMPedConfig.Utils;
using System.Linq;

namespace aMPedConfig
{
	public partial class MainForm : Form
	{
    /// <summary>
    /// Replaced by Program.skinName in the constructor before any path or file name is built from
    /// it.
    /// </summary>
    string skinName = "aMPed";

		#region fields

		/// <summary>
		/// Values read from the config file. ApplyActions compares the theme panel against the
		/// theme held here to decide whether the theme changed.
		/// </summary>
		Settings currentSettings;
		/// <summary>
		/// Set to true in LoadSettings when references.xml reports skin version 1.0.0.0.
		/// FillComboBoxes passes it to layoutPanel.UseLegacyMP.
		/// </summary>
		bool MP10;
		string skinPath;
    /// <summary>
    /// Read from UI/LastSelectedTab, updated on every tab change and written back to the default
    /// config file when the form closes.
    /// </summary>
    int lastTabIndex;
    /// <summary>
    /// Number of subfolders under Layouts/Lists. It sets the length of both width arrays and the
    /// number of ListWidthN keys read and written.
    /// </summary>
    int listsCount;

    /// <summary>
    /// Loaded from Defaults.xml. LoadSettings uses it for missing keys and RestoreDefaults pushes
    /// it into the panels.
    /// </summary>
    internal static Settings defaultSettings;

    /// <summary>
    /// These paths are internal static, so other types in the assembly can read them;
    /// FillComboBoxes rebuilds them each time it runs.
    /// </summary>
    internal static string layoutPath;
    internal static string tvGLPath;
    internal static string bHomeLPath;
    internal static string vShareLPath;
    internal static string screenSPath;
    internal static string themesPath;
    internal static string listsLPath;

    /// <summary>
    /// One list width per lists layout folder. width holds the normal values and widthW the wide
    /// ones; SaveSettings picks between them with layoutPanel.IsWideSkin.
    /// </summary>
    internal static int[] width;
    internal static int[] widthW;

    /// <summary>
    /// Used only while LoadSettings reads references.xml, and set back to null in its finally
    /// block.
    /// </summary>
    private XmlDocument doc = null;

    /// <summary>
    /// True when the config file is missing or has no LastSelectedTab. MainForm_Shown then opens
    /// the Layouts tab and shows a notice instead of restoring the last tab.
    /// </summary>
    private bool firstRun;
    /// <summary>
    /// Read only when the default config is loaded, not a profile. It holds the theme that
    /// SaveSettings recorded in profile mode, and ApplyActions compares against it.
    /// </summary>
    private string lastTheme;

		#endregion

    #region constructor

    /// <summary>
    /// When restore is true, LoadSettings copies saved BasicHome files back into the skin.
    /// FillComboBoxes needs currentSettings, so it must follow LoadSettings.
    /// </summary>
    public MainForm(bool restore)
		{
			InitializeComponent();

      // Program.skinName overrides the field's default here.
      skinName = Program.skinName;
			skinPath = Config.GetSubFolder(Config.Dir.Skin, skinName);
			// load current settings from xml file

      LoadDefaultSettings();
      // An empty profile name selects the default config file.
      LoadSettings(restore, string.Empty);

			// fill comboboxes with appropriate items
			FillComboBoxes();
      // Runs after LoadSettings, which creates the data folder or exits the program, so
      // Directory.GetFiles has a folder to list.
      FillProfilesComboBox();
      // Each time the Layouts tab is entered, the layout preview is rebuilt.
      layoutTabPage.Enter += layoutTabPage_Enter;
    }

    /// <summary>
    /// Matches file names of the form "&lt;profile&gt;_&lt;skin&gt;Config.xml". For example,
    /// "My_Room_aMPedConfig.xml" becomes "My_Room_aMPed"; the text after the last underscore,
    /// "aMPed", matches the skin name ignoring case, and "My_Room" is added. The default file
    /// "aMPedConfig.xml" has no underscore and is skipped.
    /// </summary>
    private void FillProfilesComboBox()
    {
      profilesComboBox.Items.Clear();

      var aMPedData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Program.mainName);

      foreach (string file in Directory.GetFiles(aMPedData))
      {
        string file1 = Path.GetFileName(file);
        if (file1.EndsWith("Config.xml") && file1.Contains("_"))
        {
          string file2 = file1.Remove(file1.LastIndexOf("Config.xml"));
          string file3 = file2.Substring(file2.LastIndexOf('_') + 1);
          // Profiles saved for other skins share the folder, so they are filtered out here.
          if (file3.ToLower() == skinName.ToLower())
          {
            // Cuts off the skin name and the underscore before it, which leaves the profile name
            // even when it contains underscores itself.
            string profileName = file2.Remove(file2.LastIndexOf(file3) - 1);
            profilesComboBox.Items.Add(profileName);
          }
        }
      }
    }

    /// <summary>
    /// Every key has a hard-coded fallback, so a missing Defaults.xml or a missing key still yields
    /// a complete defaultSettings.
    /// </summary>
    private void LoadDefaultSettings()
    {
      defaultSettings = new Settings();

      string defaultsFile = Path.Combine(skinPath, "Defaults.xml");
      //don't  use MPSettings as we're using external...
      using (MediaPortal.Profile.Settings xmlreader = new MediaPortal.Profile.Settings(defaultsFile))
      {
        defaultSettings.theme = xmlreader.GetValueAsString("general", "Theme", skinName);
        defaultSettings.videoSharesLayout = xmlreader.GetValueAsString("general", "VideoSharesLayout", "Covers");
        defaultSettings.BasicHomeLayout = xmlreader.GetValueAsString("general", "basicHomeLayout", "revaMPed (3.0)");
        defaultSettings.fontSize = xmlreader.GetValueAsString("general", "FontSize", "15pt");
        defaultSettings.screenSize = xmlreader.GetValueAsString("general", "ScreenSize", "4x3");
        defaultSettings.TVGuideLayout = xmlreader.GetValueAsString("general", "TVGuideLayout", "10 Lines");
        defaultSettings.backThumb = xmlreader.GetValueAsBool("general", "UseThumbAsBackdrop", false);
        defaultSettings.UseBigCovers = xmlreader.GetValueAsBool("general", "UseBigCovers", true);
        defaultSettings.UseDateFormat = xmlreader.GetValueAsBool("general", "UseDateFormat", true);
        defaultSettings.aMPedLogo = xmlreader.GetValueAsBool("general", "aMPedLogo", true);
        defaultSettings.BDrop = xmlreader.GetValueAsInt("backdrops", "BackDropLayout", 1);
        defaultSettings.listsLayout = xmlreader.GetValueAsString("general", "listslayout", "Fanart");

        layoutPath = Path.Combine(skinPath, "Layouts");
        string listPath = Path.Combine(layoutPath, "Lists");
        // Directory.GetDirectories throws if Layouts/Lists is missing. The arrays are sized here
        // and LoadSettings later overwrites their entries.
        listsCount = Directory.GetDirectories(listPath).Length;

        width = new int[listsCount];
        widthW = new int[listsCount];

        for (int i = 0; i < listsCount; i++)
        {
          // Keys are indexed per lists folder. With three folders, ListWidth0..ListWidth2 are
          // read, defaulting to 375, and ListWidthW0..2, defaulting to 320.
          width[i] = xmlreader.GetValueAsInt("general", "ListWidth" + i, 375);
          widthW[i] = xmlreader.GetValueAsInt("general", "ListWidthW" + i, 320);
        }
        xmlreader.Dispose();
      }
    }

    /// <summary>
    /// For each option, the panel list is filled from its skin subfolder before the stored value is
    /// selected, so the value to select is already a list item.
    /// </summary>
    private void FillComboBoxes()
		{
			// check all available theme filenames
			layoutPath = Path.Combine(skinPath, "Layouts");
			themesPath = Path.Combine(skinPath, "Themes");

			themePanel.FillList(themesPath);
			themePanel.SelectTheme(currentSettings.theme);


			// load all available font sizes
		  screenSPath = Path.Combine(skinPath, "Font Sizes");
		  // The screen size list comes from the "Font Sizes" folder; screen size is selected
		  // first, then font size.
		  layoutPanel.FillScreenSizeComboBox(screenSPath);
			layoutPanel.SelectScreenSize(currentSettings.screenSize);
			layoutPanel.SelectFontSize(currentSettings.fontSize);

			// load all available video sharing layouts
      vShareLPath = Path.Combine(layoutPath, "MyVideoShares");
		  layoutPanel.FillVideoLayoutComboBox(vShareLPath);
			layoutPanel.SelectVideoLayout(currentSettings.videoSharesLayout);

			// load all available TV guide layouts
      tvGLPath = Path.Combine(layoutPath, "TV Guide");
      layoutPanel.FillTVGuideComboBox(tvGLPath);
			layoutPanel.SelectTVGuideLayout(currentSettings.TVGuideLayout);

			// load all available BasicHome layouts
      bHomeLPath = Path.Combine(layoutPath, "BasicHome");
      layoutPanel.FillBHomeLayoutComboBox(bHomeLPath);
			layoutPanel.SelectBHomeLayout(currentSettings.BasicHomeLayout);

      //load all available lists layouts
      listsLPath = Path.Combine(layoutPath, "Lists");
      layoutPanel.FillListsLayoutComboBox(listsLPath);
      layoutPanel.SelectListsLayout(currentSettings.listsLayout);

			layoutPanel.UseLegacyMP = MP10;
		}

    /// <summary>
    /// With a profile, for example "Living" on skin "aMPed", the file is "Living_aMPedConfig.xml".
    /// If that file is missing, the default "aMPedConfig.xml" is read instead.
    /// </summary>
    private void LoadSettings(bool restore, string profile)
    {
      currentSettings = new Settings();

      //get configfile location
      var aMPedData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Program.mainName);
      string configFile;

      //check if profile supplied
      if (string.IsNullOrEmpty(profile))
      {
        configFile = Path.Combine(aMPedData, skinName + "Config.xml");
      }
      else
      {
        //check that file exists or reset configfile to default
        configFile = Path.Combine(aMPedData, profile + "_" + skinName + "Config.xml");
        if (!File.Exists(configFile))
        {
          configFile = Path.Combine(aMPedData, skinName + "Config.xml");
        }
      }

      // If the data folder cannot be created, the application exits after the message.
      if (!Directory.Exists(aMPedData))
      {
        try
        {
          Directory.CreateDirectory(aMPedData);
        }
        catch (Exception ex)
        {
          System.Windows.Forms.MessageBox.Show(
            "Could not create directory " + aMPedData + ".\nTry running the program as administrator.\nError message: " + ex.Message, "Error!",
            MessageBoxButtons.OK, MessageBoxIcon.Hand);
          // Exits the whole process with code -1; no later setting is loaded.
          Environment.Exit(-1);
        }
      }

      // first time running this file, there's no settings yet
      if (!File.Exists(configFile))
        firstRun = true;

			// load current settings from our amped config file
      using (MediaPortal.Profile.Settings xmlreader = new MediaPortal.Profile.Settings(configFile))
      {
        // The theme falls back to the skin name itself, not to defaultSettings.theme.
        currentSettings.theme = xmlreader.GetValueAsString("general", "Theme", skinName);
        currentSettings.videoSharesLayout = xmlreader.GetValueAsString("general", "VideoSharesLayout", defaultSettings.videoSharesLayout);
        currentSettings.BasicHomeLayout = xmlreader.GetValueAsString("general", "basicHomeLayout", defaultSettings.BasicHomeLayout);
        currentSettings.fontSize = xmlreader.GetValueAsString("general", "FontSize", defaultSettings.fontSize);
        currentSettings.screenSize = xmlreader.GetValueAsString("general", "ScreenSize", defaultSettings.screenSize);
        currentSettings.TVGuideLayout = xmlreader.GetValueAsString("general", "TVGuideLayout", defaultSettings.TVGuideLayout);
        // The backdrop layout goes straight into the panel and is not stored in currentSettings.
        backdropsPanel.CurrentBDropLayout = xmlreader.GetValueAsInt("general", "BackDropLayout", defaultSettings.BDrop);

        currentSettings.listsLayout = xmlreader.GetValueAsString("general", "listslayout", defaultSettings.listsLayout);

        // The older single ListWidth/ListWidthW keys act as fallbacks for the indexed keys. An old
        // file holding only ListWidth=400 gives every width[i] the value 400.
        int defWidth = xmlreader.GetValueAsInt("general", "ListWidth", 375);
        int defWidthW = xmlreader.GetValueAsInt("general", "ListWidthW", 320);

        for (int i = 0; i < listsCount; i++)
        {
          width[i] = xmlreader.GetValueAsInt("general", "ListWidth" + i, defWidth);
          widthW[i] = xmlreader.GetValueAsInt("general", "ListWidthW" + i, defWidthW);
        }

        // -1 marks a file that has never recorded a tab. It also sets firstRun and falls back to
        // the first tab.
        lastTabIndex = xmlreader.GetValueAsInt("UI", "LastSelectedTab", -1);
        if (lastTabIndex == -1)
        {
          firstRun = true;
          lastTabIndex = 0;
        }
        backdropsPanel.UseThumbAsBackdrop = xmlreader.GetValueAsBool("general", "UseThumbAsBackdrop", defaultSettings.backThumb);
        layoutPanel.UseBigCovers = xmlreader.GetValueAsBool("general", "UseBigCovers", defaultSettings.UseBigCovers);
        layoutPanel.UseDateFormat = xmlreader.GetValueAsBool("general", "UseDateFormat", defaultSettings.UseDateFormat);
        layoutPanel.aMPedLogo = xmlreader.GetValueAsBool("general", "aMPedLogo", defaultSettings.aMPedLogo);

        // if we're not using a profile, load last theme in case user forgot to save
        if (string.IsNullOrEmpty(profile))
        {
          // Filled only for the default config, so loading a profile leaves any earlier lastTheme
          // in place.
          lastTheme = xmlreader.GetValueAsString("general", "LastTheme", string.Empty);
        }
        //done reading settings xml file, close.
        xmlreader.Dispose();
      }

      using (new MediaPortal.Profile.MPSettings())
      {
      }

      // see if we should force legacy skins in case options string is set
      doc = new XmlDocument();
      // Any exception here, such as a missing references.xml or a skin node without a version
      // node, is swallowed and leaves MP10 unchanged.
      try
      {
        string referencesPath = Path.Combine(skinPath, "references.xml");
        doc.PreserveWhitespace = true;
        doc.Load(referencesPath);

        XmlElement root = doc.DocumentElement;
        if (root != null)
        {
          XmlNode xnSkin = root.SelectSingleNode("skin");
          if (xnSkin != null)
          {
            XmlNode xnVersion = xnSkin.SelectSingleNode("version");
            if (xnVersion.InnerText == "1.0.0.0")
            {
              MP10 = true;
            }
          }
        }
      }
      catch
      {
      }
      finally
      {
        doc = null;
      }

      // Copies the BasicHome layouts kept in the data folder back into the skin's
      // Layouts/BasicHome, when that saved folder exists.
      if (restore)
      {
        // copy our saved BH files
        layoutPath = Path.Combine(skinPath, "Layouts");
        string bH = Path.Combine(aMPedData, "BasicHome");
        bHomeLPath = Path.Combine(layoutPath, "BasicHome");

        if (Directory.Exists(bH))
        {
          Utils.Utils.CopyFiles(bH, bHomeLPath, null);
        }
      }

    }

    #endregion

    #region actions

    /// <summary>
    /// With force false, the theme is passed on only when the panel differs from the stored theme;
    /// otherwise newSettings.theme keeps its default value. With force true, the current theme is
    /// always passed. All other values are copied from the panels unconditionally.
    /// </summary>
    internal void ApplyActions(bool force)
		{
			Settings newSettings = new Settings();

			// if we're showing the window again, we already changed the theme after clicking okay/apply
			// so instead of comparing with the xml file, we force action
			if (!force)
			{
        // A LastTheme left by profile mode replaces the stored theme. If the panel also shows that
        // theme, for example "Blue" against "Blue", no theme change is passed on.
        if (!string.IsNullOrEmpty(lastTheme))
        {
          currentSettings.theme = lastTheme;
        }
        if (themePanel.CurrentTheme != currentSettings.theme)
          newSettings.theme = themePanel.CurrentTheme;
			}
			else
			{
				// set theme to its current value if we're forced to update everything after returning to this window
				newSettings.theme = themePanel.CurrentTheme;
			}
      newSettings.screenSize = layoutPanel.CurrentScreenSize;
      newSettings.fontSize = layoutPanel.CurrentFontSize;
      newSettings.videoSharesLayout = layoutPanel.CurrentVideoLayout;
      newSettings.listsLayout = layoutPanel.CurrentListsLayout;
      newSettings.TVGuideLayout = layoutPanel.CurrentTVGuideLayout;
      newSettings.BasicHomeLayout = layoutPanel.CurrentBHomeLayout;
      newSettings.legacy = layoutPanel.UseLegacyMP;
      newSettings.BDrop = backdropsPanel.CurrentBDropLayout;

			newSettings.backThumb = backdropsPanel.UseThumbAsBackdrop;
			newSettings.UseBigCovers = layoutPanel.UseBigCovers;
			newSettings.UseDateFormat = layoutPanel.UseDateFormat;
      newSettings.aMPedLogo = layoutPanel.aMPedLogo;

      // Saves the backdrop panel's home window layout before the ActionForm runs.
      backdropsPanel.SaveHomeWindowsLayout();

			ActionForm a = new ActionForm(newSettings);
      // When this is called while the form is hidden, there is no visible parent, so the dialog is
      // centered on the screen instead.
      if (!Visible)
			{
        a.StartPosition = FormStartPosition.CenterScreen;
			}
			else
			{
        a.StartPosition = FormStartPosition.CenterParent;
			}
			// Blocks until the ActionForm is closed; it is disposed right afterwards.
			a.ShowDialog();
			a.Dispose();
		}

		/// <summary>
		/// Returns false when MyFilms.xml is missing from the MediaPortal config folder; otherwise
		/// reads TBD/Fanart, defaulting to false.
		/// </summary>
		private bool GetFilmsFanartStatus()
		{
			string file = Config.GetFile(Config.Dir.Config, "MyFilms.xml");

			if (!File.Exists(file))
				return false;

			// Load settings from MediaPortal to check if fanart is enabled or not.
			using (MediaPortal.Profile.Settings xmlreader = new MediaPortal.Profile.Settings(file))
				return xmlreader.GetValueAsBool("TBD", "Fanart", false);
		}

    //saves current settings to given profile or default if profile is blank
    internal void SaveSettings(bool updateXML, string profile)
    {
      string configFile;

      //get path
      var aMPedData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Program.mainName);

      //determine which config to save to and currentsettings.filename should always be amped's
      if (string.IsNullOrEmpty(profile))
      {
        configFile = Path.Combine(aMPedData, skinName + "Config.xml");
      }
      else
      {
        configFile = Path.Combine(aMPedData, profile + "_" + skinName + "Config.xml");
      }

      // When Program.useProfile is set, only LastTheme is written before returning. The other keys
      // and SkinSettings.xml are left untouched.
      using (MediaPortal.Profile.Settings xmlwriter = new MediaPortal.Profile.Settings(configFile))
      {
        if (Program.useProfile)
        {
          xmlwriter.SetValue("general", "LastTheme", themePanel.CurrentTheme);
          //done writing, close file and exit - we don't want to change settings xml entries
          xmlwriter.Dispose();
          return;
        }

        xmlwriter.SetValue("general", "Theme", themePanel.CurrentTheme);
        xmlwriter.SetValue("general", "FontSize", layoutPanel.CurrentFontSize);
        xmlwriter.SetValue("general", "ScreenSize", layoutPanel.CurrentScreenSize);
        xmlwriter.SetValue("general", "VideoSharesLayout", layoutPanel.CurrentVideoLayout);
        xmlwriter.SetValue("general", "TVGuideLayout", layoutPanel.CurrentTVGuideLayout);
        xmlwriter.SetValue("general", "basicHomeLayout", layoutPanel.CurrentBHomeLayout);
        xmlwriter.SetValue("general", "BackDropLayout", backdropsPanel.CurrentBDropLayout);
        xmlwriter.SetValue("general", "listslayout", layoutPanel.CurrentListsLayout);

        //clear last theme setting if we're updating the xml
        xmlwriter.SetValue("general", "LastTheme", string.Empty);

        // remove older format width
        xmlwriter.RemoveEntry("general", "ListWidth");
        // The single legacy keys are removed so that later loads read only the indexed keys
        // written below.
        xmlwriter.RemoveEntry("general", "ListWidthW");

        // set list width
        if (layoutPanel.IsWideSkin)
          widthW[layoutPanel.CurrentListLayoutIndex] = (int)layoutPanel.CurrentListWidth;
        else
          width[layoutPanel.CurrentListLayoutIndex] = (int)layoutPanel.CurrentListWidth;

        // save list width
        for (int i = 0; i < listsCount; i++)
        {
          // Just before this loop, only the selected list layout's entry was updated. For example,
          // a wide skin with index 2 and width 350 sets widthW[2]=350 and leaves width[2] as
          // loaded; then every index is written.
          xmlwriter.SetValue("general", "ListWidth" + i, width[i]);
          xmlwriter.SetValue("general", "ListWidthW" + i, widthW[i]);
        }

        xmlwriter.SetValueAsBool("general", "UseThumbAsBackdrop", backdropsPanel.UseThumbAsBackdrop);
        xmlwriter.SetValueAsBool("general", "UseBigCovers", layoutPanel.UseBigCovers);
        xmlwriter.SetValueAsBool("general", "UseDateFormat", layoutPanel.UseDateFormat);
        xmlwriter.SetValueAsBool("general", "aMPedLogo", layoutPanel.aMPedLogo);

        //done writing, close file
        xmlwriter.Dispose();
      }

      using (MediaPortal.Profile.Settings xmlwriter = new MediaPortal.Profile.MPSettings())
      {
        xmlwriter.Dispose();
      }
     
    // Mirrors the panel values into the skin's SkinSettings.xml under the skin property names
    // listed here.
    string skinsettingsPath = Path.Combine(skinPath, "SkinSettings.xml");
    using (MediaPortal.Profile.Settings xmlreader = new MediaPortal.Profile.Settings(skinsettingsPath))
    {
      xmlreader.SetValue("booleansettings","#skin.amped.logo", layoutPanel.aMPedLogo);
      xmlreader.SetValue("booleansettings","#skin.amped.dateformat", layoutPanel.UseDateFormat);
      xmlreader.SetValue("booleansettings","#amped.UseThumbAsBackdrop", backdropsPanel.UseThumbAsBackdrop);
      xmlreader.SetValue("booleansettings","#amped.UseBigCovers", layoutPanel.UseBigCovers);
      xmlreader.SetValue("theme","name", themePanel.CurrentTheme);
      xmlreader.SetValue("stringsettings","#amped.screensize", layoutPanel.CurrentScreenSize);
      xmlreader.SetValue("stringsettings","#amped.fontsize", layoutPanel.CurrentFontSize);
      xmlreader.SetValue("stringsettings","#amped.listwidth", layoutPanel.CurrentListWidth.ToString());
      xmlreader.SetValue("stringsettings","#amped.VideoSharesLayout", layoutPanel.CurrentVideoLayout);
      xmlreader.SetValue("stringsettings","#skin.tvguide.rows", " " +  layoutPanel.CurrentTVGuideLayout);
      xmlreader.SetValue("stringsettings","#amped.listslayout", layoutPanel.CurrentListsLayout);

      // Maps layout 0, 1 and 2 to Single, Multiple and None. Any other value writes nothing and
      // keeps the previous entry.
      if (backdropsPanel.CurrentBDropLayout == 0)
        xmlreader.SetValue("stringsettings","#amped.BackDropLayout", "Single");
      if (backdropsPanel.CurrentBDropLayout == 1)
        xmlreader.SetValue("stringsettings","#amped.BackDropLayout", "Multiple"); 
      if (backdropsPanel.CurrentBDropLayout == 2)
        xmlreader.SetValue("stringsettings","#amped.BackDropLayout", "None"); 
      }
  }

    //reloads current settings from given profilename
    internal void LoadProfile(string profile)
    {
      //preserve theme setting
      string preTheme = currentSettings.theme;
      // LoadSettings overwrites currentSettings.theme with the profile's theme and FillComboBoxes
      // selects it in the panel. Restoring the old value afterwards makes ApplyActions see the
      // profile's theme as a change.
      LoadSettings(false, profile);
      FillComboBoxes();
      currentSettings.theme = preTheme;
    }
		#endregion

		#region various


		/// <summary>
		/// Close raises FormClosing, which still records the last selected tab.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// ApplyActions runs before SaveSettings, both reading the current panel values; Close
			// then records the tab.
			ApplyActions(false);
			SaveSettings(true, string.Empty);
			Close();
		}

		private void runButton_Click(object sender, EventArgs e)
		{
			ApplyActions(false);
			SaveSettings(true, string.Empty);
      using (MediaPortal.Profile.Settings xmlwriter = new MediaPortal.Profile.MPSettings())
      {
        // Sets this skin as MediaPortal's active skin before launching it.
        xmlwriter.SetValue("skin", "name", skinName);
      }
      // MediaPortal reads its settings from disk, so the cache is flushed before it starts.
      MediaPortal.Profile.Settings.SaveCache();

			string folder = Config.GetFolder(Config.Dir.Base);
			// Starts MediaPortal.exe from MediaPortal's base folder, then closes this form.
			Process.Start(Path.Combine(folder, "MediaPortal.exe"));
			Close();
		}


		private void MainForm_Shown(object sender, EventArgs e)
		{
			// On a first run the Layouts tab is opened and a notice shown; otherwise the tab saved
			// by the last session is restored.
			if (firstRun)
			{
				tabControl1.SelectedTab = layoutTabPage;

				System.Windows.Forms.MessageBox.Show("Most aMPed settings can now be changed in MP Skin Settings\nbut aMPedConfig perserves your choices even when you reinstall", skinName, MessageBoxButtons.OK,
															 MessageBoxIcon.Asterisk);
			}
			else
			{
				tabControl1.SelectedIndex = lastTabIndex;
			}
		}

    void layoutTabPage_Enter(object sender, EventArgs e)
    {
      layoutPanel.RefreshPreview();
    }

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			lastTabIndex = tabControl1.SelectedIndex;
		}

		/// <summary>
		/// Always writes to the default config file, even after a profile was loaded, and then
		/// flushes the settings cache.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			var aMPedData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Program.mainName);
			string cFile = Path.Combine(aMPedData, skinName + "Config.xml");

			// save lastTabIndex value to settings file
			using (MediaPortal.Profile.Settings xmlwriter = new MediaPortal.Profile.Settings(cFile))
			{
				xmlwriter.SetValue("UI", "LastSelectedTab", lastTabIndex);
				xmlwriter.Dispose();
			}
			MediaPortal.Profile.Settings.SaveCache();
		}

		#endregion

		private void restoreButton_Click(object sender, EventArgs e)
		{
			// Anything other than No continues with the restore.
			if (System.Windows.Forms.MessageBox.Show("Are you sure you want to revert to the default settings?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
				return;

			RestoreDefaults();
		}

		private void profilesComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The combo box is a drop-down list, so its text is empty exactly when nothing is
			// selected. Load and Delete are enabled only when a profile is chosen.
			if (string.IsNullOrEmpty(profilesComboBox.Text))
			{
				loadProfileButton.Enabled = false;
				deleteProfileButton.Enabled = false;
			}
			else
			{
				loadProfileButton.Enabled = true;
        deleteProfileButton.Enabled = true;
			}
		}

		private void deleteProfileButton_Click(object sender, EventArgs e)
		{
      string aMPedData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Program.mainName);
		  string p = profilesComboBox.SelectedItem as string;

      // Rebuilds the profile's file name with the same pattern FillProfilesComboBox parses.
      string prFile = Path.Combine(aMPedData, p + "_" + skinName + "Config.xml");

      if (System.Windows.Forms.MessageBox.Show("Are you sure you wish to delete the '" + p + "' profile?", "Delete profile", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
      {
        try
        {
          // If the delete throws, the list item and buttons stay as they were and only the error
          // is shown.
          File.Delete(prFile);
          profilesComboBox.Items.Remove(p);
          deleteProfileButton.Enabled = false;
          loadProfileButton.Enabled = false;
        }
        catch (Exception ex)
        {
          System.Windows.Forms.MessageBox.Show("Error deleting profile.\nError message is: " + ex.Message, "Error!", MessageBoxButtons.OK,
                                               MessageBoxIcon.Hand);
        }
      }

		}

		private void loadProfileButton_Click(object sender, EventArgs e)
		{
			string p = profilesComboBox.SelectedItem as string;

			if (System.Windows.Forms.MessageBox.Show("Proceeding will cause you to lose unsaved changes. Do you wish to continue?", "Load profile", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
			{
				try
				{
				  // Any exception from reloading is reported with a generic message; the panels
				  // may hold partially loaded values.
				  LoadProfile(p);
					System.Windows.Forms.MessageBox.Show("Profile '" + p + "' loaded.", "Load profile", MessageBoxButtons.OK,
															 MessageBoxIcon.Asterisk);
				}
				catch (Exception)
				{
					System.Windows.Forms.MessageBox.Show("Could not load profile.", "Load profile", MessageBoxButtons.OK,
															 MessageBoxIcon.Hand);
				}
			}
		}

		private void saveProfilebutton_Click(object sender, EventArgs e)
		{
      string aMPedData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Program.mainName);
			// OverWrite marks a name already in the list, so it is not added a second time.
			ProfileSaveForm psf = new ProfileSaveForm(aMPedData, profilesComboBox.SelectedItem as string);
			if (psf.ShowDialog() == DialogResult.OK)
			{
				if (!psf.OverWrite)
				{
					profilesComboBox.Items.Add(psf.NewName);
				}
        // Writes the panel values to "<name>_<skin>Config.xml" and selects the new entry, which
        // enables Load and Delete.
        SaveSettings(true, psf.NewName);
        profilesComboBox.SelectedItem = psf.NewName;
				MediaPortal.Profile.Settings.SaveCache();
			}
		}

		/// <summary>
		/// Pushes defaultSettings into the panels, then runs an ActionForm on defaultSettings
		/// directly. It copies the default home files and saves the panel values to the default
		/// config. Any failure is shown, and the form closes in either case.
		/// </summary>
		public void RestoreDefaults()
		{
			try
			{
				// set the default theme before applying actions
        themePanel.SelectTheme(defaultSettings.theme);
				layoutPanel.SelectVideoLayout(defaultSettings.videoSharesLayout);
				layoutPanel.SelectScreenSize(defaultSettings.screenSize);
				layoutPanel.SelectFontSize(defaultSettings.fontSize);
				layoutPanel.SelectTVGuideLayout(defaultSettings.TVGuideLayout);
        layoutPanel.SelectListsLayout(defaultSettings.listsLayout);
				backdropsPanel.SelectBackDropLayout(defaultSettings.BDrop);
				layoutPanel.SelectBHomeLayout(defaultSettings.BasicHomeLayout);
				// Resets the list width to 320 in the panel.
				layoutPanel.CurrentListWidth = 320;
				backdropsPanel.UseThumbAsBackdrop = defaultSettings.backThumb;
				layoutPanel.UseBigCovers = defaultSettings.UseBigCovers;
				layoutPanel.UseDateFormat = defaultSettings.UseDateFormat;
        layoutPanel.aMPedLogo = defaultSettings.aMPedLogo;
				ActionForm af = new ActionForm(defaultSettings);
				af.ShowDialog();
				af.Dispose();

				// restore default myhome.xml files
				string defPath = Path.Combine(skinPath, "defmyHome.xml");
				// Each default home file, if present, overwrites its working copy in the skin
				// folder.
				if (File.Exists(defPath))
				{
					File.Copy(defPath, Path.Combine(skinPath, "myHome.xml"), true);
				}

				defPath = Path.Combine(skinPath, "defmyHomePlugIns.xml");
				if (File.Exists(defPath))
				{
					File.Copy(defPath, Path.Combine(skinPath, "myHomePlugIns.xml"), true);
				}

				// Saves the panel values, now the defaults, to the default config file.
				SaveSettings(false, string.Empty);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Could not restore default settings.\nError message: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			Close();
		}

    /// <summary>
    /// Delegates to the layout panel so other types can trigger the rebuild through the form.
    /// </summary>
    internal void RecreateBHLayouts()
    {
      layoutPanel.RecreateBHLayouts();
    }
	}
}
