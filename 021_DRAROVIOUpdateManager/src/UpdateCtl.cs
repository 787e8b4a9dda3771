using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Galtarix.DRAROVIO.UpdateClient;

namespace DRAROVIOUpdateManager
{
	/// <summary>
	/// A control that holds the update information, and also has a 
	/// checkbox that can be checked in order to select the update for
	/// download.
	/// </summary>
	public class UpdateCtl : System.Windows.Forms.UserControl
	{
		#region Fields and Properties

        private bool SuppressCheckedChanged = false;

    	/// <summary>
		/// Download speeds (bits per second) used to estimate the download time.
		/// BroadbandSpeed is an assumed value.
		/// </summary>
		private const float c_BroadbandSpeed = 3E6f;
		private const float c_ModemSpeed = 50E3f;
		private const float c_OverheadFactor = 1.5f;
		private const int c_ScrollBarWidth = 15;

        /// <summary>
		/// The update description
		/// </summary>
		public DRAROVIOUpdateManager.GaltarixUpdateServer.UpdateDescriptor UpdateDesc = null;

		/// <summary>
		/// The parent (it is the direct ancestor that this update requires,
		/// also includes the updates that parent includes)
		/// </summary>
		public UpdateCtl ParentCtl = null;

		/// <summary>
		/// The previous update ctl (in update num order, same as list order)
		/// </summary>
		public UpdateCtl PreviousCtl = null;

		/// <summary>
		/// The update number
		/// </summary>
		public UpdateNumber Number = null;

		/// <summary>
		/// The string update number
		/// </summary>
		public string StrNumber = null;

		/// <summary>
		/// Whether this update has been downloaded
		/// </summary>
		public bool Downloaded = false;

		/// <summary>
		/// Where this update was downloaded, if Downloaded == true
		/// </summary>
		public string DownloadDirectory = null;

		/// <summary>
		/// The total size of the patches required to download is stored here
		/// </summary>
		public long TotalSize = 0;

		#endregion
		
		#region Delegates and Events
		public delegate void UpdateSelectEventHandler(UpdateCtl sender, bool isChecked);
		public static event UpdateSelectEventHandler UpdateSelectEvent;
		#endregion

		#region Controls
		private System.Windows.Forms.Label lblSizeTime;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.TextBox txtIncludes;
		private System.Windows.Forms.CheckBox chkboxUpdate;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor and Dispose
		/// <summary>
		/// Constructor that initializes the data in the update ctl
		/// </summary>
		public UpdateCtl(DRAROVIOUpdateManager.GaltarixUpdateServer.UpdateDescriptor updateDesc, UpdateCtl parent, UpdateCtl previous, string strVersion)
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
            this.UpdateDesc = updateDesc;

            this.Number = new UpdateNumber(updateDesc.StrNumber);
			this.StrNumber = this.Number.ToString();

			// For example, a version of "7.2" becomes "72", giving the title "DRAROVIO72Update"
			// followed by the number.
			string fixedVersion = strVersion.Replace(".", "");
			this.Title = "DRAROVIO" + fixedVersion + "Update" + this.StrNumber;
			
			this.ParentCtl = parent;
			this.PreviousCtl = previous;

            // This is cumulative, so the parent must be fully constructed first. For example,
            // sizes 100, 200 and 300 along a parent chain give TotalSize values of 100, 300 and
            // 600.
            this.TotalSize = this.UpdateDesc.Size + (parent == null ? 0 : parent.TotalSize);

			string desc = this.UpdateDesc.Description;
			// CRLF is folded to LF first so existing CRLF pairs are not doubled when every LF is
			// expanded to Environment.NewLine. The multiline TextBox only breaks lines on CRLF.
			desc = desc.Replace("\r\n", "\n");
			desc = desc.Replace("\n", Environment.NewLine);
			this.Description = desc;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panelMain = new System.Windows.Forms.Panel();
            this.txtIncludes = new System.Windows.Forms.TextBox();
            this.lblSizeTime = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.chkboxUpdate = new System.Windows.Forms.CheckBox();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.txtIncludes);
            this.panelMain.Controls.Add(this.lblSizeTime);
            this.panelMain.Controls.Add(this.txtDescription);
            this.panelMain.Controls.Add(this.chkboxUpdate);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(456, 144);
            this.panelMain.TabIndex = 0;
            // 
            // txtIncludes
            // 
            this.txtIncludes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIncludes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIncludes.Location = new System.Drawing.Point(8, 16);
            this.txtIncludes.Name = "txtIncludes";
            this.txtIncludes.ReadOnly = true;
            this.txtIncludes.Size = new System.Drawing.Size(440, 13);
            this.txtIncludes.TabIndex = 0;
            this.txtIncludes.TabStop = false;
            this.txtIncludes.Text = "";
            // 
            // lblSizeTime
            // 
            this.lblSizeTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSizeTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSizeTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSizeTime.Location = new System.Drawing.Point(288, 0);
            this.lblSizeTime.Name = "lblSizeTime";
            this.lblSizeTime.Size = new System.Drawing.Size(160, 16);
            this.lblSizeTime.TabIndex = 0;
            this.lblSizeTime.Text = "(1 MB, 16s/2.5min)";
            this.lblSizeTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDescription
            // 
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDescription.Location = new System.Drawing.Point(8, 48);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(440, 88);
            this.txtDescription.TabIndex = 0;
            this.txtDescription.TabStop = false;
            this.txtDescription.Text = "";
            // 
            // chkboxUpdate
            // 
            this.chkboxUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkboxUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkboxUpdate.Location = new System.Drawing.Point(8, 0);
            this.chkboxUpdate.Name = "chkboxUpdate";
            this.chkboxUpdate.Size = new System.Drawing.Size(288, 16);
            this.chkboxUpdate.TabIndex = 0;
            this.chkboxUpdate.CheckedChanged += new System.EventHandler(this.chkboxUpdate_CheckedChanged);
            // 
            // UpdateCtl
            // 
            this.Controls.Add(this.panelMain);
            this.Name = "UpdateCtl";
            this.Size = new System.Drawing.Size(456, 144);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region Public Methods

		/// <summary>
		/// Returns the description text
		/// </summary>
		public string Description
		{
			get 
			{
				return this.txtDescription.Text;
			}
			set
			{
				this.txtDescription.Text = value;
			}
		}

		/// <summary>
		/// Returns the title
		/// </summary>
		public string Title
		{
			get
			{
				return this.chkboxUpdate.Text;
			}
			set
			{
				this.chkboxUpdate.Text = value;
			}
		}

		/// <summary>
		/// Returns the includes text
		/// </summary>
		public string IncludesText
		{
			get
			{
				return this.txtIncludes.Text;
			}
		}

		/// <summary>
		/// Returns true if this updatectl is checked
		/// </summary>
		public bool Checked
		{
			get
			{
				return this.chkboxUpdate.Checked;
			}
			set
			{
				this.chkboxUpdate.Checked = value;
			}
		}

		/// <summary>
		/// Returns a list of UpdateCtls that this update control includes,
		/// i.e. all the updates above it, that are not direct ancestors 
		/// (which will be in the DownloadsRequired list), in increasing order.
		/// </summary>
		public UpdateCtl[] IncludedUpdates()
		{
			ArrayList list = new ArrayList(10);
			// The walk goes back through earlier updates until the first one that does not descend
			// from ParentCtl. DescendentOf(null) is always true, so with no parent every earlier
			// update counts as included.
			for (UpdateCtl ctl = this.PreviousCtl; 
				ctl != null && ctl.DescendentOf(this.ParentCtl); 
				ctl = ctl.PreviousCtl)
			{
				list.Add(ctl);
			}

			// reverse the list
			list.Reverse();

			return (UpdateCtl[])list.ToArray(typeof(UpdateCtl));
		}

		/// <summary>
		/// Returns a list of updates required by this update's ParentCtl, starting
		/// with the nearest parent.  This can be used to get the list of patches to download.  It doesn't
		/// include itself in the list either.  Returns an empty array if none are required.
		/// </summary>
		public UpdateCtl[] ParentUpdates()
		{
			ArrayList list = new ArrayList(10);
			// Nearest parent first, ending at the root. The result is empty when ParentCtl is
			// null.
			for (UpdateCtl ctl = ParentCtl; ctl != null; ctl = ctl.ParentCtl)
			{
				list.Add(ctl);
			}

			return (UpdateCtl[])list.ToArray(typeof(UpdateCtl));
		}

		/// <summary>
		/// Returns a list of updates required by this update (itself first, then
		/// its parents).  This can be used to get the list of patches to download.
		/// </summary>
		public UpdateCtl[] DownloadUpdates()
		{
			UpdateCtl[] parents = ParentUpdates();
			UpdateCtl[] updates = new UpdateCtl[parents.Length + 1];
			// The control itself always comes first, ahead of its parents.
			updates[0] = this;
			parents.CopyTo(updates, 1);
			return updates;
		}

		/// <summary>
		/// Returns true if this update ctl descends from a given update
		/// </summary>
		public bool DescendentOf(UpdateCtl updateCtl)
		{
			// Recursion follows the parent chain to its root. Any control therefore descends from
			// null.
			if (this.ParentCtl == updateCtl)
				return true;
			else if (this.ParentCtl == null)
				return false;
			else
				return this.ParentCtl.DescendentOf(updateCtl);
		}

		/// <summary>
		/// Sets the size and time labels based on the updateDesc and parent info
		/// </summary>
		private void SetSizeAndTime()
		{
			// calculate how long it will take using broadband vs. download
			long size = this.TotalSize;
			string szTimes = "(";
			// For example, a TotalSize of 2,000,000 gives 3,000,000 bytes with overhead and shows
			// "3" megabytes. The megabyte count is truncated, so 1.9 MB shows as 1.
			int bytes = (int)(size * c_OverheadFactor);
			int megabytes = bytes / 1000000;
			szTimes += megabytes.ToString() + StringResourceManager.getString("Info.DRAROVIOUpdateManager.Megabytes");
			// Those 3,000,000 bytes are 24,000,000 bits. That is 8 seconds at broadband speed and
			// 480 seconds ("8.0" minutes) at modem speed. Fractions of a second are truncated.
			long bits = (long)bytes * 8;
			szTimes += " " + GetTime((int)(bits / c_BroadbandSpeed));
			szTimes += "/" + GetTime((int)(bits / c_ModemSpeed));
			szTimes += ")";
			this.lblSizeTime.Text = szTimes;
		}

		/// <summary>
		/// Gets time represented by seconds, in text with labels
		/// </summary>
		private string GetTime(int secs)
		{
			// Values under 60 are shown in whole seconds. Longer times are shown in minutes with
			// one decimal, for example 150 seconds shows as 2.5.
			if (secs < 60)
			{
				return secs.ToString() + StringResourceManager.getString("Info.DRAROVIOUpdateManager.Seconds");
			}
			else
			{
				double d = secs / 60.0f;
				return (d).ToString("F1") + StringResourceManager.getString("Info.DRAROVIOUpdateManager.Minutes");
			}
		}

		/// <summary>
		/// Sets the width for all the controls associated with the update ctl
		/// </summary>
		public void SetWidth(int width)
		{
			this.Width = width;
			// Leaves room for a scroll bar. The size label is then right-aligned to the
			// description's right edge.
			this.txtDescription.Width = width - c_ScrollBarWidth;
			this.txtIncludes.Width = this.txtDescription.Width;
			this.lblSizeTime.Left = this.txtDescription.Width - this.lblSizeTime.Width;
		}

		/// <summary>
		/// Call this to resize / position the controls on the update ctl
		/// </summary>
		public void FinishSetup()
		{
			// this moves the description to right under the title
			this.SetSizeAndTime();
			// The includes text must be set before its length decides the layout. Call SetWidth
			// before this method, since the height measurement below uses the description's
			// current width.
			this.SetIncludesText();
			// With nothing included, the description moves up into the includes slot.
			if (this.txtIncludes.Text.Length == 0)
			{
				// move the description up
				this.txtDescription.Top = this.txtIncludes.Top;
			
				// remove visibility of the includes
				this.txtIncludes.Visible = false;
			}
			else
			{
				// move the description down
				this.txtDescription.Top = this.txtIncludes.Top + this.txtIncludes.Height + 4;

				// show the includes window
				this.txtIncludes.Visible = true;
			}

			// calculate the panel height based on the description height
			Graphics g = this.txtDescription.CreateGraphics();
			Size size = g.MeasureString(this.txtDescription.Text, this.txtDescription.Font, this.txtDescription.Width).ToSize(); 
			g.Dispose();
			// Adds 2 pixels plus one extra line height on top of the measured text height.
			this.txtDescription.Height = size.Height + 2 + this.txtDescription.Font.Height;

			// resize the control to fit all the contents
			this.Height = this.txtDescription.Top + this.txtDescription.Height;
		}
		/// <summary>
		/// Sets the text inside the IncludesText
		/// </summary>
		private void SetIncludesText()
		{
			UpdateCtl[] updates = IncludedUpdates();
			string text = "";
			if (updates.Length > 0)
			{
				text = "(" + StringResourceManager.getString("Info.DRAROVIOUpdateManager.IncludesUpdate") + " " + UpdateCtl.UpdateListText(updates) + ")";
			}
			this.txtIncludes.Text = text;
		}
		
		/// <summary>
		/// Given a bunch of updatectls, returns a string containing the text for 
		/// inclusion, e.g. it's a list.  Ctls should be in order in the list.
		/// </summary>
		public static string UpdateListText(UpdateCtl[] updateCtls)
		{
			string[] strings = new string[updateCtls.Length];
			for (int ii = 0; ii < updateCtls.Length; ii++)
			{
				strings[ii] = updateCtls[ii].StrNumber;
			}
			return ListText(strings);
		}

		/// <summary>
		/// Converts a string array into a list string, e.g.
		///  StrArray { "5003", "5004" } returns "5003 & 5004".
		/// </summary>
		public static string ListText(string[] strings)
		{
			string text = "";
			for (int ii = 0; ii < strings.Length; ii++)
			{
				if (ii > 0)
				{
					// Only the last separator is " & ". One item gives just that item, and an
					// empty array gives an empty string.
					if (ii == (strings.Length - 1))
						text += " & ";
					else
						text += ", ";
				}
				text += strings[ii];
			}
			return text;
		}
		#endregion

		#region Event Methods

		/// <summary>
		/// This is called when the user selects an update
		/// </summary>
		private void chkboxUpdate_CheckedChanged(object sender, System.EventArgs e)
		{
            // Set on each earlier control while it is changed in code, so its own handler does not
            // walk its predecessors again or raise UpdateSelectEvent once per predecessor. Only
            // the control the user clicked raises the event.
            if (!SuppressCheckedChanged)
            {
                bool ischecked = this.chkboxUpdate.Checked;

                // walk up to highest update and make that the highest update checked
                for (UpdateCtl ctl = this.PreviousCtl; ctl != null; ctl = ctl.PreviousCtl)
                {
                    ctl.SuppressCheckedChanged = true;
                    // Every earlier update is re-enabled, given this control's state, and then
                    // disabled when checked. This locks earlier updates as long as a later one is
                    // selected, and unchecking unlocks them.
                    ctl.chkboxUpdate.Enabled = true;
                    ctl.chkboxUpdate.Checked = ischecked;
                    ctl.chkboxUpdate.Enabled = !ischecked;
                    ctl.SuppressCheckedChanged = false;
                }

                // Raised once, for the control the user changed. The predecessors have already
                // been updated at this point.
                UpdateCtl.UpdateSelectEvent(this, ischecked);
            }
		}

		#endregion
	}
}
