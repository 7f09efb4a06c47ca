namespace Engine.Physics {

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

/// <summary>
///  Objects used for Collision Detections
/// 
///  <para>
///  Colliders can be used for computing collisions as implemented in the
///  CollisionSpace and CollisionObject classes. CollisionObjects are special
///  colliders that are associated with a collision space. A collider can be
///  turned into a collision object by adding it to the partition of a
///  collision space.
///  </para>
///  
///  <para>
///  A collider is composed of a collection of shapes where each shape has a
///  local position, orientation, scaling matrix, and (friction and restitution)
///  coefficient.
///  </para>
/// </summary>
public class Collider : System.IDisposable {
  /// <summary>
  /// Cache of non-owning wrappers keyed by native pointer. It is created on first use and shared by
  /// all colliders. Nothing here locks it.
  /// </summary>
  private static System.Collections.Generic.Dictionary<IntPtr, Collider> proxies = null;
  private HandleRef swigCPtr;
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal bool swigCMemOwn;
  
[EditorBrowsable(EditorBrowsableState.Never)]
  internal Collider(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
    // A non-owning wrapper frees nothing when finalized, so finalization is skipped for it.
    if (!swigCMemOwn) {
      System.GC.SuppressFinalize(this);
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(Collider obj) {
    // A null collider maps to a zero handle, so native calls receive a null pointer instead of
    // throwing in managed code.
    return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void OwnCMemory() {
    if (!swigCMemOwn) {
      // The proxy cache holds only non-owning wrappers. This wrapper is removed before it starts
      // owning, so that GetProxy(ptr, false) never hands out an object whose finalizer deletes the
      // native collider.
      InvalidateProxy(swigCPtr.Handle);
      swigCMemOwn = true;
      // The finalizer was suppressed when the wrapper was built without ownership or disowned. It
      // must be registered again, or owned memory would never be freed by the GC.
      System.GC.ReRegisterForFinalize(this);
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void DisownCMemory() {
    if (swigCMemOwn) {
      swigCMemOwn = false;
      System.GC.SuppressFinalize(this);
    }
  }

  public void Dispose() {
    // Ownership and handle are captured before Dispose(true), because that call sets the handle to
    // zero and the ownership flag to false. The else branch still needs the old pointer to find
    // the cache entry.
    bool CMemOwnOnEntry = swigCMemOwn;
    IntPtr CPtrOnEntry = swigCPtr.Handle;
    Dispose(true);
    // An owning wrapper has freed its memory, so its finalizer has nothing left to do. A
    // non-owning wrapper may sit in the proxy cache under the old pointer. It is removed so that a
    // later lookup builds a new wrapper instead of returning this disposed one.
    if (CMemOwnOnEntry) {
      System.GC.SuppressFinalize(this);
    } else {
      InvalidateProxy(CPtrOnEntry);
    }
  }

  protected virtual void Dispose(bool disposing) {
    // A zero handle means already disposed. This makes repeated Dispose calls no-ops.
    if (swigCPtr.Handle != IntPtr.Zero) {
      // Both an explicit Dispose and the finalizer path delete only memory this wrapper owns.
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      // The handle is set to zero even when nothing was deleted, so IsDisposed becomes true either
      // way.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  ///  Test if the collider is disposed.
  /// 
  ///  <para>
  ///  Returns <c>true</c> if the collider is disposed and <c>false</c>
  ///  otherwise.
  ///  </para>
  /// </summary>
  [Engine.Framework.NonSerializable()]
  [System.ComponentModel.Browsable(false)]
  public bool IsDisposed {
    get {
      // A wrapper whose native constructor returned a zero pointer also reports itself disposed.
      return (swigCPtr.Handle == IntPtr.Zero);
    }
  }

  /// <summary>
  ///  Equal operator for colliders.
  /// 
  ///  <para>
  ///  Returns <c>true</c> if both colliders represent the same collider
  ///  object (reference comparison) and <c>false</c> otherwise.
  ///  </para>
  /// </summary>
  public static bool operator==(Collider lhs, Collider rhs) {
    if (ReferenceEquals(lhs, rhs)) {
      return true;
    }
    if ((object)lhs == null || (object)rhs == null) {
      return false;
    }
    // Equality compares native handles, so two wrappers of one native collider are equal. Two
    // disposed colliders both hold a zero handle and therefore also compare equal.
    return (lhs.swigCPtr.Handle == rhs.swigCPtr.Handle);
  }

  /// <summary>
  ///  Non-Equal operator for colliders.
  /// 
  ///  <para>
  ///  Returns <c>true</c> if both colliders represent different collider
  ///  objects (reference comparison) and <c>false</c> otherwise.
  ///  </para>
  /// </summary>
  public static bool operator!=(Collider lhs, Collider rhs) {
    return !(lhs == rhs);
  }

  /// <summary>
  ///  Test for equality with another object.
  /// 
  ///  <para>
  ///  Returns <c>true</c> if the given object is the same as this collider
  ///  object (reference comparison for proxy objects and value comparison for
  ///  null objects).
  ///  </para>
  /// </summary>
  public override bool Equals(object other) {
    // A non-Collider argument becomes null here and compares unequal, because this is never null.
    return (this == (other as Collider));
  }

  /// <summary>
  ///  Get hash code of this object.
  /// </summary>
  public override int GetHashCode() {
    // The hash follows the native handle, matching ==. It changes to the hash of zero after
    // Dispose, so a disposed collider is no longer found under its earlier hash.
    return swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Collider GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    // A zero pointer yields null, never a wrapper.
    if (cPtr == IntPtr.Zero) {
      return null;
    }
    // Owning wrappers are always new and never cached. Each one deletes the native object on
    // Dispose or finalization, so two callers sharing one would free it twice.
    if (cMemoryOwn) {
      return new Collider(cPtr, true);
    }
    if (proxies == null) {
      proxies = new System.Collections.Generic.Dictionary<IntPtr, Collider>();
    }
    Collider proxy;
    // Reusing the cached non-owning wrapper makes repeated reads of the same native object return
    // the same managed object.
    if (!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new Collider(cPtr, false);
      // When the cache reaches 1024 entries it is cleared entirely rather than trimmed. Wrappers
      // handed out earlier stay usable. A later lookup of the same pointer returns a different
      // object, which still compares equal through ==.
      const int MaxProxies = 1024;
      if (proxies.Count >= MaxProxies) {
        proxies.Clear();
      }
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal virtual void InvalidateProxy(IntPtr cPtr) {
    // With a zero pointer or no cache created yet, there is nothing to remove.
    if (cPtr != IntPtr.Zero && proxies != null) {
      proxies.Remove(cPtr);
    }
  }

  ~Collider() {
    Dispose(false);
  }

  internal virtual void Delete() {
    // Virtual, so a derived wrapper can delete through its own native call.
    Engine.Physics.Intermediary.delete_Collider(swigCPtr);
  }

  
[EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndDisownCMemory(Collider obj) {
    if ((object)obj == null) {
      return new HandleRef(null, IntPtr.Zero);
    }
    if (!obj.swigCMemOwn) {
      return obj.swigCPtr;
    }
    // A collider that already belongs to a collision space keeps its managed ownership flag. Its
    // handle is passed on unchanged.
    if (obj.HasOwner) {
      return obj.swigCPtr;
    }
    // Native code now holds the collider, so the finalizer is suppressed. Otherwise the GC would
    // delete memory the receiver still uses.
    obj.DisownCMemory();
    return obj.swigCPtr;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndOwnCMemory(Collider obj, CollisionSpace owner) {
    if ((object)obj == null) {
      return new HandleRef(null, IntPtr.Zero);
    }
    if (obj.swigCMemOwn) {
      return obj.swigCPtr;
    }
    // Ownership is taken back only when the native owner is exactly the given space. A collider
    // held by any other space, or by none, is left as it is.
    if (Engine.Physics.Intermediary.Collider_GetOwner(obj.swigCPtr) != Engine.Physics.CollisionSpace.GetCPtr(owner).Handle) {
      return obj.swigCPtr;
    }
    obj.OwnCMemory();
    return obj.swigCPtr;
  }

  /// <summary>
  ///  Constructor of the collider class.
  /// 
  ///  <para>
  ///  This constructor takes a name and an array of shapes as input and
  ///  creates a collider object. The collider takes ownership of the shapes
  ///  provided as input.
  ///  </para>
  /// </summary>
  public Collider(System.String name, params Shape[] shapes) {
    IntPtr[] arg1 = new IntPtr[shapes.Length];
    // Each shape wrapper gives up its native memory before the native call. This keeps a shape's
    // finalizer from deleting memory the new collider owns. A null shapes array throws
    // NullReferenceException at shapes.Length. An empty array passes a count of 0.
    for (int i = 0; i < shapes.Length; i++)
      arg1[i] = Engine.Physics.Shape.GetCPtrAndDisownCMemory(shapes[i]).Handle;
    IntPtr temp = Engine.Physics.Intermediary.new_Collider__SWIG_3(name,arg1,shapes.Length);
    // This constructor sets the fields directly instead of chaining to the (IntPtr, bool)
    // constructor. It owns the result, so the finalizer stays registered.
    swigCMemOwn = true;
    swigCPtr = new HandleRef(this, temp);
  }

  /// <summary>
  ///  Property for accessing the <c>Name</c> of the collider.
  /// </summary>
  public String Name {
    get {
      return GetName();
    }
    set {
      SetName(value);
    }
  }

  /// <summary>
  ///  Property indicating 'true' if the collider is owned
  /// 
  ///  <para>
  ///  For colliders that are owned by a collision space the value is 'true'.
  ///  Otherwise (for colliders that are not owned), the value is 'false'.
  ///  </para>
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public bool HasOwner {
    get {
      return InternalHasOwner();
    }
  }

  /// <summary>
  ///  Property providing access to the 'owner' collision space.
  /// 
  ///  <para>
  ///  This property is 'null' if the collider is not owned by a collision
  ///  space.
  ///  </para>
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public CollisionSpace Owner {
    get {
      return GetOwner();
    }
  }

  private ShapeCollection shapes_ = null;

  /// <summary>
  ///  Property providing access to the collection of shapes
  /// 
  ///  <para>
  ///  This property provides read-only access to the collection of shapes of
  ///  the collider.
  ///  </para>
  /// </summary>
  public ShapeCollection Shapes {
    get {
      // Created on first access and then reused. The collection stores no shapes and asks the
      // collider on every call, so one instance is enough.
      if (shapes_ == null) {
        shapes_ = new ShapeCollection(this);
      }
      return shapes_;
    }
  }

  /// <summary>
  ///  Property providing access to the shape.
  /// 
  ///  <para>
  ///  If no shapes are available, then <c>null</c> is returned.
  ///  </para>
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public Engine.Physics.Shape Shape {
    get {
      return GetShape();
    }
  }

  /// <summary>
  ///  Property providing access to the center of mass.
  /// 
  ///  <para>
  ///  This property provides read-only access to the center of mass of the
  ///  collider in local coordinates.
  ///  </para>
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public Engine.Math.Vector3 CenterOfMass {
    get {
      return GetCenterOfMass();
    }
  }

  /// <summary>
  ///  Property providing access to the bounds.
  /// 
  ///  <para>
  ///  This property provides read-only access to the bounding box of the
  ///  collider in local coordinates.
  ///  </para>
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public Engine.Math.AxisAlignedBox Bounds {
    get {
      return GetBounds();
    }
  }

  /// <summary>
  ///  Property for accessing the <c>CollisionDetection</c>.
  /// </summary>
  [System.ComponentModel.Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool CollisionDetection {
    get {
      return GetCollisionDetection();
    }
    set {
      SetCollisionDetection(value);
    }
  }

  /// <summary>
  ///  Property for accessing the <c>CollisionCategory</c>.
  /// </summary>
  public int CollisionCategory {
    get {
      return GetCollisionCategory();
    }
    set {
      SetCollisionCategory(value);
    }
  }

  /// <summary>
  ///  Property for accessing the <c>CollisionMask</c>.
  /// </summary>
  public int CollisionMask {
    get {
      return GetCollisionMask();
    }
    set {
      SetCollisionMask(value);
    }
  }

  /// <summary>
  ///  Property for accessing the <c>CollisionResponse</c>.
  /// </summary>
  [System.ComponentModel.Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool CollisionResponse {
    get {
      return GetCollisionResponse();
    }
    set {
      SetCollisionResponse(value);
    }
  }

  /// <summary>
  ///  Property for accessing the <c>FrictionCoefficient</c>.
  /// </summary>
  public float FrictionCoefficient {
    get {
      return GetFrictionCoefficient();
    }
    set {
      SetFrictionCoefficient(value);
    }
  }

  /// <summary>
  ///  Property for accessing the <c>RestitutionCoefficient</c>.
  /// </summary>
  [ValueRange(0f, 1f)]
  [System.ComponentModel.Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public float RestitutionCoefficient {
    get {
      return GetRestitutionCoefficient();
    }
    set {
      SetRestitutionCoefficient(value);
    }
  }

  /// <summary>
  ///  Property providing access to the transformation.
  /// 
  ///  <para>
  ///  This property enables read and write access to the transformation matrix
  ///  of the collider.
  ///  </para>
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public Engine.Math.AffineTransform Transformation {
    get {
      return GetTransformation();
    }
    set {
      SetTransformation(value);
    }
  }

  /// <summary>
  ///  Property providing access to the orientation.
  /// 
  ///  <para>
  ///  This property enables read and write access to the orientation matrix of
  ///  the collider.
  ///  </para>
  /// </summary>
  public Engine.Math.Matrix3 Orientation {
    get {
      return GetOrientation();
    }
    set {
      SetOrientation(value);
    }
  }

  /// <summary>
  ///  Property providing access to the position.
  /// 
  ///  <para>
  ///  This property enables read and write access to the position column vector
  ///  of the collider. It modifies thus the translation part of the
  ///  transformation matrix.
  ///  </para>
  /// </summary>
  public Engine.Math.Vector3 Position {
    get {
      return GetPosition();
    }
    set {
      SetPosition(value);
    }
  }

  /// <summary>
  ///  Property for accessing the 'linked object'
  /// 
  ///  <para>
  ///  If no object is linked to the collider, then 'null' is reported.
  ///  Otherwise, a reference to a spatial object is returned.
  ///  </para>
  ///  <para>
  ///  Assigning a value links the collider to the given spatial object.
  ///  </para>
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public Engine.Graphics.SpatialObject LinkedObject {
    get {
      return GetLink();
    }
    set {
      Link(value);
    }
  }

  public Collider(string name)
    : this(Engine.Physics.Intermediary.new_Collider__SWIG_0(name), true) {
  }

  public Collider()
    : this(Engine.Physics.Intermediary.new_Collider__SWIG_1(), true) {
  }

  /// <summary>
  /// The shape's managed wrapper gives up its native memory; from here on the collider owns that
  /// shape.
  /// </summary>
  public Collider(string name, Shape DISOWN)
    : this(Engine.Physics.Intermediary.new_Collider__SWIG_2(name, Engine.Physics.Shape.GetCPtrAndDisownCMemory(DISOWN)), true) {
  }

  private Collider(string name, IntPtr[] shapes, int nShapes)
    : this(Engine.Physics.Intermediary.new_Collider__SWIG_3(name, shapes, nShapes), true) {
  }

  public Engine.Graphics.Geometry ToGeometry(string name, Engine.Graphics.GeometryType geometryType, Engine.Graphics.AccessMode accessMode) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_ToGeometry__SWIG_0(swigCPtr, name, (int)geometryType, (int)accessMode);
    Engine.Graphics.Geometry ret = null;
    if (cPtr != System.IntPtr.Zero) {
      // The type id selects Geometry or LayeredGeometry, and the returned wrapper owns the new
      // native object. An unrecognised id or a zero pointer yields null.
      switch (Engine.Graphics.TypeId.GetGeometryTypeId(cPtr)) {
        case 1:
          ret = Engine.Graphics.Geometry.GetProxy(cPtr, true);
          break;
        case 2:
          ret = Engine.Graphics.LayeredGeometry.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public Engine.Graphics.Geometry ToGeometry(string name, Engine.Graphics.GeometryType geometryType) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_ToGeometry__SWIG_1(swigCPtr, name, (int)geometryType);
    Engine.Graphics.Geometry ret = null;
    if (cPtr != System.IntPtr.Zero) {
      switch (Engine.Graphics.TypeId.GetGeometryTypeId(cPtr)) {
        case 1:
          ret = Engine.Graphics.Geometry.GetProxy(cPtr, true);
          break;
        case 2:
          ret = Engine.Graphics.LayeredGeometry.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public Engine.Graphics.Geometry ToGeometry(string name) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_ToGeometry__SWIG_2(swigCPtr, name);
    Engine.Graphics.Geometry ret = null;
    if (cPtr != System.IntPtr.Zero) {
      switch (Engine.Graphics.TypeId.GetGeometryTypeId(cPtr)) {
        case 1:
          ret = Engine.Graphics.Geometry.GetProxy(cPtr, true);
          break;
        case 2:
          ret = Engine.Graphics.LayeredGeometry.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public Engine.Graphics.Geometry ToGeometry() {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_ToGeometry__SWIG_3(swigCPtr);
    Engine.Graphics.Geometry ret = null;
    if (cPtr != System.IntPtr.Zero) {
      switch (Engine.Graphics.TypeId.GetGeometryTypeId(cPtr)) {
        case 1:
          ret = Engine.Graphics.Geometry.GetProxy(cPtr, true);
          break;
        case 2:
          ret = Engine.Graphics.LayeredGeometry.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public Engine.Graphics.GeometricObject ToGeometricObject(Engine.Imaging.Color3 color) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_ToGeometricObject(swigCPtr, ref color);
    Engine.Graphics.GeometricObject ret = null;
    if (cPtr != System.IntPtr.Zero) {
      // Same pattern as ToGeometry: the type id picks the wrapper, and the result is owned by the
      // caller. color is passed by ref only for marshalling. Changes made through it do not reach
      // the caller's variable.
      switch (Engine.Graphics.TypeId.GetGeometricObjectTypeId(cPtr)) {
        case 1:
          ret = Engine.Graphics.GeometricObject.GetProxy(cPtr, true);
          break;
        case 2:
          ret = Engine.Graphics.RiggedObject.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public static Engine.Physics.Collider FromGeometryOf(Engine.Graphics.NullObject arg0, ShapeType shapeType) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_FromGeometryOf__SWIG_0(Engine.Graphics.NullObject.GetCPtr(arg0), (int)shapeType);
    Engine.Physics.Collider ret = null;
    if (cPtr != System.IntPtr.Zero) {
      // The native call can return a derived collider. The type id selects the most-derived
      // wrapper, so casting the result to RigidBody, Vehicle, Ghost or Airplane works. The new
      // object is owned by the returned wrapper. An unrecognised id or a zero pointer yields null.
      switch (TypeId.GetColliderTypeId(cPtr)) {
        case 1:
          ret = GetProxy(cPtr, true);
          break;
        case 2:
          ret = Ghost.GetProxy(cPtr, true);
          break;
        case 3:
          ret = RigidBody.GetProxy(cPtr, true);
          break;
        case 4:
          ret = Vehicle.GetProxy(cPtr, true);
          break;
        case 5:
          ret = Airplane.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public static Engine.Physics.Collider FromGeometryOf(Engine.Graphics.NullObject arg0, ShapeType shapeType, float surfaceLayerDepth) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_FromGeometryOf__SWIG_1(Engine.Graphics.NullObject.GetCPtr(arg0), (int)shapeType, surfaceLayerDepth);
    Engine.Physics.Collider ret = null;
    if (cPtr != System.IntPtr.Zero) {
      switch (TypeId.GetColliderTypeId(cPtr)) {
        case 1:
          ret = GetProxy(cPtr, true);
          break;
        case 2:
          ret = Ghost.GetProxy(cPtr, true);
          break;
        case 3:
          ret = RigidBody.GetProxy(cPtr, true);
          break;
        case 4:
          ret = Vehicle.GetProxy(cPtr, true);
          break;
        case 5:
          ret = Airplane.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public static Engine.Physics.Collider FromGeometryOf(Engine.Graphics.NullObject arg0, ShapeType shapeType, float surfaceLayerDepth, Engine.Math.ConvexDecompositionOptions options) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_FromGeometryOf__SWIG_2(Engine.Graphics.NullObject.GetCPtr(arg0), (int)shapeType, surfaceLayerDepth, ref options);
    Engine.Physics.Collider ret = null;
    if (cPtr != System.IntPtr.Zero) {
      switch (TypeId.GetColliderTypeId(cPtr)) {
        case 1:
          ret = GetProxy(cPtr, true);
          break;
        case 2:
          ret = Ghost.GetProxy(cPtr, true);
          break;
        case 3:
          ret = RigidBody.GetProxy(cPtr, true);
          break;
        case 4:
          ret = Vehicle.GetProxy(cPtr, true);
          break;
        case 5:
          ret = Airplane.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public static Engine.Physics.Collider FromGeometryOf(Engine.Graphics.NullObject arg0, Engine.Graphics.ObjectFlags flags, int renderMask, ShapeType shapeType) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_FromGeometryOf__SWIG_3(Engine.Graphics.NullObject.GetCPtr(arg0), (int)flags, renderMask, (int)shapeType);
    Engine.Physics.Collider ret = null;
    if (cPtr != System.IntPtr.Zero) {
      switch (TypeId.GetColliderTypeId(cPtr)) {
        case 1:
          ret = GetProxy(cPtr, true);
          break;
        case 2:
          ret = Ghost.GetProxy(cPtr, true);
          break;
        case 3:
          ret = RigidBody.GetProxy(cPtr, true);
          break;
        case 4:
          ret = Vehicle.GetProxy(cPtr, true);
          break;
        case 5:
          ret = Airplane.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public static Engine.Physics.Collider FromGeometryOf(Engine.Graphics.NullObject arg0, Engine.Graphics.ObjectFlags flags, int renderMask, ShapeType shapeType, float surfaceLayerDepth) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_FromGeometryOf__SWIG_4(Engine.Graphics.NullObject.GetCPtr(arg0), (int)flags, renderMask, (int)shapeType, surfaceLayerDepth);
    Engine.Physics.Collider ret = null;
    if (cPtr != System.IntPtr.Zero) {
      switch (TypeId.GetColliderTypeId(cPtr)) {
        case 1:
          ret = GetProxy(cPtr, true);
          break;
        case 2:
          ret = Ghost.GetProxy(cPtr, true);
          break;
        case 3:
          ret = RigidBody.GetProxy(cPtr, true);
          break;
        case 4:
          ret = Vehicle.GetProxy(cPtr, true);
          break;
        case 5:
          ret = Airplane.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public static Engine.Physics.Collider FromGeometryOf(Engine.Graphics.NullObject arg0, Engine.Graphics.ObjectFlags flags, int renderMask, ShapeType shapeType, float surfaceLayerDepth, Engine.Math.ConvexDecompositionOptions options) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_FromGeometryOf__SWIG_5(Engine.Graphics.NullObject.GetCPtr(arg0), (int)flags, renderMask, (int)shapeType, surfaceLayerDepth, ref options);
    Engine.Physics.Collider ret = null;
    if (cPtr != System.IntPtr.Zero) {
      switch (TypeId.GetColliderTypeId(cPtr)) {
        case 1:
          ret = GetProxy(cPtr, true);
          break;
        case 2:
          ret = Ghost.GetProxy(cPtr, true);
          break;
        case 3:
          ret = RigidBody.GetProxy(cPtr, true);
          break;
        case 4:
          ret = Vehicle.GetProxy(cPtr, true);
          break;
        case 5:
          ret = Airplane.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public static Engine.Physics.Collider CreateBox(string name, Engine.Math.Vector3 extents) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_CreateBox(name, ref extents);
    Engine.Physics.Collider ret = null;
    if (cPtr != System.IntPtr.Zero) {
      // Same factory pattern as FromGeometryOf: the returned wrapper owns the new collider, and an
      // unrecognised type id gives null.
      switch (TypeId.GetColliderTypeId(cPtr)) {
        case 1:
          ret = GetProxy(cPtr, true);
          break;
        case 2:
          ret = Ghost.GetProxy(cPtr, true);
          break;
        case 3:
          ret = RigidBody.GetProxy(cPtr, true);
          break;
        case 4:
          ret = Vehicle.GetProxy(cPtr, true);
          break;
        case 5:
          ret = Airplane.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public static Engine.Physics.Collider CreateSphere(string name, float radius) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_CreateSphere(name, radius);
    Engine.Physics.Collider ret = null;
    if (cPtr != System.IntPtr.Zero) {
      switch (TypeId.GetColliderTypeId(cPtr)) {
        case 1:
          ret = GetProxy(cPtr, true);
          break;
        case 2:
          ret = Ghost.GetProxy(cPtr, true);
          break;
        case 3:
          ret = RigidBody.GetProxy(cPtr, true);
          break;
        case 4:
          ret = Vehicle.GetProxy(cPtr, true);
          break;
        case 5:
          ret = Airplane.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public static Engine.Physics.Collider CreateCylinder(string name, float radius, float height) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_CreateCylinder(name, radius, height);
    Engine.Physics.Collider ret = null;
    if (cPtr != System.IntPtr.Zero) {
      switch (TypeId.GetColliderTypeId(cPtr)) {
        case 1:
          ret = GetProxy(cPtr, true);
          break;
        case 2:
          ret = Ghost.GetProxy(cPtr, true);
          break;
        case 3:
          ret = RigidBody.GetProxy(cPtr, true);
          break;
        case 4:
          ret = Vehicle.GetProxy(cPtr, true);
          break;
        case 5:
          ret = Airplane.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public static Engine.Physics.Collider CreateCapsule(string name, float radius, float height) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_CreateCapsule(name, radius, height);
    Engine.Physics.Collider ret = null;
    if (cPtr != System.IntPtr.Zero) {
      switch (TypeId.GetColliderTypeId(cPtr)) {
        case 1:
          ret = GetProxy(cPtr, true);
          break;
        case 2:
          ret = Ghost.GetProxy(cPtr, true);
          break;
        case 3:
          ret = RigidBody.GetProxy(cPtr, true);
          break;
        case 4:
          ret = Vehicle.GetProxy(cPtr, true);
          break;
        case 5:
          ret = Airplane.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public static Engine.Physics.Collider CreateCone(string name, float radius, float height) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_CreateCone(name, radius, height);
    Engine.Physics.Collider ret = null;
    if (cPtr != System.IntPtr.Zero) {
      switch (TypeId.GetColliderTypeId(cPtr)) {
        case 1:
          ret = GetProxy(cPtr, true);
          break;
        case 2:
          ret = Ghost.GetProxy(cPtr, true);
          break;
        case 3:
          ret = RigidBody.GetProxy(cPtr, true);
          break;
        case 4:
          ret = Vehicle.GetProxy(cPtr, true);
          break;
        case 5:
          ret = Airplane.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public virtual Engine.Physics.Collider Clone() {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_Clone(swigCPtr);
    Engine.Physics.Collider ret = null;
    if (cPtr != System.IntPtr.Zero) {
      // The copy is owned by the returned wrapper and is typed by its native type id, so cloning a
      // RigidBody yields a RigidBody wrapper.
      switch (TypeId.GetColliderTypeId(cPtr)) {
        case 1:
          ret = GetProxy(cPtr, true);
          break;
        case 2:
          ret = Ghost.GetProxy(cPtr, true);
          break;
        case 3:
          ret = RigidBody.GetProxy(cPtr, true);
          break;
        case 4:
          ret = Vehicle.GetProxy(cPtr, true);
          break;
        case 5:
          ret = Airplane.GetProxy(cPtr, true);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  private String GetName() {
    // The native name is read as an ANSI string. A zero pointer gives null.
    return Marshal.PtrToStringAnsi(Engine.Physics.Intermediary.Collider_GetName(swigCPtr));
  }

  private void SetName(String name) {
    Engine.Physics.Intermediary.Collider_SetName(swigCPtr, name);
  }

  private bool InternalHasOwner() {
    bool ret = Engine.Physics.Intermediary.Collider_InternalHasOwner(swigCPtr);
    return ret;
  }

  private Engine.Physics.CollisionSpace GetOwner() {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_GetOwner(swigCPtr);
    Engine.Physics.CollisionSpace ret = null;
    if (cPtr != System.IntPtr.Zero) {
      // The collision space is not owned by the collider, so the returned proxy is non-owning. A
      // DynamicsWorld owner comes back as a DynamicsWorld wrapper.
      switch (TypeId.GetCollisionSpaceTypeId(cPtr)) {
        case 1:
          ret = CollisionSpace.GetProxy(cPtr, false);
          break;
        case 2:
          ret = DynamicsWorld.GetProxy(cPtr, false);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  private int GetShapeCount() {
    int ret = Engine.Physics.Intermediary.Collider_GetShapeCount(swigCPtr);
    return ret;
  }

  private int GetIndexOfShape(Engine.Physics.Shape shape) {
    int ret = Engine.Physics.Intermediary.Collider_GetIndexOfShape(swigCPtr, Engine.Physics.Shape.GetCPtr(shape));
    return ret;
  }

  private Engine.Physics.Shape GetShape() {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_GetShape__SWIG_0(swigCPtr);
    // Shapes belong to the collider, so these proxies are non-owning.
    Shape ret = (cPtr == IntPtr.Zero) ? null : Shape.GetProxy(cPtr, false);
    return ret;
  }

  private Engine.Physics.Shape GetShape(int index) {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_GetShape__SWIG_1(swigCPtr, index);
    Shape ret = (cPtr == IntPtr.Zero) ? null : Shape.GetProxy(cPtr, false);
    return ret;
  }

  private Engine.Math.Vector3 GetCenterOfMass() {
    Engine.Math.Vector3 ret = Engine.Physics.Intermediary.Collider_GetCenterOfMass(swigCPtr);
    return ret;
  }

  private Engine.Math.AxisAlignedBox GetBounds() {
    Engine.Math.AxisAlignedBox ret = Engine.Physics.Intermediary.Collider_GetBounds(swigCPtr);
    return ret;
  }

  private bool GetCollisionDetection() {
    bool ret = Engine.Physics.Intermediary.Collider_GetCollisionDetection(swigCPtr);
    return ret;
  }

  private void SetCollisionDetection(bool collisionDetection) {
    Engine.Physics.Intermediary.Collider_SetCollisionDetection(swigCPtr, collisionDetection);
  }

  private int GetCollisionCategory() {
    int ret = Engine.Physics.Intermediary.Collider_GetCollisionCategory(swigCPtr);
    return ret;
  }

  private void SetCollisionCategory(int categoryBits) {
    Engine.Physics.Intermediary.Collider_SetCollisionCategory(swigCPtr, categoryBits);
  }

  private int GetCollisionMask() {
    int ret = Engine.Physics.Intermediary.Collider_GetCollisionMask(swigCPtr);
    return ret;
  }

  private void SetCollisionMask(int collisionMask) {
    Engine.Physics.Intermediary.Collider_SetCollisionMask(swigCPtr, collisionMask);
  }

  private bool GetCollisionResponse() {
    bool ret = Engine.Physics.Intermediary.Collider_GetCollisionResponse(swigCPtr);
    return ret;
  }

  private void SetCollisionResponse(bool collisionResponse) {
    Engine.Physics.Intermediary.Collider_SetCollisionResponse(swigCPtr, collisionResponse);
  }

  private float GetFrictionCoefficient() {
    float ret = Engine.Physics.Intermediary.Collider_GetFrictionCoefficient(swigCPtr);
    return ret;
  }

  private void SetFrictionCoefficient(float friction) {
    Engine.Physics.Intermediary.Collider_SetFrictionCoefficient(swigCPtr, friction);
  }

  private float GetRestitutionCoefficient() {
    float ret = Engine.Physics.Intermediary.Collider_GetRestitutionCoefficient(swigCPtr);
    return ret;
  }

  private void SetRestitutionCoefficient(float restitution) {
    Engine.Physics.Intermediary.Collider_SetRestitutionCoefficient(swigCPtr, restitution);
  }

  private Engine.Math.AffineTransform GetTransformation() {
    Engine.Math.AffineTransform ret = Engine.Physics.Intermediary.Collider_GetTransformation(swigCPtr);
    return ret;
  }

  private Engine.Math.Matrix3 GetOrientation() {
    Engine.Math.Matrix3 ret = Engine.Physics.Intermediary.Collider_GetOrientation(swigCPtr);
    return ret;
  }

  private Engine.Math.Vector3 GetPosition() {
    Engine.Math.Vector3 ret = Engine.Physics.Intermediary.Collider_GetPosition(swigCPtr);
    return ret;
  }

  private void SetTransformation(Engine.Math.AffineTransform matrix) {
    Engine.Physics.Intermediary.Collider_SetTransformation__SWIG_0(swigCPtr, ref matrix);
  }

  private void SetTransformation(Engine.Math.AffineTransform matrix, bool orthogonalMatrix) {
    Engine.Physics.Intermediary.Collider_SetTransformation__SWIG_1(swigCPtr, ref matrix, orthogonalMatrix);
  }

  private void SetOrientation(Engine.Math.Matrix3 matrix) {
    Engine.Physics.Intermediary.Collider_SetOrientation__SWIG_0(swigCPtr, ref matrix);
  }

  private void SetOrientation(Engine.Math.Matrix3 matrix, bool orthogonalMatrix) {
    Engine.Physics.Intermediary.Collider_SetOrientation__SWIG_1(swigCPtr, ref matrix, orthogonalMatrix);
  }

  private void SetPosition(Engine.Math.Vector3 vector) {
    Engine.Physics.Intermediary.Collider_SetPosition(swigCPtr, ref vector);
  }

  private Engine.Graphics.SpatialObject GetLink() {
    IntPtr cPtr = Engine.Physics.Intermediary.Collider_GetLink(swigCPtr);
    Engine.Graphics.SpatialObject ret = null;
    if (cPtr != System.IntPtr.Zero) {
      // The linked object is not owned by the collider, so a non-owning proxy of its most-derived
      // type is returned. An unrecognised type id yields null.
      switch (Engine.Graphics.TypeId.GetSpatialObjectTypeId(cPtr)) {
        case 1:
          ret = Engine.Graphics.SpatialObject.GetProxy(cPtr, false);
          break;
        case 2:
          ret = Engine.Graphics.Projector.GetProxy(cPtr, false);
          break;
        case 3:
          ret = Engine.Graphics.Camera.GetProxy(cPtr, false);
          break;
        case 4:
          ret = Engine.Graphics.Light.GetProxy(cPtr, false);
          break;
        case 5:
          ret = Engine.Graphics.Joint.GetProxy(cPtr, false);
          break;
        case 6:
          ret = Engine.Graphics.NullObject.GetProxy(cPtr, false);
          break;
        case 7:
          ret = Engine.Graphics.Aggregate.GetProxy(cPtr, false);
          break;
        case 8:
          ret = Engine.Graphics.Scene.GetProxy(cPtr, false);
          break;
        case 9:
          ret = Engine.Graphics.GeometricObject.GetProxy(cPtr, false);
          break;
        case 10:
          ret = Engine.Graphics.RiggedObject.GetProxy(cPtr, false);
          break;
        default:
          break;
      }
    }
    return ret;
  }

  public void Link(Engine.Graphics.SpatialObject spatialObject, bool obtainTransformation) {
    Engine.Physics.Intermediary.Collider_Link__SWIG_0(swigCPtr, Engine.Graphics.SpatialObject.GetCPtr(spatialObject), obtainTransformation);
  }

  public void Link(Engine.Graphics.SpatialObject spatialObject) {
    Engine.Physics.Intermediary.Collider_Link__SWIG_1(swigCPtr, Engine.Graphics.SpatialObject.GetCPtr(spatialObject));
  }

  public void Unlink() {
    Engine.Physics.Intermediary.Collider_Unlink(swigCPtr);
  }

  public bool CastRay(Engine.Math.Segment segment, RayCastMode mode, out Engine.Physics.ContactPoint contactPoint) {
    // segment is passed by ref only for marshalling. Changes made through it do not reach the
    // caller's variable.
    bool ret = Engine.Physics.Intermediary.Collider_CastRay(swigCPtr, ref segment, (int)mode, out contactPoint);
    return ret;
  }

  /// <summary>
  ///  Collection providing access to the shapes of the collider.
  /// 
  ///  <para>
  ///  The collection provides read-only access to all shapes. Thus, only a
  ///  length calculation and a traversal of the collection is supported.
  ///  </para>
  /// </summary>
  [System.ComponentModel.Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public sealed class ShapeCollection :
    System.Collections.Generic.ICollection<Shape>,
    System.Collections.ICollection
  {
    /// <summary>
    /// Every member reads the collider's native state anew, so two calls can see different counts
    /// if the shapes change in between.
    /// </summary>
    private Collider owner_;

    internal ShapeCollection(Collider owner) {
      owner_ = owner;
    }

    System.Collections.Generic.IEnumerator<Shape>
    System.Collections.Generic.IEnumerable<Shape>.GetEnumerator() {
      // The count is read once when enumeration starts. Each element is then fetched by index.
      for (int i = 0, n = owner_.GetShapeCount(); i < n; ++i) {
        yield return owner_.GetShape(i);
      }
      yield break;
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return ((System.Collections.Generic.IEnumerable<Shape>)this).GetEnumerator();
    }

    /// <summary>
    ///  Test if the collection is empty.
    /// </summary>
    public bool IsEmpty {
      get {
        return (owner_.GetShapeCount() == 0);
      }
    }

    /// <summary>
    ///  The number of stored shapes.
    /// 
    ///  <para>
    ///  This property provides read-only access to the number of shapes that are
    ///  stored in the collection.
    ///  </para>
    /// </summary>
    public int Count {
      get {
        return owner_.GetShapeCount();
      }
    }

    bool System.Collections.ICollection.IsSynchronized {
      get {
        // No locking is done; callers must synchronize through SyncRoot themselves.
        return false;
      }
    }

    /// <summary>
    ///  Always returns this object
    /// </summary>
    object System.Collections.ICollection.SyncRoot {
      get {
        return this;
      }
    }

    /// <summary>
    ///  Property indicating that the collection is read-only
    /// 
    ///  <para>
    ///  As all values stored by this collection are inherently owned by the
    ///  collider, no modification of the collection is permitted. All methods
    ///  that modify the content of the collection will throw an execption.
    ///  </para>
    /// </summary>
    public bool IsReadOnly {
      get {
        return true;
      }
    }

    void System.Collections.Generic.ICollection<Shape>.Add(Shape item) {
      // The collection is read-only, as IsReadOnly reports, so every mutator throws
      // NotSupportedException.
      throw new System.NotSupportedException();
    }

    void System.Collections.Generic.ICollection<Shape>.Clear() {
      throw new System.NotSupportedException();
    }

    bool System.Collections.Generic.ICollection<Shape>.Remove(Shape item) {
      throw new System.NotSupportedException();
    }

    /// <summary>
    ///  Test if a value is stored in this collection
    /// 
    ///  <para>
    ///  This method returns <c>true</c> if the value passed as arguments is
    ///  stored in this collection object. The comparison uses the 'handle' of
    ///  the objects. Thus, two references to objects representing the same
    ///  shape are considered equal.
    ///  </para>
    /// </summary>
    /// <param name="item">
    ///  Item to search for.
    /// </param>
    public bool Contains(Shape item) {
      // Native index lookup; a negative result means not found.
      return (owner_.GetIndexOfShape(item) >= 0);
    }

    /// <summary>
    ///  Copy objects stored in this collection to an array
    /// 
    ///  <para>
    ///  This method copies all objects stored in this collection (starting at
    ///  the first element) in an array.
    ///  </para>
    /// </summary>
    /// <param name="arrayIndex">
    ///  The start index at which the elements are stored.
    /// </param>
    /// <param name="array">
    ///  The destination array.
    /// </param>
    public void CopyTo(Shape[] array, int arrayIndex) {
      int count = owner_.GetShapeCount();
      // Example: with 3 shapes, arrayIndex 2 and array length 4, 2 + 3 = 5 > 4, so this throws.
      // The Rank test can never fail for Shape[]. A null array throws NullReferenceException at
      // array.Rank.
      if (array.Rank != 1 || arrayIndex < 0 || (arrayIndex + count) > array.Length) {
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      }
      for (int i = 0; i != count; ++i) { 
        array[arrayIndex + i] = owner_.GetShape(i);
      }
    }

    void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
      int count = owner_.GetShapeCount();
      // Here the Rank test matters: a multi-dimensional array throws ArgumentOutOfRangeException
      // under the name "arrayIndex".
      if (array.Rank != 1 || arrayIndex < 0 || (arrayIndex + count) > array.Length) {
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      }
      for (int i = 0; i != count; ++i) { 
        // Array.SetValue throws InvalidCastException if the array's element type cannot hold a
        // Shape.
        array.SetValue(owner_.GetShape(i), arrayIndex + i);
      }
    }

    /// <summary>
    ///  Search for the index of an element
    /// 
    ///  <para>
    ///  This method searches for the index of an element. Returns a negative
    ///  value if the element could not be found.
    ///  </para>
    /// </summary>
    public int IndexOf(Shape item) {
      return owner_.GetIndexOfShape(item);
    }

    /// <summary>
    ///  Index access.
    /// 
    ///  <para>
    ///  This index provides read-only access to the shape objects that are
    ///  stored in the collection.
    ///  </para>
    /// </summary>
    public Shape this[int index] {
      get {
        // The range is checked in managed code before the native call. A negative index or one at
        // or past the count throws.
        if (index < 0 || index >= owner_.GetShapeCount()) {
          throw new System.ArgumentOutOfRangeException("index");
        }
        return owner_.GetShape(index);
      }
    }

    /// <summary>
    ///  Convert the collection to an array.
    /// 
    ///  <para>
    ///  This method converts the references to the objects stored in the
    ///  collection into an array of references.
    ///  </para>
    /// </summary>
    public Shape[] ToArray() {
      int count = owner_.GetShapeCount();
      // With no shapes, this returns an empty array rather than null.
      Shape[] array = new Shape[count];
      for (int i = 0; i != count; ++i) {
        array[i] = owner_.GetShape(i);
      }
      return array;
    }
  }
}

}
