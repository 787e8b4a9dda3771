/*
 * Lets only one process at a time hold a named system mutex. It records the holder's process id in
 * a local-machine registry value named after the mutex, so a copy that fails to get the lock can
 * find the holder. GetHoldingProcess takes the lock and returns null, or returns the process
 * holding it; Release, Dispose and the finalizer delete the record and give the lock back.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

namespace KAdminView
{
    public class ProcessMutex : IDisposable
    {
        const string m_cRegPath = "SOFTWARE\\Galtarix\\Condor\\ProcessMutexs";
        private Mutex m_mutex = null;
        /// <summary>
        /// Set only after the lock is taken and the id is written; Release and Dispose act only
        /// when it is true.
        /// </summary>
        private bool m_bHaveMutex = false;
        private string m_name = null;

        public ProcessMutex(string name)
        {
            m_mutex = new Mutex(false, name);
            m_name = name;
        }

        public Process GetHoldingProcess()
        {
            // Already holding, so a repeat call returns null without waiting again.
            if (m_bHaveMutex)
            {
                return null;
            }
            RegistryKey mutexKey = Registry.LocalMachine.CreateSubKey(m_cRegPath);
            Process currProcess = Process.GetCurrentProcess();
            // A zero timeout only probes. If it fails and no holder is recorded yet, the holder
            // may not have written its id, so this waits up to a second before looking again.
            if (!m_mutex.WaitOne(0, false))
            {
                Process heldProcess = GetHoldingProcess(mutexKey);
                if (heldProcess != null)
                {
                    return heldProcess;
                }
                if (!m_mutex.WaitOne(1000, false))
                {
                    heldProcess = GetHoldingProcess(mutexKey);
                    if (heldProcess == null)
                    {
                        // No record even after the wait: a non-null result still tells the caller
                        // the lock was not taken.
                        return currProcess;
                    }
                    return heldProcess;
                }
            }
            else
            {
                // Mono's named mutexes do not reach other processes: a running copy that recorded
                // itself as the holder still holds the lock.
                Process recorded = null;
                try
                {
                    recorded = GetHoldingProcess(mutexKey);
                }
                catch (ArgumentException)
                {
                    // The recorded copy has ended.
                }
                if (recorded != null && recorded.Id != currProcess.Id)
                {
                    // Gives back the lock just taken, so this copy holds nothing while it reports
                    // the other.
                    m_mutex.ReleaseMutex();
                    return recorded;
                }
            }
            mutexKey.SetValue(m_name, currProcess.Id);
            m_bHaveMutex = true;
            return null;
        }

        public void Release()
        {
            if (m_bHaveMutex)
            {
                RegistryKey mutexKey = Registry.LocalMachine.CreateSubKey(m_cRegPath);
                mutexKey.DeleteValue(m_name);
                m_mutex.ReleaseMutex();  // must release the mutex or another app will fail to get it.
                m_bHaveMutex = false;
            }
        }


        private Process GetHoldingProcess(RegistryKey mutexKey)
        {
            Object val = mutexKey.GetValue(m_name);
            if (val != null)
            {
                // The stored value is the id the holder wrote as an Int32.
                return Process.GetProcessById((Int32)val);
            }
            return null;
        }

        public void Dispose()
        {
            if (m_mutex != null)
            {
                if (m_bHaveMutex)
                {
                    RegistryKey mutexKey = Registry.LocalMachine.CreateSubKey(m_cRegPath);
                    mutexKey.DeleteValue(m_name);
                    try
                    {
                        m_mutex.ReleaseMutex();
                    }
                    catch (ApplicationException)
                    {
                        // Not the owning thread, as when reached from the finalizer.
                    }
                    m_bHaveMutex = false;
                }
                m_mutex.Close();
                // Nulling makes a later call, such as from the finalizer after an explicit
                // Dispose, do nothing.
                m_mutex = null;
            }
        }

        ~ProcessMutex()
        {
            this.Dispose();
        }
    }
}
