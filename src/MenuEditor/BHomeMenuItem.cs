using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using MediaPortal.Configuration;
using aMPedConfig.Utils;

namespace aMPedConfig.MenuEditor
{
    /// <summary>
    /// Represents a menu item that can be added to the rectangles in MP BHome
    /// </summary>
    public class BHomeMenuItem : IComparable<BHomeMenuItem>
    {
        #region Fields

        /// <summary>
        /// The item name exactly as in the windows plugins XML file
        /// </summary>
        private string name;

        /// <summary>
        /// The url or exe to DIRECTLY run when the item is clicked
        /// </summary>
        private string hyperLink;

        /// <summary>
        /// the raw label name before conversion (if any)
        /// </summary>
        private string label;

        /// <summary>
        /// the full path and filename to the item button image
        /// </summary>
        private string buttonImage;

        /// <summary>
        /// Specifies if the plugin is visible or not
        /// </summary>
        private bool visible = true;

        /// <summary>
        /// the full path and filename to the item hover image
        /// </summary>
        private string hoverImage;

        /// <summary>
        /// the name of the object to navigate to when left arrow pressed while focused
        /// </summary>
        private string onLeft;

        /// <summary>
        /// the name of the object to navigate to when right arrow pressed while focused
        /// </summary>
        private string onRight;

        /// <summary>
        /// the name of the object to navigate to when up arrow pressed while focused
        /// </summary>
        private string onUp;

        /// <summary>
        /// the name of the object to navigate to when down arrow pressed while focused
        /// </summary>
        private string onDown;

        /// <summary>
        /// ID that corresponds to the plugin ID that is run when this plugin is clicked
        /// </summary>
        private string id;

        /// <summary>
        /// Backdrop to show if plugin is 'cleaned' in case an image exists. Or a default image necassary for type.
        /// </summary>
        private string backDropValue;

        /// <summary>
        /// Specifies if the default BHomeP-backdrop is kept.
        /// </summary>
        private BackDrop.BackDropType backDropType;

        /// <summary>
        /// the localized label string or Empty string if not yet localized
        /// </summary>
        private string localizedLabel;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string HyperLink
        {
            get { return hyperLink; }
            set { hyperLink = value; }
        }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>The label.</value>
        public string Label
        {
            get { return label; }
            set { SetLabel(value); }
        }

        /// <summary>
        /// Gets or sets the button image.
        /// </summary>
        /// <value>The button image.</value>
        public string ButtonImage
        {
            get { return buttonImage; }
            set { buttonImage = value; }
        }

        /// <summary>
        /// Gets or sets the hover image.
        /// </summary>
        /// <value>The hover image.</value>
        public string HoverImage
        {
            get { return hoverImage; }
            set { hoverImage = value; }
        }

        /// <summary>
        /// Gets or sets the on left.
        /// </summary>
        /// <value>The on left.</value>
        public string OnLeft
        {
            get { return onLeft; }
            set { onLeft = value; }
        }

        /// <summary>
        /// Gets or sets the on right.
        /// </summary>
        /// <value>The on right.</value>
        public string OnRight
        {
            get { return onRight; }
            set { onRight = value; }
        }

        /// <summary>
        /// Gets or sets the on up.
        /// </summary>
        /// <value>The on up.</value>
        public string OnUp
        {
            get { return onUp; }
            set { onUp = value; }
        }

        /// <summary>
        /// Gets or sets the on down.
        /// </summary>
        /// <value>The on down.</value>
        public string OnDown
        {
            get { return onDown; }
            set { onDown = value; }
        }

        /// <summary>
        /// Indicates if the plugin is enabled or not (registry)
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public bool Enabled
        {
            get
            {
                // This is evaluated on every read, so each access repeats the plugin-enabled
                // lookup by Name. It is not stored in the item.
                return Utils.Utils.IsPluginEnabled(Name);
            }
        }

        /// <summary>
        /// Indicates if the plugin is visible or not - useful for disabling
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// Gets the localized label.
        /// </summary>
        /// <value>The localized label.</value>
        public string LocalizedLabel
        {
            get { return GetLocalizedLabel(); }
            set { localizedLabel = value; }
        }
        

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets the custom backdrop for the plugin if 'cleaned'
        /// </summary>
        /// <value>The custom backdrop.</value>
        public string BackDropValue
        {
            get { return backDropValue; }
            set { backDropValue = value; }
        }

        /// <summary>
        /// Gets or sets the type of the backdrop to use for this menu item
        /// </summary>
        /// <value>The type of the back drop.</value>
        public BackDrop.BackDropType BackDropType
        {
            get { return backDropType; }
            set { backDropType = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has hyper link.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has hyper link; otherwise, <c>false</c>.
        /// </value>
        public bool HasHyperLink
        {
            // Both null and an empty string count as having no hyperlink.
            get { return !string.IsNullOrEmpty(hyperLink); }
        }

        /// <summary>
        /// Gets the full path to the Button Image
        /// </summary>
        /// <value>The button image full.</value>
        public string ButtonImageFull
        {
            get { return GetFullImagePath(buttonImage); }
        }

        /// <summary>
        /// Gets the full path to a no focus image 
        /// </summary>
        /// <value>The no focus image.</value>
        public string NoFocusImage
        {
            get { return GetFullImagePath("basic_button_nofocus.png"); }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Sets the label and reset the localized label
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetLabel(string value)
        {
            // The cached localized text is cleared here so the next read localizes the new label
            // instead of returning text for the old one.
            label = value;
            localizedLabel = string.Empty;
        }

        /// <summary>
        /// Gets the full image path to an image file
        /// </summary>
        /// <param name="imgFile">The img file.</param>
        /// <returns></returns>
        private string GetFullImagePath(string imgFile)
        {
            // Bare image names are resolved against the Media folder of the current skin, which is
            // taken from Program.skinName at the time of the call.
            string mediaFolder = Config.GetSubFolder(Config.Dir.Skin, Program.skinName + @"\Media");
            //check first if full path is set in Image property, only used by SupportedPlugins.xml
            if (!string.IsNullOrEmpty(imgFile))
            {
                // A value that already has a directory part is treated as a full path and used as
                // it stands. Only a bare file name is joined to the Media folder.
                string directory = Path.GetDirectoryName(imgFile);
                if (string.IsNullOrEmpty(directory))
                    imgFile = Path.Combine(mediaFolder, imgFile);

                // The path is returned only when the file exists. A missing file, a null name or
                // an empty name all give string.Empty, never null.
                if (File.Exists(imgFile))
                    return imgFile;
            }
            return string.Empty;
        }
        

        /// <summary>
        /// Gets the localized label.
        /// </summary>
        /// <returns></returns>
        private string GetLocalizedLabel()
        {
            // The lookup result is cached in localizedLabel. The cache is refilled whenever it is
            // empty, so a label that localizes to an empty string is looked up again on every
            // read.
            if (string.IsNullOrEmpty(localizedLabel))
            {
                if (string.IsNullOrEmpty(label))
                    localizedLabel = string.Empty;
                else
                {
                    // The language is read from Program.language at first use. The cache is not
                    // cleared when the language changes; only setting Label clears it.
                    localizedLabel = Localization.GetString(Program.language, label);
                }
            }
            return localizedLabel; 
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The localized text is what list controls show and what CompareTo sorts by, so the
            // display order matches what the user sees.
            return LocalizedLabel;
        }



        #endregion

        #region Static Methods

        /// <summary>
        /// Gets the supported plugins list
        /// </summary>
        /// <param name="version">The version (2 or 3) to get the plugins for.</param>
        /// <returns></returns>
        public static List<BHomeMenuItem> GetSupportedPlugins(int version)
        {
            // Returns null, not an empty list, when SupportedPlugins.xml is missing or cannot be
            // read or parsed. Callers must check for null.
            List<BHomeMenuItem> plugins = new List<BHomeMenuItem>();
            XmlDocument doc = new XmlDocument();
            string localFile = Config.GetFile(Config.Dir.Skin, Program.skinName, "SupportedPlugins.xml");
            if (!File.Exists(localFile))
                return null;

            try
            {
                // Whitespace is preserved, so text nodes between elements also show up in
                // ChildNodes. Such nodes have no label child and are dropped by the label check
                // below.
                doc.PreserveWhitespace = true;
                doc.Load(localFile);
                XmlElement root = doc.DocumentElement;
                if (root != null)
                {
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node != null)
                        {
                            var item = new BHomeMenuItem();

                            XmlNode nodeName = node.SelectSingleNode("name");
                            if (nodeName != null)
                            {
                                // The "more" entry, matched without regard to case, is kept only
                                // for version 3.
                                if (nodeName.InnerText.ToLower() == "more" && version != 3)
                                    continue;

                                item.Name = nodeName.InnerText;
                            }

                            XmlNode nodeLabel = node.SelectSingleNode("label");
                            XmlNode nodeHover = node.SelectSingleNode("hover");
                            if (nodeHover != null)
                                item.HoverImage = nodeHover.InnerText;

                            XmlNode nodeImage = node.SelectSingleNode("button");
                            if (nodeImage != null)
                                item.ButtonImage = nodeImage.InnerText;

                            //no hover image in BHomeP so set the focus image as hover image.
                            if (nodeImage != null && version == 3)
                                item.hoverImage = nodeImage.InnerText;

                            XmlNode nodeHyperlink = node.SelectSingleNode("hyperlink");
                            if (nodeHyperlink != null)
                                item.HyperLink = nodeHyperlink.InnerText;

                            // An entry is added only when it has a label node. Entries without one
                            // are skipped, even when they have a name or image.
                            if (nodeLabel != null)
                            {
                                item.Label = nodeLabel.InnerText;
                                // The label setter clears the cache first, so the localized text
                                // must be assigned after Label and not before.
                                item.LocalizedLabel = Localization.GetString(Program.language, item.Label);
                                plugins.Add(item);
                            }
                        }
                    }
                }
                return plugins;
            }
            catch (Exception ex)
            {
                // Any load or parse error is shown in a message box and the method falls through
                // to return null. Partial results are discarded.
                MessageBox.Show("Critical error. Error message is: " + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return null;
        }

        /// <summary>
        /// Copies the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static BHomeMenuItem CopyOf(BHomeMenuItem item)
        {
            // BackDropType, BackDropValue and the cached localized label are not copied. Label
            // goes through its setter, so the copy localizes again on first read.
            return new BHomeMenuItem
            {
                ButtonImage = item.ButtonImage,
                HoverImage = item.HoverImage,
                HyperLink = item.HyperLink,
                ID = item.ID,
                Label = item.Label,
                Name = item.Name,
                OnDown = item.OnDown,
                OnLeft = item.OnLeft,
                OnRight = item.OnRight,
                OnUp = item.OnUp,
                Visible = item.Visible
            };
        }
        #endregion

        #region IComparable<BHomeMenuItem> Members

        /// <summary>
        /// Ordering is a culture-sensitive comparison of the localized labels. Items whose labels
        /// localize to the same text compare as equal. A null other throws.
        /// </summary>
        public int CompareTo(BHomeMenuItem other)
        {
            return this.LocalizedLabel.CompareTo(other.LocalizedLabel);
        }

        #endregion
    }
}
