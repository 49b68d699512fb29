/*
 * Edits an XML strings file in place: the constructor loads it with external resolution off,
 * SetValue writes String elements by id inside a named Section under the root, and Save writes the
 * document back to the same path. A missing section is left alone, never created.
 */
using System;
using System.Xml;
using System.IO;

namespace aMPedConfig.Utils
{
  class XMLParser
  {
    XmlDocument doc;
    string fName;

    #region Private Functions
    private string GetSectionsPath(string section)
    {
      // Example: "General" gives Section[@name="General"], evaluated from the root, so only direct
      // children of the root match.
      return "Section[@name=\"" + section + "\"]";
    }

    private string GetIDPath(int id)
    {
      return "String[@id=\"" + id.ToString() + "\"]";
    }
    #endregion

    // Sets the string with a specific ID of a section, adding it if missing
    public void SetValue(string section, int id, string value)
    {
      // An empty or null value leaves any existing text untouched, so this method cannot clear a
      // string.
      if (string.IsNullOrEmpty(value)) return;
      XmlNode root = doc.DocumentElement;
      if (root == null) return;

      // Retrieve the section specified with section
      XmlNode xsect = root.SelectSingleNode(GetSectionsPath(section));
      if (xsect != null)
      {
        XmlNode xstring = xsect.SelectSingleNode(GetIDPath(id));
        if (xstring == null)
        {
          XmlElement xelement = doc.CreateElement("String");
          XmlAttribute xattrib = doc.CreateAttribute("id");
          xattrib.Value = id.ToString();
          xelement.Attributes.Append(xattrib);

          // A new String element goes at the end of the section, after its existing children.
          xstring = xsect.AppendChild(xelement);
        }
        xstring.InnerText = value;
      }
    }

    public XMLParser(string fileName)
    {
      doc = new XmlDocument();
      // With no resolver, external DTDs and entities are not fetched during Load.
      doc.XmlResolver = null;
      fName = fileName;
      doc.Load(fileName);
    }

    public void Save()
    {
      if (doc == null)
        return;
      if (doc.DocumentElement == null)
        return;
      if (doc.ChildNodes.Count == 0)
        return;
      if (doc.DocumentElement.ChildNodes == null)
        return;

      // The false argument overwrites the file rather than appending to it.
      using (StreamWriter sw = new StreamWriter(fName, false))
      {
        doc.Save(sw);
        sw.Flush();
        sw.Close();
      }
    }
  }
}
