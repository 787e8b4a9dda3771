/*
 * Error codes of the activation exchange, placed in an XML namespace so XmlSerializer reads and
 * writes them by member name.
 */
using System.Xml.Serialization;

namespace KAdminView
{
    namespace com.galtarix.activation
    {

        /// <summary>
        /// Renaming a member changes its serialized text, since XmlSerializer writes enum names
        /// rather than numbers.
        /// </summary>
        [XmlTypeAttribute(Namespace="http://galtarix.com/drarovio/licensing")] 
        public enum LicError {
            /// <summary>
            /// OK is 0, the enum default, so an unset value reads as success.
            /// </summary>
            OK, 
            NoConnection,
            UserInfoIncomplete, 
            ProductInfoIncomplete, 
            MachineIDMissing, 
            ProductInfoInvalid, 
            SerialNumNotFound, 
            IncorrectPartNum,    
            LicenseInUse, 
            SerialNumMissing,
            DeactivationCodeMissing,
            NoActiveLicense,
            InvalidDeactivationCode,
            DatabaseError,
            FailureInServer,
            InvalidDataFloStatus,
            InvalidLicenseType,
            VersionMissing,
            InvalidVersion,
            InvalidEmail,
            EditorMissing 
       } // end of enum LicError

    } // namespace com.galtarix.activation
} // namespace KAdminView
