/*
 * A panel of four check boxes (deskew, auto-crop, edge cleanup, auto-orientation) that mirrors and
 * edits four values held in a SettingsInterface. GetSettings reads the values into the m_Enable
 * fields and the boxes, then records them as a saved snapshot. A user click updates one field and
 * asks the parent InteractiveViewer to start its update delay timer. When TimerExpired runs,
 * OnSetSettings moves onto the control's thread and SetSettings writes all four values, processes
 * the image, and puts the snapshot back if processing did not complete. Initialize must run before
 * anything is read, and after Terminate both GetSettings and SetSettings skip their work.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using Drarovio.ScanApp;
using Drarovio.ScanApp.Utility;

namespace Drarovio.ScanApp.Viewer.InteractiveViewer
{
	public class Skew : DRAROVIOUserControl
	{
		private const int c_TrackerOffset = 14;

		private System.Windows.Forms.GroupBox grpDeskewAndCrop;
		private System.Windows.Forms.CheckBox chkEdgeCleanup;
		private System.Windows.Forms.CheckBox chkAutoCrop;
		private System.Windows.Forms.CheckBox chkDeskew;
		private SkewAngle AngleChart;
		private System.Windows.Forms.CheckBox chkAutoOrientation;
		private System.Windows.Forms.Timer DelayedUpdateTimer;
		private System.Windows.Forms.Timer ForcedUpdateTimer;
		private System.ComponentModel.IContainer components;
		private SettingsInterface m_Settings;
		/// <summary>
		/// Gates every CheckedChanged handler, so that GetSettings can set Checked without the
		/// handlers treating it as a user edit.
		/// </summary>
		private bool m_RespondToUIChanges = true;
		/// <summary>
		/// Gates the timer start in the handlers and the write in SetSettings and TimerExpired.
		/// </summary>
		private bool m_SendChangesToServer = true;
		private bool m_EnableDeskew = true;
		/// <summary>
		/// The _Saved fields hold the values from the last GetSettings; RestoreSettings writes them
		/// back when processing fails.
		/// </summary>
		private bool m_EnableDeskew_Saved = true;
		private bool m_EnableCrop = true;
		private bool m_EnableCrop_Saved = true;
		private bool m_EnableEdgeCleanup = true;
		private bool m_EnableEdgeCleanup_Saved = true;
		private bool m_EnableAutoOrientation = false;
		private bool m_EnableAutoOrientation_Saved = false;
		/// <summary>
		/// OnSetSettings uses this to re-invoke itself on the control's thread.
		/// </summary>
		public Skew.SetSettingsDelegate m_SetSettingsDelegate;

		private InteractiveViewer m_Parent;

		public Skew() 
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			AngleChart.Visible = false;
			// DelayedUpdateTimer is only ever disabled here and in StopTimer; StartTimer hands the
			// delay to the parent instead of starting this timer.
			DelayedUpdateTimer.Enabled = false;
			m_SetSettingsDelegate = new Skew.SetSettingsDelegate(OnSetSettings);
		}

		public void ResetSkewAngle()
		{
			AngleChart.Angle = 0.0;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Skew));
			this.grpDeskewAndCrop = new System.Windows.Forms.GroupBox();
			this.chkAutoOrientation = new System.Windows.Forms.CheckBox();
			this.chkEdgeCleanup = new System.Windows.Forms.CheckBox();
			this.chkAutoCrop = new System.Windows.Forms.CheckBox();
			this.chkDeskew = new System.Windows.Forms.CheckBox();
			this.AngleChart = new SkewAngle();
			this.DelayedUpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.ForcedUpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.grpDeskewAndCrop.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpDeskewAndCrop
			// 
			this.grpDeskewAndCrop.AccessibleDescription = resources.GetString("grpDeskewAndCrop.AccessibleDescription");
			this.grpDeskewAndCrop.AccessibleName = resources.GetString("grpDeskewAndCrop.AccessibleName");
			this.grpDeskewAndCrop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpDeskewAndCrop.Anchor")));
			this.grpDeskewAndCrop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpDeskewAndCrop.BackgroundImage")));
			this.grpDeskewAndCrop.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.chkAutoOrientation,
																							this.chkEdgeCleanup,
																							this.chkAutoCrop,
																							this.chkDeskew});
			this.grpDeskewAndCrop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpDeskewAndCrop.Dock")));
			this.grpDeskewAndCrop.Enabled = ((bool)(resources.GetObject("grpDeskewAndCrop.Enabled")));
			this.grpDeskewAndCrop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpDeskewAndCrop.Font = ((System.Drawing.Font)(resources.GetObject("grpDeskewAndCrop.Font")));
			this.grpDeskewAndCrop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpDeskewAndCrop.ImeMode")));
			this.grpDeskewAndCrop.Location = ((System.Drawing.Point)(resources.GetObject("grpDeskewAndCrop.Location")));
			this.grpDeskewAndCrop.Name = "grpDeskewAndCrop";
			this.grpDeskewAndCrop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpDeskewAndCrop.RightToLeft")));
			this.grpDeskewAndCrop.Size = ((System.Drawing.Size)(resources.GetObject("grpDeskewAndCrop.Size")));
			this.grpDeskewAndCrop.TabIndex = ((int)(resources.GetObject("grpDeskewAndCrop.TabIndex")));
			this.grpDeskewAndCrop.TabStop = false;
			this.grpDeskewAndCrop.Text = resources.GetString("grpDeskewAndCrop.Text");
			this.grpDeskewAndCrop.Visible = ((bool)(resources.GetObject("grpDeskewAndCrop.Visible")));
			// 
			// chkAutoOrientation
			// 
			this.chkAutoOrientation.AccessibleDescription = resources.GetString("chkAutoOrientation.AccessibleDescription");
			this.chkAutoOrientation.AccessibleName = resources.GetString("chkAutoOrientation.AccessibleName");
			this.chkAutoOrientation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkAutoOrientation.Anchor")));
			this.chkAutoOrientation.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkAutoOrientation.Appearance")));
			this.chkAutoOrientation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAutoOrientation.BackgroundImage")));
			this.chkAutoOrientation.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoOrientation.CheckAlign")));
			this.chkAutoOrientation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkAutoOrientation.Dock")));
			this.chkAutoOrientation.Enabled = ((bool)(resources.GetObject("chkAutoOrientation.Enabled")));
			this.chkAutoOrientation.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkAutoOrientation.FlatStyle")));
			this.chkAutoOrientation.Font = ((System.Drawing.Font)(resources.GetObject("chkAutoOrientation.Font")));
			this.chkAutoOrientation.Image = ((System.Drawing.Image)(resources.GetObject("chkAutoOrientation.Image")));
			this.chkAutoOrientation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoOrientation.ImageAlign")));
			this.chkAutoOrientation.ImageIndex = ((int)(resources.GetObject("chkAutoOrientation.ImageIndex")));
			this.chkAutoOrientation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkAutoOrientation.ImeMode")));
			this.chkAutoOrientation.Location = ((System.Drawing.Point)(resources.GetObject("chkAutoOrientation.Location")));
			this.chkAutoOrientation.Name = "chkAutoOrientation";
			this.chkAutoOrientation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkAutoOrientation.RightToLeft")));
			this.chkAutoOrientation.Size = ((System.Drawing.Size)(resources.GetObject("chkAutoOrientation.Size")));
			this.chkAutoOrientation.TabIndex = ((int)(resources.GetObject("chkAutoOrientation.TabIndex")));
			this.chkAutoOrientation.Text = resources.GetString("chkAutoOrientation.Text");
			this.chkAutoOrientation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoOrientation.TextAlign")));
			this.chkAutoOrientation.Visible = ((bool)(resources.GetObject("chkAutoOrientation.Visible")));
			this.chkAutoOrientation.CheckedChanged += new System.EventHandler(this.chkAutoOrientation_CheckedChanged);
			// 
			// chkEdgeCleanup
			// 
			this.chkEdgeCleanup.AccessibleDescription = resources.GetString("chkEdgeCleanup.AccessibleDescription");
			this.chkEdgeCleanup.AccessibleName = resources.GetString("chkEdgeCleanup.AccessibleName");
			this.chkEdgeCleanup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkEdgeCleanup.Anchor")));
			this.chkEdgeCleanup.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkEdgeCleanup.Appearance")));
			this.chkEdgeCleanup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkEdgeCleanup.BackgroundImage")));
			this.chkEdgeCleanup.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEdgeCleanup.CheckAlign")));
			this.chkEdgeCleanup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkEdgeCleanup.Dock")));
			this.chkEdgeCleanup.Enabled = ((bool)(resources.GetObject("chkEdgeCleanup.Enabled")));
			this.chkEdgeCleanup.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkEdgeCleanup.FlatStyle")));
			this.chkEdgeCleanup.Font = ((System.Drawing.Font)(resources.GetObject("chkEdgeCleanup.Font")));
			this.chkEdgeCleanup.Image = ((System.Drawing.Image)(resources.GetObject("chkEdgeCleanup.Image")));
			this.chkEdgeCleanup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEdgeCleanup.ImageAlign")));
			this.chkEdgeCleanup.ImageIndex = ((int)(resources.GetObject("chkEdgeCleanup.ImageIndex")));
			this.chkEdgeCleanup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkEdgeCleanup.ImeMode")));
			this.chkEdgeCleanup.Location = ((System.Drawing.Point)(resources.GetObject("chkEdgeCleanup.Location")));
			this.chkEdgeCleanup.Name = "chkEdgeCleanup";
			this.chkEdgeCleanup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkEdgeCleanup.RightToLeft")));
			this.chkEdgeCleanup.Size = ((System.Drawing.Size)(resources.GetObject("chkEdgeCleanup.Size")));
			this.chkEdgeCleanup.TabIndex = ((int)(resources.GetObject("chkEdgeCleanup.TabIndex")));
			this.chkEdgeCleanup.Text = resources.GetString("chkEdgeCleanup.Text");
			this.chkEdgeCleanup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEdgeCleanup.TextAlign")));
			this.chkEdgeCleanup.Visible = ((bool)(resources.GetObject("chkEdgeCleanup.Visible")));
			this.chkEdgeCleanup.CheckedChanged += new System.EventHandler(this.chkEdgeCleanup_CheckedChanged);
			// 
			// chkAutoCrop
			// 
			this.chkAutoCrop.AccessibleDescription = resources.GetString("chkAutoCrop.AccessibleDescription");
			this.chkAutoCrop.AccessibleName = resources.GetString("chkAutoCrop.AccessibleName");
			this.chkAutoCrop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkAutoCrop.Anchor")));
			this.chkAutoCrop.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkAutoCrop.Appearance")));
			this.chkAutoCrop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAutoCrop.BackgroundImage")));
			this.chkAutoCrop.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoCrop.CheckAlign")));
			this.chkAutoCrop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkAutoCrop.Dock")));
			this.chkAutoCrop.Enabled = ((bool)(resources.GetObject("chkAutoCrop.Enabled")));
			this.chkAutoCrop.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkAutoCrop.FlatStyle")));
			this.chkAutoCrop.Font = ((System.Drawing.Font)(resources.GetObject("chkAutoCrop.Font")));
			this.chkAutoCrop.Image = ((System.Drawing.Image)(resources.GetObject("chkAutoCrop.Image")));
			this.chkAutoCrop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoCrop.ImageAlign")));
			this.chkAutoCrop.ImageIndex = ((int)(resources.GetObject("chkAutoCrop.ImageIndex")));
			this.chkAutoCrop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkAutoCrop.ImeMode")));
			this.chkAutoCrop.Location = ((System.Drawing.Point)(resources.GetObject("chkAutoCrop.Location")));
			this.chkAutoCrop.Name = "chkAutoCrop";
			this.chkAutoCrop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkAutoCrop.RightToLeft")));
			this.chkAutoCrop.Size = ((System.Drawing.Size)(resources.GetObject("chkAutoCrop.Size")));
			this.chkAutoCrop.TabIndex = ((int)(resources.GetObject("chkAutoCrop.TabIndex")));
			this.chkAutoCrop.Text = resources.GetString("chkAutoCrop.Text");
			this.chkAutoCrop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoCrop.TextAlign")));
			this.chkAutoCrop.Visible = ((bool)(resources.GetObject("chkAutoCrop.Visible")));
			this.chkAutoCrop.CheckedChanged += new System.EventHandler(this.chkAutoCrop_CheckedChanged);
			// 
			// chkDeskew
			// 
			this.chkDeskew.AccessibleDescription = resources.GetString("chkDeskew.AccessibleDescription");
			this.chkDeskew.AccessibleName = resources.GetString("chkDeskew.AccessibleName");
			this.chkDeskew.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkDeskew.Anchor")));
			this.chkDeskew.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkDeskew.Appearance")));
			this.chkDeskew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDeskew.BackgroundImage")));
			this.chkDeskew.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDeskew.CheckAlign")));
			this.chkDeskew.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkDeskew.Dock")));
			this.chkDeskew.Enabled = ((bool)(resources.GetObject("chkDeskew.Enabled")));
			this.chkDeskew.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkDeskew.FlatStyle")));
			this.chkDeskew.Font = ((System.Drawing.Font)(resources.GetObject("chkDeskew.Font")));
			this.chkDeskew.Image = ((System.Drawing.Image)(resources.GetObject("chkDeskew.Image")));
			this.chkDeskew.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDeskew.ImageAlign")));
			this.chkDeskew.ImageIndex = ((int)(resources.GetObject("chkDeskew.ImageIndex")));
			this.chkDeskew.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkDeskew.ImeMode")));
			this.chkDeskew.Location = ((System.Drawing.Point)(resources.GetObject("chkDeskew.Location")));
			this.chkDeskew.Name = "chkDeskew";
			this.chkDeskew.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkDeskew.RightToLeft")));
			this.chkDeskew.Size = ((System.Drawing.Size)(resources.GetObject("chkDeskew.Size")));
			this.chkDeskew.TabIndex = ((int)(resources.GetObject("chkDeskew.TabIndex")));
			this.chkDeskew.Text = resources.GetString("chkDeskew.Text");
			this.chkDeskew.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDeskew.TextAlign")));
			this.chkDeskew.Visible = ((bool)(resources.GetObject("chkDeskew.Visible")));
			this.chkDeskew.CheckedChanged += new System.EventHandler(this.chkDeskew_CheckedChanged);
			// 
			// AngleChart
			// 
			this.AngleChart.AccessibleDescription = resources.GetString("AngleChart.AccessibleDescription");
			this.AngleChart.AccessibleName = resources.GetString("AngleChart.AccessibleName");
			this.AngleChart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AngleChart.Anchor")));
			this.AngleChart.Angle = 0;
			this.AngleChart.AutoScroll = ((bool)(resources.GetObject("AngleChart.AutoScroll")));
			this.AngleChart.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("AngleChart.AutoScrollMargin")));
			this.AngleChart.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("AngleChart.AutoScrollMinSize")));
			this.AngleChart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AngleChart.BackgroundImage")));
			this.AngleChart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("AngleChart.Dock")));
			this.AngleChart.Enabled = ((bool)(resources.GetObject("AngleChart.Enabled")));
			this.AngleChart.Font = ((System.Drawing.Font)(resources.GetObject("AngleChart.Font")));
			this.AngleChart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AngleChart.ImeMode")));
			this.AngleChart.Location = ((System.Drawing.Point)(resources.GetObject("AngleChart.Location")));
			this.AngleChart.Name = "AngleChart";
			this.AngleChart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("AngleChart.RightToLeft")));
			this.AngleChart.Size = ((System.Drawing.Size)(resources.GetObject("AngleChart.Size")));
			this.AngleChart.TabIndex = ((int)(resources.GetObject("AngleChart.TabIndex")));
			this.AngleChart.Visible = ((bool)(resources.GetObject("AngleChart.Visible")));
			// 
			// DelayedUpdateTimer
			// 
			this.DelayedUpdateTimer.Interval = 300;
			this.DelayedUpdateTimer.Tick += new System.EventHandler(this.TimerExpired);
			// 
			// ForcedUpdateTimer
			// 
			this.ForcedUpdateTimer.Interval = 900;
			// 
			// Skew
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.AngleChart,
																		  this.grpDeskewAndCrop});
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Skew";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Skew_HelpRequested);
			this.grpDeskewAndCrop.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public bool RespondToUIChanges
		{
			get {return m_RespondToUIChanges;}
			set {m_RespondToUIChanges = value;}
		}

		public bool SendChangesToServer
		{
			get {return m_SendChangesToServer;}
			set {m_SendChangesToServer = value;}
		}

		public InteractiveViewer ParentControl
		{
			get {return m_Parent;}
			set {m_Parent = value;}
		}

		/// <summary>
		/// Resets the flags and fields to their defaults, then GetSettings replaces them with the
		/// stored values when SettingsIF is not null.
		/// </summary>
		public void Initialize (SettingsInterface SettingsIF)
		{
			try
			{
				EventLogger.log ("Skew Initialize Entry");
				m_Settings = SettingsIF;
				m_RespondToUIChanges = true;
				m_SendChangesToServer = true;
				m_EnableDeskew = true;
				m_EnableCrop   = true;
				m_EnableEdgeCleanup = true;
				m_EnableAutoOrientation = false;
				AngleChart.Initialize();
				GetSettings();
			}
			finally
			{
				EventLogger.log ("Skew Initialize Exit");
			}
		}
	
		public void Terminate ()
		{
			try
			{
				EventLogger.log ("Skew Terminate Entry");
				m_Settings = null;
			}
			finally
			{
				EventLogger.log ("Skew Terminate Exit");
			}
		}

		/// <summary>
		/// Creates a ResourceManager on each read and returns the control's designed size from
		/// resources.
		/// </summary>
		public Size MinSize
		{
			get 
			{
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Skew));
				return ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			}
		}

		public void UpdateControls()
		{
			try
			{
				EventLogger.log ("Skew UpdateControls Entry");
				GetSettings();
			}
			finally
			{
				EventLogger.log ("Skew UpdateControls Exit");
			}
		}
			
		/// <summary>
		/// Does nothing when m_Settings is null. Its finally block sets both flags back to true
		/// whatever they were before the call.
		/// </summary>
		private void GetSettings ()
		{
			try
			{
				EventLogger.log ("Skew GetSettings Entry");
				if (m_Settings != null)
				{
					// Both flags go off so that setting Checked below cannot start a delayed write
					// of the values still being loaded.
					SendChangesToServer = false;
					RespondToUIChanges = false;

					int IntSetting = (int)m_Settings.GetSetting ("GrayscaleDeskew");
					m_EnableDeskew = (IntSetting == 1);
					EventLogger.log ("Grayscale Deskew = " + m_EnableDeskew.ToString());
					
					IntSetting = (int)m_Settings.GetSetting ("AutoOrientationEnable");
					m_EnableAutoOrientation = (IntSetting == 1);
					// Auto-orientation is forced off, and 0 is written back, whenever
					// ManualOrientation reads as zero or more. For example, a result of 2 clears
					// the box even though the setting was 1.
					if (m_EnableAutoOrientation)
					{
						int NumOrientOptions = Convert.ToInt32 (m_Settings.GetResult ("ManualOrientation"));
						if (NumOrientOptions >= 0)
						{
							m_EnableAutoOrientation = false;
							object Param = 0;
							m_Settings.SetSetting ("AutoOrientationEnable", ref Param);
						}
					}
					EventLogger.log (" Enable Auto Orientation = " + m_EnableAutoOrientation.ToString());
					// Auto-orientation and crop are usable only while deskew is on, and edge
					// cleanup needs both deskew and crop.
					chkAutoOrientation.Enabled = m_EnableDeskew;
					chkAutoOrientation.Checked = m_EnableAutoOrientation;

					chkDeskew.Checked = m_EnableDeskew;

					chkAutoCrop.Visible = true;
					chkEdgeCleanup.Visible = true;

					IntSetting = (int)m_Settings.GetSetting ("CropEnable");
					m_EnableCrop = (IntSetting == 1);
					chkAutoCrop.Checked = m_EnableCrop;
					EventLogger.log (" Enable Crop = " + m_EnableCrop.ToString());

					if (m_EnableDeskew)
						chkAutoCrop.Enabled = true;
					else
						chkAutoCrop.Enabled = false;

					if ((m_EnableDeskew) && (m_EnableCrop))
						chkEdgeCleanup.Enabled = true;
					else
						chkEdgeCleanup.Enabled = false;

					IntSetting = (int)m_Settings.GetSetting ("BlackBorder");
					m_EnableEdgeCleanup = (IntSetting == 1);
					EventLogger.log (" Enable Edge Cleanup = " + m_EnableEdgeCleanup.ToString ());
					chkEdgeCleanup.Checked = m_EnableEdgeCleanup;

					// The snapshot is taken only after every read has succeeded.
					m_EnableAutoOrientation_Saved = m_EnableAutoOrientation;
					m_EnableCrop_Saved = m_EnableCrop;
					m_EnableDeskew_Saved = m_EnableDeskew;
					m_EnableEdgeCleanup_Saved = m_EnableEdgeCleanup;
				}
			}
			finally
			{
				SendChangesToServer = true;
				RespondToUIChanges = true;
				EventLogger.log ("Skew GetSettings Exit");
			}
		}

		/// <summary>
		/// The cursor and the chart's cursor are restored in the finally block, even when nothing
		/// was sent.
		/// </summary>
		private void SetSettings()
		{
			Cursor OldCursor = Cursor.Current;
			bool BusySetHere = false;
			AngleChart.CursorSet (Cursor.Current);

			try
			{
				EventLogger.log ("Skew SetSettings Entry");
				if ((m_Settings != null) && (SendChangesToServer))
				{
					Cursor.Current = Cursors.WaitCursor;
					InteractiveViewer.Changed = true;

					// Busy acts as a guard against overlapping writes, so while another caller
					// holds it, this call writes nothing. BusySetHere makes sure only the call
					// that set Busy clears it.
					if (!m_Settings.Busy)
					{
						m_Settings.Busy = true;
						BusySetHere = true;

						SetSkewSettings();

						EventLogger.log ("Performing rescan");
						m_Settings.ProcessImage ();

						// m_Settings is checked again after ProcessImage. If processing did not
						// complete, the last loaded values replace the ones just written.
						if ((m_Settings != null) && (!m_Settings.ProcessCompleted))
						{
							RestoreSettings();
						}
					}
				}
				else
				{
					EventLogger.log ("Skew SetSettings not executed. SendChangesToServer = " + SendChangesToServer.ToString ());
				}
			}
			finally
			{
				if (BusySetHere && (m_Settings != null))
					m_Settings.Busy = false;
				EventLogger.log ("Skew SetSettings Exit");
				Cursor.Current = OldCursor;
				AngleChart.CursorReset ();
			}
		}

		/// <summary>
		/// Each check-box handler stores the new state and, if sending is allowed, asks for a
		/// delayed write instead of writing at once.
		/// </summary>
		private void chkAutoOrientation_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (RespondToUIChanges)
				{
					m_EnableAutoOrientation = chkAutoOrientation.Checked;
					if (SendChangesToServer)
						StartTimer (Utility.SingleEventDelayTime);
				}
			}
			catch (Exception ex)
			{
				EventLogger.logException (ex);
				MessageBox.Show (ex.Message, "Error OccurredDuring Auto Orientation");
			}
		}

		private void chkEdgeCleanup_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (RespondToUIChanges)
				{
					m_EnableEdgeCleanup = chkEdgeCleanup.Checked;
					if (SendChangesToServer)
						StartTimer (Utility.SingleEventDelayTime);			
				}
			}
			catch (Exception ex)
			{
				EventLogger.logException (ex);
				MessageBox.Show (ex.Message, "Error OccurredDuring Edge Cleanup");
			}
		}

		private void chkAutoCrop_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (RespondToUIChanges)
				{
					m_EnableCrop = chkAutoCrop.Checked;
					// Edge cleanup follows crop here; crop is only enabled while deskew is on.
					if (m_EnableCrop)
						chkEdgeCleanup.Enabled = true;
					else
						chkEdgeCleanup.Enabled = false;
					if (SendChangesToServer)
						StartTimer (Utility.SingleEventDelayTime);
				}
			}
			catch (Exception ex)
			{
				EventLogger.logException (ex);
				MessageBox.Show (ex.Message, "Error OccurredWhile Setting AutoCrop");
			}
		}

		private void chkDeskew_CheckedChanged(object sender, System.EventArgs e)
		{
			// The current send flag is saved and sending is turned off while the dependent boxes
			// are re-enabled. The flag is put back before the timer starts and again in the catch.
			bool ChangeServerSetting = SendChangesToServer;
			SendChangesToServer = false;
			try
			{
				if (RespondToUIChanges)
				{
					m_EnableDeskew = chkDeskew.Checked;
					// All three dependent boxes are disabled first, and then re-enabled only when
					// deskew is on. Edge cleanup also needs crop.
					chkAutoCrop.Enabled = false;
					chkEdgeCleanup.Enabled = false;
					chkAutoOrientation.Enabled = false;

					if (m_EnableDeskew)
					{
						chkAutoCrop.Enabled = true;
						chkEdgeCleanup.Enabled = m_EnableCrop;
						chkAutoOrientation.Enabled = true;
					}

					SendChangesToServer = ChangeServerSetting;
					if (SendChangesToServer)
						StartTimer (Utility.SingleEventDelayTime);
				}
			}
			catch (Exception ex)
			{
				EventLogger.logException (ex);
				MessageBox.Show (ex.Message, "Error OccurredWhile Setting AutoDeskew");
				SendChangesToServer = ChangeServerSetting;
			}
		}

		private void SkewAngleChanged (object sender, SkewAngle.SkewAngleEventArgs e)
		{
			try
			{
				if (RespondToUIChanges)
				{
					m_EnableDeskew = false;

					if (Utility.AcceptButtonEnabled)
						StartTimer (Utility.MultiEventDelayTime);
					else
						StartTimer (Utility.SingleEventDelayTime);
				}
			}
			catch (Exception ex)
			{
				EventLogger.logException (ex);
				MessageBox.Show (ex.Message, "Error OccurredWhile Setting Skew Angle");
			}
		}

		/// <summary>
		/// Off the control's thread, the call re-enters through Invoke, which blocks until
		/// SetSettings finishes on that thread. On the control's thread, or when the delegate is
		/// null, SetSettings runs directly.
		/// </summary>
		private void OnSetSettings()
		{
			if (this.InvokeRequired)
			{
				if (m_SetSettingsDelegate != null)
				{
					this.Invoke (m_SetSettingsDelegate);
					return;
				}
			}

			SetSettings ();
		}

		/// <summary>
		/// Writes all four values in a fixed order. It expects m_Settings not to be null; both
		/// callers check it first.
		/// </summary>
		private void SetSkewSettings()
		{
			EventLogger.log ("Deskew enabled = " + m_EnableDeskew.ToString());
			object Param = Utility.ConvertToObject (m_EnableDeskew);
			m_Settings.SetSetting ("GrayscaleDeskew", ref Param);

			EventLogger.log ("Auto Crop enabled = " + m_EnableCrop.ToString());
			Param = Utility.ConvertToObject (m_EnableCrop);
			m_Settings.SetSetting ("CropEnable", ref Param);

			EventLogger.log ("Edge Cleanup enabled = " + m_EnableEdgeCleanup.ToString());
			Param = Utility.ConvertToObject (m_EnableEdgeCleanup);
			m_Settings.SetSetting ("BlackBorder", ref Param);

			EventLogger.log ("Auto Orientation Enable = " + m_EnableAutoOrientation.ToString());
			Param = Utility.ConvertToObject (m_EnableAutoOrientation);
			m_Settings.SetSetting ("AutoOrientationEnable", ref Param);
		}

		/// <summary>
		/// Writes the snapshot back to the settings, then asks the parent to refresh. The check
		/// boxes here are not touched.
		/// </summary>
		private void RestoreSettings()
		{
			if (m_Settings != null)
			{
				m_EnableDeskew = m_EnableDeskew_Saved;
				m_EnableCrop = m_EnableCrop_Saved;
				m_EnableEdgeCleanup = m_EnableEdgeCleanup_Saved;
				m_EnableAutoOrientation = m_EnableAutoOrientation_Saved;
				SetSkewSettings();

				if (m_Parent != null)
					m_Parent.UpdateInteractiveViewer();
			}
		}

		/// <summary>
		/// Locks on DelayedUpdateTimer, the same object StopTimer locks on. Any exception from the
		/// parent is logged and swallowed.
		/// </summary>
		private void StartTimer (int DelayTime)
		{
			try
			{
				Monitor.Enter (DelayedUpdateTimer);
				if (m_Parent != null)
				{
					m_Parent.StartUpdateDelayTimer (DelayTime, this);
				}
			}
			catch (Exception ex)
			{
				EventLogger.logException (ex);
			}
			finally
			{
				Monitor.Exit (DelayedUpdateTimer);
			}
		}

		private void StopTimer()
		{
			try
			{
				Monitor.Enter (DelayedUpdateTimer);
				DelayedUpdateTimer.Enabled = false;
			}
			catch (Exception ex)
			{
				EventLogger.logException (ex);
			}
			finally
			{
				Monitor.Exit (DelayedUpdateTimer);
			}
		}

		/// <summary>
		/// Stops the delay timer first, so one expiry causes at most one write, then sends only if
		/// sending is allowed.
		/// </summary>
		public void TimerExpired (object sender, EventArgs e)
		{
			StopTimer();
			if (SendChangesToServer)
				OnSetSettings();
		}

		public void Skew_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			DRAROVIOHelp.ShowHelp (this, "Connectivity_Use/Skew_Panel.htm");
			// Marking the event handled stops it from reaching parent controls.
			hlpevent.Handled = true;
		}

		public delegate void SetSettingsDelegate ();

		
	}
}
