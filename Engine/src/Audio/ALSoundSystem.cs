/*
 * Wraps a native sound system object of a more specific kind than SoundSystem. It keeps its own
 * native pointer beside the upcast pointer held by the base class, so each layer calls native code
 * with the address it expects. Wrappers that do not own the native object are cached per address.
 * Owning wrappers from the public constructors are created fresh and deleted on disposal. Each
 * constructor overload passes its arguments to a matching native constructor and rethrows any
 * exception the native side left pending.
 */
using System;
using System.Runtime.InteropServices;

namespace Engine.Audio {

public class ALSoundSystem : SoundSystem {
  /// <summary>
  /// Cache of non-owning wrappers keyed by native address, created on the first lookup and separate
  /// from the base class's cache.
  /// </summary>
  private static global::System.Collections.Generic.Dictionary<IntPtr, ALSoundSystem> proxies;

  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal ALSoundSystem(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.ALSoundSystem_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  new internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(ALSoundSystem obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    if (swigCPtr.Handle != IntPtr.Zero) {
      // Deletes only when this wrapper owns the native object. A non-owning wrapper only clears
      // the pointer.
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
    }
    // Passing false lets the base clear its own pointer. The flag was already reset after Delete,
    // so the base does not delete the native object a second time.
    base.Dispose(false);
  }

  public static bool operator ==(ALSoundSystem lhs, ALSoundSystem rhs) {
    if (ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    // Equality is by native address, so two wrappers for the same object compare equal, and a
    // disposed wrapper, whose handle is zero, equals any other disposed one.
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(ALSoundSystem lhs, ALSoundSystem rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == other as ALSoundSystem;
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  new internal static ALSoundSystem GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero) {
      return null;
    }
    if (cMemoryOwn) {
      return new ALSoundSystem(cPtr, true);
    }
    if (proxies == null)
      proxies = new global::System.Collections.Generic.Dictionary<IntPtr, ALSoundSystem>();
    ALSoundSystem result;
    if (!proxies.TryGetValue(cPtr, out result)) {
      result = new ALSoundSystem(cPtr, false);
      // When the cache holds 1024 entries it is emptied before adding, so an address looked up
      // again later gets a new wrapper that still compares equal under ==.
      if (proxies.Count >= 1024)
        proxies.Clear();
      proxies.Add(cPtr, result);
    }
    return result;
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    if (cPtr == IntPtr.Zero || proxies == null)
      return;
    proxies.Remove(cPtr);
  }

  ~ALSoundSystem() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_ALSoundSystem(swigCPtr);
  }

  public static ALSoundSystem Current {
    get {
      return GetCurrent();
    }
  }

  public ALExtensions Extensions {
    get {
      return GetExtensions();
    }
  }

  public static bool LoadLibrary(String path) {
    bool ret = Intermediary.ALSoundSystem_LoadLibrary(path);
    return ret;
  }

  public ALSoundSystem() : this(Intermediary.new_ALSoundSystem__SWIG_0(), true) {
    // The wrapper is already built around the new native object when this check runs; an exception
    // recorded by the native constructor is rethrown here.
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public ALSoundSystem(int nVoicesMax) : this(Intermediary.new_ALSoundSystem__SWIG_1(nVoicesMax), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public ALSoundSystem(int nVoicesMax, int nVoicesReserved) : this(Intermediary.new_ALSoundSystem__SWIG_2(nVoicesMax, nVoicesReserved), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public ALSoundSystem(int nVoicesMax, int nVoicesReserved, int frequency) : this(Intermediary.new_ALSoundSystem__SWIG_3(nVoicesMax, nVoicesReserved, frequency), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public ALSoundSystem(int nVoicesMax, int nVoicesReserved, int frequency, int refreshFrequency) : this(Intermediary.new_ALSoundSystem__SWIG_4(nVoicesMax, nVoicesReserved, frequency, refreshFrequency), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The flags enum is passed to native code as its integer value.
  /// </summary>
  public ALSoundSystem(int nVoicesMax, int nVoicesReserved, int frequency, int refreshFrequency, ALExtensions extensions) : this(Intermediary.new_ALSoundSystem__SWIG_5(nVoicesMax, nVoicesReserved, frequency, refreshFrequency, (int)extensions), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  private static ALSoundSystem GetCurrent() {
    IntPtr cPtr = Intermediary.ALSoundSystem_GetCurrent();
    // The address is wrapped as this type without checking a type id, and never as owned, so
    // disposing the result does not delete the current system.
    ALSoundSystem ret = (cPtr == IntPtr.Zero) ? null : ALSoundSystem.GetProxy(cPtr, false);
    return ret;
  }

  private ALExtensions GetExtensions() {
    return (ALExtensions)Intermediary.ALSoundSystem_GetExtensions(swigCPtr);
  }

}

}
