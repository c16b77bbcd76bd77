/*
 * A settings dialog that works on the main form passed to it. Save writes each check box to
 * Settings and switches the main form between a visible search list and autocomplete on its model
 * and region boxes. The two add sections append a model line or a "name (code)" region line to the
 * data files named by Logger. They then reload that file into Logger and into the main form's
 * drop-down items. The handlers write to the main form's controls, so they only work when the
 * constructor receives a MainForm.
 */
using System.Windows.Forms;

namespace SamFirm.SamFirm
{
  public class SamSetting : Form
  {
    private System.Collections.Generic.List<string> ModelsCompare;
    private System.Collections.Generic.List<string> RegionCompare;
    private System.ComponentModel.IContainer components = null;
    private GroupBox groupBox1;
    private GroupBox groupBox2;
    private TextBox Txt_NewCode;
    private TextBox Txt_NewRegion;
    private TextBox Txt_NewModel;
    private Label label2;
    private Label label3;
    private Label label1;
    private Button Btn_Save;
    private Button Btn_NewModel;
    private GroupBox groupBox3;
    private Button Btn_NewRegion;
    public CheckBox Chk_Search;
    public CheckBox autoDecrypt_checkbox;
    public CheckBox Chk_Decrypt_del;
    public CheckBox Chk_zip_Extract;
    public CheckBox Chk_zip_Del;
    public CheckBox Chk_OutPut;
    /// <summary>
    /// Set with "as", so it stays null if the form passed in is not a MainForm, and Save or either
    /// add button would then fail on it.
    /// </summary>
    private MainForm mainForm = null;

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
    private static extern System.IntPtr SendMessage(System.IntPtr hWnd, int Msg, int wParam, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string lParam);

    public SamSetting(Form mainForm)
    {
      this.InitializeComponent();
      this.mainForm = mainForm as MainForm;
    }

    /// <summary>
    /// Fills the two compare lists with every line of the model and region files, one entry per
    /// line.
    /// </summary>
    private void LoadStringFromFile()
    {
      this.ModelsCompare = new System.Collections.Generic.List<string>(System.IO.File.ReadAllLines(Logger.ModelsPath));
      this.RegionCompare = new System.Collections.Generic.List<string>(System.IO.File.ReadAllLines(Logger.RegionPath));
    }

    private void SamSetting_Load(object sender, System.EventArgs e)
    {
      // Runs each time the dialog loads: it empties the three boxes and puts focus on the model
      // box.
      this.Txt_NewModel.Text = string.Empty;
      this.Txt_NewRegion.Text = string.Empty;
      this.Txt_NewCode.Text = string.Empty;
      this.ActiveControl = this.Txt_NewModel;
      // Each box gets the same message with a sample text; the add handlers send it again after
      // clearing a box.
      SendMessage(this.Txt_NewModel.Handle, 5377, 1, "Example..  SM-J700H ");
      SendMessage(this.Txt_NewRegion.Handle, 5377, 1, "Example..  Egypt ");
      SendMessage(this.Txt_NewCode.Handle, 5377, 1, "Example..  EGY ");
    }

    private void Btn_Save_Click(object sender, System.EventArgs e)
    {
      // Each value is stored as the bool's string form, "True" or "False", under its own key.
      Settings.SetSetting("Search", this.Chk_Search.Checked.ToString());
      Settings.SetSetting("AutoDelete", this.Chk_Decrypt_del.Checked.ToString());
      Settings.SetSetting("AutoDecrypt", this.autoDecrypt_checkbox.Checked.ToString());
      Settings.SetSetting("ZipExtract", this.Chk_zip_Extract.Checked.ToString());
      Settings.SetSetting("ZipDelete", this.Chk_zip_Del.Checked.ToString());
      Settings.SetSetting("Directory", this.Chk_OutPut.Checked.ToString());
      // Search on shows and enables listBox1 and turns autocomplete off on both boxes; search off
      // hides the list and uses SuggestAppend instead. The else branch is always taken when the
      // first test fails.
      if (!this.Chk_Search.Checked)
      {
        this.mainForm.listBox1.Enabled = false;
        this.mainForm.listBox1.Visible = false;
        this.mainForm.model_textbox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        this.mainForm.region_textbox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
      }
      else if (this.Chk_Search.Checked)
      {
        this.mainForm.model_textbox.AutoCompleteMode = AutoCompleteMode.None;
        this.mainForm.region_textbox.AutoCompleteMode = AutoCompleteMode.None;
        this.mainForm.listBox1.Enabled = true;
        this.mainForm.listBox1.Visible = true;
      }
      this.Close();
    }

    private void Btn_NewModel_Click(object sender, System.EventArgs e)
    {
      if (string.IsNullOrEmpty(this.Txt_NewModel.Text))
        return;
      string input = System.IO.File.ReadAllText(Logger.ModelsPath);
      // The typed text is matched as it is, and a match anywhere in the file counts as already
      // added. A name that is part of an existing line, such as a shorter prefix, is refused.
      if (input.Contains(this.Txt_NewModel.Text))
      {
        Logger.WriteLine_infoDarkBlue("\n==> ");
        Logger.WriteLine_Black("This Model ( " + this.Txt_NewModel.Text + " )");
        Logger.WriteLine_Red(" is Already Added");
      }
      else
      {
        // Opening in append mode adds the new line at the end and keeps the lines already in the
        // file.
        using (System.IO.TextWriter textWriter = new System.IO.StreamWriter(Logger.ModelsPath, true))
        {
          textWriter.WriteLine(this.Txt_NewModel.Text);
          Logger.WriteLine_infoDarkBlue("\n==> ");
          Logger.WriteLine_Black("New Model ( " + this.Txt_NewModel.Text + " )");
          Logger.WriteLine_infoDarkBlue(" added successfully");
          textWriter.Flush();
          textWriter.Close();
          this.Txt_NewModel.Text = "";
          SendMessage(this.Txt_NewModel.Handle, 5377, 1, "Example..  SM-J700H ");
          this.Txt_NewModel.Text = "";
          SendMessage(this.Txt_NewModel.Handle, 5377, 1, "Example..  SM-J700H ");
          // The path is reset to Data1.dat under the startup folder before reloading, so after an
          // add both Logger.Models and the drop-down hold that file's lines.
          Logger.ModelsPath = System.Windows.Forms.Application.StartupPath + "\\DLL\\Data1.dat";
          Logger.Models = System.IO.File.ReadAllLines(Logger.ModelsPath);
          this.mainForm.model_textbox.Items.Clear();
          this.mainForm.model_textbox.Items.AddRange(System.IO.File.ReadAllLines(Logger.ModelsPath));
        }
      }
    }

    private void Txt_NewModel_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Only lowercase a to z are changed, for example 'j' becomes 'J'; digits, hyphens and other
      // characters pass through. The country code box uses this handler as well.
      if (e.KeyChar < 'a' || e.KeyChar > 'z')
        return;
      e.KeyChar = System.Convert.ToChar(e.KeyChar.ToString().ToUpper());
    }

    private void Btn_NewRegion_Click(object sender, System.EventArgs e)
    {
      if (string.IsNullOrEmpty(this.Txt_NewRegion.Text) || string.IsNullOrEmpty(this.Txt_NewCode.Text))
        return;
      // Brackets and outer spaces are stripped from the code, so "(EGY) " with name "Egypt" gives
      // the entry "Egypt (EGY)".
      string code = this.Txt_NewCode.Text.Replace("(", "").Replace(")", "").Trim();
      string entry = this.Txt_NewRegion.Text + " (" + code + ")";
      string input = System.IO.File.ReadAllText(Logger.RegionPath);
      // Only the code is checked, and a match anywhere in the file counts. "EG" is refused if
      // "EGY" exists, and so is a code that appears inside a country name.
      if (input.Contains(code))
      {
        Logger.WriteLine_infoDarkBlue("\n==> ");
        Logger.WriteLine_Black("This Country Code : " + entry);
        Logger.WriteLine_Red(" is Already Added");
      }
      else
      {
        using (System.IO.TextWriter textWriter = new System.IO.StreamWriter(Logger.RegionPath, true))
        {
          textWriter.WriteLine(entry);
          Logger.WriteLine_infoDarkBlue("\n==> ");
          Logger.WriteLine_Black("New Country Code : " + entry);
          Logger.WriteLine_infoDarkBlue(" added successfully");
          textWriter.Flush();
          textWriter.Close();
          this.Txt_NewRegion.Text = "";
          this.Txt_NewCode.Text = "";
          SendMessage(this.Txt_NewRegion.Handle, 5377, 1, "Example..  Egypt ");
          SendMessage(this.Txt_NewCode.Handle, 5377, 1, "Example..  EGY ");
          // As with models, the path is reset to Data2.dat before Logger.Region and the region
          // drop-down are reloaded.
          Logger.RegionPath = System.Windows.Forms.Application.StartupPath + "\\DLL\\Data2.dat";
          Logger.Region = System.IO.File.ReadAllLines(Logger.RegionPath);
          this.mainForm.region_textbox.Items.Clear();
          this.mainForm.region_textbox.Items.AddRange(System.IO.File.ReadAllLines(Logger.RegionPath));
        }
      }
    }

    /// <summary>
    /// Unchecking auto decrypt also clears and disables the delete option, so AutoDelete cannot be
    /// saved as True while AutoDecrypt is False.
    /// </summary>
    private void autoDecrypt_checkbox_CheckedChanged(object sender, System.EventArgs e)
    {
      if (this.autoDecrypt_checkbox.Checked)
      {
        this.Chk_Decrypt_del.Enabled = true;
      }
      else
      {
        this.Chk_Decrypt_del.Enabled = false;
        this.Chk_Decrypt_del.Checked = false;
      }
    }

    /// <summary>
    /// Same pairing for zip files: ZipDelete can only stay checked while ZipExtract is checked.
    /// </summary>
    private void Chk_zip_Extract_CheckedChanged(object sender, System.EventArgs e)
    {
      if (this.Chk_zip_Extract.Checked)
      {
        this.Chk_zip_Del.Enabled = true;
      }
      else
      {
        this.Chk_zip_Del.Enabled = false;
        this.Chk_zip_Del.Checked = false;
      }
    }


    /// <summary>
    /// Only a key typed while the box is empty or all spaces is uppercased, so typing "egypt" gives
    /// "Egypt".
    /// </summary>
    private void Txt_NewRegion_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (this.Txt_NewRegion.Text.Trim() != string.Empty)
        return;
      e.KeyChar = char.ToUpper(e.KeyChar);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the three group boxes and wires the handlers. Auto decrypt starts checked and zip
    /// delete starts disabled, which matches the pairing handlers.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (SamSetting));
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.autoDecrypt_checkbox = new System.Windows.Forms.CheckBox();
      this.Btn_Save = new System.Windows.Forms.Button();
      this.Chk_zip_Extract = new System.Windows.Forms.CheckBox();
      this.Chk_OutPut = new System.Windows.Forms.CheckBox();
      this.Chk_zip_Del = new System.Windows.Forms.CheckBox();
      this.Chk_Decrypt_del = new System.Windows.Forms.CheckBox();
      this.Chk_Search = new System.Windows.Forms.CheckBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.Btn_NewModel = new System.Windows.Forms.Button();
      this.Txt_NewModel = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.Txt_NewRegion = new System.Windows.Forms.TextBox();
      this.Txt_NewCode = new System.Windows.Forms.TextBox();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.Btn_NewRegion = new System.Windows.Forms.Button();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.SuspendLayout();
      this.groupBox1.Controls.Add(this.autoDecrypt_checkbox);
      this.groupBox1.Controls.Add(this.Btn_Save);
      this.groupBox1.Controls.Add(this.Chk_zip_Extract);
      this.groupBox1.Controls.Add(this.Chk_OutPut);
      this.groupBox1.Controls.Add(this.Chk_zip_Del);
      this.groupBox1.Controls.Add(this.Chk_Decrypt_del);
      this.groupBox1.Controls.Add(this.Chk_Search);
      this.groupBox1.Location = new System.Drawing.Point(12, 205);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(295, 193);
      this.groupBox1.TabIndex = 2;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Setting";
      this.autoDecrypt_checkbox.AutoSize = true;
      this.autoDecrypt_checkbox.Checked = true;
      this.autoDecrypt_checkbox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.autoDecrypt_checkbox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.autoDecrypt_checkbox.Location = new System.Drawing.Point(6, 41);
      this.autoDecrypt_checkbox.Margin = new System.Windows.Forms.Padding(2);
      this.autoDecrypt_checkbox.Name = "autoDecrypt_checkbox";
      this.autoDecrypt_checkbox.Size = new System.Drawing.Size(91, 17);
      this.autoDecrypt_checkbox.TabIndex = 1;
      this.autoDecrypt_checkbox.Text = "Auto Decrypt ";
      this.autoDecrypt_checkbox.UseVisualStyleBackColor = true;
      this.autoDecrypt_checkbox.CheckedChanged += new System.EventHandler(this.autoDecrypt_checkbox_CheckedChanged);
      this.Btn_Save.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.Btn_Save.Location = new System.Drawing.Point(3, 167);
      this.Btn_Save.Name = "Btn_Save";
      this.Btn_Save.Size = new System.Drawing.Size(289, 23);
      this.Btn_Save.TabIndex = 6;
      this.Btn_Save.Text = "Save";
      this.Btn_Save.UseVisualStyleBackColor = true;
      this.Btn_Save.Click += new System.EventHandler(this.Btn_Save_Click);
      this.Chk_zip_Extract.AutoSize = true;
      this.Chk_zip_Extract.Location = new System.Drawing.Point(6, 63);
      this.Chk_zip_Extract.Name = "Chk_zip_Extract";
      this.Chk_zip_Extract.Size = new System.Drawing.Size(94, 17);
      this.Chk_zip_Extract.TabIndex = 2;
      this.Chk_zip_Extract.Text = "Extract zip File";
      this.Chk_zip_Extract.UseVisualStyleBackColor = true;
      this.Chk_zip_Extract.CheckedChanged += new System.EventHandler(this.Chk_zip_Extract_CheckedChanged);
      this.Chk_OutPut.AutoSize = true;
      this.Chk_OutPut.Location = new System.Drawing.Point(6, 132);
      this.Chk_OutPut.Name = "Chk_OutPut";
      this.Chk_OutPut.Size = new System.Drawing.Size(184, 17);
      this.Chk_OutPut.TabIndex = 5;
      this.Chk_OutPut.Text = "Open Saved Path After Finieshed";
      this.Chk_OutPut.UseVisualStyleBackColor = true;
      this.Chk_zip_Del.AutoSize = true;
      this.Chk_zip_Del.Enabled = false;
      this.Chk_zip_Del.Location = new System.Drawing.Point(6, 109);
      this.Chk_zip_Del.Name = "Chk_zip_Del";
      this.Chk_zip_Del.Size = new System.Drawing.Size(154, 17);
      this.Chk_zip_Del.TabIndex = 4;
      this.Chk_zip_Del.Text = "Delete Zip File after Extract";
      this.Chk_zip_Del.UseVisualStyleBackColor = true;
      this.Chk_Decrypt_del.AutoSize = true;
      this.Chk_Decrypt_del.Enabled = true;
      this.Chk_Decrypt_del.Location = new System.Drawing.Point(6, 86);
      this.Chk_Decrypt_del.Name = "Chk_Decrypt_del";
      this.Chk_Decrypt_del.Size = new System.Drawing.Size(114, 17);
      this.Chk_Decrypt_del.TabIndex = 3;
      this.Chk_Decrypt_del.Text = "Delete encrypt File";
      this.Chk_Decrypt_del.UseVisualStyleBackColor = true;
      this.Chk_Search.AutoSize = true;
      this.Chk_Search.Location = new System.Drawing.Point(6, 19);
      this.Chk_Search.Name = "Chk_Search";
      this.Chk_Search.Size = new System.Drawing.Size(96, 17);
      this.Chk_Search.TabIndex = 0;
      this.Chk_Search.Text = "Enable Search";
      this.Chk_Search.UseVisualStyleBackColor = true;
      this.groupBox2.Controls.Add(this.Btn_NewModel);
      this.groupBox2.Controls.Add(this.Txt_NewModel);
      this.groupBox2.Controls.Add(this.label3);
      this.groupBox2.Location = new System.Drawing.Point(12, 12);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(295, 79);
      this.groupBox2.TabIndex = 0;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Add New Model";
      this.Btn_NewModel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.Btn_NewModel.Location = new System.Drawing.Point(3, 53);
      this.Btn_NewModel.Name = "Btn_NewModel";
      this.Btn_NewModel.Size = new System.Drawing.Size(289, 23);
      this.Btn_NewModel.TabIndex = 1;
      this.Btn_NewModel.Text = "Add Model";
      this.Btn_NewModel.UseVisualStyleBackColor = true;
      this.Btn_NewModel.Click += new System.EventHandler(this.Btn_NewModel_Click);
      this.Txt_NewModel.Location = new System.Drawing.Point(98, 23);
      this.Txt_NewModel.Name = "Txt_NewModel";
      this.Txt_NewModel.Size = new System.Drawing.Size(179, 20);
      this.Txt_NewModel.TabIndex = 0;
      this.Txt_NewModel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_NewModel_KeyPress);
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(10, 26);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(70, 13);
      this.label3.TabIndex = 0;
      this.label3.Text = "Model  Name";
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(6, 50);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(71, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Country Code";
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(6, 26);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(74, 13);
      this.label2.TabIndex = 0;
      this.label2.Text = "Country Name";
      this.Txt_NewRegion.Location = new System.Drawing.Point(98, 19);
      this.Txt_NewRegion.Name = "Txt_NewRegion";
      this.Txt_NewRegion.Size = new System.Drawing.Size(179, 20);
      this.Txt_NewRegion.TabIndex = 0;
      this.Txt_NewRegion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_NewRegion_KeyPress);
      this.Txt_NewCode.Location = new System.Drawing.Point(98, 45);
      this.Txt_NewCode.Name = "Txt_NewCode";
      this.Txt_NewCode.Size = new System.Drawing.Size(179, 20);
      this.Txt_NewCode.TabIndex = 1;
      this.Txt_NewCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_NewModel_KeyPress);
      this.groupBox3.Controls.Add(this.Btn_NewRegion);
      this.groupBox3.Controls.Add(this.label2);
      this.groupBox3.Controls.Add(this.Txt_NewCode);
      this.groupBox3.Controls.Add(this.label1);
      this.groupBox3.Controls.Add(this.Txt_NewRegion);
      this.groupBox3.Location = new System.Drawing.Point(12, 97);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(295, 102);
      this.groupBox3.TabIndex = 1;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "Add New Region";
      this.Btn_NewRegion.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.Btn_NewRegion.Location = new System.Drawing.Point(3, 76);
      this.Btn_NewRegion.Name = "Btn_NewRegion";
      this.Btn_NewRegion.Size = new System.Drawing.Size(289, 23);
      this.Btn_NewRegion.TabIndex = 2;
      this.Btn_NewRegion.Text = "Add Region";
      this.Btn_NewRegion.UseVisualStyleBackColor = true;
      this.Btn_NewRegion.Click += new System.EventHandler(this.Btn_NewRegion_Click);
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(320, 410);
      this.Controls.Add(this.groupBox3);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
      this.Name = nameof (SamSetting);
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Settings";
      this.Load += new System.EventHandler(this.SamSetting_Load);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.ResumeLayout(false);
      ldr.FormResources.load_resources(this);
    }
  }
}
