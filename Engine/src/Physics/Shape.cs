/*
 * Wraps a native shape object behind the handle in swigCPtr, with swigCMemOwn recording whether
 * this wrapper must delete it. Owning wrappers come from the public constructors, Clone and the
 * static From* factories; they keep their finalizer and release the native object through Delete,
 * from either Dispose or the finalizer. Non-owning wrappers are handed out by GetProxy and shared
 * through a static cache keyed by pointer, which OwnCMemory and Dispose prune. Queries such as
 * ShapeType, Volume and the As* accessors go to Intermediary on every call, and each As* method
 * checks the shape type first so a mismatch throws InvalidOperationException.
 */
namespace Engine.Physics {
using Framework;
using Graphics;
using Math;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

public class Shape : IDisposable {
  /// <summary>
  /// Cache of non-owning wrappers keyed by native pointer, created lazily by GetProxy; owning
  /// wrappers are never stored here, so repeated lookups of the same borrowed pointer return one
  /// shared instance.
  /// </summary>
  private static Dictionary<IntPtr, Shape> proxies;
  /// <summary>
  /// Native handle; it becomes IntPtr.Zero once disposed, and IsDisposed, equality and hashing all
  /// read it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; it decides whether Dispose(bool) calls
  /// Delete and whether a finalizer stays registered.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal bool swigCMemOwn;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal Shape(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
    // A borrowed pointer must not be deleted from here, so its finalizer is dropped at once and
    // Dispose(false) never runs for it.
    if (!swigCMemOwn) GC.SuppressFinalize(this);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(Shape obj) {
    // A null wrapper maps to a zero handle, so callers can pass null straight through to
    // Intermediary.
    return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void OwnCMemory() {
    // The cache entry is removed before ownership is taken, so a later GetProxy cannot hand out
    // this now-owning wrapper as a borrowed one; then the finalizer is restored. On an already
    // owning wrapper nothing happens.
    if (!swigCMemOwn) {
      InvalidateProxy(swigCPtr.Handle);
      swigCMemOwn = true;
      GC.ReRegisterForFinalize(this);
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void DisownCMemory() {
    // Gives up deletion rights, so neither Dispose nor the finalizer will call Delete; a second
    // call does nothing.
    if (swigCMemOwn) {
      swigCMemOwn = false;
      GC.SuppressFinalize(this);
    }
  }

  public void Dispose() {
    // Ownership and pointer are captured before Dispose(true) runs, because afterwards swigCMemOwn
    // is false and the handle is zero, and the cache entry could no longer be found.
    bool owned = swigCMemOwn;
    IntPtr cPtr = swigCPtr.Handle;
    Dispose(true);
    // An owned wrapper had a finalizer to cancel; a borrowed one never did but may sit in the
    // cache, so its entry is removed instead.
    if (owned) {
      GC.SuppressFinalize(this);
    } else {
      InvalidateProxy(cPtr);
    }
  }

  protected virtual void Dispose(bool disposing) {
    // A zero handle means already disposed, so repeated Dispose calls and a later finalizer run do
    // nothing. The same steps run whether called from Dispose or from the finalizer.
    if (swigCPtr.Handle != IntPtr.Zero) {
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      // The handle is reset for borrowed objects too, so IsDisposed turns true without anything
      // being deleted.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  [Browsable(false)][NonSerializable]
  public bool IsDisposed {
    get { return (swigCPtr.Handle == IntPtr.Zero); }
  }

  public static bool operator ==(Shape lhs, Shape rhs) {
    // Identity is by native pointer: two wrappers for the same object compare equal even if one
    // owns it and one borrows it, and null equals only null. Two disposed wrappers both hold zero
    // and so compare equal.
    return (object)lhs == (object)rhs ||
      (object)lhs != null && (object)rhs != null && lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(Shape lhs, Shape rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == other as Shape;
  }

  public override int GetHashCode() {
    // Hashes the same handle that == compares, so equal wrappers hash alike; the hash changes once
    // Dispose zeroes the handle.
    return swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Shape GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    // A zero pointer yields null. An owning request always gets a fresh wrapper that is not
    // cached.
    if (cPtr == IntPtr.Zero) return null;
    if (cMemoryOwn) return new Shape(cPtr, true);
    if (proxies == null) proxies = new Dictionary<IntPtr, Shape>();
    Shape proxy;
    if (!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new Shape(cPtr, false);
      // When the cache already holds 1024 entries it is emptied entirely before the new one is
      // added, so it never exceeds 1024; the 1025th distinct pointer, for example, leaves Count at
      // 1. Wrappers dropped this way stay usable, but a later lookup of their pointer builds a new
      // instance.
      if (proxies.Count >= 1024) proxies.Clear();
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal virtual void InvalidateProxy(IntPtr cPtr) {
    // Nothing is removed for a zero pointer or before the cache exists; removing an absent key is
    // harmless.
    if (cPtr != IntPtr.Zero && proxies != null) proxies.Remove(cPtr);
  }

  ~Shape() {
    // Reached only for owning wrappers, since borrowed ones suppress finalization in the
    // constructor and in DisownCMemory.
    Dispose(false);
  }

  internal virtual void Delete() {
    // Called only from Dispose(bool) while swigCMemOwn is true and the handle is nonzero.
    Intermediary.delete_Shape(swigCPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndDisownCMemory(Shape obj) {
    // The caller receives the handle, and an owning wrapper is disowned first so it will not
    // delete the object afterwards. The wrapper keeps its handle, so IsDisposed stays false.
    if ((object)obj == null) return new HandleRef(null, IntPtr.Zero);
    if (!obj.swigCMemOwn) return obj.swigCPtr;
    obj.DisownCMemory();
    return obj.swigCPtr;
  }

  public ShapeType ShapeType {
    get {
      // Read from the native object on each access; nothing is cached on this side.
      return GetShapeType();
    }
  }

  [Browsable(false)]
  public bool IsConvex {
    get {
      return InternalIsConvex();
    }
  }

  public Plane AsPlane() {
    // Every As* accessor compares the stored kind before converting, so asking for the wrong
    // geometry throws instead of reading it.
    if (GetShapeType() != ShapeType.Plane) throw new InvalidOperationException();
    return InternalAsPlane();
  }

  public AxisAlignedBox AsAxisAlignedBox() {
    if (GetShapeType() != ShapeType.AxisAlignedBox) throw new InvalidOperationException();
    return InternalAsAxisAlignedBox();
  }

  public Box AsBox() {
    if (GetShapeType() != ShapeType.Box) throw new InvalidOperationException();
    return InternalAsBox();
  }

  public Sphere AsSphere() {
    if (GetShapeType() != ShapeType.Sphere) throw new InvalidOperationException();
    return InternalAsSphere();
  }

  public Cylinder AsCylinder() {
    if (GetShapeType() != ShapeType.Cylinder) throw new InvalidOperationException();
    return InternalAsCylinder();
  }

  public Capsule AsCapsule() {
    if (GetShapeType() != ShapeType.Capsule) throw new InvalidOperationException();
    return InternalAsCapsule();
  }

  public Cone AsCone() {
    if (GetShapeType() != ShapeType.Cone) throw new InvalidOperationException();
    return InternalAsCone();
  }

  public Polyhedron AsPolyhedron() {
    // Convex and concave polyhedra share this one accessor, so either kind passes the check.
    if (GetShapeType() != ShapeType.ConvexPolyhedron && GetShapeType() != ShapeType.ConcavePolyhedron) throw new InvalidOperationException();
    return InternalAsPolyhedron();
  }

  public Mesh AsMesh() {
    if (GetShapeType() != ShapeType.Mesh) throw new InvalidOperationException();
    return InternalAsMesh();
  }

  public Heightfield AsHeightfield() {
    if (GetShapeType() != ShapeType.Heightfield) throw new InvalidOperationException();
    return InternalAsHeightfield();
  }

  public Vector3 Centroid {
    get {
      return GetCentroid();
    }
  }

  public float Volume {
    get {
      return GetVolume();
    }
  }

  /// <summary>
  /// Every public constructor creates an owning wrapper, so the finalizer stays registered and the
  /// native shape is deleted along with this object.
  /// </summary>
  public Shape()
    : this(Intermediary.new_Shape__SWIG_0(), true) {
  }

  public Shape(Plane plane)
    : this(Intermediary.new_Shape__SWIG_1(ref plane), true) {
  }

  public Shape(AxisAlignedBox box)
    : this(Intermediary.new_Shape__SWIG_2(ref box), true) {
  }

  public Shape(Box box)
    : this(Intermediary.new_Shape__SWIG_3(ref box), true) {
  }

  public Shape(Sphere sphere)
    : this(Intermediary.new_Shape__SWIG_4(ref sphere), true) {
  }

  public Shape(Cylinder cylinder)
    : this(Intermediary.new_Shape__SWIG_5(ref cylinder), true) {
  }

  public Shape(Capsule capsule)
    : this(Intermediary.new_Shape__SWIG_6(ref capsule), true) {
  }

  public Shape(Cone cone)
    : this(Intermediary.new_Shape__SWIG_7(ref cone), true) {
  }

  /// <summary>
  /// Polyhedron, Mesh and Heightfield sources are passed by their GetCPtr handle, while the shapes
  /// above are passed by ref.
  /// </summary>
  public Shape(Polyhedron polyhedron)
    : this(Intermediary.new_Shape__SWIG_8(Polyhedron.GetCPtr(polyhedron)), true) {
  }

  public Shape(Polyhedron polyhedron, bool convex)
    : this(Intermediary.new_Shape__SWIG_9(Polyhedron.GetCPtr(polyhedron), convex), true) {
  }

  public Shape(Mesh mesh)
    : this(Intermediary.new_Shape__SWIG_10(Mesh.GetCPtr(mesh)), true) {
  }

  public Shape(Heightfield heightfield)
    : this(Intermediary.new_Shape__SWIG_11(Heightfield.GetCPtr(heightfield)), true) {
  }

  public static Shape FromPolyhedron(Polyhedron polyhedron) {
    IntPtr cPtr = Intermediary.Shape_FromPolyhedron__SWIG_0(Polyhedron.GetCPtr(polyhedron));
    // Each factory returns null when the native call returns zero; otherwise it returns an owning
    // wrapper that the caller disposes or leaves to the finalizer.
    Shape ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  public static Shape FromPolyhedron(Polyhedron polyhedron, bool convex) {
    IntPtr cPtr = Intermediary.Shape_FromPolyhedron__SWIG_1(Polyhedron.GetCPtr(polyhedron), convex);
    Shape ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  public static Shape FromMesh(Mesh mesh) {
    IntPtr cPtr = Intermediary.Shape_FromMesh__SWIG_0(Mesh.GetCPtr(mesh));
    Shape ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  public static Shape FromMesh(Mesh mesh, bool weldVertices) {
    IntPtr cPtr = Intermediary.Shape_FromMesh__SWIG_1(Mesh.GetCPtr(mesh), weldVertices);
    Shape ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  public static Shape FromHeightfield(Heightfield heightfield) {
    IntPtr cPtr = Intermediary.Shape_FromHeightfield__SWIG_0(Heightfield.GetCPtr(heightfield));
    Shape ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  public static Shape FromHeightfield(Heightfield heightfield, int reductionLevel) {
    IntPtr cPtr = Intermediary.Shape_FromHeightfield__SWIG_1(Heightfield.GetCPtr(heightfield), reductionLevel);
    Shape ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  public static Shape FromGeometryOf(NullObject arg0, ShapeType shapeType) {
    // ShapeType and ObjectFlags cross to Intermediary as int; the optional trailing arguments pick
    // among the numbered native entry points.
    IntPtr cPtr = Intermediary.Shape_FromGeometryOf__SWIG_0(NullObject.GetCPtr(arg0), (int)shapeType);
    Shape ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  public static Shape FromGeometryOf(NullObject arg0, ShapeType shapeType, float surfaceLayerDepth) {
    IntPtr cPtr = Intermediary.Shape_FromGeometryOf__SWIG_1(NullObject.GetCPtr(arg0), (int)shapeType, surfaceLayerDepth);
    Shape ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  public static Shape FromGeometryOf(NullObject arg0, ShapeType shapeType, float surfaceLayerDepth, ConvexDecompositionOptions options) {
    IntPtr cPtr = Intermediary.Shape_FromGeometryOf__SWIG_2(NullObject.GetCPtr(arg0), (int)shapeType, surfaceLayerDepth, ref options);
    Shape ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  public static Shape FromGeometryOf(NullObject arg0, ObjectFlags flags, int renderMask, ShapeType shapeType) {
    IntPtr cPtr = Intermediary.Shape_FromGeometryOf__SWIG_3(NullObject.GetCPtr(arg0), (int)flags, renderMask, (int)shapeType);
    Shape ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  public static Shape FromGeometryOf(NullObject arg0, ObjectFlags flags, int renderMask, ShapeType shapeType, float surfaceLayerDepth) {
    IntPtr cPtr = Intermediary.Shape_FromGeometryOf__SWIG_4(NullObject.GetCPtr(arg0), (int)flags, renderMask, (int)shapeType, surfaceLayerDepth);
    Shape ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  public static Shape FromGeometryOf(NullObject arg0, ObjectFlags flags, int renderMask, ShapeType shapeType, float surfaceLayerDepth, ConvexDecompositionOptions options) {
    IntPtr cPtr = Intermediary.Shape_FromGeometryOf__SWIG_5(NullObject.GetCPtr(arg0), (int)flags, renderMask, (int)shapeType, surfaceLayerDepth, ref options);
    Shape ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  public Shape Clone() {
    // Yields an independent owning wrapper for whatever Intermediary.Shape_Clone returns, or null
    // for a zero result.
    IntPtr cPtr = Intermediary.Shape_Clone(swigCPtr);
    Shape ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  private ShapeType GetShapeType() {
    return (ShapeType)Intermediary.Shape_GetShapeType(swigCPtr);
  }

  private bool InternalIsConvex() {
    bool ret = Intermediary.Shape_InternalIsConvex(swigCPtr);
    return ret;
  }

  private Plane InternalAsPlane() {
    return Intermediary.Shape_InternalAsPlane(swigCPtr);
  }

  private AxisAlignedBox InternalAsAxisAlignedBox() {
    return Intermediary.Shape_InternalAsAxisAlignedBox(swigCPtr);
  }

  private Box InternalAsBox() {
    return Intermediary.Shape_InternalAsBox(swigCPtr);
  }

  private Sphere InternalAsSphere() {
    return Intermediary.Shape_InternalAsSphere(swigCPtr);
  }

  private Cylinder InternalAsCylinder() {
    return Intermediary.Shape_InternalAsCylinder(swigCPtr);
  }

  private Capsule InternalAsCapsule() {
    return Intermediary.Shape_InternalAsCapsule(swigCPtr);
  }

  private Cone InternalAsCone() {
    return Intermediary.Shape_InternalAsCone(swigCPtr);
  }

  private Polyhedron InternalAsPolyhedron() {
    IntPtr cPtr = Intermediary.Shape_InternalAsPolyhedron(swigCPtr);
    // Requested through Polyhedron.GetProxy with cMemoryOwn false, so this call does not take
    // ownership of the returned object; a zero pointer gives null.
    Polyhedron ret = (cPtr == IntPtr.Zero) ? null : Polyhedron.GetProxy(cPtr, false);
    return ret;
  }

  private Mesh InternalAsMesh() {
    IntPtr cPtr = Intermediary.Shape_InternalAsMesh(swigCPtr);
    // Same non-owning lookup as InternalAsPolyhedron, here for Mesh.
    Mesh ret = (cPtr == IntPtr.Zero) ? null : Mesh.GetProxy(cPtr, false);
    return ret;
  }

  private Heightfield InternalAsHeightfield() {
    IntPtr cPtr = Intermediary.Shape_InternalAsHeightfield(swigCPtr);
    // Same non-owning lookup as InternalAsPolyhedron, here for Heightfield.
    Heightfield ret = (cPtr == IntPtr.Zero) ? null : Heightfield.GetProxy(cPtr, false);
    return ret;
  }

  private Vector3 GetCentroid() {
    return Intermediary.Shape_GetCentroid(swigCPtr);
  }

  private float GetVolume() {
    float ret = Intermediary.Shape_GetVolume(swigCPtr);
    return ret;
  }
}
}
