/*
 * Keeps a list of key/value string pairs and finds entries by key, ignoring letter case by
 * lowercasing both sides of each comparison. The three-argument indexer does a linear scan from
 * the start of the list. On a match, the getter returns the stored entry and the setter replaces
 * it at the same position. Items exposes the live list itself, so entries added through it,
 * duplicates included, are seen by the indexer, which stops at the first match.
 */
using System;
using System.Collections.Generic;

namespace Universal_JukeBox
{
    public class cCustomProperty
    {
        private string _Key = "";
        private string _Value = "";

        /// <summary>
        /// Leaves Key and Value as empty strings; setting Key to null later makes the indexer's
        /// ToLower call throw NullReferenceException when the scan reaches this entry.
        /// </summary>
        public cCustomProperty() { }

        public cCustomProperty(string Key, string Value)
        {
            _Key = Key;
            _Value = Value;
        }

        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
    }

    public class cCustomPropertyCollection
    {
        private List<cCustomProperty> _Properties;

        public cCustomPropertyCollection()
        {
            _Properties = new List<cCustomProperty>();
        }

        public List<cCustomProperty> Items
        {
            get { return _Properties; }
            // Swaps in the caller's list as the backing store, so later changes made through
            // either reference are seen by both.
            set { _Properties = value; }
        }

        /// <summary>
        /// AutoAdd decides what happens when a key is missing: a new entry is added (holding
        /// DefaultValue when read, the assigned entry when set), or a plain Exception is thrown.
        /// </summary>
        public cCustomProperty this[string Key, bool AutoAdd, string DefaultValue]
        {
            get 
            {
                for (int i = 0; i < _Properties.Count; i++)
                {
                    // Lowercasing both sides makes "Genre" match an entry stored as "GENRE"; with
                    // duplicate keys the earliest entry in the list wins.
                    if (_Properties[i].Key.ToLower() == Key.ToLower())
                        return _Properties[i];
                }
                if (AutoAdd)
                {
                    // The new entry is appended at the end and returned, so a read with AutoAdd
                    // true grows the collection.
                    cCustomProperty add = new cCustomProperty(Key, DefaultValue);
                    _Properties.Add(add);
                    return add;
                }
                else
                    throw new Exception("Key not found!");
            }

            set
            {
                for (int i = 0; i < _Properties.Count; i++)
                {
                    if (_Properties[i].Key.ToLower() == Key.ToLower())
                    {
                        // The whole entry object is replaced, so the stored key becomes value.Key,
                        // which need not equal the Key used for the lookup.
                        _Properties[i] = value;
                        return;
                    }
                }
                
                if (AutoAdd)
                {
                    // For a missing key the value being assigned is added as it is.
                    _Properties.Add(value);
                }
                else
                    throw new Exception("Key not found!");
            }
        }
    }
}
