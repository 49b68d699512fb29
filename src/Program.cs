/*
 * Entry point for the skin configuration tool: it sets Windows principal policy and an en-US
 * culture, then quits if Utils.Utils.PriorProcess finds another instance or Utils.Utils.MPRunning
 * reports true. With no arguments it opens MainForm; otherwise it reads the /sel, /rc, /skin= and
 * /profile= switches and picks exactly one mode. /rc rebuilds and saves settings without a window,
 * /sel shows SkinSelectorForm first and opens the editor once the selector is hidden, and
 * /profile= applies a profile without a window. Each mode that opens or writes with MainForm first
 * passes CheckPermissions, which works on the current skinName, so skinName must be final before
 * the check.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using Microsoft.Win32;
using System.Globalization;
using MediaPortal.Configuration;
using MediaPortal.Profile;
using MediaPortal.GUI.Library;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.InteropServices;
using aMPedConfig.Utils;

namespace aMPedConfig
{
    static class Program
    {
        /// <summary>
        /// Current skin folder name, replaced by /skin=, by the selector's choice, or reset to
        /// mainName when the chosen skin lacks its colors file.
        /// </summary>
        public static string skinName = "aMPed";
        public static string mainName = "aMPed";
        public static string language = "English";
        private static string profile;
        private static bool useSkinSelector = false;
        private static bool useCustomSkin = false;
        private static bool reconfigure = false;
        public static bool useProfile = false;
        private static SkinSelectorForm sForm;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
          try
          {
            // Makes Thread.CurrentPrincipal a WindowsPrincipal; CheckPermissions casts it to that
            // type, and the cast would fail without this call.
            AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The false argument drops user overrides, so formatting and parsing stay fixed to
            // en-US whatever the machine's regional settings.
            CultureInfo newCulture = new CultureInfo("en-US", false);
            Thread.CurrentThread.CurrentCulture = newCulture;
            
            if (Utils.Utils.PriorProcess() != null)
            {
              return 0;  // Another instance is already running, exit.
            }
            else if (Utils.Utils.MPRunning())
            {
              return 0;
            }
            
            if (args.Length == 0)
            {
              if (!CheckPermissions())
              {
                return -1;
              }
              Application.Run(new MainForm(false));
            }
            else
            {
              // Switches are tested independently, so several may be combined; a repeated /skin=
              // or /profile= keeps the last one.
              foreach (String arg in args)
              {
                // Switches are matched lower-cased; the skin and profile names are taken from arg as
                // typed, since file names may be case-sensitive.
                string argument = arg.ToLower();             
                if (argument == "/sel")
                  useSkinSelector = true;
                if (argument == "/rc")
                  reconfigure = true;
                if (argument.StartsWith("/skin="))
                {
                  useCustomSkin = true;
                  // Substring(6) drops the six characters of "/skin=", so "/skin=Dark" gives
                  // "Dark"; likewise Substring(9) below drops "/profile=".
                  skinName = arg.Substring(6);
                }
                if (argument.StartsWith("/profile=")) 
                { 
                    useProfile = true; 
                    profile = arg.Substring(9); 
                }
              }

              // Precedence is /rc, then /sel, then the rest; under /rc and /sel a /skin= name
              // skips the colors-file check made further down.
              if (reconfigure)
              {
                if (!CheckPermissions())
                {
                  return -1;
                }
                // Runs without Application.Run: layouts are rebuilt, actions applied, settings
                // saved, and Settings.SaveCache called last, after which Main returns 0.
                MainForm mForm = new MainForm(true);
                mForm.RecreateBHLayouts();
                mForm.ApplyActions(true);
                mForm.SaveSettings(true, string.Empty);
                MediaPortal.Profile.Settings.SaveCache();
              }
              else if (useSkinSelector)
              {
                // Kept in a static field because both event handlers below reach the selector
                // through it.
                sForm = new SkinSelectorForm(skinName);
                sForm.VisibleChanged += new EventHandler(sForm_VisibleChanged);
                Application.Run(sForm);
              }
              else
              {
                // Example: /skin=Dark is kept only if <skin folder>\Dark\aMPed.colors.xml exists;
                // otherwise the tool falls back to mainName.
                if (useCustomSkin)
                {
                  string FolderSkin = Config.GetFolder(Config.Dir.Skin);
                  string FN = "aMPed.colors.xml";
                  string path = System.IO.Path.Combine(FolderSkin, skinName);
                  string sPath = System.IO.Path.Combine(path, FN);

                  if (!System.IO.Directory.Exists(path) || !System.IO.File.Exists(sPath))
                    skinName = mainName;
                }

                if (useProfile)
                {
                  if (!CheckPermissions())
                  {
                    return -1;
                  }
                  // Same write sequence as /rc, but the layouts come from the named profile
                  // instead of being recreated.
                  MainForm mForm = new MainForm(false);
                  mForm.LoadProfile(profile);
                  mForm.ApplyActions(false);
                  mForm.SaveSettings(true, string.Empty);
                  MediaPortal.Profile.Settings.SaveCache();
                }
                else
                {
                  if(!CheckPermissions())
                  {
                    return -1;
                  }
                  Application.Run(new MainForm(false));
                }
              }
            }
          }
          catch (FileNotFoundException ex)
          {
            // Only a missing file is caught here; any other exception leaves Main unhandled.
            System.Windows.Forms.MessageBox.Show("Fatal error! Try reinstalling and choose the correct folder.\n Error message: " + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return -1;
          }
          return 0;
        }

        // Causes MainForm to load after SkinSelectorForm has been closed, thus
        // showing that it really is active and not the SkinSelectorForm
        private static void sForm_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged fires on both show and hide; only the hide, after a skin was picked,
            // goes on to open the editor.
            if (((Form)sender).Visible == true)
                return;

            skinName = sForm.SkinName;
            // After a failed check the application exits without the editor.
            if (!CheckPermissions())
            {
                // Exit
                Application.Exit();
                return;
            }
            MainForm mForm = new MainForm(false);
            // Closing the editor closes the hidden selector, which ends Application.Run(sForm) and
            // so the process.
            mForm.FormClosed += new FormClosedEventHandler(mForm_FormClosed);
            mForm.Show();
        }

        private static void mForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            sForm.Close();
        }

        /// <summary>
        /// The POSIX access() mode bit that asks for write permission; a return of 0 means allowed.
        /// </summary>
        private const int W_OK = 2;

        [DllImport("libc", SetLastError = true)]
        private static extern int access(string path, int mode);

        /// <summary>
        /// True only if an Allow rule granting at least Modify on the skin folder names the user or
        /// one of the user's groups. Deny rules are not weighed. On Unix, true when the system lets
        /// the user write to the skin folder.
        /// </summary>
        private static bool CheckPermissions()
        {
          bool permissionsOk = false;

          WindowsIdentity identity = WindowsIdentity.GetCurrent();
          WindowsPrincipal principal = (WindowsPrincipal)Thread.CurrentPrincipal;
          DirectoryInfo dInfo = Config.GetSubDirectoryInfo(Config.Dir.Skin, skinName);

          // A missing skin folder is reported here and yields false, so Main returns -1 without a
          // window.
          if (!dInfo.Exists)
          {
            System.Windows.Forms.MessageBox.Show(string.Format("{0} skin folder does not exist. Please reinstall {0}.", skinName), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
          }
          // Mono has no Windows access rules; on Unix the system is asked whether the user may
          // write to the folder.
          if (Environment.OSVersion.Platform == PlatformID.Unix)
          {
            permissionsOk = access(dInfo.FullName, W_OK) == 0;
          }
          else
          {
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            // Explicit and inherited rules are both read, with identities given as SIDs so the
            // SecurityIdentifier cast in the loop holds.
            AuthorizationRuleCollection rules = dSecurity.GetAccessRules(true, true, typeof(SecurityIdentifier));
            foreach (AuthorizationRule rule in rules)
            {
              FileSystemAccessRule fsar = (FileSystemAccessRule)rule;
              // A rule applies when it names the user's own SID or any group the principal belongs
              // to.
              if (identity.User.Equals(fsar.IdentityReference) || principal.IsInRole((SecurityIdentifier)fsar.IdentityReference))
              {
                // Every Modify bit must be set: FullControl passes, while Write or Read alone does
                // not.
                if ((fsar.AccessControlType == AccessControlType.Allow) && ((fsar.FileSystemRights & FileSystemRights.Modify) == FileSystemRights.Modify))
                {
                  permissionsOk = true;
                  break;
                }
              }
            }
          }
          // One message covers both the Unix and the Windows checks.
          if (!permissionsOk)
          {
            System.Windows.Forms.MessageBox.Show(string.Format("No write permissions for " + skinName + " skin directory.\n({0})\nTry running the application as administrator.", dInfo.FullName), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return permissionsOk;
          }

          return permissionsOk;
        }
    }
}
