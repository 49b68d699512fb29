/*
 * Applies the chosen skin settings by copying theme, layout and font files into the skin folder
 * while a borderless wait form shows progress. The constructor works out every source and target
 * folder from the skin name. Showing the form starts a background worker, whose work method runs
 * in three phases. It first counts the files under each selected folder to size the progress bar,
 * then copies those folders into the skin, then optionally deletes cache folders. Label and bar
 * changes made from the worker go through Invoke. Any failure shows a message box and ends with
 * false, and the form closes once the worker finishes either way.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace aMPedConfig
{
    public partial class ActionForm : Form
    {
        #region Variables

        /// <summary>
        /// Replaced in the constructor by Program.skinName, so this initial value only holds before
        /// construction completes.
        /// </summary>
        private string skinName = "aMPed";
        private string skinPath;
        private string layoutPath;
        private string tvGLPath;
        private string bHomeLPath;
        private string vShareLPath;
        private string screenSPath;
        private string cachePath;
        private string themesPath;
        private string bDropPath;
        private string listsLPath;
        private string templatesPath;
        /// <summary>
        /// Number of files found by CalculateSteps across the selected source folders; it becomes
        /// the progress bar's Maximum. Set to zero in the constructor and only increased after
        /// that.
        /// </summary>
        private int totalSteps;
        /// <summary>
        /// When true, Apply deletes the whole skin cache folder (cachePath) after copying.
        /// </summary>
        private bool cleanCache;
        /// <summary>
        /// Set from outside this class; when true, Apply deletes only the skin's fonts folder
        /// inside the cache directory.
        /// </summary>
        internal bool cleanFontCache = false;

        // Background worker for processing actions
        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Selected options; a null member (or empty, for the lists layout) means that part of the
        /// skin is left untouched.
        /// </summary>
        private Settings sett;

        #endregion

        #region Constructors

        public ActionForm(Settings sett)
        {
            InitializeComponent();

            this.sett = sett;

            skinName = Program.skinName;
            // Root of the installed skin; every copy in Apply targets this folder or its Media
            // subfolder.
            skinPath = MediaPortal.Configuration.Config.GetSubFolder(MediaPortal.Configuration.Config.Dir.Skin, skinName);
            layoutPath = Path.Combine(skinPath, "Layouts");
            tvGLPath = Path.Combine(layoutPath, "TV Guide");
            bHomeLPath = Path.Combine(layoutPath, "BasicHome");
            vShareLPath = Path.Combine(layoutPath, "MyVideoShares");
            listsLPath = Path.Combine(layoutPath, "Lists");
            screenSPath = Path.Combine(skinPath, "Font Sizes");
            // The skin's own subfolder of MediaPortal's cache directory, removed recursively when
            // cleanCache is set.
            cachePath = MediaPortal.Configuration.Config.GetSubFolder(MediaPortal.Configuration.Config.Dir.Cache,
                                                                           skinName);
            themesPath = Path.Combine(skinPath, "Themes");
            bDropPath = Path.Combine(layoutPath, "BackDrops");
            templatesPath = Path.Combine(skinPath, "Templates");

            totalSteps = 0;

            // Must run before the form is shown, because ActionForm_Shown starts this worker.
            InitializeBackgroundWorker();
        }

        #endregion

        #region Background Worker

        private void InitializeBackgroundWorker()
        {
            backgroundWorker1 = new BackgroundWorker();
            // Lets Apply call CancelAsync when it fails; DoWork does not poll CancellationPending,
            // so Apply stops by returning false.
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork +=
                new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
        }

        private void backgroundWorker1_RunWorkerCompleted(
            object sender,
            RunWorkerCompletedEventArgs e)
        {
            // Fills the bar whether Apply succeeded or failed, so the form always ends at 100%
            // before closing.
            progressBar1.Value = progressBar1.Maximum;

            Close();
        }

        private void backgroundWorker1_DoWork(
            object sender,
            DoWorkEventArgs e)
        {
            // Apply's true/false outcome becomes the worker's Result.
            e.Result = Apply();
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Runs on the worker thread, so every label or bar property change is marshalled to the UI
        /// thread with Invoke.
        /// </summary>
        private bool Apply()
        {
            Invoke(new MethodInvoker(() => label1.Text = "Please wait..."));

            string selThemeMediaPath = "";
            string selThemeFontPath = "";
            string selThemeVideoshareLPath = "";
            string selThemeTVGuideLPath = "";
            string selThemeBasicHomeLPath = "";
            string screenSizePath = "";
            string selThemeListsPath = "";

            // Used only when sett.legacy is set; its files are copied last.
            string legacyPath = Path.Combine(layoutPath, "MP 1.0.0.0");

            if (sett.theme != null)
            {
                //Select from theme Media directory
                selThemeMediaPath = Path.Combine(themesPath, sett.theme + @"\media");
            }
            // Font files need both selections. For example, screen size "S" and font size "F" give
            // Font Sizes\S\F, while Font Sizes\S itself is also copied later.
            if (sett.screenSize != null && sett.fontSize != null)
            {
                //Select from font size directory
                screenSizePath = Path.Combine(screenSPath, sett.screenSize);
                selThemeFontPath = Path.Combine(screenSizePath, sett.fontSize);
            }
            if (sett.videoSharesLayout != null)
            {
                //Construct complete Videoshare Path
                selThemeVideoshareLPath = Path.Combine(vShareLPath, sett.videoSharesLayout);
            }
            if (sett.TVGuideLayout != null)
            {
                // Construct complete TV-Guide Path
                selThemeTVGuideLPath = Path.Combine(tvGLPath, sett.TVGuideLayout);
            }
            if (sett.BasicHomeLayout != null)
            {
                // Construct complete Basic Home Path
                selThemeBasicHomeLPath = Path.Combine(bHomeLPath, sett.BasicHomeLayout);
            }
            // An empty lists selection is skipped here; for the other layouts only null is
            // checked.
            if (!string.IsNullOrEmpty(sett.listsLayout))
            {
                // Construct complete Lists Layout Path
                selThemeListsPath = Path.Combine(listsLPath, sett.listsLayout);
            }

            try
            {
                // The counting conditions mirror the copy conditions below, so that Maximum
                // matches the copies that advance the bar. For example, 3 media files and 2 font
                // files give Maximum 5. The screen-size and Moving Pictures copies pass no bar and
                // are not counted.
                if (selThemeMediaPath != "" && Directory.Exists(selThemeMediaPath))
                    CalculateSteps(selThemeMediaPath);

                if (selThemeTVGuideLPath != "" && Directory.Exists(selThemeTVGuideLPath))
                    CalculateSteps(selThemeTVGuideLPath);

                if (selThemeFontPath != "" && Directory.Exists(selThemeFontPath))
                    CalculateSteps(selThemeFontPath);

                if (selThemeVideoshareLPath != "" && Directory.Exists(selThemeVideoshareLPath))
                    CalculateSteps(selThemeVideoshareLPath);

                if (selThemeBasicHomeLPath != "" && Directory.Exists(selThemeBasicHomeLPath))
                    CalculateSteps(selThemeBasicHomeLPath);

                if (!String.IsNullOrEmpty(selThemeListsPath) && Directory.Exists(selThemeListsPath))
                    CalculateSteps(selThemeListsPath);

                if (sett.legacy && Directory.Exists(legacyPath))
                    CalculateSteps(legacyPath);
            }
            catch (Exception ex)
            {
                // Reading a folder that vanished or is unreadable ends here, before anything has
                // been copied.
                MessageBox.Show("Error when trying to read paths." + "\n" + "Message is: " + ex.Message, "Error!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                backgroundWorker1.CancelAsync();
                return false;
            }

            // The bar's Maximum is set only after counting finishes and before any copy starts.
            Invoke(new MethodInvoker(() => progressBar1.Maximum = totalSteps));
            Invoke(new MethodInvoker(() => label1.Text = "Applying settings..."));

            try
            {
                // The theme's media replace the skin's own in its Media folder.
                if (selThemeMediaPath != "" && Directory.Exists(selThemeMediaPath))
                    Utils.Utils.CopyFiles(selThemeMediaPath, Path.Combine(skinPath, "Media"), progressBar1);

                if (selThemeTVGuideLPath != "" && Directory.Exists(selThemeTVGuideLPath))
                    Utils.Utils.CopyFiles(selThemeTVGuideLPath, skinPath, progressBar1);

                // Copied without overwriting and without advancing the bar, and before the font
                // folder so it is applied first.
                if (screenSizePath != "" && Directory.Exists(screenSizePath)) // Do not use progress bar copying screensize related settings
                    Utils.Utils.CopyFiles(screenSizePath, skinPath, progressBar: null, overWrite: false);

                if (selThemeFontPath != "" && Directory.Exists(selThemeFontPath))
                    Utils.Utils.CopyFiles(selThemeFontPath, skinPath, progressBar1);

                if (selThemeVideoshareLPath != "" && Directory.Exists(selThemeVideoshareLPath))
                    Utils.Utils.CopyFiles(selThemeVideoshareLPath, skinPath, progressBar1);

                if (selThemeBasicHomeLPath != "" && Directory.Exists(selThemeBasicHomeLPath))
                    Utils.Utils.CopyFiles(selThemeBasicHomeLPath, skinPath, progressBar1);

                if (!String.IsNullOrEmpty(selThemeListsPath) && Directory.Exists(selThemeListsPath))
                    Utils.Utils.CopyFiles(selThemeListsPath, skinPath, progressBar1);

                // Runs between the lists copy and the legacy copy. Any exception here is caught by
                // the copy handler below.
                ApplyMovPicsLayout();

                if (sett.legacy && Directory.Exists(legacyPath))
                    Utils.Utils.CopyFiles(legacyPath, skinPath, progressBar1);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error when trying to copy files." + "\n" + "Message is: " + ex.Message, "Error!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                backgroundWorker1.CancelAsync();
                return false;
            }

            // Runs only after all copies succeeded, since any copy failure has already returned
            // false.
            if (cleanCache)
            {
                Invoke(new MethodInvoker(() => label1.Text = "Cleaning cache..."));
                try
                {
                    if (Directory.Exists(cachePath))
                        Directory.Delete(cachePath, true);
                } catch (Exception ex)
                {
                    MessageBox.Show("Error when trying to delete cache." + "\n" + "Message is: " + ex.Message, "Error!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    backgroundWorker1.CancelAsync();
                    return false;
                }
            }

            if (cleanFontCache)
            {
                Invoke(new MethodInvoker(() => label1.Text = "Cleaning cache..."));
                try
                {
                    // Cache directory\skin name\fonts; deleted recursively with all contents.
                    string fontPath = Path.Combine(MediaPortal.Configuration.Config.GetFolder(MediaPortal.Configuration.Config.Dir.Cache), skinName + @"\fonts");
                    if (Directory.Exists(fontPath))
                        Directory.Delete(fontPath, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error when trying to delete cache." + "\n" + "Message is: " + ex.Message, "Error!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    backgroundWorker1.CancelAsync();
                    return false;
                }
            }
            return true;
        }

        private void ApplyMovPicsLayout()
        {
            // Looks for the Moving Pictures plugin; if its DLL is absent the method does nothing.
            string MovPicsDllPath = MediaPortal.Configuration.Config.GetFile(MediaPortal.Configuration.Config.Dir.Plugins, "Windows", "MovingPictures.dll");
            if (!File.Exists(MovPicsDllPath))
            {
                return;
            }
            FileVersionInfo MovPicsFVIDll = FileVersionInfo.GetVersionInfo(MovPicsDllPath);
            // Builds major.minor.build, so a product version of 1.2.3 selects
            // Layouts\MovingPictures\Ver 1.2.3; a missing folder for that version means nothing is
            // copied.
            string MovPicsVer = MovPicsFVIDll.ProductMajorPart.ToString() + "." + MovPicsFVIDll.ProductMinorPart.ToString() + "." + MovPicsFVIDll.ProductBuildPart.ToString();
            string LayoutSourcePath = Path.Combine(layoutPath, "MovingPictures" + "\\Ver " + MovPicsVer);
            if (Directory.Exists(LayoutSourcePath))
                Utils.Utils.CopyFiles(LayoutSourcePath, skinPath, null);
        }

        /// <summary>
        /// Walks the tree depth-first, subfolders before the folder's own files, adding one step
        /// per file at every level. A folder with 2 files and a subfolder holding 4 adds 6.
        /// Directory errors propagate to Apply's first catch.
        /// </summary>
        private void CalculateSteps(string path)
        {
            string[] directories = Directory.GetDirectories(path);
            foreach (string childDirectory in directories)
            {
                CalculateSteps(childDirectory);
            }

            string[] files = Directory.GetFiles(path);

            // Each file found adds exactly one to totalSteps.
            foreach (string file in files)
            {
                totalSteps++;
            }
        }

        private void ActionForm_Shown(object sender, EventArgs e)
        {
            // Starting the work on Shown rather than in the constructor lets the form appear
            // before copying begins.
            backgroundWorker1.RunWorkerAsync();
        }

        #endregion
    }
}
