using System;

// Defines timeouts for connection to server
namespace KAdminView
{
    /// <summary>
    /// Wraps the licensing web service proxy. Each transaction pings the server first, and every
    /// communication failure comes back as LicError.NoConnection with the exception message rather
    /// than as a thrown exception.
    /// </summary>
    class ActServerInterface
    {
        /// <summary>
        /// One proxy is shared by all calls on this instance, so the timeout set in the constructor
        /// applies to every Ping and transaction.
        /// </summary>
        private KAdminView.com.galtarix.activation.ActServer m_oActServer = null;
        // tries to connect to the server before giving up
        private const int cm_nMaxPingTries = 3;
        // milliseconds before connection times out
        private const int cm_nTimeout = 30000;

        /// <summary>
        /// Constructor of ActServerInterface
        /// </summary>
        public ActServerInterface()
        {
            // Create an instance of the proxy
            m_oActServer = new com.galtarix.activation.ActServer();
            // Set connection timeout in milliseconds
            m_oActServer.Timeout = cm_nTimeout;
        }

        /// <summary>
        /// Method Pings the Activation/Deactivation/Registration Server 
        /// to see if it is up before attempting a transaction
        /// </summary>
        /// <param name="strErrorMessage">reason Ping is not successful (no connection)</param>
        /// <returns>true if Ping to server is successful, false if No Ping response</returns>
        private bool Ping(out string strErrorMessage)
        {
            // Counts failed attempts only. The loop ends on the first successful Ping or after
            // cm_nMaxPingTries failures.
            int nTries = 0;
            strErrorMessage = "";
            while (true)
            {
                try
                {
                    // PING -- If no Exception, XML pipe is open
                    m_oActServer.Ping();
                    // strErrorMessage stays empty on success, even if earlier attempts failed.
                    break;
                }
                catch (Exception e)
                {
                    // if not tried nMaxTries times, loop around again
                    if (++nTries < cm_nMaxPingTries)
                    {
                        // No pause follows the last failure. Each failed Ping can take up to
                        // cm_nTimeout, so the worst case is 3 x 30 s + 2 x 1 s = 92 s, all on the
                        // calling thread.
                        System.Threading.Thread.Sleep(1000);
                    }
                    else // try quit after nMaxTries
                    {
                        // report the exception error message
                        strErrorMessage = e.Message;
                        // no open XML pipe
                        return false;
                    }
                }
            }
            // Reached only through the break above. Failures return from inside the catch.
            return true;
        }

        /// <summary>
        /// Method Makes The FullCPCK transaction
        /// </summary>
        /// <param name="strUserName">User Name entered on InputForm</param>
        /// <param name="strEmail">User EMail entered on InputForm</param>
        /// <param name="strCompany">User Company entered on InputForm</param>
        /// <param name="strPartNum">Product Part Number</param>
        /// <param name="strSerialNum">Product Serial Number</param>
        /// <param name="strProductCode">Product Code</param>
        /// <param name="strMachineID">Machine ID</param>
        /// <param name="strVersion">User Product Version</param>
        /// <param name="strScanner">Scanner Model being used</param>
        /// <param name="dateActivation">Out: Date the server asigned the activation code</param>
        /// <param name="strActivationCode">Out: Activation code returned from server</param>
        /// <param name="strErrorMessage">Out: Reason for Error</param>
        public KAdminView.com.galtarix.activation.LicError Activate(string strUserName,
            string strEmail,
            string strCompany,
            string strPartNum,
            string strSerialNum,
            string strProductCode,
            string strMachineID,
            string strVersion,
            string strScanner,
            out DateTime dateActivation,
            out string strActivationCode,
            out string strErrorMessage)
        {
            // These out values must be assigned before the early NoConnection return. MinValue and
            // an empty code mean no activation was received.
            dateActivation = DateTime.MinValue;
            strActivationCode = "";
            // No Server Response
            if (!Ping(out strErrorMessage))
                return KAdminView.com.galtarix.activation.LicError.NoConnection;

            // Using try since service calls are made
            try
            {
                // "DRAROVIO" is passed as a fixed argument, the same value used by Register and
                // Deactivate. The server's LicError, date, code and message are returned
                // unchanged.
                return m_oActServer.Activate_4_10_1(strUserName,
                         strEmail,
                         strCompany,
                         strPartNum,
                         strSerialNum,
                         strProductCode,
                         strMachineID,
                         strVersion,
                         strScanner,
                         "DRAROVIO",
                         out dateActivation,
                         out strActivationCode,
                         out strErrorMessage);
            }
            catch (Exception e)
            {
                // Report communications errors
                strErrorMessage = e.Message;
                // An exception after a successful Ping is reported the same way as an unreachable
                // server, so callers cannot tell the two apart by the return value.
                return KAdminView.com.galtarix.activation.LicError.NoConnection;
            }
        }

        /// <summary>
        /// Method Makes The Register transaction
        /// </summary>
        /// <param name="strUserName">User Name entered on InputForm</param>
        /// <param name="strEmail">User EMail entered on InputForm</param>
        /// <param name="strCompany">User Company entered on InputForm</param>
        /// <param name="strPartNum">Product Part Number</param>
        /// <param name="strSerialNum">Product Serial Number</param>
        /// <param name="strProductCode">Product Code</param>
        /// <param name="strMachineID">Machine ID</param>
        /// <param name="strVersion">User Product Version</param>
        /// <param name="strScanner">Scanner Model being used</param>
        /// <param name="strErrorMessage">out: Error message FROM SERVER</param>
        public KAdminView.com.galtarix.activation.LicError Register(
            string strUserName,
            string strEmail,
            string strCompany,
            string strPartNum,
            string strSerialNum,
            string strProductCode,
            string strMachineID,
            string strVersion,
            string strScanner,
            out string strErrorMessage)
        {
            // No Server Response
            if (!Ping(out strErrorMessage))
                return KAdminView.com.galtarix.activation.LicError.NoConnection;

            // Using try since service calls are made
            try
            {
                // On this path strErrorMessage is whatever the service returns, replacing the
                // empty string left by Ping.
                return m_oActServer.Register_4_10(
                        strUserName,
                        strEmail,
                        strCompany,
                        strPartNum,
                        strSerialNum,
                        strProductCode,
                        strMachineID,
                        strVersion,
                        strScanner,
                        "DRAROVIO",
                        out strErrorMessage);
            }
            catch (Exception e)
            {
                // Report communications error
                strErrorMessage = e.Message;
                // The exception text replaces any message, and NoConnection is returned as if the
                // Ping had failed.
                return KAdminView.com.galtarix.activation.LicError.NoConnection;
            }
        }

        /// <summary>
        /// Method Makes The Deactivate transaction
        /// </summary>
        /// <param name="strSerialNum">The Serial Number of the Capture Workstation Product</param>
        /// <param name="strDeactivationCode">The Deactivation code from Activation Server</param>
        /// <param name="strErrorMessage">out: Error message FROM SERVER</param>
        public KAdminView.com.galtarix.activation.LicError Deactivate(
            string strSerialNum,
            string strDeactivationCode,
            out string strErrorMessage)
        {
            // No Server Response
            if (!Ping(out strErrorMessage))
                return KAdminView.com.galtarix.activation.LicError.NoConnection;

            // Using try since service calls are made
            try
            {
                // Only the serial number and deactivation code are sent, along with the same fixed
                // "DRAROVIO" argument as the other transactions.
                return m_oActServer.Deactivate_4_10(
                    strSerialNum,
                    strDeactivationCode,
                    "DRAROVIO",
                    out strErrorMessage);
            }
            catch (Exception e)
            {
                // Report communications error
                strErrorMessage = e.Message;
                // Communication failures during the call map to NoConnection, the same result as a
                // failed Ping.
                return KAdminView.com.galtarix.activation.LicError.NoConnection;
            }
        }

    }
}
