/*
 * Static registry helpers for add-in classes: removing an add-in registration subkey, resolving a
 * COM class ID and its InprocServer32 values, and building an application path from an install
 * key. Each helper catches exceptions, shows the message through AddInLibrary.ShowMessageBox and
 * returns a fallback value instead of throwing.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using Microsoft.Win32;
using Drarovio.ScanApp.Library.Properties;

namespace Drarovio.ScanApp.Admin {
	internal class OutlookAddInsLibrary {
	    /// <summary>
		/// Disable an Outlook add-in.
		/// </summary>
		public static bool DisableAddIn (string addInRegistryKey, string addInRegistrySubKey ) {
			// Stays true when the parent key does not exist, so a missing registration counts as
			// already disabled.
			bool bRet = true;

            try {
                // Open key for read / write.
                RegistryKey hklmAddInKey =
                          Registry.LocalMachine.OpenSubKey(addInRegistryKey,
                            RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.FullControl);

                if (hklmAddInKey != null) {
			        // The result of deleting the subkey becomes the return value; an exception
			        // turns it to false.
			        bRet = AddInLibrary.DeleteRegistrySubkey ( hklmAddInKey, addInRegistrySubKey );
					hklmAddInKey.Close();
                }
			}
			catch ( Exception e ) {
				AddInLibrary.ShowMessageBox ( e.Message );
				bRet = false;
			}
			return bRet;
		}

		/// <summary>
		/// Resolves the class ID from the given registry class name, then reads valueName from that
		/// class's InprocServer32 key under HKLM. It falls back to the same relative path under
		/// HKCU and returns empty when neither key exists.
		/// </summary>
		public static string GetClsidValue (string addInRegistryClass, string valueName ) {
			string value = string.Empty;

			try {
			    string clsid = GetClsid(addInRegistryClass);
				string hklmKeyClassId = string.Format ( @"Software\Classes\CLSID\{0}\InprocServer32", clsid );
				RegistryKey hklmKey = Registry.LocalMachine.OpenSubKey(hklmKeyClassId);
                if (hklmKey != null) {
                    value = hklmKey.GetValue(valueName).ToString();
                    hklmKey.Close();
                }
				else {
					hklmKey = Registry.CurrentUser.OpenSubKey(hklmKeyClassId);
                    if (hklmKey != null) {
                        value = hklmKey.GetValue(valueName).ToString();
                        hklmKey.Close();
                    }
				}
			}
			catch ( Exception e ) {
				AddInLibrary.ShowMessageBox ( e.Message );
			} 
			return value;
		}

		public static string GetClsid (string clsidRegistryKey ) {
			string value = null;

			try {
			    RegistryKey currentUserCLSIDKeyId = Registry.CurrentUser.OpenSubKey(clsidRegistryKey);
                if (currentUserCLSIDKeyId != null) {
                    // The empty value name reads the key's default value; HKCU is checked before
                    // HKLM, and null is returned when neither hive has the key or reading fails.
                    value = currentUserCLSIDKeyId.GetValue(string.Empty).ToString ();
                    currentUserCLSIDKeyId.Close();
                }
				else {
					RegistryKey localMachineCLSIDKeyID = Registry.LocalMachine.OpenSubKey(clsidRegistryKey);
                    if (localMachineCLSIDKeyID != null) {
                        value = localMachineCLSIDKeyID.GetValue(string.Empty).ToString();
                        localMachineCLSIDKeyID.Close();
                    }
                }
			}
			catch (Exception e) {
				AddInLibrary.ShowMessageBox ( e.Message );
			} 
			return value;
		}

		/// <summary>
		/// Process name used for running checks; unlike m_moduleName it has no .exe extension.
		/// </summary>
		static readonly string m_processName = "OUTLOOK";

		public static string ProcessName {
			get {
				return m_processName;
			}
		}

		const string m_moduleName = "Outlook.exe";

		/// <summary>
		/// Joins the Path value of the given HKLM key with m_moduleName; returns null when the key
		/// is missing or reading fails.
		/// </summary>
		public static string GetApplicationPath ( string outlookVersionRegistry ) {
			string appPath=null;
			try {
			    RegistryKey localMachineKey = Registry.LocalMachine.OpenSubKey(outlookVersionRegistry);
                if (localMachineKey != null) {
                    string installRoot = localMachineKey.GetValue("Path").ToString();
                    appPath = Path.Combine(installRoot, m_moduleName);
                    localMachineKey.Close();
                }
            } catch (Exception e) {
				AddInLibrary.ShowMessageBox ( e.Message );
			}
			return appPath;
		}
	}
}
