/*
 * Wraps a native low-pass filter and adds gain and high-frequency gain properties that read and
 * write the native values directly. It follows the same scheme as Filter: owning wrappers, plus
 * cached non-owning wrappers. It keeps its own cache and its own native address beside the base
 * class's upcast address. Deletion goes through the overridden Delete, so an owning LowPassFilter
 * is freed by its own native delete call.
 */
using System;
using System.Runtime.InteropServices;

namespace Engine.Audio {

public class LowPassFilter : Filter {
  private static global::System.Collections.Generic.Dictionary<IntPtr, LowPassFilter> proxies;

  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal LowPassFilter(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.LowPassFilter_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  new internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(LowPassFilter obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    if (swigCPtr.Handle != IntPtr.Zero) {
      if (swigCMemOwn) {
        // Resetting the flag here keeps the base Dispose call below from deleting the same native
        // object again through the virtual Delete.
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  public static bool operator ==(LowPassFilter lhs, LowPassFilter rhs) {
    if (ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(LowPassFilter lhs, LowPassFilter rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == other as LowPassFilter;
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }
    
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  new internal static LowPassFilter GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero) {
      return null;
    }
    if (cMemoryOwn) {
      return new LowPassFilter(cPtr, true);
    }
    if (proxies == null)
      proxies = new global::System.Collections.Generic.Dictionary<IntPtr, LowPassFilter>();
    LowPassFilter result;
    if (!proxies.TryGetValue(cPtr, out result)) {
      result = new LowPassFilter(cPtr, false);
      // Same 1024-entry limit as the other caches; on overflow, all cached LowPassFilter wrappers
      // are forgotten at once.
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

  ~LowPassFilter() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_LowPassFilter(swigCPtr);
  }

  public LowPassFilter() : this(Intermediary.new_LowPassFilter(), true) {
  }

  public override Filter Clone() {
    IntPtr cPtr = Intermediary.LowPassFilter_Clone(swigCPtr);
    // Unlike Filter.Clone, no type id is checked: the clone is always wrapped as an owning
    // LowPassFilter.
    LowPassFilter ret = (cPtr == IntPtr.Zero) ? null : LowPassFilter.GetProxy(cPtr, true);
    return ret;
  }


  public float Gain {
    set {
      // The value is passed straight to the native object; no range check is made on this side.
      Intermediary.LowPassFilter_Gain_set(swigCPtr, value);
    } 
    get {
      float ret = Intermediary.LowPassFilter_Gain_get(swigCPtr);
      return ret;
    } 
  }

  public float GainHF {
    set {
      Intermediary.LowPassFilter_GainHF_set(swigCPtr, value);
    } 
    get {
      float ret = Intermediary.LowPassFilter_GainHF_get(swigCPtr);
      return ret;
    } 
  }

}

}
