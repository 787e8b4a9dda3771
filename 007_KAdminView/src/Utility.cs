/*
 * Detects whether another copy of this program is already running, brings that copy's window
 * forward or reports it, and builds a license description string for display.
 * FindApplicationRunning first checks a mutex named after the executable file. Only if no other
 * process holds it does it check an optional group mutex. When a holder is found, FindWindow
 * searches for one of its windows and GetAppName derives a name for the message. The mutexes are
 * created lazily, reused on later calls and freed by Dispose.
 */
using System;
using System.Text;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Principal;
using System.IO;

namespace KAdminView
{
	/// <summary>
	/// misc utility functions
	/// </summary>
	public class Utility
	{
		public Utility()
		{
			
		}

		// Win32 Code
		[ DllImport( "user32.dll" ) ]
		public static extern IntPtr SetForegroundWindow( IntPtr WndHandle );

		[ DllImport( "user32.dll" ) ]
		public static extern int BringWindowToTop( IntPtr WndHandle );

		[ DllImport( "user32.dll" ) ]
		public static extern IntPtr GetForegroundWindow();

		[ DllImport( "user32.dll" ) ]
		public static extern IntPtr GetWindow( IntPtr WndHandle, uint cmd );

		[ DllImport( "user32.dll", EntryPoint="GetWindowText" ) ]
		private static extern IntPtr WinGetWindowText( IntPtr WndHandle, StringBuilder sbText, int nMaxCount );

		public static string GetWindowText( IntPtr hWnd )
		{
			// The same capacity of 260 is passed to the API, so longer titles come back truncated
			// rather than overflowing the buffer.
			StringBuilder sbText = new StringBuilder( 260 );
			WinGetWindowText( hWnd, sbText, 260 );
			return sbText.ToString();
		}

		[ DllImport( "user32.dll" ) ]
		public static extern IntPtr GetWindowThreadProcessId( IntPtr hWnd, ref int process_id );

		[ DllImport( "user32.dll", EntryPoint="GetWindowModuleFileName" ) ]
		private static extern void WinGetWindowModuleFileName( IntPtr hWnd, StringBuilder sbFileName, int max );

		private static string GetWindowModuleFileName( IntPtr hWnd )
		{
			StringBuilder sbFileName = new StringBuilder( 260 );
			WinGetWindowModuleFileName( hWnd, sbFileName , 260 );
			return sbFileName.ToString();
		}
		/// <summary>
		/// A System.Windows.Forms.IWin32Window implementation for.NET interop with Win32 windows.  Simply wraps an HWND as an IWin32Window, 
		/// so you can pass HWNDs to legacy Win32 code, which can use this object the same way you would use an owner window for a .NET Form.
		/// </summary>
		public class Win32Window : IWin32Window
		{
			private IntPtr m_hWnd;

			public Win32Window( IntPtr hWnd )
			{
				m_hWnd = hWnd;
			}

			public IntPtr Handle
			{
				get { return m_hWnd; }
			}
		}

		public static string GetLicenseDescription()
		{
			// With no license level, the early return skips every other license query.
			LicenseLevel nLevel = KAdminServices.GetProductLevel();

			if ( nLevel == LicenseLevel.None )
				return StringResourceManager.getString( "Info.Activate.LicenseLevelNone" );

			bool bValidIdent = KAdminServices.ValidateProductIdent();

			// The resource key is built from the enum name, so a level of Desktop looks up
			// "Info.Activate.LicenseLevelDesktop".
			string sLevel = StringResourceManager.getString( "Info.Activate.LicenseLevel" + nLevel.ToString() ); 
			string sOEM = KAdminServices.GetOEMName();
			string sDescription = StringResourceManager.getString( "Info.Activate.General" );

			// A non-empty OEM name replaces the general text, and later branches append to it.
			if ( sOEM != "" )
				sDescription = "OEM " + sOEM;
			
			if ( bValidIdent )
			{
				// Only the first matching upgrade check applies. The enterprise case replaces the
				// whole description instead of appending, which drops any OEM prefix.
				if ( KAdminServices.IsVersionUpgrade() ) 
				{
					sDescription = sDescription + " " + StringResourceManager.getString( "Info.Activate.3_5_PlusUpgrade" );
				} 
				else if ( KAdminServices.IsPlusUpgrade() )
				{
					sDescription = sDescription + " " + StringResourceManager.getString( "Info.Activate.PlusUpgrade" );
				}
				else if ( KAdminServices.IsEnterprisePartNum( KAdminServices.GetPartNum() ) )
				{
					sDescription = StringResourceManager.getString( "Info.Activate.Enterprise" );			
				}
				
				// Mention un-activated state only if original product license
				if ( nLevel > LicenseLevel.Desktop )
				{
					if ( !KAdminServices.ValidLicenseExists() )
						sDescription =  sDescription + " " + StringResourceManager.getString( "Info.Activate.Unactivated" );				
				}
			}
			else
			{
				// With an invalid ident, a station level equal to the product level also replaces
				// the description outright, ahead of the OEM and upgrade cases.
				if ( KAdminServices.GetEnterpriseStationLevel() == nLevel )
				{
					sDescription = StringResourceManager.getString( "Info.Activate.EnterpriseStation" );
				}
				else if ( sOEM != "" )
				{
					sDescription = sDescription + " " + StringResourceManager.getString( "Info.Activate.Built-in" );
				}
				else if ( KAdminServices.GetUpgradeLevel() > LicenseLevel.None )
				{
					sDescription = sDescription + " " + StringResourceManager.getString( "Info.Activate.3_5_StandardUpgrade" );
				}
				else
				{
					sDescription = sDescription + " " + StringResourceManager.getString( "Info.Activate.UnknownLicense" );
				}			 
			}

			// The level text and description are the first and second format arguments. If the
			// format resource is missing, getString yields "" and the result is empty.
			return( String.Format( StringResourceManager.getString( "Info.Activate.LicenseDescription" ), sLevel, sDescription ) );
		}


		// to avoid garbage collection of the mutexes.
		static ProcessMutex m_appMutex = null;
		static ProcessMutex m_groupMutex = null;


		public static bool ApplicationRunning()
		{
			return ApplicationRunning( null );
		}
        
		public static bool ApplicationRunning( string appGroupName )
		{
			return FindApplicationRunning( appGroupName ) != null;
		}
    
		public static Process FindApplicationRunning()
		{
			return FindApplicationRunning( null );
		}

		public static Process FindApplicationRunning( string appGroupName )
		{
			string exeName = System.IO.Path.GetFileName( Application.ExecutablePath );
			string appName = "";
			IntPtr hWnd = IntPtr.Zero;

			// This is created once and reused. Only the file name is used, so "Tool.exe" gives
			// "GaltarixDRAROVIOTool.exe" whatever folder it runs from.
			if ( m_appMutex == null )
				m_appMutex = new ProcessMutex( "GaltarixDRAROVIO" + exeName );

			// A non-null process here is taken to mean another instance holds the per-executable
			// mutex, and that result takes priority over the group check.
			Process process = m_appMutex.GetHoldingProcess();

			if ( process != null )
			{
				hWnd = FindWindow( process );
				appName = GetAppName( hWnd, process );

				if ( hWnd != IntPtr.Zero )
				{
					SetForegroundWindow( hWnd );
				}
				else
				{
					// With no window of that process found, there is nothing to activate, so an
					// unowned message box names the process instead.
					MessageBox.Show(null, String.Format( StringResourceManager.getString( "Info.Admin.AppRunning" ), 
							appName ), StringResourceManager.getString( "Info.Admin.AppRunningCaption" ), MessageBoxButtons.OK );
				}

				return( process );
			}

			// The group mutex is consulted only when a group name is given and no same-executable
			// instance was found.
			if ( appGroupName != null )
			{
				if ( m_groupMutex == null )
					m_groupMutex = new ProcessMutex( "GaltarixDRAROVIOGroup" + appGroupName );

				process = m_groupMutex.GetHoldingProcess();

				if ( process != null )
				{
					hWnd = FindWindow( process );
					appName = GetAppName( hWnd, process );

					if ( hWnd != IntPtr.Zero )
					{
						// Passing the found window as owner ties the message box to the running
						// group member's window.
						MessageBox.Show(new Utility.Win32Window( hWnd ), String.Format( StringResourceManager.getString( "Info.Admin.AppRunningWindow" ), appName ), StringResourceManager.getString( "Info.Admin.AppRunningCaption" ), MessageBoxButtons.OK );
					}
					else
					{
						MessageBox.Show(null, String.Format( StringResourceManager.getString( "Info.Admin.AppRunning" ), appName ), StringResourceManager.getString( "Info.Admin.AppRunningCaption" ), MessageBoxButtons.OK );
					}

					// The per-executable mutex is released only on this group path, before
					// returning the other process.
					m_appMutex.Release();

					
					return( process );
				}
			}

			return( null );
		}
	
		/// <summary>
		/// The fields are set back to null after disposal, so a later FindApplicationRunning call
		/// creates fresh mutexes.
		/// </summary>
		public static void Dispose()
		{
			if ( m_groupMutex != null )
			{
				m_groupMutex.Dispose();
				m_groupMutex = null;
			}

			if ( m_appMutex != null )
			{
				m_appMutex.Dispose();
				m_appMutex = null;
			}
		}

		public static IntPtr FindWindow( Process process )
		{
			// The search starts at the foreground window and walks down the z-order with
			// GW_HWNDNEXT. The first window whose owning process id matches is returned, or zero
			// if the walk runs out.
			IntPtr hWnd = GetForegroundWindow();
			int nProcessId = 0;

			while ( hWnd != IntPtr.Zero )
			{
				// A zero return from GetWindowThreadProcessId means the call failed, so that
				// window is skipped even if nProcessId still holds an old value.
				if ( GetWindowThreadProcessId( hWnd, ref nProcessId ) != IntPtr.Zero && nProcessId == process.Id )
				{
					return( hWnd );
				}

				hWnd = GetWindow( hWnd, (uint) 2 ); // GW_HWNDNEXT = 2 from WinUser.h
			}

			return( IntPtr.Zero );
		}

		private static string GetAppName( IntPtr hWnd, Process process )
		{
			string appName = "";

			if ( hWnd != IntPtr.Zero )
			{
				appName = GetWindowText( hWnd );
			}
			else
			{
				// Reading ProcessName can throw, for example once the process has exited, so any
				// failure falls back to an empty name.
				try
				{
					appName = process.ProcessName;
				}
				catch
				{
					appName = "";
				}
			}

			return( appName );
		}
	}
}
