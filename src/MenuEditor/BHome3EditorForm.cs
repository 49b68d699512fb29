/*
 * Edits a three-level Basic Home menu layout in a dialog and writes it back as skin XML. The
 * constructor builds a fixed tree of seven slots per level, three levels deep, where each node's
 * Tag is a BHomeMenuItem whose ID encodes its position. LoadItems then maps the buttons in the
 * layout's BasicHome.xml onto those nodes. Editing, moving and removing change the items in place,
 * while UpdateNavigationIDs keeps their up, down, left and right targets linked across visible
 * siblings. Save copies a base layout into a new folder, and SaveLayout then rewrites that copy's
 * buttons, groups, headers, backdrops and guide conditions and rebuilds
 * BasicHomeInfoRecentlyAdded.xml from the skin's template.xml.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using MediaPortal.Configuration;
using aMPedConfig.Utils;
using aMPedConfig.Panels;


namespace aMPedConfig.MenuEditor
{
	/// <summary>
	/// All editing state lives in the tree nodes' Tag items; each XML file is loaded fresh when it
	/// is read or saved and is not kept between calls.
	/// </summary>
	public class BHome3EditorForm : Form
	{
		/// <summary>
		/// Every menu level holds exactly seven slots; the wrap-around navigation and the slot
		/// arithmetic below index up to itemsPerMenu - 1 and assume all seven exist.
		/// </summary>
		private const ushort itemsPerMenu = 7;
		/// <summary>
		/// Number of level digits after idPrefix in each ID; a node writes its path digits and pads
		/// with zeros to this count, so top slot 3 is 350300 and its second child 350320.
		/// </summary>
		private const ushort maxDepth = 3;
		private const string idPrefix = "350";
		/// <summary>
		/// One-based slot that a menu's right arrow enters and that SaveLayout requires to be
		/// filled; as an index it is 3.
		/// </summary>
		private const byte defaultID = 4;
		/// <summary>
		/// OnLeft given to top-level items; UpdateWeatherGuide compares against it to tell whether
		/// the weather button sits on the top level.
		/// </summary>
		private const string actionID = "35002";
		/// <summary>
		/// Version passed to TemplateDoc, the item and backdrop editors and the base-layout lookup.
		/// </summary>
		private const string ver = "3.0";

		/// <summary>
		/// Folder that holds each layout as a subfolder with its own BasicHome.xml.
		/// </summary>
		private string layoutPath;
		private string currentLayout;
		/// <summary>
		/// Name given to the most recent Save call, exposed as NewLayout.
		/// </summary>
		private string nLayout;
		private string mediaPath;
		/// <summary>
		/// currentItem and currentNode mirror the tree selection; UpdateDisplay sets them and the
		/// edit, move, remove and backdrop handlers act on them.
		/// </summary>
		private BHomeMenuItem currentItem;
		/// <summary>
		/// Not a tree item: its HyperLink marks weather buttons wherever they appear, its OnRight
		/// is the right target they get, and SetWeatherID stores the saved weather button's ID and
		/// OnLeft here for the guide conditions.
		/// </summary>
		private readonly BHomeMenuItem weatherItem;	
		private TreeNode currentNode;
		private readonly TemplateDoc tDoc;
		/// <summary>
		/// Holds the backdrop of the home screen as a whole under ID 350000, edited through the
		/// Home button and written by the main backdrop methods.
		/// </summary>
		private readonly BHomeMenuItem rootItem;
		
		/// <summary>
		/// Slots searched, in this order, by CorrectSingleNode for an item to move into an empty
		/// slot four; the outer slots come first.
		/// </summary>
		private byte[] order = {1, 7, 2, 6, 3, 5};
		/// <summary>
		/// Passed by ref into every item editor; sorted once in the constructor.
		/// </summary>
		private List<BHomeMenuItem> supportedItems = BHomeMenuItem.GetSupportedPlugins(3);
		/// <summary>
		/// Items whose button a save found in the layout and updated, so that it adds none for them.
		/// </summary>
		private readonly List<BHomeMenuItem> writtenItems = new List<BHomeMenuItem>();
		private Color menuColor;

		internal string NewLayout{
			get {return nLayout;}
		}
		
		public BHome3EditorForm(string layoutPath, string layout, bool reserved)
		{
			this.layoutPath = layoutPath;
			currentLayout = layout;
			
			// These values are the markers that the rest of the form compares against; the ID
			// stays empty until a save finds a weather button.
			weatherItem = new BHomeMenuItem();
			weatherItem.HyperLink = "79770";
			weatherItem.OnRight = "1111";
			weatherItem.Label = "8";
			
			rootItem = new BHomeMenuItem();
			rootItem.ID = "350000";
			
			InitializeComponent();
			
			menuColor = Color.FromArgb(0xFF, Color.FromArgb(0x6495ED));
			label2.ForeColor = menuColor;
			label3.ForeColor = menuColor;

			// If template.xml can't be read, the dialog is set to Abort and closed, and tDoc stays
			// null.
			try {
				tDoc = new TemplateDoc(ver);
			}
			catch(Exception) {
				MessageBox.Show("Missing or corrupted template.xml!\nTry reinstalling " + Program.mainName + ".", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.Abort;
				Close();
			}
			supportedItems.Sort();
			
			if(reserved) {
				this.Text += " - " + currentLayout;
			} else {
				this.Text += " - " + currentLayout + " (revaMPed)";
			}
			// Bare hover image names are resolved against this Media folder in UpdateHoverPreview.
			mediaPath = Config.GetSubFolder(Config.Dir.Skin, Program.skinName + @"\Media");
			
			// The tree must exist before LoadItems, which only fills the prebuilt nodes that match
			// each button's ID.
			InitializeTree();
			LoadItems();
			
			// Selecting the first node raises AfterSelect, which runs UpdateDisplay so currentNode
			// and currentItem are set before any handler uses them.
			if(treeView1.Nodes.Count > 0) {
				treeView1.SelectedNode = treeView1.Nodes[0];
			}
		}
		
		/// <summary>
		/// Builds the seven hidden top-level nodes 350100..350700, each with a full submenu from
		/// InitializeSubNode and labelled (Empty), and then wires default navigation.
		/// </summary>
		private void InitializeTree()
		{
			for (int i = 0; i < itemsPerMenu; i++) {
				TreeNode tmpNode = new TreeNode();
				tmpNode.Text = "(Empty)";
				BHomeMenuItem menuItem = new BHomeMenuItem();
				menuItem.Visible = false;
				string sID, nID;
				// sID is the one-based slot digit; top slot 2 gives sID 2 and, after two padding
				// zeros, nID 350200.
				sID = (i + 1).ToString();
				nID = idPrefix + sID;
				for (int j = 0; j < maxDepth - 1; j++) {
					nID += "0";
				}
				menuItem.ID = nID;
				tmpNode.Tag = menuItem;
				
				//Level 1 Sub Nodes
				for (int j = 0; j < itemsPerMenu; j++) {
					TreeNode tmpNode2 = InitializeSubNode(1, sID + (j + 1).ToString());
					if(tmpNode2 != null) {
						tmpNode.Nodes.Add(tmpNode2);
					}
				}
				treeView1.Nodes.Add(tmpNode);
			}
			
			//Initialize Navigation IDs
			foreach(TreeNode node in treeView1.Nodes) {
				// Navigation is set only after every node exists, because each node points at its
				// siblings and its fourth child.
				InitializeNavigationIDs(node);
			}
		}
		
		/// <summary>
		/// Sets default navigation for a node and its subtree whatever their visibility. Left goes
		/// to the parent, or to actionID at the top. Up and down wrap within the seven siblings.
		/// Right enters the fourth child, or stays on the node itself when it has no children.
		/// </summary>
		private void InitializeNavigationIDs(TreeNode node)
		{
			BHomeMenuItem menuItem = node.Tag as BHomeMenuItem;
			
			if(node.Parent == null) {
				menuItem.OnLeft = actionID;
			} else {
				BHomeMenuItem bhmi = node.Parent.Tag as BHomeMenuItem;
				menuItem.OnLeft = bhmi.ID;
			}
			// The first slot wraps up to the last: for top slot 1, OnUp becomes 350700.
			if(node.Index == 0) {
				BHomeMenuItem bhmi;
				
				if(node.Parent == null) {
					bhmi = treeView1.Nodes[itemsPerMenu - 1].Tag as BHomeMenuItem;
				} else {
					bhmi = node.Parent.LastNode.Tag as BHomeMenuItem;
				}
				menuItem.OnUp = bhmi.ID;
			} else {
				BHomeMenuItem bhmi = node.PrevNode.Tag as BHomeMenuItem;
				menuItem.OnUp = bhmi.ID;
			}
			if(node.Index == itemsPerMenu - 1) {
				BHomeMenuItem bhmi;
				
				if(node.Parent == null) {
					bhmi = treeView1.Nodes[0].Tag as BHomeMenuItem;
				} else {
					bhmi = node.Parent.FirstNode.Tag as BHomeMenuItem;
				}
				menuItem.OnDown = bhmi.ID;
			} else {
				BHomeMenuItem bhmi = node.NextNode.Tag as BHomeMenuItem;
				menuItem.OnDown = bhmi.ID;
			}
			// A node with one to three children keeps its OnRight unchanged; menus built here
			// always have seven.
			if(node.Nodes.Count == 0) {
				menuItem.OnRight = menuItem.ID;
			} else if(node.Nodes.Count >= defaultID) {
				BHomeMenuItem bhmi = node.Nodes[defaultID - 1].Tag as BHomeMenuItem;
				menuItem.OnRight = bhmi.ID;
			}
			
			foreach(TreeNode node2 in node.Nodes) {
				InitializeNavigationIDs(node2);
			}
		}
		
		/// <summary>
		/// Returns null once depth reaches maxDepth, which ends the recursion. Otherwise it makes a
		/// node one level deeper, pads its ID to three digits and adds seven children. Called with
		/// depth 1 and sID 31, it gives 350310 with children 350311..350317, whose own calls return
		/// null.
		/// </summary>
		private TreeNode InitializeSubNode(int depth, string sID)
		{
			TreeNode node2 = new TreeNode();
			
			if (depth == maxDepth)
				return null;
			
			depth++;
			node2.Text = "(Empty)";
			BHomeMenuItem menuItem = new BHomeMenuItem();
			menuItem.Visible = false;
			string nID = idPrefix + sID;
			for (int i = depth; i < maxDepth; i++) {
				nID += "0";
			}
			menuItem.ID = nID;
			node2.Tag = menuItem;
			
			for (int i = 0; i < itemsPerMenu; i++) {
				TreeNode node3 = InitializeSubNode(depth, sID + (i+1).ToString());
				if(node3 != null) {
					node2.Nodes.Add(node3);
				}
			}
			
			return node2;
		}
		
		/// <summary>
		/// Reads the current layout's BasicHome.xml and hands every button with a non-empty id in
		/// the main menu groups to PopulateItemData. A missing or malformed file throws out of the
		/// constructor, since nothing here catches it.
		/// </summary>
		private void LoadItems()
		{
			string xmlFile = Path.Combine(layoutPath, currentLayout + @"\BasicHome.xml");
			XmlDocument doc = new XmlDocument();
			// With no resolver, external entities and DTDs referenced by the file are not fetched.
			doc.XmlResolver = null;
			doc.PreserveWhitespace = false;
			doc.Load(xmlFile);
			
			//root element
			XmlElement element = doc.DocumentElement;
			if(element != null) {
				XmlNode controlsNode = element.SelectSingleNode("controls");
				if(controlsNode != null) {
					LoadMainBackdrop(doc);
					
					// The button container is the first node after the MAIN MENU BUTTONS comment
					// whose text isn't blank; elements have a null Value, so the first element
					// found there ends the search.
					bool found = false;
					XmlNode actionGroupNode = null;
					
					foreach(XmlNode node in controlsNode.ChildNodes) {
						if(found) {
							actionGroupNode = node;
							if((actionGroupNode.Value == null) || (!String.IsNullOrEmpty(actionGroupNode.Value.Trim()))) break;
						}
						if(node is XmlComment) {
							if(node.Value.Trim() == "MAIN MENU BUTTONS") {
								found = true;
							}
						}
					}
					if(actionGroupNode != null) {
						foreach(XmlNode child in actionGroupNode.ChildNodes) {
							XmlNode actionElement = null;
							XmlNode typeNode = child.SelectSingleNode("type");

							// Only group elements directly under the container are searched, and
							// only their direct button children are read; UpdateXMLNodes and
							// CreateXMLButtonNodes find the container the same way.
							if(typeNode != null && typeNode.InnerText == "group") actionElement = child;
							if(actionElement != null) {
								foreach (XmlNode n in actionElement.ChildNodes)
								{
									XmlNode typeNode1 = n.SelectSingleNode("type");
									if (typeNode1 != null && typeNode1.InnerText == "button")
									{
										XmlNode xNode = n.SelectSingleNode("id");
										if (xNode != null && !string.IsNullOrEmpty(xNode.InnerText))
										{
											PopulateItemData(n);
										}
									}
								}
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Maps a button onto its tree node by the digits of its id, and copies the button's text,
		/// link, navigation and backdrop into that node's item.
		/// </summary>
		private void PopulateItemData(XmlNode buttonNode)
		{
			string strID = buttonNode.SelectSingleNode("id").InnerText;
			// Keeps the three level digits after the prefix, so 350320 gives 320. The id needs at
			// least six characters, digits in these three places, and a non-zero first digit.
			strID = strID.Substring(idPrefix.Length, maxDepth);
			if(treeView1.Nodes.Count == 0) {
				return;
			}
			
			char[] charArr = strID.ToCharArray(1, strID.Length - 1);
			
			//Traverse tree and find a match for current item.
			byte slot = byte.Parse(strID[0].ToString());
			// The first digit picks the top slot, each later non-zero digit picks a child slot,
			// and a zero ends the path: 320 walks to top slot 3 and then its second child.
			TreeNode node = treeView1.Nodes[slot - 1];
			foreach (char ch in charArr) {
				slot = byte.Parse(ch.ToString());
				if(slot == 0) break;
				node = node.Nodes[slot - 1];
			}
			//Found the match.
			BHomeMenuItem item = node.Tag as BHomeMenuItem;
			// Rebuilds the ID in the tree's own form from the parsed digits.
			item.ID = idPrefix + strID;
			
			//Fill structure with item info.
			XmlNode tmpNode = buttonNode.SelectSingleNode("hyperlink");
			if(tmpNode != null) item.HyperLink = tmpNode.InnerText;
			// A weather button has no submenu, so the node's prebuilt children are dropped.
			if(item.HyperLink == weatherItem.HyperLink) {
				node.Nodes.Clear();
			}
			
			tmpNode = buttonNode.SelectSingleNode("label");
			// Only a non-empty label makes the item visible; a button without one stays (Empty) in
			// the tree, and UpdateXMLNodes drops its button on the next save.
			if(tmpNode != null && !String.IsNullOrEmpty(tmpNode.InnerText)) {
				item.Label = tmpNode.InnerText;
				item.Visible = true;
				UpdateLabel(node);
			}
			
			tmpNode = buttonNode.SelectSingleNode("hover/@overlay");
			if(tmpNode != null) item.HoverImage = tmpNode.InnerText;
			
			tmpNode = buttonNode.SelectSingleNode("onup");
			if(tmpNode != null) item.OnUp = tmpNode.InnerText;
			
			tmpNode = buttonNode.SelectSingleNode("ondown");
			if(tmpNode != null) item.OnDown = tmpNode.InnerText;
			
			tmpNode = buttonNode.SelectSingleNode("onright");
			if(tmpNode != null) item.OnRight = tmpNode.InnerText;
			
			tmpNode = buttonNode.SelectSingleNode("onleft");
			if(tmpNode != null) item.OnLeft = tmpNode.InnerText;
			
			//Backdrop Info
			XmlDocument doc = buttonNode.OwnerDocument;
			// Backdrops are found by ID among the children of controls, not inside the button.
			tmpNode = FindXMLBackDropNode(doc, item.ID);
			if(tmpNode != null) {
				item.BackDropType = BackDrop.GetBackDropType(tmpNode);
				item.BackDropValue = BackDrop.GetValue(tmpNode, item.BackDropType);
			}
		}
		
		//If changes succeeded returns true, else returns false.
		private bool SaveLayout(string layout)
		{
			// Before writing, every menu whose fourth slot is empty gets an item moved into it,
			// the top level here and each submenu through CorrectNodes, because a parent's right
			// arrow enters slot four.
			if(!((BHomeMenuItem)treeView1.Nodes[defaultID - 1].Tag).Visible) {
				CorrectSingleNode(null, false);
			}
			
			foreach(TreeNode node in treeView1.Nodes) {
				CorrectNodes(node);
			}
			
			// layout is the folder that Save has just filled from the base layout, so the edits
			// below go into that copy.
			string xmlFile = Path.Combine(layoutPath, layout + @"\BasicHome.xml");
			bool result = false;
			
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.PreserveWhitespace = false;
			
			try {
				doc.Load(xmlFile);
				
				//root element
				XmlElement element = doc.DocumentElement;
				if(element != null) {
					XmlNode generalNode = element.SelectSingleNode("controls");
					if(generalNode != null) {
						XmlNode settingsNode = generalNode.SelectSingleNode("settings");
						if(settingsNode != null) {
							XmlNode reserved = settingsNode.SelectSingleNode("reserved");
							if(reserved != null) reserved.InnerText = "no";	//we need to edit it!
						}
					}
				}
				
				//BasicHomeInfoRecentlyAdded.xml
				string orderFile = Path.Combine(layoutPath, layout + @"\BasicHomeInfoRecentlyAdded.xml");
				// BasicHomeInfoRecentlyAdded.xml is rebuilt from scratch on every save. The
				// template's lmh/Main/skeleton/window becomes the root, and the controls of each
				// lmh/Main section are copied into its controls/control, with visibility tied to
				// the buttons that carry the listed hyperlinks.
				XmlDocument newDoc = new XmlDocument();
				XmlDocument oldDoc = new XmlDocument();
				oldDoc.XmlResolver = null;
				oldDoc.PreserveWhitespace = false;
				
				// oldDoc is a fresh in-memory copy of template.xml; the visible texts changed
				// below are not written back to it.
				oldDoc.Load(Config.GetFile(Config.Dir.Skin, Program.skinName, "template.xml"));
				XmlNode rootNode = oldDoc.DocumentElement.SelectSingleNode("lmh");
				XmlNode skeletonNode = rootNode.SelectSingleNode("Main/skeleton/window");
				XmlNode importNode = newDoc.ImportNode(skeletonNode, true);
				newDoc.AppendChild(importNode);
				
				XmlNode newSkeletonNode = newDoc.DocumentElement.SelectSingleNode("controls/control");
				// Each child of values names a section under lmh/Main, and its hyperlinks
				// attribute lists, comma separated, the links whose buttons should show that
				// section.
				foreach(XmlNode node2 in rootNode.SelectSingleNode("values").ChildNodes) {
					List<BHomeMenuItem> newValues = new List<BHomeMenuItem>();
					XmlAttribute hyperLinkVar = node2.Attributes["hyperlinks"];
					if(hyperLinkVar != null) {
						string[] hyperLinks = hyperLinkVar.InnerText.Split(',');
						if(hyperLinks != null) {
							foreach (string hyper in hyperLinks) {
								// FindNodeByHyperLink returns the first node in depth-first order
								// that carries the link, so only that node's visibility counts.
								TreeNode linkNode = FindNodeByHyperLink(hyper);
								BHomeMenuItem linkItem = null;
								if(linkNode != null) linkItem = (BHomeMenuItem) linkNode.Tag;
								if(linkItem != null && linkItem.Visible) newValues.Add(linkItem);
							}
						}
					}
					XmlNode origNode = rootNode.SelectSingleNode("Main/" + node2.Name);
					if(origNode != null) {
						foreach (XmlNode node3 in origNode.ChildNodes) {
							XmlNode visibleNode = node3.SelectSingleNode("visible");
							// Zero matches hide the control, one match appends a single focus
							// test, and more append an OR list in brackets. With buttons 350100
							// and 350320, a visible text v becomes v+[control.hasfocus(350100) |
							// control.hasfocus(350320)].
							if(newValues.Count == 0) {
								visibleNode.InnerText = "no";
							} else if(newValues.Count == 1) {
								visibleNode.InnerText += "+control.hasfocus(" + newValues[0].ID + ")";
							} else {
								visibleNode.InnerText += "+[";
								for(int i = 0; i < newValues.Count; i++) {
									if(i == 0) {
										visibleNode.InnerText += "control.hasfocus(" + newValues[i].ID + ")";
									} else {
										visibleNode.InnerText += " | control.hasfocus(" + newValues[i].ID + ")";
									}
								}
								visibleNode.InnerText += "]";
							}
							XmlNode importNode2 = newDoc.ImportNode(node3, true);
							newSkeletonNode.AppendChild(importNode2);
						}
					}
				}
				newDoc.Save(orderFile);
				
				// UpdateXMLNodes must precede CreateXMLButtonNodes because of writtenItems.
				// UpdateWeatherGuide runs last so weatherItem holds the ID SetWeatherID recorded
				// during this save.
				UpdateGuideNodes(doc);
				UpdateXMLNodes(doc);
				CreateXMLButtonNodes(doc);
				UpdateWeatherGuide(doc);
				// BasicHome.xml is written only after all four passes succeed; if one throws, the
				// file stays as Save copied it, although the RecentlyAdded file may already be
				// written.
				doc.Save(xmlFile);
				result = true;
			}
			catch(Exception ex) {
				// Any failure, including a missing template.xml or a template node that isn't
				// found, is shown and returns false, so Save keeps the dialog open.
				MessageBox.Show("Could not save layout.\nError message: " + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Sets the two weather guide controls among the children of controls. 1234564 is tied to
		/// focus on a weather button whose OnLeft is actionID, which InitializeNavigationIDs gives
		/// top-level items. 1234563 is tied to focus on a weather button with any other OnLeft.
		/// Each becomes no when its case doesn't hold or weatherItem has no ID.
		/// </summary>
		private void UpdateWeatherGuide(XmlDocument doc)
		{
			XmlElement element = doc.DocumentElement;
			XmlNode controlsNode = element.SelectSingleNode("controls");
			
			foreach(XmlNode node in controlsNode.ChildNodes) {
				XmlNode idNode = node.SelectSingleNode("id");
				
				if(idNode != null) {
					if(idNode.InnerText == "1234564") { // visible when weatherbutton has focus
						
						XmlNode visibleNode = node.SelectSingleNode("visible");
						if(!String.IsNullOrEmpty(weatherItem.ID) && weatherItem.OnLeft == actionID) {
							visibleNode.InnerText = String.Format("control.hasfocus({0})", weatherItem.ID);
						}else {
							visibleNode.InnerText = @"no";
						}
					}
					if(idNode.InnerText == "1234563") { // visible when weatherbutton has no focus
						
						XmlNode visibleNode = node.SelectSingleNode("visible");
						if(!String.IsNullOrEmpty(weatherItem.ID) && weatherItem.OnLeft != actionID) {
							visibleNode.InnerText = String.Format("control.hasfocus({0})", weatherItem.ID);
						}else {
							visibleNode.InnerText = @"no";
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Rewrites the visible conditions of the guide controls from the current tree. The two
		/// weather controls are set as in UpdateWeatherGuide, which sets them again at the end of
		/// the save.
		/// </summary>
		private void UpdateGuideNodes(XmlDocument doc)
		{
			XmlElement element = doc.DocumentElement;
			XmlNode controlsNode = element.SelectSingleNode("controls");
			
			foreach(XmlNode node in controlsNode.ChildNodes) {
				XmlNode idNode = node.SelectSingleNode("id");
				
				if(idNode != null) {
				if(idNode.InnerText == "1234564") { // visible when weatherbutton has focus
					
					XmlNode visibleNode = node.SelectSingleNode("visible");
					if(!String.IsNullOrEmpty(weatherItem.ID) && weatherItem.OnLeft == actionID) {
						visibleNode.InnerText = String.Format("control.hasfocus({0})", weatherItem.ID);
					}else {
						visibleNode.InnerText = @"no";
					}
				}
				if(idNode.InnerText == "1234563") { // visible when weatherbutton has no focus
					
					XmlNode visibleNode = node.SelectSingleNode("visible");
					if(!String.IsNullOrEmpty(weatherItem.ID) && weatherItem.OnLeft != actionID) {
						visibleNode.InnerText = String.Format("control.hasfocus({0})", weatherItem.ID);
					}else {
						visibleNode.InnerText = @"no";
					}
				}
				if(idNode.InnerText == "1234561") { // visible when not on weatherbutton
					
					// Lists every top-level item with at least one visible child, as
					// control.hasfocus(350100)|control.hasfocus(350300), or stays no when there is
					// none; whether the top-level item itself is visible isn't checked.
					string visibleString = "no";
					bool first = true;
					foreach(TreeNode child in treeView1.Nodes) {
						if((child.Nodes.Count > 0) && !IsEmptyNode(child)){
							
							BHomeMenuItem item = child.Tag as BHomeMenuItem;
							if(first) {
								first = false;
								visibleString = String.Format("control.hasfocus({0})", item.ID);
							} else {
								visibleString += String.Format("|control.hasfocus({0})", item.ID);
							}
						}
					}
					
					XmlNode visibleNode = node.SelectSingleNode("visible");
					visibleNode.InnerText = visibleString;
				}
				if(idNode.InnerText == "1234562") { // visible when on mainmenu
					
					// Starts from a test that 1111 lacks focus, then appends, through
					// UpdateGuideVisibleString, one bracketed OR list of every lower-level item
					// that has a visible child:
					// !control.hasfocus(1111)+[control.hasfocus(350110)|control.hasfocus(350320)].
					// If nothing was appended, the control gets no.
					String visibleString = "!control.hasfocus(1111)";
					String startString = visibleString;
					bool first = true;
					foreach(TreeNode child in treeView1.Nodes) {
						foreach(TreeNode child_node in child.Nodes) {
								visibleString += UpdateGuideVisibleString(child_node, ref first);
						}
					}
					// The closing bracket matches the +[ that UpdateGuideVisibleString wrote for
					// the first item.
					if(visibleString != startString) {
						visibleString += @"]";
					} else {
						visibleString = "no";
					}
					
					XmlNode visibleNode = node.SelectSingleNode("visible");
					visibleNode.InnerText = visibleString;
				}
				}
			}
		}
		
		/// <summary>
		/// Returns the focus tests for node and its descendants that have a visible child. The
		/// shared first flag makes only the first item in the whole walk open the list with +[, and
		/// later ones add |. Leaves and nodes without a visible child return an empty string and
		/// aren't descended into.
		/// </summary>
		private string UpdateGuideVisibleString(TreeNode node, ref bool first)
		{
			string result = "";
			
			if(node.Nodes.Count == 0 || IsEmptyNode(node)) {
				return String.Empty;
			}
			
			BHomeMenuItem item = node.Tag as BHomeMenuItem;
			if(first) {
				first = false;
				result = String.Format("+[control.hasfocus({0})", item.ID);
			} else {
				result += String.Format("|control.hasfocus({0})", item.ID);
			}
			
			foreach(TreeNode child in node.Nodes) {
						result += UpdateGuideVisibleString(child, ref first);
			}
			return result;
		}
		
		/// <summary>
		/// Updates every existing main-menu button from its tree item. It deletes buttons with no
		/// matching node, a hidden item, or an ID already handled earlier in this save, so each
		/// item keeps at most one button. It also updates or removes each item's backdrop and,
		/// through UpdateMainBackdropNode, the home backdrop.
		/// </summary>
		private void UpdateXMLNodes(XmlDocument doc)
		{
			List<XmlNode> nodesToRemove = new List<XmlNode>();
			// Cleared first, so items written by an earlier save don't hold back
			// CreateXMLButtonNodes this time.
			writtenItems.Clear();
			
			//root element
			XmlElement element = doc.DocumentElement;
			if(element != null) {
				XmlNode controlsNode = element.SelectSingleNode("controls");
				if(controlsNode != null) {
					UpdateMainBackdropNode(controlsNode);
					
					bool found = false;
					XmlNode actionGroupNode = null;
					
					foreach(XmlNode node in controlsNode.ChildNodes) {
						if(found) {
							actionGroupNode = node;
							if((actionGroupNode.Value == null) || (!String.IsNullOrEmpty(actionGroupNode.Value.Trim()))) break;
						}
						if(node is XmlComment) {
							if(node.Value.Trim() == "MAIN MENU BUTTONS") {
								found = true;
							}
						}
					}
					if(actionGroupNode != null) {
						foreach(XmlNode child in actionGroupNode.ChildNodes) {
							XmlNode actionElement = null;
							XmlNode typeNode = child.SelectSingleNode("type");

							if(typeNode != null && typeNode.InnerText == "group") actionElement = child;
							if(actionElement != null) {
								// Buttons are collected and removed only after the loop, because
								// removing children while enumerating ChildNodes would disturb the
								// enumeration.
								nodesToRemove.Clear();

								foreach(XmlNode n in actionElement.ChildNodes) {
									XmlNode typeNode1 = n.SelectSingleNode("type");
									
									if(typeNode1 != null && typeNode1.InnerText == "button") {
										XmlNode xNode = n.SelectSingleNode("id");
										
										if(xNode != null && !String.IsNullOrEmpty(xNode.InnerText)) {
											TreeNode nNode = FindNodeById(xNode.InnerText);
											BHomeMenuItem itemData = null;
											if(nNode != null) itemData = nNode.Tag as BHomeMenuItem;
											if(itemData == null || !itemData.Visible || writtenItems.Contains(itemData)) {
												nodesToRemove.Add(n);
												continue;
											}
											// The item is marked as already written.
											// CreateXMLButtonNodes appends only visible items not
											// marked, so this method must run first or existing
											// buttons would be added again.
											writtenItems.Add(itemData);
											
											xNode = n.SelectSingleNode("label");
											// An empty item label leaves the button's label text
											// unchanged.
											if(xNode != null && !String.IsNullOrEmpty(itemData.Label)) xNode.InnerText = itemData.Label;
											// labelNode is the anchor for a new hyperlink; if the
											// button has no label element it is null, and
											// InsertAfter then puts the hyperlink first.
											XmlNode labelNode = xNode;
											
											xNode = n.SelectSingleNode("hyperlink");
											if(xNode == null && itemData.HasHyperLink) {
												XmlElement hlElement = doc.CreateElement("hyperlink");
												hlElement.InnerText = itemData.HyperLink;
												n.InsertAfter(hlElement, labelNode);
											}
											// The existing hyperlink element is removed for
											// menu-only items and updated for link items; an
											// element created just above is left alone, because
											// xNode is still null in that case.
											if(xNode != null && !itemData.HasHyperLink) n.RemoveChild(xNode);
											if(xNode != null && itemData.HasHyperLink) xNode.InnerText = itemData.HyperLink;
																					
											// Recording the weather button here feeds the weather
											// define and UpdateWeatherGuide.
											if(itemData.HasHyperLink && itemData.HyperLink == weatherItem.HyperLink) {
												SetWeatherID(element, itemData);
											}
											
											// Link items take the template's TextColor and
											// menu-only items its MenuTextColor, with 80 in front
											// for the unfocused colour and ff for the focused one.
											xNode = n.SelectSingleNode("textcolorNoFocus");
											if(xNode != null) {
												if(itemData.HasHyperLink){
													xNode.InnerText = "80"+tDoc.TextColor;
												}else{
													xNode.InnerText = "80"+tDoc.MenuTextColor;
												}
											}
											xNode = n.SelectSingleNode("textcolor");
											if(xNode != null) {
												if(itemData.HasHyperLink){
													xNode.InnerText = "ff"+tDoc.TextColor;
												}else{
													xNode.InnerText = "ff"+tDoc.MenuTextColor;
												}
											}

											// Each remaining field is overwritten only when the
											// item holds a value, so an empty value keeps the text
											// already in the file.
											xNode = n.SelectSingleNode("hover/@overlay");
											if(xNode != null && !String.IsNullOrEmpty(itemData.HoverImage)) xNode.InnerText = itemData.HoverImage;
											
											xNode = n.SelectSingleNode("onup");
											if(xNode != null && !String.IsNullOrEmpty(itemData.OnUp)) xNode.InnerText = itemData.OnUp;
											
											xNode = n.SelectSingleNode("ondown");
											if(xNode != null && !String.IsNullOrEmpty(itemData.OnDown)) xNode.InnerText = itemData.OnDown;
											
											xNode = n.SelectSingleNode("onleft");
											if(xNode != null && !String.IsNullOrEmpty(itemData.OnLeft)) xNode.InnerText = itemData.OnLeft;
											
											xNode = n.SelectSingleNode("onright");
											if(xNode != null && !String.IsNullOrEmpty(itemData.OnRight)) xNode.InnerText = itemData.OnRight;
											
											
											//Backdrop Info
											XmlNode backdropNode = FindXMLBackDropNode(doc, itemData.ID);
											// With the same type and a value, the backdrop is
											// updated in place, and for FanArt so is its fanart2
											// companion. With a different type, it is removed with
											// any fanart2 companion, so that CreateXMLButtonNode
											// can build a fresh one. The same type with no value
											// is left unchanged.
											if(backdropNode != null) {
												if(BackDrop.GetBackDropType(backdropNode) == itemData.BackDropType && !String.IsNullOrEmpty(itemData.BackDropValue)) {
													BackDrop.SetValue(backdropNode, itemData.BackDropType, itemData.BackDropValue);
													if(itemData.BackDropType == BackDrop.BackDropType.FanArt) {
														XmlNode fNode = FindXMLBackDropNode2(doc, itemData.ID);
														if(fNode != null) BackDrop.SetValue(fNode, itemData.BackDropType, itemData.BackDropValue);
													}
												} else if(BackDrop.GetBackDropType(backdropNode) != itemData.BackDropType){
													if(BackDrop.GetBackDropType(backdropNode) == BackDrop.BackDropType.FanArt) {
														XmlNode fNode = FindXMLBackDropNode2(doc, itemData.ID);
														if(fNode != null) controlsNode.RemoveChild(fNode);
													}
													controlsNode.RemoveChild(backdropNode);
												}
											}
										}
									}
								}
								foreach(XmlNode n in nodesToRemove) {
									actionElement.RemoveChild(n);
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Adds buttons for visible items that UpdateXMLNodes didn't find in the file. Top-level
		/// buttons go into the first group of the container and the rest through
		/// CreateXMLButtonNode; the home backdrop is added last if the file has none.
		/// </summary>
		private void CreateXMLButtonNodes(XmlDocument doc)
		{
			//root element
			XmlElement element = doc.DocumentElement;
			if(element != null) {
				XmlNode controlsNode = element.SelectSingleNode("controls");
				if(controlsNode != null) {
					bool found = false;
					XmlNode actionGroupNode = null;
					
					foreach(XmlNode node in controlsNode.ChildNodes) {
						if(found) {				
							actionGroupNode = node;
							if((actionGroupNode.Value == null) || (!String.IsNullOrEmpty(actionGroupNode.Value.Trim()))) break;
						}
						if(node is XmlComment) {
							if(node.Value.Trim() == "MAIN MENU BUTTONS") {
								found = true;
							}
						}
					}
					
					if(actionGroupNode != null) {
						foreach(XmlNode child in actionGroupNode.ChildNodes) {
							XmlNode actionElement = null;
							XmlNode typeNode = child.SelectSingleNode("type");
							
							if(typeNode != null && typeNode.InnerText == "group") actionElement = child;
							if(actionElement != null) {
								
								//Create First Lvl of nodes.
								for(int i = 0; i < treeView1.Nodes.Count; i++) {
									BHomeMenuItem menuItem = treeView1.Nodes[i].Tag as BHomeMenuItem;
									if(menuItem.Visible && !writtenItems.Contains(menuItem)) {
										
										XmlNode buttonNode = PopulateButtonXML(doc, i, menuItem);
										actionElement.AppendChild(buttonNode);
									}
								}
								// Only the first group under the container receives top-level
								// buttons.
								break;
							}
						}
						
						//Create rest of nodes.
						foreach(TreeNode node in treeView1.Nodes) {
							CreateXMLButtonNode(node, actionGroupNode);
						}
					}
					// Runs even when no button container was found.
					CreateMainBackdropNode(doc);
				}
			}
		}
		
		/// <summary>
		/// For a node with children, makes sure the file has its group and header, adds its
		/// backdrop if it has one and the file doesn't, appends buttons for its unwritten visible
		/// children to the group, and then recurses. Every node with children gets a group and a
		/// header, whether or not any child is visible.
		/// </summary>
		private void CreateXMLButtonNode(TreeNode node, XmlNode actionGroupNode)
		{
			if(node.Nodes.Count == 0) {
				return;
			}
			
			BHomeMenuItem menuItem = node.Tag as BHomeMenuItem;
			XmlDocument doc = actionGroupNode.OwnerDocument;
			XmlNode groupNode = FindXMLGroupNode(actionGroupNode, menuItem.ID);
			if(groupNode == null) {
				groupNode = CreateXMLGroupNode(node, doc);
				actionGroupNode.AppendChild(groupNode);
			}
			XmlNode headerNode = FindXMLHeaderNode(actionGroupNode, menuItem.ID);
			if(headerNode != null) {
				XmlNode itemNode2 = headerNode.SelectSingleNode("label");
				// An existing header only gets its label refreshed; its visible condition is kept.
				if(itemNode2 != null && !String.IsNullOrEmpty(menuItem.Label)) itemNode2.InnerText = menuItem.Label;
			} else {
				 headerNode = CreateXMLHeaderNode(node, doc);
				actionGroupNode.AppendChild(headerNode);
			}
			XmlNode backDropNode = FindXMLBackDropNode(doc, menuItem.ID);
			if(backDropNode == null) {
				backDropNode = CreateXMLBackDropNode(node, doc);
				if(backDropNode != null) {
					XmlNode controlsNode = actionGroupNode.ParentNode;
					// New backdrops go before the Weather Backdrop comment, or before the first
					// child of controls when that comment is missing.
					XmlNode afterNode = controlsNode.FirstChild;
					foreach(XmlNode guideNode in controlsNode.ChildNodes) {
						if(guideNode is XmlComment) {
							if(guideNode.Value.Trim() == "Weather Backdrop") {
								afterNode = guideNode;
								break;
							}
						}
					}
					if(menuItem.BackDropType != BackDrop.BackDropType.FanArt) {
						controlsNode.InsertBefore(backDropNode, afterNode);
					}else {
						// A FanArt template holds several controls; each child is cloned and
						// inserted on its own, and the wrapper itself is not added.
						foreach(XmlNode fNode in backDropNode.ChildNodes) {
							XmlNode tempNode = fNode.Clone();
							controlsNode.InsertBefore(tempNode, afterNode);
						}
					}
				}
			}

			//Create First Lvl of nodes.
			for(int i = 0; i < node.Nodes.Count; i++) {
				// Child buttons are positioned by their slot index within their menu.
				BHomeMenuItem mn = node.Nodes[i].Tag as BHomeMenuItem;
				if(mn.Visible && !writtenItems.Contains(mn)) {
					
					XmlNode buttonNode = PopulateButtonXML(doc, i, mn);
					groupNode.AppendChild(buttonNode);
				}
			}
			
			//Create rest of nodes.
			foreach(TreeNode child in node.Nodes) {
				CreateXMLButtonNode(child, actionGroupNode);
			}
		}
		
		/// <summary>
		/// Builds a button from the template's ButtonNode for the item in slot i. posY is tDoc.yPos
		/// plus i times tDoc.PosIncrement, so with yPos 100 and an increment of 40 the fourth slot,
		/// i 3, sits at 220. The other fields follow the same rules as in UpdateXMLNodes, and a
		/// weather item records its ID through SetWeatherID.
		/// </summary>
		private XmlNode PopulateButtonXML(XmlDocument doc, int i, BHomeMenuItem item)
		{
			//Populate it with data.
			XmlNode buttonNode = doc.ImportNode(tDoc.ButtonNode, true);
			
			XmlNode xNode = buttonNode.SelectSingleNode("description");
			if(xNode != null && !String.IsNullOrEmpty(item.ID)) {
				xNode.InnerText += " " + item.ID;
			}
			xNode = buttonNode.SelectSingleNode("id");
			if(xNode != null && !String.IsNullOrEmpty(item.ID)) xNode.InnerText = item.ID;
			xNode = buttonNode.SelectSingleNode("posY");
			if(xNode != null) {
				int posy = tDoc.yPos + (i * tDoc.PosIncrement);
				xNode.InnerText = posy.ToString();
			}
			xNode = buttonNode.SelectSingleNode("label");
			if(xNode != null && !String.IsNullOrEmpty(item.Label)) xNode.InnerText = item.Label;
			XmlNode labelNode = xNode;
			xNode = buttonNode.SelectSingleNode("hyperlink");
			if(xNode == null && item.HasHyperLink) {
				XmlElement hlElement = doc.CreateElement("hyperlink");
				hlElement.InnerText = item.HyperLink;
				buttonNode.InsertAfter(hlElement, labelNode);
			}
			if(xNode != null && !item.HasHyperLink) buttonNode.RemoveChild(xNode);
			if(xNode != null && item.HasHyperLink) xNode.InnerText = item.HyperLink;
			if(item.HasHyperLink && item.HyperLink == weatherItem.HyperLink) {
				XmlElement element = doc.DocumentElement;
				SetWeatherID(element, item);
			}
			
			xNode = buttonNode.SelectSingleNode("textcolorNoFocus");
			if(xNode != null) {
				if(item.HasHyperLink){
					xNode.InnerText = "80"+tDoc.TextColor;
				}else{
					xNode.InnerText = "80"+tDoc.MenuTextColor;
				}
			}
			xNode = buttonNode.SelectSingleNode("textcolor");
			if(xNode != null) {
				if(item.HasHyperLink){
					xNode.InnerText = "ff"+tDoc.TextColor;
				}else{
					xNode.InnerText = "ff"+tDoc.MenuTextColor;
				}
			}
			xNode = buttonNode.SelectSingleNode("hover/@overlay");
			if(xNode != null && !String.IsNullOrEmpty(item.HoverImage)) xNode.InnerText = item.HoverImage;
			xNode = buttonNode.SelectSingleNode("onup");
			if(xNode != null && !String.IsNullOrEmpty(item.OnUp)) xNode.InnerText = item.OnUp;
			xNode = buttonNode.SelectSingleNode("ondown");
			if(xNode != null && !String.IsNullOrEmpty(item.OnDown)) xNode.InnerText = item.OnDown;
			xNode = buttonNode.SelectSingleNode("onleft");
			if(xNode != null && !String.IsNullOrEmpty(item.OnLeft)) xNode.InnerText = item.OnLeft;
			xNode = buttonNode.SelectSingleNode("onright");
			if(xNode != null && !String.IsNullOrEmpty(item.OnRight)) xNode.InnerText = item.OnRight;

			return buttonNode;
		}
		
		/// <summary>
		/// Imports the template group and appends a space and the ID to its description, which
		/// FindXMLGroupNode later matches. It then appends to the visible text a focus test for
		/// every child, visible or not, such as Control.hasfocus(350110)|Control.hasfocus(350120)
		/// and so on up to 350170.
		/// </summary>
		private XmlNode CreateXMLGroupNode(TreeNode node, XmlDocument doc)
		{
			BHomeMenuItem menuItem = node.Tag as BHomeMenuItem;
			XmlNode groupNode = doc.ImportNode(tDoc.GroupNode, true);
			
			XmlNode xNode = groupNode.SelectSingleNode("description");
			xNode.InnerText += " " + menuItem.ID;

			string controlProp = "Control.hasfocus";
			XmlNode vNode = groupNode.SelectSingleNode("visible");
			for(int i = 0; i < node.Nodes.Count; i++) {
				if (i == 0)
					vNode.InnerText += controlProp + '(' + ((BHomeMenuItem)node.Nodes[i].Tag).ID + ')';
				else
					vNode.InnerText += "|" + controlProp + '(' + ((BHomeMenuItem)node.Nodes[i].Tag).ID + ')';
				
			}
			
			return groupNode;
		}

		/// <summary>
		/// Builds the header the same way as CreateXMLGroupNode, and also sets its label to the
		/// item's label.
		/// </summary>
		private XmlNode CreateXMLHeaderNode(TreeNode node, XmlDocument doc)
		{
			BHomeMenuItem menuItem = node.Tag as BHomeMenuItem;
			XmlNode headerNode = doc.ImportNode(tDoc.HeaderNode, true);
			
			XmlNode xNode = headerNode.SelectSingleNode("description");
			xNode.InnerText += " " + menuItem.ID;
			xNode = headerNode.SelectSingleNode("label");
			xNode.InnerText = menuItem.Label;

			string controlProp = "Control.hasfocus";
			XmlNode vNode = headerNode.SelectSingleNode("visible");
			for(int i = 0; i < node.Nodes.Count; i++) {
				if (i == 0)
					vNode.InnerText += controlProp + '(' + ((BHomeMenuItem)node.Nodes[i].Tag).ID + ')';
				else
					vNode.InnerText += "|" + controlProp + '(' + ((BHomeMenuItem)node.Nodes[i].Tag).ID + ')';
				
			}

			return headerNode;
		}
		
		/// <summary>
		/// Compares each group's description, with its first six characters removed, to strID;
		/// every group child needs a description of at least six characters, or Remove throws.
		/// </summary>
		private XmlNode FindXMLGroupNode(XmlNode actionGroupNode, String strID)
		{
			foreach(XmlNode node in actionGroupNode.ChildNodes) {
				XmlNode actionElement = null;
				string strPrefix = "group ";
				XmlNode typeNode = node.SelectSingleNode("type");
				
				if(typeNode != null && typeNode.InnerText == "group") actionElement = node;
				if(actionElement != null) {
					XmlNode descrElement = actionElement.SelectSingleNode("description");
					string descr = descrElement.InnerText;
					descr = descr.Remove(0, strPrefix.Length);
					
					if(descr == strID) {
						return actionElement;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Builds a backdrop for node's item from the template that matches its type, or returns
		/// null when the item has no value or its type has no case here. Its visible text is tied
		/// to focus on each child of node. Its description gets the ID appended with no space,
		/// which is what FindXMLBackDropNode compares after stripping a prefix.
		/// </summary>
		private XmlNode CreateXMLBackDropNode(TreeNode node, XmlDocument doc)
		{
			BHomeMenuItem menuItem = node.Tag as BHomeMenuItem;
			XmlNode backdropNode = null;
			
			if(String.IsNullOrEmpty(menuItem.BackDropValue)) return null;
			
			XmlNode xNode;
			switch(menuItem.BackDropType) {
				case BackDrop.BackDropType.Normal:
					backdropNode = doc.ImportNode(tDoc.MultiImageNode, true);
					
					xNode = backdropNode.SelectSingleNode("imagepath");
					xNode.InnerText = menuItem.BackDropValue;
					break;
					
				case BackDrop.BackDropType.Simple:
					backdropNode = doc.ImportNode(tDoc.SingleImageNode, true);
					
					xNode = backdropNode.SelectSingleNode("texture");
					xNode.InnerText = menuItem.BackDropValue;
					break;
					
				case BackDrop.BackDropType.FanArt:
					backdropNode = doc.ImportNode(tDoc.FanartNode, true);
					
					// Each non-whitespace child of the FanArt template is filled separately: its
					// visible list is closed with ], and #VALUE in its texture is replaced by the
					// value.
					foreach(XmlNode node2 in backdropNode.ChildNodes) {
						if(node2.NodeType != XmlNodeType.Whitespace) {
							xNode = node2.SelectSingleNode("description");
							xNode.InnerText += menuItem.ID;

							string controlProp = "Control.hasfocus";
							XmlNode vNode = node2.SelectSingleNode("visible");
							for(int i = 0; i < node.Nodes.Count; i++) {
								if (i == 0)
									vNode.InnerText += controlProp + '(' + ((BHomeMenuItem)node.Nodes[i].Tag).ID + ')';
								else
									vNode.InnerText += "|" + controlProp + '(' + ((BHomeMenuItem)node.Nodes[i].Tag).ID + ')';
							}
							vNode.InnerText += ']';
							
							xNode = node2.SelectSingleNode("texture");
							xNode.InnerText = xNode.InnerText.Replace("#VALUE", menuItem.BackDropValue);
						}
					}
					break;
			}
			if(backdropNode != null && menuItem.BackDropType != BackDrop.BackDropType.FanArt) {
				xNode = backdropNode.SelectSingleNode("description");
				xNode.InnerText += menuItem.ID;

				string controlProp = "Control.hasfocus";
				XmlNode vNode = backdropNode.SelectSingleNode("visible");
				for(int i = 0; i < node.Nodes.Count; i++) {
					if (i == 0)
						vNode.InnerText += controlProp + '(' + ((BHomeMenuItem)node.Nodes[i].Tag).ID + ')';
					else
						vNode.InnerText += "|" + controlProp + '(' + ((BHomeMenuItem)node.Nodes[i].Tag).ID + ')';
					
				}
			}
			return backdropNode;
		}
		
		/// <summary>
		/// Searches only the children of controls. It lowercases each description, strips one of
		/// the prefixes from BackDrop.GetPrefixes and compares the rest to strID, returning the
		/// first match.
		/// </summary>
		private XmlNode FindXMLBackDropNode(XmlDocument doc, String strID)
		{
			XmlElement element = doc.DocumentElement;
			if(element != null) {
				XmlNode controlsNode = element.SelectSingleNode("controls");
				if(controlsNode != null) {
					foreach(XmlNode node in controlsNode.ChildNodes) {
						XmlNode descrElement = node.SelectSingleNode("description");
						if(descrElement != null && !String.IsNullOrEmpty(descrElement.InnerText)) {
							string descr = descrElement.InnerText.ToLower();
							foreach(string strPrefix in BackDrop.GetPrefixes()) {
								if(descr.StartsWith(strPrefix)) {
									descr = descr.Remove(0, strPrefix.Length);
									if(descr == strID) {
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
		/// Finds the second FanArt control of an ID, the one whose description starts with fanart2.
		/// </summary>
		private XmlNode FindXMLBackDropNode2(XmlDocument doc, String strID)
		{
			XmlElement element = doc.DocumentElement;
			if(element != null) {
				XmlNode controlsNode = element.SelectSingleNode("controls");
				if(controlsNode != null) {
					foreach(XmlNode node in controlsNode.ChildNodes) {
						XmlNode descrElement = node.SelectSingleNode("description");
						if(descrElement != null && !String.IsNullOrEmpty(descrElement.InnerText)) {
							string descr = descrElement.InnerText.ToLower();
							string strPrefix = "fanart2";
							if(descr.StartsWith(strPrefix)) {
								descr = descr.Remove(0, strPrefix.Length);
								if(descr == strID) {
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
		/// Applies to the home backdrop in rootItem the same update-or-remove rule that
		/// UpdateXMLNodes uses for item backdrops.
		/// </summary>
		private void UpdateMainBackdropNode(XmlNode controlsNode)
		{
			XmlDocument doc = controlsNode.OwnerDocument;
			BHomeMenuItem itemData = rootItem;
			XmlNode backdropNode = FindXMLBackDropNode(doc, itemData.ID);
			if(backdropNode != null) {
				if(BackDrop.GetBackDropType(backdropNode) == itemData.BackDropType && !String.IsNullOrEmpty(itemData.BackDropValue)) {
					BackDrop.SetValue(backdropNode, itemData.BackDropType, itemData.BackDropValue);
					if(itemData.BackDropType == BackDrop.BackDropType.FanArt) {
						XmlNode fNode = FindXMLBackDropNode2(doc, itemData.ID);
						if(fNode != null) BackDrop.SetValue(fNode, itemData.BackDropType, itemData.BackDropValue);
					}
				} else if(BackDrop.GetBackDropType(backdropNode) != itemData.BackDropType){
					if(BackDrop.GetBackDropType(backdropNode) == BackDrop.BackDropType.FanArt) {
						XmlNode fNode = FindXMLBackDropNode2(doc, itemData.ID);
						if(fNode != null) controlsNode.RemoveChild(fNode);
					}
					controlsNode.RemoveChild(backdropNode);
				}
			}
		}
		
		/// <summary>
		/// Loads the home backdrop into rootItem; with no node in the file its type becomes None
		/// and its value is left as it was.
		/// </summary>
		private void LoadMainBackdrop(XmlDocument doc)
		{
			XmlNode tmpNode = FindXMLBackDropNode(doc, rootItem.ID);
			if(tmpNode != null) {
				rootItem.BackDropType = BackDrop.GetBackDropType(tmpNode);
				rootItem.BackDropValue = BackDrop.GetValue(tmpNode, rootItem.BackDropType);
			} else {
				rootItem.BackDropType = BackDrop.BackDropType.None;
			}
		}
		
		/// <summary>
		/// Adds a home backdrop when the file has none and rootItem has a value. A throwaway node
		/// under rootItem gets clones of the top-level nodes plus seven nodes with IDs
		/// 35001..35007, so the visible list built by CreateXMLBackDropNode names all of them.
		/// </summary>
		private void CreateMainBackdropNode(XmlDocument doc)
		{
			TreeNode mainNode = new TreeNode();
			mainNode.Tag = rootItem;
			foreach(TreeNode child in treeView1.Nodes){
				// Clones are used because a TreeNode already in treeView1 can't be added to a
				// second collection.
				mainNode.Nodes.Add(child.Clone() as TreeNode);
			}
			for(int i = 1; i < 8; i++) {
				TreeNode child = new TreeNode();
				BHomeMenuItem childItem = new BHomeMenuItem();
				childItem.ID = @"3500" + i.ToString();
				child.Tag = childItem;
				mainNode.Nodes.Add(child);
			}

			XmlNode backdropNode = FindXMLBackDropNode(doc, rootItem.ID);
			if(backdropNode == null) {
				backdropNode = CreateXMLBackDropNode(mainNode, doc);
				if(backdropNode != null) {
					XmlElement element = doc.DocumentElement;
					XmlNode controlsNode = element.SelectSingleNode("controls");
					XmlNode afterNode = controlsNode.FirstChild;
					foreach(XmlNode guideNode in controlsNode.ChildNodes) {
						if(guideNode is XmlComment) {
							if(guideNode.Value.Trim() == "Weather Backdrop") {
								afterNode = guideNode;
								break;
							}
						}
					}
					if(rootItem.BackDropType != BackDrop.BackDropType.FanArt) {
						controlsNode.InsertBefore(backdropNode, afterNode);
					}else{
						foreach(XmlNode fNode in backdropNode.ChildNodes) {
							XmlNode tempNode = fNode.Clone();
							controlsNode.InsertBefore(tempNode, afterNode);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Matches label controls whose description, minus a leading Header if present, equals
		/// strID.
		/// </summary>
		private XmlNode FindXMLHeaderNode(XmlNode actionGroupNode, String strID)
		{
			foreach(XmlNode node in actionGroupNode.ChildNodes) {
				XmlNode actionElement = null;
				string strPrefix = "Header ";
				XmlNode typeNode = node.SelectSingleNode("type");
				
				if(typeNode != null && typeNode.InnerText == "label") actionElement = node;
				if(actionElement != null) {
					XmlNode descrElement = actionElement.SelectSingleNode("description");
					string descr = descrElement.InnerText;
					if(descr.StartsWith(strPrefix)) {
						descr = descr.Remove(0, strPrefix.Length);
					}
					if(descr == strID) {
						return actionElement;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Stores the weather button's ID and OnLeft for the guide conditions, and rewrites the
		/// first define under the root that starts with #weatherid: to point at that ID; a file
		/// without such a define is left as it is.
		/// </summary>
		private void SetWeatherID(XmlElement elem, BHomeMenuItem item)
		{
			weatherItem.ID = item.ID;
			weatherItem.OnLeft = item.OnLeft;
			XmlNodeList nList = elem.SelectNodes("define");
			foreach(XmlNode node in nList) {
				if (node.InnerText.StartsWith("#weatherid:")) {
					node.InnerText = "#weatherid:"+weatherItem.ID;
					break;
				}
			}
		}
		
		/// <summary>
		/// Searches depth first, starting at top slot 1, and returns the first node whose item ID
		/// equals strID, or null.
		/// </summary>
		private TreeNode FindNodeById(string strID)
		{
			foreach(TreeNode node in treeView1.Nodes) {
				TreeNode tmpNode = FindNodeById(node, strID);
				if(tmpNode != null) {
					return tmpNode;
				}
			}
			return null;
		}
		
		private TreeNode FindNodeById(TreeNode node, String strID)
		{
			BHomeMenuItem menuItem = node.Tag as BHomeMenuItem;
			if(menuItem.ID == strID) {
				return node;
			}

			foreach(TreeNode childs in node.Nodes) {
				TreeNode tmpNode = FindNodeById(childs, strID);
				if(tmpNode != null) {
					return tmpNode;
				}
			}
			return null;
		}

		/// <summary>
		/// Same search by HyperLink instead of ID; hidden items are matched as well.
		/// </summary>
		private TreeNode FindNodeByHyperLink(string strID)
		{
			foreach(TreeNode node in treeView1.Nodes) {
				TreeNode tmpNode = FindNodeByHyperLink(node, strID);
				if(tmpNode != null) {
					return tmpNode;
				}
			}
			return null;
		}
		
		private TreeNode FindNodeByHyperLink(TreeNode node, String strID)
		{
			BHomeMenuItem menuItem = node.Tag as BHomeMenuItem;
			if(menuItem.HyperLink == strID) {
				return node;
			}

			foreach(TreeNode childs in node.Nodes) {
				TreeNode tmpNode = FindNodeByHyperLink(childs, strID);
				if(tmpNode != null) {
					return tmpNode;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Redirects the selection before editing. An empty slot four in the same menu is selected
		/// first, and inside a hidden parent the parent is selected instead. So an empty menu is
		/// filled from slot four, and a submenu can't get items before its parent has one.
		/// Selecting a node runs UpdateDisplay, which moves currentNode and currentItem.
		/// </summary>
		private void EditItem()
		{
			editButton.Enabled = false;
			Cursor = Cursors.WaitCursor;
			
			TreeNode defaultNode;
			if(currentNode.Parent != null) {
				defaultNode = currentNode.Parent.Nodes[defaultID - 1];
			} else {
				defaultNode = treeView1.Nodes[defaultID - 1];
			}
			
			BHomeMenuItem tmpItem = defaultNode.Tag as BHomeMenuItem;
			if(!tmpItem.Visible) {
				treeView1.SelectedNode = defaultNode;
			}
			if(currentNode.Parent != null && !((BHomeMenuItem)currentNode.Parent.Tag).Visible) {
				treeView1.SelectedNode = currentNode.Parent;
				treeView1.SelectedNode.Collapse();
			}
			
			// The copy, with its backdrop set explicitly, lets a No answer below put the pre-edit
			// item back on the node.
			BHomeMenuItem saveItem = BHomeMenuItem.CopyOf(currentItem);
			saveItem.BackDropType = currentItem.BackDropType;
			saveItem.BackDropValue = currentItem.BackDropValue;
			BHomeItemEditorForm itemEditor = new BHomeItemEditorForm(currentItem, "all", ver, ref supportedItems);
			// Whether the item was a weather button before the edit decides below whether it needs
			// a submenu again.
			bool weatheritem = currentItem.HyperLink == weatherItem.HyperLink;

			if(itemEditor.ShowDialog(this) == DialogResult.OK) {
				// Turning a menu into a weather button drops its submenu: without visible children
				// this happens silently, otherwise only after confirmation.
				if((currentNode.Nodes.Count > 0) && (currentItem.HyperLink == weatherItem.HyperLink)) {
					if(IsEmptyNode(currentNode)) {
						currentItem.OnRight = weatherItem.OnRight;
						currentNode.Nodes.Clear();
					} else {
						if(MessageBox.Show("Setting this item to " + weatherItem.ToString() + " will remove all items and submenus from this menu.\nAre you sure you want to do this?",
							"Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
							currentNode.Tag = saveItem;
						} else {
							currentItem.OnRight = weatherItem.OnRight;
							currentNode.Nodes.Clear();
						}
					}
				}
				// A former weather button gets a fresh empty submenu with default navigation.
				if((weatheritem) && (currentItem.HyperLink != weatherItem.HyperLink)) {
					CreateEmptyNodes(currentNode);
				}
				UpdateItem();
			}
			editButton.Enabled = true;
			Cursor = Cursors.Arrow;
		}
		
		/// <summary>
		/// Refreshes the node's text, the buttons and preview, and the navigation of the node and
		/// its subtree.
		/// </summary>
		private void UpdateItem()
		{
			UpdateLabel(currentNode);
			UpdateDisplay();
			UpdateNavigationIDs(currentNode);
		}
		
		/// <summary>
		/// Visible link items use the tree's colour, visible menu-only items use menuColor, and
		/// hidden items show (Empty) in italics.
		/// </summary>
		private void UpdateLabel(TreeNode node)
		{
			BHomeMenuItem tmpItem = node.Tag as BHomeMenuItem;
			
			if(tmpItem.Visible) {
				node.NodeFont = new Font(treeView1.Font, FontStyle.Regular);
				node.Text = tmpItem.ToString();
				if(tmpItem.HasHyperLink) {
					node.ForeColor = treeView1.ForeColor;
				} else {
					node.ForeColor = menuColor;
				}
			} else {
				node.NodeFont = new Font(treeView1.Font, FontStyle.Italic);
				node.Text = "(Empty)";
				node.ForeColor = treeView1.ForeColor;
			}
		}
		
		/// <summary>
		/// A bare file name is looked up in mediaPath. The old image is disposed only after a new
		/// one is shown or when the preview is cleared; a missing or unreadable file leaves the
		/// current preview in place.
		/// </summary>
		private void UpdateHoverPreview(Image oldImage, string imgFile)
		{
			if(!String.IsNullOrEmpty(imgFile)) {
				string dir = Path.GetDirectoryName(imgFile);
				if(String.IsNullOrEmpty(dir)) {
					imgFile = Path.Combine(mediaPath, imgFile);
				}
				
				if(File.Exists(imgFile)) {
					try {
						hoverPictureBox.Image = Image.FromFile(imgFile);
						if(oldImage != null) oldImage.Dispose();
					}
					catch {}
				}
			} else {
				try {
					hoverPictureBox.Image = null;
				}
				catch {}
				finally {
					if(oldImage != null) oldImage.Dispose();
				}
			}
		}
		
		//Copies all the information of rNode into lNode except child nodes.
		private void SwapItems(TreeNode lNode, TreeNode rNode)
		{
			// cItem only holds rItem's fields while the two items trade them.
			BHomeMenuItem cItem = new BHomeMenuItem();
			BHomeMenuItem rItem = rNode.Tag as BHomeMenuItem;
			BHomeMenuItem lItem = lNode.Tag as BHomeMenuItem;

			cItem.HoverImage = rItem.HoverImage;
			cItem.HyperLink = rItem.HyperLink;
			cItem.Label = rItem.Label;
			cItem.Visible = rItem.Visible;
			cItem.BackDropType = rItem.BackDropType;
			cItem.BackDropValue = rItem.BackDropValue;
			
			rItem.HoverImage = lItem.HoverImage;
			rItem.HyperLink = lItem.HyperLink;
			rItem.Label = lItem.Label;
			rItem.Visible = lItem.Visible;
			rItem.BackDropType = lItem.BackDropType;
			rItem.BackDropValue = lItem.BackDropValue;
			
			lItem.HoverImage = cItem.HoverImage;
			lItem.HyperLink = cItem.HyperLink;
			lItem.Label = cItem.Label;
			lItem.Visible = cItem.Visible;
			lItem.BackDropType = cItem.BackDropType;
			lItem.BackDropValue = cItem.BackDropValue;
			
			// Only the six fields above trade places. Swapping the objects back leaves each node
			// showing its own label, link, image and backdrop, but holding the other slot's
			// object. So the ID and navigation targets stay with the slot. Example: moving an item
			// from slot 3 up to slot 2 keeps its label while its ID turns from 350300 into 350200.
			rNode.Tag = lItem;
			lNode.Tag = rItem;
			
			// A childless node, such as a weather item, gets temporary empty children so the
			// pairwise loop has partners on both sides. The other node's children then receive
			// IDs for this node's slot and go left to their own parent, and the temporaries are
			// removed afterwards.
			bool swapBackEmpty = false;
			if(rNode.Nodes.Count == 0) {
				swapBackEmpty = true;
				CreateEmptyNodes(rNode);
			}
			bool swapBackEmptyL = false;
			// Covers the opposite case, a childless lNode facing a node with a submenu.
			if(lNode.Nodes.Count < rNode.Nodes.Count) {
				swapBackEmptyL = true;
				CreateEmptyNodes(lNode);
			}
			// Pairs children by index; submenus are built with seven.
			for(int i = 0; i < lNode.Nodes.Count; i++) {
				SwapItems(lNode.Nodes[i], rNode.Nodes[i]);
			}
			if(swapBackEmpty) {
				rNode.Nodes.Clear();
				foreach(TreeNode child in lNode.Nodes) ((BHomeMenuItem)child.Tag).OnLeft = rItem.ID;
			}
			if(swapBackEmptyL) {
				lNode.Nodes.Clear();
				foreach(TreeNode child in rNode.Nodes) ((BHomeMenuItem)child.Tag).OnLeft = lItem.ID;
			}
		}
		
		//Updates the display of the window based on the selected tree node.
		private void UpdateDisplay()
		{
			// The previous image is captured before the selection is read, so that
			// UpdateHoverPreview can dispose it.
			Image oldImage = hoverPictureBox.Image;
			
			currentNode = treeView1.SelectedNode;
			currentItem = currentNode.Tag as BHomeMenuItem;
			string imgFile = null;
			if(currentItem.Visible) {
				imgFile = currentItem.HoverImage;
			}
			UpdateHoverPreview(oldImage, imgFile);
			
			// Moving is allowed only for a visible item that has a sibling on that side.
			if(currentNode.PrevNode == null || !currentItem.Visible) {
				upButton.Enabled = false;
			} else {
				upButton.Enabled = true;
			}
			if(currentNode.NextNode == null || !currentItem.Visible) {
				downButton.Enabled = false;
			} else {
				downButton.Enabled = true;
			}
			if(currentItem.Visible) {
				backdropButton.Enabled = true;
				removeButton.Enabled = true;
			} else {
				backdropButton.Enabled = false;
				removeButton.Enabled = false;
			}
			
			// Leaves and menus without a visible child can't get a backdrop, since a backdrop's
			// visibility is built from focus on its menu's children.
			if(IsEmptyNode(currentNode)) {
				backdropButton.Enabled = false;
			}
		}
		
		/// <summary>
		/// Hides the item and its whole subtree and clears their links; the other fields, such as
		/// labels, are kept. A weather item first gets an empty submenu back, which is why the
		/// check comes before the link is cleared.
		/// </summary>
		private void RemoveItem(TreeNode node)
		{
			BHomeMenuItem menuItem = node.Tag as BHomeMenuItem;
			menuItem.Visible = false;
			if(menuItem.HyperLink == weatherItem.HyperLink) {
				CreateEmptyNodes(node);
			}
			menuItem.HyperLink = String.Empty;
			UpdateLabel(node);
			
			foreach(TreeNode child in node.Nodes) {
				RemoveItem(child);
			}
			
			// UpdateNavigationIDs skips hidden nodes, so only visible neighbours are relinked,
			// each past this item to the next visible slot.
			UpdateNavigationIDs(node.PrevNode);
			UpdateNavigationIDs(node.NextNode);
		}
		
		//If node is null corrects the root menu, else corrects specified node.
		private void CorrectSingleNode(TreeNode node, bool interactive)
		{
			// Takes the first visible slot in order, then shifts the block between it and slot
			// four one step toward slot four until slot four is visible; the empty slot moves to
			// the outer end. With only slot 7 visible, three passes move it to 6, 5 and 4. With
			// slots 1 and 3 visible, one pass puts slot 3 into 4 and slot 1 into 2. Item order is
			// kept, and nothing moves when no slot is visible.
			TreeNode lNode, rNode;
			if(node == null) {
				foreach(byte nOrder in order) {
					if(((BHomeMenuItem) treeView1.Nodes[nOrder - 1].Tag).Visible) {
						
						// Each SwapNodes call passes the later sibling first, as SwapNodes
						// requires.
						if(nOrder > defaultID) {
							do {
								for(int i = defaultID; i < nOrder; i++) {
									lNode = treeView1.Nodes[i];
									rNode = treeView1.Nodes[i-1];
									SwapNodes(lNode, rNode);
								}
							} while(!((BHomeMenuItem)treeView1.Nodes[defaultID - 1].Tag).Visible);
						} else {
							do {
								for(int i = defaultID; i > nOrder; i--) {
									lNode = treeView1.Nodes[i-1];
									rNode = treeView1.Nodes[i-2];
									SwapNodes(lNode, rNode);
								}
							} while(!((BHomeMenuItem)treeView1.Nodes[defaultID - 1].Tag).Visible);
						}
						break;
					}
				}
				// Interactive callers get slot four selected, which runs UpdateDisplay.
				if(interactive) treeView1.SelectedNode = treeView1.Nodes[defaultID - 1];
			} else {
				foreach(byte nOrder in order) {
					if(((BHomeMenuItem)node.Nodes[nOrder - 1].Tag).Visible) {
						
						if(nOrder > defaultID) {
							do {
								for(int i = defaultID; i < nOrder; i++) {
									lNode = node.Nodes[i];
									rNode = node.Nodes[i-1];
									SwapNodes(lNode, rNode);
								}
							} while(!((BHomeMenuItem)node.Nodes[defaultID - 1].Tag).Visible);
						} else {
							do {
								for(int i = defaultID; i > nOrder; i--) {
									lNode = node.Nodes[i-1];
									rNode = node.Nodes[i-2];
									SwapNodes(lNode, rNode);
								}
							} while(!((BHomeMenuItem)node.Nodes[defaultID - 1].Tag).Visible);
						}
						break;
					}	
				}
				if(interactive) treeView1.SelectedNode = node.Nodes[defaultID - 1];
			}
		}
		
		//Goes up the tree correcting all sub menu items
		private void CorrectNodes(TreeNode node)
		{
			// Leaves and weather items are skipped; any other node is a seven-slot menu whose slot
			// four gets filled, and the recursion then continues through all its children, visible
			// or not.
			if(node.Nodes.Count == 0) return;
			
			BHomeMenuItem nodeData = node.Nodes[defaultID - 1].Tag as BHomeMenuItem;
			if(!nodeData.Visible) {
				CorrectSingleNode(node, false);
			}
			
			foreach(TreeNode child in node.Nodes) {
				CorrectNodes(child);
			}
		}
		
		/// <summary>
		/// Returns true when no direct child is visible; null tests the top level, and a leaf
		/// counts as empty.
		/// </summary>
		private bool IsEmptyNode(TreeNode node)
		{
			if(node == null) {
				foreach(TreeNode child in treeView1.Nodes) {
					if(((BHomeMenuItem)child.Tag).Visible) {
						return false;
					}
				}	
				return true;
			}
			
			foreach(TreeNode child in node.Nodes) {
				if(((BHomeMenuItem) child.Tag).Visible) {
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Relinks a visible node with its nearest visible siblings in both directions, wrapping at
		/// the ends. It then sets its own right target and its parent's, and recurses into the
		/// subtree. A hidden node returns at once, and its subtree isn't visited.
		/// </summary>
		private void UpdateNavigationIDs(TreeNode node)
		{
			if(node == null) return;
			
			TreeNode tmpNode = node;
			BHomeMenuItem menuData = node.Tag as BHomeMenuItem;
			if(!menuData.Visible) return;
			BHomeMenuItem otherData;

			//UP
			do {
				// The walk stops at the first visible sibling and always ends, at worst back on
				// node itself, so a lone visible item points up and down at itself.
				tmpNode = tmpNode.PrevNode;
				if(tmpNode == null) {
					if(node.Parent == null) {
						tmpNode = treeView1.Nodes[itemsPerMenu - 1];
					} else {
						tmpNode = node.Parent.Nodes[itemsPerMenu - 1];
					}
				}
				otherData = tmpNode.Tag as BHomeMenuItem;
			} while(!otherData.Visible);
			
			menuData.OnUp = otherData.ID;
			// The link is set on both sides, so the neighbour's down target also skips any hidden
			// slots between them.
			otherData.OnDown = menuData.ID;
			
			//DOWN
			tmpNode = node;
			do {
				tmpNode = tmpNode.NextNode;
				if(tmpNode == null) {
					if(node.Parent == null) {
						tmpNode = treeView1.Nodes[0];
					} else {
						tmpNode = node.Parent.Nodes[0];
					}
				}
				otherData = tmpNode.Tag as BHomeMenuItem;
			} while(!otherData.Visible);
			
			menuData.OnDown = otherData.ID;
			otherData.OnUp = menuData.ID;
			
			//RIGHT
			BHomeMenuItem bhm;
			// A weather button's right target is weatherItem.OnRight; a menu's right target is its
			// fourth child when that child is visible, and otherwise the node itself.
			if(menuData.HyperLink == weatherItem.HyperLink) {
				menuData.OnRight = weatherItem.OnRight;
			} else if(node.Nodes.Count > 0) {
				bhm = node.Nodes[defaultID - 1].Tag as BHomeMenuItem;
				if(bhm.Visible) {
					menuData.OnRight = bhm.ID;
				} else {
					menuData.OnRight = menuData.ID;
				}
			} else {
				menuData.OnRight = menuData.ID;
			}
			//LEFT
			tmpNode = node.Parent;
			// The parent's right target goes to its fourth child whenever the parent menu has any
			// visible child; this node's own OnLeft is not changed here.
			if((tmpNode != null) && (!IsEmptyNode(tmpNode))) {
				bhm = tmpNode.Tag as BHomeMenuItem;
				otherData = tmpNode.Nodes[defaultID - 1].Tag as BHomeMenuItem;
				bhm.OnRight = otherData.ID;
			}
			
			foreach(TreeNode childs in node.Nodes) {
				UpdateNavigationIDs(childs);
			}
		}
		
		//Creates empty menu
		private void CreateEmptyNodes(TreeNode node)
		{
			// depth is the node's own level, 1 on top, so the placeholders fill the levels below
			// it. sID holds one digit per level down to the node: for top-level index 2 the
			// children are 350310..350370, and under its second item 350321..350327.
			int depth = 1;
			int number = node.Index + 1;
			string sID = number.ToString();
			for(TreeNode tmpNode = node.Parent; tmpNode != null; tmpNode = tmpNode.Parent) {
				depth++;
				sID = (tmpNode.Index + 1).ToString() + sID;
			}
			
			//Level 1 Sub Nodes
			for (int j = 0; j < itemsPerMenu; j++) {
				TreeNode tmpNode2 = InitializeSubNode(depth, sID + (j+1).ToString());
				if(tmpNode2 != null) {
					node.Nodes.Add(tmpNode2);
				}
			}
			
			// Resets navigation of node and its new subtree to the default wrap-around pattern,
			// including node's own up, down and left targets.
			InitializeNavigationIDs(node);
		}
		
		//Swaps nodes of parent node.
		private void SwapNodes(TreeNode lNode, TreeNode rNode)
		{
			// lNode must be the later sibling. Both are removed, lNode is inserted at rNode's
			// smaller index first, and rNode then goes to lNode's old index, which leaves both in
			// place. Every caller passes them in this order.
			treeView1.BeginUpdate();
			int ln = lNode.Index;
			int rn = rNode.Index;
			BHomeMenuItem lItem = lNode.Tag as BHomeMenuItem;
			BHomeMenuItem rItem = rNode.Tag as BHomeMenuItem;
			
			// Weather items get temporary children, so that SwapItems can pair the submenus; they
			// are cleared at the end.
			if(lItem.HyperLink == weatherItem.HyperLink) CreateEmptyNodes(lNode);
			if(rItem.HyperLink == weatherItem.HyperLink) CreateEmptyNodes(rNode);
				
			SwapItems(lNode, rNode);
			
			if(lNode.Parent == null) {
				treeView1.Nodes.Remove(lNode);
				treeView1.Nodes.Remove(rNode);
				treeView1.Nodes.Insert(rn, lNode);
				treeView1.Nodes.Insert(ln, rNode);
			} else {
				TreeNode parent = lNode.Parent;
				parent.Nodes.Remove(lNode);
				parent.Nodes.Remove(rNode);
				parent.Nodes.Insert(rn, lNode);
				parent.Nodes.Insert(ln, rNode);
			}
			
			UpdateNavigationIDs(lNode);
			UpdateNavigationIDs(rNode);
			
			// After SwapItems the two objects carry each other's content, so rItem now describes
			// lNode: if that is the weather item, lNode's temporary children are removed.
			if(rItem.HyperLink == weatherItem.HyperLink) lNode.Nodes.Clear();
			if(lItem.HyperLink == weatherItem.HyperLink) rNode.Nodes.Clear();
			
			treeView1.EndUpdate();
			UpdateDisplay();
		}
		
		/// <summary>
		/// Fills the folder name with a fresh copy of the base layout for this version, or of the
		/// current layout when there is none, and then writes the tree into it. Files already in
		/// the folder are deleted first; subfolders aren't touched. With a base layout, the buttons
		/// come from its BasicHome.xml rather than the one LoadItems read. Unless silent, a
		/// successful save closes the dialog with OK.
		/// </summary>
		internal void Save(string name, bool silent)
		{
			nLayout = name;
			string oldLayoutPath = Path.Combine(layoutPath, currentLayout);
			string templatePath = oldLayoutPath;
			string bLayout = LayoutPanel.BasicHomeLayout.BaseLayout(ver);
			if(!String.IsNullOrEmpty(bLayout)) {
				templatePath = Path.Combine(layoutPath, bLayout);
			}

			string newLayoutPath = Path.Combine(layoutPath, nLayout);
			try {
				if(!Directory.Exists(newLayoutPath)) {
					Directory.CreateDirectory(newLayoutPath);
				}
				foreach(string file in Directory.GetFiles(newLayoutPath)) {
					File.Delete(file);
				}
				Utils.Utils.CopyFiles(templatePath, newLayoutPath, null);
			}
			catch (Exception ex) {
				MessageBox.Show("Error when saving layout.\n Error message: " + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			if(SaveLayout(nLayout) && !silent) {
				DialogResult = DialogResult.OK;
				Close();
			}
		}
		
		void saveAsButton_Click(object sender, EventArgs e)
		{
			SaveDialog dialog = new SaveDialog(layoutPath, currentLayout);
			if(dialog.ShowDialog() == DialogResult.OK) {
				nLayout = dialog.NewName;
				Save(nLayout, false);
			}
		}
		
		void editButton_Click(object sender, System.EventArgs e)
		{
			EditItem();
		}

		void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e) 
		{
			if (e.Button != MouseButtons.Left)
				return;

			// Double-clicks outside the node's text bounds, such as on the expander, are ignored.
			if (e.X <= e.Node.Bounds.Left || e.X >= e.Node.Bounds.Right)
				return;

			e.Node.Toggle();

			EditItem();
		}
		
		void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			UpdateDisplay();
		}
		
		void treeView1_MouseClick(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right){
			}
		}
		
		void BHome3EditorForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			Image i = hoverPictureBox.Image;
			hoverPictureBox.Image = null;
			if(i != null) i.Dispose();
		}
		
		void backdropButton_Click(object sender, System.EventArgs e)
		{
			backdropButton.Enabled = false;
			// currentItem is passed as it is, and the dialog's result isn't used here.
			BackDropEditorForm bdfrm = new BackDropEditorForm(currentItem, ver);
			bdfrm.ShowDialog();
			backdropButton.Enabled = true;
		}
		
		void upButton_Click(object sender, System.EventArgs e)
		{
			// Removing and reinserting nodes in SwapNodes can change the selection, so the moved
			// node is selected again at its new index.
			TreeNode curNode = currentNode;
			SwapNodes(currentNode, currentNode.PrevNode);
			treeView1.SelectedNode = curNode;
		}
		
		void downButton_Click(object sender, System.EventArgs e)
		{
			TreeNode curNode = currentNode;
			// The next sibling is passed first, because SwapNodes expects the later node as lNode.
			SwapNodes(currentNode.NextNode, currentNode);
			treeView1.SelectedNode = curNode;
		}
		
		void removeButton_Click(object sender, System.EventArgs e)
		{
			// Hides the selected item; a menu with visible children is hidden only after
			// confirmation. Removing slot four pulls another item into that slot and selects it. A
			// parent left with no visible child gets its right target pointed back at itself.
			treeView1.BeginUpdate();
			bool empty;
			if(currentNode.Nodes.Count > 0) {
				empty = IsEmptyNode(currentNode);
				if(empty) {
					RemoveItem(currentNode);
					
					// After RemoveItem the node still sits in slot four, now hidden, so the slot
					// is refilled.
					if(currentNode.Index == defaultID - 1) {
						CorrectSingleNode(currentNode.Parent, true);
						UpdateItem();
					}
					UpdateDisplay();
				}
				if(!empty) {
					if(MessageBox.Show("Removing this item will also remove all subitems.\nAre you sure you want to do this?",
					                   "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						
						currentNode.Collapse();
						RemoveItem(currentNode);
						
						if(currentNode.Index == defaultID - 1) {
							CorrectSingleNode(currentNode.Parent, true);
							UpdateItem();
						}
						UpdateDisplay();
					}
				}
			} else {
				RemoveItem(currentNode);
				
				if(currentNode.Index == defaultID - 1) {
					CorrectSingleNode(currentNode.Parent, true);
				}
				UpdateDisplay();
			}
			
			TreeNode tmpNode = currentNode.Parent;
			if((tmpNode != null) && IsEmptyNode(tmpNode)) {
				BHomeMenuItem menuData = tmpNode.Tag as BHomeMenuItem;
				menuData.OnRight = menuData.ID;
			}
			
			treeView1.EndUpdate();
		}
		
		void mBackDropButton_Click(object sender, System.EventArgs e)
		{
			// Edits the home backdrop held in rootItem, which a save writes under ID 350000.
			BackDropEditorForm bdfrm = new BackDropEditorForm(rootItem, ver);
			bdfrm.ShowDialog();			
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BHome3EditorForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.panel2 = new System.Windows.Forms.Panel();
			this.saveAsButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.hoverPictureBox = new System.Windows.Forms.PictureBox();
			this.backdropButton = new System.Windows.Forms.Button();
			this.removeButton = new System.Windows.Forms.Button();
			this.editButton = new System.Windows.Forms.Button();
			this.downButton = new System.Windows.Forms.Button();
			this.upButton = new System.Windows.Forms.Button();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.mBackDropButton = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hoverPictureBox)).BeginInit();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(424, 34);
			this.panel1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(252, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Double-click an item to edit it or click the Edit button";
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(298, 387);
			this.treeView1.TabIndex = 1;
			this.treeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
			this.treeView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseClick);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.saveAsButton);
			this.panel2.Controls.Add(this.cancelButton);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 421);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(424, 44);
			this.panel2.TabIndex = 3;
			// 
			// saveAsButton
			// 
			this.saveAsButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.saveAsButton.Location = new System.Drawing.Point(255, 15);
			this.saveAsButton.Name = "saveAsButton";
			this.saveAsButton.Size = new System.Drawing.Size(75, 26);
			this.saveAsButton.TabIndex = 1;
			this.saveAsButton.Text = "Save as...";
			this.saveAsButton.UseVisualStyleBackColor = true;
			this.saveAsButton.Click += new System.EventHandler(this.saveAsButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(336, 15);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(76, 26);
			this.cancelButton.TabIndex = 0;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.groupBox1);
			this.panel3.Controls.Add(this.hoverPictureBox);
			this.panel3.Controls.Add(this.removeButton);
			this.panel3.Controls.Add(this.editButton);
			this.panel3.Controls.Add(this.downButton);
			this.panel3.Controls.Add(this.upButton);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel3.Location = new System.Drawing.Point(298, 34);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(126, 387);
			this.panel3.TabIndex = 4;
			// 
			// hoverPictureBox
			// 
			this.hoverPictureBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hoverPictureBox.Location = new System.Drawing.Point(0, 261);
			this.hoverPictureBox.Name = "hoverPictureBox";
			this.hoverPictureBox.Size = new System.Drawing.Size(126, 126);
			this.hoverPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.hoverPictureBox.TabIndex = 5;
			this.hoverPictureBox.TabStop = false;
			// 
			// backdropButton
			// 
			this.backdropButton.Location = new System.Drawing.Point(12, 19);
			this.backdropButton.Name = "backdropButton";
			this.backdropButton.Size = new System.Drawing.Size(75, 23);
			this.backdropButton.TabIndex = 4;
			this.backdropButton.Text = "Current item";
			this.backdropButton.UseVisualStyleBackColor = true;
			this.backdropButton.Click += new System.EventHandler(this.backdropButton_Click);
			// 
			// removeButton
			// 
			this.removeButton.Location = new System.Drawing.Point(27, 73);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(75, 23);
			this.removeButton.TabIndex = 3;
			this.removeButton.Text = "Remove";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// editButton
			// 
			this.editButton.Location = new System.Drawing.Point(27, 112);
			this.editButton.Name = "editButton";
			this.editButton.Size = new System.Drawing.Size(75, 23);
			this.editButton.TabIndex = 2;
			this.editButton.Text = "Edit";
			this.editButton.UseVisualStyleBackColor = true;
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			// 
			// downButton
			// 
			this.downButton.Location = new System.Drawing.Point(27, 44);
			this.downButton.Name = "downButton";
			this.downButton.Size = new System.Drawing.Size(75, 23);
			this.downButton.TabIndex = 1;
			this.downButton.Text = "Move down";
			this.downButton.UseVisualStyleBackColor = true;
			this.downButton.Click += new System.EventHandler(this.downButton_Click);
			// 
			// upButton
			// 
			this.upButton.Location = new System.Drawing.Point(27, 15);
			this.upButton.Name = "upButton";
			this.upButton.Size = new System.Drawing.Size(75, 23);
			this.upButton.TabIndex = 0;
			this.upButton.Text = "Move up";
			this.upButton.UseVisualStyleBackColor = true;
			this.upButton.Click += new System.EventHandler(this.upButton_Click);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.panel5);
			this.panel4.Controls.Add(this.panel3);
			this.panel4.Controls.Add(this.panel2);
			this.panel4.Controls.Add(this.panel1);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(424, 465);
			this.panel4.TabIndex = 5;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.treeView1);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(0, 34);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(298, 387);
			this.panel5.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(3, 3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(197, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Items in this color are Menus only";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(3, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(63, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "(not links)";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.mBackDropButton);
			this.groupBox1.Controls.Add(this.backdropButton);
			this.groupBox1.Location = new System.Drawing.Point(15, 164);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(99, 91);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Edit Backdrop";
			// 
			// mBackDropButton
			// 
			this.mBackDropButton.Location = new System.Drawing.Point(12, 62);
			this.mBackDropButton.Name = "mBackDropButton";
			this.mBackDropButton.Size = new System.Drawing.Size(75, 23);
			this.mBackDropButton.TabIndex = 5;
			this.mBackDropButton.Text = "Home";
			this.mBackDropButton.UseVisualStyleBackColor = true;
			this.mBackDropButton.Click += new System.EventHandler(this.mBackDropButton_Click);
			// 
			// BHome3EditorForm
			// 
			this.AcceptButton = this.saveAsButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(424, 465);
			this.Controls.Add(this.panel4);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(432, 468);
			this.Name = "BHome3EditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Basic Home Editor";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BHome3EditorForm_FormClosed);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.hoverPictureBox)).EndInit();
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Each node's Tag holds its BHomeMenuItem, and the methods above cast it without checking.
		/// </summary>
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button saveAsButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button upButton;
		private System.Windows.Forms.Button editButton;
		private System.Windows.Forms.Button downButton;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.PictureBox hoverPictureBox;
		private System.Windows.Forms.Button backdropButton;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button mBackDropButton;
	}
}
