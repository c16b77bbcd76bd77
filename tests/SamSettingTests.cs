/*
 * Drives the Settings dialog through the real main window and checks what the tests expect of it.
 * They check the files it writes, the log text and colour, the main window's lists and
 * autocomplete, and which checkboxes are enabled. Each test gets a fresh window, so the data files
 * and the log start from known contents. A dialog can only be reached by posting an action before
 * the blocking Settings click. Any failure inside that action is carried back out so the test
 * fails.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SamFirm.SamFirm.Tests
{
  /// <summary>
  /// Each test starts the program as Main does, on known data files beside the test program, and
  /// works the Settings dialog through the main window's Settings button.
  /// </summary>
  public class SamSettingTests : System.IDisposable
  {
    /// <summary>
    /// These paths match the ones LoadLists builds, so the program under test reads the files the
    /// tests write.
    /// </summary>
    private static readonly string ModelsFile = Path.Combine(Application.StartupPath, "DLL", "Data1.dat");
    private static readonly string RegionFile = Path.Combine(Application.StartupPath, "DLL", "Data2.dat");
    private static readonly string SettingsFile = Path.Combine(Application.StartupPath, "Settings.ini");
    /// <summary>
    /// Each test starts from these two lines in each file; the duplicate tests reuse SM-J700H and
    /// the XEF code.
    /// </summary>
    private static readonly string[] KnownModels = { "SM-G930F", "SM-J700H" };
    private static readonly string[] KnownRegions = { "Egypt (EGY)", "France (XEF)" };
    private readonly MainForm mainForm;

    public SamSettingTests()
    {
      // The files are rewritten before every test, so additions made by one test never reach
      // another.
      File.WriteAllLines(ModelsFile, KnownModels);
      File.WriteAllLines(RegionFile, KnownRegions);
      Program.LoadLists();
      this.mainForm = new MainForm();
      // Showing the window creates its handle, which BeginInvoke in InSettings needs. The new
      // window also becomes Logger's log box, so every test's log starts empty.
      this.mainForm.Show();
    }

    public void Dispose()
    {
      this.mainForm.Dispose();
    }

    [Fact]
    public void Start_FillsTheListsFromTheDataFiles()
    {
      Assert.Equal(KnownModels, this.mainForm.model_textbox.Items.Cast<string>());
      Assert.Equal(KnownRegions, this.mainForm.region_textbox.Items.Cast<string>());
    }

    [Fact]
    public void OpenSettings_ShowsTheEmptyDialogWithItsIconAndKeepsItBetweenOpenings()
    {
      SamSetting first = null;
      this.InSettings(dialog =>
      {
        first = dialog;
        Assert.Same(this.mainForm, dialog.Owner);
        // The icon is expected to have a transparent pixel at (8, 8).
        Assert.Equal(0, dialog.Icon.ToBitmap().GetPixel(8, 8).A);
        Assert.Equal(new[] { "", "", "" }, new[] { Box(dialog, "Txt_NewModel").Text, Box(dialog, "Txt_NewRegion").Text, Box(dialog, "Txt_NewCode").Text });
        Assert.Same(Box(dialog, "Txt_NewModel"), dialog.ActiveControl);
        // The box is ticked here so the second opening can show whether the same dialog kept its
        // state.
        dialog.Chk_Search.Checked = true;
      });
      this.InSettings(dialog =>
      {
        Assert.Same(first, dialog);
        Assert.True(dialog.Chk_Search.Checked);
      });
    }

    [Fact]
    public void AddModel_UpperCasesAppendsLogsAndRefreshesTheList()
    {
      this.InSettings(dialog =>
      {
        // Type appends each key only after the KeyPress handlers have seen it, so the upper case
        // checked next must come from those handlers.
        Type(Box(dialog, "Txt_NewModel"), "sm-a520f");
        Assert.Equal("SM-A520F", Box(dialog, "Txt_NewModel").Text);
        Click(dialog, "Btn_NewModel");
        Assert.Equal("", Box(dialog, "Txt_NewModel").Text);
      });
      Assert.Equal(new[] { "SM-G930F", "SM-J700H", "SM-A520F" }, File.ReadAllLines(ModelsFile));
      // The expected log is one line that starts with a newline, checked against a log that was
      // empty before.
      Assert.Equal("\n==> New Model ( SM-A520F ) added successfully", Logger.LogBox.Text);
      Assert.Equal(new[] { "SM-G930F", "SM-J700H", "SM-A520F" }, this.mainForm.model_textbox.Items.Cast<string>());

      this.InSettings(dialog =>
      {
        // The bracket in the model is expected to survive: the stored line is SM-X[1.
        Type(Box(dialog, "Txt_NewModel"), "sm-x[1");
        Click(dialog, "Btn_NewModel");
      });
      Assert.Equal("SM-X[1", File.ReadAllLines(ModelsFile).Last());
    }

    [Fact]
    public void AddRegion_CapitalisesDropsBracketsAppendsLogsAndRefreshesTheList()
    {
      this.InSettings(dialog =>
      {
        Type(Box(dialog, "Txt_NewRegion"), "italy");
        // The code is typed with round brackets, and the expected stored line is Italy (ITV). The
        // handlers are therefore expected to drop the brackets and upper-case the letters.
        Type(Box(dialog, "Txt_NewCode"), "(itv)");
        Assert.Equal("Italy", Box(dialog, "Txt_NewRegion").Text);
        Click(dialog, "Btn_NewRegion");
        Assert.Equal("", Box(dialog, "Txt_NewRegion").Text + Box(dialog, "Txt_NewCode").Text);
      });
      Assert.Equal(new[] { "Egypt (EGY)", "France (XEF)", "Italy (ITV)" }, File.ReadAllLines(RegionFile));
      Assert.Equal("\n==> New Country Code : Italy (ITV) added successfully", Logger.LogBox.Text);
      Assert.Equal(new[] { "Egypt (EGY)", "France (XEF)", "Italy (ITV)" }, this.mainForm.region_textbox.Items.Cast<string>());

      this.InSettings(dialog =>
      {
        Type(Box(dialog, "Txt_NewRegion"), "narnia");
        // A square bracket is expected to stay, giving Narnia ([NR), so only round brackets are
        // dropped.
        Type(Box(dialog, "Txt_NewCode"), "[nr");
        Click(dialog, "Btn_NewRegion");
      });
      Assert.Equal("Narnia ([NR)", File.ReadAllLines(RegionFile).Last());
    }

    [Fact]
    public void Save_StoresTheOptionsAndSwitchesTheMainWindowBetweenSuggestAndSearch()
    {
      // The file is deleted so the first save must write every line itself, with the defaults the
      // unchanged dialog holds.
      File.Delete(SettingsFile);
      this.InSettings(dialog =>
      {
        Click(dialog, "Btn_Save");
        Assert.False(dialog.Visible);
      });
      Assert.Equal(new[] { "Search=False", "AutoDelete=False", "AutoDecrypt=True", "ZipExtract=False", "ZipDelete=False", "Directory=False" }, File.ReadAllLines(SettingsFile));
      // With Search off, the search list is expected to be hidden and disabled, and both boxes
      // keep SuggestAppend.
      Assert.False(this.mainForm.listBox1.Visible || this.mainForm.listBox1.Enabled);
      Assert.Equal(AutoCompleteMode.SuggestAppend, this.mainForm.model_textbox.AutoCompleteMode);
      Assert.Equal(AutoCompleteMode.SuggestAppend, this.mainForm.region_textbox.AutoCompleteMode);

      this.InSettings(dialog =>
      {
        dialog.Chk_Search.Checked = true;
        dialog.Chk_OutPut.Checked = true;
        Click(dialog, "Btn_Save");
      });
      // Ticking Chk_OutPut is expected to write the Directory line, and Search=True to show the
      // list and turn autocomplete off.
      Assert.Equal(new[] { "Search=True", "AutoDelete=False", "AutoDecrypt=True", "ZipExtract=False", "ZipDelete=False", "Directory=True" }, File.ReadAllLines(SettingsFile));
      Assert.True(this.mainForm.listBox1.Visible && this.mainForm.listBox1.Enabled);
      Assert.Equal(AutoCompleteMode.None, this.mainForm.model_textbox.AutoCompleteMode);
      Assert.Equal(AutoCompleteMode.None, this.mainForm.region_textbox.AutoCompleteMode);
    }

    [Fact]
    public void DependentOptions_FollowTheirParents()
    {
      this.InSettings(dialog =>
      {
        // The box starts enabled, which matches the AutoDecrypt=True default.
        Assert.True(dialog.Chk_Decrypt_del.Enabled);
        dialog.Chk_zip_Extract.Checked = true;
        Assert.True(dialog.Chk_zip_Del.Enabled);
        dialog.Chk_zip_Del.Checked = true;
        dialog.Chk_zip_Extract.Checked = false;
        Assert.False(dialog.Chk_zip_Del.Enabled || dialog.Chk_zip_Del.Checked);

        // Turning the parent off and on again should re-enable the child, and turning it off
        // should clear and disable the child.
        dialog.autoDecrypt_checkbox.Checked = false;
        dialog.autoDecrypt_checkbox.Checked = true;
        Assert.True(dialog.Chk_Decrypt_del.Enabled);
        dialog.Chk_Decrypt_del.Checked = true;
        dialog.autoDecrypt_checkbox.Checked = false;
        Assert.False(dialog.Chk_Decrypt_del.Enabled || dialog.Chk_Decrypt_del.Checked);
      });
    }

    [Fact]
    public void AddModel_AlreadyInTheFile_LogsItInRedAndChangesNothing()
    {
      this.InSettings(dialog =>
      {
        Type(Box(dialog, "Txt_NewModel"), "SM-J700H");
        Click(dialog, "Btn_NewModel");
      });
      Assert.Equal(KnownModels, File.ReadAllLines(ModelsFile));
      Assert.Equal("\n==> This Model ( SM-J700H ) is Already Added", Logger.LogBox.Text);
      // Five characters inside " is Already" are selected so SelectionColor reports the colour of
      // that part of the line.
      Logger.LogBox.Select(Logger.LogBox.Text.IndexOf(" is Already"), 5);
      // Colours are compared as ARGB values, because Color equality also compares whether a colour
      // is named.
      Assert.Equal(System.Drawing.Color.Red.ToArgb(), Logger.LogBox.SelectionColor.ToArgb());
    }

    [Fact]
    public void AddRegion_CodeAlreadyInTheFile_LogsItAndChangesNothing()
    {
      this.InSettings(dialog =>
      {
        Type(Box(dialog, "Txt_NewRegion"), "Spain");
        // XEF is expected to count as a duplicate even under another region name, because it
        // already appears in France (XEF).
        Type(Box(dialog, "Txt_NewCode"), "XEF");
        Click(dialog, "Btn_NewRegion");
      });
      Assert.Equal(KnownRegions, File.ReadAllLines(RegionFile));
      Assert.Equal("\n==> This Country Code : Spain (XEF) is Already Added", Logger.LogBox.Text);
    }

    [Fact]
    public void Add_WithAnEmptyField_DoesNothing()
    {
      this.InSettings(dialog =>
      {
        // The click comes with an empty model; the region click that follows has a name but no
        // code.
        Click(dialog, "Btn_NewModel");
        Type(Box(dialog, "Txt_NewRegion"), "Spain");
        Click(dialog, "Btn_NewRegion");
      });
      Assert.Equal(KnownModels, File.ReadAllLines(ModelsFile));
      Assert.Equal(KnownRegions, File.ReadAllLines(RegionFile));
      Assert.Equal("", Logger.LogBox.Text);
    }

    /// <summary>
    /// Clicks the main window's Settings button and, once its modal dialog runs, hands the dialog
    /// to the action, then closes it if the action left it open.
    /// </summary>
    private void InSettings(System.Action<SamSetting> action)
    {
      // An exception thrown inside the posted action would not reach this method, so it is stored
      // and rethrown after the dialog closes.
      System.Exception failure = null;
      // The action is queued, not run: the Settings click below blocks in ShowDialog, and the
      // dialog's message loop then runs the action with the dialog open.
      this.mainForm.BeginInvoke((System.Action) (() =>
      {
        // The dialog is found by its Name among the open forms.
        SamSetting dialog = (SamSetting) Application.OpenForms["SamSetting"];
        try
        {
          action(dialog);
        }
        catch (System.Exception e)
        {
          failure = e;
        }
        // A dialog still open here would keep ShowDialog, and so the click, from ever returning.
        if (dialog.Visible)
          dialog.Close();
      }));
      Click(this.mainForm, "Btn_Setting");
      if (failure != null)
        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
    }

    /// <summary>Types the text as keystrokes: each goes through the box's KeyPress handlers first.</summary>
    private static void Type(TextBox box, string text)
    {
      // OnKeyPress is protected, so it is called through reflection to raise the box's KeyPress
      // handlers.
      System.Reflection.MethodInfo onKeyPress = typeof (Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
      foreach (char key in text)
      {
        KeyPressEventArgs e = new KeyPressEventArgs(key);
        onKeyPress.Invoke(box, new object[] { e });
        // A handled key is dropped. Otherwise the KeyChar is appended, which the handlers may have
        // changed; for example, typing "i" may append "I".
        if (!e.Handled)
          box.AppendText(e.KeyChar.ToString());
      }
    }

    /// <summary>
    /// The search covers nested controls and takes the first match. A missing name throws an index
    /// exception, and a control that is not a Button throws a cast exception.
    /// </summary>
    private static void Click(Control form, string name)
    {
      ((Button) form.Controls.Find(name, true)[0]).PerformClick();
    }

    private static TextBox Box(Control form, string name)
    {
      return (TextBox) form.Controls.Find(name, true)[0];
    }
  }
}
