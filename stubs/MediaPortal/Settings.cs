// Stand-in for MediaPortal (the host program): its cached profile settings, written from the calls
// that aMPedConfig makes. A file is MediaPortal's profile XML: root "profile", "section" elements
// with a name attribute holding "entry" elements whose text is the value. Values are cached per
// file in memory; they reach disk only when SaveCache runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace MediaPortal.Profile
{
  public class Settings : IDisposable
  {
    private static readonly Dictionary<string, CachedFile> cache = new Dictionary<string, CachedFile>();

    private readonly CachedFile file;

    public Settings(string fileName)
    {
      string key = Path.GetFullPath(fileName);
      lock (cache)
      {
        if (!cache.TryGetValue(key, out file))
        {
          file = new CachedFile(key);
          cache.Add(key, file);
        }
      }
    }

    public string GetValueAsString(string section, string entry, string defaultValue)
    {
      string value = file.Get(section, entry);
      return value ?? defaultValue;
    }

    public int GetValueAsInt(string section, string entry, int defaultValue)
    {
      int value;
      return int.TryParse(file.Get(section, entry), out value) ? value : defaultValue;
    }

    public bool GetValueAsBool(string section, string entry, bool defaultValue)
    {
      string value = file.Get(section, entry);
      if (value == null)
        return defaultValue;
      value = value.Trim().ToLowerInvariant();
      if (value == "yes" || value == "true")
        return true;
      if (value == "no" || value == "false")
        return false;
      return defaultValue;
    }

    public void SetValue(string section, string entry, object value)
    {
      file.Set(section, entry, value == null ? string.Empty : value.ToString());
    }

    public void SetValueAsBool(string section, string entry, bool value)
    {
      file.Set(section, entry, value ? "yes" : "no");
    }

    public void RemoveEntry(string section, string entry)
    {
      file.Remove(section, entry);
    }

    public void Dispose()
    {
    }

    /// <summary>
    /// Writes every changed file of the cache to disk.
    /// </summary>
    public static void SaveCache()
    {
      lock (cache)
      {
        foreach (CachedFile f in cache.Values)
          f.Save();
      }
    }

    private class CachedFile
    {
      private readonly string path;
      private XmlDocument doc = new XmlDocument();
      private bool changed;

      public CachedFile(string path)
      {
        this.path = path;
        if (File.Exists(path))
        {
          try
          {
            doc.Load(path);
          }
          catch (XmlException)
          {
            doc = new XmlDocument();
          }
        }
        if (doc.DocumentElement == null)
          doc.AppendChild(doc.CreateElement("profile"));
      }

      private XmlElement Find(string section, string entry, bool create)
      {
        XmlElement sectionNode = null;
        foreach (XmlElement s in doc.DocumentElement.SelectNodes("section"))
          if (s.GetAttribute("name") == section) { sectionNode = s; break; }
        if (sectionNode == null)
        {
          if (!create)
            return null;
          sectionNode = doc.CreateElement("section");
          sectionNode.SetAttribute("name", section);
          doc.DocumentElement.AppendChild(sectionNode);
        }
        foreach (XmlElement e in sectionNode.SelectNodes("entry"))
          if (e.GetAttribute("name") == entry)
            return e;
        if (!create)
          return null;
        XmlElement entryNode = doc.CreateElement("entry");
        entryNode.SetAttribute("name", entry);
        sectionNode.AppendChild(entryNode);
        return entryNode;
      }

      public string Get(string section, string entry)
      {
        lock (this)
        {
          XmlElement e = Find(section, entry, false);
          return e == null ? null : e.InnerText;
        }
      }

      public void Set(string section, string entry, string value)
      {
        lock (this)
        {
          Find(section, entry, true).InnerText = value;
          changed = true;
        }
      }

      public void Remove(string section, string entry)
      {
        lock (this)
        {
          XmlElement e = Find(section, entry, false);
          if (e == null)
            return;
          e.ParentNode.RemoveChild(e);
          changed = true;
        }
      }

      public void Save()
      {
        lock (this)
        {
          if (!changed)
            return;
          string folder = Path.GetDirectoryName(path);
          if (!Directory.Exists(folder))
            Directory.CreateDirectory(folder);
          doc.Save(path);
          changed = false;
        }
      }
    }
  }

  /// <summary>
  /// The Settings of MediaPortal.xml in the configuration folder.
  /// </summary>
  public class MPSettings : Settings
  {
    public MPSettings()
      : base(MediaPortal.Configuration.Config.GetFile(MediaPortal.Configuration.Config.Dir.Config, "MediaPortal.xml"))
    {
    }
  }
}
