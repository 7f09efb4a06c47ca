/*
 * Wraps a native joint in a managed proxy that holds its pointer in a HandleRef and records
 * whether it owns the native memory. Proxies that own memory are created fresh each time, while
 * non-owning ones come from a static cache keyed by pointer, so repeated lookups of the same
 * native joint usually return the same object. Ownership moves between this proxy and the native
 * side through DisownCMemory and OwnCMemory, and Dispose deletes the native joint only while this
 * proxy owns it. Properties forward to private accessors that each make one Intermediary call on
 * the stored pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Engine.Graphics {

public class Joint : SpatialObject {
  /// <summary>
  /// Cache of non-owning proxies, created on first use. Owning proxies are never stored here.
  /// </summary>
  private static System.Collections.Generic.Dictionary<IntPtr, Joint> proxies;
  /// <summary>
  /// Pointer to the native joint. The base class receives the upcast pointer instead, so the two
  /// handles can differ.
  /// </summary>
  private HandleRef swigCPtr;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal Joint(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.Joint_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(Joint obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    if (swigCPtr.Handle != IntPtr.Zero) {
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      // Zeroing the handle makes a second call skip the delete, for example when the finalizer
      // runs after an explicit Dispose.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  public static bool operator==(Joint lhs, Joint rhs) {
    if (Object.ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    // Two distinct proxies for one native joint compare equal, which matters because owning
    // proxies are never cached.
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }
  
  public static bool operator!=(Joint lhs, Joint rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == (other as Joint);
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Joint GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero)
      return null;
    if (cMemoryOwn)
      return new Joint(cPtr, true);
    if (proxies == null)
      proxies = new System.Collections.Generic.Dictionary<IntPtr, Joint>();
    Joint proxy;
    if (!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new Joint(cPtr, false);
      // The cache is emptied whole when it reaches 1024 entries, so the 1025th distinct pointer
      // clears all 1024 and leaves one entry. Dropped proxies stay usable and still compare equal
      // by handle.
      if (proxies.Count >= 1024)
        proxies.Clear();
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    if (cPtr != IntPtr.Zero && proxies != null)
      proxies.Remove(cPtr);
  }

  ~Joint() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_Joint(swigCPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndDisownCMemory(Joint obj) {
    if (obj == null)
      return new HandleRef(null, IntPtr.Zero);
    // Ownership passes to the native receiver only when this proxy owns the memory and has no
    // owner. In every other case the pointer is returned and the flags are left unchanged.
    if (!obj.swigCMemOwn)
      return obj.swigCPtr;
    if (obj.HasOwner)
      return obj.swigCPtr;
    obj.DisownCMemory();
    return obj.swigCPtr;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndOwnCMemory(Joint obj, RiggedObject owner) {
    if (obj == null)
      return new HandleRef(null, IntPtr.Zero);
    if (obj.swigCMemOwn)
      return obj.swigCPtr;
    // Ownership is taken back only when the native joint's current owner is the given rigged
    // object. A joint owned by anything else keeps its state.
    if (Intermediary.Joint_GetOwner(obj.swigCPtr) != RiggedObject.GetCPtr(owner).Handle)
      return obj.swigCPtr;
    obj.OwnCMemory();
    return obj.swigCPtr;
  }
  
  [System.ComponentModel.Browsable(false)]
  public RiggedObject Owner {
    get {
      return GetOwner();
    }
  }

  public Engine.Math.Axis Direction {
    set {
      SetDirection(value);
    }
    get {
      return GetDirection();
    }
  }

  public Engine.Math.AffineTransform InverseBindTransformation {
    set {
      SetInverseBindTransformation(value);
    }
    get {
      return GetInverseBindTransformation();
    }
  }

  public Engine.Math.AffineTransform GetVertexTransformation(ReferenceFrame frame) {
    // The World frame is refused here. World-space results come from VertexWorldTransformation
    // instead.
    if (frame == ReferenceFrame.World)
      throw new System.InvalidOperationException();
    return InternalGetVertexTransformation(frame);
  }

  [System.ComponentModel.Browsable(false)]
  public Engine.Math.AffineTransform VertexWorldTransformation {
    get {
      return GetVertexWorldTransformation();
    }
  }

  public Joint(string name) : this(Intermediary.new_Joint__SWIG_0(name), true) {
  }

  public Joint() : this(Intermediary.new_Joint__SWIG_1(), true) {
  }

  public Joint(string name, Engine.Math.Axis direction) : this(Intermediary.new_Joint__SWIG_2(name, (int)direction), true) {
  }

  public override SpatialObject Clone() {
    IntPtr cPtr = Intermediary.Joint_Clone(swigCPtr);
    // The clone is a new native object, so its proxy owns it and disposing that proxy deletes it.
    Joint ret = (cPtr == IntPtr.Zero) ? null : Joint.GetProxy(cPtr, true);
    return ret;
  }

  private RiggedObject GetOwner() {
    IntPtr cPtr = Intermediary.Joint_GetOwner(swigCPtr);
    // The owner proxy does not own the native rigged object, so disposing it leaves the object
    // alive.
    RiggedObject ret = (cPtr == IntPtr.Zero) ? null : RiggedObject.GetProxy(cPtr, false);
    return ret;
  }

  private Engine.Math.Axis GetDirection() {
    return (Engine.Math.Axis)Intermediary.Joint_GetDirection(swigCPtr);
  }

  private void SetDirection(Engine.Math.Axis direction) {
    Intermediary.Joint_SetDirection(swigCPtr, (int)direction);
  }

  private Engine.Math.AffineTransform GetInverseBindTransformation() {
    return Intermediary.Joint_GetInverseBindTransformation(swigCPtr);
  }

  private void SetInverseBindTransformation(Engine.Math.AffineTransform matrix) {
    Intermediary.Joint_SetInverseBindTransformation(swigCPtr, ref matrix);
  }

  public Engine.Math.AffineTransform InternalGetVertexTransformation(ReferenceFrame frame) {
    return Intermediary.Joint_InternalGetVertexTransformation(swigCPtr, (int)frame);
  }

  private Engine.Math.AffineTransform GetVertexWorldTransformation() {
    return Intermediary.Joint_GetVertexWorldTransformation(swigCPtr);
  }

}

}
