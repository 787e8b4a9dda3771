using System;

namespace ScannerConfigUI
{
    /// <summary>
    /// To keep track of scanner type for each node on Managed Source Device Configure
    /// dialog (ManagedSource.cs), I need to be able to attach data to each node of the
    /// source list. Use Node.Tag to do this.
    /// This class is used to create objects to insert into TreeNode.Tag. It holds
    /// scannertype as string and integer. String is used when populating the scanner type
    /// ListBox.
    /// </summary>
    public class SourceListNodeTag
    {
        public string m_sourceName;
        public string m_sourceType;
        public int m_sourceTypeInt;

        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="sourceName">scanner name.</param>
        /// <param name="sourceType">scanner type.</param>
        public SourceListNodeTag(string sourceName, int sourceType)
        {
            m_sourceName = sourceName;
            // The constructor never sets m_sourceType, so it stays null until a caller assigns it.
            m_sourceTypeInt = sourceType;
        }
    }
}
