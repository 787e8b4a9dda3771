/*
 * Acts as a SOAP client proxy for the licensing web service, built on SoapHttpClientProtocol. Each
 * remote operation has a blocking method that goes through Invoke, plus a Begin/End pair using
 * BeginInvoke and EndInvoke. The IAsyncResult from a Begin call must be passed to the matching End
 * call. All calls use the one Url chosen in the constructor. Replies come back as an object array:
 * the first entry is the LicError status and the rest are the out values in declaration order.
 */
namespace KAdminView.com.galtarix.activation {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ActServerSoap", Namespace="http://galtarix.com/drarovio/licensing")]
    public class ActServer : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public ActServer() {
            // Default endpoint for every call on this proxy; a caller can set Url to point at
            // another server before invoking.
            // The program's .config may name another server under the proxy's class name.
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["KAdminView.com.galtarix.activation.ActServer"];
            // AppSettings returns null only when the key is absent, so any configured value takes
            // precedence over the built-in address below.
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "https://activation.example/drarovio/ActivationServer/ActSever.asmx";
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://galtarix.com/drarovio/licensing/Ping", RequestNamespace="http://galtarix.com/drarovio/licensing", ResponseNamespace="http://galtarix.com/drarovio/licensing", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Ping() {
            // Ping sends no arguments and returns nothing. A normal return only shows the service
            // answered, since Invoke throws when the request or the server fails.
            this.Invoke("Ping", new object[0]);
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState) {
            // The callback runs once the reply arrives. asyncState is handed back through the
            // IAsyncResult for the caller's own use.
            return this.BeginInvoke("Ping", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPing(System.IAsyncResult asyncResult) {
            // EndPing blocks until the reply is in and rethrows any failure from the call.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://galtarix.com/drarovio/licensing/Activate", RequestNamespace="http://galtarix.com/drarovio/licensing", ResponseNamespace="http://galtarix.com/drarovio/licensing", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LicError Activate(string strUserName, string strEmail, string strCompany, string strPartNum, string strSerialNum, string strProductCode, string strMachineID, out string strActivationCode, out string strErrorMessage) {
            // The array has to list the values in this method's parameter order, because Invoke
            // maps them by position onto the request message for the named operation.
            object[] results = this.Invoke("Activate", new object[] {
                        strUserName,
                        strEmail,
                        strCompany,
                        strPartNum,
                        strSerialNum,
                        strProductCode,
                        strMachineID});
            // results[0] holds the LicError status. The out values follow in declared order: the
            // activation code at [1] and the error message at [2].
            strActivationCode = ((string)(results[1]));
            strErrorMessage = ((string)(results[2]));
            return ((LicError)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginActivate(string strUserName, string strEmail, string strCompany, string strPartNum, string strSerialNum, string strProductCode, string strMachineID, System.AsyncCallback callback, object asyncState) {
            // Sends the same seven fields as Activate. The out values are read later, in
            // EndActivate.
            return this.BeginInvoke("Activate", new object[] {
                        strUserName,
                        strEmail,
                        strCompany,
                        strPartNum,
                        strSerialNum,
                        strProductCode,
                        strMachineID}, callback, asyncState);
        }
        
        /// <remarks/>
        public LicError EndActivate(System.IAsyncResult asyncResult, out string strActivationCode, out string strErrorMessage) {
            // Reads the same three-entry layout as Activate: LicError, activation code, error
            // message.
            object[] results = this.EndInvoke(asyncResult);
            strActivationCode = ((string)(results[1]));
            strErrorMessage = ((string)(results[2]));
            return ((LicError)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://galtarix.com/drarovio/licensing/Activate_4_10_1", RequestNamespace="http://galtarix.com/drarovio/licensing", ResponseNamespace="http://galtarix.com/drarovio/licensing", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LicError Activate_4_10_1(string strUserName, string strEmail, string strCompany, string strPartNum, string strSerialNum, string strProductCode, string strMachineID, string strVersion, string strScanner, string strEditor, out System.DateTime dateActivation, out string strActivationCode, out string strErrorMessage) {
            // Activate_4_10_1 adds version, scanner and editor after the machine ID, and also
            // returns an activation date.
            object[] results = this.Invoke("Activate_4_10_1", new object[] {
                        strUserName,
                        strEmail,
                        strCompany,
                        strPartNum,
                        strSerialNum,
                        strProductCode,
                        strMachineID,
                        strVersion,
                        strScanner,
                        strEditor});
            // The extra date shifts the strings up by one. For this operation results is
            // [LicError, date, activation code, error message], so the code is at index 2 and the
            // message at index 3.
            dateActivation = ((System.DateTime)(results[1]));
            strActivationCode = ((string)(results[2]));
            strErrorMessage = ((string)(results[3]));
            return ((LicError)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginActivate_4_10_1(string strUserName, string strEmail, string strCompany, string strPartNum, string strSerialNum, string strProductCode, string strMachineID, string strVersion, string strScanner, string strEditor, System.AsyncCallback callback, object asyncState) {
            // Sends the same ten fields as Activate_4_10_1, in the same order.
            return this.BeginInvoke("Activate_4_10_1", new object[] {
                        strUserName,
                        strEmail,
                        strCompany,
                        strPartNum,
                        strSerialNum,
                        strProductCode,
                        strMachineID,
                        strVersion,
                        strScanner,
                        strEditor}, callback, asyncState);
        }
        
        /// <remarks/>
        public LicError EndActivate_4_10_1(System.IAsyncResult asyncResult, out System.DateTime dateActivation, out string strActivationCode, out string strErrorMessage) {
            // Uses the four-entry layout of Activate_4_10_1, with the date at index 1.
            object[] results = this.EndInvoke(asyncResult);
            dateActivation = ((System.DateTime)(results[1]));
            strActivationCode = ((string)(results[2]));
            strErrorMessage = ((string)(results[3]));
            return ((LicError)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://galtarix.com/drarovio/licensing/Activate_4_10", RequestNamespace="http://galtarix.com/drarovio/licensing", ResponseNamespace="http://galtarix.com/drarovio/licensing", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LicError Activate_4_10(string strUserName, string strEmail, string strCompany, string strPartNum, string strSerialNum, string strProductCode, string strMachineID, string strVersion, string strScanner, string strEditor, out string strActivationCode, out string strErrorMessage) {
            // Activate_4_10 takes the same ten inputs as Activate_4_10_1 but returns no date, so
            // its results match Activate's three-entry layout.
            object[] results = this.Invoke("Activate_4_10", new object[] {
                        strUserName,
                        strEmail,
                        strCompany,
                        strPartNum,
                        strSerialNum,
                        strProductCode,
                        strMachineID,
                        strVersion,
                        strScanner,
                        strEditor});
            strActivationCode = ((string)(results[1]));
            strErrorMessage = ((string)(results[2]));
            return ((LicError)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginActivate_4_10(string strUserName, string strEmail, string strCompany, string strPartNum, string strSerialNum, string strProductCode, string strMachineID, string strVersion, string strScanner, string strEditor, System.AsyncCallback callback, object asyncState) {
            // The async form sends the same ten fields. The activation code and message are read
            // back in EndActivate_4_10.
            return this.BeginInvoke("Activate_4_10", new object[] {
                        strUserName,
                        strEmail,
                        strCompany,
                        strPartNum,
                        strSerialNum,
                        strProductCode,
                        strMachineID,
                        strVersion,
                        strScanner,
                        strEditor}, callback, asyncState);
        }
        
        /// <remarks/>
        public LicError EndActivate_4_10(System.IAsyncResult asyncResult, out string strActivationCode, out string strErrorMessage) {
            // Three-entry layout: LicError at [0], activation code at [1], error message at [2].
            object[] results = this.EndInvoke(asyncResult);
            strActivationCode = ((string)(results[1]));
            strErrorMessage = ((string)(results[2]));
            return ((LicError)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://galtarix.com/drarovio/licensing/Register_4_10", RequestNamespace="http://galtarix.com/drarovio/licensing", ResponseNamespace="http://galtarix.com/drarovio/licensing", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LicError Register_4_10(string strUserName, string strEmail, string strCompany, string strPartNum, string strSerialNum, string strProductCode, string strMachineID, string strVersion, string strScanner, string strEditor, out string strErrorMessage) {
            // Register_4_10 sends the same ten fields as the activation calls. It gets back only a
            // status and a message, with no activation code.
            object[] results = this.Invoke("Register_4_10", new object[] {
                        strUserName,
                        strEmail,
                        strCompany,
                        strPartNum,
                        strSerialNum,
                        strProductCode,
                        strMachineID,
                        strVersion,
                        strScanner,
                        strEditor});
            // Two-entry layout: results[0] is the LicError status and results[1] the error
            // message.
            strErrorMessage = ((string)(results[1]));
            return ((LicError)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegister_4_10(string strUserName, string strEmail, string strCompany, string strPartNum, string strSerialNum, string strProductCode, string strMachineID, string strVersion, string strScanner, string strEditor, System.AsyncCallback callback, object asyncState) {
            // The async form sends the same ten fields, and EndRegister_4_10 reads the reply.
            return this.BeginInvoke("Register_4_10", new object[] {
                        strUserName,
                        strEmail,
                        strCompany,
                        strPartNum,
                        strSerialNum,
                        strProductCode,
                        strMachineID,
                        strVersion,
                        strScanner,
                        strEditor}, callback, asyncState);
        }
        
        /// <remarks/>
        public LicError EndRegister_4_10(System.IAsyncResult asyncResult, out string strErrorMessage) {
            // Reads the same two entries as Register_4_10.
            object[] results = this.EndInvoke(asyncResult);
            strErrorMessage = ((string)(results[1]));
            return ((LicError)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://galtarix.com/drarovio/licensing/Deactivate", RequestNamespace="http://galtarix.com/drarovio/licensing", ResponseNamespace="http://galtarix.com/drarovio/licensing", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LicError Deactivate(string strSerialNum, string strDeactivationCode, out string strErrorMessage) {
            // Deactivate needs only the serial number and the deactivation code, in that order.
            object[] results = this.Invoke("Deactivate", new object[] {
                        strSerialNum,
                        strDeactivationCode});
            // Same two-entry layout as Register_4_10: status first, then the error message.
            strErrorMessage = ((string)(results[1]));
            return ((LicError)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeactivate(string strSerialNum, string strDeactivationCode, System.AsyncCallback callback, object asyncState) {
            // The async form sends the same two fields; the message is read in EndDeactivate.
            return this.BeginInvoke("Deactivate", new object[] {
                        strSerialNum,
                        strDeactivationCode}, callback, asyncState);
        }
        
        /// <remarks/>
        public LicError EndDeactivate(System.IAsyncResult asyncResult, out string strErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            strErrorMessage = ((string)(results[1]));
            return ((LicError)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://galtarix.com/drarovio/licensing/Deactivate_4_10", RequestNamespace="http://galtarix.com/drarovio/licensing", ResponseNamespace="http://galtarix.com/drarovio/licensing", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LicError Deactivate_4_10(string strSerialNum, string strDeactivationCode, string strEditor, out string strErrorMessage) {
            // Deactivate_4_10 adds the editor after the deactivation code.
            object[] results = this.Invoke("Deactivate_4_10", new object[] {
                        strSerialNum,
                        strDeactivationCode,
                        strEditor});
            // Same two-entry layout as Deactivate.
            strErrorMessage = ((string)(results[1]));
            return ((LicError)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeactivate_4_10(string strSerialNum, string strDeactivationCode, string strEditor, System.AsyncCallback callback, object asyncState) {
            // The async form sends serial number, deactivation code and editor, in the same order
            // as Deactivate_4_10.
            return this.BeginInvoke("Deactivate_4_10", new object[] {
                        strSerialNum,
                        strDeactivationCode,
                        strEditor}, callback, asyncState);
        }
        
        /// <remarks/>
        public LicError EndDeactivate_4_10(System.IAsyncResult asyncResult, out string strErrorMessage) {
            // Reads the two-entry reply of Deactivate_4_10: status at [0], message at [1].
            object[] results = this.EndInvoke(asyncResult);
            strErrorMessage = ((string)(results[1]));
            return ((LicError)(results[0]));
        }
    }
    

}
