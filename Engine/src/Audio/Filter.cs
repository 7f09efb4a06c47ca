/*
 * Wraps a native filter object and serves as the base for specific filter kinds such as
 * LowPassFilter. A wrapper either owns the native object and deletes it on Dispose or
 * finalization, or only refers to it and is then kept in a per-address cache. Ownership can be
 * taken or released later, and the cache and finalizer registration are adjusted to match. Clone
 * and the SoundSystem property pick the wrapper class from the native object's type id.
 */
using System;
using System.Runtime.InteropServices;

namespace Engine.Audio {

public class Filter : IDisposable {
  private static global::System.Collections.Generic.Dictionary<IntPtr, Filter> proxies;

  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal bool swigCMemOwn;

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal Filter(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
    // Non-owning wrappers have nothing to release, so their finalizer is turned off.
    if (!swigCMemOwn)
      GC.SuppressFinalize(this);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(Filter obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal void OwnCMemory() {
    if (!swigCMemOwn) {
      // Removes the cached entry so later non-owning lookups for this address get a separate
      // wrapper instead of this owning one.
      InvalidateProxy(swigCPtr.Handle);
      swigCMemOwn = true;
      // Undoes the suppression done in the constructor, so an owned object is still deleted if
      // Dispose is never called.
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
    // Both values are read first because Dispose(true) resets the flag and the pointer.
    bool owned = swigCMemOwn;
    IntPtr address = swigCPtr.Handle;

    Dispose(true);

    if (owned) {
      GC.SuppressFinalize(this);
    } else {
      // A non-owning wrapper is dropped from the cache so GetProxy will not hand this disposed
      // object out again.
      InvalidateProxy(address);
    }
  }

  protected virtual void Dispose(bool disposing) {
    if (swigCPtr.Handle != IntPtr.Zero) {
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
    }
  }

  [global::System.ComponentModel.Browsable(false), global::Engine.Framework.NonSerializable]
  public bool IsDisposed {
    get {
      // Becomes true once Dispose or the finalizer has cleared the pointer.
      return swigCPtr.Handle == IntPtr.Zero;
    }
  }

  public static bool operator ==(Filter lhs, Filter rhs) {
    if (ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(Filter lhs, Filter rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == other as Filter;
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }
    
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static Filter GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero) {
      return null;
    }
    if (cMemoryOwn) {
      return new Filter(cPtr, true);
    }
    if (proxies == null)
      proxies = new global::System.Collections.Generic.Dictionary<IntPtr, Filter>();
    Filter result;
    if (!proxies.TryGetValue(cPtr, out result)) {
      result = new Filter(cPtr, false);
      if (proxies.Count >= 1024)
        proxies.Clear();
      proxies.Add(cPtr, result);
    }
    return result;
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal virtual void InvalidateProxy(IntPtr cPtr) {
    if (cPtr == IntPtr.Zero || proxies == null)
      return;
    proxies.Remove(cPtr);
  }

  ~Filter() {
    Dispose(false);
  }

  internal virtual void Delete() {
    Intermediary.delete_Filter(swigCPtr);
  }

  [global::System.ComponentModel.Browsable(false)]
  public SoundSystem SoundSystem {
    get {
      return GetSoundSystem();
    }
  }

  public Filter() : this(Intermediary.new_Filter(), true) {
  }

  public virtual Filter Clone() {
    IntPtr cPtr = Intermediary.Filter_Clone(swigCPtr);
    Filter ret = null;
    if (cPtr != IntPtr.Zero) {
      // The clone is owned by the caller. Type id 1 yields a Filter wrapper and 2 a LowPassFilter
      // wrapper; any other id leaves the result null.
      switch (TypeId.GetFilterTypeId(cPtr)) {
      case 1:
        ret = Filter.GetProxy(cPtr, true);
        break;
      case 2:
        ret = LowPassFilter.GetProxy(cPtr, true);
        break;
      }
    }
    return ret;
  }

  private SoundSystem GetSoundSystem() {
    IntPtr cPtr = Intermediary.Filter_GetSoundSystem(swigCPtr);
    SoundSystem ret = null;
    if (cPtr != IntPtr.Zero) {
      // The sound system is not owned by this wrapper. Ids 1 and 2 select SoundSystem or
      // ALSoundSystem, and other ids give null.
      switch (TypeId.GetSoundSystemTypeId(cPtr)) {
      case 1:
        ret = global::Engine.Audio.SoundSystem.GetProxy(cPtr, false);
        break;
      case 2:
        ret = ALSoundSystem.GetProxy(cPtr, false);
        break;
      }
    }
    return ret;
  }

}

}
