/*
 * Wraps a native polyhedron, a list of vertices plus a list of indices, in a managed class whose
 * members mostly forward to a native call through Intermediary, passing the wrapped pointer. Each
 * wrapper records whether it owns the native object. Owning wrappers delete it on Dispose or
 * finalization. Non-owning wrappers are shared through a static cache keyed by pointer, so
 * repeated lookups of one pointer return one wrapper. Ownership can move either way through
 * OwnCMemory, DisownCMemory and GetCPtrAndDisownCMemory. The nested Int32Collection and
 * Vector3Collection present the index and vertex lists as live collections that go through the
 * private accessors instead of holding copies.
 */
namespace Engine.Math
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Engine.Framework;

	public class Polyhedron : IDisposable
	{
		/// <summary>
		/// Cache of non-owning wrappers keyed by native pointer, created on first use in GetProxy;
		/// owning wrappers are never stored here. It is static and has no locking.
		/// </summary>
		private static Dictionary<IntPtr, Polyhedron> proxies;
		/// <summary>
		/// Native pointer, held as a HandleRef so that this wrapper stays reachable for the length
		/// of each native call and its finalizer can't delete the object mid-call. It is zero once
		/// disposed, which is what IsDisposed tests.
		/// </summary>
		private HandleRef swigCPtr;
		/// <summary>
		/// True when this wrapper must delete the native object; it decides whether Dispose calls
		/// Delete and whether a finalizer stays registered.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool swigCMemOwn;

		/// <summary>
		/// Views over the native vertex and index lists, created on first access to Vertices or
		/// Indices and reused after that.
		/// </summary>
		private Vector3Collection vertices_;
		private Int32Collection indices_;

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal Polyhedron(IntPtr cPtr, bool cMemoryOwn)
		{            
			// A non-owning wrapper has nothing to delete, so its finalizer is suppressed at once.
			swigCMemOwn = cMemoryOwn;
			swigCPtr = new HandleRef(this, cPtr);
			if (!swigCMemOwn)
				GC.SuppressFinalize(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtr(Polyhedron obj) 
		{
			// Null maps to a zero handle, so a null argument can still be passed to native calls
			// such as Assign and Append.
			return ((object)obj != null) ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void OwnCMemory() 
		{
			// Takes over deletion of the native object. Any cache entry for the pointer is dropped
			// so that GetProxy stops handing out this instance as a shared non-owning wrapper. The
			// finalizer suppressed while it was non-owning is then re-registered. A wrapper that
			// already owns is left as is.
			if (!swigCMemOwn)
			{
				//BUG: Next line fixes a proxy displaying same handle as previously disposed instance
				InvalidateProxy(swigCPtr.Handle);

				swigCMemOwn = true;
				GC.ReRegisterForFinalize(this);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void DisownCMemory()
		{
			// Leaves deletion to native code: with the flag cleared and the finalizer suppressed,
			// neither Dispose nor the finalizer will call Delete.
			if (swigCMemOwn)
			{
				swigCMemOwn = false;
				GC.SuppressFinalize(this);
			}
		}

		public void Dispose()
		{
			// Ownership and handle are read before Dispose(true) because that call clears both. An
			// owning wrapper then skips its finalizer, since the object is already deleted. A
			// non-owning one is removed from the cache so GetProxy won't return this disposed
			// wrapper for the same pointer.
			bool hasOwnership = swigCMemOwn;
			IntPtr cPtr = swigCPtr.Handle;

			Dispose(true);

			if (hasOwnership)
				GC.SuppressFinalize(this);
			else
				InvalidateProxy(cPtr);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Shared by Dispose and the finalizer. Zeroing the handle makes any later call do
			// nothing, and the disposing flag is not consulted.
			if (swigCPtr.Handle != IntPtr.Zero)
			{
				// Both the explicit Dispose and the finalizer path call Delete only when this
				// wrapper owns the native object.
				if (swigCMemOwn)
				{
					Delete();
					swigCMemOwn = false;
				}
				swigCPtr = new HandleRef(null, IntPtr.Zero);
			}
		}

		[Browsable(false)]
		[NonSerializable]
		public bool IsDisposed
		{
			get { return (swigCPtr.Handle == IntPtr.Zero); }
		}

		public static bool operator ==(Polyhedron lhs, Polyhedron rhs)
		{
			// Equality is by native pointer, so two wrappers of one native object compare equal.
			// The reference check runs first, so null == null is true without reading a handle.
			if (object.ReferenceEquals(lhs, rhs))
				return true;
			if ((object)lhs == null || (object)rhs == null)
				return false;
			return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
		}

		public static bool operator !=(Polyhedron lhs, Polyhedron rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object other)
		{
			return this == (other as Polyhedron);
		}

		public override int GetHashCode()
		{
			// The hash follows the pointer, matching ==.
			return swigCPtr.Handle.GetHashCode();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static Polyhedron GetProxy(IntPtr cPtr, bool cMemoryOwn)
		{
			// A zero pointer yields null. An owning request always gets a new, uncached wrapper,
			// because each such wrapper deletes its object once. A non-owning request reuses the
			// cached wrapper for that pointer or creates and caches one. At 1024 entries the cache
			// is emptied before adding, so a later request for an evicted pointer gets a new
			// wrapper that still compares equal to the old one.
			if (cPtr == IntPtr.Zero)
				return null;

			if (cMemoryOwn)
				return new Polyhedron(cPtr, true);

			if (proxies == null)
				proxies = new Dictionary<IntPtr, Polyhedron>();

			Polyhedron proxy;
			if (!proxies.TryGetValue(cPtr, out proxy))
			{
				proxy = new Polyhedron(cPtr, false);
				if (proxies.Count >= 1024)
					proxies.Clear();
				proxies.Add(cPtr, proxy);
			}
			return proxy;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal virtual void InvalidateProxy(IntPtr cPtr)
		{
			// Zero pointers are skipped, and so is a cache that was never created.
			if (cPtr != IntPtr.Zero && proxies != null)
				proxies.Remove(cPtr);
		}

		~Polyhedron()
		{
			// Runs only while the wrapper owns the native object, since every path that drops
			// ownership suppresses finalization.
			Dispose(false);
		}

		internal virtual void Delete()
		{
			Intermediary.delete_Polyhedron(swigCPtr);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtrAndDisownCMemory(Polyhedron obj)
		{
			// Hands the object to native code that keeps it. The pointer is returned in every
			// case, ownership is dropped only if it was held, and null gives a zero handle.
			if ((object)obj == null)
				return new HandleRef(null, IntPtr.Zero);
			if (!obj.swigCMemOwn)
				return obj.swigCPtr;
			obj.DisownCMemory();
			return obj.swigCPtr;
		}

		[Browsable(false)]
		public bool IsEmpty
		{
			get { return IsEmpty_(); }
		}

		[Browsable(false)]
		public Vector3Collection Vertices
		{
			get {
				// Each access returns the same view, which reads native data on every call.
				if (vertices_ == null) vertices_ = new Vector3Collection(this);
				return vertices_;
			}
		}

		[Browsable(false)]
		public Int32Collection Indices
		{
			get {
				if (indices_ == null) indices_ = new Int32Collection(this);
				return indices_;
			}
		}

		public int PrimitiveCount
		{
			get { return GetPrimitiveCount(); }
		}

		public Triangle[] GetTriangles()
		{
			// Reads the triangle count once, then fetches each triangle by index with one native
			// call per triangle.
			int count = GetTriangleCount();
			var triangles = new Triangle[count];

			for (int i = 0; i < count; ++i)
				triangles[i] = GetTriangle(i);

			return triangles;
		}

		public HalfSpace[] GetHalfSpaces()
		{
			// Builds one half-space per triangle, in triangle order, from the same per-index fetch
			// as GetTriangles.
			int count = GetTriangleCount();
			var halfSpaces = new HalfSpace[count];

			for (int i = 0; i < count; ++i)
				halfSpaces[i] = HalfSpace.FromTriangle(GetTriangle(i));

			return halfSpaces;
		}

		public Plane[] GetPlanes()
		{
			// Same shape as GetHalfSpaces, producing one plane per triangle.
			int count = GetTriangleCount();
			var planes = new Plane[count];

			for (int i  = 0; i < count; ++i)
				planes[i] = Plane.FromTriangle(GetTriangle(i));

			return planes;
		}

		/// <summary>
		/// Creates a new native polyhedron owned by this wrapper.
		/// </summary>
		public Polyhedron() : this(Intermediary.new_Polyhedron(), true)
		{}

		public static Polyhedron FromAxisAlignedBox(AxisAlignedBox box)
		{
			// A zero pointer from native code yields null; otherwise the returned wrapper owns the
			// new object. FromBox and FromFrustum follow the same rule.
			IntPtr cPtr = Intermediary.Polyhedron_FromAxisAlignedBox(ref box);
			return (cPtr == IntPtr.Zero) ? null : Polyhedron.GetProxy(cPtr, true);
		}

		public static Polyhedron FromBox(Box box)
		{
			IntPtr cPtr = Intermediary.Polyhedron_FromBox(ref box);
			return (cPtr == IntPtr.Zero) ? null : Polyhedron.GetProxy(cPtr, true);
		}

		public static Polyhedron FromFrustum(Frustum frustum)
		{
			IntPtr cPtr = Intermediary.Polyhedron_FromFrustum(ref frustum);
			return (cPtr == IntPtr.Zero) ? null : Polyhedron.GetProxy(cPtr, true);
		}

		public Polyhedron Clone()
		{
			// The clone comes back as an owning wrapper, uncached, like the factory methods.
			IntPtr cPtr = Intermediary.Polyhedron_Clone(swigCPtr);
			return (cPtr == IntPtr.Zero) ? null : Polyhedron.GetProxy(cPtr, true);
		}

        private bool IsEmpty_()
		{
			bool value = Intermediary.Polyhedron_IsEmpty_(swigCPtr);
			return value;
		}

		public void Clear()
		{
			Intermediary.Polyhedron_Clear(swigCPtr);
		}

		public void Assign(Polyhedron polyhedron)
		{
			Intermediary.Polyhedron_Assign(swigCPtr, Polyhedron.GetCPtr(polyhedron));
		}

		public void Append(Polyhedron polyhedron)
		{
			Intermediary.Polyhedron_Append(swigCPtr, Polyhedron.GetCPtr(polyhedron));
		}

        /// <summary>
        /// These private accessors back the nested collections, which range-check indices before
        /// calling them.
        /// </summary>
        private int GetVertexCount()
		{
			int value = Intermediary.Polyhedron_GetVertexCount(swigCPtr);
			return value;
		}

        private void SetVertexCount(int count)
		{
			Intermediary.Polyhedron_SetVertexCount(swigCPtr, count);
		}

        private Vector3 GetVertex(int index)
		{
			Vector3 value = Intermediary.Polyhedron_GetVertex(swigCPtr, index);
			return value;
		}

        private void SetVertex(int index, Vector3 value)
		{
			Intermediary.Polyhedron_SetVertex(swigCPtr, index, ref value);
		}

        private void AddVertex(Vector3 value)
		{
			Intermediary.Polyhedron_AddVertex(swigCPtr, ref value);
		}

        private void AddVertices(IntPtr vertices, int nVertices)
		{
			Intermediary.Polyhedron_AddVertices(swigCPtr, vertices, nVertices);
		}

        private void InsertVertex(int index, Vector3 value)
		{
			Intermediary.Polyhedron_InsertVertex(swigCPtr, index, ref value);
		}

        private void RemoveVertexAt(int index)
		{
			Intermediary.Polyhedron_RemoveVertexAt(swigCPtr, index);
		}

        private void ClearVertices()
		{
			Intermediary.Polyhedron_ClearVertices(swigCPtr);
		}

        private int GetIndexCount()
		{
			int value = Intermediary.Polyhedron_GetIndexCount(swigCPtr);
			return value;
		}

        private void SetIndexCount(int count)
		{
			Intermediary.Polyhedron_SetIndexCount(swigCPtr, count);
		}

        private int GetIndex(int primitive, int vertex)
		{
			int value = Intermediary.Polyhedron_GetIndex__SWIG_0(swigCPtr, primitive, vertex);
			return value;
		}

        private int GetIndex(int index)
		{
			int value = Intermediary.Polyhedron_GetIndex__SWIG_1(swigCPtr, index);
			return value;
		}

        private void SetIndex(int index, int value)
		{
			Intermediary.Polyhedron_SetIndex(swigCPtr, index, value);
		}

        private void AddIndex(int value)
		{
			Intermediary.Polyhedron_AddIndex(swigCPtr, value);
		}

        private void AddIndices(IntPtr indices, int nIndices)
		{
			Intermediary.Polyhedron_AddIndices(swigCPtr, indices, nIndices);
		}

        private void InsertIndex(int index, int value)
		{
			Intermediary.Polyhedron_InsertIndex(swigCPtr, index, value);
		}

        private void RemoveIndexAt(int index)
		{
			Intermediary.Polyhedron_RemoveIndexAt(swigCPtr, index);
		}

		public bool MakeIndices()
		{
			bool value = Intermediary.Polyhedron_MakeIndices(swigCPtr);
			return value;
		}

        private void ClearIndices()
		{
			Intermediary.Polyhedron_ClearIndices(swigCPtr);
		}

        private int GetPrimitiveCount()
		{
			int value = Intermediary.Polyhedron_GetPrimitiveCount(swigCPtr);
			return value;
		}

        private int GetTriangleCount()
		{
			int value = Intermediary.Polyhedron_GetTriangleCount(swigCPtr);
			return value;
		}

        private Triangle GetTriangle(int index)
		{
			Triangle value = Intermediary.Polyhedron_GetTriangle(swigCPtr, index);
			return value;
		}

		public bool IsConvex_()
		{
			bool value = Intermediary.Polyhedron_IsConvex_(swigCPtr);
			return value;
		}

		public Vector3 ComputeCentroid()
		{
			Vector3 value = Intermediary.Polyhedron_ComputeCentroid(swigCPtr);
			return value;
		}

		public float ComputeArea()
		{
			float value = Intermediary.Polyhedron_ComputeArea(swigCPtr);
			return value;
		}

		public float ComputeVolume()
		{
			float value = Intermediary.Polyhedron_ComputeVolume(swigCPtr);
			return value;
		}

		public AxisAlignedBox ComputeAxisAlignedBoundingBox()
		{
			AxisAlignedBox value = Intermediary.Polyhedron_ComputeAxisAlignedBoundingBox(swigCPtr);
			return value;
		}

		public Sphere ComputeBoundingSphere()
		{
			Sphere value = Intermediary.Polyhedron_ComputeBoundingSphere(swigCPtr);
			return value;
		}

		public Plane ComputeBestFitPlane()
		{
			Plane value = Intermediary.Polyhedron_ComputeBestFitPlane(swigCPtr);
			return value;
		}

		public void Transform(Matrix3 matrix)
		{
			Intermediary.Polyhedron_Transform__SWIG_0(swigCPtr, ref matrix);
		}

		public void Transform(AffineTransform transformation)
		{
			Intermediary.Polyhedron_Transform__SWIG_1(swigCPtr, ref transformation);
		}

		public bool WeldVertices()
		{
			bool value = Intermediary.Polyhedron_WeldVertices(swigCPtr);
			return value;
		}

		public bool Contains(Vector3 point)
		{
			bool value = Intermediary.Polyhedron_Contains(swigCPtr, ref point);
			return value;
		}

		public bool TestIntersection(Line line)
		{
			bool value = Intermediary.Polyhedron_TestIntersection__SWIG_0(swigCPtr, ref line);
			return value;
		}

		public bool TestIntersection(Ray ray)
		{
			bool value = Intermediary.Polyhedron_TestIntersection__SWIG_1(swigCPtr, ref ray);
			return value;
		}

		public bool TestIntersection(Segment segment)
		{
			bool value = Intermediary.Polyhedron_TestIntersection__SWIG_2(swigCPtr, ref segment);
			return value;
		}

		/// <summary>
		/// Live view of the owner's index list. It stores no items, so every member reads or writes
		/// native data and sees changes made through the owner at once.
		/// </summary>
		public sealed class Int32Collection : IEnumerable<int>, System.Collections.ICollection
		{
			private Polyhedron owner_;

			internal Int32Collection(Polyhedron owner)
			{
				owner_ = owner;
			}

			IEnumerator<int> IEnumerable<int>.GetEnumerator()
			{
				// The count is read once when enumeration starts, so items added during
				// enumeration are not visited.
				int index = 0;
				int count = owner_.GetIndexCount();

				while (index < count)
				{
					yield return owner_.GetIndex(index);

					++index;
				}
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return (this as IEnumerable<int>).GetEnumerator();
			}

			public bool IsEmpty
			{
				get { return owner_.GetIndexCount() == 0; }
			}

            public int Count
            {
                get { return owner_.GetIndexCount(); }
                // Setting Count resizes the native list in one call.
                set { owner_.SetIndexCount(value); }
            }

			bool System.Collections.ICollection.IsSynchronized
			{
				get { return false; }
			}

			object System.Collections.ICollection.SyncRoot
			{
				get { return this; }
			}

			public bool IsReadOnly
			{
				get { return false; }
			}

            public void Add(int item)
			{
				owner_.AddIndex(item);
			}

			public void AddRange(int[] array)
			{
				// Pins the array so the native side can read every value in one call. A null or
				// empty array does nothing.
				if (array != null && array.Length > 0)
				{
                    unsafe
                    {
                        fixed (int* values = array)
                        {
                            IntPtr ptr = new IntPtr(values);
                            owner_.AddIndices(ptr, array.Length);
                        }
				    }
				}
			}

            public void AddRange(IEnumerable<int> collection)
            {
                // Adds items one native call at a time; a null collection throws as soon as
                // foreach starts.
                foreach (int item in collection)
					owner_.AddIndex(item);
            }

			public void Insert(int index, int item)
			{
				// Count itself is accepted as an insert position, placing the item at the end.
				if (index < 0 || index > owner_.GetIndexCount())
					throw new ArgumentOutOfRangeException("index");
				
				owner_.InsertIndex(index, item);
			}

			public void RemoveAt(int index)
			{
				if (index < 0 || index >= owner_.GetIndexCount())
					throw new ArgumentOutOfRangeException("index");

                owner_.RemoveIndexAt(index);
			}

			public void CopyTo(int[] array, int arrayIndex)
			{
				int count = owner_.GetIndexCount();

				// Checks that all items fit from arrayIndex. With 3 indices, arrayIndex 2 needs a
				// length of at least 5, so a length-4 array throws. A null array throws when Rank
				// is read.
				if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length)
					throw new ArgumentOutOfRangeException("arrayIndex");

				for (int i = 0; i < count; ++i)
					array[arrayIndex + i] = owner_.GetIndex(i);
			}

			void System.Collections.ICollection.CopyTo(Array array, int arrayIndex)
			{
				int count = owner_.GetIndexCount();

				// Same fit check for the non-generic interface. SetValue boxes each value and
				// throws if the array's element type can't hold an int.
				if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length)
					throw new ArgumentOutOfRangeException("arrayIndex");

				for (int i = 0; i < count; ++i)
					array.SetValue(owner_.GetIndex(i), arrayIndex + i);
			}

			public int this[int index]
			{
				get {
					// Both accessors check bounds against the current native count before calling
					// native code.
					if (index < 0 || index >= owner_.GetIndexCount())
						throw new ArgumentOutOfRangeException("index");

					return owner_.GetIndex(index);
				}
				set {
					if (index < 0 || index >= owner_.GetIndexCount())
						throw new ArgumentOutOfRangeException("index");

					owner_.SetIndex(index, value);
				}
			}

			public void Clear()
			{
				owner_.ClearIndices();
			}

            public int[] ToArray()
			{
				// Copies the current list into a new array, with one native call per item.
				int n = owner_.GetIndexCount();
                int[] items = new int[n];

				for (int i = 0; i < n; ++i)
					items[i] = owner_.GetIndex(i);

				return items;
			}
		}

		/// <summary>
		/// Same live-view design as Int32Collection, over the owner's vertex list.
		/// </summary>
		public sealed class Vector3Collection : IEnumerable<Vector3>, System.Collections.ICollection
		{
			private Polyhedron owner_;

			internal Vector3Collection(Polyhedron owner)
			{
				owner_ = owner;
			}

			IEnumerator<Vector3> IEnumerable<Vector3>.GetEnumerator()
			{
				int index = 0;
				// The count is read once at the start of enumeration, as in Int32Collection.
				int count = owner_.GetVertexCount();

				while (index < count)
				{
					yield return owner_.GetVertex(index);

					++index;
				}
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return (this as IEnumerable<Vector3>).GetEnumerator();
			}

			public bool IsEmpty
			{
				get { return owner_.GetVertexCount() == 0; }
			}

            public int Count
            {
                get { return owner_.GetVertexCount(); }
                set { owner_.SetVertexCount(value); }
            }

			bool System.Collections.ICollection.IsSynchronized
			{
				get { return false; }
			}

			object System.Collections.ICollection.SyncRoot
			{
				get { return this; }
			}

			public bool IsReadOnly
			{
				get { return false; }
			}

            public void Add(Vector3 item)
			{
				owner_.AddVertex(item);
			}

			public void AddRange(Vector3[] array)
			{
				// Pins the Vector3 array and passes it as one contiguous block together with its
				// item count. A null or empty array does nothing.
				if (array != null && array.Length > 0)
				{
					unsafe
					{
                        fixed (Vector3* values = array)
						{
							IntPtr ptr = new IntPtr(values);
                            owner_.AddVertices(ptr, array.Length);
						}
				    }
				}
			}

            public void AddRange(IEnumerable<Vector3> collection)
            {
                foreach (Vector3 item in collection)
					owner_.AddVertex(item);
            }

			public void Insert(int index, Vector3 item)
			{
				// Count is accepted as an insert position, placing the vertex at the end.
				if (index < 0 || index > owner_.GetVertexCount())
					throw new ArgumentOutOfRangeException("index");
				
				owner_.InsertVertex(index, item);
			}

			public void RemoveAt(int index)
			{
				if (index < 0 || index >= owner_.GetVertexCount())
					throw new ArgumentOutOfRangeException("index");

                owner_.RemoveVertexAt(index);
			}

            public void CopyTo(Vector3[] array, int arrayIndex)
			{
				int count = owner_.GetVertexCount();

				// Same fit check as Int32Collection.CopyTo: arrayIndex plus the vertex count must
				// not exceed the array length.
				if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length)
					throw new ArgumentOutOfRangeException("arrayIndex");

				for (int i = 0; i < count; ++i)
					array[arrayIndex + i] = owner_.GetVertex(i);
			}

			void System.Collections.ICollection.CopyTo(Array array, int arrayIndex)
			{
				int count = owner_.GetVertexCount();

				if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length)
					throw new ArgumentOutOfRangeException("arrayIndex");

				for (int i = 0; i < count; ++i)
					array.SetValue(owner_.GetVertex(i), arrayIndex + i);
			}

            public Vector3 this[int index]
			{
				get {
					if (index < 0 || index >= owner_.GetVertexCount())
						throw new ArgumentOutOfRangeException("index");

					return owner_.GetVertex(index);
				}
				set {
					if (index < 0 || index >= owner_.GetVertexCount())
						throw new ArgumentOutOfRangeException("index");

					owner_.SetVertex(index, value);
				}
			}

			public void Clear()
			{
				owner_.ClearVertices();
			}

            public Vector3[] ToArray()
			{
				// Snapshot of the vertices at the time of the call; later edits to the polyhedron
				// don't change the returned array.
				int n = owner_.GetVertexCount();
				Vector3[] items = new Vector3[n];

				for (int i = 0; i < n; ++i)
					items[i] = owner_.GetVertex(i);

				return items;
			}
		}
	}
}
