/*
 * Holds a scan session's attachment settings (output document format, defaulting to multipage
 * TIFF, a link flag and a base directory path) and persists them through ISerialize. Serialize
 * writes three keyed values, with the format and flag as integers and the path as a string, and
 * Deserialize reads the same keys back, so key names and value types must stay matched. The
 * constructor and the setter trim the path, but a deserialized path is stored as read.
 */
using System;
using Kofax.Eclipse.Toolkit;
using Drarovio.Shared.DataTypes;

namespace Drarovio.ScanApp.Library
{
    /// <summary>
    /// This class holds the attachment options for the Scan session, like Attachment format options (Multi-Page/Single Page), etc.
    /// </summary>
    /// <remarks>
    /// Important: The serializanble properties need to be read-write
    /// </remarks>
    public class AttachmentOptions : ISerialize 
    {
        #region Constants
        /// <summary>
        /// Keys for each stored value; renaming one loses the match with values written under the
        /// old key.
        /// </summary>
        const string docOutputTypeKey = "DocOutputType";
        const string insertAsLinkKey = "InsertAsLink";
        const string saveToBaseDirectoryURLKey = "SaveToBaseDirectoryURL";
        #endregion

        #region Attributes
        /// <summary>
        /// Deserialize sets OutputType on this existing instance rather than replacing it.
        /// </summary>
        private DocumentOutputType m_DocOutputType = new DocumentOutputType(Document.OutputType.MultipageTiff);
        private bool m_InsertAsLink = false;
        private string m_SaveToBaseDirectoryURL = string.Empty;
        #endregion

        #region Constructors
        public AttachmentOptions()
        {
        }

        public AttachmentOptions(DocumentOutputType docOutputType, bool insertAsLink, string saveToBaseDirectoryURL)
        {
            m_DocOutputType = docOutputType;
            m_InsertAsLink = insertAsLink;
            // Trim on a null path throws, so callers must pass a non-null string.
            m_SaveToBaseDirectoryURL = saveToBaseDirectoryURL.Trim();
        }
        #endregion

        #region Public Properties
        public DocumentOutputType DocOutputType
        {
            get { return m_DocOutputType; }
            set { m_DocOutputType = value; }
        }

        public bool InsertAsLink
        {
            get { return m_InsertAsLink; }
            set { m_InsertAsLink = value; }
        }

        public string SaveToBaseDirectoryURL
        {
            get { return m_SaveToBaseDirectoryURL; }
            set { m_SaveToBaseDirectoryURL = value.Trim(); }
        }
        #endregion

        #region ISerialize implementation

        int ISerialize.ClassVersion
        {
            // Deserialize receives this version number but does not branch on it.
            get { return 1; }
        }

        void ISerialize.Serialize(Serializer serializer)
        {
            // The enum is stored as its integer, so renumbering Document.OutputType changes what
            // saved values map to.
            serializer.Write(docOutputTypeKey, Convert.ToInt32(m_DocOutputType.OutputType));
            // Stored as 0 or 1; Convert.ToBoolean reads any nonzero value back as true.
            serializer.Write(insertAsLinkKey, Convert.ToInt32(m_InsertAsLink));
            serializer.Write(saveToBaseDirectoryURLKey, m_SaveToBaseDirectoryURL);
        }

        void ISerialize.Deserialize(Deserializer deserializer, int classVersion)
        {
            m_DocOutputType.OutputType = (Document.OutputType)deserializer.Read<int>(docOutputTypeKey);
            m_InsertAsLink = Convert.ToBoolean(deserializer.Read<int>(insertAsLinkKey));
            m_SaveToBaseDirectoryURL = deserializer.Read<string>(saveToBaseDirectoryURLKey);
        }
        #endregion
    }
}
