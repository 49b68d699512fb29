/*
 * Reads the home window's root backdrop from a skin XML file and writes an edited version back.
 * The constructor picks a default source file and a user destination file, then reads the backdrop
 * control whose description ends in the root item's ID from the destination file into rootItem.
 * EditBackdrop hands rootItem to a form. SaveLayout reloads the default source file, changes or
 * removes the matching backdrop control, adds a new one built from TemplateDoc when none is left,
 * and saves the result over the destination file. TemplateDoc loads the skin's template.xml,
 * selects a version block, and exposes its control fragments and layout values.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Markup;
using System.IO;
using System.Xml;
using MediaPortal.Configuration;

namespace aMPedConfig.MenuEditor
{
    /// <summary>
    /// Shares three pieces of state: the two file paths fixed at construction, and rootItem, which
    /// is loaded from the destination file and is the only item saved back.
    /// </summary>
    public class HomeEditor
    {
        private string sourceFile;
        private string destFile;
        private BHomeMenuItem rootItem;

        /// <summary>
        /// When wnd matches neither case, sourceFile and destFile stay null, and LoadItems still
        /// calls doc.Load with destFile.
        /// </summary>
        public HomeEditor(HomeWindow wnd)
        {
            switch (wnd)
            {
                case HomeWindow.MYHOME :
                    // The "def" file is always the base that SaveLayout edits, and the plain file
                    // is always what gets read at startup and overwritten on save.
                    sourceFile = Config.GetFile(Config.Dir.Skin, Program.skinName, "defmyHome.xml");
                    destFile = Config.GetFile(Config.Dir.Skin, Program.skinName, "myHome.xml");
                    break;
                case HomeWindow.MYPLUGINS:
                    sourceFile = Config.GetFile(Config.Dir.Skin, Program.skinName, "defmyHomePlugIns.xml");
                    destFile = Config.GetFile(Config.Dir.Skin, Program.skinName, "myHomePlugIns.xml");
                    break;
            }

            rootItem = new BHomeMenuItem();
            // The backdrop lookups match this ID exactly against the remainder of a control's
            // lowercased description once a prefix is stripped, so it links rootItem to its
            // control.
            rootItem.ID = "350000";
            LoadItems();
        }

        #region LoadingSystem

        /// <summary>
        /// Reads the destination file, so the editor starts from the last saved layout. The
        /// backdrop is read only when the root element has a controls child.
        /// </summary>
        private void LoadItems()
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = false;
            doc.Load(destFile);
            XmlElement root = doc.DocumentElement;
            if (root != null)
            {
                XmlNode controlsNode = root.SelectSingleNode("controls");
                if (controlsNode != null)
                {
                    this.LoadMainBackdrop(doc);
                }
            }
        }

        private void LoadMainBackdrop(XmlDocument doc)
        {
            // With no matching control, the else branch sets the type to None and leaves
            // BackDropValue as it was.
            XmlNode backdropNode = this.FindXMLBackDropNode(doc, rootItem.ID);
            if (backdropNode != null)
            {
                rootItem.BackDropType = BackDrop.GetBackDropType(backdropNode);
                rootItem.BackDropValue = BackDrop.GetValue(backdropNode, rootItem.BackDropType);
            }
            else
            {
                // No backdrop control means the window has none.
                rootItem.BackDropType = BackDrop.BackDropType.None;
            }
        }

        /// <summary>
        /// Scans only the direct children of controls, lowercases each description, and for every
        /// prefix from BackDrop.GetPrefixes strips that prefix and compares the rest to strID. The
        /// first control in document order that matches is returned. Children without a description
        /// child, such as comments, are skipped.
        /// </summary>
        private XmlNode FindXMLBackDropNode(XmlDocument doc, string strID)
        {
            XmlElement root = doc.DocumentElement;
            if (root != null)
            {
                XmlNode controlsNode = root.SelectSingleNode("controls");
                if (controlsNode != null)
                {
                    foreach (XmlNode controlNode in controlsNode.ChildNodes)
                    {
                        XmlNode desNode = controlNode.SelectSingleNode("description");
                        if (desNode != null && !string.IsNullOrEmpty(desNode.InnerText))
                        {
                            string description = desNode.InnerText.ToLower();
                            foreach (string prefix in BackDrop.GetPrefixes())
                            {
                                if (description.StartsWith(prefix))
                                {
                                    string id = description.Remove(0, prefix.Length);
                                    if (id == strID) return controlNode;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        #endregion

        #region CreateSystem

        /// <summary>
        /// Adds a control only when none matches the root ID, which after UpdateMainBackdropNode
        /// means none existed or a control of a different type was just removed.
        /// </summary>
        private void CreateMainBackdropNode(XmlDocument doc)
        {
            XmlNode backdropNode = this.FindXMLBackDropNode(doc, rootItem.ID);
            if (backdropNode == null)
            {
                backdropNode = this.CreateXMLBackDropNode(rootItem, doc);
                if (backdropNode != null)
                {
                    XmlElement root = doc.DocumentElement;
                    XmlNode controlsNode = root.SelectSingleNode("controls");
                    // The default insertion point is the first child of controls. A comment whose
                    // trimmed text is "BACKDROPS" overrides it. If controls is empty, FirstChild
                    // is null, and InsertAfter with a null reference node inserts at the start.
                    XmlNode prevNode = controlsNode.FirstChild;
                    foreach (XmlNode node in controlsNode.ChildNodes)
                    {
                        if (node is XmlComment && node.Value.Trim() == "BACKDROPS")
                        {
                            prevNode = node;
                            break;
                        }
                    }
                    if (rootItem.BackDropType != BackDrop.BackDropType.FanArt)
                    {
                        controlsNode.InsertAfter(backdropNode, prevNode);
                    }
                    else
                    {
                        // The FanArt template is a wrapper, so each child is cloned and inserted
                        // directly after prevNode. The children therefore end up in reverse of
                        // their template order.
                        foreach (XmlNode bNode in backdropNode.ChildNodes)
                        {
                            XmlNode cloneNode = bNode.Clone();
                            controlsNode.InsertAfter(cloneNode, prevNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the backdrop control in doc's context through ImportNode, using a fresh "2.0"
        /// template. It returns null when BackDropValue is empty or the type is not Normal, Simple
        /// or FanArt, and CreateMainBackdropNode then inserts nothing.
        /// </summary>
        private XmlNode CreateXMLBackDropNode(BHomeMenuItem item, XmlDocument doc)
        {
            XmlNode backdropNode = null;
            TemplateDoc template = new TemplateDoc("2.0");
            if (string.IsNullOrEmpty(item.BackDropValue))
                return null;
            switch (item.BackDropType)
            {
                case BackDrop.BackDropType.Normal:
                    backdropNode = doc.ImportNode(template.MultiImageNode, true);
                    XmlNode imagepathNode = backdropNode.SelectSingleNode("imagepath");
                    imagepathNode.InnerText = item.BackDropValue;
                    break;
                case BackDrop.BackDropType.Simple:
                    backdropNode = doc.ImportNode(template.SingleImageNode, true);
                    XmlNode textureNode = backdropNode.SelectSingleNode("texture");
                    textureNode.InnerText = item.BackDropValue;
                    break;
                case BackDrop.BackDropType.FanArt:
                    backdropNode = doc.ImportNode(template.FanartNode, true);
                    // Each non-whitespace child of the FanArt wrapper is handled as a full
                    // control, with its own description, visible and texture elements.
                    foreach (XmlNode childNode in backdropNode.ChildNodes)
                    {
                        if ((childNode.NodeType != XmlNodeType.Whitespace))
                        {
                            XmlNode descriptionNode = childNode.SelectSingleNode("description");
                            // Appending the ID gives the prefix-plus-ID form that the lookups
                            // match on.
                            descriptionNode.InnerText += item.ID;
                            XmlNode visibleNode = childNode.SelectSingleNode("visible");
                            // Cuts the last two characters of the template's visibility text. The
                            // text needs at least two characters, or string.Remove throws.
                            visibleNode.InnerText = visibleNode.InnerText.Remove(visibleNode.InnerText.Length - 2);
                            textureNode = childNode.SelectSingleNode("texture");
                            // The template texture holds a "#VALUE" placeholder, and the chosen
                            // value replaces every occurrence.
                            textureNode.InnerText = textureNode.InnerText.Replace("#VALUE", item.BackDropValue);
                        }
                    }
                    break;
            }
            // FanArt children already got their ID and visibility in the loop. Only the
            // single-control types get them here, with visible forced to "yes".
            if (backdropNode != null && item.BackDropType != BackDrop.BackDropType.FanArt)
            {
                XmlNode descriptionNode = backdropNode.SelectSingleNode("description");
                descriptionNode.InnerText += item.ID;
                XmlNode visibleNode = backdropNode.SelectSingleNode("visible");
                visibleNode.InnerText = "yes";
            }
            return backdropNode;
        }

        #endregion

        #region UpdateSystem

        /// <summary>
        /// Works on the freshly loaded source document. If a control matches and has the same type
        /// and a non-empty value, its value is set in place. For FanArt, the "fanart2" control is
        /// set too. If the type differs, the old control (plus its "fanart2" partner when the old
        /// one is FanArt) is removed, so CreateMainBackdropNode adds a new one. With the same type
        /// and an empty value, nothing changes. For example, an existing Simple control with
        /// rootItem set to FanArt and "x" is removed, then replaced with FanArt controls.
        /// </summary>
        private void UpdateMainBackdropNode(XmlNode controlsNode)
        {
            XmlDocument doc = controlsNode.OwnerDocument;
            BHomeMenuItem item = rootItem;
            XmlNode backdropNode = this.FindXMLBackDropNode(doc, item.ID);
            if (backdropNode != null)
            {
                if (BackDrop.GetBackDropType(backdropNode) == item.BackDropType && !string.IsNullOrEmpty(item.BackDropValue))
                {
                    BackDrop.SetValue(backdropNode, item.BackDropType, item.BackDropValue);
                    if (item.BackDropType == BackDrop.BackDropType.FanArt)
                    {
                        XmlNode backdropNode2 = this.FindXMLBackDropNode2(doc, item.ID);
                        if (backdropNode2 != null)
                        {
                            BackDrop.SetValue(backdropNode2, item.BackDropType, item.BackDropValue);
                        }
                    }
                }
                else
                {
                    if (BackDrop.GetBackDropType(backdropNode) != item.BackDropType)
                    {
                        if (BackDrop.GetBackDropType(backdropNode) == BackDrop.BackDropType.FanArt)
                        {
                            XmlNode backdropNode2 = this.FindXMLBackDropNode2(doc, item.ID);
                            if (backdropNode2 != null)
                            {
                                controlsNode.RemoveChild(backdropNode2);
                            }
                        }
                        // RemoveChild needs a direct child of controlsNode, which holds because
                        // the lookups only return direct children of controls.
                        controlsNode.RemoveChild(backdropNode);
                    }
                }
            }
        }

        /// <summary>
        /// Same scan as FindXMLBackDropNode, but with the single fixed prefix "fanart2". For
        /// example, "Fanart2350000" lowercases, loses the prefix, and leaves "350000".
        /// </summary>
        private XmlNode FindXMLBackDropNode2(XmlDocument doc, string strID)
        {
            XmlElement root = doc.DocumentElement;
            if (root != null)
            {
                XmlNode controlsNode = root.SelectSingleNode("controls");
                if (controlsNode != null)
                {
                    foreach (XmlNode controlNode in controlsNode.ChildNodes)
                    {
                        XmlNode desNode = controlNode.SelectSingleNode("description");
                        if (desNode != null && !string.IsNullOrEmpty(desNode.InnerText))
                        {
                            string description = desNode.InnerText.ToLower();
                            string prefix = "fanart2";
                            if (description.StartsWith(prefix))
                            {
                                string id = description.Remove(0, prefix.Length);
                                if (id == strID) return controlNode;
                            }
                        }
                    }
                }
            }
            return null;
        }
        #endregion

        #region SaveSystem

        /// <summary>
        /// Only the modal form runs here; nothing touches disk until SaveLayout writes rootItem's
        /// current type and value.
        /// </summary>
        internal void EditBackdrop()
        {
            BackDropEditorForm bdForm = new BackDropEditorForm(rootItem, "2.0");
            bdForm.ShowDialog();
            bdForm.Dispose();
        }

        /// <summary>
        /// Every save rebuilds from the default source file, not the destination, and then
        /// overwrites destFile. Update runs before Create so that a control of the same type is
        /// reused rather than duplicated. The file is saved even when controls is missing.
        /// </summary>
        internal void SaveLayout()
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = false;
            doc.Load(sourceFile);
            XmlElement root = doc.DocumentElement;
            if (root != null)
            {
                XmlNode controlsNode = root.SelectSingleNode("controls");
                if (controlsNode != null)
                {
                    this.UpdateMainBackdropNode(controlsNode);
                    this.CreateMainBackdropNode(doc);
                }
                doc.Save(destFile);
            }
        }
        #endregion
    }

    /// <summary>
    /// Loads the skin's template.xml once per instance and keeps the document for GetFanArtValues.
    /// </summary>
    internal class TemplateDoc
    {
        private XmlNode groupNode;
        private XmlNode buttonNode;
        private XmlNode headerNode;
        /// <summary>
        /// Unlike the other fragments, this keeps the fanartnode wrapper itself, whose children are
        /// several controls.
        /// </summary>
        private XmlNode fanartNode;
        private XmlNode multiimageNode;
        private XmlNode singleNode;
        /// <summary>
        /// _yPos and increment come from the shared values section, not from the selected version
        /// block.
        /// </summary>
        private int _yPos;
        private int increment;
        private XmlDocument doc;
        private string menuTextcolor;
        private string textcolor;

        public XmlNode GroupNode
        {
            get { return groupNode; }
        }

        public XmlNode ButtonNode
        {
            get { return buttonNode; }
        }

        public XmlNode HeaderNode
        {
            get { return headerNode; }
        }

        public XmlNode FanartNode
        {
            get { return fanartNode; }
        }

        public XmlNode MultiImageNode
        {
            get { return multiimageNode; }
        }

        public XmlNode SingleImageNode
        {
            get { return singleNode; }
        }

        public int yPos
        {
            get { return _yPos; }
        }

        public int PosIncrement
        {
            get { return increment; }
        }

        public string MenuTextColor
        {
            get { return menuTextcolor; }
        }

        public string TextColor
        {
            get { return textcolor; }
        }

        /// <summary>
        /// Starts with the first version element and switches to the one whose value attribute
        /// equals version. If none matches, the first one is kept. Each version element needs a
        /// value attribute, since it is read without a null check.
        /// </summary>
        public TemplateDoc(string version)
        {
            string skinFolder = Config.GetSubFolder(Config.Dir.Skin, Program.skinName);
            string file = Path.Combine(skinFolder, "template.xml");
            doc = new XmlDocument();
            doc.PreserveWhitespace = false;
            doc.Load(file);

            XmlElement root = doc.DocumentElement;

            XmlNode versionNode = root.SelectSingleNode("version");
            XmlNodeList versionList = root.SelectNodes("version");
            foreach (XmlNode verNode in versionList)
            {
                if (verNode.Attributes["value"].Value == version)
                {
                    versionNode = verNode;
                    break;
                }
            }

            // Each fragment element wraps a control, and SelectSingleNode keeps its first control
            // child.
            buttonNode = versionNode.SelectSingleNode("buttonnode");
            buttonNode = buttonNode.SelectSingleNode("control");
            groupNode = versionNode.SelectSingleNode("groupnode");
            groupNode = groupNode.SelectSingleNode("control");
            headerNode = versionNode.SelectSingleNode("headernode");
            headerNode = headerNode.SelectSingleNode("control");
            fanartNode = versionNode.SelectSingleNode("fanartnode");
            multiimageNode = versionNode.SelectSingleNode("multiimagenode");
            multiimageNode = multiimageNode.SelectSingleNode("control");
            singleNode = versionNode.SelectSingleNode("singlenode");
            singleNode = singleNode.SelectSingleNode("control");

            XmlNode valuesNode = root.SelectSingleNode("values");
            XmlNode posYNode = valuesNode.SelectSingleNode("posY");
            // posY and incrementY must hold integer text, or int.Parse throws.
            _yPos = int.Parse(posYNode.InnerText);
            XmlNode incrementNode = valuesNode.SelectSingleNode("incrementY");
            increment = int.Parse(incrementNode.InnerText);
            XmlNode mcolorNode = valuesNode.SelectSingleNode("mcolor");
            menuTextcolor = mcolorNode.InnerText;
            XmlNode colorNode = valuesNode.SelectSingleNode("color");
            textcolor = colorNode.InnerText;
        }

        #region PublicMethods
        /// <summary>
        /// Re-reads values/fanartvalues on every call into a new dictionary keyed by each child's
        /// Name attribute. A repeated Name makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<string, string> GetFanArtValues()
        {
            Dictionary<string, string> fVals = new Dictionary<string, string>();
            XmlElement root = doc.DocumentElement;
            XmlNode valuesNode = root.SelectSingleNode("values");
            valuesNode = valuesNode.SelectSingleNode("fanartvalues");
            foreach (XmlNode fNode in valuesNode.ChildNodes)
            {
                if (fNode.NodeType != XmlNodeType.Whitespace)
                {
                    fVals.Add(fNode.Attributes["Name"].Value, fNode.InnerText);
                }
            }
            return fVals;
        }
        #endregion
    }
}
