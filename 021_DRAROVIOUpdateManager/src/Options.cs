/*
 * Shows a dialog where the user picks how often automatic updates run: never, every 1 to 10 weeks,
 * or every 3 months. On load it fills the week list and matches the controls to the shared static
 * DRAROVIOUpdateManagerForm.m_RunInterval string. If that string can't be parsed or is out of
 * range, it falls back to 6 weeks. On closing it writes the choice back to the same field as "N
 * weeks", "3 months" or "never".
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DRAROVIOUpdateManager{
public class Options : System.Windows.Forms.Form
{
  private System.Windows.Forms.Button BtnClose;
  private System.Windows.Forms.GroupBox grpAutomaticUpdateInterval;
  private System.Windows.Forms.Label labelWeeks;
  private System.Windows.Forms.ComboBox cmbWeeks;
  private System.Windows.Forms.RadioButton radioEveryNWeeks;
  private System.Windows.Forms.RadioButton radioNever;
  private System.Windows.Forms.RadioButton radioEveryMonths;
  /// <summary>
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.Container components = null;
  private const int c_MinWeeks = 1;
  private const int c_MaxWeeks = 10;
  private const int c_DefaultWeeks = 6;
  private const int c_EveryMonths = 3;

  public Options()
  {
    //
    // Required for Windows Form Designer support
    //
    InitializeComponent();
  }

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose( bool disposing )
  {
    if( disposing )
    {
      if (components != null) 
      {
        components.Dispose();
      }
    }
    base.Dispose( disposing );
  }

  #region Windows Form Designer generated code
  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Options));
    this.BtnClose = new System.Windows.Forms.Button();
    this.grpAutomaticUpdateInterval = new System.Windows.Forms.GroupBox();
    this.labelWeeks = new System.Windows.Forms.Label();
    this.cmbWeeks = new System.Windows.Forms.ComboBox();
    this.radioEveryNWeeks = new System.Windows.Forms.RadioButton();
    this.radioNever = new System.Windows.Forms.RadioButton();
    this.radioEveryMonths = new System.Windows.Forms.RadioButton();
    this.grpAutomaticUpdateInterval.SuspendLayout();
    this.SuspendLayout();
    // 
    // BtnClose
    // 
    this.BtnClose.AccessibleDescription = resources.GetString("BtnClose.AccessibleDescription");
    this.BtnClose.AccessibleName = resources.GetString("BtnClose.AccessibleName");
    this.BtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnClose.Anchor")));
    this.BtnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnClose.BackgroundImage")));
    this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.BtnClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnClose.Dock")));
    this.BtnClose.Enabled = ((bool)(resources.GetObject("BtnClose.Enabled")));
    this.BtnClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnClose.FlatStyle")));
    this.BtnClose.Font = ((System.Drawing.Font)(resources.GetObject("BtnClose.Font")));
    this.BtnClose.Image = ((System.Drawing.Image)(resources.GetObject("BtnClose.Image")));
    this.BtnClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnClose.ImageAlign")));
    this.BtnClose.ImageIndex = ((int)(resources.GetObject("BtnClose.ImageIndex")));
    this.BtnClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnClose.ImeMode")));
    this.BtnClose.Location = ((System.Drawing.Point)(resources.GetObject("BtnClose.Location")));
    this.BtnClose.Name = "BtnClose";
    this.BtnClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnClose.RightToLeft")));
    this.BtnClose.Size = ((System.Drawing.Size)(resources.GetObject("BtnClose.Size")));
    this.BtnClose.TabIndex = ((int)(resources.GetObject("BtnClose.TabIndex")));
    this.BtnClose.Text = resources.GetString("BtnClose.Text");
    this.BtnClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnClose.TextAlign")));
    this.BtnClose.Visible = ((bool)(resources.GetObject("BtnClose.Visible")));
    // 
    // grpAutomaticUpdateInterval
    // 
    this.grpAutomaticUpdateInterval.AccessibleDescription = resources.GetString("grpAutomaticUpdateInterval.AccessibleDescription");
    this.grpAutomaticUpdateInterval.AccessibleName = resources.GetString("grpAutomaticUpdateInterval.AccessibleName");
    this.grpAutomaticUpdateInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpAutomaticUpdateInterval.Anchor")));
    this.grpAutomaticUpdateInterval.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpAutomaticUpdateInterval.BackgroundImage")));
    this.grpAutomaticUpdateInterval.Controls.Add(this.labelWeeks);
    this.grpAutomaticUpdateInterval.Controls.Add(this.cmbWeeks);
    this.grpAutomaticUpdateInterval.Controls.Add(this.radioEveryNWeeks);
    this.grpAutomaticUpdateInterval.Controls.Add(this.radioNever);
    this.grpAutomaticUpdateInterval.Controls.Add(this.radioEveryMonths);
    this.grpAutomaticUpdateInterval.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpAutomaticUpdateInterval.Dock")));
    this.grpAutomaticUpdateInterval.Enabled = ((bool)(resources.GetObject("grpAutomaticUpdateInterval.Enabled")));
    this.grpAutomaticUpdateInterval.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.grpAutomaticUpdateInterval.Font = ((System.Drawing.Font)(resources.GetObject("grpAutomaticUpdateInterval.Font")));
    this.grpAutomaticUpdateInterval.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpAutomaticUpdateInterval.ImeMode")));
    this.grpAutomaticUpdateInterval.Location = ((System.Drawing.Point)(resources.GetObject("grpAutomaticUpdateInterval.Location")));
    this.grpAutomaticUpdateInterval.Name = "grpAutomaticUpdateInterval";
    this.grpAutomaticUpdateInterval.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpAutomaticUpdateInterval.RightToLeft")));
    this.grpAutomaticUpdateInterval.Size = ((System.Drawing.Size)(resources.GetObject("grpAutomaticUpdateInterval.Size")));
    this.grpAutomaticUpdateInterval.TabIndex = ((int)(resources.GetObject("grpAutomaticUpdateInterval.TabIndex")));
    this.grpAutomaticUpdateInterval.TabStop = false;
    this.grpAutomaticUpdateInterval.Text = resources.GetString("grpAutomaticUpdateInterval.Text");
    this.grpAutomaticUpdateInterval.Visible = ((bool)(resources.GetObject("grpAutomaticUpdateInterval.Visible")));
    // 
    // labelWeeks
    // 
    this.labelWeeks.AccessibleDescription = resources.GetString("labelWeeks.AccessibleDescription");
    this.labelWeeks.AccessibleName = resources.GetString("labelWeeks.AccessibleName");
    this.labelWeeks.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelWeeks.Anchor")));
    this.labelWeeks.AutoSize = ((bool)(resources.GetObject("labelWeeks.AutoSize")));
    this.labelWeeks.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelWeeks.Dock")));
    this.labelWeeks.Enabled = ((bool)(resources.GetObject("labelWeeks.Enabled")));
    this.labelWeeks.Font = ((System.Drawing.Font)(resources.GetObject("labelWeeks.Font")));
    this.labelWeeks.Image = ((System.Drawing.Image)(resources.GetObject("labelWeeks.Image")));
    this.labelWeeks.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelWeeks.ImageAlign")));
    this.labelWeeks.ImageIndex = ((int)(resources.GetObject("labelWeeks.ImageIndex")));
    this.labelWeeks.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelWeeks.ImeMode")));
    this.labelWeeks.Location = ((System.Drawing.Point)(resources.GetObject("labelWeeks.Location")));
    this.labelWeeks.Name = "labelWeeks";
    this.labelWeeks.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelWeeks.RightToLeft")));
    this.labelWeeks.Size = ((System.Drawing.Size)(resources.GetObject("labelWeeks.Size")));
    this.labelWeeks.TabIndex = ((int)(resources.GetObject("labelWeeks.TabIndex")));
    this.labelWeeks.Text = resources.GetString("labelWeeks.Text");
    this.labelWeeks.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelWeeks.TextAlign")));
    this.labelWeeks.Visible = ((bool)(resources.GetObject("labelWeeks.Visible")));
    // 
    // cmbWeeks
    // 
    this.cmbWeeks.AccessibleDescription = resources.GetString("cmbWeeks.AccessibleDescription");
    this.cmbWeeks.AccessibleName = resources.GetString("cmbWeeks.AccessibleName");
    this.cmbWeeks.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbWeeks.Anchor")));
    this.cmbWeeks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbWeeks.BackgroundImage")));
    this.cmbWeeks.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbWeeks.Dock")));
    this.cmbWeeks.Enabled = ((bool)(resources.GetObject("cmbWeeks.Enabled")));
    this.cmbWeeks.Font = ((System.Drawing.Font)(resources.GetObject("cmbWeeks.Font")));
    this.cmbWeeks.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbWeeks.ImeMode")));
    this.cmbWeeks.IntegralHeight = ((bool)(resources.GetObject("cmbWeeks.IntegralHeight")));
    this.cmbWeeks.ItemHeight = ((int)(resources.GetObject("cmbWeeks.ItemHeight")));
    this.cmbWeeks.Location = ((System.Drawing.Point)(resources.GetObject("cmbWeeks.Location")));
    this.cmbWeeks.MaxDropDownItems = ((int)(resources.GetObject("cmbWeeks.MaxDropDownItems")));
    this.cmbWeeks.MaxLength = ((int)(resources.GetObject("cmbWeeks.MaxLength")));
    this.cmbWeeks.Name = "cmbWeeks";
    this.cmbWeeks.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbWeeks.RightToLeft")));
    this.cmbWeeks.Size = ((System.Drawing.Size)(resources.GetObject("cmbWeeks.Size")));
    this.cmbWeeks.TabIndex = ((int)(resources.GetObject("cmbWeeks.TabIndex")));
    this.cmbWeeks.Text = resources.GetString("cmbWeeks.Text");
    this.cmbWeeks.Visible = ((bool)(resources.GetObject("cmbWeeks.Visible")));
    this.cmbWeeks.SelectedIndexChanged += new System.EventHandler(this.cmbWeeks_SelectedIndexChanged);
    // 
    // radioEveryNWeeks
    // 
    this.radioEveryNWeeks.AccessibleDescription = resources.GetString("radioEveryNWeeks.AccessibleDescription");
    this.radioEveryNWeeks.AccessibleName = resources.GetString("radioEveryNWeeks.AccessibleName");
    this.radioEveryNWeeks.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioEveryNWeeks.Anchor")));
    this.radioEveryNWeeks.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioEveryNWeeks.Appearance")));
    this.radioEveryNWeeks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioEveryNWeeks.BackgroundImage")));
    this.radioEveryNWeeks.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioEveryNWeeks.CheckAlign")));
    this.radioEveryNWeeks.Checked = true;
    this.radioEveryNWeeks.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioEveryNWeeks.Dock")));
    this.radioEveryNWeeks.Enabled = ((bool)(resources.GetObject("radioEveryNWeeks.Enabled")));
    this.radioEveryNWeeks.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioEveryNWeeks.FlatStyle")));
    this.radioEveryNWeeks.Font = ((System.Drawing.Font)(resources.GetObject("radioEveryNWeeks.Font")));
    this.radioEveryNWeeks.Image = ((System.Drawing.Image)(resources.GetObject("radioEveryNWeeks.Image")));
    this.radioEveryNWeeks.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioEveryNWeeks.ImageAlign")));
    this.radioEveryNWeeks.ImageIndex = ((int)(resources.GetObject("radioEveryNWeeks.ImageIndex")));
    this.radioEveryNWeeks.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioEveryNWeeks.ImeMode")));
    this.radioEveryNWeeks.Location = ((System.Drawing.Point)(resources.GetObject("radioEveryNWeeks.Location")));
    this.radioEveryNWeeks.Name = "radioEveryNWeeks";
    this.radioEveryNWeeks.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioEveryNWeeks.RightToLeft")));
    this.radioEveryNWeeks.Size = ((System.Drawing.Size)(resources.GetObject("radioEveryNWeeks.Size")));
    this.radioEveryNWeeks.TabIndex = ((int)(resources.GetObject("radioEveryNWeeks.TabIndex")));
    this.radioEveryNWeeks.TabStop = true;
    this.radioEveryNWeeks.Text = resources.GetString("radioEveryNWeeks.Text");
    this.radioEveryNWeeks.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioEveryNWeeks.TextAlign")));
    this.radioEveryNWeeks.Visible = ((bool)(resources.GetObject("radioEveryNWeeks.Visible")));
    // 
    // radioNever
    // 
    this.radioNever.AccessibleDescription = resources.GetString("radioNever.AccessibleDescription");
    this.radioNever.AccessibleName = resources.GetString("radioNever.AccessibleName");
    this.radioNever.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioNever.Anchor")));
    this.radioNever.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioNever.Appearance")));
    this.radioNever.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioNever.BackgroundImage")));
    this.radioNever.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioNever.CheckAlign")));
    this.radioNever.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioNever.Dock")));
    this.radioNever.Enabled = ((bool)(resources.GetObject("radioNever.Enabled")));
    this.radioNever.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioNever.FlatStyle")));
    this.radioNever.Font = ((System.Drawing.Font)(resources.GetObject("radioNever.Font")));
    this.radioNever.Image = ((System.Drawing.Image)(resources.GetObject("radioNever.Image")));
    this.radioNever.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioNever.ImageAlign")));
    this.radioNever.ImageIndex = ((int)(resources.GetObject("radioNever.ImageIndex")));
    this.radioNever.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioNever.ImeMode")));
    this.radioNever.Location = ((System.Drawing.Point)(resources.GetObject("radioNever.Location")));
    this.radioNever.Name = "radioNever";
    this.radioNever.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioNever.RightToLeft")));
    this.radioNever.Size = ((System.Drawing.Size)(resources.GetObject("radioNever.Size")));
    this.radioNever.TabIndex = ((int)(resources.GetObject("radioNever.TabIndex")));
    this.radioNever.TabStop = true;
    this.radioNever.Text = resources.GetString("radioNever.Text");
    this.radioNever.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioNever.TextAlign")));
    this.radioNever.Visible = ((bool)(resources.GetObject("radioNever.Visible")));
    // 
    // radioEveryMonths
    // 
    this.radioEveryMonths.AccessibleDescription = resources.GetString("radioEveryMonths.AccessibleDescription");
    this.radioEveryMonths.AccessibleName = resources.GetString("radioEveryMonths.AccessibleName");
    this.radioEveryMonths.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioEveryMonths.Anchor")));
    this.radioEveryMonths.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioEveryMonths.Appearance")));
    this.radioEveryMonths.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioEveryMonths.BackgroundImage")));
    this.radioEveryMonths.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioEveryMonths.CheckAlign")));
    this.radioEveryMonths.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioEveryMonths.Dock")));
    this.radioEveryMonths.Enabled = ((bool)(resources.GetObject("radioEveryMonths.Enabled")));
    this.radioEveryMonths.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioEveryMonths.FlatStyle")));
    this.radioEveryMonths.Font = ((System.Drawing.Font)(resources.GetObject("radioEveryMonths.Font")));
    this.radioEveryMonths.Image = ((System.Drawing.Image)(resources.GetObject("radioEveryMonths.Image")));
    this.radioEveryMonths.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioEveryMonths.ImageAlign")));
    this.radioEveryMonths.ImageIndex = ((int)(resources.GetObject("radioEveryMonths.ImageIndex")));
    this.radioEveryMonths.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioEveryMonths.ImeMode")));
    this.radioEveryMonths.Location = ((System.Drawing.Point)(resources.GetObject("radioEveryMonths.Location")));
    this.radioEveryMonths.Name = "radioEveryMonths";
    this.radioEveryMonths.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioEveryMonths.RightToLeft")));
    this.radioEveryMonths.Size = ((System.Drawing.Size)(resources.GetObject("radioEveryMonths.Size")));
    this.radioEveryMonths.TabIndex = ((int)(resources.GetObject("radioEveryMonths.TabIndex")));
    this.radioEveryMonths.TabStop = true;
    this.radioEveryMonths.Text = resources.GetString("radioEveryMonths.Text");
    this.radioEveryMonths.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioEveryMonths.TextAlign")));
    this.radioEveryMonths.Visible = ((bool)(resources.GetObject("radioEveryMonths.Visible")));
    // 
    // Options
    // 
    this.AcceptButton = this.BtnClose;
    this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
    this.AccessibleName = resources.GetString("$this.AccessibleName");
    this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
    this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
    this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
    this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
    this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
    this.CancelButton = this.BtnClose;
    this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
    this.Controls.Add(this.BtnClose);
    this.Controls.Add(this.grpAutomaticUpdateInterval);
    this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
    this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
    this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
    this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
    this.MaximizeBox = false;
    this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
    this.MinimizeBox = false;
    this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
    this.Name = "Options";
    this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
    this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
    this.Text = resources.GetString("$this.Text");
    this.Closing += new System.ComponentModel.CancelEventHandler(this.Options_Closing);
    this.Load += new System.EventHandler(this.Options_Load);
    this.grpAutomaticUpdateInterval.ResumeLayout(false);
    this.ResumeLayout(false);
  
  }
  #endregion

    private void Options_Load(object sender, System.EventArgs e)
    {
      // Set items iin cmbWeeks
      for (int i = c_MinWeeks; i <= c_MaxWeeks; ++i)
      {
        // Items are "1" to "10" in order, so a week count N sits at index N - 1; the default of 6
        // selects index 5.
        cmbWeeks.Items.Add(i.ToString());
        if (i.Equals(c_DefaultWeeks))
        {
          // Default selected interval
          cmbWeeks.SelectedIndex = i - 1;
        }
      }

      // Make form look like current setting
      string priorInterval = DRAROVIOUpdateManagerForm.m_RunInterval;
      // Default to Never
      radioNever.Checked = true;
      // Setting the default index above fires cmbWeeks_SelectedIndexChanged and checks the weeks
      // button, so Never is re-checked first and SelectInterval then decides.
      if(!SelectInterval(priorInterval))
      {
        // Default to every c_DefaultWeeks
        priorInterval = c_DefaultWeeks.ToString() + " weeks";
        SelectInterval(priorInterval);
      }
    }
    /// <summary>
    /// Returns true and sets the matching button, and for weeks the combo index, for "never", 1 to
    /// 10 weeks or exactly 3 months; any other input returns false.
    /// </summary>
    private bool SelectInterval(string runInterval)
    {
      if(runInterval == "never")
      {
        radioNever.Checked = true;
      }
      else
      {
        int interval = 0;
        string duration = "";
        if (!DRAROVIOUpdateManagerForm.ParseInterval(runInterval, out interval, out duration))
        {
          return false;
        }
        if (duration == "week")
        {
          int weeks = interval; // Simplifies code
          if (weeks >= c_MinWeeks && weeks <= c_MaxWeeks)
          {
            radioEveryNWeeks.Checked = true;
            cmbWeeks.SelectedIndex = weeks - 1;
          }
          else
          {
            // Invalid interval
            return false;
          }
        }
        else if (duration == "month" && interval == c_EveryMonths)
        {
          radioEveryMonths.Checked = true;
        }
        else
        {
          return false;
        }
      }
      return true;
    }

    private void cmbWeeks_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Choosing a week count implies the every-N-weeks option, including when the code sets
      // SelectedIndex.
      radioEveryNWeeks.Checked= true;
    }
    
    /// <summary>
    /// Save the state of the controls to the setting
    /// </summary>
    private void Options_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Starts from the stored value, so it is kept unchanged if no button is checked.
      string newInterval = DRAROVIOUpdateManagerForm.m_RunInterval;
      
      if(radioEveryNWeeks.Checked)
      {
        // Uses the combo's text, for example "4" gives "4 weeks".
        newInterval = cmbWeeks.Text + " weeks";
      }      
      else if(radioEveryMonths.Checked)
      {
        newInterval = c_EveryMonths.ToString() + " months";
      }
      else if (radioNever.Checked)
      {
        newInterval = "never";
      }
      DRAROVIOUpdateManagerForm.m_RunInterval = newInterval;
    }
}}
