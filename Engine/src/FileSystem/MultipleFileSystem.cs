/*
 * Wraps a native file system made from several other virtual file systems, holding the native
 * address in a HandleRef and reaching the native side only through Intermediary. Owning wrappers
 * are made fresh each time. Borrowed addresses map to one cached wrapper per address through a
 * static dictionary. Disposal deletes the native object only when this wrapper owns it, and
 * equality follows the native address rather than the managed reference.
 */
namespace Engine.FileSystem {
public class MultipleFileSystem : VirtualFileSystem {
  /// <summary>
  /// Cache of non-owning wrappers keyed by native address, created lazily in GetProxy and shared
  /// across the whole class.
  /// </summary>
  private static System.Collections.Generic.Dictionary<nint, MultipleFileSystem> proxies = null;
  private System.Runtime.InteropServices.HandleRef swigCPtr;

   [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
   internal MultipleFileSystem(nint cPtr, bool cMemoryOwn) : base(Intermediary.MultipleFileSystem_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

   [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
   internal static System.Runtime.InteropServices.HandleRef GetCPtr(MultipleFileSystem obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// At most one native delete runs per owning wrapper, because the handle is zeroed afterwards. A
  /// repeat call goes straight to base.Dispose, which every call reaches with false.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if(swigCPtr.Handle != System.IntPtr.Zero) {
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
    }
    base.Dispose(false);
  }

  public static bool operator==(MultipleFileSystem lhs, MultipleFileSystem rhs) {
    if (ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator!=(MultipleFileSystem lhs, MultipleFileSystem rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == other as MultipleFileSystem;
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

   [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
   internal static MultipleFileSystem GetProxy(nint cPtr, bool cMemoryOwn) {
    if(cPtr == System.IntPtr.Zero) {
      return null;
    }
    // Owning wrappers are never cached, so each call with true yields a distinct object that
    // deletes the native side itself.
    if(cMemoryOwn){
      return new MultipleFileSystem(cPtr, cMemoryOwn);
    }

    if(proxies == null){
      proxies = new System.Collections.Generic.Dictionary<nint, MultipleFileSystem> ();
    }
    MultipleFileSystem ret;
    if(!proxies.TryGetValue(cPtr, out ret)){
      ret = new MultipleFileSystem(cPtr, cMemoryOwn);

      // Rather than evicting one entry, the whole cache is dropped once it reaches 1024 entries:
      // the 1025th distinct address clears it and leaves a count of 1.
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

  ~MultipleFileSystem() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_MultipleFileSystem(swigCPtr);
  }

  /// <summary>
  /// Each child's address is taken through GetCPtrAndDisownCMemory, and the array with its length
  /// goes to the native constructor. An empty call passes a zero-length array and 0, while an
  /// explicit null array throws on Length.
  /// </summary>
  public MultipleFileSystem(string name, params VirtualFileSystem[] fileSystems) {
    nint[] swigFileSystems = new nint[fileSystems.Length];
    for (int i = 0; i < fileSystems.Length; i++) {
      swigFileSystems[i] = VirtualFileSystem.GetCPtrAndDisownCMemory(fileSystems[i]).Handle;
    }
    nint cPtr = Intermediary.new_MultipleFileSystem(name, swigFileSystems, fileSystems.Length);
    this.InitVirtualFileSystem(Intermediary.MultipleFileSystem_SWIGUpcast(cPtr), true);
    swigCMemOwn = true;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  private MultipleFileSystem(string name, nint[] fileSystems, int nFileSystems) : this(Intermediary.new_MultipleFileSystem(name, fileSystems, nFileSystems), true) {
  }

}
}
