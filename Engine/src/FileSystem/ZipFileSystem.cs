/*
 * Wraps a native zip-backed file system as a subclass of VirtualFileSystem. Its constructor keeps
 * the native pointer in its own swigCPtr and passes the upcast pointer to the base wrapper.
 * Disposal deletes through delete_ZipFileSystem, clears this class's handle, and then runs the
 * base disposal. Non-owning wrappers are cached per pointer in a dictionary separate from the base
 * class's cache.
 */
namespace Engine.FileSystem {

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

public class ZipFileSystem : VirtualFileSystem {
  private HandleRef swigCPtr;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal ZipFileSystem(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.ZipFileSystem_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(ZipFileSystem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  protected override void Dispose(bool disposing) {
    // The ownership flag is cleared before base.Dispose runs, so the base sees the object as not
    // owned; the base call passes false whatever disposing was.
    if (swigCPtr.Handle != IntPtr.Zero) {
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }
    public static bool operator ==(ZipFileSystem lhs, ZipFileSystem rhs) {
	    if (object.ReferenceEquals(lhs, rhs)) {
		    return true;
	    }
	    if (object.ReferenceEquals(lhs, null) || object.ReferenceEquals(rhs, null)) {
		    return false;
	    }
	    // Compares this class's own handle, not the upcast one held by the base.
	    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
    }

    public static bool operator !=(ZipFileSystem lhs, ZipFileSystem rhs) {
	    return !(lhs == rhs);
    }

    public override bool Equals(object other) {
	    return (this == other as ZipFileSystem);
    }

    public override int GetHashCode() {
	    return swigCPtr.Handle.GetHashCode();
    }
  /// <summary>
  /// Kept apart from the base class's cache, so a lookup here never returns a base-typed wrapper.
  /// </summary>
  private static Dictionary<IntPtr, ZipFileSystem> proxies;
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static ZipFileSystem GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero) {
      return null;
    }
    if (cMemoryOwn) {
      return new ZipFileSystem(cPtr, true);
    } else {
      if (proxies == null) {
        proxies = new Dictionary<IntPtr, ZipFileSystem>();
      }
      ZipFileSystem ret;
      if (!proxies.TryGetValue(cPtr, out ret)) {
        ret = new ZipFileSystem(cPtr, false);
        if (proxies.Count >= 1024) {
          proxies.Clear();
        }
        proxies.Add(cPtr, ret);
      }
      return ret;
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    if (cPtr != IntPtr.Zero && proxies != null) {
      proxies.Remove(cPtr);
    }
  }

  ~ZipFileSystem() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_ZipFileSystem(swigCPtr);
  }

  /// <summary>
  /// The FileAccess mode is passed to the native constructor as its integer value. The shorter
  /// overloads leave out compressionLevel and then password, and a native error is thrown as the
  /// pending exception.
  /// </summary>
  public ZipFileSystem(string name, string zipName, System.IO.FileAccess mode, string password, float compressionLevel) : this(Intermediary.new_ZipFileSystem__SWIG_0(name, zipName, (int)mode, password, compressionLevel), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public ZipFileSystem(string name, string zipName, System.IO.FileAccess mode, string password) : this(Intermediary.new_ZipFileSystem__SWIG_1(name, zipName, (int)mode, password), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public ZipFileSystem(string name, string zipName, System.IO.FileAccess mode) : this(Intermediary.new_ZipFileSystem__SWIG_2(name, zipName, (int)mode), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

}

}
