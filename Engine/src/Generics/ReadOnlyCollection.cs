namespace Engine.Generics
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// An immutable wrapper around a list of items, as exposed by an API
    /// enumerating a specific type of items.
    /// </summary>
    public class ReadOnlyCollection<T> : System.Collections.ObjectModel.ReadOnlyCollection<T>
    {
        // constructors
        public ReadOnlyCollection(IList<T> list) : base(list) { }

        /// <summary>Returns true if this list is empty.</summary>
        public bool IsEmpty { get { return Items.Count == 0; } }

        /// <summary>
        /// Computes and returns an array containing all elements in
        /// this list.
        /// </summary>
        public T[] ToArray()
        {
            // Count is read once, so the array is sized to the list as it stands when the copy
            // starts; an empty list gives an empty array, never null.
            var length = Items.Count;
            var array = new T[length];
            for (var i = 0; i < length; i++)
            {
                array[i] = Items[i];
            }
            return array;
        }

        /// <summary>
        /// Tests whether any item in the specified list satisfies the specified predicate.
        /// </summary>
        /// <param name="match">The test to apply to elements in the list.</param>
        /// <returns>True if an item in the list matches the test; false otherwise.</returns>
        public bool Exists(Predicate<T> match)
        {
            foreach (var item in this)
            {
                if (match(item))
                {
                    // Stops at the first match, so the predicate is not called on the remaining
                    // items.
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Searches for an item in a specific list that matches the part of a specified predicate.
        /// </summary>
        /// <param name="match">The predicate to apply to elements in the list.</param>
        /// <returns>
        /// An item in the list that matches the predicate;
        /// the default value, if no such item exists.
        /// </returns>
        public T Find(Predicate<T> match)
        {
            foreach (var item in this)
            {
                if (match(item))
                {
                    // The first match in list order is returned, and later items are never passed
                    // to the predicate.
                    return item;
                }
            }
            // When nothing matches, the result is default(T), which for a value type cannot be
            // told apart from a matching item equal to that default.
            return default(T);
        }

        /// <summary>
        /// Counts the items in the specified list that match the part of the specified predicate.
        /// </summary>
        /// <param name="match">The predicate to check elements against.</param>
        /// <returns>
        /// The number of items in the list that match the predicate.
        /// </returns>
        public int CountAll(Predicate<T> match)
        {
            // Every item is tested with no early exit, so the predicate runs once per item even
            // when only a nonzero result matters.
            var result = 0;
            foreach (var item in this)
            {
                if (match(item))
                {
                    ++result;
                }
            }
            return result;
        }

        /// <summary>
        /// Enumerator method to filter a list by a certain criterium.
        /// </summary>
        /// <param name="match">
        /// The criterium the filter the list by.
        /// </param>
        /// <returns>
        /// The list item's satisfying the filter.
        /// </returns>
        public IEnumerable<T> FindAll(Predicate<T> match)
        {
            // FilteredEnumerator is built here without walking the list, so the predicate runs
            // only as the result is enumerated, and again on each new enumeration.
            return new FilteredEnumerator<T>(this, match);
        }

        /// <summary>
        /// Performs an action on each element of a specified list.
        /// </summary>
        /// <param name="action">The action delegate to perform on each element of the list.</param>
        public void ForEach(Action<T> action)
        {
            foreach (var item in this)
            {
                // An exception thrown by the action stops the loop, leaving the later items
                // untouched.
                action(item);
            }
        }
    }
}
