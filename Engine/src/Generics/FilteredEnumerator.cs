/*
 * Wraps a sequence so that enumerating it yields only the items a predicate accepts, in their
 * source order. Filtering is lazy: nothing is tested until enumeration, and each new enumeration
 * walks the source again and re-runs the predicate.
 */
using System;
using System.Collections.Generic;

namespace Engine.Generics
{
    public class FilteredEnumerator<T> : IEnumerable<T>
    {
        private IEnumerable<T> collection_;
        private Predicate<T> filterDelegate_;

        public FilteredEnumerator(IEnumerable<T> collection, Predicate<T> filterDelegate)
        {
            collection_ = collection;
            filterDelegate_ = filterDelegate;
        }

        public static IEnumerable<T> Filter(IEnumerable<T> collection, Predicate<T> filterDelegate)
        {
            return new FilteredEnumerator<T>(collection, filterDelegate);
        }

        #region IEnumerable

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            foreach(var item in collection_)
            {
                if(filterDelegate_(item))
                {
                    yield return item;
                }
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator reuses the filtered generic one, so both paths yield the
            // same items.
            return ((IEnumerable<T>)this).GetEnumerator();
        }

        #endregion

    }
}
