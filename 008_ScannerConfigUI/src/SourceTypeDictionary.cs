using System;
using System.Collections.Generic;
using System.Collections;

namespace ScannerConfigUI
{
    /// <summary>
    /// A string-to-string map built on DictionaryBase; the On* hooks below reject any key or value
    /// that is not exactly a System.String.
    /// </summary>
    public class SourceTypeDictionary:DictionaryBase
    {
        /// <summary>
        /// Define indexer on the Dictionary object which encapsulates most of the
        /// Dictionary behaviors. Has to both get and set
        /// methods. Where the string key is the key value in the dictionary.
        /// </summary>
        public string this[string key]
        {
            get
            {
                // The cast follows the non-generic Dictionary indexer, so a missing key gives null
                // rather than throwing.
                return (string)Dictionary[key];
            }
            set
            {
                Dictionary[key] = value;
            }
        }

        /// <summary>
        /// returns the ICollection of the Dictionary keys.
        /// </summary>
        public ICollection Keys
        {
            get { return (Dictionary.Keys); }
        }

        /// <summary>
        /// returns the ICollection of the Dictionary values
        /// </summary>
        public ICollection Values
        {
            get { return (Dictionary.Values); }
        }

        /// <summary>
        /// Add member to the dictionary.
        /// </summary>
        /// <param name="key">key of new dictionary member.</param>
        /// <param name="value">value of new dictionary member.</param>
        public void Add(string key, string value)
        {
            // Dictionary.Add throws on a duplicate key, while the indexer setter overwrites it.
            Dictionary.Add(key, value);
        }

        public bool Contains(string key)
        {
            return Dictionary.Contains(key);
        }

        public void Remove(string key)
        {
            Dictionary.Remove(key);
        }

        #region Required overrides from DictionaryBase to provide type safety

        /// <summary>
        /// Added for type safety. if the key or value do not match this instance
        /// type (all strings) exception will be thrown.
        /// </summary>
        protected override void OnInsert(object key, object value)
        {
            // The check compares exact types, so a null key throws NullReferenceException here
            // instead of ArgumentException.
            if (key.GetType() != System.Type.GetType("System.String"))
            {
                throw new ArgumentException("key must be of type String.", "key");
            }
            // A null value also throws NullReferenceException on GetType, so null values can never
            // be stored.
            if (value.GetType() != System.Type.GetType("System.String"))
            {
                throw new ArgumentException("value must be of type String.", "value");
            }
        }

        /// <summary>
        /// Added for type safety. if the key doesn't match this instance type
        /// (all strings) exception will be thrown.
        /// </summary>
        protected override void OnRemove(object key, object value)
        {
            // Removal checks only the key; the stored value is not inspected.
            if (key.GetType() != System.Type.GetType("System.String"))
            {
                throw new ArgumentException("key must be of type String.", "key");
            }
        }

        /// <summary>
        /// Added for type safety. if the key  or newValue doesn't match this
        /// instance type (all strings) exception will be thrown.
        /// </summary>
        protected override void OnSet(object key, object oldValue, object newValue)
        {

            if (key.GetType() != System.Type.GetType("System.String"))
            {
                throw new ArgumentException("key must be of type String.", "key");
            }
            // Only the new value is checked; the old value is replaced without inspection.
            if (newValue.GetType() != System.Type.GetType("System.String"))
            {
                throw new ArgumentException("newValue must be of type String.", "newValue");
            }
        }

        /// <summary>
        /// Added for type safety. if the key or value do not match this instance
        /// type (all strings) exception will be thrown.
        /// </summary>
        protected override void OnValidate(object key, object value)
        {
            // OnValidate runs for every insert, set and remove, so these checks repeat those in
            // OnInsert, OnSet and OnRemove.
            if (key.GetType() != System.Type.GetType("System.String"))
            {
                throw new ArgumentException("key must be of type String.", "key");
            }
            if (value.GetType() != System.Type.GetType("System.String"))
            {
                throw new ArgumentException("value must be of type String.", "value");
            }
        }
        #endregion
    }
}
