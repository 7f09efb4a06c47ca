/*
 * Wraps a native stream-based file system in a managed VirtualFileSystem subclass and keeps the
 * native pointer in a HandleRef. The public constructor allocates a native object that the wrapper
 * owns; Dispose or the finalizer deletes it. GetProxy instead hands out non-owning wrappers for
 * pointers held elsewhere and caches them by address. Equality and hashing compare native
 * addresses, not wrapper identity.
 */
namespace Engine.FileSystem {
using System;
using System.Runtime.InteropServices;

public class StreamFileSystem : VirtualFileSystem {
  private static System.Collections.Generic.Dictionary<IntPtr, StreamFileSystem> proxies;
  
  private HandleRef swigCPtr;

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal StreamFileSystem(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.StreamFileSystem_SWIGUpcast(cPtr), cMemoryOwn) {
    // The base constructor gets the upcast pointer, while this field keeps the pointer as given
    // for Delete and the equality members.
    swigCPtr = new HandleRef(this, cPtr);
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(StreamFileSystem obj) {
    return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    if (swigCPtr.Handle != IntPtr.Zero) {
      // Only owned memory is deleted; borrowed native objects are left to their owner.
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  public static bool operator ==(StreamFileSystem lhs, StreamFileSystem rhs) {
    if (ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(StreamFileSystem lhs, StreamFileSystem rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == other as StreamFileSystem;
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal static StreamFileSystem GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero)
      return null;

    // Owning wrappers are never cached, so each call with cMemoryOwn true returns a new wrapper.
    if (cMemoryOwn) {
      return new StreamFileSystem(cPtr, true);
    }
    if (proxies == null)
      proxies = new System.Collections.Generic.Dictionary<IntPtr, StreamFileSystem>();
    StreamFileSystem proxy;
    if (!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new StreamFileSystem(cPtr, false);
      // The call that finds 1024 entries empties the whole cache before adding. A later lookup of
      // an evicted address then builds a second wrapper, which still compares equal to the first
      // by address.
      if (proxies.Count >= 1024)
        proxies.Clear();
      proxies.Add(cPtr, proxy);
    }

    return proxy;
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    if (cPtr != IntPtr.Zero && proxies != null)
      proxies.Remove(cPtr);
  }

  ~StreamFileSystem() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_StreamFileSystem(swigCPtr);
  }
  
  /// <summary>Constructs a stream based file system.
  /// </summary>
  public StreamFileSystem(string name) : this(Intermediary.new_StreamFileSystem(name), true) {
  }
}
}
