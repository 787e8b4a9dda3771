using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;

using CONDORCENTRALLib;

namespace VRSUI
{
	/// <summary> This class is the COM entry point of the DRAROVIO user interface.
	/// It raises its events through the event sink interface.
	/// </summary>
	[Guid("A9A80096-EC6B-4cac-89A8-A645C22659FD"), 
    ComSourceInterfaces(typeof(IVRSUI_Events)),
	ClassInterface(ClassInterfaceType.None),
	ComVisible(true)]
	public class CVRSUI : IVRSUI
	{
		#region class members

		private static VRSUIBoolean	m_bCondorBusy = new VRSUIBoolean(false);
		private VRSUIForm form = null;
		private CONDORCENTRALLib.ICondorAll condorSettings = null;

		#endregion

		#region constructor and destructor

		/// <summary> This method initializes this object
		/// </summary>
		public CVRSUI () {

			try {
				EventLogger.log ("CVRSUI Constructor Entry ===================>");
				// If the form cannot be created, it stays null, and the null checks in Show, Hide,
				// Initialize, Terminate and Update turn those calls into no-ops.
				form = new VRSUIForm();
			} //try ..

			catch (System.Exception e) {
				EventLogger.logException (e);
			} //catch ..

			finally {
				EventLogger.log ("CVRSUI Constructor Exit ===================>");
			} //finally ..
		}

		/// <summary> This method frees up resources before object is removed.
		/// </summary>
		~CVRSUI () {
			try {
				EventLogger.log ("CVRSUI Destructor Entry ===================>");
				form.Dispose();
			} //try ..

			catch (System.Exception e) {
				EventLogger.logException (e);
			} //catch ..

			finally {
				EventLogger.log ("CVRSUI Destructor Exit ===================>");
			} //finally ..
		}

		#endregion

		#region public properties

		/// <summary>
		/// The flag is static, so it is shared by every CVRSUI instance. The setter locks the
		/// shared VRSUIBoolean object, which this class never replaces; the getter reads without
		/// locking.
		/// </summary>
		public static bool CondorBusy {
			get { return (m_bCondorBusy.Value); }
			set { System.Threading.Monitor.Enter(m_bCondorBusy);
				  m_bCondorBusy.Value = value;
				  System.Threading.Monitor.Exit (m_bCondorBusy);
			} //set ..
		}

        #endregion

        #region private methods

        /// <summary>This method catches application-level exceptions.
		/// </summary>
		private static void VRSUIUnhandledException (Object sender, UnhandledExceptionEventArgs e) {
			// An exception object that is not an Exception becomes null here and goes to the else
			// branch of ProcessException.
			Exception ex = e.ExceptionObject as Exception;
			ProcessException (ex, e.IsTerminating);
		}

		/// <summary> This method catches thread-level exceptions.
		/// </summary>
		private static void VRSUIThreadException (Object sender, System.Threading.ThreadExceptionEventArgs e) {
			System.Exception exception = e.Exception;
			// Thread exceptions are always reported as non-terminating.
			ProcessException (exception, false);
		}

		private static void ProcessException (Exception ex, bool bIsTerminating) {
 
			VRSUI_Exception		DRAROVIOException		= null;
			String				strMessage			= "";
			String				strDebugMessage		= "";
			
			if (ex != null) {
				/* Check to see if this was a user created CLSException */
				if (ex.GetType() == typeof (VRSUI_Exception)) {
					DRAROVIOException = (VRSUI_Exception) ex;
					int ExceptionError = DRAROVIOException.Error;
					strMessage = DRAROVIOException.MessageUnformatted;
				} //if ..
				else {
					/* This was some other exception and we may need more information */
					strMessage = ex.Message;
				} //else ..

				strDebugMessage = "\n\nDebug Information:\n\n";
				strDebugMessage += ex.ToString();
				EventLogger.logException (ex);
			} //if ..

			else {
				strMessage = String.Format(StringResourceManager.getString("Error.Exception.NonCLS"),
					ex.GetType(), ex.ToString());
				EventLogger.logException (strMessage);
			}

			/* using the string resource manager since if an exception has occured, 
			* then the global setting is not initialized in the Exception Handler. */
			String title = StringResourceManager.getString("Info.VRSUI.GlobalName");
			// For a terminating exception, a resource string is appended to the message box text.
			if (bIsTerminating) {
				strMessage = strMessage + "\n" + StringResourceManager.getString("Error.Exception.Terminating") + "\n";
			}

			MessageBox.Show (strMessage, title, MessageBoxButtons.OK, MessageBoxIcon.Error);

		} //ProcessException ..

		/// <summary> This method displays the adjustment form.
		/// </summary>
		private void ShowForm(int hint) {
			// A form that is already showing is left alone, so a repeated Show does not change
			// Hint.
			if (form != null && !form.FormShowing) {
				try {
					// Locking on the form keeps the Hint assignment and the display from
					// interleaving with other callers that lock the same object.
					System.Threading.Monitor.Enter(form);
					form.Hint = hint;
					form.ShowForm();
				} //try ..
				finally {
					System.Threading.Monitor.Exit(form);
				} //finally ..
			} //if ..
		}

        #endregion

        #region IVRSUI implementation

		/// <summary> This method is used to show the DRAROVIO UI
		/// </summary>
		public long Show(bool bViewerOnly, int hint) {
			try {
				EventLogger.log ("CVRSUI Show Entry ===================>");

				// ShowViewerOnly is set before ShowForm so the form reads the new mode when it
				// appears. If the form is already showing, the mode changes but ShowForm does
				// nothing.
				if (bViewerOnly == true) {
					if (form != null) {
						EventLogger.log ("Showing the viewer only");
						form.ShowViewerOnly = true;
					} //if ..
				} //if ..
				else {
					if (form != null) {
						EventLogger.log ("Showing viewer and adjustments dialog");
						form.ShowViewerOnly = false;
					} //if ..
				} //else ..

				ShowForm(hint);
			} //try ..

			catch (System.Exception e) {
				EventLogger.logException (e);
			} //catch ..

			finally {
				EventLogger.log ("CVRSUI Show Exit ===================>");
			} //finally ..
			// Every IVRSUI method returns 0 whether or not an exception was caught, so the host
			// cannot learn of a failure from the return value.
			return (0);
		}

		/// <summary> This method is used to show only the UI. Galtarix
		/// doesn't call this method.
		/// </summary>
		public long ShowViewer() {
			return (0);
		}

		/// <summary> This method hides the DRAROVIO form
		/// </summary>
		public long Hide() {
			try {
				EventLogger.log ("CVRSUI Hide Entry ===================>");

				if (form != null) {
					if (form.Visible == true) {
						form.Hide();
					} //if ..
				} //if ..
			} //try ..

			catch (System.Exception e) {
				EventLogger.logException (e);
			} //catch ..

			finally {
				EventLogger.log ("CVRSUI Hide Exit ===================>");
			} //finally ..
			return (0);
		}

		/// <summary> This method is called by the modifier to indicate that it has been
		/// initialized. The DRAROVIO form can then be disabled if already visible.
		/// </summary>
		public long Initialize (Object condor_central) {
			try {
				EventLogger.log ("CVRSUI Initialize Entry ===================>");

				// If the host passes an object that does not implement ICondorAll, the cast
				// throws. That is logged by the outer catch, the form is not initialized, and 0 is
				// still returned.
				condorSettings = (CONDORCENTRALLib.ICondorAll) condor_central;
				// Strings are loaded first because Configuration.Initialize builds the application
				// name, data folder and config file name from string resources.
				StringResourceManager.Initialize();
				Configuration.Initialize();

                // The logger is started in its own try so that a failure shows a message box but
                // the form is still initialized below.
                try
                {
                    EventLogger.Initialize();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

				if (form != null) {
					form.Initialize(condorSettings);
				} //if ..
			} //try ..
			catch (System.Exception e) {
				EventLogger.logException(e);
			} //catch ..

			finally {
				EventLogger.log ("CVRSUI Initialize Exit ===================>");
			} //finally ..
			return (0);
		}

		/// <summary> This method is called by the modifier to indicate that it is getting
		/// terminated.  DRAROVIO  should terminate any threads and release all references.
		/// </summary>
		public long Terminate() {
			try {
				EventLogger.log ("CVRSUI Terminate Entry ===================>");

                // The form is hidden and told to terminate while condorSettings is still set; the
                // reference is cleared only afterwards.
                if (form != null)
                {
                    form.Hide();  // Do not allow the user to close the form
                    form.Terminate();
                }

				condorSettings = null;
				EventLogger.Close();
				Configuration.Close();
			} //try ..
			catch (System.Exception) {
				
			} //catch ..

			finally {
				EventLogger.log ("CVRSUI Terminate Exit ===================>");
			} //finally ..
			return (0);
		}

		/// <summary> This method is used by the modifier to indicate that the
		/// page data has been updated.
		/// </summary>
		public long Update (int status) {
			try {
				EventLogger.log ("CVRSUI Update Entry ===================>");
				// Updates that arrive while the form is not showing are dropped.
				if (form != null && form.FormShowing) {
					form.Update (status);
				} //if ..
			} //try ..
			catch (System.Exception e) {
				EventLogger.logException (e);
			} //catch ..

			finally {
				EventLogger.log ("CVRSUI Update Exit ===================>");
			} //finally ..
			return (0);
		}

		#endregion
	}

	#region misc classes

	/// <summary> This class deals with the Error Traps.  It stores information that
	/// defines attributes of each error trap.
	/// </summary>
	public class ErrorTrap {
		#region fields for error trap

		private String m_ErrorName;
		private int m_Threshold;
		private TRAPSETTINGSLib.eCondor_TrapAction m_Action;
		private bool m_HasThreshold;
		private TRAPSETTINGSLib.eCondor_SettingID m_ErrorID;
		private String m_ErrorResolveMsg;
		private long m_ActionCapabilities;
		private String m_Units;
		private TRAPSETTINGSLib.eCondor_Tab m_CorrectionTab;
		private long m_Configurable;

		#endregion

		#region default constructor
		public ErrorTrap () {
			init();
		} //ErrorTrap ..

		#endregion

		public ErrorTrap (TRAPSETTINGSLib.eCondor_SettingID id) {
			init();
			// The id is assigned after init.
			m_ErrorID = id;
		}

		public TRAPSETTINGSLib.eCondor_TrapAction Action {
			set { this.m_Action = value;
			}
			get { return(m_Action);
			}
		}

		public long ActionCapabilities {
			set { this.m_ActionCapabilities = value;
			}
			get { return(this.m_ActionCapabilities);
			}
		}

		public long Configurable {
			set { this.m_Configurable = value;
			}
			get { return(this.m_Configurable);
			}
		}

		public TRAPSETTINGSLib.eCondor_Tab CorrectionTab {
			set { this.m_CorrectionTab = value;
			}
			get { return(this.m_CorrectionTab);
			}
		}

		public TRAPSETTINGSLib.eCondor_SettingID ErrorID {
			set { this.m_ErrorID = value;
			}
			get { return(this.m_ErrorID);
			}
		}

		public String ErrorName {
			set { this.m_ErrorName = value;
			}
			get { return(this.m_ErrorName);
			}
		}

		public String	ErrorResolveMsg {
			set { this.m_ErrorResolveMsg = value;
			}
			get { return(m_ErrorResolveMsg);
			}
		}

		public bool HasThreshold {
			set { this.m_HasThreshold = value;
			}
			get { return(this.m_HasThreshold);
			}
		}

		public int Threshold {
			set { this.m_Threshold = value;
			}
			get { return(this.m_Threshold);
			}
		}

		public String Units {
			set { this.m_Units = value;
			}
			get { return(this.m_Units);
			}
		}

		#region private methods

		/// <summary>
		/// Fields not set here keep their CLR defaults: null strings, false HasThreshold, and zero
		/// for ErrorID, CorrectionTab and ActionCapabilities.
		/// </summary>
		private void init () {
			this.m_ErrorName = "Uninuitialized";
			this.m_Threshold = 25;
			this.m_Action	 = TRAPSETTINGSLib.eCondor_TrapAction.eCondor_TrapAction_Notify;
			this.m_Configurable = 0;
		}

		#endregion
	}

	#endregion
}
