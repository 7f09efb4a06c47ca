/*
 * Wraps a native file system object and tracks whether this managed object owns the native memory
 * and must delete it when disposed or finalized. Non-owning wrappers are cached per native address
 * in a static dictionary, so repeated lookups return the same object. Ownership can move either
 * way through OwnCMemory, DisownCMemory and GetCPtrAndDisownCMemory. Default and Find choose the
 * derived wrapper class from the native type id, and the internal file methods forward a handle
 * with swigCPtr to Intermediary.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using Engine.Framework;

namespace Engine.FileSystem {
  public class VirtualFileSystem : IDisposable {
    static Dictionary<IntPtr, VirtualFileSystem> proxies;
    private HandleRef swigCPtr;

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal bool swigCMemOwn;

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal VirtualFileSystem(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
      // A non-owning wrapper has its finalizer suppressed, so collecting it never deletes native
      // memory it does not own.
      if (!swigCMemOwn)
        GC.SuppressFinalize(this);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static HandleRef GetCPtr(VirtualFileSystem obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal void OwnCMemory() {
      if (!swigCMemOwn) {
        // The cache holds only non-owning wrappers, so this object leaves it before taking
        // ownership. The finalizer is registered again so the native object is still deleted if
        // Dispose is never called.
        InvalidateProxy(swigCPtr.Handle);
        swigCMemOwn = true;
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
      // Both values are read first because Dispose(true) resets swigCMemOwn and swigCPtr. An owner
      // no longer needs its finalizer; a non-owner is dropped from the cache so GetProxy does not
      // hand back a disposed wrapper.
      bool owned = swigCMemOwn;
      IntPtr cptr = swigCPtr.Handle;
      Dispose(true);
      if (owned)
        GC.SuppressFinalize(this);
      else
        InvalidateProxy(cptr);
    }

    protected virtual void Dispose(bool disposing) {
      // A zero handle means already disposed, so repeated calls do nothing. Delete runs only while
      // owning, and the handle is cleared either way, which is what IsDisposed reads.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          Delete();
          swigCMemOwn = false;
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }

    [NonSerializable, Browsable(false)]
    public bool IsDisposed { get { return swigCPtr.Handle == IntPtr.Zero; } }

    public static bool operator==(VirtualFileSystem lhs, VirtualFileSystem rhs) {
      if (ReferenceEquals(lhs, rhs))
        return true;
      if (((object)lhs == null) || ((object)rhs == null))
        return false;
      // Wrappers are equal when they hold the same native address, even if they are different
      // managed objects; two disposed wrappers both hold zero and compare equal.
      return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
    }

    public static bool operator!=(VirtualFileSystem lhs, VirtualFileSystem rhs) { return !(lhs==rhs); }

    public override bool Equals(object other) { return (this==(other as VirtualFileSystem)); }

    public override int GetHashCode() { return swigCPtr.Handle.GetHashCode(); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static VirtualFileSystem GetProxy(IntPtr cPtr, bool cMemoryOwn) {
      if (cPtr == IntPtr.Zero)
        return null;
      if (cMemoryOwn)
        return new VirtualFileSystem(cPtr, true);
      if (proxies == null)
        proxies = new Dictionary<IntPtr, VirtualFileSystem>();
      VirtualFileSystem proxy;
      if (!proxies.TryGetValue(cPtr, out proxy)) {
        proxy = new VirtualFileSystem(cPtr, false);
        // At 1024 entries the whole cache is emptied before the new entry is added; wrappers
        // handed out earlier stay usable and, as equality compares handles, still equal a new
        // wrapper for the same address.
        if (proxies.Count >= 1024)
          proxies.Clear();
        proxies.Add(cPtr, proxy);
      }
      return proxy;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal virtual void InvalidateProxy(IntPtr cPtr) {
      if (cPtr != IntPtr.Zero && proxies != null)
        proxies.Remove(cPtr);
    }

    ~VirtualFileSystem () {
      Dispose(false);
    }

    #region SWIG virtual methods used by the language modules

    internal virtual void Delete() {
      Intermediary.delete_VirtualFileSystem(swigCPtr);
    }
    #endregion

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndDisownCMemory(VirtualFileSystem obj) {
    if(obj != null) {
      // A non-owning wrapper returns its pointer unchanged. An owning one gives up ownership
      // first, so neither its finalizer nor Dispose deletes the object behind the returned
      // pointer. A null argument yields a zero handle.
      if (!obj.swigCMemOwn) {
        return obj.swigCPtr;
      }
      obj.DisownCMemory();
      return obj.swigCPtr;
    }
    return new HandleRef(null, IntPtr.Zero);
  }

    [EditorBrowsable(EditorBrowsableState.Never)]
    protected VirtualFileSystem () {
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    protected void InitVirtualFileSystem (IntPtr cPtr, bool cMemoryOwn) {
      // Repeats the internal constructor's steps, letting a derived class set the pointer and
      // ownership after the base constructor has run.
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef (this, cPtr);
      if (!swigCMemOwn)
        GC.SuppressFinalize (this);
    }

  #region Static methods
  public static VirtualFileSystem Default {
    get {
      return GetDefault();
    }
  }

  public string Name {
    get {
      return GetName();
    }
  }
  #endregion

  #region Constructors
    /// <summary>
    /// The native object is created by name and owned, so Dispose or the finalizer deletes it.
    /// </summary>
    public VirtualFileSystem(string name) : this(Intermediary.new_VirtualFileSystem(name), true) {
    }
  #endregion

  #region Static methods
  static VirtualFileSystem GetDefault() {
    IntPtr __c = Intermediary.VirtualFileSystem_GetDefault();
    VirtualFileSystem __ret = null;
    // A zero pointer yields null. Otherwise the type id selects which class's GetProxy builds the
    // wrapper; a Memory id, for example, gives a MemoryFileSystem from that class's cache. An id
    // outside these cases also yields null. Every result is non-owning.
    if (__c != IntPtr.Zero)
      switch (TypeId.GetVirtualFileSystemTypeId(__c)) {
        case VirtualFileSystemType.Default: __ret = VirtualFileSystem.GetProxy(__c, false); break;
        case VirtualFileSystemType.Multiple: __ret = MultipleFileSystem.GetProxy(__c, false); break;
        case VirtualFileSystemType.LowLevel: __ret = LowLevelFileSystem.GetProxy(__c, false); break;
        case VirtualFileSystemType.Stream: __ret = StreamFileSystem.GetProxy(__c, false); break;
        case VirtualFileSystemType.Windows: __ret = WindowsFileSystem.GetProxy(__c, false); break;
        case VirtualFileSystemType.Dpk: __ret = DpkFileSystem.GetProxy(__c, false); break;
        case VirtualFileSystemType.Zip: __ret = ZipFileSystem.GetProxy(__c, false); break;
        case VirtualFileSystemType.Memory: __ret = MemoryFileSystem.GetProxy(__c, false); break;
        default: break;
      }
    return __ret;
  }

  public void MakeDefault() {
    Intermediary.VirtualFileSystem_MakeDefault(swigCPtr);
  }

  public static VirtualFileSystem Find(string name) {
    IntPtr __c = Intermediary.VirtualFileSystem_Find(name);
    VirtualFileSystem __ret = null;
    // Same dispatch as GetDefault; a zero result from the native lookup gives null.
    if (__c != IntPtr.Zero)
      switch (TypeId.GetVirtualFileSystemTypeId(__c)) {
        case VirtualFileSystemType.Default: __ret = VirtualFileSystem.GetProxy(__c, false); break;
        case VirtualFileSystemType.Multiple: __ret = MultipleFileSystem.GetProxy(__c, false); break;
        case VirtualFileSystemType.LowLevel: __ret = LowLevelFileSystem.GetProxy(__c, false); break;
        case VirtualFileSystemType.Stream: __ret = StreamFileSystem.GetProxy(__c, false); break;
        case VirtualFileSystemType.Windows: __ret = WindowsFileSystem.GetProxy(__c, false); break;
        case VirtualFileSystemType.Dpk: __ret = DpkFileSystem.GetProxy(__c, false); break;
        case VirtualFileSystemType.Zip: __ret = ZipFileSystem.GetProxy(__c, false); break;
        case VirtualFileSystemType.Memory: __ret = MemoryFileSystem.GetProxy(__c, false); break;
        default: break;
      }
    return __ret;
  }

  unsafe string GetName() {
    IntPtr __c = Intermediary.VirtualFileSystem_GetName(swigCPtr);
    // Builds the managed string from the zero-terminated bytes at the returned pointer.
    string __ret = new string((sbyte*)__c);
    return __ret;
  }
  #endregion

  #region Methods
  internal IntPtr Open(string name, int mode) {
    IntPtr __ret = Intermediary.VirtualFileSystem_Open(swigCPtr, name, mode);
    // A pending exception left by the native call is retrieved and thrown here, so a failed Open
    // raises a managed exception; Close, GetSize, Tell and the Can methods make no such check.
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return __ret;
  }

  internal void Close(IntPtr handle) {
    Intermediary.VirtualFileSystem_Close(swigCPtr, handle);
  }

  internal long GetSize(IntPtr handle) {
    long __ret = Intermediary.VirtualFileSystem_GetSize(swigCPtr, handle);
    return __ret;
  }

  internal bool CanSetSize(IntPtr handle) {
    bool __ret = Intermediary.VirtualFileSystem_CanSetSize(swigCPtr, handle);
    return __ret;
  }

  internal void SetSize(IntPtr handle, long size) {
    Intermediary.VirtualFileSystem_SetSize(swigCPtr, handle, size);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  internal long Tell(IntPtr handle) {
    long __ret = Intermediary.VirtualFileSystem_Tell(swigCPtr, handle);
    return __ret;
  }

  internal bool CanSeek(IntPtr handle) {
    bool __ret = Intermediary.VirtualFileSystem_CanSeek(swigCPtr, handle);
    return __ret;
  }

  internal long Seek(IntPtr handle, long offset, SeekOrigin origin) {
    // SeekOrigin goes across as its integer value: Begin 0, Current 1, End 2.
    long __ret = Intermediary.VirtualFileSystem_Seek(swigCPtr, handle, offset, (int)origin);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return __ret;
  }

  internal bool CanRead(IntPtr handle) {
    bool __ret = Intermediary.VirtualFileSystem_CanRead(swigCPtr, handle);
    return __ret;
  }

  internal int Read(IntPtr handle, IntPtr buffer, int size) {
    int __ret = Intermediary.VirtualFileSystem_Read(swigCPtr, handle, buffer, size);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return __ret;
  }

  internal bool CanWrite(IntPtr handle) {
    bool __ret = Intermediary.VirtualFileSystem_CanWrite(swigCPtr, handle);
    return __ret;
  }

  /// <summary>
  /// buffer is a raw pointer handed straight to native code, so the memory behind it must stay
  /// valid for size bytes during the call.
  /// </summary>
  internal void Write(IntPtr handle, IntPtr buffer, int size) {
    Intermediary.VirtualFileSystem_Write(swigCPtr, handle, buffer, size);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  internal void Flush(IntPtr handle) {
    Intermediary.VirtualFileSystem_Flush(swigCPtr, handle);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }
  #endregion
}

}
