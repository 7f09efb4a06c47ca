using System;
using System.Collections;
using System.Collections.Generic;

namespace Engine.Generics
{
    /// <summary>
    /// A <see cref="PriorityQueue<T>"/> is a collection that orders its elements based on a priority value. The algorithm used
    /// is one of simple heap. This essentially uses a List<T> as a binary heap ordered by a float
    /// priority. Thus the element with the highest priority is always at the front of the list.
    /// </summary>
    public class PriorityQueue<T> : IEnumerable<T>, ICollection, IEnumerable
    {
        /// <summary>
        /// Parallel to values_: slot i of each list holds one element and its priority. Slot 0 is a
        /// sentinel, so real elements sit at 1..Count and the children of slot i are 2i and 2i+1.
        /// </summary>
        private List<T> data_;
        private List<float> values_;
        /// <summary>
        /// Priority of the slot-0 sentinel. BubbleUp stops once the parent priority is not below
        /// the moving one, so a priority above this value would climb past the root into slot 0.
        /// </summary>
        private float maxPriority_ = float.MaxValue;

        public PriorityQueue()
        {
            Init();
        }

        public PriorityQueue(int capacity)
        {
            Init(capacity);
        }

        public PriorityQueue(int capacity, float maxPriority)
        {
            maxPriority_ = maxPriority;
            Init(capacity);
        }

        /// <summary>
        /// The sentinel must be added before any element, because every index calculation assumes
        /// real elements start at 1.
        /// </summary>
        private void Init()
        {
            data_ = new List<T>();
            values_ = new List<float>();
            data_.Add(default(T));
            values_.Add(maxPriority_);
        }

        private void Init(int capacity)
        {
            // One extra slot for the sentinel, so `capacity` elements fit without the list
            // growing.
            data_ = new List<T>(capacity + 1);
            values_ = new List<float>(capacity + 1);
            data_.Add(default(T));
            values_.Add(maxPriority_);
        }

        #region IEnumerable<T>
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            // Yields in heap order, not in priority order. Only the first item is guaranteed to be
            // the highest.
            for (int i = 1; i < data_.Count; i++)
                yield return data_[i];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<T>)this).GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Gets the highest priority element, without removing it.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// The queue is empty.
        /// </exception>
        public T Peek
        {
            get
            {
                if (data_.Count <= 1)
                    throw new InvalidOperationException();
                return data_[1];
            }
        }

        /// <summary>
        /// Gets the highest priority.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// The queue is empty.
        /// </exception>
        public float MaxPriority
        {
            get
            {
                if (data_.Count <= 1)
                    throw new InvalidOperationException();
                // With the sentinel at slot 0, slot 1 is the heap root, the largest priority
                // stored.
                return values_[1];
            }
        }

        /// <summary>
        /// Determines whether the queue is empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return (data_.Count <= 1);
            }
        }

        /// <summary>
        /// Gets the number of stored items.
        /// </summary>
		public int Length
		{
			get
			{
				// Same as Count. The sentinel is excluded, so an empty queue gives 0, not 1.
				return data_.Count - 1;
			}
		}

        /// <summary>
        /// Gets the number of elements contained in the <see cref="PriorityQueue<T>"/>.
        /// </summary>
        public int Count
        {
            get
            {
                return (data_.Count - 1);
            }
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the <see cref="PriorityQueue<T>"/>.
        /// </summary>
        object ICollection.SyncRoot
        {
            get
            {
                // Returns the queue itself. IsSynchronized is false, so callers must lock on this
                // object themselves.
                return this;
            }
        }

        void ICollection.CopyTo(Array array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Copies the elements of the <see cref="PriorityQueue<T>"/> to an System.Array, starting at a particular index.
        /// </summary>
        /// <param name="array">
        /// The one-dimensional System.Array that is the destination of the elements copied from the <see cref="PriorityQueue<T>"/>.
        /// The System.Array must have zero-based indexing.
        /// </param>
        /// <param name="arrayIndex">
        /// The zero-based index in array at which copying begins.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// array is null.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// arrayIndex is less than zero.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// arrayIndex is equal to or greater than the length of the array.
        ///	-or-
        /// The number of elements in the source Queue is greater than the available space from arrayIndex
        /// to the end of the destination array.
        /// </exception>
        public void CopyTo(T[] array, int arrayIndex)
        {
            // Starts at source index 1 to skip the sentinel. An empty queue copies nothing.
            data_.CopyTo(1, array, arrayIndex, data_.Count - 1);
        }

        public T this[int index]
        {
            get
            {
                // The index is zero-based over heap order and is shifted by one past the sentinel.
                // It is not a rank by priority.
                return data_[index + 1];
            }
        }

        /// <summary>
        /// Copies the <see cref="PriorityQueue<T>"/> elements to a new array.
        /// </summary>
        /// <returns>A new array containing elements copied from the <see cref="PriorityQueue<T>"/>.</returns>
        public T[] ToArray()
        {
            T[] arr = new T[data_.Count - 1];
            data_.CopyTo(1, arr, 0, data_.Count - 1);
            return arr;
        }

        /// <summary>
        /// Determines whether an element is in the <see cref="PriorityQueue<T>"/>.
        /// </summary>
        /// <param name="item">
        /// The object to locate in the <see cref="PriorityQueue<T>"/>.
        /// The value can be null for reference types.
        /// </param>
        /// <returns>
        /// true if item is found in the <see cref="PriorityQueue<T>"/>; otherwise, false.
        /// </returns>
        public bool Contains(T item)
        {
            // The search starts at 1 so the default(T) sentinel never matches. This matters for
            // null or zero items.
            return (data_.IndexOf(item, 1) != -1);
        }

        /// <summary>
        /// Removes all objects from the <see cref="PriorityQueue<T>"/>.
        /// </summary>
        public void Clear()
        {
            data_.RemoveRange(1, data_.Count - 1);
            values_.RemoveRange(1, values_.Count - 1);
        }

        /// <summary>
        /// Determines the index of a specific item in the <see cref="PriorityQueue<T>"/>.
        /// </summary>
        /// <param name="item">
        /// The object to locate in the <see cref="PriorityQueue<T>"/>.
        /// The value can be null for reference types.
        /// </param>
        /// <returns>
        /// The index of item if found in the <see cref="PriorityQueue<T>"/>; otherwise, -1.
        /// </returns>
        public int IndexOf(T item)
        {
            int index = data_.IndexOf(item, 1);
            // Turns the list index into the zero-based index used by the indexer and RemoveAt. -1
            // passes through unchanged.
            return (index < 0) ? index : (index - 1);
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Adds an item to the <see cref="PriorityQueue<T>"/>.
        /// </summary>
        /// <param name="element">The value to enqueue.</param>
        /// <param name="priority">The priority of the value to enqueue.</param>
        public void Enqueue(T element, float priority)
        {
            data_.Add(element);
            values_.Add(priority);
            // The new element is at list index Count, the last slot, because the sentinel shifts
            // all positions by one.
            BubbleUp(Count);
        }

        /// <summary>
        /// Removes and returns the object with the highest priority in the <see cref="PriorityQueue<T>"/>.
        /// </summary>
        /// <returns>The object with the highest priority in the <see cref="PriorityQueue<T>"/>.</returns>
        public T Dequeue()
        {
            int size = Count;
            if (size == 0)
                throw new InvalidOperationException();

            // The root must be saved before slot 1 is overwritten by the last element.
            T save = data_[1];

            // Replace the removed front item with the last item:
            data_[1] = data_[size];
            values_[1] = values_[size];

            // Remove the end item, since it is no longer being used:
            data_.RemoveAt(size);
            values_.RemoveAt(size);

            // Resort the contained items, so that they are ordered by priority:
            if (size > 1)
                BubbleDown(1);

            return save;
        }

        /// <summary>
        /// Removes the first instance of a specific object from the <see cref="PriorityQueue<T>"/>.
        /// </summary>
        /// <param name="item">
        /// The object to remove from the <see cref="PriorityQueue<T>"/>.
        /// This value can be null for reference types.
        /// </param>
        /// <returns>
        /// true if item is successfully removed; otherwise, false.
        /// </returns>
        internal bool Remove(T item)
        {
            int index = IndexOf(item);
            if (index >= 0)
            {
                RemoveAt(index);
                return true;
            }
            else
                return false;
        }
    
        /// <summary>
        /// Removes an element at the given index from the <see cref="PriorityQueue<T>"/>.
        /// </summary>
        /// <exception cref="IndexOutOfRangeException">
        /// The index is outside the range of this queue.
        /// </exception>
        internal void RemoveAt(int index)
        {
            // The index is zero-based. The valid range is 0..Count-1, mapped to list positions
            // 1..Count.
            if (index < 0 || index >= data_.Count - 1)
                throw new IndexOutOfRangeException("index");
            int pos = index + 1;
            int last = data_.Count - 1;
            data_[pos] = data_[last];
            values_[pos] = values_[last];
            data_.RemoveAt(last);
            values_.RemoveAt(last);
            // When the removed element was the last one, no hole remains. Otherwise the moved
            // element may be too small or too large for its new slot, so it is sifted both ways
            // and at most one of the two moves it.
            if (pos < last)
            {
                BubbleDown(pos);
                BubbleUp(pos);
            }
        }
    
        /// <summary>
        /// Sift-down for a max-heap. The hole is carried downward, and the saved element is written
        /// once at the end instead of swapping at every level.
        /// </summary>
        private void BubbleDown(int pos)
        {
            T save = data_[pos];
            float cost = values_[pos];
            int size = Count;
            // Slot pos has a left child only while 2*pos <= Count. Example: with Count 5, slot 2
            // has children 4 and 5, and slot 3 has none.
            while (pos * 2 <= size)
            {
                int child = pos * 2;

                // Change to right if it exists (size != child) and has a higher priority:
                if (child != size && values_[child] < values_[child + 1])
                    child++;
                // A strict comparison, so equal priorities stop the descent and fewer moves are
                // made.
                if (cost < values_[child])
                {
                    values_[pos] = values_[child];
                    data_[pos] = data_[child];
                    pos = child;
                }
                else
                    break;
            }
            values_[pos] = cost;
            data_[pos] = save;
        }
    
        /// <summary>
        /// Sift-up for a max-heap. It needs no bounds check because the sentinel at slot 0 holds
        /// maxPriority_, which stops the loop at the root.
        /// </summary>
        private void BubbleUp(int pos)
        {
            T save = data_[pos];
            float cost = values_[pos];
            // A strict comparison: an element equal to its parent stays below it, so among equal
            // priorities the older item keeps its place.
            while (values_[pos / 2] < cost)
            {
                values_[pos] = values_[pos / 2];
                data_[pos] = data_[pos / 2];
                pos /= 2;
            }
            values_[pos] = cost;
            data_[pos] = save;
        }
    }
}
