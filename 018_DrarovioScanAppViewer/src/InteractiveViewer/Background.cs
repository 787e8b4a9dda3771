/*
 * Shows and edits background smoothing settings: an on/off checkbox, a sensitivity slider and
 * counter kept in step, and a choice of black, white or automatic color. GetSettings loads values
 * from the SettingsInterface given to Initialize and shows them with both guard flags cleared, so
 * the control assignments do not count as user edits. A user edit updates a field and asks the
 * parent InteractiveViewer to start a delay timer. When TimerExpired fires, SetSettings writes the
 * values back and calls ProcessImage, and it puts back the values saved at the last load if the
 * process did not complete.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Drarovio.ScanApp.Utility;

namespace Drarovio.ScanApp.Viewer.InteractiveViewer
{
	public class Background : DRAROVIOUserControl
	{
		public Background()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			// The delay is started through the parent in StartTimer; this local timer is only
			// stopped here and in StopTimer.
			DelayedUpdateTimer.Enabled = false;
			// OnSetSettings invokes this delegate to move a SetSettings call onto the control's
			// own thread.
			m_SetSettingsDelegate = new SetSettingsDelegate(OnSetSettings);
		}

		#region Properties

		/// <summary>
		/// While false, every control event handler ignores changes, so code can set control values
		/// without starting a rescan.
		/// </summary>
		public bool RespondToUIChanges
		{
			get {return this.m_RespondToUIChanges.Value;}
			set 
			{
				// The lock is taken on the wrapper object itself, so only threads using these
				// setters are serialized.
				System.Threading.Monitor.Enter(m_RespondToUIChanges);
				m_RespondToUIChanges.Value = value;
				System.Threading.Monitor.Exit(m_RespondToUIChanges);
			}
		}

		/// <summary>
		/// While false, handlers update fields but start no timer, and TimerExpired does not call
		/// SetSettings.
		/// </summary>
		public bool SendChangesToServer
		{
			get {return this.m_SendChangesToServer.Value;}
			set 
			{
				System.Threading.Monitor.Enter(m_SendChangesToServer);
				m_SendChangesToServer.Value = value;
				System.Threading.Monitor.Exit(m_SendChangesToServer);
			}
		}
		
		/// <summary>
		/// StartTimer and RestoreSettings use this parent; while it is null, edits never start a
		/// delay.
		/// </summary>
		public InteractiveViewer ParentControl
		{
			get {return m_Parent;}

			set 
			{
				m_Parent = value;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// update the values
		/// </summary>
		public void UpdateControls()
		{		
			// Reloads the controls from the current settings; it does nothing while no settings
			// object is connected.
			try
			{
				EventLogger.log("Background UpdateControls Entry");

				GetSettings();
			}
			finally
			{
				EventLogger.log("Background UpdateControls Exit");
			}	
		}

		/// <summary>
		/// Connect to settings interface, and set the initial values
		/// </summary>
		public void Initialize(SettingsInterface SettingsIF)
		{
			// Must run before any edit can reach the engine, since GetSettings and SetSettings
			// both skip their work while m_Settings is null.
			try
			{
				EventLogger.log("Background Initialize Entry");

				m_Settings = SettingsIF;
				GetSettings();
			}
			finally
			{
				EventLogger.log("Background Initialize Exit");
			}	
		}

		/// <summary>
		/// Unpublish and remove all objects
		/// </summary>
		public void Terminate()
		{
			// After this, GetSettings loads nothing and SetSettings logs and returns.
			try
			{
				EventLogger.log("Background Terminate Entry");

				// Disconnect from the settings object
				m_Settings = null;
			}
			finally
			{
				EventLogger.log("Background Terminate Exit");
			}	
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Builds a new ResourceManager on each read and returns the designed size of this control.
		/// </summary>
		public System.Drawing.Size MinSize
		{
			get
			{
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Background));
				return ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			}
		}

		/// <summary>
		/// Only grpBackground changes, and it holds just chkSnapToWhite; the other inputs sit
		/// directly on this control.
		/// </summary>
		public bool EnableControls
		{
			set
			{
				grpBackground.Enabled = value;		
			}
		}
		#endregion

		#region GetSettings, SetSettings, and EnableControlsPerRules

		/// <summary>
		/// Get the current settings.
		/// </summary>
		private void GetSettings()
		{
			try
			{
				EventLogger.log("Background GetSettings Entry");

				if (m_Settings != null)
				{
					// Both flags go false first so the Checked and Value assignments below do not
					// start a timer; the finally block sets them true again, even when m_Settings
					// is null or a read throws.
					RespondToUIChanges = false;
					SendChangesToServer = false;
					
					// Black and White Color Saturation

					int nTemp = 0;
					nTemp = (int)m_Settings.GetSetting("BGSmoothing");
					// Only an engine value of exactly 1 counts as enabled; any other value turns
					// it off.
					m_EnableColorSaturation = (nTemp == 1);
					m_EnableColorSaturation_Saved = m_EnableColorSaturation;
					EventLogger.log("Enable Color Saturation = " + m_EnableColorSaturation.ToString());

					chkSmoothing.Checked = m_EnableColorSaturation;
					EventLogger.log("Smoothing checkbox checked = " + chkSmoothing.Checked.ToString());

					// Background Sensitivity

					int engineSensitivity = 0;
					engineSensitivity = (int)m_Settings.GetSetting("BGSmoothingSensitivity");
					// Converts the engine scale to the 0 to 100 slider scale with rounding, e.g.
					// 128 / 2.55 = 50.2, plus 0.5, truncated to 50; 255 gives 100.5, which
					// truncates to 100.
					m_BackgroundSensitivity = (int)(engineSensitivity / c_BackgroundSensitivityAdjustmentFactor + 0.5);
					m_BackgroundSensitivity_Saved = m_BackgroundSensitivity;

					// Engine values that convert above the slider Maximum of 100 make
					// TrackBar.Value throw ArgumentOutOfRangeException.
					BackgroundSensitivityCounter.Value = m_BackgroundSensitivity;
					BackgroundSensitivitySlider.Value = m_BackgroundSensitivity; 

					EventLogger.log("Background Sensitivity = " + m_BackgroundSensitivity.ToString());
					EventLogger.log("Slider and counter updated");

					// Color Choice

					nTemp = 1;
					m_ColorSelection = eColorChoice.eAutomatic;
					nTemp = (int)m_Settings.GetSetting("BGSmoothingColor");
					
					// The enum values are eAutomatic 1, eWhite 2 and eBlack 3; any stored value
					// other than 2 or 3 is shown as automatic.
					if (nTemp == (int)eColorChoice.eBlack)
					{
						optBlack.Checked = true;
						optWhite.Checked = false;
						optAutomatic.Checked = false;
						m_ColorSelection = eColorChoice.eBlack;
					}
					else if (nTemp == (int)eColorChoice.eWhite)
					{
						optBlack.Checked = false;
						optWhite.Checked = true;
						optAutomatic.Checked = false;
						m_ColorSelection = eColorChoice.eWhite;
					}
					else
					{
						optBlack.Checked = false;
						optWhite.Checked = false;
						optAutomatic.Checked = true;
						m_ColorSelection = eColorChoice.eAutomatic;
					}

					// The _Saved copies are what RestoreSettings puts back if a later process
					// fails.
					m_ColorSelection_Saved = m_ColorSelection;

					EventLogger.log("Background Color Choice = " + m_ColorSelection.ToString());
					EventLogger.log("Option boxes updated");

					// Snap-to-white is always hidden here, so enabling it later in
					// EnableControlsPerRules leaves it invisible.
					chkSnapToWhite.Enabled = false;
					chkSnapToWhite.Visible = false;
					
					// Enable controls per the rules
					EnableControlsPerRules();
				}
			}
			finally
			{
				RespondToUIChanges = true;
				SendChangesToServer = true;

				EventLogger.log("Background GetSettings Exit");
			}
		}			

		/// <summary>
		/// Set the Settings to the New values
		/// </summary>
		private void SetSettings()
		{
			// The cursor is saved so the finally block can put it back after the wait cursor, even
			// if ProcessImage throws.
			System.Windows.Forms.Cursor StartingCursor = System.Windows.Forms.Cursor.Current;
			try
			{
				EventLogger.log("Background SetSettings Entry");

				if (SendChangesToServer && m_Settings != null)
				{	
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

					// Sets a flag on the InteractiveViewer type itself, not on m_Parent.
					InteractiveViewer.Changed = true;
					
					// Set the Settings
					SetBackgroundSettings();
					
					EventLogger.log("Performing a rescan");

					// Prepare the settings in the Engine
					m_Settings.ProcessImage();

					// If the process was not completed, then restore the settings
					if (m_Settings != null && (! m_Settings.ProcessCompleted))
					{
						// Writes the saved values back to the engine, but the checkbox, slider and
						// radio buttons keep the rejected values unless the parent refreshes them.
						RestoreSettings();
					}
				}
				else
				{
					EventLogger.log("Background SetSettings not executed. SendChangesToServer = " + m_SendChangesToServer.Value.ToString());
				}
			}
			finally
			{
				EventLogger.log("Background SetSettings Exit");
				System.Windows.Forms.Cursor.Current = StartingCursor;
			}
		}

		/// <summary>
		/// Enable controls based on the rules
		/// </summary>
		private void EnableControlsPerRules()
		{
			try
			{
				EventLogger.log("Background EnableControlsPerRules Entry");

				// When called from GetSettings, the finally here sets RespondToUIChanges true
				// before GetSettings finishes, while SendChangesToServer stays false until
				// GetSettings' own finally.
				RespondToUIChanges = false;

				if (m_EnableColorSaturation)
				{	
					EventLogger.log("Enabling Saturation Controls");
					// Black, White, and Area Controls
					BackgroundSensitivityCounter.Enabled = true;
					BackgroundSensitivitySlider.Enabled = true;
					optBlack.Enabled = true;
					optWhite.Enabled = true;
					optAutomatic.Enabled = true;
					// Snap-to-white can be enabled only when smoothing is on and the color choice
					// is automatic.
					if (m_ColorSelection == eColorChoice.eAutomatic)
					{
						chkSnapToWhite.Enabled = true;
					}
					else
					{
						chkSnapToWhite.Enabled = false;
					}
				}
				else
				{
					EventLogger.log("Disabling Saturation Controls");
					
					// Black, White, and Area Controls
					BackgroundSensitivityCounter.Enabled = false;
					BackgroundSensitivitySlider.Enabled = false;
					optBlack.Enabled = false;
					optWhite.Enabled = false;
					optAutomatic.Enabled = false;
					chkSnapToWhite.Enabled = false;
				}
			}
			finally
			{
				RespondToUIChanges = true;

				EventLogger.log("Background EnableControlsPerRules Exit");
			}

		}

		#endregion

		#region Control Events

		/// <summary>
		/// Auto option selected
		/// </summary>
		private void optAutomatic_Click(object sender, System.EventArgs e)
		{	
			// Click is handled rather than CheckedChanged, and the field comparison means clicking
			// the option that is already selected starts no timer.
			if (RespondToUIChanges)
			{
				EventLogger.log("Background Automatic option selected");

				if (m_ColorSelection != eColorChoice.eAutomatic)
				{
					EventLogger.log("Background color selection set to automatic");
					m_ColorSelection = eColorChoice.eAutomatic;

					if (SendChangesToServer)
					{
						StartTimer(Utility.SingleEventDelayTime);
					}
				}
			}
		}


		/// <summary>
		/// Black option selected
		/// </summary>
		private void optBlack_Click(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges)
			{
				EventLogger.log("Background Black option selected");

				if (m_ColorSelection != eColorChoice.eBlack)
				{
					EventLogger.log("Background color selection set to black");
					m_ColorSelection = eColorChoice.eBlack;

					if (SendChangesToServer)
					{
						StartTimer(Utility.SingleEventDelayTime);
					}
				}
			}
		}

		/// <summary>
		/// White option selected
		/// </summary>
		private void optWhite_Click(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges)
			{
				EventLogger.log("Background White option selected");

				if (m_ColorSelection != eColorChoice.eWhite)
				{
					EventLogger.log("Background color selection set to white");
					m_ColorSelection = eColorChoice.eWhite;

					if (SendChangesToServer)
					{
						StartTimer(Utility.SingleEventDelayTime);
					}
				}
			}
		}

		/// <summary>
		/// Color Smoothing option changed - may not control anything if
		/// the various controls were not defined in the config file.
		/// </summary>
		private void chkSmoothing_CheckedChanged(object sender, System.EventArgs e)
		{
			// Refreshes which controls are enabled before the delayed send, so the UI reflects the
			// new state at once.
			if (RespondToUIChanges)
			{
				m_EnableColorSaturation = chkSmoothing.Checked;

				// Enable controls per the rules
				EnableControlsPerRules();

				if (SendChangesToServer)
				{
					StartTimer(Utility.SingleEventDelayTime);
				}
			}
		}

		/// <summary>
		/// Keep the two controls in sync and make sure they are in the valid range.
		/// </summary>
		private void BackgroundSensitivitySlider_ValueChanged(object sender, System.EventArgs e)
		{
			// Only mirrors into the counter; the counter's ValueChanged handler then updates
			// m_BackgroundSensitivity and starts the timer, so slider moves reach the engine by
			// that path.
			if (RespondToUIChanges)
			{
				if (BackgroundSensitivityCounter.Value != BackgroundSensitivitySlider.Value)
				{
					BackgroundSensitivityCounter.Value = BackgroundSensitivitySlider.Value;
				}
			}
		}

		/// <summary>
		/// Keep the two controls in sync and make sure they are in the valid range.
		/// </summary>
		private void BackgroundSensitivityCounter_ValueChanged(object sender, System.EventArgs e)
		{
			// Also wired to the counter's LostFocus and called on the Enter key, so the field
			// comparison keeps these repeat calls from restarting the timer when nothing changed.
			try
			{
				if (RespondToUIChanges)
				{
					if (m_BackgroundSensitivity != BackgroundSensitivityCounter.Value)
					{
						m_BackgroundSensitivity = (int)BackgroundSensitivityCounter.Value;
						
						if (BackgroundSensitivitySlider.Value != m_BackgroundSensitivity)
						{
							BackgroundSensitivitySlider.Value = m_BackgroundSensitivity; 
						}

						// The delay length is chosen by Utility.AcceptButtonEnabled, using
						// MultiEventDelayTime while it is true and SingleEventDelayTime otherwise.
						if (Utility.AcceptButtonEnabled)
						{
							StartTimer(Utility.MultiEventDelayTime);
						}
						else
						{
							StartTimer(Utility.SingleEventDelayTime);
						}										
					}
				}
			}
			finally 
			{
				// Re-enables the accept button on every call, including calls that changed
				// nothing.
				Utility.EnableAcceptButton(true);
			}
		}

		/// <summary>
		/// hook up the SetSettings
		/// </summary>
		private void OnSetSettings()
		{
			// Off the control's thread, Invoke re-enters this method on the control's thread,
			// where InvokeRequired is false and SetSettings runs.
			if (this.InvokeRequired && m_SetSettingsDelegate != null)
			{
				Invoke(m_SetSettingsDelegate);
				return;
			}
			SetSettings();
		}

		/// <summary>
		/// Delay the change in order to make sure the user is finished before the timer expires
		/// </summary>
		private void StartTimer(int DelayTime)
		{
			try
			{
				// Locks on the timer object so StartTimer and StopTimer do not overlap; a failure
				// in the parent's call is logged, not thrown.
				System.Threading.Monitor.Enter(DelayedUpdateTimer);
				try
				{
					if (m_Parent != null)
					{
						m_Parent.StartUpdateDelayTimer(DelayTime, this);
					}
				}
				catch (Exception ex)
				{
					EventLogger.logException(ex);
				}
			}
			finally 
			{
				System.Threading.Monitor.Exit(DelayedUpdateTimer);
			}
		}


		/// <summary>
		/// Stop the delay timer
		/// </summary>
		private void StopTimer()
		{
			try
			{
				System.Threading.Monitor.Enter(DelayedUpdateTimer);
				try
				{
					// Only the local timer is disabled; the parent's delay timer is not touched
					// here.
					DelayedUpdateTimer.Enabled = false;
				}
				catch (Exception ex)
				{
					EventLogger.logException(ex);
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(DelayedUpdateTimer);
			}
		}

		/// <summary>
		/// Timer is done, send the new settings to the engine.
		/// </summary>
		public void TimerExpired(object sender, EventArgs e)
		{
			// Hooked to DelayedUpdateTimer.Tick and public; settings are sent only while
			// SendChangesToServer is true.
			StopTimer();

			if (SendChangesToServer)
			{
				OnSetSettings();
			}
		}

		
		/// <summary>
		/// Mouse up is really click on the background part of the slider (not the control itself)
		/// So try to set the correct value.
		/// </summary>
		private void BackgroundSensitivitySlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Maps a click position to a value, with 14 pixels of dead space at each end where
			// clicks pin to Minimum or Maximum.
			int xLoc = e.X;

			if ( xLoc < c_TrackerOffset )
			{
				BackgroundSensitivitySlider.Value = BackgroundSensitivitySlider.Minimum;
				return;
			}
			else if ( xLoc >= (BackgroundSensitivitySlider.Width - c_TrackerOffset) )
			{
				BackgroundSensitivitySlider.Value = BackgroundSensitivitySlider.Maximum;
				return;
			}

			// The 28 is the two 14-pixel offsets. Example: width 228, range 0 to 100, x 114 gives
			// 100 * 100 / 200 + 0.5 = 50.5, truncated to 50; the assignment then fires
			// ValueChanged, which syncs the counter.
			BackgroundSensitivitySlider.Value = BackgroundSensitivitySlider.Minimum + 
				(int)(((double)(xLoc - c_TrackerOffset) * (double)(BackgroundSensitivitySlider.Maximum - BackgroundSensitivitySlider.Minimum)) / (BackgroundSensitivitySlider.Width - 28) + 0.5);
		}

		/// <summary>
		/// Check for the return keystroke
		/// </summary>
		private void BackgroundSensitivityCounter_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// Disable the return button
				Utility.EnableAcceptButton(false);

				// The accept button is turned off for every key; a carriage return commits at once
				// through the ValueChanged handler, whose finally turns the button back on.
				if (e.KeyChar == '\r')
				{
					BackgroundSensitivityCounter_ValueChanged(sender, e);
				}
			}
			catch (Exception ex)
			{
				// Turns the accept button back on before rethrowing, so a failure does not leave
				// it off.
				Utility.EnableAcceptButton(true);

				throw(ex);
			}
		}

		/// <summary>
		/// Enable and disable the various controls
		/// </summary>
		private void Background_EnabledChanged(object sender, System.EventArgs e)
		{
			// Keeps the group box enabled state in step with this control's own Enabled.
			EnableControls = this.Enabled;
		}

		#endregion

		#region Help

		/// <summary>
		/// Show HTML help
		/// </summary>
		public void Background_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Marking the event handled stops it from reaching parent controls.
			DRAROVIOHelp.ShowHelp(this, "Connectivity_Use/Background_Panel.htm");
			hlpevent.Handled = true;
		}
		#endregion

		#region Saved settings
		/// <summary>
		/// restore the options that were altered
		/// </summary>
		private void RestoreSettings()
		{
			EventLogger.log("Restoring settings...");

			// Puts back the values from the last GetSettings, not from the last successful send.
			m_EnableColorSaturation = m_EnableColorSaturation_Saved;
			m_BackgroundSensitivity = m_BackgroundSensitivity_Saved;
			
			m_ColorSelection = m_ColorSelection_Saved;
			
			SetBackgroundSettings();
			
			// The parent refresh runs only when both a settings object and a parent are present.
			if (m_Settings != null && m_Parent != null)
			{
				m_Parent.UpdateInteractiveViewer();
			}

			EventLogger.log("Restored settings");
		}
		#endregion

		#region Set Settings

		private void SetBackgroundSettings()
		{
			// Set Settings
			EventLogger.log("Enable Color Saturation = " + m_EnableColorSaturation.ToString());
			// Requires m_Settings to be non-null; every caller checks this before reaching here.
			object objTemp = Utility.ConvertToObject(m_EnableColorSaturation);
			m_Settings.SetSetting("BGSmoothing", ref objTemp);

			EventLogger.log("Background sensitivity = " + m_BackgroundSensitivity.ToString());
			// The inverse of the load conversion, e.g. 50 * 2.55 = 127.5, plus 0.5, gives 128,
			// which loads back as 50.
			int engineSensitivity = (int)(m_BackgroundSensitivity * c_BackgroundSensitivityAdjustmentFactor + 0.5);
			objTemp = Utility.ConvertToObject(engineSensitivity);
			m_Settings.SetSetting("BGSmoothingSensitivity", ref objTemp);

			EventLogger.log("Background color choice = " + m_ColorSelection.ToString());
			// The enum is stored as its int value, 1 to 3, which the load code reads back.
			objTemp = Utility.ConvertToObject((int)m_ColorSelection);
			m_Settings.SetSetting("BGSmoothingColor", ref objTemp);
		}
		#endregion

		#region Windows Controls

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Background));
			this.optAutomatic = new System.Windows.Forms.RadioButton();
			this.optBlack = new System.Windows.Forms.RadioButton();
			this.optWhite = new System.Windows.Forms.RadioButton();
			this.lblBackgroundColor = new System.Windows.Forms.Label();
			this.chkSmoothing = new System.Windows.Forms.CheckBox();
			this.lblHigh = new System.Windows.Forms.Label();
			this.BackgroundSensitivityCounter = new System.Windows.Forms.NumericUpDown();
			this.lblBackgroundSensitivity = new System.Windows.Forms.Label();
			this.lblLow = new System.Windows.Forms.Label();
			this.BackgroundSensitivitySlider = new System.Windows.Forms.TrackBar();
			this.grpBackground = new System.Windows.Forms.GroupBox();
			this.chkSnapToWhite = new System.Windows.Forms.CheckBox();
			this.DelayedUpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.ForcedUpdateTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.BackgroundSensitivityCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BackgroundSensitivitySlider)).BeginInit();
			this.grpBackground.SuspendLayout();
			this.SuspendLayout();
			// 
			// optAutomatic
			// 
			this.optAutomatic.AccessibleDescription = resources.GetString("optAutomatic.AccessibleDescription");
			this.optAutomatic.AccessibleName = resources.GetString("optAutomatic.AccessibleName");
			this.optAutomatic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optAutomatic.Anchor")));
			this.optAutomatic.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optAutomatic.Appearance")));
			this.optAutomatic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optAutomatic.BackgroundImage")));
			this.optAutomatic.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optAutomatic.CheckAlign")));
			this.optAutomatic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optAutomatic.Dock")));
			this.optAutomatic.Enabled = ((bool)(resources.GetObject("optAutomatic.Enabled")));
			this.optAutomatic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optAutomatic.FlatStyle")));
			this.optAutomatic.Font = ((System.Drawing.Font)(resources.GetObject("optAutomatic.Font")));
			this.optAutomatic.Image = ((System.Drawing.Image)(resources.GetObject("optAutomatic.Image")));
			this.optAutomatic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optAutomatic.ImageAlign")));
			this.optAutomatic.ImageIndex = ((int)(resources.GetObject("optAutomatic.ImageIndex")));
			this.optAutomatic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optAutomatic.ImeMode")));
			this.optAutomatic.Location = ((System.Drawing.Point)(resources.GetObject("optAutomatic.Location")));
			this.optAutomatic.Name = "optAutomatic";
			this.optAutomatic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optAutomatic.RightToLeft")));
			this.optAutomatic.Size = ((System.Drawing.Size)(resources.GetObject("optAutomatic.Size")));
			this.optAutomatic.TabIndex = ((int)(resources.GetObject("optAutomatic.TabIndex")));
			this.optAutomatic.Text = resources.GetString("optAutomatic.Text");
			this.optAutomatic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optAutomatic.TextAlign")));
			this.optAutomatic.Visible = ((bool)(resources.GetObject("optAutomatic.Visible")));
			this.optAutomatic.Click += new System.EventHandler(this.optAutomatic_Click);
			// 
			// optBlack
			// 
			this.optBlack.AccessibleDescription = resources.GetString("optBlack.AccessibleDescription");
			this.optBlack.AccessibleName = resources.GetString("optBlack.AccessibleName");
			this.optBlack.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optBlack.Anchor")));
			this.optBlack.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optBlack.Appearance")));
			this.optBlack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optBlack.BackgroundImage")));
			this.optBlack.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optBlack.CheckAlign")));
			this.optBlack.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optBlack.Dock")));
			this.optBlack.Enabled = ((bool)(resources.GetObject("optBlack.Enabled")));
			this.optBlack.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optBlack.FlatStyle")));
			this.optBlack.Font = ((System.Drawing.Font)(resources.GetObject("optBlack.Font")));
			this.optBlack.Image = ((System.Drawing.Image)(resources.GetObject("optBlack.Image")));
			this.optBlack.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optBlack.ImageAlign")));
			this.optBlack.ImageIndex = ((int)(resources.GetObject("optBlack.ImageIndex")));
			this.optBlack.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optBlack.ImeMode")));
			this.optBlack.Location = ((System.Drawing.Point)(resources.GetObject("optBlack.Location")));
			this.optBlack.Name = "optBlack";
			this.optBlack.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optBlack.RightToLeft")));
			this.optBlack.Size = ((System.Drawing.Size)(resources.GetObject("optBlack.Size")));
			this.optBlack.TabIndex = ((int)(resources.GetObject("optBlack.TabIndex")));
			this.optBlack.Text = resources.GetString("optBlack.Text");
			this.optBlack.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optBlack.TextAlign")));
			this.optBlack.Visible = ((bool)(resources.GetObject("optBlack.Visible")));
			this.optBlack.Click += new System.EventHandler(this.optBlack_Click);
			// 
			// optWhite
			// 
			this.optWhite.AccessibleDescription = resources.GetString("optWhite.AccessibleDescription");
			this.optWhite.AccessibleName = resources.GetString("optWhite.AccessibleName");
			this.optWhite.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optWhite.Anchor")));
			this.optWhite.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optWhite.Appearance")));
			this.optWhite.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optWhite.BackgroundImage")));
			this.optWhite.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optWhite.CheckAlign")));
			this.optWhite.Checked = true;
			this.optWhite.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optWhite.Dock")));
			this.optWhite.Enabled = ((bool)(resources.GetObject("optWhite.Enabled")));
			this.optWhite.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optWhite.FlatStyle")));
			this.optWhite.Font = ((System.Drawing.Font)(resources.GetObject("optWhite.Font")));
			this.optWhite.Image = ((System.Drawing.Image)(resources.GetObject("optWhite.Image")));
			this.optWhite.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optWhite.ImageAlign")));
			this.optWhite.ImageIndex = ((int)(resources.GetObject("optWhite.ImageIndex")));
			this.optWhite.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optWhite.ImeMode")));
			this.optWhite.Location = ((System.Drawing.Point)(resources.GetObject("optWhite.Location")));
			this.optWhite.Name = "optWhite";
			this.optWhite.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optWhite.RightToLeft")));
			this.optWhite.Size = ((System.Drawing.Size)(resources.GetObject("optWhite.Size")));
			this.optWhite.TabIndex = ((int)(resources.GetObject("optWhite.TabIndex")));
			this.optWhite.TabStop = true;
			this.optWhite.Text = resources.GetString("optWhite.Text");
			this.optWhite.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optWhite.TextAlign")));
			this.optWhite.Visible = ((bool)(resources.GetObject("optWhite.Visible")));
			this.optWhite.Click += new System.EventHandler(this.optWhite_Click);
			// 
			// lblBackgroundColor
			// 
			this.lblBackgroundColor.AccessibleDescription = resources.GetString("lblBackgroundColor.AccessibleDescription");
			this.lblBackgroundColor.AccessibleName = resources.GetString("lblBackgroundColor.AccessibleName");
			this.lblBackgroundColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBackgroundColor.Anchor")));
			this.lblBackgroundColor.AutoSize = ((bool)(resources.GetObject("lblBackgroundColor.AutoSize")));
			this.lblBackgroundColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBackgroundColor.Dock")));
			this.lblBackgroundColor.Enabled = ((bool)(resources.GetObject("lblBackgroundColor.Enabled")));
			this.lblBackgroundColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblBackgroundColor.Font = ((System.Drawing.Font)(resources.GetObject("lblBackgroundColor.Font")));
			this.lblBackgroundColor.Image = ((System.Drawing.Image)(resources.GetObject("lblBackgroundColor.Image")));
			this.lblBackgroundColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBackgroundColor.ImageAlign")));
			this.lblBackgroundColor.ImageIndex = ((int)(resources.GetObject("lblBackgroundColor.ImageIndex")));
			this.lblBackgroundColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBackgroundColor.ImeMode")));
			this.lblBackgroundColor.Location = ((System.Drawing.Point)(resources.GetObject("lblBackgroundColor.Location")));
			this.lblBackgroundColor.Name = "lblBackgroundColor";
			this.lblBackgroundColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBackgroundColor.RightToLeft")));
			this.lblBackgroundColor.Size = ((System.Drawing.Size)(resources.GetObject("lblBackgroundColor.Size")));
			this.lblBackgroundColor.TabIndex = ((int)(resources.GetObject("lblBackgroundColor.TabIndex")));
			this.lblBackgroundColor.Text = resources.GetString("lblBackgroundColor.Text");
			this.lblBackgroundColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBackgroundColor.TextAlign")));
			this.lblBackgroundColor.Visible = ((bool)(resources.GetObject("lblBackgroundColor.Visible")));
			// 
			// chkSmoothing
			// 
			this.chkSmoothing.AccessibleDescription = resources.GetString("chkSmoothing.AccessibleDescription");
			this.chkSmoothing.AccessibleName = resources.GetString("chkSmoothing.AccessibleName");
			this.chkSmoothing.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkSmoothing.Anchor")));
			this.chkSmoothing.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkSmoothing.Appearance")));
			this.chkSmoothing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSmoothing.BackgroundImage")));
			this.chkSmoothing.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSmoothing.CheckAlign")));
			this.chkSmoothing.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkSmoothing.Dock")));
			this.chkSmoothing.Enabled = ((bool)(resources.GetObject("chkSmoothing.Enabled")));
			this.chkSmoothing.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkSmoothing.FlatStyle")));
			this.chkSmoothing.Font = ((System.Drawing.Font)(resources.GetObject("chkSmoothing.Font")));
			this.chkSmoothing.Image = ((System.Drawing.Image)(resources.GetObject("chkSmoothing.Image")));
			this.chkSmoothing.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSmoothing.ImageAlign")));
			this.chkSmoothing.ImageIndex = ((int)(resources.GetObject("chkSmoothing.ImageIndex")));
			this.chkSmoothing.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkSmoothing.ImeMode")));
			this.chkSmoothing.Location = ((System.Drawing.Point)(resources.GetObject("chkSmoothing.Location")));
			this.chkSmoothing.Name = "chkSmoothing";
			this.chkSmoothing.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkSmoothing.RightToLeft")));
			this.chkSmoothing.Size = ((System.Drawing.Size)(resources.GetObject("chkSmoothing.Size")));
			this.chkSmoothing.TabIndex = ((int)(resources.GetObject("chkSmoothing.TabIndex")));
			this.chkSmoothing.Text = resources.GetString("chkSmoothing.Text");
			this.chkSmoothing.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSmoothing.TextAlign")));
			this.chkSmoothing.Visible = ((bool)(resources.GetObject("chkSmoothing.Visible")));
			this.chkSmoothing.CheckedChanged += new System.EventHandler(this.chkSmoothing_CheckedChanged);
			// 
			// lblHigh
			// 
			this.lblHigh.AccessibleDescription = resources.GetString("lblHigh.AccessibleDescription");
			this.lblHigh.AccessibleName = resources.GetString("lblHigh.AccessibleName");
			this.lblHigh.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHigh.Anchor")));
			this.lblHigh.AutoSize = ((bool)(resources.GetObject("lblHigh.AutoSize")));
			this.lblHigh.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHigh.Dock")));
			this.lblHigh.Enabled = ((bool)(resources.GetObject("lblHigh.Enabled")));
			this.lblHigh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblHigh.Font = ((System.Drawing.Font)(resources.GetObject("lblHigh.Font")));
			this.lblHigh.Image = ((System.Drawing.Image)(resources.GetObject("lblHigh.Image")));
			this.lblHigh.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHigh.ImageAlign")));
			this.lblHigh.ImageIndex = ((int)(resources.GetObject("lblHigh.ImageIndex")));
			this.lblHigh.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHigh.ImeMode")));
			this.lblHigh.Location = ((System.Drawing.Point)(resources.GetObject("lblHigh.Location")));
			this.lblHigh.Name = "lblHigh";
			this.lblHigh.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHigh.RightToLeft")));
			this.lblHigh.Size = ((System.Drawing.Size)(resources.GetObject("lblHigh.Size")));
			this.lblHigh.TabIndex = ((int)(resources.GetObject("lblHigh.TabIndex")));
			this.lblHigh.Text = resources.GetString("lblHigh.Text");
			this.lblHigh.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHigh.TextAlign")));
			this.lblHigh.Visible = ((bool)(resources.GetObject("lblHigh.Visible")));
			// 
			// BackgroundSensitivityCounter
			// 
			this.BackgroundSensitivityCounter.AccessibleDescription = resources.GetString("BackgroundSensitivityCounter.AccessibleDescription");
			this.BackgroundSensitivityCounter.AccessibleName = resources.GetString("BackgroundSensitivityCounter.AccessibleName");
			this.BackgroundSensitivityCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BackgroundSensitivityCounter.Anchor")));
			this.BackgroundSensitivityCounter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BackgroundSensitivityCounter.Dock")));
			this.BackgroundSensitivityCounter.Enabled = ((bool)(resources.GetObject("BackgroundSensitivityCounter.Enabled")));
			this.BackgroundSensitivityCounter.Font = ((System.Drawing.Font)(resources.GetObject("BackgroundSensitivityCounter.Font")));
			this.BackgroundSensitivityCounter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BackgroundSensitivityCounter.ImeMode")));
			this.BackgroundSensitivityCounter.Location = ((System.Drawing.Point)(resources.GetObject("BackgroundSensitivityCounter.Location")));
			this.BackgroundSensitivityCounter.Name = "BackgroundSensitivityCounter";
			this.BackgroundSensitivityCounter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BackgroundSensitivityCounter.RightToLeft")));
			this.BackgroundSensitivityCounter.Size = ((System.Drawing.Size)(resources.GetObject("BackgroundSensitivityCounter.Size")));
			this.BackgroundSensitivityCounter.TabIndex = ((int)(resources.GetObject("BackgroundSensitivityCounter.TabIndex")));
			this.BackgroundSensitivityCounter.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("BackgroundSensitivityCounter.TextAlign")));
			this.BackgroundSensitivityCounter.ThousandsSeparator = ((bool)(resources.GetObject("BackgroundSensitivityCounter.ThousandsSeparator")));
			this.BackgroundSensitivityCounter.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("BackgroundSensitivityCounter.UpDownAlign")));
			this.BackgroundSensitivityCounter.Visible = ((bool)(resources.GetObject("BackgroundSensitivityCounter.Visible")));
			this.BackgroundSensitivityCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BackgroundSensitivityCounter_KeyPress);
			this.BackgroundSensitivityCounter.LostFocus += new System.EventHandler(this.BackgroundSensitivityCounter_ValueChanged);
			this.BackgroundSensitivityCounter.ValueChanged += new System.EventHandler(this.BackgroundSensitivityCounter_ValueChanged);
			// 
			// lblBackgroundSensitivity
			// 
			this.lblBackgroundSensitivity.AccessibleDescription = resources.GetString("lblBackgroundSensitivity.AccessibleDescription");
			this.lblBackgroundSensitivity.AccessibleName = resources.GetString("lblBackgroundSensitivity.AccessibleName");
			this.lblBackgroundSensitivity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBackgroundSensitivity.Anchor")));
			this.lblBackgroundSensitivity.AutoSize = ((bool)(resources.GetObject("lblBackgroundSensitivity.AutoSize")));
			this.lblBackgroundSensitivity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBackgroundSensitivity.Dock")));
			this.lblBackgroundSensitivity.Enabled = ((bool)(resources.GetObject("lblBackgroundSensitivity.Enabled")));
			this.lblBackgroundSensitivity.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblBackgroundSensitivity.Font = ((System.Drawing.Font)(resources.GetObject("lblBackgroundSensitivity.Font")));
			this.lblBackgroundSensitivity.Image = ((System.Drawing.Image)(resources.GetObject("lblBackgroundSensitivity.Image")));
			this.lblBackgroundSensitivity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBackgroundSensitivity.ImageAlign")));
			this.lblBackgroundSensitivity.ImageIndex = ((int)(resources.GetObject("lblBackgroundSensitivity.ImageIndex")));
			this.lblBackgroundSensitivity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBackgroundSensitivity.ImeMode")));
			this.lblBackgroundSensitivity.Location = ((System.Drawing.Point)(resources.GetObject("lblBackgroundSensitivity.Location")));
			this.lblBackgroundSensitivity.Name = "lblBackgroundSensitivity";
			this.lblBackgroundSensitivity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBackgroundSensitivity.RightToLeft")));
			this.lblBackgroundSensitivity.Size = ((System.Drawing.Size)(resources.GetObject("lblBackgroundSensitivity.Size")));
			this.lblBackgroundSensitivity.TabIndex = ((int)(resources.GetObject("lblBackgroundSensitivity.TabIndex")));
			this.lblBackgroundSensitivity.Text = resources.GetString("lblBackgroundSensitivity.Text");
			this.lblBackgroundSensitivity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBackgroundSensitivity.TextAlign")));
			this.lblBackgroundSensitivity.Visible = ((bool)(resources.GetObject("lblBackgroundSensitivity.Visible")));
			// 
			// lblLow
			// 
			this.lblLow.AccessibleDescription = resources.GetString("lblLow.AccessibleDescription");
			this.lblLow.AccessibleName = resources.GetString("lblLow.AccessibleName");
			this.lblLow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLow.Anchor")));
			this.lblLow.AutoSize = ((bool)(resources.GetObject("lblLow.AutoSize")));
			this.lblLow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLow.Dock")));
			this.lblLow.Enabled = ((bool)(resources.GetObject("lblLow.Enabled")));
			this.lblLow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblLow.Font = ((System.Drawing.Font)(resources.GetObject("lblLow.Font")));
			this.lblLow.Image = ((System.Drawing.Image)(resources.GetObject("lblLow.Image")));
			this.lblLow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLow.ImageAlign")));
			this.lblLow.ImageIndex = ((int)(resources.GetObject("lblLow.ImageIndex")));
			this.lblLow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLow.ImeMode")));
			this.lblLow.Location = ((System.Drawing.Point)(resources.GetObject("lblLow.Location")));
			this.lblLow.Name = "lblLow";
			this.lblLow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLow.RightToLeft")));
			this.lblLow.Size = ((System.Drawing.Size)(resources.GetObject("lblLow.Size")));
			this.lblLow.TabIndex = ((int)(resources.GetObject("lblLow.TabIndex")));
			this.lblLow.Text = resources.GetString("lblLow.Text");
			this.lblLow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLow.TextAlign")));
			this.lblLow.Visible = ((bool)(resources.GetObject("lblLow.Visible")));
			// 
			// BackgroundSensitivitySlider
			// 
			this.BackgroundSensitivitySlider.AccessibleDescription = resources.GetString("BackgroundSensitivitySlider.AccessibleDescription");
			this.BackgroundSensitivitySlider.AccessibleName = resources.GetString("BackgroundSensitivitySlider.AccessibleName");
			this.BackgroundSensitivitySlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BackgroundSensitivitySlider.Anchor")));
			this.BackgroundSensitivitySlider.AutoSize = false;
			this.BackgroundSensitivitySlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BackgroundSensitivitySlider.BackgroundImage")));
			this.BackgroundSensitivitySlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BackgroundSensitivitySlider.Dock")));
			this.BackgroundSensitivitySlider.Enabled = ((bool)(resources.GetObject("BackgroundSensitivitySlider.Enabled")));
			this.BackgroundSensitivitySlider.Font = ((System.Drawing.Font)(resources.GetObject("BackgroundSensitivitySlider.Font")));
			this.BackgroundSensitivitySlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BackgroundSensitivitySlider.ImeMode")));
			this.BackgroundSensitivitySlider.LargeChange = 0;
			this.BackgroundSensitivitySlider.Location = ((System.Drawing.Point)(resources.GetObject("BackgroundSensitivitySlider.Location")));
			this.BackgroundSensitivitySlider.Maximum = 100;
			this.BackgroundSensitivitySlider.Name = "BackgroundSensitivitySlider";
			this.BackgroundSensitivitySlider.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("BackgroundSensitivitySlider.Orientation")));
			this.BackgroundSensitivitySlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BackgroundSensitivitySlider.RightToLeft")));
			this.BackgroundSensitivitySlider.Size = ((System.Drawing.Size)(resources.GetObject("BackgroundSensitivitySlider.Size")));
			this.BackgroundSensitivitySlider.TabIndex = ((int)(resources.GetObject("BackgroundSensitivitySlider.TabIndex")));
			this.BackgroundSensitivitySlider.Text = resources.GetString("BackgroundSensitivitySlider.Text");
			this.BackgroundSensitivitySlider.TickFrequency = 10;
			this.BackgroundSensitivitySlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.BackgroundSensitivitySlider.Visible = ((bool)(resources.GetObject("BackgroundSensitivitySlider.Visible")));
			this.BackgroundSensitivitySlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BackgroundSensitivitySlider_MouseUp);
			this.BackgroundSensitivitySlider.ValueChanged += new System.EventHandler(this.BackgroundSensitivitySlider_ValueChanged);
			// 
			// grpBackground
			// 
			this.grpBackground.AccessibleDescription = resources.GetString("grpBackground.AccessibleDescription");
			this.grpBackground.AccessibleName = resources.GetString("grpBackground.AccessibleName");
			this.grpBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpBackground.Anchor")));
			this.grpBackground.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpBackground.BackgroundImage")));
			this.grpBackground.Controls.Add(this.chkSnapToWhite);
			this.grpBackground.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpBackground.Dock")));
			this.grpBackground.Enabled = ((bool)(resources.GetObject("grpBackground.Enabled")));
			this.grpBackground.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpBackground.Font = ((System.Drawing.Font)(resources.GetObject("grpBackground.Font")));
			this.grpBackground.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpBackground.ImeMode")));
			this.grpBackground.Location = ((System.Drawing.Point)(resources.GetObject("grpBackground.Location")));
			this.grpBackground.Name = "grpBackground";
			this.grpBackground.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpBackground.RightToLeft")));
			this.grpBackground.Size = ((System.Drawing.Size)(resources.GetObject("grpBackground.Size")));
			this.grpBackground.TabIndex = ((int)(resources.GetObject("grpBackground.TabIndex")));
			this.grpBackground.TabStop = false;
			this.grpBackground.Text = resources.GetString("grpBackground.Text");
			this.grpBackground.Visible = ((bool)(resources.GetObject("grpBackground.Visible")));
			// 
			// chkSnapToWhite
			// 
			this.chkSnapToWhite.AccessibleDescription = resources.GetString("chkSnapToWhite.AccessibleDescription");
			this.chkSnapToWhite.AccessibleName = resources.GetString("chkSnapToWhite.AccessibleName");
			this.chkSnapToWhite.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkSnapToWhite.Anchor")));
			this.chkSnapToWhite.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkSnapToWhite.Appearance")));
			this.chkSnapToWhite.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSnapToWhite.BackgroundImage")));
			this.chkSnapToWhite.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSnapToWhite.CheckAlign")));
			this.chkSnapToWhite.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkSnapToWhite.Dock")));
			this.chkSnapToWhite.Enabled = ((bool)(resources.GetObject("chkSnapToWhite.Enabled")));
			this.chkSnapToWhite.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkSnapToWhite.FlatStyle")));
			this.chkSnapToWhite.Font = ((System.Drawing.Font)(resources.GetObject("chkSnapToWhite.Font")));
			this.chkSnapToWhite.Image = ((System.Drawing.Image)(resources.GetObject("chkSnapToWhite.Image")));
			this.chkSnapToWhite.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSnapToWhite.ImageAlign")));
			this.chkSnapToWhite.ImageIndex = ((int)(resources.GetObject("chkSnapToWhite.ImageIndex")));
			this.chkSnapToWhite.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkSnapToWhite.ImeMode")));
			this.chkSnapToWhite.Location = ((System.Drawing.Point)(resources.GetObject("chkSnapToWhite.Location")));
			this.chkSnapToWhite.Name = "chkSnapToWhite";
			this.chkSnapToWhite.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkSnapToWhite.RightToLeft")));
			this.chkSnapToWhite.Size = ((System.Drawing.Size)(resources.GetObject("chkSnapToWhite.Size")));
			this.chkSnapToWhite.TabIndex = ((int)(resources.GetObject("chkSnapToWhite.TabIndex")));
			this.chkSnapToWhite.Text = resources.GetString("chkSnapToWhite.Text");
			this.chkSnapToWhite.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSnapToWhite.TextAlign")));
			this.chkSnapToWhite.Visible = ((bool)(resources.GetObject("chkSnapToWhite.Visible")));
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
			// Background
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.BackgroundSensitivitySlider);
			this.Controls.Add(this.optAutomatic);
			this.Controls.Add(this.optBlack);
			this.Controls.Add(this.optWhite);
			this.Controls.Add(this.lblBackgroundColor);
			this.Controls.Add(this.chkSmoothing);
			this.Controls.Add(this.lblHigh);
			this.Controls.Add(this.BackgroundSensitivityCounter);
			this.Controls.Add(this.lblBackgroundSensitivity);
			this.Controls.Add(this.lblLow);
			this.Controls.Add(this.grpBackground);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Background";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.EnabledChanged += new System.EventHandler(this.Background_EnabledChanged);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Background_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.BackgroundSensitivityCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BackgroundSensitivitySlider)).EndInit();
			this.grpBackground.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Data members

		/// <summary>
		/// Scale factor between the 0 to 100 UI value and the engine value, since 100 * 2.55 = 255.
		/// </summary>
		private const double c_BackgroundSensitivityAdjustmentFactor = 2.55;

		/// <summary>
		/// Null until Initialize and again after Terminate.
		/// </summary>
		SettingsInterface	m_Settings;

		/// <summary>
		/// Offset for tracker to left and right
		/// </summary>
		private const int c_TrackerOffset = 14;

		/// <summary>
		/// Pointer to the parent control (which manages timer).
		/// </summary>
		InteractiveViewer m_Parent = null;

		/// <summary>
		/// True if the enable color/sat control is enabled (may not exist on all engines).
		/// </summary>
		bool m_EnableColorSaturation = true;
		/// <summary>
		/// Saved value
		/// </summary>
		bool m_EnableColorSaturation_Saved = true;

		/// <summary>
		/// True if it is ok to update the controls and respond to changes.
		/// This flag is used to speed up the program loading
		/// (as various change events cause the preview to rescan).
		/// </summary>
		VRSUIBoolean m_RespondToUIChanges = new VRSUIBoolean(); // thread safe variable

		/// <summary>
		/// True if the controls are set correctly and it is ok to send an update to the server.
		/// This flag is used to speed up the program loading
		/// (as various change events cause the preview to rescan).
		/// </summary>
		VRSUIBoolean m_SendChangesToServer = new VRSUIBoolean(); // thread safe variable

		/// <summary>
		/// Click events can occur in white even on the disabled area.
		/// So this flag is used to determine if the event should perform an action.
		/// </summary>
		eColorChoice m_ColorSelection = eColorChoice.eAutomatic;
		/// <summary>
		/// Save a copy of the old value before it changes (for verify).
		/// </summary>
		eColorChoice m_ColorSelection_Saved = eColorChoice.eAutomatic;

		/// <summary>
		/// The sensitivity slider and counter current value.
		/// </summary>
		int m_BackgroundSensitivity = 50;

		/// <summary>
		/// Save a copy of the old value before it changes (for verify).
		/// </summary>
		int m_BackgroundSensitivity_Saved = 50;

		/// <summary>
		/// Delegate for making sure OnSetSettings is called directly in the right thread.
		/// </summary>
		public delegate void SetSettingsDelegate();
		/// <summary>
		/// Set in the constructor.
		/// </summary>
		public SetSettingsDelegate m_SetSettingsDelegate;

		/// <summary>
		/// The three choices for the Background Color - 
		/// these relate directly to the Smoothing Neutral Color.
		/// </summary>
		private enum eColorChoice
		{
			/// <summary>
			/// The numbering starts at 1, and these values are exactly what BGSmoothingColor holds.
			/// </summary>
			eAutomatic = 1,
			eWhite,
			eBlack
		}
		#endregion

		#region Data

		private System.Windows.Forms.RadioButton optAutomatic;
		private System.Windows.Forms.RadioButton optBlack;
		private System.Windows.Forms.RadioButton optWhite;
		private System.Windows.Forms.Label lblBackgroundColor;
		private System.Windows.Forms.CheckBox chkSmoothing;
		private System.Windows.Forms.Label lblHigh;
		private System.Windows.Forms.NumericUpDown BackgroundSensitivityCounter;
		private System.Windows.Forms.Label lblBackgroundSensitivity;
		private System.Windows.Forms.Label lblLow;
		/// <summary>
		/// Maximum is 100, with TickFrequency 10 and LargeChange 0, as set in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.TrackBar BackgroundSensitivitySlider;
		private System.Windows.Forms.GroupBox grpBackground;
		private System.Windows.Forms.CheckBox chkSnapToWhite;

		#endregion

		#region Timers
		/// <summary>
		/// DelayedUpdateTimer runs at 300 ms with Tick wired to TimerExpired, and it is the lock
		/// object in StartTimer and StopTimer.
		/// </summary>
		private System.Windows.Forms.Timer DelayedUpdateTimer;
		private System.Windows.Forms.Timer ForcedUpdateTimer;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the container holding both timers only on an explicit Dispose, not from a
			// finalizer.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}
