namespace Engine.Math
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	/// <summary>
	/// A convex region bounded by half spaces, kept by the native core.
	/// </summary>
	public class ConvexPolyhedron : IDisposable
	{
		private static Dictionary<IntPtr, ConvexPolyhedron> proxies;
		private HandleRef swigCPtr;
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool swigCMemOwn;

		private HalfSpaceCollection halfSpaces_;

		/// <summary>
		/// Wraps a native pointer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ConvexPolyhedron(IntPtr cPtr, bool cMemoryOwn)
		{
			swigCMemOwn = cMemoryOwn;
			swigCPtr = new HandleRef(this, cPtr);
			if (!swigCMemOwn)
				GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Creates an empty polyhedron.
		/// </summary>
		public ConvexPolyhedron() : this(Intermediary.new_ConvexPolyhedron(), true)
		{
		}

		/// <summary>
		/// Returns the native handle; null gives a zero handle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtr(ConvexPolyhedron obj)
		{
			return ((object)obj != null) ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
		}

		/// <summary>
		/// Returns a proxy for a native pointer; owning proxies are new, borrowed ones are cached.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static ConvexPolyhedron GetProxy(IntPtr cPtr, bool cMemoryOwn)
		{
			if (cPtr == IntPtr.Zero)
				return null;
			if (cMemoryOwn)
				return new ConvexPolyhedron(cPtr, true);
			if (proxies == null)
				proxies = new Dictionary<IntPtr, ConvexPolyhedron>();
			ConvexPolyhedron proxy;
			if (!proxies.TryGetValue(cPtr, out proxy))
			{
				proxy = new ConvexPolyhedron(cPtr, false);
				if (proxies.Count >= 1024)
					proxies.Clear();
				proxies.Add(cPtr, proxy);
			}
			return proxy;
		}

		/// <summary>
		/// Releases the native object now.
		/// </summary>
		public void Dispose()
		{
			bool hasOwnership = swigCMemOwn;
			IntPtr cPtr = swigCPtr.Handle;
			Dispose(true);
			if (hasOwnership)
				GC.SuppressFinalize(this);
			else if (cPtr != IntPtr.Zero && proxies != null)
				proxies.Remove(cPtr);
		}

		/// <summary>
		/// Deletes the native object when this proxy owns it or when disposing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (swigCPtr.Handle != IntPtr.Zero)
			{
				if (swigCMemOwn)
				{
					Intermediary.delete_ConvexPolyhedron(swigCPtr);
					swigCMemOwn = false;
				}
				swigCPtr = new HandleRef(null, IntPtr.Zero);
			}
		}

		~ConvexPolyhedron()
		{
			Dispose(false);
		}

		/// <summary>
		/// Gets a value indicating whether the polyhedron holds no point.
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty
		{
			get { return Intermediary.ConvexPolyhedron_IsEmpty_(swigCPtr); }
		}

		/// <summary>
		/// Gets the bounding half spaces.
		/// </summary>
		[Browsable(false)]
		public HalfSpaceCollection HalfSpaces
		{
			get
			{
				if (halfSpaces_ == null) halfSpaces_ = new HalfSpaceCollection(this);
				return halfSpaces_;
			}
		}

		/// <summary>
		/// Removes every half space and vertex.
		/// </summary>
		public void Clear()
		{
			Intermediary.ConvexPolyhedron_Clear(swigCPtr);
		}

		/// <summary>
		/// Makes this polyhedron a copy of another.
		/// </summary>
		public void Assign(ConvexPolyhedron polyhedron)
		{
			Intermediary.ConvexPolyhedron_Assign(swigCPtr, ConvexPolyhedron.GetCPtr(polyhedron));
		}

		/// <summary>
		/// Transforms the polyhedron in place by a matrix.
		/// </summary>
		public void Transform(Matrix3 matrix)
		{
			Intermediary.ConvexPolyhedron_Transform__SWIG_0(swigCPtr, ref matrix);
		}

		/// <summary>
		/// Transforms the polyhedron in place.
		/// </summary>
		public void Transform(AffineTransform transformation)
		{
			Intermediary.ConvexPolyhedron_Transform__SWIG_1(swigCPtr, ref transformation);
		}

		/// <summary>
		/// Returns the smallest axis-aligned box around the polyhedron.
		/// </summary>
		public AxisAlignedBox ComputeAxisAlignedBoundingBox()
		{
			return Intermediary.ConvexPolyhedron_ComputeAxisAlignedBoundingBox(swigCPtr);
		}

		/// <summary>
		/// The half spaces of a polyhedron, read and written through the native object.
		/// </summary>
		public sealed class HalfSpaceCollection
		{
			private ConvexPolyhedron owner_;

			/// <summary>
			/// Creates the view of a polyhedron's half spaces.
			/// </summary>
			internal HalfSpaceCollection(ConvexPolyhedron owner)
			{
				owner_ = owner;
			}

			/// <summary>
			/// Gets or sets the number of half spaces.
			/// </summary>
			public int Count
			{
				get { return Intermediary.ConvexPolyhedron_GetHalfSpaceCount(owner_.swigCPtr); }
				set { Intermediary.ConvexPolyhedron_SetHalfSpaceCount(owner_.swigCPtr, value); }
			}

			public HalfSpace this[int index]
			{
				get
				{
					if (index < 0 || index >= Count)
						throw new ArgumentOutOfRangeException("index");
					return Intermediary.ConvexPolyhedron_GetHalfSpace(owner_.swigCPtr, index);
				}
				set
				{
					if (index < 0 || index >= Count)
						throw new ArgumentOutOfRangeException("index");
					Intermediary.ConvexPolyhedron_SetHalfSpace(owner_.swigCPtr, index, ref value);
				}
			}
		}
	}
}
