using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

namespace Engine.Generics
{
	/// <summary>
	/// A collection type like List<T>, without insertion and with change notification events.
	/// </summary>
	public class UnorderedCollection<T> : IList<T>, IList
	{
		#region Properties (public)

		/// <summary>
		/// Gets whether the collection allows `null` to stored as an item or not.
		/// </summary>
		public bool AllowsNull
		{
			get { return allowsNull_; }
		}

		/// <summary>
		/// Gets whether the collection object is empty or not.
		/// </summary>
		public bool IsEmpty
		{
			get { return list_.Count == 0; }
		}

		/// <summary>
		/// Gets the number of elements contained in the object.
		/// </summary>
		public int Count
		{
			get { return list_.Count; }
		}

		#endregion

		#region Indexers (public)

		/// <summary>
		/// Gets the element at the specified index.
		/// </summary>
		public T this[int index]
		{
			get { return list_[index]; }
		}

		#endregion

		#region Containment & coupling (public)

		/// <summary>
		/// Determines whether an element is in the collection object.
		/// </summary>
		bool IList.Contains(object obj)
		{
			// With nulls disallowed a null can never be stored, so the lookup is skipped and the
			// answer is false.
			if (!allowsNull_ && obj == null) return false;
			// Objects of another type cannot be in the list; checking first keeps the cast below
			// from throwing.
			if (!(obj is T) && obj != null) return false;
			return list_.Contains((T)obj);
		}

		/// <summary>
		/// Determines whether an element is in the collection object.
		/// </summary>
		public bool Contains(T item)
		{
			if (!allowsNull_ && item == null)
				return false;
			return list_.Contains(item);
		}

		/// <summary>
		/// Searches for the specified object and returns the zero-based index of the first occurrence within the collection object.
		/// </summary>
		int IList.IndexOf(object obj)
		{
			if (!allowsNull_ && obj == null) return -1;
			if (!(obj is T) && obj != null) return -1;
			return list_.IndexOf((T)obj);
		}
		
		/// <summary>
		/// Searches for the specified object and returns the zero-based index of the first occurrence within the collection object.
		/// </summary>
		public int IndexOf(T item)
		{
			if (!allowsNull_ && item == null)
				return -1;
			return list_.IndexOf(item);
		}

		#endregion

		#region Copying & conversion (public)

		/// <summary>
		/// Copies the elements of the collection object to an array, starting at the specified array index.
		/// </summary>
		void ICollection.CopyTo(Array array, int arrayIndex)
		{
			int count = list_.Count;
			for (int x = 0; x < count; x++)
				array.SetValue(list_[x], arrayIndex + x);
		}

		/// <summary>
		/// Copies the elements of the collection object to an array, starting at the specified array index.
		/// </summary>
		public void CopyTo(T[] array, int arrayIndex)
		{
			list_.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Copies the elements of the collection object to new array.
		/// </summary>
		public T[] ToArray()
		{
			return list_.ToArray();
		}

		#endregion

		#region Population

		/// <summary>
		/// Adds an item to the collection object.
		/// </summary>
		int IList.Add(object obj)
		{
			((ICollection<T>)this).Add((T)obj);
			// The item is always appended at the end, so its index is the last one; the event
			// handlers in between cannot insert elsewhere.
			return list_.Count - 1;
		}

		/// <summary>
		/// Adds an item to the collection object.
		/// </summary>
		void ICollection<T>.Add(T item)
		{
			// Null is rejected before any event fires, so subscribers never see a change that did
			// not happen.
			if (!allowsNull_ && item == null)
				throw new ArgumentNullException("item");

			// The same event args object goes to both the before and after events, so handlers can
			// pair them by reference.
			var ce = new CollectionChangeEventArgs(CollectionChangeAction.Add, item);
			OnCollectionChanging(ce);
			list_.Add(item);
			OnCollectionChanged(ce);
		}
		
		/// <summary>
		/// Adds an item to the collection object.
		/// </summary>
		virtual public void Add(T item)
		{
			((ICollection<T>)this).Add(item);
		}

		/// <summary>
		/// Adds all elements of the collection to the collection object.
		/// </summary>
		virtual public void AddRange(IEnumerable<T> collection)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");
			// Items are added one by one, so each raises its own pair of events; an exception from
			// the source or a handler leaves the earlier items added.
			foreach (T item in collection)
				((ICollection<T>)this).Add(item);
		}

		#endregion

		#region Insertion

		/// <summary>
		/// Not supported.
		/// </summary>
		void IList.Insert(int index, object obj)
		{
			// Insertion at a position is refused on purpose; items can only be appended.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		void IList<T>.Insert(int index, T item)
		{
			throw new NotSupportedException();
		}

		#endregion

		#region Removal

		/// <summary>
		/// Removes an item from the collection object.
		/// </summary>
		void IList.Remove(object obj)
		{
			// Non-null mismatched or disallowed values are ignored silently, as IList.Remove
			// returns nothing to report them.
			if (!allowsNull_ && obj == null)
				return;
			if (!(obj is T) && obj != null)
				return;
			((ICollection<T>)this).Remove((T)obj);
		}

		/// <summary>
		/// Removes an item from the collection object.
		/// </summary>
		bool ICollection<T>.Remove(T item)
		{
			if (!allowsNull_ && item == null)
				return false;

			// No event fires when the item is absent and nothing is removed; the return
			// value is then false.
			if (list_.IndexOf(item) < 0)
				return false;
			var ce = new CollectionChangeEventArgs(CollectionChangeAction.Remove, item);
			OnCollectionChanging(ce);
			bool ret = list_.Remove(item);
			OnCollectionChanged(ce);

			return ret;
		}

		/// <summary>
		/// Removes an item from the collection object.
		/// </summary>
		virtual public bool Remove(T item)
		{
			return ((ICollection<T>)this).Remove(item);
		}

		/// <summary>
		/// Removes an item from the collection object.
		/// </summary>
		void IList.RemoveAt(int index)
		{
			((IList<T>)this).RemoveAt(index);
		}

		/// <summary>
		/// Removes an item from the collection object.
		/// </summary>
		void IList<T>.RemoveAt(int index)
		{
			// The range is checked here so no event fires for an invalid index.
			if (index < 0 || index >= list_.Count)
				throw new IndexOutOfRangeException("index");

			// The removed item is read before removal so both events carry it.
			var ce = new CollectionChangeEventArgs(CollectionChangeAction.Remove, list_[index]);
			OnCollectionChanging(ce);
			list_.RemoveAt(index);
			OnCollectionChanged(ce);
		}

		/// <summary>
		/// Removes an item from the collection object.
		/// </summary>
		virtual public void RemoveAt(int index)
		{
			((IList<T>)this).RemoveAt(index);
		}

		/// <summary>
		/// Removes every item matching the predicate and returns how many were removed, e.g.
		/// matches at 1 and 4 give 2.
		/// </summary>
		public int RemoveWhere(Predicate<T> match)
		{
			if (match == null)
				throw new ArgumentNullException("match");

			List<int> indices = null;
			// The predicate runs over the whole list first, so no removal happens while matching
			// is in progress.
			for (int x = 0, end = list_.Count; x < end; x++)
				if (match(list_[x])) {
					if (indices == null) indices = new List<int>();
					indices.Add(x);
				}

			// Indices are removed from the highest down, so earlier removals do not shift the
			// positions still to be removed.
			if (indices != null)
				for (int x = indices.Count - 1; x >= 0; x--)
					((IList<T>)this).RemoveAt(indices[x]);

			return indices != null ? indices.Count : 0;
		}

		#endregion

		#region Clearing

		/// <summary>
		/// Removes all items from the collection object.
		/// </summary>
		void IList.Clear()
		{
			((ICollection<T>)this).Clear();
		}

		/// <summary>
		/// Removes all items from the collection object.
		/// </summary>
		void ICollection<T>.Clear()
		{
			// Items are removed one at a time from the end so each removal raises its own pair of
			// events; an empty list raises none.
			while (list_.Count > 0) {
				int index = list_.Count - 1;

				var ce = new CollectionChangeEventArgs(CollectionChangeAction.Remove, list_[index]);
				OnCollectionChanging(ce);
				list_.RemoveAt(index);
				OnCollectionChanged(ce);
			}
		}

		/// <summary>
		/// Removes all items from the collection object.
		/// </summary>
		virtual public void Clear()
		{
			((ICollection<T>)this).Clear();
		}

		#endregion

		#region Search utilities

		/// <summary>
		/// These helpers enumerate the list directly, so a handler or predicate that changes the
		/// collection during the loop makes the enumerator throw.
		/// </summary>
		public bool Exists(Predicate<T> match)
		{
			foreach (T x in this)
				if (match(x))
					return true;
			return false;
		}

		public T Find(Predicate<T> match)
		{
			foreach (T x in this)
				if (match(x))
					return x;
			return default(T);
		}

		public int CountAll(Predicate<T> match)
		{
			int count = 0;
			foreach (T x in this)
				if (match(x))
					count++;
			return count;
		}

		public IEnumerable<T> FindAll(Predicate<T> match)
		{
			// The result is evaluated lazily over the live collection rather than copied.
			return new FilteredEnumerator<T>(this, match);
		}

		#endregion

		#region Convenience

		public void ForEach(Action<T> action)
		{
			foreach (T x in this)
				action(x);
		}

		#endregion

		#region Event

		/// <summary>
		/// Describes a modification to the collection.
		/// </summary>
		public event CollectionChangeEventHandler CollectionChanging;

		/// <summary>
		/// Statisfies the client subscribers to the object property CollectionChanging.
		/// </summary>
		protected virtual void OnCollectionChanging(CollectionChangeEventArgs e)
		{
			if (CollectionChanging != null)
				CollectionChanging(this, e);
		}

		/// <summary>
		/// Describes a modification to the collection.
		/// </summary>
		public event CollectionChangeEventHandler CollectionChanged;
		
		/// <summary>
		/// Statisfies the client subscribers to the object property CollectionChanged.
		/// </summary>
		protected virtual void OnCollectionChanged(CollectionChangeEventArgs e)
		{
			if (CollectionChanged != null)
				CollectionChanged(this, e);
		}
		 
		#endregion

		#region Interfaces (explicit)

		/// <summary>
		/// Returns an enumerator that iterates through the collection object.
		/// </summary>
		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			return list_.GetEnumerator();
		}

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			// Delegates to the generic enumerator so both interfaces walk the same underlying
			// list.
			return ((IEnumerable<T>)this).GetEnumerator();
		}

		/// <summary>
		/// Gets whether the collection has a fixed size.
		/// </summary>
		bool IList.IsFixedSize
		{
			get { return false; }
		}

		/// <summary>
		/// Gets whether the collection is read-only.
		/// </summary>
		virtual public bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Gets whether access to the collection is synchronized (thread safe) or not.
		/// </summary>
		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the object.
		/// </summary>
		object ICollection.SyncRoot
		{
			// The collection itself serves as the lock object; it does no locking of its own.
			get { return this; }
		}

		/// <summary>
		/// Gets the element at a specified index; setting is not supported.
		/// </summary>
		object IList.this[int index]
		{
			get { return list_[index]; }
			// Replacing an item by index is not supported; remove and add instead, which raises
			// the events.
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Gets the element at a specified index; setting is not supported.
		/// </summary>
		T IList<T>.this[int index]
		{
			get { return list_[index]; }
			set { throw new NotSupportedException(); }
		}

		#endregion

		#region Constructor

		public UnorderedCollection() { }

		public UnorderedCollection(bool allowsNull)
		{
			allowsNull_ = allowsNull;
		}

		#endregion

		#region Fields

		/// <summary>
		/// Nulls are refused unless the constructor taking a flag enables them.
		/// </summary>
		private bool allowsNull_ = false;
		private List<T> list_ = new List<T>();

		#endregion
	}


}
