/*
 * Builds a Windows Forms user control with a caption label, five adjustment buttons, two bordered
 * panels and a panel of Reset, Cancel and OK buttons. InitializeComponent creates every child and
 * reads most of its layout, text and appearance from the class's resources, so the constructor
 * must call it before the control is used.
 */
using System.ComponentModel;
using System.Drawing;

namespace VRSUI
{
	public class DRAROVIOAdjustments : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button m_BlankPage;
		private System.Windows.Forms.Button m_Color;
		private System.Windows.Forms.Button m_Skew;
		private System.Windows.Forms.Button m_Noise;
		private System.Windows.Forms.Panel m_ControlsPanel;
		private System.Windows.Forms.Label m_DRAROVIOAdjustmentsLabel;
		private System.Windows.Forms.Button m_Clarity;
		/// <summary>
		/// Parent of m_Reset, m_Cancel and m_OK; the other buttons sit directly on this control.
		/// </summary>
		private System.Windows.Forms.Panel m_CommandsPanel;
		private System.Windows.Forms.Button m_Reset;
		private System.Windows.Forms.Button m_Cancel;
		private System.Windows.Forms.Button m_OK;
		private System.ComponentModel.Container components = null;

		public DRAROVIOAdjustments()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Only a managed Dispose call releases components, and it stays null until
				// something assigns it.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designner generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DRAROVIOAdjustments));
			this.m_BlankPage = new System.Windows.Forms.Button();
			this.m_Color = new System.Windows.Forms.Button();
			this.m_Skew = new System.Windows.Forms.Button();
			this.m_Noise = new System.Windows.Forms.Button();
			this.m_ControlsPanel = new System.Windows.Forms.Panel();
			this.m_DRAROVIOAdjustmentsLabel = new System.Windows.Forms.Label();
			this.m_Clarity = new System.Windows.Forms.Button();
			this.m_CommandsPanel = new System.Windows.Forms.Panel();
			this.m_Reset = new System.Windows.Forms.Button();
			this.m_Cancel = new System.Windows.Forms.Button();
			this.m_OK = new System.Windows.Forms.Button();
			this.m_CommandsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_BlankPage
			// 
			this.m_BlankPage.AccessibleDescription = ((string)(resources.GetObject("m_BlankPage.AccessibleDescription")));
			this.m_BlankPage.AccessibleName = ((string)(resources.GetObject("m_BlankPage.AccessibleName")));
			this.m_BlankPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_BlankPage.Anchor")));
			this.m_BlankPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BlankPage.BackgroundImage")));
			this.m_BlankPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_BlankPage.Dock")));
			this.m_BlankPage.Enabled = ((bool)(resources.GetObject("m_BlankPage.Enabled")));
			this.m_BlankPage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_BlankPage.FlatStyle")));
			this.m_BlankPage.Font = ((System.Drawing.Font)(resources.GetObject("m_BlankPage.Font")));
			this.m_BlankPage.Image = ((System.Drawing.Image)(resources.GetObject("m_BlankPage.Image")));
			this.m_BlankPage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BlankPage.ImageAlign")));
			this.m_BlankPage.ImageIndex = ((int)(resources.GetObject("m_BlankPage.ImageIndex")));
			this.m_BlankPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_BlankPage.ImeMode")));
			this.m_BlankPage.Location = ((System.Drawing.Point)(resources.GetObject("m_BlankPage.Location")));
			this.m_BlankPage.Name = "m_BlankPage";
			this.m_BlankPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_BlankPage.RightToLeft")));
			this.m_BlankPage.Size = ((System.Drawing.Size)(resources.GetObject("m_BlankPage.Size")));
			this.m_BlankPage.TabIndex = ((int)(resources.GetObject("m_BlankPage.TabIndex")));
			this.m_BlankPage.Text = resources.GetString("m_BlankPage.Text");
			this.m_BlankPage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BlankPage.TextAlign")));
			this.m_BlankPage.Visible = ((bool)(resources.GetObject("m_BlankPage.Visible")));
			// 
			// m_Color
			// 
			this.m_Color.AccessibleDescription = ((string)(resources.GetObject("m_Color.AccessibleDescription")));
			this.m_Color.AccessibleName = ((string)(resources.GetObject("m_Color.AccessibleName")));
			this.m_Color.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_Color.Anchor")));
			this.m_Color.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_Color.BackgroundImage")));
			this.m_Color.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_Color.Dock")));
			this.m_Color.Enabled = ((bool)(resources.GetObject("m_Color.Enabled")));
			this.m_Color.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_Color.FlatStyle")));
			this.m_Color.Font = ((System.Drawing.Font)(resources.GetObject("m_Color.Font")));
			this.m_Color.Image = ((System.Drawing.Image)(resources.GetObject("m_Color.Image")));
			this.m_Color.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Color.ImageAlign")));
			this.m_Color.ImageIndex = ((int)(resources.GetObject("m_Color.ImageIndex")));
			this.m_Color.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_Color.ImeMode")));
			this.m_Color.Location = ((System.Drawing.Point)(resources.GetObject("m_Color.Location")));
			this.m_Color.Name = "m_Color";
			this.m_Color.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_Color.RightToLeft")));
			this.m_Color.Size = ((System.Drawing.Size)(resources.GetObject("m_Color.Size")));
			this.m_Color.TabIndex = ((int)(resources.GetObject("m_Color.TabIndex")));
			this.m_Color.Text = resources.GetString("m_Color.Text");
			this.m_Color.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Color.TextAlign")));
			this.m_Color.Visible = ((bool)(resources.GetObject("m_Color.Visible")));
			// 
			// m_Skew
			// 
			this.m_Skew.AccessibleDescription = ((string)(resources.GetObject("m_Skew.AccessibleDescription")));
			this.m_Skew.AccessibleName = ((string)(resources.GetObject("m_Skew.AccessibleName")));
			this.m_Skew.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_Skew.Anchor")));
			this.m_Skew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_Skew.BackgroundImage")));
			this.m_Skew.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_Skew.Dock")));
			this.m_Skew.Enabled = ((bool)(resources.GetObject("m_Skew.Enabled")));
			this.m_Skew.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_Skew.FlatStyle")));
			this.m_Skew.Font = ((System.Drawing.Font)(resources.GetObject("m_Skew.Font")));
			this.m_Skew.Image = ((System.Drawing.Image)(resources.GetObject("m_Skew.Image")));
			this.m_Skew.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Skew.ImageAlign")));
			this.m_Skew.ImageIndex = ((int)(resources.GetObject("m_Skew.ImageIndex")));
			this.m_Skew.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_Skew.ImeMode")));
			this.m_Skew.Location = ((System.Drawing.Point)(resources.GetObject("m_Skew.Location")));
			this.m_Skew.Name = "m_Skew";
			this.m_Skew.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_Skew.RightToLeft")));
			this.m_Skew.Size = ((System.Drawing.Size)(resources.GetObject("m_Skew.Size")));
			this.m_Skew.TabIndex = ((int)(resources.GetObject("m_Skew.TabIndex")));
			this.m_Skew.Text = resources.GetString("m_Skew.Text");
			this.m_Skew.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Skew.TextAlign")));
			this.m_Skew.Visible = ((bool)(resources.GetObject("m_Skew.Visible")));
			// 
			// m_Noise
			// 
			this.m_Noise.AccessibleDescription = ((string)(resources.GetObject("m_Noise.AccessibleDescription")));
			this.m_Noise.AccessibleName = ((string)(resources.GetObject("m_Noise.AccessibleName")));
			this.m_Noise.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_Noise.Anchor")));
			this.m_Noise.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_Noise.BackgroundImage")));
			this.m_Noise.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_Noise.Dock")));
			this.m_Noise.Enabled = ((bool)(resources.GetObject("m_Noise.Enabled")));
			this.m_Noise.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_Noise.FlatStyle")));
			this.m_Noise.Font = ((System.Drawing.Font)(resources.GetObject("m_Noise.Font")));
			this.m_Noise.Image = ((System.Drawing.Image)(resources.GetObject("m_Noise.Image")));
			this.m_Noise.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Noise.ImageAlign")));
			this.m_Noise.ImageIndex = ((int)(resources.GetObject("m_Noise.ImageIndex")));
			this.m_Noise.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_Noise.ImeMode")));
			this.m_Noise.Location = ((System.Drawing.Point)(resources.GetObject("m_Noise.Location")));
			this.m_Noise.Name = "m_Noise";
			this.m_Noise.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_Noise.RightToLeft")));
			this.m_Noise.Size = ((System.Drawing.Size)(resources.GetObject("m_Noise.Size")));
			this.m_Noise.TabIndex = ((int)(resources.GetObject("m_Noise.TabIndex")));
			this.m_Noise.Text = resources.GetString("m_Noise.Text");
			this.m_Noise.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Noise.TextAlign")));
			this.m_Noise.Visible = ((bool)(resources.GetObject("m_Noise.Visible")));
			// 
			// m_ControlsPanel
			// 
			this.m_ControlsPanel.AccessibleDescription = ((string)(resources.GetObject("m_ControlsPanel.AccessibleDescription")));
			this.m_ControlsPanel.AccessibleName = ((string)(resources.GetObject("m_ControlsPanel.AccessibleName")));
			this.m_ControlsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_ControlsPanel.Anchor")));
			this.m_ControlsPanel.AutoScroll = ((bool)(resources.GetObject("m_ControlsPanel.AutoScroll")));
			this.m_ControlsPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_ControlsPanel.AutoScrollMargin")));
			this.m_ControlsPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_ControlsPanel.AutoScrollMinSize")));
			this.m_ControlsPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ControlsPanel.BackgroundImage")));
			this.m_ControlsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ControlsPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_ControlsPanel.Dock")));
			this.m_ControlsPanel.Enabled = ((bool)(resources.GetObject("m_ControlsPanel.Enabled")));
			this.m_ControlsPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_ControlsPanel.Font")));
			this.m_ControlsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_ControlsPanel.ImeMode")));
			this.m_ControlsPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_ControlsPanel.Location")));
			this.m_ControlsPanel.Name = "m_ControlsPanel";
			this.m_ControlsPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_ControlsPanel.RightToLeft")));
			this.m_ControlsPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_ControlsPanel.Size")));
			this.m_ControlsPanel.TabIndex = ((int)(resources.GetObject("m_ControlsPanel.TabIndex")));
			this.m_ControlsPanel.Text = resources.GetString("m_ControlsPanel.Text");
			this.m_ControlsPanel.Visible = ((bool)(resources.GetObject("m_ControlsPanel.Visible")));
			// 
			// m_DRAROVIOAdjustmentsLabel
			// 
			this.m_DRAROVIOAdjustmentsLabel.AccessibleDescription = ((string)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.AccessibleDescription")));
			this.m_DRAROVIOAdjustmentsLabel.AccessibleName = ((string)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.AccessibleName")));
			this.m_DRAROVIOAdjustmentsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Anchor")));
			this.m_DRAROVIOAdjustmentsLabel.AutoSize = ((bool)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.AutoSize")));
			this.m_DRAROVIOAdjustmentsLabel.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.m_DRAROVIOAdjustmentsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Dock")));
			this.m_DRAROVIOAdjustmentsLabel.Enabled = ((bool)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Enabled")));
			this.m_DRAROVIOAdjustmentsLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Font")));
			this.m_DRAROVIOAdjustmentsLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.m_DRAROVIOAdjustmentsLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Image")));
			this.m_DRAROVIOAdjustmentsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.ImageAlign")));
			this.m_DRAROVIOAdjustmentsLabel.ImageIndex = ((int)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.ImageIndex")));
			this.m_DRAROVIOAdjustmentsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.ImeMode")));
			this.m_DRAROVIOAdjustmentsLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Location")));
			this.m_DRAROVIOAdjustmentsLabel.Name = "m_DRAROVIOAdjustmentsLabel";
			this.m_DRAROVIOAdjustmentsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.RightToLeft")));
			this.m_DRAROVIOAdjustmentsLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Size")));
			this.m_DRAROVIOAdjustmentsLabel.TabIndex = ((int)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.TabIndex")));
			this.m_DRAROVIOAdjustmentsLabel.Text = resources.GetString("m_DRAROVIOAdjustmentsLabel.Text");
			this.m_DRAROVIOAdjustmentsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.TextAlign")));
			this.m_DRAROVIOAdjustmentsLabel.Visible = ((bool)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Visible")));
			// 
			// m_Clarity
			// 
			this.m_Clarity.AccessibleDescription = ((string)(resources.GetObject("m_Clarity.AccessibleDescription")));
			this.m_Clarity.AccessibleName = ((string)(resources.GetObject("m_Clarity.AccessibleName")));
			this.m_Clarity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_Clarity.Anchor")));
			this.m_Clarity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_Clarity.BackgroundImage")));
			this.m_Clarity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_Clarity.Dock")));
			this.m_Clarity.Enabled = ((bool)(resources.GetObject("m_Clarity.Enabled")));
			this.m_Clarity.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_Clarity.FlatStyle")));
			this.m_Clarity.Font = ((System.Drawing.Font)(resources.GetObject("m_Clarity.Font")));
			this.m_Clarity.Image = ((System.Drawing.Image)(resources.GetObject("m_Clarity.Image")));
			this.m_Clarity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Clarity.ImageAlign")));
			this.m_Clarity.ImageIndex = ((int)(resources.GetObject("m_Clarity.ImageIndex")));
			this.m_Clarity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_Clarity.ImeMode")));
			this.m_Clarity.Location = ((System.Drawing.Point)(resources.GetObject("m_Clarity.Location")));
			this.m_Clarity.Name = "m_Clarity";
			this.m_Clarity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_Clarity.RightToLeft")));
			this.m_Clarity.Size = ((System.Drawing.Size)(resources.GetObject("m_Clarity.Size")));
			this.m_Clarity.TabIndex = ((int)(resources.GetObject("m_Clarity.TabIndex")));
			this.m_Clarity.Text = resources.GetString("m_Clarity.Text");
			this.m_Clarity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Clarity.TextAlign")));
			this.m_Clarity.Visible = ((bool)(resources.GetObject("m_Clarity.Visible")));
			// 
			// m_CommandsPanel
			// 
			this.m_CommandsPanel.AccessibleDescription = ((string)(resources.GetObject("m_CommandsPanel.AccessibleDescription")));
			this.m_CommandsPanel.AccessibleName = ((string)(resources.GetObject("m_CommandsPanel.AccessibleName")));
			this.m_CommandsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_CommandsPanel.Anchor")));
			this.m_CommandsPanel.AutoScroll = ((bool)(resources.GetObject("m_CommandsPanel.AutoScroll")));
			this.m_CommandsPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_CommandsPanel.AutoScrollMargin")));
			this.m_CommandsPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_CommandsPanel.AutoScrollMinSize")));
			this.m_CommandsPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_CommandsPanel.BackgroundImage")));
			this.m_CommandsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_CommandsPanel.Controls.Add(this.m_Reset);
			this.m_CommandsPanel.Controls.Add(this.m_Cancel);
			this.m_CommandsPanel.Controls.Add(this.m_OK);
			this.m_CommandsPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_CommandsPanel.Dock")));
			this.m_CommandsPanel.Enabled = ((bool)(resources.GetObject("m_CommandsPanel.Enabled")));
			this.m_CommandsPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_CommandsPanel.Font")));
			this.m_CommandsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_CommandsPanel.ImeMode")));
			this.m_CommandsPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_CommandsPanel.Location")));
			this.m_CommandsPanel.Name = "m_CommandsPanel";
			this.m_CommandsPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_CommandsPanel.RightToLeft")));
			this.m_CommandsPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_CommandsPanel.Size")));
			this.m_CommandsPanel.TabIndex = ((int)(resources.GetObject("m_CommandsPanel.TabIndex")));
			this.m_CommandsPanel.Text = resources.GetString("m_CommandsPanel.Text");
			this.m_CommandsPanel.Visible = ((bool)(resources.GetObject("m_CommandsPanel.Visible")));
			// 
			// m_Reset
			// 
			this.m_Reset.AccessibleDescription = ((string)(resources.GetObject("m_Reset.AccessibleDescription")));
			this.m_Reset.AccessibleName = ((string)(resources.GetObject("m_Reset.AccessibleName")));
			this.m_Reset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_Reset.Anchor")));
			this.m_Reset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_Reset.BackgroundImage")));
			this.m_Reset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_Reset.Dock")));
			this.m_Reset.Enabled = ((bool)(resources.GetObject("m_Reset.Enabled")));
			this.m_Reset.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_Reset.FlatStyle")));
			this.m_Reset.Font = ((System.Drawing.Font)(resources.GetObject("m_Reset.Font")));
			this.m_Reset.Image = ((System.Drawing.Image)(resources.GetObject("m_Reset.Image")));
			this.m_Reset.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Reset.ImageAlign")));
			this.m_Reset.ImageIndex = ((int)(resources.GetObject("m_Reset.ImageIndex")));
			this.m_Reset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_Reset.ImeMode")));
			this.m_Reset.Location = ((System.Drawing.Point)(resources.GetObject("m_Reset.Location")));
			this.m_Reset.Name = "m_Reset";
			this.m_Reset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_Reset.RightToLeft")));
			this.m_Reset.Size = ((System.Drawing.Size)(resources.GetObject("m_Reset.Size")));
			this.m_Reset.TabIndex = ((int)(resources.GetObject("m_Reset.TabIndex")));
			this.m_Reset.Text = resources.GetString("m_Reset.Text");
			this.m_Reset.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Reset.TextAlign")));
			this.m_Reset.Visible = ((bool)(resources.GetObject("m_Reset.Visible")));
			// 
			// m_Cancel
			// 
			this.m_Cancel.AccessibleDescription = ((string)(resources.GetObject("m_Cancel.AccessibleDescription")));
			this.m_Cancel.AccessibleName = ((string)(resources.GetObject("m_Cancel.AccessibleName")));
			this.m_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_Cancel.Anchor")));
			this.m_Cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_Cancel.BackgroundImage")));
			this.m_Cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_Cancel.Dock")));
			this.m_Cancel.Enabled = ((bool)(resources.GetObject("m_Cancel.Enabled")));
			this.m_Cancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_Cancel.FlatStyle")));
			this.m_Cancel.Font = ((System.Drawing.Font)(resources.GetObject("m_Cancel.Font")));
			this.m_Cancel.Image = ((System.Drawing.Image)(resources.GetObject("m_Cancel.Image")));
			this.m_Cancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Cancel.ImageAlign")));
			this.m_Cancel.ImageIndex = ((int)(resources.GetObject("m_Cancel.ImageIndex")));
			this.m_Cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_Cancel.ImeMode")));
			this.m_Cancel.Location = ((System.Drawing.Point)(resources.GetObject("m_Cancel.Location")));
			this.m_Cancel.Name = "m_Cancel";
			this.m_Cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_Cancel.RightToLeft")));
			this.m_Cancel.Size = ((System.Drawing.Size)(resources.GetObject("m_Cancel.Size")));
			this.m_Cancel.TabIndex = ((int)(resources.GetObject("m_Cancel.TabIndex")));
			this.m_Cancel.Text = resources.GetString("m_Cancel.Text");
			this.m_Cancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Cancel.TextAlign")));
			this.m_Cancel.Visible = ((bool)(resources.GetObject("m_Cancel.Visible")));
			// 
			// m_OK
			// 
			this.m_OK.AccessibleDescription = ((string)(resources.GetObject("m_OK.AccessibleDescription")));
			this.m_OK.AccessibleName = ((string)(resources.GetObject("m_OK.AccessibleName")));
			this.m_OK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_OK.Anchor")));
			this.m_OK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_OK.BackgroundImage")));
			this.m_OK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_OK.Dock")));
			this.m_OK.Enabled = ((bool)(resources.GetObject("m_OK.Enabled")));
			this.m_OK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_OK.FlatStyle")));
			this.m_OK.Font = ((System.Drawing.Font)(resources.GetObject("m_OK.Font")));
			this.m_OK.Image = ((System.Drawing.Image)(resources.GetObject("m_OK.Image")));
			this.m_OK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_OK.ImageAlign")));
			this.m_OK.ImageIndex = ((int)(resources.GetObject("m_OK.ImageIndex")));
			this.m_OK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_OK.ImeMode")));
			this.m_OK.Location = ((System.Drawing.Point)(resources.GetObject("m_OK.Location")));
			this.m_OK.Name = "m_OK";
			this.m_OK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_OK.RightToLeft")));
			this.m_OK.Size = ((System.Drawing.Size)(resources.GetObject("m_OK.Size")));
			this.m_OK.TabIndex = ((int)(resources.GetObject("m_OK.TabIndex")));
			this.m_OK.Text = resources.GetString("m_OK.Text");
			this.m_OK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_OK.TextAlign")));
			this.m_OK.Visible = ((bool)(resources.GetObject("m_OK.Visible")));
			// 
			// DRAROVIOAdjustments
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_BlankPage);
			this.Controls.Add(this.m_Color);
			this.Controls.Add(this.m_Skew);
			this.Controls.Add(this.m_Noise);
			this.Controls.Add(this.m_ControlsPanel);
			this.Controls.Add(this.m_DRAROVIOAdjustmentsLabel);
			this.Controls.Add(this.m_Clarity);
			this.Controls.Add(this.m_CommandsPanel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DRAROVIOAdjustments";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.keyPress);
			this.m_CommandsPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void keyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}
	}
}
