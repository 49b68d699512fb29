/*
 * Turns a numeric string ID into its text from the "unmapped" section of the language files for
 * the given language. Non-numeric IDs and missing or empty entries return the ID unchanged. A new
 * provider is built and disposed on every call.
 */
using System;
using System.Text;
using MediaPortal.Configuration;
using MediaPortal.Localisation;
using MediaPortal.GUI.Library;

namespace aMPedConfig.Utils
{
  public class Localization
  {
    public static string GetString(string language, string strID)
    {
      string strReturnValue = strID;
      string sCurrentCulture = GUILocalizeStrings.GetCultureName(language);

      LocalisationProvider loader = new LocalisationProvider(Config.GetFolder(Config.Dir.Language), sCurrentCulture, aMPedConfig.Panels.LayoutPanel.UsePrefix);

      int id;
      // Example: "1234" looks up id 1234; "Title" is not an integer and comes back as "Title".
      if (Int32.TryParse(strID, out id))
      {
        string s = loader.GetString("unmapped", id);
        if (!String.IsNullOrEmpty(s))
        {
          strReturnValue = s;
        }
        else
        {
          strReturnValue = strID;
        }
      }
      else
      {
        strReturnValue = strID;
      }

      loader.Dispose();
      return strReturnValue;
    }
  }
}
