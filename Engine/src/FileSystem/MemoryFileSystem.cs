/*
 * Wraps a native in-memory file system object, created from a name, a data pointer and a byte
 * size. The class keeps its own native pointer next to the upcast pointer held by
 * VirtualFileSystem. It also keeps its own cache of non-owning wrappers keyed by native address,
 * separate from the base cache. VirtualFileSystem.Default and Find reach GetProxy here when the
 * native type id is Memory.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections.Generic;
using Engine.Framework;

namespace Engine.FileSystem {

public class MemoryFileSystem : VirtualFileSystem {
  static Dictionary<IntPtr, MemoryFileSystem> proxies;
  private HandleRef swigCPtr;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal MemoryFileSystem(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.MemoryFileSystem_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(MemoryFileSystem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// swigCMemOwn is the field shared with the base, so after Delete it is false and
  /// base.Dispose(false) only clears the base handle without deleting a second time.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if (swigCPtr.Handle != IntPtr.Zero) {
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  public static bool operator==(MemoryFileSystem lhs, MemoryFileSystem rhs) {
    if (ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator!=(MemoryFileSystem lhs, MemoryFileSystem rhs) { return !(lhs==rhs); }

  public override bool Equals(object other) { return (this==(other as MemoryFileSystem)); }

  public override int GetHashCode() { return swigCPtr.Handle.GetHashCode(); }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static MemoryFileSystem GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero)
      return null;
    if (cMemoryOwn)
      return new MemoryFileSystem(cPtr, true);
    if (proxies == null)
      proxies = new Dictionary<IntPtr, MemoryFileSystem>();
    MemoryFileSystem proxy;
    if (!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new MemoryFileSystem(cPtr, false);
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

  ~MemoryFileSystem() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_MemoryFileSystem(swigCPtr);
  }

  /// <summary>
  /// The new native object is owned, so Dispose or the finalizer deletes it.
  /// </summary>
  public MemoryFileSystem(string name, IntPtr data, int size) : this(Intermediary.new_MemoryFileSystem(name, data, size), true) {
  }

}

}
