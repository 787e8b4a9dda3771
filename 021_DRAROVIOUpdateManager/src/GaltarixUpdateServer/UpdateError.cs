/*
 * Status codes exchanged as XML: XmlSerializer writes each member by its name under the namespace
 * given on the attribute, so renaming a member changes its serialized value.
 */
namespace DRAROVIOUpdateManager.GaltarixUpdateServer {
    using System.Windows.Forms;
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://galtarix.com/drarovio/updateserver")]
    public enum UpdateError {
        
        /// <summary>
        /// OK is the first member, so it is the zero, default value.
        /// </summary>
        OK,
        
        InvalidArgument,
        
        UpdatesDirNotFound,
        
        VersionDirNotFound,
        
        LangDirNotFound,
        
        DescFileNotFound,
        
        ReadDescFileFailed,
        
        ExeFileNotFound,
        
        MultipleExeFiles,
        
        ReadExeFileFailed,
        
        OffsetOutOfRange,
        
        UnexpectedException,
    }
}
