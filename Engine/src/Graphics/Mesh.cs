/*
 * Wraps a native triangle mesh in a managed class. Every member passes the handle held in swigCPtr
 * to a matching Intermediary entry point, and every factory turns the returned native pointer into
 * a Mesh through GetProxy. The swigCMemOwn flag records who frees the native mesh: owning wrappers
 * delete it on Dispose or finalization, while non-owning wrappers are cached in a static
 * dictionary keyed by pointer, so one native mesh maps to one wrapper. Per-attribute buffers are
 * exposed through three nested collection classes; each holds the owning Mesh plus a selector and
 * sends every operation to the Mesh's private accessors. Equality and hashing compare native
 * pointers rather than wrapper identity.
 */
namespace Engine.Graphics
{
	using Engine;
	using Engine.Framework;
	using Engine.Math;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	/// <summary>Triangle mesh.</summary>
	/// <remarks>
	/// Triangle meshes can be either triangle strips or triangle lists. Triangle strips are more efficient as they store shared vertices only once
	/// thus reducing memory usage and improving rendering speed. However, constructing a triangle strip can be very time-consuming and therefore
	/// this type supports both types of meshes transparently.
	/// 
	/// A new mesh is always a triangle strip, but each time it is modified it will be turned into a list instead. Calling Stripify() turns a mesh
	/// back into a strip. Attributes that specify more attributes than there are vertices (for example 10 positions but only 5 texture coordinates)
	/// enforce the triangle list representation.
	/// 
	/// Meshes are comprised of vertex attributes and vertices. Each vertex is made up of one or more vertex attributes, for example a single
	/// positional vertex attribute and one or more texture coordinate vertex attributes. The mesh defines all vertex attribute values which are
	/// referenced by the vertices.
	/// </remarks>
	public class Mesh : IDisposable
	{
		#region Proxy registry

		/// <summary>
		/// A zero pointer gives null. An owning pointer always gets a fresh wrapper that is never
		/// cached, because its lifetime belongs to that one wrapper's Dispose or finalizer. A
		/// non-owning pointer is looked up in the cache first, so asking twice for the same
		/// borrowed pointer returns the same instance. On a miss a new wrapper is made, and if the
		/// cache already holds 1024 entries it is emptied before the new entry is added.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		static internal Mesh GetProxy(IntPtr cPtr, bool cMemoryOwn)
		{
			if (cPtr == IntPtr.Zero)
				return null;

			if (cMemoryOwn)
				return new Mesh(cPtr, true);

			// The dictionary is created on the first non-owning request and is shared by every
			// Mesh in the process.
			if (proxies == null)
				proxies = new Dictionary<IntPtr, Mesh>();

			Mesh mesh;
			if (!proxies.TryGetValue(cPtr, out mesh))
			{
				mesh = new Mesh(cPtr, false);
				// The whole cache is dropped at once rather than evicting one entry. Wrappers
				// already handed out keep working because each holds its own handle, but a later
				// request for the same pointer builds a second wrapper.
				if (proxies.Count >= MaximumNumberOfProxies)
					proxies.Clear();
				proxies.Add(cPtr, mesh);
			}

			return mesh;
		}

		/// <summary>
		/// Removes a pointer from the borrowed-wrapper cache so that the next GetProxy for it
		/// builds a new wrapper. Zero pointers and a cache that was never created are ignored. It
		/// is called when a non-owning wrapper is disposed and when a wrapper takes ownership in
		/// OwnCMemory.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal virtual void InvalidateProxy(IntPtr cPtr)
		{
			if (cPtr != IntPtr.Zero && proxies != null)
				proxies.Remove(cPtr);
		}

		/// <summary>
		/// Size limit checked in GetProxy; reaching it clears the entire cache rather than a single
		/// entry.
		/// </summary>
		const int MaximumNumberOfProxies = 1024;
		static private Dictionary<IntPtr, Mesh> proxies;

		#endregion

		#region IDisposable implementation

		/// <summary>
		/// Ownership and handle are read before Dispose(true), because that call zeroes the handle
		/// and clears swigCMemOwn. An owning wrapper then suppresses finalization, since its native
		/// memory is already deleted. A non-owning wrapper instead removes its pointer from the
		/// cache, so GetProxy will not hand out a wrapper that has been disposed.
		/// </summary>
		public void Dispose()
		{
			bool ownCMemory = swigCMemOwn;
			IntPtr cPtr = swigCPtr.Handle;
			Dispose(true);
			if (ownCMemory)
				GC.SuppressFinalize(this);
			else
				InvalidateProxy(cPtr);
		}

		/// <summary>
		/// Runs only while the handle is non-zero, so repeated calls do nothing. The disposing flag
		/// is not consulted, so the finalizer and an explicit Dispose take the same path. Clearing
		/// swigCMemOwn after Delete keeps any later pass from deleting again.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (swigCPtr.Handle != IntPtr.Zero)
			{
				// On either path, native memory is deleted only when this wrapper owns it.
				if (swigCMemOwn)
				{
					Delete();
					swigCMemOwn = false;
				}

				// The zeroed handle is what IsDisposed, operator== and GetHashCode see from now
				// on, so two disposed meshes compare equal to each other.
				swigCPtr = new HandleRef(null, IntPtr.Zero);
			}
		}

		/// <summary>
		/// Finalization stays registered only for owning wrappers: the internal constructor and
		/// DisownCMemory suppress it, and OwnCMemory registers it again.
		/// </summary>
		~Mesh()
		{
			Dispose(false);
		}

		/// <summary>
		/// True once Dispose has run. Other members do not test this and still forward the zeroed
		/// handle to Intermediary.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public bool IsDisposed
		{
			get { return swigCPtr.Handle == IntPtr.Zero; }
		}

		#endregion

		#region Equality operators

		/// <summary>
		/// Reference-equal operands, including two nulls, are equal, and exactly one null is
		/// unequal. Otherwise two wrappers are equal when they hold the same native pointer, so two
		/// distinct wrappers for one pointer compare equal.
		/// </summary>
		public static bool operator==(Mesh lhs, Mesh rhs)
		{
			if ((object)lhs == (object)rhs)
				return true;

			// ReSharper disable CompareNonConstrainedGenericWithNull
			if ((object)lhs == null || (object)rhs == null)
				return false;
			// ReSharper restore CompareNonConstrainedGenericWithNull

			return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
		}

		public static bool operator!=(Mesh lhs, Mesh rhs)
		{
			return !(lhs == rhs);
		}

		/// <summary>
		/// A non-Mesh argument becomes null through the as cast, and since this is never null the
		/// result is false.
		/// </summary>
		public override bool Equals(object other)
		{
			return this == other as Mesh;
		}

		/// <summary>
		/// Hashes the native pointer to stay consistent with operator==. The hash changes when
		/// Dispose zeroes the handle, so a mesh disposed while used as a dictionary or set key can
		/// no longer be found there.
		/// </summary>
		public override int GetHashCode()
		{
			return swigCPtr.Handle.GetHashCode();
		}

		#endregion

		#region Factory methods

		/// <summary>
		/// Every From and Create factory has this shape: the argument goes to Intermediary (structs
		/// by ref, as a reference to the parameter's own copy), a zero result becomes null, and any
		/// other pointer is wrapped as owning. The caller therefore holds the only wrapper and must
		/// Dispose it to free the native mesh promptly.
		/// </summary>
		static public Mesh FromAxisAlignedBox(AxisAlignedBox box)
		{
			IntPtr cPtr = Intermediary.Mesh_FromAxisAlignedBox(ref box);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		static public Mesh FromBox(Box box)
		{
			IntPtr cPtr = Intermediary.Mesh_FromBox(ref box);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		/// <summary>
		/// The two FromSphere overloads reach separate native entry points, one taking a
		/// subdivision level and the other taking slice and stack counts. CreateSphere below splits
		/// the same way.
		/// </summary>
		static public Mesh FromSphere(Sphere sphere, int subdivisionLevel)
		{
			IntPtr cPtr = Intermediary.Mesh_FromSphere__SWIG_0(ref sphere, subdivisionLevel);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		static public Mesh FromSphere(Sphere sphere, int nSlices, int nStacks)
		{
			IntPtr cPtr = Intermediary.Mesh_FromSphere__SWIG_1(ref sphere, nSlices, nStacks);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		static public Mesh FromCylinder(Cylinder cylinder, int nSlices, int nStacks)
		{
			IntPtr cPtr = Intermediary.Mesh_FromCylinder(ref cylinder, nSlices, nStacks);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		static public Mesh FromCapsule(Capsule capsule, int nSlices, int nHalfSphereStacks, int nCylinderStacks)
		{
			IntPtr cPtr = Intermediary.Mesh_FromCapsule(ref capsule, nSlices, nHalfSphereStacks, nCylinderStacks);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		static public Mesh FromCone(Cone cone, int nSlices, int nStacks)
		{
			IntPtr cPtr = Intermediary.Mesh_FromCone(ref cone, nSlices, nStacks);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		/// <summary>
		/// The source polyhedron is passed as its native handle from Polyhedron.GetCPtr rather than
		/// as a struct.
		/// </summary>
		static public Mesh FromPolyhedron(Polyhedron polyhedron)
		{
			IntPtr cPtr = Intermediary.Mesh_FromPolyhedron(Polyhedron.GetCPtr(polyhedron));
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		static public Mesh FromHeightfield(Heightfield heightfield)
		{
			IntPtr cPtr = Intermediary.Mesh_FromHeightfield(Heightfield.GetCPtr(heightfield));
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		//
		// Analytic geometry
		//

		static public Mesh CreateGrid(Axis axis, float size, int nSteps, bool bothSides)
		{
			// The Axis enum crosses to the native side as its plain integer value.
			IntPtr cPtr = Intermediary.Mesh_CreateGrid__SWIG_0((int)axis, size, nSteps, bothSides);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		static public Mesh CreateGrid(Axis axis, Vector2 extents, int nStepsU, int nStepsV, bool bothSides)
		{
			IntPtr cPtr = Intermediary.Mesh_CreateGrid__SWIG_1((int)axis, ref extents, nStepsU, nStepsV, bothSides);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		/// <summary>
		/// The Create factories take only sizes and step counts, while the From factories take a
		/// shape value. Both kinds return a new owning wrapper or null.
		/// </summary>
		static public Mesh CreateBox(Vector3 extents)
		{
			IntPtr cPtr = Intermediary.Mesh_CreateBox(ref extents);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		static public Mesh CreateSphere(float radius, int subdivisionLevel)
		{
			IntPtr cPtr = Intermediary.Mesh_CreateSphere__SWIG_0(radius, subdivisionLevel);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		static public Mesh CreateSphere(float radius, int nSlices, int nStacks)
		{
			IntPtr cPtr = Intermediary.Mesh_CreateSphere__SWIG_1(radius, nSlices, nStacks);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		static public Mesh CreateCylinder(float radius, float height, int nSlices, int nStacks)
		{
			IntPtr cPtr = Intermediary.Mesh_CreateCylinder(radius, height, nSlices, nStacks);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		static public Mesh CreateCapsule(float radius, float height, int nSlices, int nHalfSphereStacks, int nCylinderStacks)
		{
			IntPtr cPtr = Intermediary.Mesh_CreateCapsule(radius, height, nSlices, nHalfSphereStacks, nCylinderStacks);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		static public Mesh CreateCone(float radius, float height, int nSlices, int nStacks)
		{
			IntPtr cPtr = Intermediary.Mesh_CreateCone(radius, height, nSlices, nStacks);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		static public Mesh CreateTorus(float innerRadius, float outerRadius, int nSides, int nRings)
		{
			IntPtr cPtr = Intermediary.Mesh_CreateTorus(innerRadius, outerRadius, nSides, nRings);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		static public Mesh CreateTeapot(float size, int nStepsU, int nStepsV)
		{
			IntPtr cPtr = Intermediary.Mesh_CreateTeapot(size, nStepsU, nStepsV);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		#endregion

		#region Formatting

		/// <summary>
		/// A non-zero result is wrapped as an owning Polyhedron through Polyhedron.GetProxy, so the
		/// caller is responsible for disposing it.
		/// </summary>
		public Polyhedron ToPolyhedron()
		{
			IntPtr cPtr = Intermediary.Mesh_ToPolyhedron(swigCPtr);
			Polyhedron result = (cPtr == IntPtr.Zero) ? null : Polyhedron.GetProxy(cPtr, true);
			return result;
		}

		#endregion

		#region Cloning

		/// <summary>
		/// The copy comes back as a separate owning wrapper around the pointer Intermediary
		/// returns, and it must be disposed independently of the source.
		/// </summary>
		public Mesh Clone()
		{
			IntPtr cPtr = Intermediary.Mesh_Clone(swigCPtr);
			Mesh result = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			return result;
		}

		#endregion

		#region Construction

		/// <summary>
		/// Both constructors allocate a native mesh and pass it to the internal constructor with
		/// ownership. Finalization therefore stays registered and Dispose deletes the native
		/// object. The MeshType overload sends the type as an integer.
		/// </summary>
		public Mesh()
			: this(Intermediary.new_Mesh__SWIG_0(), true)
		{
		}

		public Mesh(MeshType type)
			: this(Intermediary.new_Mesh__SWIG_1((int)type), true)
		{
		}

		#endregion

		#region Clearing

		/// <summary>
		/// These query properties store nothing: each public property calls a private method, which
		/// asks the native mesh on every read.
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty
		{
			get { return IsEmpty_(); }
		}

		private bool IsEmpty_()
		{
			bool result = Intermediary.Mesh_IsEmpty_(swigCPtr);
			return result;
		}

		/// <summary>
		/// The parameterless Clear and Clear(MeshType) reach different native entry points; the
		/// second passes the type as an integer.
		/// </summary>
		public void Clear()
		{
			Intermediary.Mesh_Clear__SWIG_0(swigCPtr);
		}

		public void Clear(MeshType type)
		{
			Intermediary.Mesh_Clear__SWIG_1(swigCPtr, (int)type);
		}

		#endregion

		#region Assignment

		/// <summary>
		/// The other mesh is passed through GetCPtr, which leaves its ownership untouched. A null
		/// argument arrives on the native side as a zero handle. Append passes its argument the
		/// same way.
		/// </summary>
		public void Assign(Mesh mesh)
		{
			Intermediary.Mesh_Assign(swigCPtr, Mesh.GetCPtr(mesh));
		}

		public void Append(Mesh mesh)
		{
			Intermediary.Mesh_Append(swigCPtr, Mesh.GetCPtr(mesh));
		}

		#endregion

		#region Mesh type

		/// <summary>Gets or sets the mesh type.</summary>
		/// <remarks>
		/// This returns whether the mesh is a triangle strip or a triangle list. New meshes are initialized to a triangle strip. Meshes turn into
		/// triangle lists when they are modified. If a mesh contains more attributes than vertices, the mesh is always a triangle list.
		/// </remarks>
		public MeshType MeshType
		{
			get { return GetMeshType(); }
			set { SetMeshType(value); }
		}

		private MeshType GetMeshType()
		{
			// The native integer is cast straight to MeshType with no range check, so an
			// unexpected value yields an enum value that matches no declared member.
			MeshType result = (MeshType)Intermediary.Mesh_GetMeshType(swigCPtr);
			return result;
		}

		private void SetMeshType(MeshType type)
		{
			Intermediary.Mesh_SetMeshType(swigCPtr, (int)type);
		}

		/// <summary>
		/// IsStrip, IsList and IsTriangleMesh are three separate native queries. No relationship
		/// between them is enforced on the managed side.
		/// </summary>
		[Browsable(false)]
		public bool IsStrip
		{
			get { return IsStrip_(); }
		}

		private bool IsStrip_()
		{
			bool result = Intermediary.Mesh_IsStrip_(swigCPtr);
			return result;
		}

		[Browsable(false)]
		public bool IsList
		{
			get { return IsList_(); }
		}

		private bool IsList_()
		{
			bool result = Intermediary.Mesh_IsList_(swigCPtr);
			return result;
		}

		[Browsable(false)]
		public bool IsTriangleMesh
		{
			get { return IsTriangleMesh_(); }
		}

		private bool IsTriangleMesh_()
		{
			bool result = Intermediary.Mesh_IsTriangleMesh_(swigCPtr);
			return result;
		}

		#endregion

		#region Homogeneity

		[Browsable(false)]
		public bool IsHomogeneous
		{
			get { return InternalIsHomogeneous(); }
		}

		private bool InternalIsHomogeneous()
		{
			bool result = Intermediary.Mesh_InternalIsHomogeneous(swigCPtr);
			return result;
		}

		#endregion

		#region Vertex format

		public VertexAttributes VertexAttributes
		{
			get { return GetVertexAttributes(); }
		}

		private VertexAttributes GetVertexAttributes()
		{
			// The attribute set is cast directly from the integer Intermediary returns.
			VertexAttributes result = (VertexAttributes)Intermediary.Mesh_GetVertexAttributes(swigCPtr);
			return result;
		}

		#endregion

		#region Position buffer

		/// <summary>
		/// The collection is created on first access and cached for the life of the mesh; type 0
		/// selects the position accessors. It copies no data, so every read and write goes to the
		/// native buffer. A count read earlier can therefore be out of date after Stripify,
		/// WeldVertices or similar calls.
		/// </summary>
		[Expandable(false)]
		public Vector3Collection Positions
		{
			get
			{
				if (positions_ == null)
					positions_ = new Vector3Collection(this, 0);
				return positions_;
			}
		}

		/// <summary>
		/// The private accessors in this and the following buffer regions are reached through the
		/// nested collection classes. They forward indices and counts unchecked; bounds checks
		/// happen only in the collections' indexers, Insert and RemoveAt.
		/// </summary>
		private int GetPositionCount()
		{
			int result = Intermediary.Mesh_GetPositionCount(swigCPtr);
			return result;
		}

		private void SetPositionCount(int count)
		{
			Intermediary.Mesh_SetPositionCount(swigCPtr, count);
		}

		private Vector3 GetPosition(int index)
		{
			Vector3 result = Intermediary.Mesh_GetPosition(swigCPtr, index);
			return result;
		}

		/// <summary>
		/// The native call receives a reference to this local copy. Because value is already a
		/// copy, the caller's struct is never touched.
		/// </summary>
		private void SetPosition(int index, Vector3 value)
		{
			Vector3 valueCopy = value;
			Intermediary.Mesh_SetPosition(swigCPtr, index, ref valueCopy);
		}

		private void AddPosition(Vector3 value)
		{
			Vector3 valueCopy = value;
			Intermediary.Mesh_AddPosition(swigCPtr, ref valueCopy);
		}

		/// <summary>
		/// This takes a raw pointer plus an element count. Its only caller is
		/// Vector3Collection.AddRange, where the pointer refers to an array pinned for just the
		/// duration of the call.
		/// </summary>
		private void AddPositions(IntPtr positions, int nPositions)
		{
			Intermediary.Mesh_AddPositions(swigCPtr, positions, nPositions);
		}

		private void InsertPosition(int index, Vector3 value)
		{
			Vector3 valueCopy = value;
			Intermediary.Mesh_InsertPosition(swigCPtr, index, ref valueCopy);
		}

		private void RemovePositionAt(int index)
		{
			Intermediary.Mesh_RemovePositionAt(swigCPtr, index);
		}

		private void ClearPositions()
		{
			Intermediary.Mesh_ClearPositions(swigCPtr);
		}

		#endregion

		#region Tangent buffer

		/// <summary>
		/// Tangents use selector 1, Binormals 2 and Normals 3. Each is created lazily and cached
		/// like Positions.
		/// </summary>
		[Expandable(false)]
		public Vector3Collection Tangents
		{
			get
			{
				if (tangents_ == null)
					tangents_ = new Vector3Collection(this, 1);
				return tangents_;
			}
		}

		private int GetTangentCount()
		{
			int result = Intermediary.Mesh_GetTangentCount(swigCPtr);
			return result;
		}

		private void SetTangentCount(int count)
		{
			Intermediary.Mesh_SetTangentCount(swigCPtr, count);
		}

		private Vector3 GetTangent(int index)
		{
			Vector3 result = Intermediary.Mesh_GetTangent(swigCPtr, index);
			return result;
		}

		private void SetTangent(int index, Vector3 value)
		{
			Vector3 valueCopy = value;
			Intermediary.Mesh_SetTangent(swigCPtr, index, ref valueCopy);
		}

		private void AddTangent(Vector3 value)
		{
			Vector3 valueCopy = value;
			Intermediary.Mesh_AddTangent(swigCPtr, ref valueCopy);
		}

		private void AddTangents(IntPtr tangents, int nTangents)
		{
			Intermediary.Mesh_AddTangents(swigCPtr, tangents, nTangents);
		}

		private void InsertTangent(int index, Vector3 value)
		{
			Vector3 valueCopy = value;
			Intermediary.Mesh_InsertTangent(swigCPtr, index, ref valueCopy);
		}

		private void RemoveTangentAt(int index)
		{
			Intermediary.Mesh_RemoveTangentAt(swigCPtr, index);
		}

		private void ClearTangents()
		{
			Intermediary.Mesh_ClearTangents(swigCPtr);
		}

		#endregion

		#region Binormal buffer

		[Expandable(false)]
		public Vector3Collection Binormals
		{
			get
			{
				if (binormals_ == null)
					binormals_ = new Vector3Collection(this, 2);
				return binormals_;
			}
		}

		private int GetBinormalCount()
		{
			int result = Intermediary.Mesh_GetBinormalCount(swigCPtr);
			return result;
		}

		private void SetBinormalCount(int count)
		{
			Intermediary.Mesh_SetBinormalCount(swigCPtr, count);
		}

		private Vector3 GetBinormal(int index)
		{
			Vector3 result = Intermediary.Mesh_GetBinormal(swigCPtr, index);
			return result;
		}

		private void SetBinormal(int index, Vector3 value)
		{
			Vector3 valueCopy = value;
			Intermediary.Mesh_SetBinormal(swigCPtr, index, ref valueCopy);
		}

		private void AddBinormal(Vector3 value)
		{
			Vector3 valueCopy = value;
			Intermediary.Mesh_AddBinormal(swigCPtr, ref valueCopy);
		}

		private void AddBinormals(IntPtr binormals, int nBinormals)
		{
			Intermediary.Mesh_AddBinormals(swigCPtr, binormals, nBinormals);
		}

		private void InsertBinormal(int index, Vector3 value)
		{
			Vector3 valueCopy = value;
			Intermediary.Mesh_InsertBinormal(swigCPtr, index, ref valueCopy);
		}

		private void RemoveBinormalAt(int index)
		{
			Intermediary.Mesh_RemoveBinormalAt(swigCPtr, index);
		}

		private void ClearBinormals()
		{
			Intermediary.Mesh_ClearBinormals(swigCPtr);
		}

		#endregion

		#region Normal buffer

		[Expandable(false)]
		public Vector3Collection Normals
		{
			get
			{
				if (normals_ == null)
					normals_ = new Vector3Collection(this, 3);
				return normals_;
			}
		}

		private int GetNormalCount()
		{
			int result = Intermediary.Mesh_GetNormalCount(swigCPtr);
			return result;
		}

		private void SetNormalCount(int count)
		{
			Intermediary.Mesh_SetNormalCount(swigCPtr, count);
		}

		private Vector3 GetNormal(int index)
		{
			Vector3 result = Intermediary.Mesh_GetNormal(swigCPtr, index);
			return result;
		}

		private void SetNormal(int index, Vector3 value)
		{
			Vector3 valueCopy = value;
			Intermediary.Mesh_SetNormal(swigCPtr, index, ref valueCopy);
		}

		private void AddNormal(Vector3 value)
		{
			Vector3 valueCopy = value;
			Intermediary.Mesh_AddNormal(swigCPtr, ref valueCopy);
		}

		private void AddNormals(IntPtr normals, int nNormals)
		{
			Intermediary.Mesh_AddNormals(swigCPtr, normals, nNormals);
		}

		private void InsertNormal(int index, Vector3 value)
		{
			Vector3 valueCopy = value;
			Intermediary.Mesh_InsertNormal(swigCPtr, index, ref valueCopy);
		}

		private void RemoveNormalAt(int index)
		{
			Intermediary.Mesh_RemoveNormalAt(swigCPtr, index);
		}

		private void ClearNormals()
		{
			Intermediary.Mesh_ClearNormals(swigCPtr);
		}

		#endregion

		#region Weight buffer

		private int GetWeightCount()
		{
			int result = Intermediary.Mesh_GetWeightCount(swigCPtr);
			return result;
		}

		private void SetWeightCount(int count)
		{
			Intermediary.Mesh_SetWeightCount(swigCPtr, count);
		}

		/// <summary>
		/// Weights and matrix indices have no collection wrapper in this class. The native
		/// per-vertex weight count is read fresh on each access.
		/// </summary>
		public int NumberOfWeightsPerVertex
		{
			get { return GetNumberOfWeightsPerVertex(); }
		}

		private int GetNumberOfWeightsPerVertex()
		{
			int result = Intermediary.Mesh_GetNumberOfWeightsPerVertex(swigCPtr);
			return result;
		}

		private float GetWeight(int index)
		{
			float result = Intermediary.Mesh_GetWeight(swigCPtr, index);
			return result;
		}

		private void SetWeight(int index, float value)
		{
			Intermediary.Mesh_SetWeight(swigCPtr, index, value);
		}

		private void AddWeight(float value)
		{
			Intermediary.Mesh_AddWeight(swigCPtr, value);
		}

		private void AddWeights(IntPtr weights, int nWeights)
		{
			Intermediary.Mesh_AddWeights(swigCPtr, weights, nWeights);
		}

		private void InsertWeight(int index, float value)
		{
			Intermediary.Mesh_InsertWeight(swigCPtr, index, value);
		}

		private void RemoveWeightAt(int index)
		{
			Intermediary.Mesh_RemoveWeightAt(swigCPtr, index);
		}

		private void ClearWeights()
		{
			Intermediary.Mesh_ClearWeights(swigCPtr);
		}

		#endregion

		#region Matrix index buffer

		private int GetMatrixIndexCount()
		{
			int result = Intermediary.Mesh_GetMatrixIndexCount(swigCPtr);
			return result;
		}

		private void SetMatrixIndexCount(int count)
		{
			Intermediary.Mesh_SetMatrixIndexCount(swigCPtr, count);
		}

		private int GetMatrixIndex(int index)
		{
			int result = Intermediary.Mesh_GetMatrixIndex(swigCPtr, index);
			return result;
		}

		private void SetMatrixIndex(int index, int value)
		{
			Intermediary.Mesh_SetMatrixIndex(swigCPtr, index, value);
		}

		private void AddMatrixIndex(int value)
		{
			Intermediary.Mesh_AddMatrixIndex(swigCPtr, value);
		}

		private void AddMatrixIndices(IntPtr matrixIndices, int nMatrixIndices)
		{
			Intermediary.Mesh_AddMatrixIndices(swigCPtr, matrixIndices, nMatrixIndices);
		}

		private void InsertMatrixIndex(int index, int value)
		{
			Intermediary.Mesh_InsertMatrixIndex(swigCPtr, index, value);
		}

		private void RemoveMatrixIndexAt(int index)
		{
			Intermediary.Mesh_RemoveMatrixIndexAt(swigCPtr, index);
		}

		private void ClearMatrixIndices()
		{
			Intermediary.Mesh_ClearMatrixIndices(swigCPtr);
		}

		#endregion

		#region Color buffer

		/// <summary>
		/// Colors and Indices share Int32Collection; the true flag makes this instance route to the
		/// color accessors, each color being one int.
		/// </summary>
		[Expandable(false)]
		public Int32Collection Colors
		{
			get
			{
				if (colors_ == null)
					colors_ = new Int32Collection(this, true);
				return colors_;
			}
		}

		private int GetColorCount()
		{
			int result = Intermediary.Mesh_GetColorCount(swigCPtr);
			return result;
		}

		private void SetColorCount(int count)
		{
			Intermediary.Mesh_SetColorCount(swigCPtr, count);
		}

		private int GetColor(int index)
		{
			int result = Intermediary.Mesh_GetColor(swigCPtr, index);
			return result;
		}

		private void SetColor(int index, int value)
		{
			Intermediary.Mesh_SetColor(swigCPtr, index, value);
		}

		private void AddColor(int value)
		{
			Intermediary.Mesh_AddColor(swigCPtr, value);
		}

		private void AddColors(IntPtr colors, int nColors)
		{
			Intermediary.Mesh_AddColors(swigCPtr, colors, nColors);
		}

		private void InsertColor(int index, int value)
		{
			Intermediary.Mesh_InsertColor(swigCPtr, index, value);
		}

		private void RemoveColorAt(int index)
		{
			Intermediary.Mesh_RemoveColorAt(swigCPtr, index);
		}

		private void ClearColors()
		{
			Intermediary.Mesh_ClearColors(swigCPtr);
		}

		#endregion

		#region Map coordinate buffer

		/// <summary>
		/// On first access, builds eight SingleCollection wrappers for sets 0 through 7. The cached
		/// array itself is returned, so assigning one of its elements changes what every later
		/// caller sees.
		/// </summary>
		[Expandable(false)]
		public SingleCollection[] MapCoords
		{
			get
			{
				if (mapCoords_ == null)
				{
					mapCoords_ = new SingleCollection[8];
					for (int i = 0; i < 8; ++i)
						mapCoords_[i] = new SingleCollection(this, i);
				}
				return mapCoords_;
			}
		}

		private int GetMapCoordCount(int set)
		{
			int result = Intermediary.Mesh_GetMapCoordCount(swigCPtr, set);
			return result;
		}

		private void SetMapCoordCount(int set, int count)
		{
			Intermediary.Mesh_SetMapCoordCount(swigCPtr, set, count);
		}

		private int GetNumberOfMapCoordDimensions(int set)
		{
			int result = Intermediary.Mesh_GetNumberOfMapCoordDimensions(swigCPtr, set);
			return result;
		}

		private float GetMapCoord(int set, int index)
		{
			float result = Intermediary.Mesh_GetMapCoord(swigCPtr, set, index);
			return result;
		}

		private void SetMapCoord(int set, int index, float value)
		{
			Intermediary.Mesh_SetMapCoord(swigCPtr, set, index, value);
		}

		private void AddMapCoord(int set, float value)
		{
			Intermediary.Mesh_AddMapCoord(swigCPtr, set, value);
		}

		private void AddMapCoords(int set, IntPtr mapCoords, int nMapCoords)
		{
			Intermediary.Mesh_AddMapCoords(swigCPtr, set, mapCoords, nMapCoords);
		}

		private void InsertMapCoord(int set, int index, float value)
		{
			Intermediary.Mesh_InsertMapCoord(swigCPtr, set, index, value);
		}

		private void RemoveMapCoordAt(int set, int index)
		{
			Intermediary.Mesh_RemoveMapCoordAt(swigCPtr, set, index);
		}

		/// <summary>
		/// Clears all map coordinate sets in one call. The per-set overload below is private and
		/// used by SingleCollection.Clear.
		/// </summary>
		public void ClearMapCoords()
		{
			Intermediary.Mesh_ClearMapCoords__SWIG_0(swigCPtr);
		}

		private void ClearMapCoords(int set)
		{
			Intermediary.Mesh_ClearMapCoords__SWIG_1(swigCPtr, set);
		}

		#endregion

		#region Vertex buffer

		/// <summary>
		/// Both values come straight from the native mesh on each read and are not cached.
		/// </summary>
		public int NumberOfVerticesPerPrimitive
		{
			get { return GetNumberOfVerticesPerPrimitive(); }
		}

		private int GetNumberOfVerticesPerPrimitive()
		{
			int result = Intermediary.Mesh_GetNumberOfVerticesPerPrimitive(swigCPtr);
			return result;
		}

		public int VertexCount
		{
			get { return GetVertexCount(); }
		}

		private int GetVertexCount()
		{
			int result = Intermediary.Mesh_GetVertexCount(swigCPtr);
			return result;
		}

		/// <summary>
		/// Forwards to the native side in one call; what else the native side clears is not decided
		/// here.
		/// </summary>
		public void ClearVertices()
		{
			Intermediary.Mesh_ClearVertices(swigCPtr);
		}

		#endregion

		#region Index buffer

		/// <summary>
		/// The false flag routes this Int32Collection to the index accessors instead of colors.
		/// </summary>
		[Expandable(false)]
		public Int32Collection Indices
		{
			get
			{
				if (indices_ == null)
					indices_ = new Int32Collection(this, false);
				return indices_;
			}
		}

		private int GetIndexCount()
		{
			int result = Intermediary.Mesh_GetIndexCount(swigCPtr);
			return result;
		}

		private void SetIndexCount(int count)
		{
			Intermediary.Mesh_SetIndexCount(swigCPtr, count);
		}

		/// <summary>
		/// GetIndex(primitive, vertex) addresses an index by primitive and corner. GetIndex(index)
		/// addresses the flat index buffer and is what Int32Collection uses.
		/// </summary>
		public int GetIndex(int primitive, int vertex)
		{
			int result = Intermediary.Mesh_GetIndex__SWIG_0(swigCPtr, primitive, vertex);
			return result;
		}

		public int GetIndex(int index)
		{
			int result = Intermediary.Mesh_GetIndex__SWIG_1(swigCPtr, index);
			return result;
		}

		private void SetIndex(int index, int value)
		{
			Intermediary.Mesh_SetIndex(swigCPtr, index, value);
		}

		private void AddIndex(int value)
		{
			Intermediary.Mesh_AddIndex(swigCPtr, value);
		}

		private void AddIndices(IntPtr indices, int nIndices)
		{
			Intermediary.Mesh_AddIndices(swigCPtr, indices, nIndices);
		}

		private void InsertIndex(int index, int value)
		{
			Intermediary.Mesh_InsertIndex(swigCPtr, index, value);
		}

		private void RemoveIndexAt(int index)
		{
			Intermediary.Mesh_RemoveIndexAt(swigCPtr, index);
		}

		/// <summary>
		/// Returns the native result as is; a false value gets no exception here.
		/// </summary>
		public bool MakeIndices()
		{
			bool result = Intermediary.Mesh_MakeIndices(swigCPtr);
			return result;
		}

		private void ClearIndices()
		{
			Intermediary.Mesh_ClearIndices(swigCPtr);
		}

		#endregion

		#region Geometry processing

		#region Geometry queries

		public int PrimitiveCount
		{
			get { return GetPrimitiveCount(); }
		}

		private int GetPrimitiveCount()
		{
			int result = Intermediary.Mesh_GetPrimitiveCount__SWIG_0(swigCPtr);
			return result;
		}

		private int GetPrimitiveCount(int nVertices)
		{
			int result = Intermediary.Mesh_GetPrimitiveCount__SWIG_1(swigCPtr, nVertices);
			return result;
		}

		private int GetTriangleCount()
		{
			int result = Intermediary.Mesh_GetTriangleCount(swigCPtr);
			return result;
		}

		private Triangle GetTriangle(int index)
		{
			Triangle result = Intermediary.Mesh_GetTriangle(swigCPtr, index);
			return result;
		}

		/// <summary>
		/// Reads the triangle count once and then makes one native call per triangle. For example,
		/// a count of 12 means 13 calls in total. A count of zero returns an empty array.
		/// </summary>
		public Triangle[] GetTriangles()
		{
			int count = GetTriangleCount();
			Triangle[] triangles = new Triangle[count];
			for (int i = 0; i < count; ++i)
				triangles[i] = GetTriangle(i);
			return triangles;
		}

		/// <summary>
		/// Each geometry query is a single native call that returns a value struct. Nothing is
		/// cached, so the result is recomputed on every call.
		/// </summary>
		public Vector3 ComputeCentroid()
		{
			Vector3 result = Intermediary.Mesh_ComputeCentroid(swigCPtr);
			return result;
		}

		public AxisAlignedBox ComputeAxisAlignedBoundingBox()
		{
			AxisAlignedBox result = Intermediary.Mesh_ComputeAxisAlignedBoundingBox(swigCPtr);
			return result;
		}

		public Sphere ComputeBoundingSphere()
		{
			Sphere result = Intermediary.Mesh_ComputeBoundingSphere(swigCPtr);
			return result;
		}

		public Plane ComputeBestFitPlane()
		{
			Plane result = Intermediary.Mesh_ComputeBestFitPlane(swigCPtr);
			return result;
		}

		#endregion

		#region Processing

		/// <summary>
		/// The Matrix3 and AffineTransform overloads pass the matrix by ref to separate native
		/// entry points and report nothing back.
		/// </summary>
		public void Transform(Matrix3 matrix)
		{
			Intermediary.Mesh_Transform__SWIG_0(swigCPtr, ref matrix);
		}

		public void Transform(AffineTransform matrix)
		{
			Intermediary.Mesh_Transform__SWIG_1(swigCPtr, ref matrix);
		}

		/// <summary>
		/// After the native call, if Intermediary recorded a pending exception, Retrieve produces
		/// it and it is thrown, and the bool result is discarded. Every processing method from here
		/// through NormalizeWeights follows this check. The methods earlier in the class, such as
		/// Transform and the Compute queries, return whatever the native call produced.
		/// </summary>
		public bool WeldVertices()
		{
			bool result = Intermediary.Mesh_WeldVertices__SWIG_0(swigCPtr);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
			return result;
		}

		public bool WeldVertices(float tolerance)
		{
			bool result = Intermediary.Mesh_WeldVertices__SWIG_1(swigCPtr, tolerance);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
			return result;
		}

		/// <summary>
		/// Stripify(bool) and Stripify() reach different native entry points and both report
		/// success as a bool.
		/// </summary>
		public bool Stripify(bool force)
		{
			bool result = Intermediary.Mesh_Stripify__SWIG_0(swigCPtr, force);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
			return result;
		}

		public bool Stripify()
		{
			bool result = Intermediary.Mesh_Stripify__SWIG_1(swigCPtr);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
			return result;
		}

		public void Unstripify()
		{
			Intermediary.Mesh_Unstripify(swigCPtr);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}

		public void Optimize()
		{
			Intermediary.Mesh_Optimize(swigCPtr);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}

		public void CalculateNormals()
		{
			Intermediary.Mesh_CalculateNormals__SWIG_0(swigCPtr);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}

		public void CalculateNormals(float creaseAngle)
		{
			Intermediary.Mesh_CalculateNormals__SWIG_1(swigCPtr, creaseAngle);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// coordSet selects the map coordinate set to work from. Each longer overload adds flags
		/// for which vectors to compute and, last, a crease angle, and each reaches its own native
		/// entry point.
		/// </summary>
		public void CalculateTangentSpace(int coordSet)
		{
			Intermediary.Mesh_CalculateTangentSpace__SWIG_0(swigCPtr, coordSet);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}

		public void CalculateTangentSpace(int coordSet, bool calculateTangents, bool calculateBinormals)
		{
			Intermediary.Mesh_CalculateTangentSpace__SWIG_1(swigCPtr, coordSet, calculateTangents, calculateBinormals);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}

		public void CalculateTangentSpace(int coordSet, bool calculateTangents, bool calculateBinormals, bool calculateNormals)
		{
			Intermediary.Mesh_CalculateTangentSpace__SWIG_2(swigCPtr, coordSet, calculateTangents, calculateBinormals, calculateNormals);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}

		public void CalculateTangentSpace(int coordSet, bool calculateTangents, bool calculateBinormals, bool calculateNormals, float creaseAngle)
		{
			Intermediary.Mesh_CalculateTangentSpace__SWIG_3(swigCPtr, coordSet, calculateTangents, calculateBinormals, calculateNormals, creaseAngle);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}

		public void NormalizeWeights()
		{
			Intermediary.Mesh_NormalizeWeights(swigCPtr);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}

		#endregion

		#region Queries

		/// <summary>
		/// The ray or segment copy goes by ref, and the float result and any out values are filled
		/// natively. Only the overloads that also return the three triangle indices check for a
		/// pending native exception afterwards.
		/// </summary>
		public float FindIntersection(Ray ray, bool closestHit)
		{
			float result = Intermediary.Mesh_FindIntersection__SWIG_0(swigCPtr, ref ray, closestHit);
			return result;
		}

		public float FindIntersection(Ray ray, bool closestHit, out Vector3 normal)
		{
			float result = Intermediary.Mesh_FindIntersection__SWIG_1(swigCPtr, ref ray, closestHit, out normal);
			return result;
		}

		/// <summary>
		/// index0, index1 and index2 receive three indices from the native call, in addition to the
		/// float result.
		/// </summary>
		public float FindIntersection(Ray ray, bool closestHit, out int index0, out int index1, out int index2)
		{
			float result = Intermediary.Mesh_FindIntersection__SWIG_2(swigCPtr, ref ray, closestHit, out index0, out index1, out index2);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
			return result;
		}

		public float FindIntersection(Ray ray, bool closestHit, out Vector3 normal, out int index0, out int index1, out int index2)
		{
			float result = Intermediary.Mesh_FindIntersection__SWIG_3(swigCPtr, ref ray, closestHit, out normal, out index0, out index1, out index2);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
			return result;
		}

		public float FindIntersection(Segment segment, bool closestHit)
		{
			float result = Intermediary.Mesh_FindIntersection__SWIG_4(swigCPtr, ref segment, closestHit);
			return result;
		}

		public float FindIntersection(Segment segment, bool closestHit, out Vector3 normal)
		{
			float result = Intermediary.Mesh_FindIntersection__SWIG_5(swigCPtr, ref segment, closestHit, out normal);
			return result;
		}

		public float FindIntersection(Segment segment, bool closestHit, out int index0, out int index1, out int index2)
		{
			float result = Intermediary.Mesh_FindIntersection__SWIG_6(swigCPtr, ref segment, closestHit, out index0, out index1, out index2);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
			return result;
		}

		public float FindIntersection(Segment segment, bool closestHit, out Vector3 normal, out int index0, out int index1, out int index2)
		{
			float result = Intermediary.Mesh_FindIntersection__SWIG_7(swigCPtr, ref segment, closestHit, out normal, out index0, out index1, out index2);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
			return result;
		}

		#endregion

		#endregion

		#region Private implementation

		/// <summary>
		/// A non-owning wrapper suppresses finalization immediately because it never deletes
		/// anything. An owning one keeps it, so its finalizer can call Dispose(false). Building the
		/// HandleRef around this keeps the wrapper reachable until a platform call that uses the
		/// handle has finished.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal Mesh(IntPtr cPtr, bool cMemoryOwn)
		{
			swigCMemOwn = cMemoryOwn;
			swigCPtr = new HandleRef(this, cPtr);
			if (!swigCMemOwn)
				GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Null becomes a zero handle; ownership of a non-null mesh is not changed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtr(Mesh obj)
		{
			return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// Does nothing if the wrapper already owns the memory. Otherwise the pointer is first
		/// removed from the cache, because the cache holds only borrowed wrappers and an owning one
		/// must not be handed to other callers. Finalization is then registered again, undoing the
		/// suppression from the constructor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void OwnCMemory()
		{
			if (!swigCMemOwn)
			{
				InvalidateProxy(swigCPtr.Handle);
				swigCMemOwn = true;
				GC.ReRegisterForFinalize(this);
			}
		}

		/// <summary>
		/// After this call the wrapper no longer deletes the native mesh on Dispose or
		/// finalization, but it stays usable. It is not added to the borrowed-wrapper cache.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void DisownCMemory()
		{
			if (swigCMemOwn)
			{
				swigCMemOwn = false;
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// Called only from Dispose(bool), and only while swigCMemOwn is true.
		/// </summary>
		internal virtual void Delete()
		{
			Intermediary.delete_Mesh(swigCPtr);
		}

		/// <summary>
		/// Returns the handle for use where this wrapper should stop deleting the native mesh. An
		/// already non-owning wrapper is returned unchanged, and null yields a zero handle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtrAndDisownCMemory(Mesh obj)
		{
			if (obj == null)
				return new HandleRef(null, IntPtr.Zero);
			if (!obj.swigCMemOwn)
				return obj.swigCPtr;
			obj.DisownCMemory();
			return obj.swigCPtr;
		}

		/// <summary>
		/// Pairs the wrapper with its native pointer; a zero pointer means disposed.
		/// </summary>
		private HandleRef swigCPtr;

		/// <summary>
		/// When true, this wrapper deletes the native mesh on Dispose or finalization. It starts
		/// from the constructor argument and changes only through Dispose, OwnCMemory and
		/// DisownCMemory.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool swigCMemOwn;

		/// <summary>Position, tangent, binormal or normal buffer collection wrapper.</summary>
		[Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public sealed class Vector3Collection : IEnumerable<Vector3>, ICollection
		{
			/// <summary>
			/// type_ selects positions (0), tangents (1), binormals (2) or normals (3). Any other
			/// value makes counts read as 0 and values as Vector3.Zero, and writes do nothing,
			/// through the switch defaults.
			/// </summary>
			internal Vector3Collection(Mesh owner, int type)
			{
				owner_ = owner;
				type_ = type;
			}

			/// <summary>
			/// The count is read once at the start. Items added during enumeration are not visited,
			/// and shrinking the buffer is not noticed before the next GetValue.
			/// </summary>
			IEnumerator<Vector3> IEnumerable<Vector3>.GetEnumerator()
			{
				int index = 0;
				for (int count = GetCount(); index < count; ++index)
					yield return GetValue(index);
			}

			/// <summary>
			/// The non-generic enumerator casts this to the generic interface and returns that
			/// enumerator.
			/// </summary>
			IEnumerator IEnumerable.GetEnumerator()
			{
				System.Collections.Generic.IEnumerable<Vector3> _this = this;
				return _this.GetEnumerator();
			}

			public bool IsEmpty
			{
				get { return GetCount() == 0; }
			}

			/// <summary>
			/// Setting Count resizes the native buffer directly, with no check on the value.
			/// </summary>
			public int Count
			{
				get { return GetCount(); }
				set { SetCount(value); }
			}

			/// <summary>
			/// There is no locking: IsSynchronized reports false and SyncRoot is the collection
			/// itself.
			/// </summary>
			bool ICollection.IsSynchronized
			{
				get { return false; }
			}

			object ICollection.SyncRoot
			{
				get { return this; }
			}

			#region IList<Vector3> implementation

			public bool IsReadOnly
			{
				get { return false; }
			}

			public void Add(Vector3 item)
			{
				switch (type_)
				{
				case 0: owner_.AddPosition(item); break;
				case 1: owner_.AddTangent(item); break;
				case 2: owner_.AddBinormal(item); break;
				case 3: owner_.AddNormal(item); break;
				}
			}

			/// <summary>
			/// A null or empty array is ignored. Otherwise fixed pins the array so the garbage
			/// collector cannot move it while the native call reads all of it in a single call,
			/// instead of one call per element.
			/// </summary>
			public void AddRange(Vector3[] array)
			{
				if (array != null && array.Length > 0)
				{
					unsafe
					{
						fixed (Vector3* array_ = array)
						{
							switch (type_)
							{
							case 0: owner_.AddPositions((IntPtr)array_, array.Length); break;
							case 1: owner_.AddTangents((IntPtr)array_, array.Length); break;
							case 2: owner_.AddBinormals((IntPtr)array_, array.Length); break;
							case 3: owner_.AddNormals((IntPtr)array_, array.Length); break;
							}
						}
					}
				}
			}

			/// <summary>
			/// Adds one element per native call. A null collection throws NullReferenceException
			/// from foreach.
			/// </summary>
			public void AddRange(IEnumerable<Vector3> collection)
			{
				foreach (Vector3 item in collection)
					Add(item);
			}

			/// <summary>
			/// Index may equal the count, which inserts at the end. With 5 items, 0 through 5 are
			/// accepted and 6 throws.
			/// </summary>
			public void Insert(int index, Vector3 item)
			{
				if (index < 0 || index > GetCount())
					throw new ArgumentOutOfRangeException("index");
				switch (type_)
				{
				case 0: owner_.InsertPosition(index, item); break;
				case 1: owner_.InsertTangent(index, item); break;
				case 2: owner_.InsertBinormal(index, item); break;
				case 3: owner_.InsertNormal(index, item); break;
				}
			}

			/// <summary>
			/// Unlike Insert, index must name an existing item. With 5 items, 0 through 4 are
			/// accepted and 5 throws.
			/// </summary>
			public void RemoveAt(int index)
			{
				if (index < 0 || index >= GetCount())
					throw new ArgumentOutOfRangeException("index");
				switch (type_)
				{
				case 0: owner_.RemovePositionAt(index); break;
				case 1: owner_.RemoveTangentAt(index); break;
				case 2: owner_.RemoveBinormalAt(index); break;
				case 3: owner_.RemoveNormalAt(index); break;
				}
			}

			/// <summary>
			/// Throws unless the whole buffer fits after arrayIndex. For example, with an array of
			/// length 10 and 4 items, arrayIndex 6 succeeds and 7 throws. A null array throws
			/// NullReferenceException at array.Rank.
			/// </summary>
			public void CopyTo(Vector3[] array, int arrayIndex)
			{
				int count = GetCount();
				if (array.Rank > 1 || arrayIndex < 0 || arrayIndex + count > array.Length)
					throw new ArgumentOutOfRangeException("arrayIndex");
				for (int index = 0; index < count; ++index)
					array[arrayIndex + index] = GetValue(index);
			}

			/// <summary>
			/// The Rank test matters here because Array may be multidimensional. Each element is
			/// boxed through SetValue, so an array of the wrong element type makes SetValue throw.
			/// </summary>
			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				int count = GetCount();
				if (array.Rank > 1 || arrayIndex < 0 || arrayIndex + count > array.Length)
					throw new ArgumentOutOfRangeException("arrayIndex");
				for (int index = 0; index < count; ++index)
					array.SetValue(GetValue(index), arrayIndex + index);
			}

			/// <summary>
			/// Both accessors check the index against the live native count first, which costs one
			/// extra native call on each access.
			/// </summary>
			public Vector3 this[int index]
			{
				get
				{
					if (index < 0 || index >= GetCount())
						throw new ArgumentOutOfRangeException("index");
					return GetValue(index);
				}
				set
				{
					if (index < 0 || index >= GetCount())
						throw new ArgumentOutOfRangeException("index");
					SetValue(index, value);
				}
			}

			public void Clear()
			{
				switch (type_)
				{
				case 0: owner_.ClearPositions(); break;
				case 1: owner_.ClearTangents(); break;
				case 2: owner_.ClearBinormals(); break;
				case 3: owner_.ClearNormals(); break;
				}
			}

			private int GetCount()
			{
				switch (type_)
				{
				case 0: return owner_.GetPositionCount();
				case 1: return owner_.GetTangentCount();
				case 2: return owner_.GetBinormalCount();
				case 3: return owner_.GetNormalCount();
				default: return 0;
				}
			}

			private void SetCount(int value)
			{
				switch (type_)
				{
				case 0: owner_.SetPositionCount(value); break;
				case 1: owner_.SetTangentCount(value); break;
				case 2: owner_.SetBinormalCount(value); break;
				case 3: owner_.SetNormalCount(value); break;
				}
			}

			private Vector3 GetValue(int index)
			{
				switch (type_)
				{
				case 0: return owner_.GetPosition(index);
				case 1: return owner_.GetTangent(index);
				case 2: return owner_.GetBinormal(index);
				case 3: return owner_.GetNormal(index);
				default: return Vector3.Zero;
				}
			}

			private void SetValue(int index, Vector3 value)
			{
				switch (type_)
				{
				case 0: owner_.SetPosition(index, value); break;
				case 1: owner_.SetTangent(index, value); break;
				case 2: owner_.SetBinormal(index, value); break;
				case 3: owner_.SetNormal(index, value); break;
				}
			}

			/// <summary>
			/// Builds a snapshot with one native call per element. Later changes to the mesh do not
			/// affect the returned array.
			/// </summary>
			public Vector3[] ToArray()
			{
				int count = GetCount();
				Vector3[] array = new Vector3[count];
				for (int index = 0; index < count; ++index)
					array[index] = GetValue(index);
				return array;
			}

			#endregion

			private Mesh owner_;
			private int type_;
		}

		/// <summary>Map coordinate buffer collection wrapper.</summary>
		public sealed class SingleCollection : IEnumerable<float>, ICollection
		{
			/// <summary>
			/// set_ is the map coordinate set number, and each operation passes it to the owner's
			/// map coordinate accessors. The bounds checks here use that set's own count, not the
			/// count of any other buffer.
			/// </summary>
			internal SingleCollection(Mesh owner, int set)
			{
				owner_ = owner;
				set_ = set;
			}

			/// <summary>
			/// As with the vector collections, the count is read once at the start, so items added
			/// during enumeration are not visited.
			/// </summary>
			IEnumerator<float> IEnumerable<float>.GetEnumerator()
			{
				int index = 0;
				for (int count = owner_.GetMapCoordCount(set_); index < count; ++index)
					yield return owner_.GetMapCoord(set_, index);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				System.Collections.Generic.IEnumerable<float> _this = this;
				return _this.GetEnumerator();
			}

			public bool IsEmpty
			{
				get { return owner_.GetMapCoordCount(set_) == 0; }
			}

			public int Count
			{
				get { return owner_.GetMapCoordCount(set_); }
				set { owner_.SetMapCoordCount(set_, value); }
			}

			bool ICollection.IsSynchronized
			{
				get { return false; }
			}

			object ICollection.SyncRoot
			{
				get { return this; }
			}

			#region IList<float> implementation

			public bool IsReadOnly
			{
				get { return false; }
			}

			public void Add(float item)
			{
				owner_.AddMapCoord(set_, item);
			}

			/// <summary>
			/// Pins the float array for a single bulk native call; a null or empty array is
			/// ignored.
			/// </summary>
			public void AddRange(float[] array)
			{
				if (array != null && array.Length > 0)
				{
					unsafe
					{
						fixed (float* array_ = array)
						{
							owner_.AddMapCoords(set_, (IntPtr)array_, array.Length);
						}
					}
				}
			}

			public void AddRange(IEnumerable<float> collection)
			{
				foreach (float item in collection)
					owner_.AddMapCoord(set_, item);
			}

			/// <summary>
			/// Same bounds as the vector collections: index may equal the count of this set, which
			/// inserts at the end.
			/// </summary>
			public void Insert(int index, float item)
			{
				if (index < 0 || index > owner_.GetMapCoordCount(set_))
					throw new ArgumentOutOfRangeException("index");
				owner_.InsertMapCoord(set_, index, item);
			}

			public void RemoveAt(int index)
			{
				if (index < 0 || index >= owner_.GetMapCoordCount(set_))
					throw new ArgumentOutOfRangeException("index");
				owner_.RemoveMapCoordAt(set_, index);
			}

			public void CopyTo(float[] array, int arrayIndex)
			{
				int count = owner_.GetMapCoordCount(set_);
				if (array.Rank > 1 || arrayIndex < 0 || arrayIndex + count > array.Length)
					throw new ArgumentOutOfRangeException("arrayIndex");
				for (int index = 0; index < count; ++index)
					array[arrayIndex + index] = owner_.GetMapCoord(set_, index);
			}

			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				int count = owner_.GetMapCoordCount(set_);
				if (array.Rank > 1 || arrayIndex < 0 || arrayIndex + count > array.Length)
					throw new ArgumentOutOfRangeException("arrayIndex");
				for (int index = 0; index < count; ++index)
					array.SetValue(owner_.GetMapCoord(set_, index), arrayIndex + index);
			}

			public float this[int index]
			{
				get
				{
					if (index < 0 || index >= owner_.GetMapCoordCount(set_))
						throw new ArgumentOutOfRangeException("index");
					return owner_.GetMapCoord(set_, index);
				}
				set
				{
					if (index < 0 || index >= owner_.GetMapCoordCount(set_))
						throw new ArgumentOutOfRangeException("index");
					owner_.SetMapCoord(set_, index, value);
				}
			}

			/// <summary>
			/// Clears only this set, through the private per-set ClearMapCoords overload.
			/// </summary>
			public void Clear()
			{
				owner_.ClearMapCoords(set_);
			}

			#endregion

			/// <summary>
			/// Read from the native side for this set on every access.
			/// </summary>
			public int NumberOfDimensions
			{
				get { return owner_.GetNumberOfMapCoordDimensions(set_); }
			}

			public float[] ToArray()
			{
				int count = owner_.GetMapCoordCount(set_);
				float[] array = new float[count];
				for (int index = 0; index < count; ++index)
					array[index] = owner_.GetMapCoord(set_, index);
				return array;
			}

			private Mesh owner_;
			private int set_;
		}

		/// <summary>Index or color buffer collection wrapper.</summary>
		public sealed class Int32Collection : IEnumerable<int>, ICollection
		{
			/// <summary>
			/// color_ true routes every operation to the color buffer and false to the index
			/// buffer. The choice is fixed at construction by Mesh.Colors and Mesh.Indices.
			/// </summary>
			internal Int32Collection(Mesh owner, bool color)
			{
				owner_ = owner;
				color_ = color;
			}

			IEnumerator<int> IEnumerable<int>.GetEnumerator()
			{
				int index = 0;
				for (int count = GetCount(); index < count; ++index)
					yield return GetValue(index);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				System.Collections.Generic.IEnumerable<int> _this = this;
				return _this.GetEnumerator();
			}

			public bool IsEmpty
			{
				get { return GetCount() == 0; }
			}

			public int Count
			{
				get { return GetCount(); }
				set { SetCount(value); }
			}

			bool ICollection.IsSynchronized
			{
				get { return false; }
			}

			object ICollection.SyncRoot
			{
				get { return this; }
			}

			// IList<int> implementation

			public bool IsReadOnly
			{
				get { return false; }
			}

			/// <summary>
			/// Appends a single value to the buffer color_ selects. AddRange(int[]) pins the array
			/// and makes one bulk call, while AddRange(IEnumerable) loops over Add.
			/// </summary>
			public void Add(int item)
			{
				if (color_)
					owner_.AddColor(item);
				else
					owner_.AddIndex(item);
			}

			public void AddRange(int[] array)
			{
				if (array != null && array.Length > 0)
				{
					unsafe
					{
						fixed (int* array_ = array)
						{
							if (color_)
								owner_.AddColors((IntPtr)array_, array.Length);
							else
								owner_.AddIndices((IntPtr)array_, array.Length);
						}
					}
				}
			}

			public void AddRange(IEnumerable<int> collection)
			{
				foreach (int item in collection)
					Add(item);
			}

			public void Insert(int index, int item)
			{
				if (index < 0 || index > GetCount())
					throw new ArgumentOutOfRangeException("index");
				if (color_)
					owner_.InsertColor(index, item);
				else
					owner_.InsertIndex(index, item);
			}

			public void RemoveAt(int index)
			{
				if (index < 0 || index >= GetCount())
					throw new ArgumentOutOfRangeException("index");
				if (color_)
					owner_.RemoveColorAt(index);
				else
					owner_.RemoveIndexAt(index);
			}

			public void CopyTo(int[] array, int arrayIndex)
			{
				int count = GetCount();
				if (array.Rank > 1 || arrayIndex < 0 || arrayIndex + count > array.Length)
					throw new ArgumentOutOfRangeException("arrayIndex");
				for (int index = 0; index < count; ++index)
					array[arrayIndex + index] = GetValue(index);
			}

			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				int count = GetCount();
				if (array.Rank > 1 || arrayIndex < 0 || arrayIndex + count > array.Length)
					throw new ArgumentOutOfRangeException("arrayIndex");
				for (int index = 0; index < count; ++index)
					array.SetValue(GetValue(index), arrayIndex + index);
			}

			public int this[int index]
			{
				get
				{
					if (index < 0 || index >= GetCount())
						throw new ArgumentOutOfRangeException("index");
					return GetValue(index);
				}
				set
				{
					if (index < 0 || index >= GetCount())
						throw new ArgumentOutOfRangeException("index");
					SetValue(index, value);
				}
			}

			public void Clear()
			{
				if (color_)
					owner_.ClearColors();
				else
					owner_.ClearIndices();
			}

			/// <summary>
			/// All bounds checks in this class use this count, so the color and index buffers are
			/// checked against their own lengths.
			/// </summary>
			private int GetCount()
			{
				return color_ ? owner_.GetColorCount() : owner_.GetIndexCount();
			}

			private void SetCount(int value)
			{
				if (color_)
					owner_.SetColorCount(value);
				else
					owner_.SetIndexCount(value);
			}

			/// <summary>
			/// Indices are read through the public flat GetIndex(int), not the primitive-and-corner
			/// overload.
			/// </summary>
			private int GetValue(int index)
			{
				return color_ ? owner_.GetColor(index) : owner_.GetIndex(index);
			}

			private void SetValue(int index, int value)
			{
				if (color_)
					owner_.SetColor(index, value);
				else
					owner_.SetIndex(index, value);
			}

			public int[] ToArray()
			{
				int count = GetCount();
				int[] array = new int[count];
				for (int index = 0; index < count; ++index)
					array[index] = GetValue(index);
				return array;
			}

			private Mesh owner_;
			private bool color_;
		}

		/// <summary>
		/// These stay null until the matching property is first read; after that the same wrapper
		/// instance is returned each time.
		/// </summary>
		private Vector3Collection positions_;
		private Vector3Collection tangents_;
		private Vector3Collection binormals_;
		private Vector3Collection normals_;
		private Int32Collection colors_;
		private SingleCollection[] mapCoords_;
		private Int32Collection indices_;

		#endregion
	}
}
