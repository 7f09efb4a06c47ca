/*
 * Keeps at most Limit elements, each added with a float priority, in a PriorityQueue, and forwards
 * nearly all reads and removals to that queue. Add accepts anything while the collection is below
 * its limit. Once the collection is full, Add rejects an element whose priority is above the
 * queue's MaxPriority, and otherwise dequeues one element to make room for the new one.
 */
using System;

namespace Engine.Generics
{
	///////////////////////////////
	//  NearestNeighborCollection<T> class ////////////////////////////////////////
	///////////////////////////////
	public class NearestNeighborCollection<T>: System.Collections.Generic.IEnumerable<T>, System.Collections.ICollection
	{
		#region ICollection<T> Members

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#endregion

		#region ICollection Members

		bool System.Collections.ICollection.IsSynchronized
		{
			get
			{
				return false;
			}
		}
		object System.Collections.ICollection.SyncRoot
		{
			get
			{
				return (this);
			}
		}
		#endregion

		PriorityQueue<T>				queue_;
		int					limit_;

		public NearestNeighborCollection()
		{
			limit_ = int.MaxValue;
			// With no limit given, the limit is int.MaxValue and the queue starts with a size of
			// 20.
			queue_ = new PriorityQueue<T>(20, float.PositiveInfinity);
		}

		public NearestNeighborCollection(int limit)
		{
			limit_ = limit;
			queue_ = new PriorityQueue<T>(limit, float.PositiveInfinity);
		}
		#region IEnumerable<T> Members

		System.Collections.Generic.IEnumerator<T> System.Collections.Generic.IEnumerable<T>.GetEnumerator()
		{
			return ((System.Collections.Generic.IEnumerable<T>)queue_).GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((System.Collections.Generic.IEnumerable<T>)queue_).GetEnumerator();
		}

		#endregion
		public bool IsLimitReached
		{
			get
			{
				return queue_.Length >= limit_;
			}
		}

		public int Limit
		{
			get
			{
				return limit_;
			}
		}

		public T Farthest
		{
			get
			{
				return queue_.Peek;
			}
		}

		public T Peek
		{
			get
			{
				return queue_.Peek;
			}
		}

		/// <summary>
		/// An empty collection reports positive infinity here rather than asking the queue.
		/// </summary>
		public float MaxPriority
		{
			get
			{ 
				if(queue_.Count == 0)
					return float.PositiveInfinity;

				return queue_.MaxPriority;
			}
		}

		public bool IsEmpty
		{
			get
			{
				return queue_.Count == 0;
			}
		}
		#region ICollection<T> Members

		public int Count
		{
			get
			{
				return queue_.Count;
			}
		}
		#endregion
		
		public T this[int index]
		{
			get
			{
				return queue_[index];
			}
		}

		#region ICollection<T> Members

		public bool Contains(T item)
		{
			return queue_.Contains(item);
		}

		#endregion

		#region IList<T> Members

		public int IndexOf(T item)
		{
			return queue_.IndexOf(item);
		}
		#endregion

		#region ICollection Members

		/// <summary>
		/// Only the typed CopyTo below is supported; this untyped ICollection form throws on every
		/// call.
		/// </summary>
		void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex)
		{
			throw new NotSupportedException();
		}
		#endregion

		#region ICollection<T> Members

		public void CopyTo(T[] array, int arrayIndex)
		{
			queue_.CopyTo(array, arrayIndex);
		}
		#endregion
		#region IList<T> Members

		public T[] ToArray()
		{
			return queue_.ToArray();
		}
		#endregion

		/// <summary>
		/// Example with a limit of 3 and priorities 1, 4 and 6 held: adding 7 returns false and
		/// changes nothing. Adding 6 or 5 dequeues one element and inserts the new one, because
		/// only a strictly greater priority is rejected.
		/// </summary>
		public bool Add(T element, float priority)
		{
			if(queue_.Count < limit_)
			{
				queue_.Enqueue(element, priority);
				return true;
			}

			if(priority > queue_.MaxPriority)
				return false;

			if(queue_.Count > 0)
				queue_.Dequeue();

			queue_.Enqueue(element, priority);

			return true;
		}

		/// <summary>
		/// Removes through the queue's Dequeue, the same call that Add uses to make room.
		/// </summary>
		public T Remove()
		{
			return queue_.Dequeue();
		}

		public bool Remove(T item)
		{
			return queue_.Remove(item);
		}

		#region IList<T> Members

		public void RemoveAt(int index)
		{
			queue_.RemoveAt(index);
		}

		#endregion

		#region ICollection<T> Members

		public void Clear()
		{
			queue_.Clear();
		}
		#endregion
	}
}
