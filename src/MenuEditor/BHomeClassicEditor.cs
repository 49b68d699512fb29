using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using MediaPortal.Configuration;

namespace aMPedConfig.MenuEditor
{
  /// <summary>
  /// Lists the items of one Basic Home window (Basic Home itself or a sub-menu) and edits them in
  /// place. The lists belong to BHomeClassicEditorForm, whose Save writes the same objects.
  /// </summary>
  public class BHomeClassicEditor : UserControl
  {
    #region Variables

    List<BHomeMenuItem> supportedItems;
    BHomeMenuItem rootItem;
    // The theme's media folder overrides the skin's Media folder for button images.
    string themeMediaPath;

    string window;
    List<BHomeMenuItem> items;

    #endregion

    #region Constructor

    public BHomeClassicEditor(string theme, ref List<BHomeMenuItem> supportedItems, ref BHomeMenuItem rootItem)
    {
      this.supportedItems = supportedItems;
      this.rootItem = rootItem;
      themeMediaPath = Config.GetSubFolder(Config.Dir.Skin, Program.skinName + @"\Themes\" + theme + @"\media");

      InitializeComponent();
    }

    #endregion

    #region Internal Methods

    internal void FillListView(string window, List<BHomeMenuItem> items)
    {
      this.window = window;
      this.items = items;
      RefreshList(0);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Rebuilds the rows from the items. Row i shows items[i], so the selected index picks the
    /// item to edit.
    /// </summary>
    private void RefreshList(int selectedIndex)
    {
      var rows = new List<object>();
      foreach (BHomeMenuItem item in items)
        rows.Add(new { Label = item.ToString(), ID = item.HyperLink, Image = LoadImage(item) });
      listView.ItemsSource = rows;
      listView.SelectedIndex = selectedIndex < rows.Count ? selectedIndex : -1;
    }

    /// <summary>
    /// The button image from the theme's media folder when it has one, else from the skin's Media
    /// folder. Null when neither has the file.
    /// </summary>
    private BitmapImage LoadImage(BHomeMenuItem item)
    {
      string path = item.ButtonImageFull;
      if (!string.IsNullOrEmpty(item.ButtonImage) && File.Exists(Path.Combine(themeMediaPath, item.ButtonImage)))
        path = Path.Combine(themeMediaPath, item.ButtonImage);
      if (string.IsNullOrEmpty(path))
        return null;

      // Loaded at once so the file is not held open while the editor runs.
      var image = new BitmapImage();
      image.BeginInit();
      image.CacheOption = BitmapCacheOption.OnLoad;
      image.UriSource = new Uri(path);
      image.EndInit();
      return image;
    }

    #endregion

    #region Event handlers

    private void listView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      editButton.IsEnabled = listView.SelectedIndex >= 0;
    }

    private void listView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      if (listView.SelectedIndex >= 0)
        editButton_Click(sender, e);
    }

    private void editButton_Click(object sender, RoutedEventArgs e)
    {
      int index = listView.SelectedIndex;
      // Basic Home buttons are "2.0" items; sub-menu entries are "plugin" items.
      string itemType = window == "Basic Home" ? "2.0" : "plugin";
      // The dialog changes the item itself, and only on OK.
      BHomeItemEditorForm itemEditor = new BHomeItemEditorForm(items[index], "all", itemType, ref supportedItems);
      if (itemEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        RefreshList(index);
    }

    private void backdropButton_Click(object sender, RoutedEventArgs e)
    {
      BackDropEditorForm bdfrm = new BackDropEditorForm(rootItem, "2.0");
      bdfrm.ShowDialog();
    }

    #endregion

    #region Component

    private void InitializeComponent()
    {
      this.listView = new ListView();
      this.gridView = new GridView();
      this.editButton = new Button();
      this.backdropButton = new Button();
      this.buttonPanel = new StackPanel();
      this.dockPanel = new DockPanel();
      // 
      // gridView
      // 
      this.gridView.Columns.Add(new GridViewColumn { Header = "Label", Width = 250, DisplayMemberBinding = new Binding("Label") });
      this.gridView.Columns.Add(new GridViewColumn { Header = "ID", Width = 100, DisplayMemberBinding = new Binding("ID") });
      var imageFactory = new FrameworkElementFactory(typeof(Image));
      imageFactory.SetBinding(Image.SourceProperty, new Binding("Image"));
      imageFactory.SetValue(Image.HeightProperty, 48.0);
      this.gridView.Columns.Add(new GridViewColumn { Header = "Image", Width = 250, CellTemplate = new DataTemplate { VisualTree = imageFactory } });
      // 
      // listView
      // 
      this.listView.View = this.gridView;
      this.listView.SelectionMode = SelectionMode.Single;
      this.listView.SelectionChanged += new SelectionChangedEventHandler(this.listView_SelectionChanged);
      this.listView.MouseDoubleClick += new MouseButtonEventHandler(this.listView_MouseDoubleClick);
      // 
      // editButton
      // 
      this.editButton.Content = "Edit item...";
      this.editButton.Margin = new Thickness(6);
      this.editButton.Padding = new Thickness(8, 2, 8, 2);
      this.editButton.IsEnabled = false;
      this.editButton.Click += new RoutedEventHandler(this.editButton_Click);
      // 
      // backdropButton
      // 
      this.backdropButton.Content = "Main backdrop...";
      this.backdropButton.Margin = new Thickness(6);
      this.backdropButton.Padding = new Thickness(8, 2, 8, 2);
      this.backdropButton.Click += new RoutedEventHandler(this.backdropButton_Click);
      // 
      // buttonPanel
      // 
      this.buttonPanel.Orientation = Orientation.Horizontal;
      this.buttonPanel.HorizontalAlignment = HorizontalAlignment.Right;
      this.buttonPanel.Children.Add(this.editButton);
      this.buttonPanel.Children.Add(this.backdropButton);
      DockPanel.SetDock(this.buttonPanel, Dock.Bottom);
      // 
      // dockPanel
      // 
      this.dockPanel.Children.Add(this.buttonPanel);
      this.dockPanel.Children.Add(this.listView);
      // 
      // BHomeClassicEditor
      // 
      this.Content = this.dockPanel;
    }

    private ListView listView;
    private GridView gridView;
    private Button editButton;
    private Button backdropButton;
    private StackPanel buttonPanel;
    private DockPanel dockPanel;

    #endregion
  }
}
