/*
 * Sorts a menu XML node into a backdrop kind by the first word of its description child, then
 * reads or writes the path in the child that kind uses: imagepath for Normal, texture for FanArt
 * and Simple. FanArt texture text is split on dots; the path is the middle segments, and the first
 * and last two segments are kept around it. Callers get the kind from GetBackDropType before
 * calling GetValue or SetValue.
 */
using System;
using System.Xml;

namespace aMPedConfig.MenuEditor
{
    public static class BackDrop
    {
        public enum BackDropType
        {
            Normal,
            FanArt,
            Simple,
            None
        }

        public static BackDropType GetBackDropType(XmlNode node)
        {
            // The node must have a description child, or the next line throws; the match ignores
            // case.
            XmlNode desc = node.SelectSingleNode("description");
            string d = desc.InnerText.ToLower();
            if (d.StartsWith("backdrop"))
                return BackDropType.Normal;
            if (d.StartsWith("fanart"))
                return BackDropType.FanArt;
            if (d.StartsWith("singlebackdrop"))
                return BackDropType.Simple;

            // Any other description, such as one starting with "single" but not "singlebackdrop",
            // gives None.
            return BackDropType.None;
        }

        public static string GetValue(XmlNode node, BackDropType type)
        {
            string val = "";
            switch (type)
            {
                case BackDropType.FanArt:
                    XmlNode txt = node.SelectSingleNode("texture");
                    // For "a.b.c.d.e" the loop takes indexes 1 and 2, giving "b.c"; with three or
                    // fewer segments it returns an empty string.
                    string [] t = txt.InnerText.Split('.');
                    if (t.Length > 1)
                    {
                        for (int i = 1; i < t.Length - 2; i++)
                        {
                            if (i == 1)
                                val += t[i];
                            else
                                val += "." + t[i];
                        }
                    }

                    break;
                case BackDropType.Normal:
                    XmlNode img = node.SelectSingleNode("imagepath");
                    val = img.InnerText;
                    break;
                case BackDropType.Simple:
                    XmlNode simple = node.SelectSingleNode("texture");
                    val = simple.InnerText;
                    break;
            }

            return val;
        }

        public static void SetValue(XmlNode node, BackDropType type, string value)
        {
            switch (type)
            {
                case BackDropType.FanArt:
                    XmlNode txt = node.SelectSingleNode("texture");
                    string new_txt = "";
                    string [] t = txt.InnerText.Split('.');
                    string[] val = value.Split('.');
                    // For texture "a.b.c.d.e" and value "x" this builds "a.x.d.e".
                    new_txt += t[0];
                    foreach (string v in val)
                    {
                        new_txt += "." + v;
                    }

                    // With three or fewer segments the trailing ones are dropped, so "a.b.c" with
                    // "x" becomes "a.x".
                    if (t.Length > 3)
                    {
                        new_txt += "." + t[t.Length - 2];
                        new_txt += "." + t[t.Length - 1];
                    }

                    txt.InnerText = new_txt;
    
                    break;
                case BackDropType.Normal:
                    XmlNode img = node.SelectSingleNode("imagepath");
                    img.InnerText = value;
                    break;
                case BackDropType.Simple:
                    XmlNode simple = node.SelectSingleNode("texture");
                    simple.InnerText = value;
                    break;
            }
        }

        public static string[] GetPrefixes()
        {
            return new string[] {"backdrop",  "fanart1", "singlebackdrop"};
        }
    }
}
