/*
 * Wraps a native lens flare element behind a handle and forwards every property read and write
 * straight to an Intermediary call, so nothing is cached on the managed side. The swigCMemOwn flag
 * decides whether this wrapper deletes the native object when it is disposed or finalized.
 * Non-owning wrappers are kept in a static table keyed by native address, so that repeated lookups
 * return the same wrapper. Ownership moves between the managed and native sides through
 * OwnCMemory, DisownCMemory and the two GetCPtrAnd helpers, which first check the element's native
 * owner. Equality and hashing compare the native address, not the wrapper reference.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Engine.Framework;

namespace Engine.Graphics
{
public class LensFlareElement : IDisposable {
  /// <summary>
  /// Holds only non-owning wrappers, keyed by native address. GetProxy creates it on first use and
  /// fills it, and InvalidateProxy removes entries so that a later lookup for a released address
  /// does not return a stale wrapper.
  /// </summary>
  private static System.Collections.Generic.Dictionary<IntPtr, LensFlareElement> proxies;

  /// <summary>
  /// The HandleRef keeps this wrapper reachable while a native call runs. Dispose sets it to a zero
  /// handle, which is what IsDisposed reads.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose and the finalizer delete the native object through Delete. When false, the
  /// native side or another owner is responsible for it.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal bool swigCMemOwn;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal LensFlareElement(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
    // A wrapper that does not own its object has nothing to free, so its finalizer is switched off
    // from the start.
    if (!swigCMemOwn) {
      GC.SuppressFinalize(this);
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(LensFlareElement obj) {
    // A null wrapper becomes a zero handle, so native calls receive a null pointer instead of
    // throwing.
    if ((object)obj == null) { return new HandleRef(null, IntPtr.Zero); }
    return obj.swigCPtr;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void OwnCMemory() {
    if (!swigCMemOwn) {
      // Invalidate the proxy now so that it doesn't come back to us from any
      // unordered part of the garbage collection.
      InvalidateProxy(swigCPtr.Handle);
      swigCMemOwn = true;
      // Finalization was suppressed while the wrapper did not own the object. It is turned back on
      // so that an undisposed owner still deletes the native object.
      GC.ReRegisterForFinalize(this);
    }
  }
  
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void DisownCMemory() {
    if (swigCMemOwn) {
      swigCMemOwn = false;
      GC.SuppressFinalize(this);
    }
  }

  public void Dispose() {
    // The flag and the handle are read before Dispose(true) clears both of them. The branch below
    // needs their earlier values.
    bool realDispose = swigCMemOwn;
    IntPtr cPtr = swigCPtr.Handle;
    Dispose(true);
    if (realDispose) {
      GC.SuppressFinalize(this);
    } else {
      // A non-owning wrapper lives in the cache, so its entry is dropped. Otherwise GetProxy for
      // the same address would return this disposed wrapper.
      InvalidateProxy(cPtr);
    }
  }

  protected virtual void Dispose(bool disposing) {
    // The zero-handle check makes repeated Dispose calls, or a finalizer running after Dispose, do
    // nothing.
    if (swigCPtr.Handle != IntPtr.Zero) {
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      // The handle is cleared whether or not this wrapper owned the object, so IsDisposed becomes
      // true in both cases.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  // This property is implemented because SWIG has no other way to determine if a proxy represents a destructed object.
  [NonSerializable]
  [Browsable(false)]
  public bool IsDisposed {
    get {
      return swigCPtr.Handle == IntPtr.Zero;
    }
  }

  /// <summary>
  /// Two different wrappers for the same native address compare equal. Two disposed wrappers also
  /// compare equal, because both hold a zero handle.
  /// </summary>
  public static bool operator==(LensFlareElement lhs, LensFlareElement rhs) {
    if (Object.ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator!=(LensFlareElement lhs, LensFlareElement rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    // Anything that is not a LensFlareElement becomes null here, and null is never equal to a live
    // this.
    return other as LensFlareElement == this;
  }

  public override int GetHashCode() {
    // Hashing the native address keeps GetHashCode consistent with ==, so equal wrappers share a
    // hash.
    return swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static LensFlareElement GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero)
      return null;
    // An owning wrapper is always created new and never cached, so each one can delete its object
    // independently.
    if (cMemoryOwn)
      return new LensFlareElement(cPtr, true);
    if (proxies == null) {
      proxies = new System.Collections.Generic.Dictionary<IntPtr, LensFlareElement>();
    }
    LensFlareElement cachedProxy;
    if (!proxies.TryGetValue(cPtr, out cachedProxy)) {
      cachedProxy = new LensFlareElement(cPtr, false);
      // When the table reaches 1024 entries it is emptied before the new entry is added. The
      // wrappers already handed out stay usable, but a later lookup of their addresses builds a
      // new wrapper, which still compares equal by address.
      if (proxies.Count >= 1024) {
        proxies.Clear();
      }
      proxies.Add(cPtr, cachedProxy);
    }
    return cachedProxy;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal virtual void InvalidateProxy(IntPtr cPtr) {
    if (cPtr != IntPtr.Zero && proxies != null) {
      proxies.Remove(cPtr);
    }
  }

  ~LensFlareElement() {
    // Dispose(bool) ignores its flag, so the finalizer deletes the native object exactly as
    // Dispose would when this wrapper still owns it.
    Dispose(false);
  }

  /// <summary>
  /// Only called from Dispose(bool) while swigCMemOwn is true and the handle is non-zero.
  /// </summary>
  internal virtual void Delete() {
    Intermediary.delete_LensFlareElement(swigCPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndDisownCMemory(LensFlareElement obj) {
    if ((object)obj == null) { return new HandleRef(null, IntPtr.Zero); }
    if (!obj.swigCMemOwn) { return obj.swigCPtr; }
    if (obj.HasOwner) { return obj.swigCPtr; }
    obj.DisownCMemory();
    return obj.swigCPtr;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndOwnCMemory(LensFlareElement obj, LensFlare owner) {
    if ((object)obj == null) { return new HandleRef(null, IntPtr.Zero); }
    if (obj.swigCMemOwn) { return obj.swigCPtr; }
    if (Intermediary.LensFlareElement_GetOwner(obj.swigCPtr) != LensFlare.GetCPtr(owner).Handle) { return obj.swigCPtr; }
    obj.OwnCMemory();
    return obj.swigCPtr;
  }
  /// <summary>
  /// Each property calls into native code on every access. Reading Position twice, for example,
  /// makes two native calls and returns two separate copies.
  /// </summary>
  public string Name { get { return GetName(); } set { SetName(value); }  }
  [Browsable(false)]
  public bool HasOwner { get { return InternalHasOwner(); } }
  [Browsable(false)]
  public LensFlare Owner { get { return GetOwner(); } }
  public Engine.Math.Vector3 Position { get { return GetPosition(); } set { SetPosition(value); }  }
  public float ReflectionOffset { get { return GetReflectionOffset(); } set { SetReflectionOffset(value); }  }
  public float Size { get { return GetSize(); } set { SetSize(value); }  }
  [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), TypeConverter(typeof(PercentageConverter)), Percentage]
  public float Opacity { get { return GetOpacity(); } set { SetOpacity(value); }  }
  [Browsable(false)]
  public int ImageIndex { get { return GetImageIndex(); } set { SetImageIndex(value); }  }
  [Editor("Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), Engine.FileSystem.ImagePath, DisplayName("Image")]
  public string ImageName { get { return GetImageName(); } set { SetImageName(value); }  }
  [Browsable(false)]
  public Engine.Math.Vector2 MinMapCoord { get { return GetMinMapCoord(); } set { SetMinMapCoord(value); }  }
  [Browsable(false)]
  public Engine.Math.Vector2 MaxMapCoord { get { return GetMaxMapCoord(); } set { SetMaxMapCoord(value); }  }
  [Browsable(false)]
  public Engine.Math.AxisAlignedRectangle MapCoords { get { return GetMapCoords(); } set { SetMapCoords(value); }  }
  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool IntensityAffectsSize { get { return GetIntensityAffectsSize(); } set { SetIntensityAffectsSize(value); }  }
  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool IntensityAffectsOpacity { get { return GetIntensityAffectsOpacity(); } set { SetIntensityAffectsOpacity(value); }  }

  /// <summary>
  /// Both constructors create a new native object, and the wrapper owns it from the start.
  /// </summary>
  public LensFlareElement(string name) : this(Intermediary.new_LensFlareElement__SWIG_0(name), true) {
  }
  
  public LensFlareElement() : this(Intermediary.new_LensFlareElement__SWIG_1(), true) {
  }
  
  public LensFlareElement Clone() {
    IntPtr cPtr = Intermediary.LensFlareElement_Clone(swigCPtr);
    // The clone is a new native object owned by the returned wrapper. A zero pointer from native
    // code gives null.
    LensFlareElement ret = (cPtr == IntPtr.Zero) ? null : LensFlareElement.GetProxy(cPtr, true);
    return ret;
  }
  
  private unsafe string GetName() {
    // Copies a null-terminated byte string from native memory into a new managed string. The
    // pointer is read at once and is not kept.
    return new string((sbyte*)Intermediary.LensFlareElement_GetName(swigCPtr).ToPointer());
  }

  private void SetName(string name) {
    Intermediary.LensFlareElement_SetName(swigCPtr, name);
  }

  private bool InternalHasOwner() {
    bool ret = Intermediary.LensFlareElement_InternalHasOwner(swigCPtr);
    return ret;
  }
  
  private LensFlare GetOwner() {
    IntPtr cPtr = Intermediary.LensFlareElement_GetOwner(swigCPtr);
    // The owner comes back as a cached, non-owning wrapper, so disposing it does not delete the
    // LensFlare. An element without an owner gives null.
    LensFlare ret = (cPtr == IntPtr.Zero) ? null : LensFlare.GetProxy(cPtr, false);
    return ret;
  }
  
  private Engine.Math.Vector3 GetPosition() {
    Engine.Math.Vector3 ret = Intermediary.LensFlareElement_GetPosition(swigCPtr);
    return ret;
  }
  
  private void SetPosition(Engine.Math.Vector3 position) {
    // The value is passed by reference, which hands native code the address of this local copy.
    Intermediary.LensFlareElement_SetPosition(swigCPtr, ref position);
  }

  private float GetReflectionOffset() {
    float ret = Intermediary.LensFlareElement_GetReflectionOffset(swigCPtr);
    return ret;
  }
  
  internal void SetReflectionOffset(float offset) {
    Intermediary.LensFlareElement_SetReflectionOffset(swigCPtr, offset);
  }

  private float GetSize() {
    float ret = Intermediary.LensFlareElement_GetSize(swigCPtr);
    return ret;
  }
  
  private void SetSize(float size) {
    Intermediary.LensFlareElement_SetSize(swigCPtr, size);
  }

  private float GetOpacity() {
    float ret = Intermediary.LensFlareElement_GetOpacity(swigCPtr);
    return ret;
  }
  
  private void SetOpacity(float opacity) {
    Intermediary.LensFlareElement_SetOpacity(swigCPtr, opacity);
  }

  private int GetImageIndex() {
    int ret = Intermediary.LensFlareElement_GetImageIndex(swigCPtr);
    return ret;
  }
  
  private void SetImageIndex(int index) {
    Intermediary.LensFlareElement_SetImageIndex(swigCPtr, index);
  }

  private unsafe string GetImageName() {
    // Uses the same pointer-to-string copy as GetName.
    return new string((sbyte*)Intermediary.LensFlareElement_GetImageName(swigCPtr).ToPointer());
  }

  private void SetImageName(string name) {
    Intermediary.LensFlareElement_SetImageName(swigCPtr, name);
  }

  private Engine.Math.Vector2 GetMinMapCoord() {
    Engine.Math.Vector2 ret = Intermediary.LensFlareElement_GetMinMapCoord(swigCPtr);
    return ret;
  }
  
  private void SetMinMapCoord(Engine.Math.Vector2 mapCoord) {
    Intermediary.LensFlareElement_SetMinMapCoord(swigCPtr, ref mapCoord);
  }

  private Engine.Math.Vector2 GetMaxMapCoord() {
    Engine.Math.Vector2 ret = Intermediary.LensFlareElement_GetMaxMapCoord(swigCPtr);
    return ret;
  }
  
  private void SetMaxMapCoord(Engine.Math.Vector2 mapCoord) {
    Intermediary.LensFlareElement_SetMaxMapCoord(swigCPtr, ref mapCoord);
  }

  private Engine.Math.AxisAlignedRectangle GetMapCoords() {
    Engine.Math.AxisAlignedRectangle ret = Intermediary.LensFlareElement_GetMapCoords(swigCPtr);
    return ret;
  }
  
  private void SetMapCoords(Engine.Math.AxisAlignedRectangle mapCoords) {
    // Sets both corners in a single native call, while MinMapCoord and MaxMapCoord each change one
    // corner.
    Intermediary.LensFlareElement_SetMapCoords__SWIG_0(swigCPtr, ref mapCoords);
  }

  private void SetMapCoords(Engine.Math.Vector2 minMapCoord, Engine.Math.Vector2 maxMapCoord) {
    Intermediary.LensFlareElement_SetMapCoords__SWIG_1(swigCPtr, ref minMapCoord, ref maxMapCoord);
  }

  private bool GetIntensityAffectsSize() {
    bool ret = Intermediary.LensFlareElement_GetIntensityAffectsSize(swigCPtr);
    return ret;
  }
  
  private void SetIntensityAffectsSize(bool intensityAffectsSize) {
    Intermediary.LensFlareElement_SetIntensityAffectsSize(swigCPtr, intensityAffectsSize);
  }

  private bool GetIntensityAffectsOpacity() {
    bool ret = Intermediary.LensFlareElement_GetIntensityAffectsOpacity(swigCPtr);
    return ret;
  }
  
  private void SetIntensityAffectsOpacity(bool intensityAffectsOpacity) {
    // Like the other setters, this writes straight to the native object, and the new value is
    // visible on the next read.
    Intermediary.LensFlareElement_SetIntensityAffectsOpacity(swigCPtr, intensityAffectsOpacity);
  }

}

}
