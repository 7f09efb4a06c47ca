/*
 * Wraps a native modifier object, reached through a handle, and forwards its name, owner, enabled
 * flag and time to native calls on Intermediary. Each instance records whether it owns the native
 * memory, and that flag decides whether Dispose or the finalizer deletes it. Non-owning wrappers
 * are cached per native pointer in a shared static dictionary. As a result, repeated GetProxy
 * lookups for the same pointer return the same instance. The cache entry is dropped when ownership
 * is taken or the wrapper is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Xml.Schema;

using Engine;
using Engine.Framework;


namespace Engine.Graphics {
public class Modifier : System.IDisposable {
  /// <summary>
  /// Shared by all instances and created lazily on the first non-owning lookup; it holds only
  /// wrappers that do not own their native memory.
  /// </summary>
  private static System.Collections.Generic.Dictionary<nint, Modifier> proxies;
  private HandleRef swigCPtr;

  /// <summary>
  /// When true, disposal or finalization deletes the native object; when false, the native memory
  /// is left alone.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal bool swigCMemOwn;

  /// <summary>
  /// A wrapper that does not own its native memory has no cleanup to do, so its finalizer is
  /// suppressed at once.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal Modifier(nint cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);

    if (!swigCMemOwn) {
      GC.SuppressFinalize(this);
    }
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(Modifier obj) {
    return ((object)obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The instance is removed from the proxy cache so later lookups will not hand it out as a
  /// borrowed wrapper. Finalization is re-enabled so the native object is deleted even without
  /// Dispose.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal void OwnCMemory() {
    if (!swigCMemOwn) {
      InvalidateProxy(swigCPtr.Handle);
      swigCMemOwn = true;

      GC.ReRegisterForFinalize(this);
    }
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal void DisownCMemory() {
    if (swigCMemOwn) {
      swigCMemOwn = false;

      GC.SuppressFinalize(this);
    }
  }

  public void Dispose() {
    // Both values are read first because Dispose(true) clears the ownership flag and zeroes the
    // handle.
    bool cMemoryOwn = swigCMemOwn;
    nint cPtr = swigCPtr.Handle;

    Dispose(true);

    if (cMemoryOwn) {
      GC.SuppressFinalize(this);
    } else {
      InvalidateProxy(cPtr);
    }
  }

  protected virtual void Dispose(bool disposing) {
    if (swigCPtr.Handle != System.IntPtr.Zero) {
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      // A zero handle marks the instance as disposed, which makes a second Dispose or the
      // finalizer a no-op.
      swigCPtr = new HandleRef(null, System.IntPtr.Zero);
    }
  }

  [Browsable(false)]
  [NonSerializable]
  public bool IsDisposed {
    get {
      return swigCPtr.Handle == System.IntPtr.Zero;
    }
  }

  /// <summary>
  /// Equality compares native handles, so two distinct wrappers around the same pointer are equal.
  /// </summary>
  public static bool operator==(Modifier lhs, Modifier rhs) {
    if (object.ReferenceEquals(lhs, rhs)) return true;

    if ((object)lhs == null || (object)rhs == null) return false;

    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator!=(Modifier lhs, Modifier rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == (other as Modifier);
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  /// <summary>
  /// A zero pointer yields null. Owning wrappers are never cached, so each owning call returns a
  /// new instance.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static Modifier GetProxy(nint cPtr, bool cMemoryOwn) {
    if (cPtr == System.IntPtr.Zero) {
      return null;
    }

    if (cMemoryOwn) {
      return new Modifier(cPtr, true);
    }

    if (proxies == null) {
      proxies = new System.Collections.Generic.Dictionary<nint, Modifier>();
    }

    Modifier proxy;
    if (!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new Modifier(cPtr, false);
      // The cache is capped by clearing it outright. For example, with 1024 entries, a new pointer
      // empties the dictionary and is then added, leaving a count of 1.
      if (proxies.Count >= 1024) {
        proxies.Clear();
      }
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal virtual void InvalidateProxy(nint cPtr) {
    if (cPtr != System.IntPtr.Zero && proxies != null) proxies.Remove(cPtr);
  }

  ~Modifier() {
    Dispose(false);
  }

  internal virtual void Delete() {
    Intermediary.delete_Modifier(swigCPtr);
  }

  /// <summary>
  /// Gives up ownership before the handle is passed on, unless the object already has an owner or
  /// is not owned.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndDisownCMemory(Modifier obj) {
    if ((object)obj == null) return new HandleRef(null, System.IntPtr.Zero);
    if (!obj.swigCMemOwn) return obj.swigCPtr;
    if (obj.HasOwner) return obj.swigCPtr;
    obj.DisownCMemory();
    return obj.swigCPtr;
  }

  /// <summary>
  /// Takes ownership only if the native owner matches the given owner's handle. A null owner
  /// compares against a zero handle.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndOwnCMemory(Modifier obj, NullObject owner) {
    if ((object)obj == null) return new HandleRef(null, System.IntPtr.Zero);
    if (obj.swigCMemOwn) return obj.swigCPtr;
    if (Intermediary.Modifier_GetOwner(obj.swigCPtr) != NullObject.GetCPtr(owner).Handle) return obj.swigCPtr;
    obj.OwnCMemory();
    return obj.swigCPtr;
  }

  public string Name {
    get {
      return GetName();
    }
    set {
      SetName(value);
    }
  }

  [Browsable(false)]
  public bool HasOwner {
    get {
      return InternalHasOwner();
    }
  }

  [Browsable(false)]
  public NullObject Owner {
    get {
      return GetOwner();
    }
  }

  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
      "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool Enabled {
    get {
      return IsEnabled();
    }
    set {
      SetEnabled(value);
    }
  }

  [Browsable(false)]
  public float Time {
    get {
      return GetTime();
    }
    set {
      SetTime(value);
    }
  }

  public Modifier(string name) : this(Intermediary.new_Modifier__SWIG_0(name), true) {
  }

  public Modifier() : this(Intermediary.new_Modifier__SWIG_1(), true) {
  }

  /// <summary>
  /// Reads the native name as a null-terminated byte string and copies it into a managed string.
  /// </summary>
  private unsafe string GetName() {
    return new string((sbyte*)Intermediary.Modifier_GetName(swigCPtr));
  }

  private void SetName(string name) {
    Intermediary.Modifier_SetName(swigCPtr, name);
  }

  private bool InternalHasOwner() {
    bool ret = Intermediary.Modifier_InternalHasOwner(swigCPtr);
    return ret;
  }

  /// <summary>
  /// A zero owner pointer yields null. Otherwise the type id picks which proxy class wraps it, and
  /// an id outside 1 to 5 also yields null.
  /// </summary>
  private NullObject GetOwner() {
    nint cPtr = Intermediary.Modifier_GetOwner(swigCPtr);
    NullObject ret = null;
    if (cPtr != System.IntPtr.Zero) {
      switch (TypeId.GetNullObjectTypeId(cPtr))
      {
        case 1:
          ret = NullObject.GetProxy(cPtr, false);
          break;
        case 2:
          ret = Aggregate.GetProxy(cPtr, false);
          break;
        case 3:
          ret = Scene.GetProxy(cPtr, false);
          break;
        case 4:
          ret = GeometricObject.GetProxy(cPtr, false);
          break;
        case 5:
          ret = RiggedObject.GetProxy(cPtr, false);
          break;
      }
    }
    return ret;
  }
  
  private bool IsEnabled() {
    bool ret = Intermediary.Modifier_IsEnabled(swigCPtr);
    return ret;
  }

  private void SetEnabled(bool enable) {
    Intermediary.Modifier_SetEnabled(swigCPtr, enable);
  }
  
  public void Enable() {
    Intermediary.Modifier_Enable(swigCPtr);
  }

  public void Disable() {
    Intermediary.Modifier_Disable(swigCPtr);
  }

  private float GetTime() {
    float ret = Intermediary.Modifier_GetTime(swigCPtr);
    return ret;
  }

  public void SetTime(float time) {
    Intermediary.Modifier_SetTime(swigCPtr, time);
  }
}

}
