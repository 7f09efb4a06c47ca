/*
 * Wraps an existing dictionary so callers can read it but not change it through this wrapper.
 * Every read member forwards to the wrapped instance, and every write member throws
 * NotSupportedException. The wrapper keeps a reference to that instance rather than a copy, so
 * later changes made to it elsewhere show through here.
 */
using System;
using System.Collections.Generic;

namespace Engine.Generics
{
    public class ReadOnlyDictionary<TKey, TValue>
        : IDictionary<TKey, TValue>
    {

        IDictionary<TKey, TValue> dictionary_;

        public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
        {
            dictionary_ = dictionary;
        }

        /// <summary>
        /// Lets derived classes reach the wrapped instance directly, bypassing the read-only
        /// members.
        /// </summary>
        protected IDictionary<TKey, TValue> Dictionary
        {
            get { return dictionary_; }
        }

        #region IEnumerable<KeyValuePair<TKey,TValue>> Members

        IEnumerator<KeyValuePair<TKey, TValue>> IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator()
        {
            return dictionary_.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((System.Collections.IEnumerable)dictionary_).GetEnumerator();
        }

        #endregion

        #region IDictionary<TKey,TValue> Members

        public bool IsEmpty
        {
            get { return dictionary_.Count == 0; }
        }

        public int Count
        {
            get { return dictionary_.Count; }
        }

        /// <summary>
        /// Reports true whatever the wrapped dictionary reports.
        /// </summary>
        public bool IsReadOnly
        {
            get { return true; }
        }

        public ICollection<TKey> Keys
        {
            get { return dictionary_.Keys; }
        }

        public ICollection<TValue> Values
        {
            get { return dictionary_.Values; }
        }

        public TValue this[TKey key]
        {
            // A missing key behaves however the wrapped dictionary behaves; TryGetValue and
            // GetValueOrDefault avoid that path.
            get { return dictionary_[key]; }
            // The setter is public to satisfy IDictionary, but any assignment fails.
            set { throw new NotSupportedException("This dictionary is read-only"); }
        }

        /// <summary>
        /// For a dictionary holding {"a": 1}, GetValueOrDefault("b", 0) returns 0, the same result
        /// as a stored 0, so use TryGetValue when the two must be told apart.
        /// </summary>
        public TValue GetValueOrDefault(TKey key, TValue defaultValue)
        {
            TValue value;
            if (!dictionary_.TryGetValue(key, out value))
            {
                return defaultValue;
            }
            return value;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return dictionary_.TryGetValue(key, out value);
        }

        public bool ContainsKey(TKey key)
        {
            return dictionary_.ContainsKey(key);
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return dictionary_.Contains(item);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            dictionary_.CopyTo(array, arrayIndex);
        }

        public KeyValuePair<TKey, TValue>[] ToArray()
        {
            // The array is sized from Count at the moment of the call and filled from index 0,
            // giving a snapshot that later additions or removals in the wrapped dictionary do not
            // alter.
            KeyValuePair<TKey, TValue>[] array = new KeyValuePair<TKey, TValue>[dictionary_.Count];
            dictionary_.CopyTo(array, 0);
            return array;
        }



        /// <summary>
        /// Add and Remove are explicit implementations, so they are reachable only through an
        /// IDictionary reference, where they throw.
        /// </summary>
        void IDictionary<TKey, TValue>.Add(TKey key, TValue value)
        {
            throw new NotSupportedException("This dictionary is read-only");
        }

        bool IDictionary<TKey, TValue>.Remove(TKey key)
        {
            throw new NotSupportedException("This dictionary is read-only");
        }

        #endregion

        #region ICollection<KeyValuePair<TKey,TValue>> Members


        /// <summary>
        /// The mutating ICollection members are likewise explicit and always throw.
        /// </summary>
        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException("This dictionary is read-only");
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException("This dictionary is read-only");
        }

        void ICollection<KeyValuePair<TKey, TValue>>.Clear()
        {
            throw new NotSupportedException("This dictionary is read-only");
        }

        #endregion
    }

}
