/*
 * Tests the program's dialogs by running them for real: a test calls a private click handler or
 * ShowDialog, which enters a modal loop, and a Steps object queued beforehand acts on each form as
 * it appears. Steps is driven by a Windows Forms timer, whose ticks keep arriving while a modal
 * dialog or message box runs its loop. Each step finds the visible form of the expected type,
 * fills in fields and clicks buttons, which lets the modal call return. After that call the test
 * calls Done, which rethrows the first step error and fails if a queued step never ran, and then
 * checks files and controls. Each test works in its own SampleSkin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using aMPedConfig.MenuEditor;
using aMPedConfig.Panels;
using Xunit;

namespace aMPedConfig.Tests
{
  public class DialogsTests
  {
    /// <summary>
    /// Covers private members of both kinds, so the same flags reach the instance click handlers
    /// and Program's static field and method.
    /// </summary>
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    /// <summary>
    /// Acts on the forms the program shows, in order: each step waits until a form of its type is
    /// visible. A failing step, or 30 seconds gone, closes every open form, so a box nobody
    /// expected fails the test instead of hanging it; Done then reports it.
    /// </summary>
    private sealed class Steps : IDisposable
    {
      /// <summary>
      /// Each entry pairs the exact form type to wait for with the action to run on it; steps are
      /// taken strictly in queue order, so a later step waits even if its form is already open.
      /// </summary>
      private readonly Queue<KeyValuePair<Type, Action<Form>>> steps = new Queue<KeyValuePair<Type, Action<Form>>>();
      /// <summary>
      /// A Windows Forms timer raises Tick on the UI thread and only while a message loop runs,
      /// which includes the loops of the ShowDialog and Application.Run calls the tests make.
      /// </summary>
      private readonly Timer timer = new Timer { Interval = 100 };
      /// <summary>
      /// The deadline is fixed when Steps is built, so the 30 seconds cover the whole test body and
      /// not each step.
      /// </summary>
      private readonly DateTime end = DateTime.Now.AddSeconds(30);
      /// <summary>
      /// Holds only the first failure; it is set on the UI thread and read by Done after the modal
      /// call has returned.
      /// </summary>
      private Exception error;

      public Steps()
      {
        timer.Tick += Tick;
        timer.Start();
      }

      public void Done()
      {
        // The step's own exception is kept as the inner exception.
        if (error != null)
          throw new Exception("A step failed", error);
        // Steps still queued mean their forms never appeared, for example when a handler opened no
        // dialog.
        Assert.Empty(steps);
      }

      public Steps Then<T>(Action<T> act) where T : Form
      {
        // The typed action is wrapped in a cast so that all steps share one queue; returning this
        // lets tests chain the steps.
        steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
        return this;
      }

      /// <summary>
      /// Answers a message box with the button of that text (Mono shows it as a form of its own).
      /// </summary>
      public Steps Answer(string button)
      {
        // Found by reflection because on Mono it is a private type nested in MessageBox; the step
        // then matches it like any other form.
        Type box = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
        // Mnemonic ampersands are dropped before comparing, so "&Yes" matches "Yes"; if no button
        // has the text, First throws and Run records that as the step's error.
        steps.Enqueue(new KeyValuePair<Type, Action<Form>>(box, f => f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick()));
        return this;
      }

      private void Tick(object sender, EventArgs e)
      {
        // Once the deadline passes, a timeout becomes the error, which makes the branch below
        // close every form.
        if (error == null && DateTime.Now > end)
          error = new TimeoutException("A form was left open.");
        // Only one step is dequeued per tick, so consecutive steps are at least one 100 ms tick
        // apart, and each step waits until its form is visible.
        if (error == null && steps.Count > 0)
        {
          // Types are compared exactly, so a subclass does not match; LastOrDefault takes the
          // newest of several matching forms.
          Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType() == steps.Peek().Key && f.Visible);
          // The step runs after this tick, so that the timer goes on ticking while the dialogs
          // it opens are shown.
          if (form != null)
            form.BeginInvoke(Run(steps.Dequeue().Value, form));
        }
        if (error != null)
        {
          // Closes newest first, working on a copy because Close changes OpenForms; ending the
          // dialogs lets the test's ShowDialog or Application.Run return so that Done can report
          // the error, and it repeats on every later tick while forms remain.
          foreach (Form open in Application.OpenForms.Cast<Form>().Reverse().ToList())
            open.Close();
        }
      }

      private MethodInvoker Run(Action<Form> step, Form form)
      {
        return () =>
        {
          try
          {
            step(form);
          }
          catch (Exception ex)
          {
            // An exception cannot reach the test through BeginInvoke, so it is kept for Done, and
            // the next tick closes all forms.
            error = error ?? ex;
          }
        };
      }

      public void Dispose()
      {
        // Stops the ticks, so no step acts on the forms of a later test.
        timer.Dispose();
      }
    }

    private static T Find<T>(Control parent, string name) where T : Control
    {
      // Searches all descendants; the index throws when no control has the name, and the cast
      // throws when the control has another type.
      return (T)parent.Controls.Find(name, true)[0];
    }

    private static void Click(Form form, string button)
    {
      Find<Button>(form, button).PerformClick();
    }

    private static void Invoke(object target, string handler)
    {
      // Calls a private event handler as a click would, with a null sender and empty arguments.
      target.GetType().GetMethod(handler, Private).Invoke(target, new object[] { null, EventArgs.Empty });
    }

    private static string BHomePath(SampleSkin skin)
    {
      return Path.Combine(skin.SkinPath, "Layouts", "BasicHome");
    }

    /// <summary>
    /// A layout of the sample that the 3.0 editor opens.
    /// </summary>
    private static string Layout3(SampleSkin skin)
    {
      // Takes the first folder under Layouts/BasicHome whose layout reports a version above 2.0;
      // First throws if there is none.
      return Directory.GetDirectories(BHomePath(skin)).Select(Path.GetFileName)
        .First(name => new LayoutPanel.BasicHomeLayout(name, BHomePath(skin)).Version > 2.0);
    }

    [Fact]
    public void SaveProfileAs_WritesAndListsTheProfile()
    {
      using (var skin = new SampleSkin())
      using (var mainForm = new MainForm(false))
      using (var steps = new Steps().Then<ProfileSaveForm>(f =>
      {
        Find<TextBox>(f, "nameTextBox").Text = "Evening";
        Click(f, "okButton");
      }))
      {
        // The queued step fills in the ProfileSaveForm that this handler shows and clicks OK.
        Invoke(mainForm, "saveProfilebutton_Click");

        steps.Done();
        Assert.True(File.Exists(ProfileFile(skin, "Evening")));
        Assert.Equal("Evening", Find<ComboBox>(mainForm, "profilesComboBox").SelectedItem);
      }
    }

    private static string ProfileFile(SampleSkin skin, string profile)
    {
      // For profile Evening and a skin named Sample this gives Evening_SampleConfig.xml in the
      // data folder.
      return Path.Combine(skin.DataFolder, profile + "_" + skin.SkinName + "Config.xml");
    }

    [Fact]
    public void LoadProfile_BringsItsValuesBackIntoThePanels()
    {
      using (var skin = new SampleSkin())
      {
        // The profile is written from a first form with 15 Lines chosen, while the form below
        // starts from the current settings, which still show 10 Lines.
        var saved = new MainForm(false);
        Find<LayoutPanel>(saved, "layoutPanel").SelectTVGuideLayout("15 Lines");
        saved.SaveSettings(true, "Evening");
        MediaPortal.Profile.Settings.SaveCache();
        using (var mainForm = new MainForm(false))
        using (var steps = new Steps().Answer("Yes").Answer("OK"))
        {
          var layoutPanel = Find<LayoutPanel>(mainForm, "layoutPanel");
          Assert.Equal("10 Lines", layoutPanel.CurrentTVGuideLayout);
          // Selecting by value works only if the combo box listed the saved profile when the form
          // was built.
          Find<ComboBox>(mainForm, "profilesComboBox").SelectedItem = "Evening";

          // Loading shows two message boxes in turn, which the queued steps answer with Yes and
          // then OK.
          Invoke(mainForm, "loadProfileButton_Click");

          steps.Done();
          Assert.Equal("15 Lines", layoutPanel.CurrentTVGuideLayout);
        }
      }
    }

    [Fact]
    public void DeleteProfile_RemovesItsFileAndItsEntry()
    {
      using (var skin = new SampleSkin())
      {
        Directory.CreateDirectory(skin.DataFolder);
        // A bare profile file is enough for the profile to be listed and deleted.
        File.WriteAllText(ProfileFile(skin, "Evening"), "<profile />");
        using (var mainForm = new MainForm(false))
        using (var steps = new Steps().Answer("Yes"))
        {
          var profiles = Find<ComboBox>(mainForm, "profilesComboBox");
          profiles.SelectedItem = "Evening";

          // The deletion asks for confirmation, which the queued step answers with Yes.
          Invoke(mainForm, "deleteProfileButton_Click");

          steps.Done();
          Assert.False(File.Exists(ProfileFile(skin, "Evening")));
          // Evening was the only profile, so the list must end empty.
          Assert.Empty(profiles.Items);
        }
      }
    }

    [Fact]
    public void ProfilesNamedWithTheSkinName_AreListedByTheirWholeName()
    {
      using (var skin = new SampleSkin())
      {
        Directory.CreateDirectory(skin.DataFolder);
        // For a skin named Sample the files are "My Sample_SampleConfig.xml" and
        // "Sample_SampleConfig.xml", which must be listed as "My Sample" and "Sample"; both lists
        // are sorted, so only the set of names counts.
        File.WriteAllText(ProfileFile(skin, "My " + skin.SkinName), "<profile />");
        File.WriteAllText(ProfileFile(skin, skin.SkinName), "<profile />");
        using (var mainForm = new MainForm(false))
        {
          Assert.Equal(new[] { skin.SkinName, "My " + skin.SkinName },
                       Find<ComboBox>(mainForm, "profilesComboBox").Items.Cast<string>().OrderBy(s => s));
        }
      }
    }

    [Fact]
    public void ProfileName_EmptyOrNoFileName_IsRefused()
    {
      // A non-null result is the refusal message: the empty name and names with either path
      // separator are refused, while a name with spaces passes.
      Assert.NotNull(ProfileSaveForm.CheckName(""));
      Assert.NotNull(ProfileSaveForm.CheckName("Day/Night"));
      Assert.NotNull(ProfileSaveForm.CheckName("Day\\Night"));
      Assert.Null(ProfileSaveForm.CheckName("Day and Night"));
    }

    [Fact]
    public void ProfileName_OfAnExistingProfileOfTheSkin_AsksToOverwrite()
    {
      using (var skin = new SampleSkin())
      {
        Directory.CreateDirectory(skin.DataFolder);
        File.WriteAllText(ProfileFile(skin, "Evening"), "<profile />");
        using (var form = new ProfileSaveForm(skin.DataFolder, "Evening"))
        {
          Assert.True(form.ProfileExists("Evening"));
          Assert.False(form.ProfileExists("Morning"));
        }
      }
    }

    /// <summary>
    /// Starts the selector as Program.Main does for /sel.
    /// </summary>
    private static SkinSelectorForm StartSelector()
    {
      var form = new SkinSelectorForm(Program.skinName);
      // Stores the selector in Program's private static sForm field, as the /sel start-up does.
      typeof(Program).GetField("sForm", Private).SetValue(null, form);
      // Hooks Program's private static sForm_VisibleChanged handler; CreateDelegate needs no
      // target because the handler is static.
      form.VisibleChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), typeof(Program).GetMethod("sForm_VisibleChanged", Private));
      return form;
    }

    [Fact]
    public void SelectSkin_OpensTheEditorOnIt_AndEndsWhenItCloses()
    {
      using (var skin = new SampleSkin())
      {
        // An empty folder with no skin files; only the two real skins are expected in the list, so
        // the selector must leave it out.
        Directory.CreateDirectory(Path.Combine(skin.BaseFolder, "skin", "NoColors"));
        // Its config file is named so that the fixture deletes it too.
        string chosen = "Night" + skin.SkinName;
        // Copies the sample skin under a second name, so there are two skins to choose from.
        SampleSkin.CopyFolder(skin.SkinPath, Path.Combine(skin.BaseFolder, "skin", chosen));
        // The editor has run on this skin before, so it opens without its first-run message.
        using (var settings = new MediaPortal.Profile.Settings(Path.Combine(skin.DataFolder, chosen + "Config.xml")))
          settings.SetValue("UI", "LastSelectedTab", 0);
        // Flushes the cached LastSelectedTab value into the chosen skin's config file.
        MediaPortal.Profile.Settings.SaveCache();
        string editedSkin = null;
        using (var steps = new Steps()
          .Then<SkinSelectorForm>(f =>
          {
            ListBox list = Find<ListBox>(f, "skinListBox");
            Assert.Equal(new[] { skin.SkinName, chosen }.OrderBy(s => s), list.Items.Cast<string>().OrderBy(s => s));
            // The running skin is preselected, so the step switches the selection to the copy
            // before clicking OK.
            Assert.Equal(skin.SkinName, list.SelectedItem);
            list.SelectedItem = chosen;
            Click(f, "okButton");
          })
          .Then<MainForm>(f =>
          {
            // Program.skinName is read while the editor is open, after the selector has switched
            // to the chosen skin.
            editedSkin = Program.skinName;
            f.Close();
          }))
        {
          // The whole sequence runs inside this message loop, so the MainForm step has to run
          // before Application.Run returns.
          Application.Run(StartSelector());

          steps.Done();
          Assert.Equal(chosen, editedSkin);
          Assert.Empty(Application.OpenForms);
        }
      }
    }

    [Fact]
    public void SelectSkin_Cancel_EndsWithoutTheEditor()
    {
      using (var skin = new SampleSkin())
      using (var steps = new Steps().Then<SkinSelectorForm>(f => Click(f, "cancelButton")))
      {
        // Only the selector step is queued, and no form may remain open once the loop ends.
        Application.Run(StartSelector());

        steps.Done();
        Assert.Empty(Application.OpenForms);
      }
    }

    [Fact]
    public void SaveLayoutAs_FromThe30Editor_IsListedInTheLayoutsTab()
    {
      using (var skin = new SampleSkin())
      using (var mainForm = new MainForm(false))
      {
        // The Layouts tab also copies the layout into the shared data folder, so the name is the
        // test's own.
        string name = "Mine " + skin.SkinName;
        using (var steps = new Steps()
          .Then<BHome3EditorForm>(f => Click(f, "saveAsButton"))
          .Then<SaveDialog>(f =>
          {
            Find<TextBox>(f, "nameTextBox").Text = name;
            Click(f, "okButton");
          }))
        {
          var layoutPanel = Find<LayoutPanel>(mainForm, "layoutPanel");
          var layouts = Find<ComboBox>(layoutPanel, "basichomeComboBox");
          // Selects the 3.0 layout by its exact name, so the edit button opens it in the 3.0
          // editor.
          layouts.SelectedIndex = layouts.FindStringExact(Layout3(skin));

          // The queued steps click Save As in the editor and name the copy in the SaveDialog that
          // follows.
          Invoke(layoutPanel, "bHomeEditButton_Click");

          steps.Done();
          Assert.Contains(name, layouts.Items.Cast<object>().Select(o => o.ToString()));
          Assert.Equal(name, layouts.SelectedItem.ToString());
          Assert.True(File.Exists(Path.Combine(BHomePath(skin), name, "BasicHome.xml")));
        }
        // Removes the test's copy from the shared data folder, with its contents.
        Directory.Delete(Path.Combine(skin.DataFolder, "BasicHome", name), true);
      }
    }

    /// <summary>
    /// The sample's "My Menu" with its item 350450, in the submenu of 350400, made the weather
    /// item, which has no submenu of its own.
    /// </summary>
    private static BHome3EditorForm EditorWithWeatherInASubmenu(SampleSkin skin)
    {
      string file = Path.Combine(BHomePath(skin), "My Menu", "BasicHome.xml");
      // The text replacement changes every <hyperlink>2</hyperlink> in the file, and the editor is
      // then built on the changed file.
      File.WriteAllText(file, File.ReadAllText(file).Replace("<hyperlink>2</hyperlink>", "<hyperlink>79770</hyperlink>"));
      return new BHome3EditorForm(BHomePath(skin), "My Menu", false);
    }

    private static BHomeMenuItem[] Children(TreeNode node)
    {
      // Returns the menu items held in the Tag of each direct child node, in tree order.
      return node.Nodes.Cast<TreeNode>().Select(n => (BHomeMenuItem)n.Tag).ToArray();
    }

    // Removing the weather item from a submenu gives it empty places again.
    [Fact]
    public void RemovedWeatherItemOfASubmenu_GetsPlacesNumberedUnderItsOwnID()
    {
      using (var skin = new SampleSkin())
      using (var editor = EditorWithWeatherInASubmenu(skin))
      using (var steps = new Steps().Then<BHome3EditorForm>(f =>
      {
        var tree = Find<TreeView>(f, "treeView1");
        // The fifth item of the fourth menu, which EditorWithWeatherInASubmenu made the weather
        // item.
        tree.SelectedNode = tree.Nodes[3].Nodes[4];
        Click(f, "removeButton");
        // Closing the editor ends the ShowDialog call below and leaves its tree to inspect.
        f.Close();
      }))
      {
        editor.ShowDialog();

        steps.Done();
        var places = Children(Find<TreeView>(editor, "treeView1").Nodes[3].Nodes[4]);
        // Range(1, 7) gives 1 to 7, so the expected IDs are 350451 to 350457: the item's own ID
        // 350450 with its final 0 replaced by the place number.
        Assert.Equal(Enumerable.Range(1, 7).Select(i => "35045" + i), places.Select(item => item.ID));
      }
    }

    // Moving a menu up takes its backdrop along, and the submenus of both menus are numbered
    // for their new slots, beside the weather item too.
    [Fact]
    public void MovedMenu_TakesItsBackdrop_AndSubmenusAreNumberedForTheirNewSlots()
    {
      using (var skin = new SampleSkin())
      using (var editor = EditorWithWeatherInASubmenu(skin))
      using (var steps = new Steps().Then<BHome3EditorForm>(f =>
      {
        var tree = Find<TreeView>(f, "treeView1");
        // Moves the fourth menu up into the third slot.
        tree.SelectedNode = tree.Nodes[3];
        Click(f, "upButton");
        f.Close();
      }))
      {
        editor.ShowDialog();

        steps.Done();
        var tree = Find<TreeView>(editor, "treeView1");
        var moved = (BHomeMenuItem)tree.Nodes[2].Tag;
        // The moved menu, now at index 2, must keep its Simple backdrop and value.
        Assert.Equal(BackDrop.BackDropType.Simple, moved.BackDropType);
        Assert.Equal(@"backdrops\media.png", moved.BackDropValue);
        var places = Children(tree.Nodes[3].Nodes[4]);
        // The fifth item of the menu now in slot 3 must have seven places numbered 350451 to
        // 350457 for that slot, each with OnLeft 350450.
        Assert.Equal(Enumerable.Range(1, 7).Select(i => "35045" + i), places.Select(item => item.ID));
        Assert.All(places, item => Assert.Equal("350450", item.OnLeft));
      }
    }

    // Answering No when an item with a submenu is made the weather item keeps the item as it was.
    [Fact]
    public void DeclinedWeatherForAMenu_KeepsItsBackdrop()
    {
      using (var skin = new SampleSkin())
      using (var editor = new BHome3EditorForm(BHomePath(skin), "My Menu", false))
      using (var steps = new Steps()
        .Then<BHome3EditorForm>(f =>
        {
          var tree = Find<TreeView>(f, "treeView1");
          tree.SelectedNode = tree.Nodes[3];
          // Opens the item editor on the fourth menu, which has a submenu.
          Click(f, "editButton");
        })
        .Then<BHomeItemEditorForm>(f =>
        {
          var windows = Find<ComboBox>(f, "windowsComboBox");
          // Picks the window whose hyperlink is 79770, the weather item named in the test's
          // comment.
          windows.SelectedItem = windows.Items.Cast<BHomeMenuItem>().First(item => item.HyperLink == "79770");
          Click(f, "okButton");
        })
        .Answer("No")
        .Then<BHome3EditorForm>(f => f.Close()))
      {
        editor.ShowDialog();

        steps.Done();
        var menu = (BHomeMenuItem)Find<TreeView>(editor, "treeView1").Nodes[3].Tag;
        // After the No answer, the menu must still have its Simple backdrop and value.
        Assert.Equal(BackDrop.BackDropType.Simple, menu.BackDropType);
        Assert.Equal(@"backdrops\media.png", menu.BackDropValue);
      }
    }

    [Fact]
    public void LayoutName_EmptyNoFolderNameOrReserved_IsRefused()
    {
      using (var skin = new SampleSkin())
      {
        // Picks a layout folder that the sample marks as reserved, so the check is run against a
        // real reserved name.
        string reserved = Directory.GetDirectories(BHomePath(skin)).Select(Path.GetFileName)
          .First(name => new LayoutPanel.BasicHomeLayout(name, BHomePath(skin)).Reserved);
        using (var dialog = new SaveDialog(BHomePath(skin), reserved))
        {
          // A non-null result is the refusal message: the empty name, a path separator, the
          // parent-folder name and the reserved layout are refused, while a plain new name passes.
          Assert.NotNull(dialog.CheckName(""));
          Assert.NotNull(dialog.CheckName("a/b"));
          Assert.NotNull(dialog.CheckName(".."));
          Assert.NotNull(dialog.CheckName(reserved));
          Assert.Null(dialog.CheckName("Mine"));
        }
      }
    }

    [Fact]
    public void LayoutName_OfAnotherExistingLayout_AsksToOverwrite()
    {
      using (var skin = new SampleSkin())
      {
        Directory.CreateDirectory(Path.Combine(BHomePath(skin), "Mine"));
        using (var dialog = new SaveDialog(BHomePath(skin), "Current"))
        {
          // Only an existing folder other than the one being edited counts: Mine exists and
          // differs, Current is the layout's own name, and New has no folder.
          Assert.True(dialog.OverwritesOther("Mine"));
          Assert.False(dialog.OverwritesOther("Current"));
          Assert.False(dialog.OverwritesOther("New"));
        }
      }
    }

    [Fact]
    public void HomeBackdrop_ChosenInThe30Editor_IsWrittenIntoTheSavedLayout()
    {
      using (var skin = new SampleSkin())
      using (var editor = new BHome3EditorForm(BHomePath(skin), Layout3(skin), true))
      using (var steps = new Steps()
        .Then<BHome3EditorForm>(f => Click(f, "mBackDropButton"))
        .Then<BackDropEditorForm>(f =>
        {
          Find<RadioButton>(f, "simpleRadioButton").Checked = true;
          Find<TextBox>(f, "valueTextBox").Text = @"backdrops\mine.jpg";
          Click(f, "okButton");
        })
        .Then<BHome3EditorForm>(f => Click(f, "saveAsButton"))
        .Then<SaveDialog>(f =>
        {
          Find<TextBox>(f, "nameTextBox").Text = "Mine";
          Click(f, "okButton");
        }))
      {
        // ShowDialog returns OK after the queued steps have set a Simple backdrop and saved the
        // layout as Mine.
        Assert.Equal(DialogResult.OK, editor.ShowDialog());

        steps.Done();
        var doc = new XmlDocument();
        doc.Load(Path.Combine(BHomePath(skin), "Mine", "BasicHome.xml"));
        // Finds the control whose description child reads singlebackdrop350000; its texture must
        // hold the chosen image.
        XmlNode backdrop = doc.SelectSingleNode("//control[description='singlebackdrop350000']");
        Assert.Equal(@"backdrops\mine.jpg", backdrop.SelectSingleNode("texture").InnerText);
      }
    }

    [Fact]
    public void Backdrop_OtherThanNoneWithoutValue_IsRefused()
    {
      // A Normal or FanArt backdrop without a value gets a message, while Simple with a file name
      // and None without one pass.
      Assert.NotNull(BackDropEditorForm.CheckValue(BackDrop.BackDropType.Normal, ""));
      Assert.NotNull(BackDropEditorForm.CheckValue(BackDrop.BackDropType.FanArt, ""));
      Assert.Null(BackDropEditorForm.CheckValue(BackDrop.BackDropType.Simple, "mine.jpg"));
      Assert.Null(BackDropEditorForm.CheckValue(BackDrop.BackDropType.None, ""));
    }

    [Fact]
    public void Backdrop_FanArtShownByName_AndCancelLeavesTheItem()
    {
      using (var skin = new SampleSkin())
      {
        // Takes the first fan-art pair of the 3.0 template: the test expects Key as the name shown
        // in the combo box and Value as the value stored in the item.
        KeyValuePair<string, string> fanArt = new TemplateDoc("3.0").GetFanArtValues().First();
        var item = new BHomeMenuItem { BackDropType = BackDrop.BackDropType.FanArt, BackDropValue = fanArt.Value };
        using (var dialog = new BackDropEditorForm(item, "3.0"))
        using (var steps = new Steps().Then<BackDropEditorForm>(f =>
        {
          // The combo box must show the name that belongs to the item's stored value.
          Assert.Equal(fanArt.Key, Find<ComboBox>(f, "fanArtComboBox").SelectedItem);
          // Switching to None and then cancelling must leave the item's backdrop as it was.
          Find<RadioButton>(f, "noneRadioButton").Checked = true;
          Click(f, "cancelButton");
        }))
        {
          Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());

          steps.Done();
          Assert.Equal(BackDrop.BackDropType.FanArt, item.BackDropType);
          Assert.Equal(fanArt.Value, item.BackDropValue);
        }
      }
    }
  }
}
