/*
 * Client for the update server's SOAP web service over HTTP. Each remote operation has a blocking
 * method that calls Invoke, plus a Begin/End pair that starts the same call and later collects its
 * result. Arguments go out as an object array in a fixed order. The reply comes back as an object
 * array: index 0 holds the UpdateError return value and the following indexes fill the out
 * parameters in declaration order. UpdateInfo and UpdateDescriptor are the XML-serialized types
 * that travel in those replies, and the chunk calls take an offset and a byte count so that an
 * update can be fetched in pieces.
 */
namespace DRAROVIOUpdateManager.GaltarixUpdateServer {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members. WebServiceBinding names the
    /// SOAP binding and XML namespace that every method attribute below refers to.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UpdateServerSoap", Namespace="http://galtarix.com/drarovio/updateserver")]
    public class UpdateServer : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Url comes from SoapHttpClientProtocol. The class sets no default address, so each
        /// instance talks only to the endpoint its caller passes in here.
        /// </summary>
        public UpdateServer(string url) {
            this.Url = url;
        }
        
        /// <summary>
        /// The first argument is the SOAPAction header. Literal use with Wrapped parameter style
        /// places the arguments inside one element named after the operation, in the namespace
        /// given.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://galtarix.com/drarovio/updateserver/Ping", RequestNamespace="http://galtarix.com/drarovio/updateserver", ResponseNamespace="http://galtarix.com/drarovio/updateserver", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Ping() {
            // The reply holds no data and is dropped. The call is useful because Invoke throws if
            // the server cannot be reached or returns a SOAP fault.
            System.Object[] results = this.Invoke("Ping", new object[0]);
        }
        
        /// <summary>
        /// Starts the same Ping request without blocking. The returned IAsyncResult must later be
        /// handed to EndPing.
        /// </summary>
        public System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Ping", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits for the call to finish and rethrows any failure from it, so skipping
        /// this call hides errors.
        /// </summary>
        public void EndPing(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://galtarix.com/drarovio/updateserver/FindUpdates", RequestNamespace="http://galtarix.com/drarovio/updateserver", ResponseNamespace="http://galtarix.com/drarovio/updateserver", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UpdateError FindUpdates(string strProduct, string strSubproduct, string strVersion, string strLang, bool bLatest, out UpdateInfo[] updates, out string strErrorMessage) {
            // The array is serialized by position, so its order must match the parameter order of
            // the remote operation.
            object[] results = this.Invoke("FindUpdates", new object[] {
                        strProduct,
                        strSubproduct,
                        strVersion,
                        strLang,
                        bLatest});
            // Reply layout: results[0] is the UpdateError, results[1] the UpdateInfo array and
            // results[2] the error text, e.g. {error, UpdateInfo[2], ""} gives two updates.
            updates = ((UpdateInfo[])(results[1]));
            strErrorMessage = ((string)(results[2]));
            // The return value is read last, but it comes from slot 0; the boxed enum is unboxed
            // by the cast.
            return ((UpdateError)(results[0]));
        }
        
        /// <summary>
        /// Sends the same five arguments as FindUpdates in the same order; callback and asyncState
        /// are passed through to BeginInvoke.
        /// </summary>
        public System.IAsyncResult BeginFindUpdates(string strProduct, string strSubproduct, string strVersion, string strLang, bool bLatest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindUpdates", new object[] {
                        strProduct,
                        strSubproduct,
                        strVersion,
                        strLang,
                        bLatest}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the reply exactly like the blocking FindUpdates, so both paths give the same out
        /// values.
        /// </summary>
        public UpdateError EndFindUpdates(System.IAsyncResult asyncResult, out UpdateInfo[] updates, out string strErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            updates = ((UpdateInfo[])(results[1]));
            strErrorMessage = ((string)(results[2]));
            return ((UpdateError)(results[0]));
        }
        
        /// <summary>
        /// The base64Binary attribute makes the byte array travel as base64 text inside the XML
        /// reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://galtarix.com/drarovio/updateserver/GetUpdateChunk", RequestNamespace="http://galtarix.com/drarovio/updateserver", ResponseNamespace="http://galtarix.com/drarovio/updateserver", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UpdateError GetUpdateChunk(string strProduct, string strSubproduct, string strVersion, string strLang, string strUpdateID, long lOffset, int nBytes, out int nBytesRead, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] bytes, out string strErrorMessage) {
            // lOffset is a long, so offsets past the int range can be requested, while nBytes, the
            // size asked for, is an int.
            object[] results = this.Invoke("GetUpdateChunk", new object[] {
                        strProduct,
                        strSubproduct,
                        strVersion,
                        strLang,
                        strUpdateID,
                        lOffset,
                        nBytes});
            // This reply has four slots, one more than FindUpdates: the read count at 1, the data
            // at 2 and the error text at 3.
            nBytesRead = ((int)(results[1]));
            bytes = ((byte[])(results[2]));
            strErrorMessage = ((string)(results[3]));
            return ((UpdateError)(results[0]));
        }
        
        public System.IAsyncResult BeginGetUpdateChunk(string strProduct, string strSubproduct, string strVersion, string strLang, string strUpdateID, long lOffset, int nBytes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUpdateChunk", new object[] {
                        strProduct,
                        strSubproduct,
                        strVersion,
                        strLang,
                        strUpdateID,
                        lOffset,
                        nBytes}, callback, asyncState);
        }
        
        public UpdateError EndGetUpdateChunk(System.IAsyncResult asyncResult, out int nBytesRead, out byte[] bytes, out string strErrorMessage) {
            // Same four-slot layout as the blocking GetUpdateChunk; a change to either unpacking
            // must be made in both.
            object[] results = this.EndInvoke(asyncResult);
            nBytesRead = ((int)(results[1]));
            bytes = ((byte[])(results[2]));
            strErrorMessage = ((string)(results[3]));
            return ((UpdateError)(results[0]));
        }
        
        /// <summary>
        /// This variant sends fourteen strings describing the installation and returns
        /// UpdateDescriptor items instead of UpdateInfo.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://galtarix.com/drarovio/updateserver/FindUpdates_4_1", RequestNamespace="http://galtarix.com/drarovio/updateserver", ResponseNamespace="http://galtarix.com/drarovio/updateserver", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UpdateError FindUpdates_4_1(string strProduct, string strSubproduct, string strVersion, string strInstalledNumber, string strLang, string strBuild, string strOEM, string strScanner, string strAscentVersion, string strAscentServicePack, string strOSVersion, string strWindowsVersion, string strLicenseLevel, string strUpgradeLevel, out UpdateDescriptor[] updates, out string strErrorMessage) {
            // The fourteen values must keep this exact order, because the server reads them by
            // position.
            object[] results = this.Invoke("FindUpdates_4_1", new object[] {
                        strProduct,
                        strSubproduct,
                        strVersion,
                        strInstalledNumber,
                        strLang,
                        strBuild,
                        strOEM,
                        strScanner,
                        strAscentVersion,
                        strAscentServicePack,
                        strOSVersion,
                        strWindowsVersion,
                        strLicenseLevel,
                        strUpgradeLevel});
            // Slot 1 is cast to UpdateDescriptor[]; the rest of the layout matches FindUpdates.
            updates = ((UpdateDescriptor[])(results[1]));
            strErrorMessage = ((string)(results[2]));
            return ((UpdateError)(results[0]));
        }
        
        public System.IAsyncResult BeginFindUpdates_4_1(string strProduct, string strSubproduct, string strVersion, string strInstalledNumber, string strLang, string strBuild, string strOEM, string strScanner, string strAscentVersion, string strAscentServicePack, string strOSVersion, string strWindowsVersion, string strLicenseLevel, string strUpgradeLevel, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindUpdates_4_1", new object[] {
                        strProduct,
                        strSubproduct,
                        strVersion,
                        strInstalledNumber,
                        strLang,
                        strBuild,
                        strOEM,
                        strScanner,
                        strAscentVersion,
                        strAscentServicePack,
                        strOSVersion,
                        strWindowsVersion,
                        strLicenseLevel,
                        strUpgradeLevel}, callback, asyncState);
        }
        
        public UpdateError EndFindUpdates_4_1(System.IAsyncResult asyncResult, out UpdateDescriptor[] updates, out string strErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            updates = ((UpdateDescriptor[])(results[1]));
            strErrorMessage = ((string)(results[2]));
            return ((UpdateError)(results[0]));
        }
        
        /// <summary>
        /// Same request and reply shape as GetUpdateChunk, except that the update is named by
        /// strNumber rather than strUpdateID.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://galtarix.com/drarovio/updateserver/GetUpdateChunk_4_1", RequestNamespace="http://galtarix.com/drarovio/updateserver", ResponseNamespace="http://galtarix.com/drarovio/updateserver", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UpdateError GetUpdateChunk_4_1(string strProduct, string strSubproduct, string strVersion, string strLang, string strNumber, long lOffset, int nBytes, out int nBytesRead, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] bytes, out string strErrorMessage) {
            object[] results = this.Invoke("GetUpdateChunk_4_1", new object[] {
                        strProduct,
                        strSubproduct,
                        strVersion,
                        strLang,
                        strNumber,
                        lOffset,
                        nBytes});
            // Same four-slot reply as GetUpdateChunk: read count, data bytes, then error text.
            nBytesRead = ((int)(results[1]));
            bytes = ((byte[])(results[2]));
            strErrorMessage = ((string)(results[3]));
            return ((UpdateError)(results[0]));
        }
        
        public System.IAsyncResult BeginGetUpdateChunk_4_1(string strProduct, string strSubproduct, string strVersion, string strLang, string strNumber, long lOffset, int nBytes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUpdateChunk_4_1", new object[] {
                        strProduct,
                        strSubproduct,
                        strVersion,
                        strLang,
                        strNumber,
                        lOffset,
                        nBytes}, callback, asyncState);
        }
        
        public UpdateError EndGetUpdateChunk_4_1(System.IAsyncResult asyncResult, out int nBytesRead, out byte[] bytes, out string strErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            nBytesRead = ((int)(results[1]));
            bytes = ((byte[])(results[2]));
            strErrorMessage = ((string)(results[3]));
            return ((UpdateError)(results[0]));
        }
    }
    
    /// <summary>
    /// Public fields are serialized as XML elements in the service namespace; the serializer needs
    /// the default constructor.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://galtarix.com/drarovio/updateserver")]
    public class UpdateInfo {
        
        public string Description;
        
        public string ID;
        
        /// <summary>
        /// Size is a long, matching the long offsets used by the chunk calls.
        /// </summary>
        public long Size;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://galtarix.com/drarovio/updateserver")]
    public class UpdateDescriptor {
        
        /// <summary>
        /// Parent and Updates let descriptors nest, so one reply can carry a tree of updates rather
        /// than a flat list.
        /// </summary>
        public UpdateDescriptor Parent;
        
        public UpdateDescriptor[] Updates;
        
        public string StrNumber;
        
        public string Description;
        
        public long Size;
    }
}
