using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using Drarovio.ScanApp.Library.Properties;

namespace Drarovio.ScanApp.Admin {
    /// <summary>
    /// Manages the platform integration modules (also known as add-ins).
    /// </summary>
    public class AddInsManager {

        /// <summary>
        /// The order of the add-ins set in Load is the order in which they are enabled, disabled
        /// and checked.
        /// </summary>
        Collection<IAddIn> m_addIns;

        /// <summary>
        /// Initializes a new instance of the AddInsManager class.
        /// </summary>
        public AddInsManager() {
            m_addIns = new Collection<IAddIn>();
            Load();
        }

        /// <summary>
        /// Returns a list of all add-ins.
        /// </summary>
        /// <returns>A collection of all add-ins.</returns>
        public Collection<IAddIn> List() {
            return m_addIns;
        }

        /// <summary>
        /// Adds an add-in to the collection of available add-ins.
        /// </summary>
        /// <param name="addIn">An instance of the add-in.</param>
        public void Add(IAddIn addIn) {
            m_addIns.Add(addIn);
        }

        /// <summary>
        /// Removes an add-in element from the collection of available add-ins.
        /// </summary>
        /// <param name="addIn">An instance of the add-in.</param>
        public void Remove(IAddIn addIn) {
            m_addIns.Remove(addIn);
        }

        /// <summary>
        /// Loads all add-ins.
        /// </summary>
        public void Load() {
            Load ( false );
        }

        /// <summary>
        /// The list is rebuilt from scratch, so add-ins added through Add are lost; the NUnit
        /// add-in is only included when loadAll is true.
        /// </summary>
        public void Load ( bool loadAll ) {
            m_addIns.Clear();
            m_addIns.Add(new Outlook2007Addin());
            m_addIns.Add(new LotusNotesAddin());
            m_addIns.Add(new Outlook2003Addin());
            m_addIns.Add(new OutlookXPAddin());
            m_addIns.Add(new ShellExtensionAddIn());
            if ( loadAll )
                m_addIns.Add ( new NUnitAddIn() );
        }

        /// <summary>
        /// Clears the Add-Ins collection.
        /// </summary>
        public void Clear() {
            m_addIns.Clear();
        }

        /// <summary>
        /// Determines the number of Add-Ins in the collection.
        /// </summary>
        public int Count {
            get {
                return m_addIns.Count;
            }
        }
        /// <summary>
        /// Enables all add-ins.
        /// </summary>
        public bool EnableAll() {
            // Stops at the first add-in that fails, leaving later add-ins unchanged; add-ins whose
            // host application is missing are skipped.
            foreach (IAddIn addin in m_addIns) {
                if (addin.IsInstalled() && addin.IsApplicationInstalled() && !addin.Enable()) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike EnableAll, this does not require the host application to be installed, so
        /// leftovers are removed even after the application is gone.
        /// </summary>
        public bool DisableAll() {
            foreach (IAddIn addin in m_addIns) {
                if (addin.IsInstalled() && !addin.Disable()) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Return status of the add-ins.
        /// True all enabled, false at least one add-in is not enabled.
        /// </summary>
        /// <returns>True if all add-ins are enabled, else returns false (at least one add-in is disabled).</returns>
        public bool AreAllEnabled() {
            // Add-ins whose host application is not installed are ignored, so with none installed
            // this returns true.
            bool status=true;
            foreach (IAddIn addin in m_addIns) {
                if (addin.IsApplicationInstalled() && !addin.IsEnabled()) {
                    status = false;
                    break;
                }
            }
            return status;
        }

        /// <summary>
        /// Return status of all add-ins that are running. 
        /// True at least one add-in application is running.
        /// </summary>
        /// <returns>True at least one add-in application is running.</returns>
        public bool AreAnyApplicationsRunning() {
            bool status = false;
            foreach (IAddIn addin in m_addIns) {
                if (addin.IsApplicationInstalled() && addin.IsApplicationRunning()) {
                    status=true;
                    break;
                }
            }
            return status;
        }

        /// <summary>
        /// Lazily yields the display names of installed host applications that are currently
        /// running.
        /// </summary>
        public IEnumerable<string> RunningApplications  () {
            foreach ( IAddIn addin in m_addIns ) {
                if ( addin.IsApplicationInstalled() && addin.IsApplicationRunning() )
                    yield return addin.ApplicationName; 
            }
        }
    }
}
