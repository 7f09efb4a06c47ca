/*
 * Wraps a native game archive file system, keeping the derived pointer here while the base
 * VirtualFileSystem receives the upcast one. Owning wrappers delete the archive through
 * delete_DpkFileSystem on dispose or finalization. Borrowing ones come from this class's own
 * static cache, separate from the base class's, and InvalidateProxy removes them from it.
 */
namespace Engine.FileSystem {
/// <summary>
/// Managed proxy for a native game archive file system (.dpk). It follows the same caching and
/// ownership rules as the other proxies.
/// </summary>
public class DpkFileSystem : VirtualFileSystem {
  private static System.Collections.Generic.Dictionary<nint, DpkFileSystem> proxies = null;
  private System.Runtime.InteropServices.HandleRef swigCPtr;

   [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
   internal DpkFileSystem(nint cPtr, bool cMemoryOwn) : base(Intermediary.DpkFileSystem_SWIGUpcast(cPtr), cMemoryOwn) {
    // Keeps the derived pointer, which Delete passes on; the base received the upcast pointer.
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

   [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
   internal static System.Runtime.InteropServices.HandleRef GetCPtr(DpkFileSystem obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    if(swigCPtr.Handle != System.IntPtr.Zero) {
      if (swigCMemOwn) {
        Delete();
        // The flag is cleared before base.Dispose(false) runs, so the base sees a wrapper that no
        // longer owns the archive.
        swigCMemOwn = false;
      }
      swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
    }
    base.Dispose(false);
  }

  public static bool operator==(DpkFileSystem lhs, DpkFileSystem rhs) {
    if (ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator!=(DpkFileSystem lhs, DpkFileSystem rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == other as DpkFileSystem;
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

   [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
   internal static DpkFileSystem GetProxy(nint cPtr, bool cMemoryOwn) {
    if(cPtr == System.IntPtr.Zero) {
      return null;
    }
    if(cMemoryOwn){
      return new DpkFileSystem(cPtr, cMemoryOwn);
    }

    if(proxies == null){
      proxies = new System.Collections.Generic.Dictionary<nint, DpkFileSystem> ();
    }
    DpkFileSystem ret;
    if(!proxies.TryGetValue(cPtr, out ret)){
      ret = new DpkFileSystem(cPtr, cMemoryOwn);

      // When 1024 borrowing wrappers are cached, the cache is emptied first, so a later lookup
      // builds a new wrapper for a pointer seen before.
      if(proxies.Count >= 1024){
        proxies.Clear();
      }
      proxies.Add(cPtr, ret);
    }
    return ret;
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal override void InvalidateProxy(nint cPtr) {
    if(cPtr != System.IntPtr.Zero && proxies != null) {
      proxies.Remove(cPtr);
    }
  }

  ~DpkFileSystem() {
    Dispose(false);
  }

  /// <summary>
  /// Passes the derived handle, not the upcast one held by the base.
  /// </summary>
  internal override void Delete() {
    Intermediary.delete_DpkFileSystem(swigCPtr);
  }

  /// <summary>
  /// A game archive file (.dpk), opened for reading, writing (a new archive) or both.
  /// </summary>
  public DpkFileSystem(string name, string archivePath, System.IO.FileAccess mode) : this(Intermediary.new_DpkFileSystem(name, archivePath, (int)mode), true) {
  }
}
}
