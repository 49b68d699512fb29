/*
 * Loads the Basic Home menu and every other menu file found in a layout folder into item lists,
 * lets a hosted editor work on them, and writes them into a copy of the layout under a new name.
 * The constructor first discovers the extra menus with FillMenuComboBox, which keeps menuComboBox
 * index i matched to pluginItems[i - 1], then reads each file with LoadItems and hands
 * supportedItems and rootItem to the BHomeClassicEditor. Selecting a menu passes the matching list
 * to the editor, and SaveItems later reads those same lists. Saving copies a base layout or the
 * current layout into the target folder, rewrites each copied menu file through SaveItems,
 * including the root backdrop for Basic Home, and regenerates a RecentlyAdded file per menu from
 * the skin's template.xml.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using MediaPortal.Configuration;
using System.IO;
using static aMPedConfig.Panels.LayoutPanel;
using aMPedConfig.Utils;

namespace aMPedConfig.MenuEditor
{
  public partial class BHomeClassicEditorForm : Form
  {
    #region Variables

    /// <summary>
    /// Version argument passed to TemplateDoc when building backdrop nodes and to
    /// BasicHomeLayout.BaseLayout when choosing the folder to copy on save.
    /// </summary>
    const string ver = "2.0";

    /// <summary>
    /// currentLayout names the folder under layoutPath that menus are read from; nLayout holds the
    /// target name of the last Save and stays null until then.
    /// </summary>
    string currentLayout;
    string nLayout;
    string layoutPath;

    /// <summary>
    /// MainItems holds the Basic Home buttons; pluginItems holds one list per extra menu, where
    /// pluginItems[i - 1] belongs to menuComboBox.Items[i] because index 0 is the Basic Home entry
    /// added by the designer.
    /// </summary>
    List<BHomeMenuItem> MainItems;
    List<BHomeMenuItem> tempItems;
    List<List<BHomeMenuItem>> pluginItems;

    /// <summary>
    /// Set from the selected combo item's text each time the selection changes.
    /// </summary>
    string window = "Basic Home";

    /// <summary>
    /// Built when the form is created, sorted in the constructor and passed by reference to the
    /// hosted editor.
    /// </summary>
    List<BHomeMenuItem> supportedItems = BHomeMenuItem.GetSupportedPlugins(2);

    /// <summary>
    /// Stands for the whole Basic Home window: its ID is matched against backdrop descriptions, and
    /// its BackDropType and BackDropValue are filled by LoadMainBackdrop and written back by the
    /// save path.
    /// </summary>
    BHomeMenuItem rootItem;

    #endregion

    #region Properties

    /// <summary>
    /// Target layout name of the last Save, so a caller can tell which folder was written.
    /// </summary>
    internal string NewLayout
    {
      get { return nLayout; }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Builds state in a fixed order: FillMenuComboBox must run before LoadItems for extra menus
    /// because it creates the pluginItems lists they clear and fill, and the editor must exist
    /// before SelectedIndex is set because the selection handler calls it. The reserved flag only
    /// changes the title, adding " (Vintage)" when false.
    /// </summary>
    public BHomeClassicEditorForm(string layoutPath, string layout, bool reserved, string theme)
    {
      this.layoutPath = layoutPath;
      currentLayout = layout;
      rootItem = new BHomeMenuItem();
      // The main window's backdrop is found by a description ending in this ID, so
      // LoadMainBackdrop, UpdateMainBackdropNode and CreateXMLBackDropNode all rely on it.
      rootItem.ID = "350000";

      InitializeComponent();
      supportedItems.Sort();

      if (reserved)
        this.Text = this.Text + " - " + currentLayout;
      else
        this.Text = this.Text + " - " + currentLayout + " (Vintage)";

      MainItems = new List<BHomeMenuItem>();
      tempItems = new List<BHomeMenuItem>();
      pluginItems = new List<List<BHomeMenuItem>>();

      FillMenuComboBox();

      LoadItems("Basic Home", 0);

      // Starts at 1 because item 0 is Basic Home; each extra menu's file name selects the list at
      // i - 1.
      for (int i = 1; i < menuComboBox.Items.Count; i++)
      {
        LoadItems(((BHomeMenu)menuComboBox.Items[i]).FileName, i);
      }


      // Hands the editor the same rootItem object that the save path later reads for the backdrop.
      bHomeClassicEditor1 = new BHomeClassicEditor(theme, ref supportedItems, ref rootItem);
      elementHost1.Child = bHomeClassicEditor1;

      // Moving from no selection to 0 raises SelectedIndexChanged, which shows the Basic Home
      // items.
      menuComboBox.SelectedIndex = 0;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Reads the buttons of one menu file into MainItems (window "Basic Home") or
    /// pluginItems[lIndex - 1]. Only the first control whose type is group is scanned; a button is
    /// accepted only if its id equals the count of accepted buttons plus 2, so ids 2, 3, 4 and so
    /// on must appear in order and any gap stops further matches. Reading stops after 5 buttons for
    /// Basic Home and 11 for other menus.
    /// </summary>
    private void LoadItems(string window, int lIndex)
    {
      int numItems = 0;
      string fileName = window;

      // The target list is cleared before loading, so an early return leaves it empty and a load
      // error leaves only the items read before the failure.
      if (window == "Basic Home")
      {
        numItems = 5;
        MainItems.Clear();
        fileName = "BasicHome.xml";
      }
      else
      {
        numItems = 11;
        pluginItems[lIndex - 1].Clear();
      }

      // The path is layoutPath, then currentLayout, then the file; for Basic Home the fixed name
      // BasicHome.xml replaces the window name.
      fileName = Path.Combine(layoutPath, currentLayout + "\\" + fileName);

      XmlDocument doc = new XmlDocument();
      // A null resolver keeps the loader from fetching external resources referenced by the file.
      doc.XmlResolver = null;
      List<BHomeMenuItem> items = new List<BHomeMenuItem>();
      try
      {
        doc.PreserveWhitespace = false;
        doc.Load(fileName);

        XmlElement root = doc.DocumentElement;

        if (root == null)
          return;

        XmlNode controlsNode = root.SelectSingleNode("controls");

        if (controlsNode == null)
          return;

        // Only Basic Home carries the root backdrop, which is read into rootItem from the same
        // document.
        if (window == "Basic Home")
          LoadMainBackdrop(doc);

        foreach (XmlNode node in controlsNode.ChildNodes)
        {
          if (node != null)
          {
            XmlNode typeNode = node.SelectSingleNode("type");
            if (typeNode != null)
            {
              if (typeNode.InnerText == "group")
              {
                int num = 0;
                foreach (XmlNode cNode in node.ChildNodes)
                {
                  if (cNode != null)
                  {
                    XmlNode typeNode1 = cNode.SelectSingleNode("type");

                    if (typeNode1 != null)
                    {
                      if (typeNode1.InnerText == "button")
                      {
                        XmlNode idNode = cNode.SelectSingleNode("id");

                        int id;
                        // With num 0 only id 2 matches; once it is taken num becomes 1 and only id
                        // 3 matches.
                        if (idNode != null && Int32.TryParse(idNode.InnerText, out id) && (id - 2) == num)
                        {
                          BHomeMenuItem item = new BHomeMenuItem();

                          XmlNode hyperlinkNode = cNode.SelectSingleNode("hyperlink");
                          if (hyperlinkNode != null)
                            item.HyperLink = hyperlinkNode.InnerText;

                          // Basic Home buttons keep their caption in their own label element;
                          // other menus take it from a fadelabel further down.
                          if (window == "Basic Home")
                          {
                            XmlNode labelNode = cNode.SelectSingleNode("label");
                            if (labelNode != null)
                              item.Label = labelNode.InnerText;
                          }

                          XmlNode hoverNode = cNode.SelectSingleNode("hover");
                          if (hoverNode != null)
                            item.HoverImage = hoverNode.InnerText;

                          XmlNode visibleNode = cNode.SelectSingleNode("visible");
                          if (visibleNode != null)
                            item.Visible = visibleNode.InnerText == "yes";

                          // Counts image controls in the group from 1 and takes the texture of
                          // image number (num + 1) * 3 for Basic Home or (num + 1) * 2 otherwise;
                          // for the second button (num 1) that is image 6 or image 4.
                          int itemNum = 1;
                          foreach (XmlNode tmp in node.ChildNodes)
                          {
                            if (tmp != null)
                            {
                              XmlNode typeNode2 = tmp.SelectSingleNode("type");
                              if (typeNode2 != null)
                              {
                                if (typeNode2.InnerText == "image")
                                {
                                  int buttonImageNum = 3;
                                  if (window != "Basic Home")
                                    buttonImageNum = 2;

                                  if (itemNum == (num + 1) * buttonImageNum)
                                  {
                                    XmlNode textureNode = tmp.SelectSingleNode("texture");
                                    if (textureNode == null)
                                      break;

                                    item.ButtonImage = textureNode.InnerText;
                                    break;
                                  }
                                  itemNum++;
                                }
                              }
                            }
                          }


                          // For menus other than Basic Home the caption is the label of the (num +
                          // 1)-th fadelabel in the group, e.g. the third fadelabel for the third
                          // button.
                          itemNum = 1;
                          foreach (XmlNode tmp in node.ChildNodes)
                          {
                            if (tmp != null)
                            {
                              XmlNode typeNode2 = tmp.SelectSingleNode("type");
                              if (typeNode2 != null)
                              {
                                if (window != "Basic Home" && typeNode2.InnerText == "fadelabel")
                                {
                                  if (itemNum == (num + 1))
                                  {
                                    XmlNode labelNode = tmp.SelectSingleNode("label");
                                    if (labelNode == null)
                                      break;

                                    item.Label = labelNode.InnerText;
                                    break;
                                  }
                                  itemNum++;
                                }
                              }
                            }
                          }

                          num++;

                          items.Add(item);
                        }
                      }
                    }
                  }

                  // Leaves the group once the menu's fixed number of buttons has been read.
                  if (num == numItems)
                    break;
                }
                // Only the first group in controls is read.
                break;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Errors are shown but not rethrown; any items collected before the failure are still
        // stored below.
        MessageBox.Show("Error reading menu items.\n Error message: " + ex.Message,
          "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        doc = null;
      }

      if (window == "Basic Home")
        foreach (BHomeMenuItem item in items)
          MainItems.Add(item);
      else
        foreach (BHomeMenuItem item in items)
          pluginItems[lIndex - 1].Add(item);
    }

    /// <summary>
    /// Sets rootItem's backdrop type and value from the node whose description ends in rootItem.ID,
    /// or type None when no such node exists.
    /// </summary>
    private void LoadMainBackdrop(XmlDocument doc)
    {
      XmlNode node = FindXMLBackDropNode(doc, rootItem.ID);
      if (node != null)
      {
        rootItem.BackDropType = BackDrop.GetBackDropType(node);
        rootItem.BackDropValue = BackDrop.GetValue(node, rootItem.BackDropType);
      }
      else
      {
        rootItem.BackDropType = BackDrop.BackDropType.None;
      }
    }

    /// <summary>
    /// Returns the first control under controls whose lowercased description is one of
    /// BackDrop.GetPrefixes() followed by exactly strID, or null. For ID 350000 a known prefix plus
    /// 350000 matches, while the same prefix plus 3500001 does not. Only the description is
    /// lowercased, so strID must not contain upper-case letters to match.
    /// </summary>
    private XmlNode FindXMLBackDropNode(XmlDocument doc, string strID)
    {
      XmlElement root = doc.DocumentElement;
      if (root != null)
      {
        XmlNode controlsNode = root.SelectSingleNode("controls");
        if (controlsNode != null)
        {
          foreach (XmlNode node in controlsNode.ChildNodes)
          {
            XmlNode desc = node.SelectSingleNode("description");
            if (desc != null && !string.IsNullOrEmpty(desc.InnerText))
            {
              string strText = desc.InnerText.ToLower();
              foreach (string prefix in BackDrop.GetPrefixes())
              {
                if (strText.StartsWith(prefix))
                {
                  string cText = strText.Remove(0, prefix.Length);
                  if (cText == strID)
                  {
                    return node;
                  }
                }
              }
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Same search, but only for descriptions made of fanart2 followed by strID;
    /// UpdateMainBackdropNode uses it to update or remove a second node alongside a FanArt
    /// backdrop.
    /// </summary>
    private XmlNode FindXMLBackDropNode2(XmlDocument doc, string strID)
    {
      XmlElement root = doc.DocumentElement;
      if (root != null)
      {
        XmlNode controlsNode = root.SelectSingleNode("controls");
        if (controlsNode != null)
        {
          foreach (XmlNode node in controlsNode.ChildNodes)
          {
            XmlNode desc = node.SelectSingleNode("description");
            if (desc != null && !string.IsNullOrEmpty(desc.InnerText))
            {
              string strText = desc.InnerText.ToLower();
              string prefix = "fanart2";
              if (strText.StartsWith(prefix))
              {
                string cText = strText.Remove(0, prefix.Length);
                if (cText == strID)
                {
                  return node;
                }
              }
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Adds one combo entry per file in the current layout folder, other than BasicHome.xml
    /// compared without case, whose controls/settings/menu element has text; that text becomes the
    /// menu name. Each added entry gets a new empty list in pluginItems at the same position, which
    /// the index arithmetic elsewhere depends on. Files that fail to load or lack these elements
    /// are skipped silently, and entries follow the order of Directory.GetFiles.
    /// </summary>
    private void FillMenuComboBox()
    {
        string currentLayoutPath = Path.Combine(layoutPath, currentLayout);
        foreach (string fileName in Directory.GetFiles(currentLayoutPath))
        {
            if (Path.GetFileName(fileName).ToLowerInvariant() != "basichome.xml")
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.PreserveWhitespace = false;
                try
                {
                    doc.Load(fileName);

                    XmlElement root = doc.DocumentElement;

                    if (root == null)
                        continue;

                    XmlNode controlsNode = root.SelectSingleNode("controls");

                    if (controlsNode == null)
                        continue;

                    XmlNode settingsNode = controlsNode.SelectSingleNode("settings");

                    if (settingsNode == null)
                        continue;

                    XmlNode menuNameNode = settingsNode.SelectSingleNode("menu");

                    if (menuNameNode == null || string.IsNullOrEmpty(menuNameNode.InnerText))
                        continue;

                    BHomeMenu menu = new BHomeMenu();
                    menu.Name = menuNameNode.InnerText;
                    menu.FileName = Path.GetFileName(fileName);
                    menuComboBox.Items.Add(menu);

                    List<BHomeMenuItem> items = new List<BHomeMenuItem>();
                    pluginItems.Add(items);
                }
                catch
                {
                    // do nothing just skip file
                }
                finally
                {
                    doc = null;
                }
            }
        }
    }

    /// <summary>
    /// The &amp;= keeps saving the remaining menus after one fails and returns false if any
    /// SaveItems call failed.
    /// </summary>
    private bool SaveLayout(string layout)
    {
        bool Ok = SaveItems(layout, "Basic Home", 0);

        for (int i = 1; i < menuComboBox.Items.Count; i++)
        {
            Ok &= SaveItems(layout, ((BHomeMenu)menuComboBox.Items[i]).FileName, i);
        }
        return Ok;
    }

    /// <summary>
    /// Rewrites one menu file in the target layout folder from its edited item list, then
    /// regenerates its RecentlyAdded file. It loads and edits the copy that Save placed there, not
    /// the source layout. Button matching uses the same group, id and image or fadelabel counting
    /// as LoadItems, so items[num] lines up with the button that produced it.
    /// </summary>
    private bool SaveItems(string layout, string window, int lIndex)
    {
        string lPath = Path.Combine(layoutPath, layout);

        string fileName = window;
        List<BHomeMenuItem> items = new List<BHomeMenuItem>();

        if (window == "Basic Home")
        {
            items = MainItems;
            fileName = "BasicHome.xml";
        }
        else
        {
            items = pluginItems[lIndex - 1];
        }
        
        fileName = Path.Combine(lPath, fileName);


        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;

        try
        {
            doc.PreserveWhitespace = false;
            doc.Load(fileName);

            XmlElement root = doc.DocumentElement;

            if (root == null)
                return false;

            XmlNode controlsNode = root.SelectSingleNode("controls");

            if (controlsNode != null)
            {
                XmlNode settingsNode = controlsNode.SelectSingleNode("settings");
                if (settingsNode != null)
                {
                  // Every layout written here gets reserved set to no in its settings.
                  XmlNode reservedNode = settingsNode.SelectSingleNode("reserved");
                  if (reservedNode != null)
                    reservedNode.InnerText = "no";
                }

                // Must come before CreateMainBackdropNode below: it removes a root backdrop whose
                // type changed, so the later call finds none and builds a fresh one.
                if (window == "Basic Home")
                  UpdateMainBackdropNode(controlsNode);

                if (window != "Basic Home")
                {
                    foreach (XmlNode node in controlsNode.ChildNodes)
                    {
                        // Points the menu's import at its own RecentlyAdded file, named from the
                        // file name without extension; MyMenu.xml gives MyMenuRecentlyAdded.xml,
                        // the same name written at pName below.
                        if (node.Name == "import" && node.InnerText == "BasicMenusRecentlyAdded.xml")
                        {
                            node.InnerText = window.Substring(0, window.LastIndexOf('.')) + "RecentlyAdded.xml";
                        }
                    }
                }

                foreach (XmlNode node in controlsNode.ChildNodes)
                {
                    if (node != null)
                    {
                        XmlNode typeNode = node.SelectSingleNode("type");
                        if (typeNode != null)
                        {
                            if (typeNode.InnerText == "group")
                            {
                                int num = 0;
                                // Matching stops after as many buttons as the list holds.
                                int max = items.Count;

                                foreach (XmlNode cNode in node.ChildNodes)
                                {
                                    if (cNode != null)
                                    {


                                        XmlNode typeNode1 = cNode.SelectSingleNode("type");
                                        if (typeNode1 != null)
                                        {
                                            if (typeNode1.InnerText == "button")
                                            {
                                                XmlNode idNode = cNode.SelectSingleNode("id");

                                                int id;
                                                if (idNode != null && Int32.TryParse(idNode.InnerText, out id) && (id - 2) == num)
                                                {
                                                    BHomeMenuItem item = items[num];

                                                    // The button's id is stored on the item here; the
                                                    // RecentlyAdded step below builds its
                                                    // control.hasfocus conditions from these IDs, so it
                                                    // has to run after this loop.
                                                    item.ID = idNode.InnerText;

                                                    XmlNode hyperlinkNode = cNode.SelectSingleNode("hyperlink");
                                                    // Empty hyperlink, label and button image values
                                                    // leave the file's existing text in place, whereas
                                                    // an empty hover image clears the hover element.
                                                    if (hyperlinkNode != null && !string.IsNullOrEmpty(item.HyperLink))
                                                        hyperlinkNode.InnerText = item.HyperLink;


                                                    if (window == "Basic Home")
                                                    {
                                                        XmlNode labelNode = cNode.SelectSingleNode("label");
                                                        if (labelNode != null && !string.IsNullOrEmpty(item.Label))
                                                            labelNode.InnerText = item.Label;
                                                    }

                                                    XmlNode hoverNode = cNode.SelectSingleNode("hover");
                                                    if (hoverNode != null && !string.IsNullOrEmpty(item.HoverImage))
                                                        hoverNode.InnerText = item.HoverImage;

                                                    if (hoverNode != null && string.IsNullOrEmpty(item.HoverImage))
                                                        hoverNode.InnerText = "";

                                                    XmlNode visibleNode = cNode.SelectSingleNode("visible");
                                                    // Visibility is always written, as yes or no.
                                                    if (visibleNode != null)
                                                        visibleNode.InnerText = item.Visible ? "yes" : "no";

                                                    int itemNum = 1;
                                                    foreach (XmlNode tmp in node.ChildNodes)
                                                    {
                                                        if (tmp != null)
                                                        {
                                                            XmlNode typeNode2 = tmp.SelectSingleNode("type");
                                                            if (typeNode2 != null)
                                                            {
                                                                if (typeNode2.InnerText == "image")
                                                                {
                                                                    int buttonImageNum = 3;
                                                                    if (window != "Basic Home")
                                                                        buttonImageNum = 2;

                                                                    if (itemNum == (num + 1) * buttonImageNum)
                                                                    {
                                                                        XmlNode textureNode = tmp.SelectSingleNode("texture");
                                                                        if (textureNode == null || string.IsNullOrEmpty(item.ButtonImage))
                                                                            break;

                                                                        textureNode.InnerText = item.ButtonImage;
                                                                        break;
                                                                    }
                                                                    itemNum++;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    itemNum = 1;
                                                    foreach (XmlNode tmp in node.ChildNodes)
                                                    {
                                                        if (tmp != null)
                                                        {
                                                            XmlNode typeNode2 = tmp.SelectSingleNode("type");
                                                            if (typeNode2 != null)
                                                            {
                                                                // Writes the caption into the (num + 1)-th fadelabel
                                                                // and stops; when the item has no label, counting
                                                                // goes past that position, so no fadelabel is
                                                                // written.
                                                                if (window != "Basic Home" && typeNode2.InnerText == "fadelabel")
                                                                {
                                                                    if (itemNum == (num + 1))
                                                                    {
                                                                        XmlNode labelNode = tmp.SelectSingleNode("label");
                                                                        if (labelNode != null && !string.IsNullOrEmpty(item.Label))
                                                                        {
                                                                            labelNode.InnerText = item.Label;
                                                                            break;
                                                                        }
                                                                    }
                                                                    itemNum++;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    num++;
                                                }
                                            }
                                        }
                                    }

                                    if (num == max)
                                        break;
                                }
                                break;
                            }
                        }
                    }
                }
            }

            // Adds a root backdrop node only when none with rootItem.ID remains after
            // UpdateMainBackdropNode.
            if (window == "Basic Home")
              CreateMainBackdropNode(doc);

            // The menu file is saved before the RecentlyAdded step, so a failure below still
            // leaves this file written while the method returns false.
            doc.Save(fileName);

            // update RecentlyAdded.xml file
            string vSub = "Sub";
            // vSub selects the Main or Sub branch of the template's lmh element.
            if (window == "Basic Home")
                vSub = "Main";

            string pName;

            if (vSub=="Main")
                pName = Path.Combine(lPath, "BasicHomeInfoRecentlyAdded.xml");
            else
                pName = Path.Combine(lPath, window.Substring(0, window.LastIndexOf('.')) + "RecentlyAdded.xml");

            XmlDocument doc1 = new XmlDocument();

            XmlDocument docTmpl = new XmlDocument();
            docTmpl.XmlResolver = null;
            docTmpl.PreserveWhitespace = false;
            // template.xml is read from the skin folder for Program.skinName; its lmh element
            // holds a skeleton window, a values list and per-branch controls.
            docTmpl.Load(Config.GetFile(Config.Dir.Skin, Program.skinName, "template.xml"));

            XmlNode lmh = docTmpl.DocumentElement.SelectSingleNode("lmh");

            // The skeleton window becomes the root of a new document, and its controls/control
            // element receives every generated control.
            XmlNode n0 = lmh.SelectSingleNode(vSub + "/skeleton/window");
            XmlNode node2 = doc1.ImportNode(n0, true);
            doc1.AppendChild(node2);

            XmlNode controlNode = doc1.DocumentElement.SelectSingleNode("controls/control");

            // Each values child lists hyperlinks in a comma-separated attribute; shownIn collects
            // the visible items whose HyperLink equals one of them after trimming. A child without
            // the attribute collects nothing.
            foreach (XmlNode n1 in lmh.SelectSingleNode("values").ChildNodes)
            {
                List<BHomeMenuItem> shownIn = new List<BHomeMenuItem>();
                XmlAttribute hyperlinks = n1.Attributes["hyperlinks"];
                if (hyperlinks != null)
                {
                    string[] strSplit = hyperlinks.InnerText.Split(',');
                    if (strSplit != null)
                    {
                        foreach (string s in strSplit)
                        {
                            foreach (BHomeMenuItem item in items)
                            {
                                if (item.HyperLink == s.Trim() && item.Visible)
                                    shownIn.Add(item);
                            }
                        }
                    }
                }

                // Controls for this value come from the element with the same name under the Main
                // or Sub branch.
                XmlNode n1V = lmh.SelectSingleNode(vSub + "/" + n1.Name);
                if (n1V != null)
                {
                    foreach (XmlNode n2 in n1V.ChildNodes)
                    {
                        XmlNode visibleNode = n2.SelectSingleNode("visible");
                        // The template's visible text is extended with the focus of matching
                        // buttons: with none the control is hidden, with ID 2 it becomes
                        // text+control.hasfocus(2), and with IDs 2 and 5 it becomes
                        // text+[control.hasfocus(2) | control.hasfocus(5)].
                        if (shownIn.Count==0)
                        {
                            visibleNode.InnerText = "no";
                        }
                        else if (shownIn.Count == 1)
                        {
                            visibleNode.InnerText = visibleNode.InnerText + "+control.hasfocus(" + shownIn[0].ID + ")";
                        }
                        else
                        {
                            visibleNode.InnerText = visibleNode.InnerText + "+[";
                            for (int i = 0; i < shownIn.Count; i++)
                            {
                                if (i == 0)
                                    visibleNode.InnerText = visibleNode.InnerText + "control.hasfocus(" + shownIn[i].ID + ")";
                                else
                                    visibleNode.InnerText = visibleNode.InnerText + " | control.hasfocus(" + shownIn[i].ID + ")";
                            }
                            visibleNode.InnerText = visibleNode.InnerText + "]";
                        }

                        // Nodes are copied into doc1 after their visible text is changed, so the
                        // edits travel with the copy.
                        XmlNode node3 = doc1.ImportNode(n2, true);
                        controlNode.AppendChild(node3);
                    }
                }
            }

            doc1.Save(pName);

            return true;
        }
        catch (Exception ex)
        {
            // A failure in either file is shown with its stack trace and reported as false to
            // SaveLayout.
            MessageBox.Show("Could not save layout. Error message: " + ex.Message + "\n" + ex.StackTrace,
              "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }

    /// <summary>
    /// Builds the root backdrop from the template and places it right after a comment whose text is
    /// BACKDROPS, or after the first child of controls when there is no such comment. For FanArt
    /// the generated wrapper's children are cloned in one by one after the same anchor, so they end
    /// up in reverse template order.
    /// </summary>
    private void CreateMainBackdropNode(XmlDocument doc)
    {
      XmlNode node = FindXMLBackDropNode(doc, rootItem.ID);
      if (node == null)
      {
        node = CreateXMLBackDropNode(rootItem, doc);
        if (node != null)
        {
          XmlElement root = doc.DocumentElement;
          XmlNode controlsNode = root.SelectSingleNode("controls");
          XmlNode insertAfter = controlsNode.FirstChild;
          foreach (XmlNode child in controlsNode.ChildNodes)
          {
            if (child is XmlComment && child.Value.Trim() == "BACKDROPS")
            {
              insertAfter = child;
              break;
            }
          }
          if (rootItem.BackDropType != BackDrop.BackDropType.FanArt)
          {
            controlsNode.InsertAfter(node, insertAfter);
          }
          else
          {
            foreach (XmlNode n in node.ChildNodes)
            {
              XmlNode n2 = n.Clone();
              controlsNode.InsertAfter(n2, insertAfter);
            }
          }
        }
      }
    }

    /// <summary>
    /// Builds a backdrop node from TemplateDoc for the item's type, or returns null when
    /// BackDropValue is empty or the type has no case here. Normal fills imagepath and Simple fills
    /// texture; both then get the item's ID appended to their description and visible set to yes,
    /// the pattern FindXMLBackDropNode searches for.
    /// </summary>
    private XmlNode CreateXMLBackDropNode(BHomeMenuItem item, XmlDocument doc)
    {
      XmlNode node = null;

      TemplateDoc tDoc = new TemplateDoc(BHomeClassicEditorForm.ver);

      if (string.IsNullOrEmpty(item.BackDropValue))
        return null;

      switch (item.BackDropType)
      {
        case BackDrop.BackDropType.Normal:
          node = doc.ImportNode(tDoc.MultiImageNode, true);
          XmlNode imageNode = node.SelectSingleNode("imagepath");
          imageNode.InnerText = item.BackDropValue;
          break;
        case BackDrop.BackDropType.Simple:
          node = doc.ImportNode(tDoc.SingleImageNode, true);
          XmlNode textureNode = node.SelectSingleNode("texture");
          textureNode.InnerText = item.BackDropValue;
          break;
        case BackDrop.BackDropType.FanArt:
          node = doc.ImportNode(tDoc.FanartNode, true);
          XmlNode textureNode1;
          XmlNode descNode1;
          XmlNode visibleNode1;
          // Each non-whitespace child of the FanArt wrapper gets the ID appended to its
          // description, the last two characters cut from its visible text (a 10-character text
          // keeps 8), and #VALUE in its texture replaced by the backdrop value.
          foreach (XmlNode n in node.ChildNodes)
          {
            if (n.NodeType == XmlNodeType.Whitespace)
              continue;
            descNode1 = n.SelectSingleNode("description");
            descNode1.InnerText += item.ID;
            visibleNode1 = n.SelectSingleNode("visible");
            visibleNode1.InnerText = visibleNode1.InnerText.Remove(visibleNode1.InnerText.Length - 2);
            textureNode1 = n.SelectSingleNode("texture");
            textureNode1.InnerText = textureNode1.InnerText.Replace("#VALUE", item.BackDropValue);
          }
          break;
      }
      if (node != null && item.BackDropType != BackDrop.BackDropType.FanArt)
      {
        XmlNode descNode = node.SelectSingleNode("description");
        descNode.InnerText += item.ID;
        XmlNode visibleNode = node.SelectSingleNode("visible");
        visibleNode.InnerText = "yes";
      }

      return node;
    }

    /// <summary>
    /// Brings the existing root backdrop in line with rootItem: the same type with a value updates
    /// it, plus the fanart2 companion for FanArt; a changed type removes the node and, when the old
    /// type was FanArt, its companion, leaving CreateMainBackdropNode to add the new one. The same
    /// type with an empty value leaves the file untouched.
    /// </summary>
    private void UpdateMainBackdropNode(XmlNode controlsNode)
    {
      XmlDocument doc = controlsNode.OwnerDocument;
      BHomeMenuItem item = rootItem;
      XmlNode node = FindXMLBackDropNode(doc, item.ID);
      if (node != null)
      {
        if (BackDrop.GetBackDropType(node) == item.BackDropType
          && !string.IsNullOrEmpty(item.BackDropValue))
        {
          BackDrop.SetValue(node, item.BackDropType, item.BackDropValue);
          if (item.BackDropType == BackDrop.BackDropType.FanArt)
          {
            XmlNode node2 = FindXMLBackDropNode2(doc, item.ID);
            if (node2 != null)
            {
              BackDrop.SetValue(node2, item.BackDropType, item.BackDropValue);
            }
          }
        }
        else if (BackDrop.GetBackDropType(node) != item.BackDropType)
        {
          if (BackDrop.GetBackDropType(node) == BackDrop.BackDropType.FanArt)
          {
            XmlNode node2 = FindXMLBackDropNode2(doc, item.ID);
            if (node2 != null)
            {
              controlsNode.RemoveChild(node2);
            }
          }
          controlsNode.RemoveChild(node);
        }
      }
    }

    #endregion

    #region Event handlers

    /// <summary>
    /// Closing with Cancel writes nothing, since files are only written by Save.
    /// </summary>
    private void cancelButton_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      this.Close();
    }

    /// <summary>
    /// The Basic Home check compares the selected item's text; other entries map to
    /// pluginItems[SelectedIndex - 1], with a negative index clamped to 0.
    /// </summary>
    private void menuComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      window = menuComboBox.SelectedItem.ToString();

      if (window == "Basic Home")
      {
        bHomeClassicEditor1.FillListView(window, MainItems);
        return;
      }

      int index = menuComboBox.SelectedIndex - 1;

      if (index < 0)
        index = 0;

      bHomeClassicEditor1.FillListView(window, pluginItems[index]);
    }

    /// <summary>
    /// Writes the edits as layout name: the target folder is created if needed and emptied, then
    /// filled from the folder given by BasicHomeLayout.BaseLayout, or from the current layout when
    /// that is empty, and SaveLayout rewrites the copies. A copy error or a failed menu returns
    /// without closing, and silent also keeps the form open on success.
    /// </summary>
    internal void Save(string name, bool silent)
    {
        nLayout = name;

        string fPath = Path.Combine(layoutPath, currentLayout);
        string templatePath = fPath;
        string bLayout = BasicHomeLayout.BaseLayout(BHomeClassicEditorForm.ver);
        if (!string.IsNullOrEmpty(bLayout))
            templatePath = Path.Combine(layoutPath, bLayout);

        string nPath = Path.Combine(layoutPath, nLayout);

        try
        {
            if (!Directory.Exists(nPath))
                Directory.CreateDirectory(nPath);

            // Removing old files first means no file from an earlier save under that name survives
            // unless it is copied again.
            foreach (string files in Directory.GetFiles(nPath))
                File.Delete(files);

            // copy files from base layout folder
            Utils.Utils.CopyFiles(templatePath, nPath, null);
        }
        catch(Exception ex)
        {
            MessageBox.Show("Error when saving layout.\n Error message: " + ex.Message,
              "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }

        if (!SaveLayout(nLayout))
            return;

        if (silent)
            return;

        DialogResult = DialogResult.OK;
        this.Close();
    }

    private void saveAsButton_Click(object sender, EventArgs e)
    {

      // The dialog supplies the new name; nothing is saved unless it is confirmed with OK.
      SaveDialog dlg = new SaveDialog(layoutPath, currentLayout);
      if (dlg.ShowDialog() == DialogResult.OK)
      {
        nLayout = dlg.NewName;

        Save(nLayout, false);

      }
    }

    /// <summary>
    /// Moves keyboard focus into the hosted editor once the form is visible.
    /// </summary>
    private void BHomeClassicEditorForm_Shown(object sender, EventArgs e)
    {
      elementHost1.Child.Focus();
    }

    #endregion
  }
}
