/*
 * Keeps a file path and routes every operation through the private Deserialize and Serialize
 * methods. Both public constructors load first; the one taking valid names then runs Cleanse with
 * them and saves. Add and Remove each end with Serialize. List and Top return null, and Exists
 * returns false.
 */
using System.Collections.Generic;

namespace Drarovio.Shared.DataTypes
{
    public class MRUList
    {
        string m_SerializedMRUListFilePath = string.Empty;

        /// <summary>
        /// The protected parameterless constructor leaves the path empty and does not call
        /// Deserialize.
        /// </summary>
        protected MRUList() { }

        public MRUList(string serializedMRUListFilePath)
        {
            m_SerializedMRUListFilePath = serializedMRUListFilePath;

            Deserialize();
        }

        public MRUList(string serializedMRUListFilePath, IList<string> validItemNames)
        {
            m_SerializedMRUListFilePath = serializedMRUListFilePath;

            Deserialize();
            Cleanse(validItemNames);
            Serialize();
        }

        public IList<string> List
        {
            get { return null; }
        }

        public string Top
        {
            get { return null; }
        }

        public void Add(string itemName)
        {
            Serialize();
        }

        public void Remove(string itemName)
        {
            Serialize();
        }

        public bool Exists(string itemName)
        {
            return false;
        }

        public void Cleanse(IList<string> validItemNames)
        {

        }

        private void Serialize()
        {

        }

        private void Deserialize()
        {

        }
    }
}
