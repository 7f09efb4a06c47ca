/*
 * Wraps a native geometry object in a managed class and decides, through a handle and an ownership
 * flag, when the native object is deleted. Wrappers that own their native object delete it on
 * Dispose or finalization. Non-owning wrappers are cached by native pointer, so repeated lookups
 * return the same instance. Factory methods, Load and Clone read the native type id to choose
 * between a Geometry and a LayeredGeometry wrapper. The nested MeshCollection and Int32Collection
 * hold no data of their own: every read and write goes back through the owning Geometry to the
 * native object.
 */
namespace Engine.Graphics {
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections.Generic;

public class Geometry : IDisposable {
  /// <summary>
  /// Cache of non-owning wrappers keyed by native pointer. It is created on first use in GetProxy,
  /// and owning wrappers are never stored in it.
  /// </summary>
  private static Dictionary<IntPtr, Geometry> proxies = null;
  /// <summary>
  /// Pointer to the native object. HandleRef keeps this wrapper reachable while a native call runs.
  /// The pointer is reset to zero by Dispose(bool), which is what IsDisposed reports.
  /// </summary>
  private HandleRef swigCPtr;
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal bool swigCMemOwn;
  /// <summary>
  /// The three mesh views are built lazily and then reused. MutableMeshesInv_ is the mutable view
  /// that also passes the bounding-box invalidation flag.
  /// </summary>
  private Geometry.MeshCollection meshes_;
  private Geometry.MeshCollection mutableMeshes_;
  private Geometry.MeshCollection mutableMeshesInv_;
  /// <summary>
  /// The four integer views differ only by the type code given at construction: 0 offsets, 1
  /// limits, 2 material indices, 3 joint indices.
  /// </summary>
  private Geometry.Int32Collection indexOffsets_;
  private Geometry.Int32Collection indexLimits_;
  private Geometry.Int32Collection materialIndices_;
  private Geometry.Int32Collection jointIndices_;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal Geometry(IntPtr cPtr, bool cMemoryOwn) {
    // A non-owning wrapper has nothing to delete, so its finalizer is suppressed here. OwnCMemory
    // re-registers it if ownership is taken later.
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
    if (!swigCMemOwn)
      GC.SuppressFinalize(this);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(Geometry obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of
    // throwing here.
    return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void OwnCMemory() {
    // Taking ownership removes the pointer from the cache, which holds only non-owning wrappers.
    // Without this, a later GetProxy(ptr, false) could return this owning wrapper, and disposing
    // it would delete the native object. The finalizer is re-registered because it was suppressed
    // while the wrapper did not own the object.
    if (!swigCMemOwn) {
      InvalidateProxy(swigCPtr.Handle);
      swigCMemOwn = true;
      GC.ReRegisterForFinalize(this);
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void DisownCMemory() {
    // Giving up ownership also stops the finalizer. From then on the native object is not deleted
    // from this side.
    if (swigCMemOwn) {
      swigCMemOwn = false;
      GC.SuppressFinalize(this);
    }
  }

  public void Dispose() {
    // Ownership and handle are read first because Dispose(true) clears both. An owning wrapper has
    // already deleted the native object, so its finalizer is cancelled. A non-owning wrapper is
    // dropped from the cache so GetProxy cannot hand out this zeroed wrapper again.
    bool owned = swigCMemOwn;
    IntPtr ptr = swigCPtr.Handle;
    Dispose(true);
    if (owned)
      GC.SuppressFinalize(this);
    else
      InvalidateProxy(ptr);
  }

  protected virtual void Dispose(bool disposing) {
    // A second call finds a zero handle and does nothing, so Dispose and the finalizer can both
    // run without deleting twice. The disposing argument is not used to branch.
    if(swigCPtr.Handle != IntPtr.Zero) {
      // Both an explicit Dispose and the finalizer path delete only while swigCMemOwn is set, so a
      // native object owned elsewhere is never deleted from here.
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  [Engine.Framework.NonSerializable]
  [Browsable(false)]
  public bool IsDisposed {
    get { return (swigCPtr.Handle == IntPtr.Zero); }
  }

  /// <summary>
  /// Equality compares native pointers. Two wrapper instances for the same native object are equal,
  /// and any two disposed wrappers compare equal because both hold zero.
  /// </summary>
  public static bool operator ==(Geometry lhs, Geometry rhs) {
    if ((object)lhs == (object)rhs)
      return true;
    if ((object)lhs == null || (object)rhs == null)
      return false;
    return (lhs.swigCPtr.Handle == rhs.swigCPtr.Handle);
  }

  public static bool operator !=(Geometry lhs, Geometry rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    // For an argument that is not a Geometry, the "as" cast yields null, and comparing null with
    // this non-null instance returns false.
    return (this == other as Geometry);
  }

  public override int GetHashCode() {
    // The hash follows the native pointer to stay consistent with ==. It changes to the hash of
    // zero after Dispose.
    return swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Geometry GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    // A zero pointer gives null. An owned pointer always gets a new, uncached wrapper, so two
    // calls with true give two instances. Two calls with the same pointer and false return the
    // same cached instance.
    if (cPtr == IntPtr.Zero)
      return null;
    if (cMemoryOwn)
      return new Geometry(cPtr, true);

    if (proxies == null)
      proxies = new Dictionary<IntPtr, Geometry>();
    Geometry result;
    if (!proxies.TryGetValue(cPtr, out result)) {
      result = new Geometry(cPtr, false);
      // When the cache already holds 1024 entries it is emptied completely before adding, so the
      // 1025th distinct pointer starts a cache of one. Wrappers that were cleared stay usable, and
      // == still matches them with new wrappers by pointer.
      if (proxies.Count >= 1024)
        proxies.Clear();
      proxies.Add(cPtr, result);
    }
    return result;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal virtual void InvalidateProxy(IntPtr cPtr) {
    // A zero pointer, or a cache that was never created, is ignored.
    if (cPtr != IntPtr.Zero && proxies != null)
      proxies.Remove(cPtr);
  }

  ~Geometry() {
    // Runs only for wrappers whose finalization was not suppressed; Dispose(false) deletes the
    // native object only if it is still owned.
    Dispose(false);
  }

  internal virtual void Delete() {
    // Reached only from Dispose(bool) while swigCMemOwn is set.
    Intermediary.delete_Geometry(swigCPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndDisownCMemory(Geometry obj) {
    if ((object)obj == null)
      return new HandleRef(null, IntPtr.Zero);
    if (!obj.swigCMemOwn)
      return obj.swigCPtr;
    if (obj.HasOwner)
      return obj.swigCPtr;
    obj.DisownCMemory();
    return obj.swigCPtr;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndOwnCMemory(Geometry obj, GeometricObject owner) {
    if ((object)obj == null) {
      return new HandleRef(null, IntPtr.Zero);
    } else if (obj.swigCMemOwn) {
      return obj.swigCPtr;
    } else {
      IntPtr ownerPtr = Intermediary.Geometry_GetOwner(obj.swigCPtr);
      if (ownerPtr != GeometricObject.GetCPtr(owner).Handle) {
        return obj.swigCPtr;
      } else {
        obj.OwnCMemory();
        return obj.swigCPtr;
      }
    }
  }

  public Geometry(string name, GeometryType geometryType, AccessMode accessMode, params Mesh[] meshes) {
    // Each mesh wrapper gives up ownership before its raw pointer is collected, so disposing those
    // wrappers later does not delete meshes the new geometry uses. A call with exactly one Mesh
    // argument binds to the single-Mesh overload below, because C# prefers the non-expanded form.
    // No meshes gives an empty array and a count of zero.
    IntPtr[] cMeshes = new IntPtr[meshes.Length];
    for (int m = 0; m < meshes.Length; m++)
      cMeshes[m] = Mesh.GetCPtrAndDisownCMemory(meshes[m]).Handle;
    IntPtr cPtr = Intermediary.new_Geometry__SWIG_5(name, (int)geometryType, (int)accessMode, cMeshes, meshes.Length);
    // This constructor sets the fields itself instead of chaining, and it leaves the finalizer
    // registered because the wrapper owns the new object.
    swigCMemOwn = true;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public string Name {
    get { return GetName(); }
  }

  [Browsable(false)]
  public AccessMode AccessMode {
    get { return GetAccessMode(); }
  }

  [Browsable(false)]
  public bool IsStatic {
    get { return InternalIsStatic(); }
  }

  [Browsable(false)]
  public bool IsDynamic {
    get { return InternalIsDynamic(); }
  }

  [Browsable(false)]
  public bool IsShared {
    get { return InternalIsShared(); }
  }

  /// <summary>
  /// Read-only view: items come from the plain mesh getter.
  /// </summary>
  public MeshCollection Meshes {
    get {
      if (meshes_ == null)
        meshes_ = new MeshCollection(this, false);
      return meshes_;
    }
  }

  [Browsable(false)]
  public MeshCollection MutableMeshes {
    get {
      if (mutableMeshes_ == null)
        mutableMeshes_ = new MeshCollection(this, true);
      return mutableMeshes_;
    }
  }

  /// <summary>
  /// With false this returns the shared MutableMeshes view. With true it returns a separate cached
  /// view whose getters also pass true for bounding-box invalidation.
  /// </summary>
  public MeshCollection GetMutableMeshes(bool invalidateBoundingBox) {
    if (!invalidateBoundingBox)
      return MutableMeshes;
    if (mutableMeshesInv_ == null)
      mutableMeshesInv_ = new MeshCollection(this, true, true);
    return mutableMeshesInv_;
  }

  [Browsable(false)]
  public Mesh Mesh {
    get { return GetMesh(); }
  }

  [Browsable(false)]
  public Mesh MutableMesh {
    get { return InternalGetMutableMesh(); }
  }

  public Mesh GetMutableMesh(bool invalidateBoundingBox) {
    return InternalGetMutableMesh(0, invalidateBoundingBox);
  }

  public VertexAttributes VertexAttributes {
    get { return GetVertexAttributes(); }
  }

  public int VertexCount {
    get { return GetVertexCount(); }
  }

  public int PrimitiveCount {
    get { return GetPrimitiveCount(); }
  }

  [Browsable(false)]
  public bool HasOwner {
    get { return InternalHasOwner(); }
  }

  [Browsable(false)]
  public GeometricObject Owner {
    get { return GetOwner(); }
  }

  public GeometryType GeometryType {
    get { return GetGeometryType(); }
    set { SetGeometryType(value); }
  }

  public float MinLodDistance {
    get { return GetMinLodDistance(); }
    set { SetMinLodDistance(value); }
  }

  public float MaxLodDistance {
    get { return GetMaxLodDistance(); }
    set { SetMaxLodDistance(value); }
  }

  public int InstanceCount {
    get { return GetInstanceCount(); }
    set { SetInstanceCount(value); }
  }

  [Browsable(false)]
  public Int32Collection IndexOffsets {
    get {
      if (indexOffsets_ == null)
        indexOffsets_ = new Int32Collection(this, 0);
      return indexOffsets_;
    }
  }

  [Browsable(false)]
  public Int32Collection IndexLimits {
    get {
      if (indexLimits_ == null)
        indexLimits_ = new Int32Collection(this, 1);
      return indexLimits_;
    }
  }

  [Browsable(false)]
  public Int32Collection MaterialIndices {
    get {
      if (materialIndices_ == null)
        materialIndices_ = new Int32Collection(this, 2);
      return materialIndices_;
    }
  }

  [Browsable(false)]
  public Int32Collection JointIndices {
    get {
      if (jointIndices_ == null)
        jointIndices_ = new Int32Collection(this, 3);
      return jointIndices_;
    }
  }

  /// <summary>
  /// Each public constructor chains to the internal one with ownership set, so the wrapper deletes
  /// the native object on Dispose.
  /// </summary>
  public Geometry(string name) : this(Intermediary.new_Geometry__SWIG_0(name), true) {
  }

  public Geometry() : this(Intermediary.new_Geometry__SWIG_1(), true) {
  }

  public Geometry(string name, GeometryType type) : this(Intermediary.new_Geometry__SWIG_2(name, (int)type), true) {
  }

  public Geometry(string name, GeometryType type, AccessMode accessMode) : this(Intermediary.new_Geometry__SWIG_3(name, (int)type, (int)accessMode), true) {
  }

  /// <summary>
  /// The mesh's wrapper gives up ownership as the call is made, as in the array overload.
  /// </summary>
  public Geometry(string name, GeometryType type, AccessMode accessMode, Mesh DISOWN) : this(Intermediary.new_Geometry__SWIG_4(name, (int)type, (int)accessMode, Mesh.GetCPtrAndDisownCMemory(DISOWN)), true) {
  }

  /// <summary>
  /// Passes a raw pointer array and its count straight to the native constructor, without disowning
  /// any mesh wrappers.
  /// </summary>
  private Geometry(string name, GeometryType type, AccessMode accessMode, IntPtr[] meshes, int nMeshes) : this(Intermediary.new_Geometry__SWIG_5(name, (int)type, (int)accessMode, meshes, nMeshes), true) {
  }

  public static Geometry Load(string path) {
    // The native type id picks the wrapper class, and the result is owned by the caller. An
    // unrecognised id leaves obj null.
    IntPtr ret = Intermediary.Geometry_Load(path);
    Geometry obj = null;
    if (ret != IntPtr.Zero)
      switch (TypeId.GetGeometryTypeId(ret)) {
        case TypeId.GeometryTypeId.TypeId_Geometry: obj = Geometry.GetProxy(ret, true); break;
        case TypeId.GeometryTypeId.TypeId_LayeredGeometry: obj = LayeredGeometry.GetProxy(ret, true); break;
      }
    // The pending native exception is checked after wrapping. If one is raised, the owned wrapper
    // is discarded and its finalizer deletes the native object.
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return obj;
  }

  public void Save(string path) {
    Intermediary.Geometry_Save(swigCPtr, path);
    // A native error during saving is rethrown here as a managed exception.
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public static Geometry CreateGrid(Engine.Math.Axis axis, float size, int nSteps, bool bothSides) {
    // Like every factory below, the result is wrapped as owned, and its class is chosen by the
    // native type id.
    IntPtr ret = Intermediary.Geometry_CreateGrid__SWIG_0((int)axis, size, nSteps, bothSides);
    Geometry obj = null;
    if (ret != IntPtr.Zero)
      switch (TypeId.GetGeometryTypeId(ret)) {
        case TypeId.GeometryTypeId.TypeId_Geometry: obj = Geometry.GetProxy(ret, true); break;
        case TypeId.GeometryTypeId.TypeId_LayeredGeometry: obj = LayeredGeometry.GetProxy(ret, true); break;
      }
    return obj;
  }

  public static Geometry CreateGrid(Engine.Math.Axis axis, Engine.Math.Vector2 extents, int nStepsU, int nStepsV, bool bothSides) {
    // The extents are passed by reference to the native side. This is the parameter's local copy,
    // so the caller's value is unaffected.
    IntPtr ret = Intermediary.Geometry_CreateGrid__SWIG_1((int)axis, ref extents, nStepsU, nStepsV, bothSides);
    Geometry obj = null;
    if (ret != IntPtr.Zero)
      switch (TypeId.GetGeometryTypeId(ret)) {
        case TypeId.GeometryTypeId.TypeId_Geometry: obj = Geometry.GetProxy(ret, true); break;
        case TypeId.GeometryTypeId.TypeId_LayeredGeometry: obj = LayeredGeometry.GetProxy(ret, true); break;
      }
    return obj;
  }

  public static Geometry CreateBox(Engine.Math.Vector3 extents) {
    IntPtr ret = Intermediary.Geometry_CreateBox(ref extents);
    Geometry obj = null;
    if (ret != IntPtr.Zero)
      switch (TypeId.GetGeometryTypeId(ret)) {
        case TypeId.GeometryTypeId.TypeId_Geometry: obj = Geometry.GetProxy(ret, true); break;
        case TypeId.GeometryTypeId.TypeId_LayeredGeometry: obj = LayeredGeometry.GetProxy(ret, true); break;
      }
    return obj;
  }

  public static Geometry CreateSphere(float radius, int subdivisionLevel) {
    IntPtr ret = Intermediary.Geometry_CreateSphere__SWIG_0(radius, subdivisionLevel);
    Geometry obj = null;
    if (ret != IntPtr.Zero)
      switch (TypeId.GetGeometryTypeId(ret)) {
        case TypeId.GeometryTypeId.TypeId_Geometry: obj = Geometry.GetProxy(ret, true); break;
        case TypeId.GeometryTypeId.TypeId_LayeredGeometry: obj = LayeredGeometry.GetProxy(ret, true); break;
      }
    return obj;
  }

  public static Geometry CreateSphere(float radius, int nSlices, int nStacks) {
    IntPtr ret = Intermediary.Geometry_CreateSphere__SWIG_1(radius, nSlices, nStacks);
    Geometry obj = null;
    if (ret != IntPtr.Zero)
      switch (TypeId.GetGeometryTypeId(ret)) {
        case TypeId.GeometryTypeId.TypeId_Geometry: obj = Geometry.GetProxy(ret, true); break;
        case TypeId.GeometryTypeId.TypeId_LayeredGeometry: obj = LayeredGeometry.GetProxy(ret, true); break;
      }
    return obj;
  }

  public static Geometry CreateCylinder(float radius, float height, int nSlices, int nStacks) {
    IntPtr ret = Intermediary.Geometry_CreateCylinder(radius, height, nSlices, nStacks);
    Geometry obj = null;
    if (ret != IntPtr.Zero)
      switch (TypeId.GetGeometryTypeId(ret)) {
        case TypeId.GeometryTypeId.TypeId_Geometry: obj = Geometry.GetProxy(ret, true); break;
        case TypeId.GeometryTypeId.TypeId_LayeredGeometry: obj = LayeredGeometry.GetProxy(ret, true); break;
      }
    return obj;
  }

  public static Geometry CreateCapsule(float radius, float height, int nSlices, int nHalfSphereStacks, int nCylinderStacks) {
    IntPtr ret = Intermediary.Geometry_CreateCapsule(radius, height, nSlices, nHalfSphereStacks, nCylinderStacks);
    Geometry obj = null;
    if (ret != IntPtr.Zero)
      switch (TypeId.GetGeometryTypeId(ret)) {
        case TypeId.GeometryTypeId.TypeId_Geometry: obj = Geometry.GetProxy(ret, true); break;
        case TypeId.GeometryTypeId.TypeId_LayeredGeometry: obj = LayeredGeometry.GetProxy(ret, true); break;
      }
    return obj;
  }

  public static Geometry CreateCone(float radius, float height, int nSlices, int nStacks) {
    IntPtr ret = Intermediary.Geometry_CreateCone(radius, height, nSlices, nStacks);
    Geometry obj = null;
    if (ret != IntPtr.Zero)
      switch (TypeId.GetGeometryTypeId(ret)) {
        case TypeId.GeometryTypeId.TypeId_Geometry: obj = Geometry.GetProxy(ret, true); break;
        case TypeId.GeometryTypeId.TypeId_LayeredGeometry: obj = LayeredGeometry.GetProxy(ret, true); break;
      }
    return obj;
  }

  public static Geometry CreateTorus(float innerRadius, float outerRadius, int nSides, int nRings) {
    IntPtr ret = Intermediary.Geometry_CreateTorus(innerRadius, outerRadius, nSides, nRings);
    Geometry obj = null;
    if (ret != IntPtr.Zero)
      switch (TypeId.GetGeometryTypeId(ret)) {
        case TypeId.GeometryTypeId.TypeId_Geometry: obj = Geometry.GetProxy(ret, true); break;
        case TypeId.GeometryTypeId.TypeId_LayeredGeometry: obj = LayeredGeometry.GetProxy(ret, true); break;
      }
    return obj;
  }

  public static Geometry CreateTeapot(float size, int nStepsU, int nStepsV) {
    IntPtr ret = Intermediary.Geometry_CreateTeapot(size, nStepsU, nStepsV);
    Geometry obj = null;
    if (ret != IntPtr.Zero)
      switch (TypeId.GetGeometryTypeId(ret)) {
        case TypeId.GeometryTypeId.TypeId_Geometry: obj = Geometry.GetProxy(ret, true); break;
        case TypeId.GeometryTypeId.TypeId_LayeredGeometry: obj = LayeredGeometry.GetProxy(ret, true); break;
      }
    return obj;
  }

  public static Geometry CreateShadowVolume(Geometry geometry) {
    // A null geometry is passed as a zero handle through GetCPtr.
    IntPtr ret = Intermediary.Geometry_CreateShadowVolume(GetCPtr(geometry));
    Geometry obj = null;
    if (ret != IntPtr.Zero)
      switch (TypeId.GetGeometryTypeId(ret)) {
        case TypeId.GeometryTypeId.TypeId_Geometry: obj = Geometry.GetProxy(ret, true); break;
        case TypeId.GeometryTypeId.TypeId_LayeredGeometry: obj = LayeredGeometry.GetProxy(ret, true); break;
      }
    return obj;
  }

  public virtual Geometry Clone() {
    // The copy is owned by the caller and may come back as a LayeredGeometry.
    IntPtr ret = Intermediary.Geometry_Clone(swigCPtr);
    Geometry obj = null;
    if (ret != IntPtr.Zero)
      switch (TypeId.GetGeometryTypeId(ret)) {
        case TypeId.GeometryTypeId.TypeId_Geometry: obj = Geometry.GetProxy(ret, true); break;
        case TypeId.GeometryTypeId.TypeId_LayeredGeometry: obj = LayeredGeometry.GetProxy(ret, true); break;
      }
    return obj;
  }

  private unsafe string GetName() {
    // Copies the native zero-terminated bytes into a new managed string. A zero pointer yields an
    // empty string.
    return new string((sbyte*)(void*)Intermediary.Geometry_GetName(swigCPtr));
  }

  private AccessMode GetAccessMode() {
    return (AccessMode)Intermediary.Geometry_GetAccessMode(swigCPtr);
  }

  private bool InternalIsStatic() {
    bool ret = Intermediary.Geometry_InternalIsStatic(swigCPtr);
    return ret;
  }

  private bool InternalIsDynamic() {
    bool ret = Intermediary.Geometry_InternalIsDynamic(swigCPtr);
    return ret;
  }

  public void MakeStatic() {
    Intermediary.Geometry_MakeStatic(swigCPtr);
    // Native errors are rethrown here; MakeDynamic below has no such check.
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void MakeDynamic() {
    Intermediary.Geometry_MakeDynamic(swigCPtr);
  }

  private bool InternalIsShared() {
    bool ret = Intermediary.Geometry_InternalIsShared(swigCPtr);
    return ret;
  }

  private int GetMeshCount() {
    int ret = Intermediary.Geometry_GetMeshCount(swigCPtr);
    return ret;
  }

  private int GetIndexOfMesh(Mesh mesh) {
    int ret = Intermediary.Geometry_GetIndexOfMesh(swigCPtr, Mesh.GetCPtr(mesh));
    return ret;
  }

  private Mesh GetMesh() {
    // Mesh wrappers are requested as non-owning through the mesh cache, so the geometry keeps
    // ownership of its meshes.
    IntPtr cPtr = Intermediary.Geometry_GetMesh__SWIG_0(swigCPtr);
    Mesh ret = (cPtr == IntPtr.Zero) ? null : Mesh.GetProxy(cPtr, false);
    return ret;
  }

  private Mesh GetMesh(int index) {
    IntPtr cPtr = Intermediary.Geometry_GetMesh__SWIG_1(swigCPtr, index);
    Mesh ret = (cPtr == IntPtr.Zero) ? null : Mesh.GetProxy(cPtr, false);
    return ret;
  }

  private Mesh InternalGetMutableMesh() {
    IntPtr cPtr = Intermediary.Geometry_InternalGetMutableMesh__SWIG_0(swigCPtr);
    Mesh ret = (cPtr == IntPtr.Zero) ? null : Mesh.GetProxy(cPtr, false);
    return ret;
  }

  private Mesh InternalGetMutableMesh(int index, bool invalidateBoundingBox) {
    IntPtr cPtr = Intermediary.Geometry_InternalGetMutableMesh__SWIG_1(swigCPtr, index, invalidateBoundingBox);
    Mesh ret = (cPtr == IntPtr.Zero) ? null : Mesh.GetProxy(cPtr, false);
    return ret;
  }

  private Mesh InternalGetMutableMesh(int index) {
    IntPtr cPtr = Intermediary.Geometry_InternalGetMutableMesh__SWIG_2(swigCPtr, index);
    Mesh ret = (cPtr == IntPtr.Zero) ? null : Mesh.GetProxy(cPtr, false);
    return ret;
  }

  public Engine.Math.AxisAlignedBox ComputeAxisAlignedBoundingBox() {
    Engine.Math.AxisAlignedBox ret = Intermediary.Geometry_ComputeAxisAlignedBoundingBox(swigCPtr);
    return ret;
  }

  private VertexAttributes GetVertexAttributes() {
    return (VertexAttributes)Intermediary.Geometry_GetVertexAttributes(swigCPtr);
  }

  private int GetVertexCount() {
    int ret = Intermediary.Geometry_GetVertexCount(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Asks the native side for the primitive count that the given vertex count would make for this
  /// geometry's type; the overload below uses the geometry's own vertices.
  /// </summary>
  public int GetPrimitiveCount(int nVertices) {
    int ret = Intermediary.Geometry_GetPrimitiveCount__SWIG_0(swigCPtr, nVertices);
    return ret;
  }

  public int GetPrimitiveCount() {
    int ret = Intermediary.Geometry_GetPrimitiveCount__SWIG_1(swigCPtr);
    return ret;
  }

  private bool InternalHasOwner() {
    bool ret = Intermediary.Geometry_InternalHasOwner(swigCPtr);
    return ret;
  }

  private GeometricObject GetOwner() {
    // The owner is wrapped as non-owning, with its class chosen by type id. An unrecognised id
    // yields null.
    IntPtr ret = Intermediary.Geometry_GetOwner(swigCPtr);
    GeometricObject obj = null;
    if (ret != IntPtr.Zero)
      switch (TypeId.GetGeometricObjectTypeId(ret)) {
        case TypeId.GeometricObjectTypeId.TypeId_GeometricObject: obj = GeometricObject.GetProxy(ret, false); break;
        case TypeId.GeometricObjectTypeId.TypeId_RiggedObject: obj = RiggedObject.GetProxy(ret, false); break;
      }
    return obj;
  }

  private GeometryType GetGeometryType() {
    return (GeometryType)Intermediary.Geometry_GetGeometryType(swigCPtr);
  }

  private void SetGeometryType(GeometryType type) {
    Intermediary.Geometry_SetGeometryType(swigCPtr, (int)type);
  }

  private float GetMinLodDistance() {
    float ret = Intermediary.Geometry_GetMinLodDistance(swigCPtr);
    return ret;
  }

  private void SetMinLodDistance(float distance) {
    Intermediary.Geometry_SetMinLodDistance(swigCPtr, distance);
  }

  private float GetMaxLodDistance() {
    float ret = Intermediary.Geometry_GetMaxLodDistance(swigCPtr);
    return ret;
  }

  private void SetMaxLodDistance(float distance) {
    Intermediary.Geometry_SetMaxLodDistance(swigCPtr, distance);
  }

  public void SetLodDistance(float distanceMin, float distanceMax) {
    // Sets both distances in one native call instead of two property sets.
    Intermediary.Geometry_SetLodDistance(swigCPtr, distanceMin, distanceMax);
  }

  private int GetInstanceCount() {
    int ret = Intermediary.Geometry_GetInstanceCount(swigCPtr);
    return ret;
  }

  private void SetInstanceCount(int count) {
    Intermediary.Geometry_SetInstanceCount(swigCPtr, count);
  }

  private int GetIndexOffset(int index) {
    int ret = Intermediary.Geometry_GetIndexOffset(swigCPtr, index);
    return ret;
  }

  private void SetIndexOffset(int index, int offset) {
    Intermediary.Geometry_SetIndexOffset(swigCPtr, index, offset);
  }

  private int GetIndexLimit(int index) {
    int ret = Intermediary.Geometry_GetIndexLimit(swigCPtr, index);
    return ret;
  }

  private void SetIndexLimit(int index, int limit) {
    Intermediary.Geometry_SetIndexLimit(swigCPtr, index, limit);
  }

  private int GetMaterialIndex(int index) {
    int ret = Intermediary.Geometry_GetMaterialIndex(swigCPtr, index);
    return ret;
  }

  private void SetMaterialIndex(int index, int value) {
    Intermediary.Geometry_SetMaterialIndex(swigCPtr, index, value);
  }

  private int GetJointIndexCount() {
    int ret = Intermediary.Geometry_GetJointIndexCount(swigCPtr);
    return ret;
  }

  private void SetJointIndexCount(int count) {
    Intermediary.Geometry_SetJointIndexCount(swigCPtr, count);
  }

  private int GetJointIndex(int index) {
    int ret = Intermediary.Geometry_GetJointIndex(swigCPtr, index);
    return ret;
  }

  private void SetJointIndex(int index, int value) {
    Intermediary.Geometry_SetJointIndex(swigCPtr, index, value);
  }

  private void AddJointIndex(int value) {
    Intermediary.Geometry_AddJointIndex(swigCPtr, value);
  }

  private void AddJointIndices(IntPtr indices, int nIndices) {
    // The pointer must stay valid for the whole call; AddRange pins the array with fixed for this.
    Intermediary.Geometry_AddJointIndices(swigCPtr, indices, nIndices);
  }

  private void InsertJointIndex(int index, int value) {
    Intermediary.Geometry_InsertJointIndex(swigCPtr, index, value);
  }

  private void RemoveJointIndexAt(int index) {
    Intermediary.Geometry_RemoveJointIndexAt(swigCPtr, index);
  }

  public void Render() {
    // In the Render overloads, a null projector, material, shader or renderer is passed as a zero
    // handle through GetCPtr, and the transform is passed by reference.
    Intermediary.Geometry_Render__SWIG_0(swigCPtr);
  }

  public void Render(Engine.Math.AffineTransform transform, Projector projector, Material material) {
    Intermediary.Geometry_Render__SWIG_1(swigCPtr, ref transform, Projector.GetCPtr(projector), Material.GetCPtr(material));
  }

  public void Render(Engine.Math.AffineTransform transform, Projector projector) {
    Intermediary.Geometry_Render__SWIG_2(swigCPtr, ref transform, Projector.GetCPtr(projector));
  }

  public void Render(Engine.Math.AffineTransform transform) {
    Intermediary.Geometry_Render__SWIG_3(swigCPtr, ref transform);
  }

  public void Render(Engine.Math.AffineTransform transform, Projector projector, Material material, bool depthTest) {
    Intermediary.Geometry_Render__SWIG_4(swigCPtr, ref transform, Projector.GetCPtr(projector), Material.GetCPtr(material), depthTest);
  }

  public void Render(Engine.Math.AffineTransform transform, Projector projector, Material material, bool depthTest, DepthMask depthMask) {
    Intermediary.Geometry_Render__SWIG_5(swigCPtr, ref transform, Projector.GetCPtr(projector), Material.GetCPtr(material), depthTest, (int)depthMask);
  }

  public void Render(Renderer renderer) {
    Intermediary.Geometry_Render__SWIG_6(swigCPtr, Renderer.GetCPtr(renderer));
  }

  public void Render(Renderer renderer, Engine.Math.AffineTransform transform, Projector projector, Material material) {
    Intermediary.Geometry_Render__SWIG_7(swigCPtr, Renderer.GetCPtr(renderer), ref transform, Projector.GetCPtr(projector), Material.GetCPtr(material));
  }

  public void Render(Renderer renderer, Engine.Math.AffineTransform transform, Projector projector) {
    Intermediary.Geometry_Render__SWIG_8(swigCPtr, Renderer.GetCPtr(renderer), ref transform, Projector.GetCPtr(projector));
  }

  public void Render(Renderer renderer, Engine.Math.AffineTransform transform) {
    Intermediary.Geometry_Render__SWIG_9(swigCPtr, Renderer.GetCPtr(renderer), ref transform);
  }

  public void Render(Renderer renderer, Engine.Math.AffineTransform transform, Projector projector, Material material, bool depthTest) {
    Intermediary.Geometry_Render__SWIG_10(swigCPtr, Renderer.GetCPtr(renderer), ref transform, Projector.GetCPtr(projector), Material.GetCPtr(material), depthTest);
  }

  public void Render(Renderer renderer, Engine.Math.AffineTransform transform, Projector projector, Material material, bool depthTest, DepthMask depthMask) {
    Intermediary.Geometry_Render__SWIG_11(swigCPtr, Renderer.GetCPtr(renderer), ref transform, Projector.GetCPtr(projector), Material.GetCPtr(material), depthTest, (int)depthMask);
  }

  public void Render(Engine.Math.AffineTransform transform, Projector projector, Shader shader) {
    Intermediary.Geometry_Render__SWIG_12(swigCPtr, ref transform, Projector.GetCPtr(projector), Shader.GetCPtr(shader));
  }

  public void Render(Engine.Math.AffineTransform transform, Projector projector, Shader shader, bool depthTest) {
    Intermediary.Geometry_Render__SWIG_13(swigCPtr, ref transform, Projector.GetCPtr(projector), Shader.GetCPtr(shader), depthTest);
  }

  public void Render(Engine.Math.AffineTransform transform, Projector projector, Shader shader, bool depthTest, DepthMask depthMask) {
    Intermediary.Geometry_Render__SWIG_14(swigCPtr, ref transform, Projector.GetCPtr(projector), Shader.GetCPtr(shader), depthTest, (int)depthMask);
  }

  public void Render(Renderer renderer, Engine.Math.AffineTransform transform, Projector projector, Shader shader) {
    Intermediary.Geometry_Render__SWIG_15(swigCPtr, Renderer.GetCPtr(renderer), ref transform, Projector.GetCPtr(projector), Shader.GetCPtr(shader));
  }

  public void Render(Renderer renderer, Engine.Math.AffineTransform transform, Projector projector, Shader shader, bool depthTest) {
    Intermediary.Geometry_Render__SWIG_16(swigCPtr, Renderer.GetCPtr(renderer), ref transform, Projector.GetCPtr(projector), Shader.GetCPtr(shader), depthTest);
  }

  public void Render(Renderer renderer, Engine.Math.AffineTransform transform, Projector projector, Shader shader, bool depthTest, DepthMask depthMask) {
    Intermediary.Geometry_Render__SWIG_17(swigCPtr, Renderer.GetCPtr(renderer), ref transform, Projector.GetCPtr(projector), Shader.GetCPtr(shader), depthTest, (int)depthMask);
  }

  [System.ComponentModel.Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public sealed class MeshCollection : ICollection<Mesh>, System.Collections.ICollection {
    Geometry owner_;
    bool mutable_ = false;
    bool invalidate_ = false;

    internal MeshCollection(Geometry owner, bool mut) {
      owner_ = owner;
      mutable_ = mut;
    }

    internal MeshCollection(Geometry owner, bool mut, bool inv) {
      owner_ = owner;
      mutable_ = mut;
      invalidate_ = inv;
    }

    System.Collections.Generic.IEnumerator<Mesh> System.Collections.Generic.IEnumerable<Mesh>.GetEnumerator() {
      // The count is read once when enumeration begins, so meshes added or removed during the loop
      // are not reflected.
      int nMeshes = owner_.GetMeshCount();
      for (int m = 0; m < nMeshes; m++)
        yield return mutable_ ? owner_.InternalGetMutableMesh(m, invalidate_) : owner_.GetMesh(m);
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return ((System.Collections.Generic.IEnumerable<Mesh>)this).GetEnumerator();
    }

    public bool IsEmpty {
      get { return owner_.GetMeshCount() == 0; }
    }

    public int Count {
      get { return owner_.GetMeshCount(); }
    }

    bool System.Collections.ICollection.IsSynchronized {
      get { return false; }
    }

    object System.Collections.ICollection.SyncRoot {
      get { return this; }
    }

    public bool IsReadOnly {
      get { return true; }
    }

    void ICollection<Mesh>.Add(Mesh item) {
      throw new NotSupportedException();
    }

    void ICollection<Mesh>.Clear() {
      throw new NotSupportedException();
    }

    bool ICollection<Mesh>.Remove(Mesh item) {
      throw new NotSupportedException();
    }

    public bool Contains(Mesh item) {
      // The native index lookup returns a negative value when the mesh is absent.
      return owner_.GetIndexOfMesh(item) >= 0;
    }

    public void CopyTo(Mesh[] array, int arrayIndex) {
      int nMeshes = owner_.GetMeshCount();
      // Example: with 3 meshes and an array of length 5, arrayIndex 2 passes (2 + 3 = 5) and
      // arrayIndex 3 throws. A null array throws when Rank is read.
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + nMeshes > array.Length)
        throw new ArgumentOutOfRangeException("arrayIndex");
      for (int m = 0; m < nMeshes; m++)
        array[arrayIndex + m] = mutable_ ? owner_.InternalGetMutableMesh(m, invalidate_) : owner_.GetMesh(m);
    }

    void System.Collections.ICollection.CopyTo(Array array, int arrayIndex) {
      int nMeshes = owner_.GetMeshCount();
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + nMeshes > array.Length)
        throw new ArgumentOutOfRangeException("arrayIndex");
      for (int m = 0; m < nMeshes; m++)
        array.SetValue(mutable_ ? owner_.InternalGetMutableMesh(m, invalidate_) : owner_.GetMesh(m), arrayIndex + m);
    }

    public int IndexOf(Mesh item) {
      return owner_.GetIndexOfMesh(item);
    }

    public Mesh this[int index] {
      get {
        // The bounds are checked against the live mesh count before the native getter is reached.
        if (index < 0 || index >= owner_.GetMeshCount())
          throw new ArgumentOutOfRangeException("index");
        return mutable_ ? owner_.InternalGetMutableMesh(index, invalidate_) : owner_.GetMesh(index);
      }
    }

    public Mesh[] ToArray() {
      // ToArray uses the read-only getter whatever mutable_ is, unlike the indexer and the
      // enumerator.
      int nMeshes = owner_.GetMeshCount();
      Mesh[] mesh = new Mesh[nMeshes];
      for (int m = 0; m < nMeshes; m++)
        mesh[m] = owner_.GetMesh(m);
      return mesh;
    }
  }

  [System.ComponentModel.Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public sealed class Int32Collection : System.Collections.Generic.IEnumerable<int>, System.Collections.ICollection {
    Geometry owner_;
    int type_;

    internal Int32Collection(Geometry owner, int type) {
      owner_ = owner;
      type_ = type;
    }

    System.Collections.Generic.IEnumerator<int> System.Collections.Generic.IEnumerable<int>.GetEnumerator() {
      int count = GetCount();
      for (int i = 0; i < count; i++)
        yield return GetValue(i);
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return ((System.Collections.Generic.IEnumerable<int>)this).GetEnumerator();
    }

    public bool IsEmpty {
      get { return GetCount() == 0; }
    }

    public int Count {
      get { return GetCount(); }
      set {
        // Only the joint index list can be resized; setting Count on any other list throws.
        if (type_ == 3)
          owner_.SetJointIndexCount(value);
        else
          throw new InvalidOperationException();
      }
    }

    bool System.Collections.ICollection.IsSynchronized {
      get { return false; }
    }

    object System.Collections.ICollection.SyncRoot {
      get { return this; }
    }

    public bool IsReadOnly {
      get { return false; }
    }

    public bool IsFixedSize {
      get { return (type_ != 3); }
    }

    public void Add(int item) {
      if (type_ != 3)
        throw new InvalidOperationException();
      owner_.AddJointIndex(item);
    }

    public unsafe void AddRange(int[] array) {
      // The list type is checked first, so a wrong list throws even for an empty array. A null or
      // empty array makes no native call. Otherwise the array is pinned and passed as one block.
      if (type_ != 3)
        throw new InvalidOperationException();
      if (array != null && array.Length > 0) {
        fixed (int* p = array) {
          owner_.AddJointIndices((IntPtr)p, array.Length);
        }
      }
    }

    public void AddRange(System.Collections.Generic.IEnumerable<int> collection) {
      if (type_ != 3)
        throw new InvalidOperationException();
      // Makes one native call per item. A null collection throws when the foreach starts.
      foreach (int item in collection)
        owner_.AddJointIndex(item);
    }

    public void Insert(int index, int item) {
      if (type_ != 3)
        throw new InvalidOperationException();
      // An index equal to the count is allowed and appends. Example: with 4 joint indices, index 4
      // appends and index 5 throws.
      if (index < 0 || index > owner_.GetJointIndexCount())
        throw new ArgumentOutOfRangeException("index");
      owner_.InsertJointIndex(index, item);
    }

    public void RemoveAt(int index) {
      if (type_ != 3)
        throw new InvalidOperationException();
      // Unlike Insert, the index must refer to an existing entry.
      if (index < 0 || index >= owner_.GetJointIndexCount())
        throw new ArgumentOutOfRangeException("index");
      owner_.RemoveJointIndexAt(index);
    }

    public void CopyTo(int[] array, int arrayIndex) {
      int arrCount = GetCount();
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + arrCount > array.Length)
        throw new ArgumentOutOfRangeException("arrayIndex");
      for (int i = 0; i < arrCount; i++)
        array[arrayIndex + i] = GetValue(i);
    }

    void System.Collections.ICollection.CopyTo(Array array, int arrayIndex) {
      int arrCount = GetCount();
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + arrCount > array.Length)
        throw new ArgumentOutOfRangeException("arrayIndex");
      for (int i = 0; i < arrCount; i++)
        array.SetValue(GetValue(i), arrayIndex + i);
    }

    public int this[int index] {
      get {
        if (index < 0 || index >= GetCount())
          throw new ArgumentOutOfRangeException("index");
        return GetValue(index);
      }
      set {
        if (index < 0 || index >= GetCount())
          throw new ArgumentOutOfRangeException("index");
        SetValue(index, value);
      }
    }

    private int GetCount() {
      switch (type_) {
        // Lists 0 to 2 report the mesh count, one entry per mesh.
        case 3: return owner_.GetJointIndexCount();
        default: return owner_.GetMeshCount();
      }
    }

    private int GetValue(int index) {
      switch (type_) {
        case 0: return owner_.GetIndexOffset(index);
        case 1: return owner_.GetIndexLimit(index);
        case 2: return owner_.GetMaterialIndex(index);
        case 3: return owner_.GetJointIndex(index);
      }
      // Codes outside 0 to 3 read as 0. This file constructs only codes 0 to 3.
      return 0;
    }

    private void SetValue(int index, int value) {
      // A code outside 0 to 3 makes no native call, so the write has no effect.
      switch (type_) {
        case 0: owner_.SetIndexOffset(index, value); break;
        case 1: owner_.SetIndexLimit(index, value); break;
        case 2: owner_.SetMaterialIndex(index, value); break;
        case 3: owner_.SetJointIndex(index, value); break;
      }
    }

    public int[] ToArray() {
      int arrCount = GetCount();
      int[] array = new int[arrCount];
      for (int i = 0; i < arrCount; i++)
        array[i] = GetValue(i);
      return array;
    }
  }
}

}
