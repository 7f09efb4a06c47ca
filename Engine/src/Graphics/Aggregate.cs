/*
 * Wraps a native aggregate through Intermediary calls keyed by the native pointer in swigCPtr,
 * while the base NullObject holds the same object upcast to its type. GetProxy returns a new
 * owning wrapper when the caller takes the memory, and otherwise reuses a cached non-owning one
 * per pointer. Wrappers compare and hash by that pointer, so two wrappers of one native object are
 * equal. The Objects, Cameras and Lights views store only the aggregate and call its private
 * methods on every access.
 */
namespace Engine.Graphics {
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

/// <summary>
/// Managed proxy for a native aggregate: a node that owns a set of objects, cameras and lights.
/// Objects added to it are owned by it and deleted with it.
/// </summary>
public class Aggregate : NullObject {
  private HandleRef swigCPtr;
  /// <summary>
  /// Created on first use of the matching property and then reused; they hold no items, so their
  /// contents always come from the native side.
  /// </summary>
  private NullObjectCollection objects_;
  private CameraCollection cameras_;
  private LightCollection lights_;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal Aggregate(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.Aggregate_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(Aggregate obj) {
    // A null wrapper becomes a zero handle, so a native call receives a null pointer rather than
    // this method throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Delete runs only while this wrapper owns the memory, and the handle is zeroed after the
    // first pass, so a later Dispose or the finalizer skips the delete and a native object is
    // deleted at most once from here.
    if(swigCPtr.Handle != IntPtr.Zero) {
      if(swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  public static bool operator ==(Aggregate lhs, Aggregate rhs) {
    if(ReferenceEquals(lhs, rhs)) return true;
    // The object casts make these null checks compare references instead of calling this operator
    // again.
    if((object)lhs == null || (object)rhs == null) return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(Aggregate lhs, Aggregate rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == other as Aggregate;
  }

  public override int GetHashCode() {
    // Hashing the handle matches the handle comparison in ==, so equal wrappers land in the same
    // bucket.
    return swigCPtr.Handle.GetHashCode();
  }

  /// <summary>
  /// Cache of non-owning wrappers by native pointer, created on the first non-owning lookup and
  /// shared by all Aggregate wrappers.
  /// </summary>
  static Dictionary<IntPtr, Aggregate> proxies;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Aggregate GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if(cPtr == IntPtr.Zero) return null;
    // Owning wrappers skip the cache and are new on every call, so only non-owning wrappers are
    // ever shared.
    if(cMemoryOwn) return new Aggregate(cPtr, true);
    if(proxies == null) proxies = new Dictionary<IntPtr, Aggregate>();
    Aggregate proxy;
    if(!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new Aggregate(cPtr, false);
      // At 1024 entries the whole cache is emptied before the add; a later lookup of a dropped
      // pointer builds a new wrapper, which is a different object but still equal under ==.
      if(proxies.Count >= 1024) proxies.Clear();
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    // Removes the cached wrapper for a pointer so a later GetProxy builds a fresh one; a zero
    // pointer or a cache not yet built is ignored.
    if(cPtr != IntPtr.Zero && proxies != null) proxies.Remove(cPtr);
  }

  ~Aggregate() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_Aggregate(swigCPtr);
  }

  public Aggregate(string name) : this(Intermediary.new_Aggregate__SWIG_0(name), true) {
  }

  public Aggregate() : this(Intermediary.new_Aggregate__SWIG_1(), true) {
  }

  /// <summary>
  /// The objects of the aggregate. Created on first use; it reads the native list on each call.
  /// </summary>
  public NullObjectCollection Objects {
    get {
      if(objects_ == null) objects_ = new NullObjectCollection(this);
      return objects_;
    }
  }

  public CameraCollection Cameras {
    get {
      if(cameras_ == null) cameras_ = new CameraCollection(this);
      return cameras_;
    }
  }

  public LightCollection Lights {
    get {
      if(lights_ == null) lights_ = new LightCollection(this);
      return lights_;
    }
  }

  private int GetObjectCount() {
    return Intermediary.Aggregate_GetObjectCount(swigCPtr);
  }

  private int GetIndexOfObject(NullObject obj) {
    return Intermediary.Aggregate_GetIndexOfObject(swigCPtr, NullObject.GetCPtr(obj));
  }

  /// <summary>
  /// The wrapper class follows the native type id; an unknown id gives null.
  /// </summary>
  private static NullObject WrapObject(IntPtr cPtr) {
    if(cPtr == IntPtr.Zero) return null;
    // Each case goes through that class's GetProxy without ownership, so repeated lookups of one
    // native object return the same cached wrapper of the matching subclass.
    switch(TypeId.GetNullObjectTypeId(cPtr)) {
      case 1: return NullObject.GetProxy(cPtr, false);
      case 2: return Aggregate.GetProxy(cPtr, false);
      case 3: return Scene.GetProxy(cPtr, false);
      case 4: return GeometricObject.GetProxy(cPtr, false);
      case 5: return RiggedObject.GetProxy(cPtr, false);
    }
    return null;
  }

  private NullObject GetObject(int index) {
    return WrapObject(Intermediary.Aggregate_GetObject(swigCPtr, index));
  }

  private NullObject FindObject(string name) {
    return WrapObject(Intermediary.Aggregate_FindObject(swigCPtr, name));
  }

  /// <summary>
  /// The aggregate takes the object's native memory; the wrapper stops owning it.
  /// </summary>
  private void AddObject(NullObject DISOWN) {
    Intermediary.Aggregate_AddObject(swigCPtr, NullObject.GetCPtrAndDisownCMemory(DISOWN));
  }

  /// <summary>
  /// On success the wrapper owns the object again.
  /// </summary>
  private bool RemoveObject(NullObject OWN) {
    return Intermediary.Aggregate_RemoveObject(swigCPtr, NullObject.GetCPtrAndOwnCMemory(OWN, this));
  }

  private void RemoveObjectAt(int index) {
    Intermediary.Aggregate_RemoveObjectAt(swigCPtr, index);
  }

  private int GetCameraCount() {
    return Intermediary.Aggregate_GetCameraCount(swigCPtr);
  }

  private int GetIndexOfCamera(Camera camera) {
    return Intermediary.Aggregate_GetIndexOfCamera(swigCPtr, Camera.GetCPtr(camera));
  }

  private Camera GetCamera(int index) {
    // Cameras and lights have one wrapper class each, so no type id is read; a zero pointer gives
    // null.
    IntPtr cPtr = Intermediary.Aggregate_GetCamera(swigCPtr, index);
    return (cPtr == IntPtr.Zero) ? null : Camera.GetProxy(cPtr, false);
  }

  private void AddCamera(Camera DISOWN) {
    Intermediary.Aggregate_AddCamera(swigCPtr, Camera.GetCPtrAndDisownCMemory(DISOWN));
  }

  private bool RemoveCamera(Camera OWN) {
    return Intermediary.Aggregate_RemoveCamera(swigCPtr, Camera.GetCPtrAndOwnCMemory(OWN, this));
  }

  private void RemoveCameraAt(int index) {
    Intermediary.Aggregate_RemoveCameraAt(swigCPtr, index);
  }

  private int GetLightCount() {
    return Intermediary.Aggregate_GetLightCount(swigCPtr);
  }

  private Light GetLight(int index) {
    IntPtr cPtr = Intermediary.Aggregate_GetLight(swigCPtr, index);
    return (cPtr == IntPtr.Zero) ? null : Light.GetProxy(cPtr, false);
  }

  private void AddLight(Light DISOWN) {
    Intermediary.Aggregate_AddLight(swigCPtr, Light.GetCPtrAndDisownCMemory(DISOWN));
  }

  private bool RemoveLight(Light OWN) {
    return Intermediary.Aggregate_RemoveLight(swigCPtr, Light.GetCPtrAndOwnCMemory(OWN, this));
  }

  private void ClearLights() {
    Intermediary.Aggregate_ClearLights(swigCPtr);
  }

  /// <summary>
  /// Live view of the aggregate's objects; it stores only the owner.
  /// </summary>
  public sealed class NullObjectCollection : IEnumerable<NullObject> {
    private Aggregate owner_;

    internal NullObjectCollection(Aggregate owner) {
      owner_ = owner;
    }

    /// <summary>
    /// Items are read by index one at a time, so with a count of 3 GetObject is called for 0, 1 and
    /// 2 even if the native list changes meanwhile.
    /// </summary>
    IEnumerator<NullObject> IEnumerable<NullObject>.GetEnumerator() {
      // The count is read once, when enumeration starts.
      for(int i = 0, count = owner_.GetObjectCount(); i < count; ++i)
        yield return owner_.GetObject(i);
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return ((IEnumerable<NullObject>)this).GetEnumerator();
    }

    public int Count {
      get { return owner_.GetObjectCount(); }
    }

    public NullObject this[int index] {
      get {
        // The bound is the native count at the moment of the call, so an index equal to Count
        // throws ArgumentOutOfRangeException before any native call is made.
        if(index < 0 || index >= owner_.GetObjectCount()) throw new ArgumentOutOfRangeException("index");
        return owner_.GetObject(index);
      }
    }

    public NullObject FindByName(string name) {
      return owner_.FindObject(name);
    }

    /// <summary>
    /// Null and objects that already have an owner are refused.
    /// </summary>
    public void Add(NullObject item) {
      if(item == null || item.HasOwner) throw new InvalidOperationException();
      owner_.AddObject(item);
    }

    public bool Remove(NullObject item) {
      return owner_.RemoveObject(item);
    }

    public void RemoveAt(int index) {
      if(index < 0 || index >= owner_.GetObjectCount()) throw new ArgumentOutOfRangeException("index");
      owner_.RemoveObjectAt(index);
    }

    public int IndexOf(NullObject item) {
      // A null item passes as a zero pointer through GetCPtr; the index returned comes straight
      // from native code.
      return owner_.GetIndexOfObject(item);
    }
  }

  /// <summary>
  /// Live view of the aggregate's cameras; it stores only the owner.
  /// </summary>
  public sealed class CameraCollection : IEnumerable<Camera> {
    private Aggregate owner_;

    internal CameraCollection(Aggregate owner) {
      owner_ = owner;
    }

    IEnumerator<Camera> IEnumerable<Camera>.GetEnumerator() {
      // As with objects, the count is read once when enumeration starts.
      for(int i = 0, count = owner_.GetCameraCount(); i < count; ++i)
        yield return owner_.GetCamera(i);
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return ((IEnumerable<Camera>)this).GetEnumerator();
    }

    public int Count {
      get { return owner_.GetCameraCount(); }
    }

    public Camera this[int index] {
      get {
        if(index < 0 || index >= owner_.GetCameraCount()) throw new ArgumentOutOfRangeException("index");
        return owner_.GetCamera(index);
      }
    }

    public void Add(Camera item) {
      // Null and cameras that already have an owner are refused, as for objects.
      if(item == null || item.HasOwner) throw new InvalidOperationException();
      owner_.AddCamera(item);
    }

    public bool Remove(Camera item) {
      return owner_.RemoveCamera(item);
    }

    public void RemoveAt(int index) {
      if(index < 0 || index >= owner_.GetCameraCount()) throw new ArgumentOutOfRangeException("index");
      owner_.RemoveCameraAt(index);
    }

    public int IndexOf(Camera item) {
      return owner_.GetIndexOfCamera(item);
    }
  }

  /// <summary>
  /// Live view of the aggregate's lights; it stores only the owner.
  /// </summary>
  public sealed class LightCollection : IEnumerable<Light> {
    private Aggregate owner_;

    internal LightCollection(Aggregate owner) {
      owner_ = owner;
    }

    /// <summary>
    /// The light view reads the count once, like the others, but has no indexer, IndexOf or
    /// RemoveAt.
    /// </summary>
    IEnumerator<Light> IEnumerable<Light>.GetEnumerator() {
      for(int i = 0, count = owner_.GetLightCount(); i < count; ++i)
        yield return owner_.GetLight(i);
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return ((IEnumerable<Light>)this).GetEnumerator();
    }

    public int Count {
      get { return owner_.GetLightCount(); }
    }

    public void Add(Light item) {
      if(item == null || item.HasOwner) throw new InvalidOperationException();
      owner_.AddLight(item);
    }

    public bool Remove(Light item) {
      return owner_.RemoveLight(item);
    }

    public void Clear() {
      // Clears all lights in one native call; the object and camera views offer no such method.
      owner_.ClearLights();
    }
  }
}

}
