#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

#endregion

namespace Engine.Generics
{
	/// <summary>
	/// A general collection type. This is similar to ArrayList but it's generics.
	/// It takes care of event triggering when items are added or removed.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class OrderedCollection<T> : IList<T>, IList where T : class
	{
		/// <summary>
		/// Items live in a private List so that every mutation has to go through this class and
		/// raise both events; callers cannot reach the inner list.
		/// </summary>
		private List<T> list_ = new List<T>(); //I'm using this instead to inherit from it

		/// <summary>
		/// Occurs when the collection is changing.
		/// </summary>
		public event CollectionChangeEventHandler CollectionChanging;

		/// <summary>
		/// Occurs when the collection has changed.
		/// </summary>
		public event CollectionChangeEventHandler CollectionChanged;

		#region Properties

		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			return list_.GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<T>)this).GetEnumerator();
		}

		/// <summary>
		/// Gets whether the collection is empty.
		/// </summary>
		public bool IsEmpty
		{
			get { return list_.Count == 0; }
		}

		/// <summary>
		/// Gets the number of items in the collection.
		/// </summary>
		public int Count
		{
			get { return list_.Count; }
		}

		/// <summary>
		/// Gets whether the list has a fixed size. This is always false.
		/// </summary>
		public bool IsFixedSize
		{
			get { return false; }
		}

		/// <summary>
		/// Gets whether the list is read-only. This is always false.
		/// </summary>
		public bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Gets whether the list is synchronized. This is always false.
		/// </summary>
		public bool IsSynchronized
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the collection.
		/// </summary>
		public object SyncRoot
		{
			get { return this; }
		}

		object IList.this[int index]
		{
			get { return list_[index]; }
			// Replacing an item by index is refused, because a set would bypass the Changing and
			// Changed events.
			set { throw new NotSupportedException(); }
		}

		T IList<T>.this[int index]
		{
			get { return list_[index]; }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Gets a particular item at the given index.
		/// </summary>
		public T this[int index]
		{
			get { return list_[index]; }
		}

		#endregion

		#region Contains

		bool IList.Contains(object obj)
		{
			// A null argument or one of another type is reported as not contained instead of
			// throwing.
			T o = obj as T;
			if(object.ReferenceEquals(o, null))
				return false;

			return list_.Contains(o);
		}

		/// <summary>
		/// Determines whether the collection contains the given item.
		/// </summary>
		/// <returns>True if the collection contains the item, false otherwise.</returns>
		public bool Contains(T item)
		{
			return list_.Contains(item);
		}

		#endregion

		#region IndexOf

		int IList.IndexOf(object obj)
		{
			T o = obj as T;
			if(object.ReferenceEquals(o, null))
				return -1;

			return list_.IndexOf(o);
		}

		/// <summary>
		/// Searches for the specified object and returns the index of the first occurrence
		/// within the collection.
		/// </summary>
		public int IndexOf(T item)
		{
			return list_.IndexOf(item);
		}

		#endregion

		#region CopyTo, ToArray

		void ICollection.CopyTo(Array array, int arrayIndex)
		{
			// Copies one element at a time through SetValue, so the target array must have room
			// from arrayIndex to arrayIndex plus Count.
			for(int i = 0, count = list_.Count; i < count; i++)
				array.SetValue(list_[i], arrayIndex + i);
		}

		/// <summary>
		/// Copies the collection or a portion of it to an array.
		/// </summary>
		public void CopyTo(T[] array, int arrayIndex)
		{
			list_.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Copies the items in the collection to a new array.
		/// </summary>
		/// <returns></returns>
		public T[] ToArray()
		{
			return list_.ToArray();
		}

		#endregion

		#region Add, AddRange

		/// <summary>
		/// The returned index assumes the item went to the end, which is where Add always appends.
		/// </summary>
		int IList.Add(object obj)
		{
			((ICollection<T>)this).Add((T)obj);
			return list_.Count - 1;
		}

		void ICollection<T>.Add(T item)
		{
			// Nulls are rejected so the event arguments always carry a real element.
			if(object.ReferenceEquals(item, null))
				throw new ArgumentNullException("item");

			CollectionChangeEventArgs e = new CollectionChangeEventArgs(
				CollectionChangeAction.Add, item);
			// Changing fires before the list is touched and Changed after, so handlers see the old
			// state and then the new; an exception from a Changing handler leaves the list
			// unchanged.
			OnCollectionChanging(e);
			list_.Add(item);
			OnCollectionChanged(e);
		}

		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		public void Add(T item)
		{
			((ICollection<T>)this).Add(item);
		}

		/// <summary>
		/// Adds items to the collection.
		/// </summary>
		public void AddRange(IEnumerable<T> collection)
		{
			if(collection == null)
				throw new ArgumentNullException("collection");

			foreach(T o in collection)
				((ICollection<T>)this).Add(o);
		}

		#endregion

		#region Insert

		void IList.Insert(int index, object obj)
		{
			// Inserting at an index is not supported; items can only be appended.
			throw new NotSupportedException();
		}

		void IList<T>.Insert(int index, T item)
		{
			throw new NotSupportedException();
		}

		#endregion

		#region Remove

		/// <summary>
		/// A wrong element type throws InvalidCastException here, unlike Contains and IndexOf,
		/// which return false or -1.
		/// </summary>
		void IList.Remove(object obj)
		{
			((ICollection<T>)this).Remove((T)obj);
		}

		bool ICollection<T>.Remove(T item)
		{
			if(object.ReferenceEquals(item, null))
				throw new ArgumentNullException("item");

			CollectionChangeEventArgs e = new CollectionChangeEventArgs(
				CollectionChangeAction.Remove, item);
			// Both events fire even when the item is absent and nothing is removed; the return
			// value is the only sign of that.
			OnCollectionChanging(e);
			bool b = list_.Remove(item);
			OnCollectionChanged(e);
			return b;
		}

		/// <summary>
		/// Removes an item from the collection.
		/// </summary>
		/// <returns></returns>
		public bool Remove(T item)
		{
			return ((ICollection<T>)this).Remove(item);
		}

		#endregion

		#region RemoveAt

		void IList.RemoveAt(int index)
		{
			((IList<T>)this).RemoveAt(index);
		}

		void IList<T>.RemoveAt(int index)
		{
			// The check comes before list_[index] is read, so a bad index throws before any event
			// fires.
			if(index < 0 || index >= list_.Count)
				throw new IndexOutOfRangeException("index");

			CollectionChangeEventArgs e = new CollectionChangeEventArgs(
				CollectionChangeAction.Remove, list_[index]);
			OnCollectionChanging(e);
			list_.RemoveAt(index);
			OnCollectionChanged(e);
		}

		/// <summary>
		/// Removes the collection item at the given index.
		/// </summary>
		public void RemoveAt(int index)
		{
			((IList<T>)this).RemoveAt(index);
		}

		#endregion

		#region Clear

		void IList.Clear()
		{
			((ICollection<T>)this).Clear();
		}

		void ICollection<T>.Clear()
		{
			// Items are removed one at a time from the end, so each one raises its own pair of
			// events. For three items the removals go at index 2, then 1, then 0. Removing from
			// the end also avoids shifting the remaining elements.
			while(list_.Count > 0)
			{
				int i = list_.Count - 1;
				CollectionChangeEventArgs e = new CollectionChangeEventArgs(
					CollectionChangeAction.Remove, list_[i]);
				OnCollectionChanging(e);
				list_.RemoveAt(i);
				OnCollectionChanged(e);
			}
		}

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		public void Clear()
		{
			((ICollection<T>)this).Clear();
		}

		#endregion

		#region Exists, Find, FindAll, ForEach, CountAll

		/// <summary>
		/// Determines whether the collection contains any items that satisfies the given predicate.
		/// </summary>
		/// <param name="match"></param>
		/// <returns></returns>
		public bool Exists(Predicate<T> match)
		{
			// Enumerates the live list, so a predicate that adds or removes items will break the
			// enumeration.
			foreach(T o in this)
			{
				if(match(o))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Finds the first item that satisfies the given predicate. Returns null if not found.
		/// </summary>
		/// <param name="match"></param>
		/// <returns></returns>
		public T Find(Predicate<T> match)
		{
			foreach(T o in this)
			{
				if(match(o))
					return o;
			}
			// Returns null when nothing matches, which the class constraint on T allows; a stored
			// item can never be null.
			return null;
		}

		/// <summary>
		/// Counts all the items that satisfies the given predicate.
		/// </summary>
		/// <param name="match"></param>
		/// <returns></returns>
		public int CountAll(Predicate<T> match)
		{
			int count = 0;
			foreach(T o in this)
			{
				if(match(o))
					count++;
			}
			return count;
		}

		/// <summary>
		/// Filters out item that satisfies the given predicate. Mutable.
		/// </summary>
		/// <param name="match"></param>
		/// <returns></returns>
		public IEnumerable<T> FindAll(Predicate<T> match)
		{
			// The filter runs lazily over the live collection, so later changes show up in the
			// results.
			return new FilteredEnumerator<T>(this, match);
		}

		/// <summary>
		/// Applies an action for each item in the collection.
		/// </summary>
		/// <param name="action"></param>
		public void ForEach(Action<T> action)
		{
			foreach(T o in this)
				action(o);
		}

		#endregion

		/// <summary>
		/// Forwards the events when the collection is changing.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnCollectionChanging(CollectionChangeEventArgs e)
		{
			// With no subscriber the event field is null, so it is tested before the call.
			if(CollectionChanging != null)
				CollectionChanging(this, e);
		}

		/// <summary>
		/// Forwards the events when the collection has changed.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnCollectionChanged(CollectionChangeEventArgs e)
		{
			if(CollectionChanged != null)
				CollectionChanged(this, e);
		}
	}
}
