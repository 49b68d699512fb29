// Stand-in for MediaPortal (the host program): its language files and culture names, written from
// the calls that aMPedConfig makes. A language file is strings_CULTURE.xml: root "Language",
// "Section" elements with a name attribute holding "String" elements with an id attribute and,
// for some, a prefix attribute.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace MediaPortal.GUI.Library
{
  public static class GUILocalizeStrings
  {
    /// <summary>
    /// The culture name for an English language name: "English" gives "en".
    /// </summary>
    public static string GetCultureName(string language)
    {
      foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
      {
        if (string.Equals(culture.EnglishName, language, StringComparison.OrdinalIgnoreCase))
          return culture.Name;
      }
      return "en";
    }
  }
}

namespace MediaPortal.Localisation
{
  public class LocalisationProvider : IDisposable
  {
    private readonly XmlDocument doc = new XmlDocument();
    private readonly bool usePrefix;

    public LocalisationProvider(string folder, string culture, bool usePrefix)
    {
      this.usePrefix = usePrefix;
      string file = Path.Combine(folder, "strings_" + culture + ".xml");
      if (File.Exists(file))
        doc.Load(file);
    }

    /// <summary>
    /// The text of that string, with its prefix in front when prefixes are used; null when the
    /// language file has no such string.
    /// </summary>
    public string GetString(string section, int id)
    {
      if (doc.DocumentElement == null)
        return null;
      foreach (XmlElement sectionNode in doc.DocumentElement.SelectNodes("Section"))
      {
        if (!string.Equals(sectionNode.GetAttribute("name"), section, StringComparison.OrdinalIgnoreCase))
          continue;
        foreach (XmlElement stringNode in sectionNode.SelectNodes("String"))
        {
          if (stringNode.GetAttribute("id") != id.ToString(CultureInfo.InvariantCulture))
            continue;
          string prefix = stringNode.GetAttribute("prefix");
          if (usePrefix && !string.IsNullOrEmpty(prefix))
            return prefix + " " + stringNode.InnerText;
          return stringNode.InnerText;
        }
      }
      return null;
    }

    public void Dispose()
    {
    }
  }
}
