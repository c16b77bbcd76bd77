/*
 * Builds the window, then points Logger's writes at its read-only log box and fills the model and
 * region boxes from the lists that Program.LoadLists read; the Settings button opens one dialog,
 * which the window keeps and reuses.
 */
using System.Windows.Forms;

namespace SamFirm.SamFirm
{
  /// <summary>
  /// The main window: the model and region lists, the search list, the log, and the button that
  /// opens the Settings dialog.
  /// </summary>
  public class MainForm : Form
  {
    private System.ComponentModel.IContainer components = null;
    private Label label1;
    private Label label2;
    private Button Btn_Setting;
    private RichTextBox log_textbox;
    public ComboBox model_textbox;
    public ComboBox region_textbox;
    public ListBox listBox1;
    private SamSetting samSetting = null;

    public MainForm()
    {
      this.InitializeComponent();
      // This is set before anything can log, so Logger's writes land in this window. The lists
      // must already be loaded, because AddRange throws on a null array.
      Logger.LogBox = this.log_textbox;
      this.model_textbox.Items.AddRange(Logger.Models);
      this.region_textbox.Items.AddRange(Logger.Region);
    }

    /// <summary>
    /// The window keeps the one dialog it creates, so the dialog's checkboxes hold their state
    /// between openings.
    /// </summary>
    private void Btn_Setting_Click(object sender, System.EventArgs e)
    {
      if (this.samSetting == null)
        this.samSetting = new SamSetting(this);
      this.samSetting.ShowDialog(this);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.model_textbox = new System.Windows.Forms.ComboBox();
      this.region_textbox = new System.Windows.Forms.ComboBox();
      this.Btn_Setting = new System.Windows.Forms.Button();
      this.listBox1 = new System.Windows.Forms.ListBox();
      this.log_textbox = new System.Windows.Forms.RichTextBox();
      this.SuspendLayout();
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 15);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(36, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Model";
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(12, 42);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(41, 13);
      this.label2.TabIndex = 2;
      this.label2.Text = "Region";
      this.model_textbox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.model_textbox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.model_textbox.Location = new System.Drawing.Point(70, 12);
      this.model_textbox.Name = "model_textbox";
      this.model_textbox.Size = new System.Drawing.Size(200, 21);
      this.model_textbox.TabIndex = 1;
      this.region_textbox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.region_textbox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.region_textbox.Location = new System.Drawing.Point(70, 39);
      this.region_textbox.Name = "region_textbox";
      this.region_textbox.Size = new System.Drawing.Size(200, 21);
      this.region_textbox.TabIndex = 3;
      this.Btn_Setting.Location = new System.Drawing.Point(286, 11);
      this.Btn_Setting.Name = "Btn_Setting";
      this.Btn_Setting.Size = new System.Drawing.Size(100, 23);
      this.Btn_Setting.TabIndex = 4;
      this.Btn_Setting.Text = "Settings";
      this.Btn_Setting.UseVisualStyleBackColor = true;
      this.Btn_Setting.Click += new System.EventHandler(this.Btn_Setting_Click);
      this.listBox1.Location = new System.Drawing.Point(12, 70);
      this.listBox1.Name = "listBox1";
      this.listBox1.Size = new System.Drawing.Size(374, 95);
      this.listBox1.TabIndex = 5;
      this.log_textbox.BackColor = System.Drawing.Color.White;
      this.log_textbox.Location = new System.Drawing.Point(12, 175);
      this.log_textbox.Name = "log_textbox";
      this.log_textbox.ReadOnly = true;
      this.log_textbox.Size = new System.Drawing.Size(374, 150);
      this.log_textbox.TabIndex = 6;
      this.log_textbox.Text = "";
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(398, 337);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.model_textbox);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.region_textbox);
      this.Controls.Add(this.Btn_Setting);
      this.Controls.Add(this.listBox1);
      this.Controls.Add(this.log_textbox);
      this.Name = nameof (MainForm);
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Models and Regions";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
