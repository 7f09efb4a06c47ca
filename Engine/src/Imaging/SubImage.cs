namespace Engine.Imaging {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native sub-image: an image placed in a texture atlas, which owns it. Equality and
/// hashing use the native address.
/// </summary>
public class SubImage : Image {
  private static System.Collections.Generic.Dictionary<IntPtr, SubImage> proxies;

  private HandleRef swigCPtr;

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal SubImage(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.SubImage_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(SubImage obj) {
    return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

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

  public static bool operator==(SubImage lhs, SubImage rhs) {
    if (ReferenceEquals(lhs, rhs)) {
      return true;
    }
    if (((object)lhs == null) || ((object)rhs == null)) {
      return false;
    }
    return (lhs.swigCPtr.Handle == rhs.swigCPtr.Handle);
  }

  public static bool operator!=(SubImage lhs, SubImage rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == (other as SubImage);
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static SubImage GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero) {
      return null;
    }
    if (cMemoryOwn)
      return new SubImage(cPtr, true);
    if (proxies == null)
      proxies = new System.Collections.Generic.Dictionary<IntPtr, SubImage>();
    SubImage response;
    if (!proxies.TryGetValue(cPtr, out response)) {
      response = new SubImage(cPtr, false);
      if (proxies.Count >= 1024) {
        proxies.Clear();
      }
      proxies.Add(cPtr, response);
    }
    return response;
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    if (cPtr != IntPtr.Zero && proxies != null) {
      proxies.Remove(cPtr);
    }
  }

  ~SubImage() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_SubImage(swigCPtr);
  }

  /// <summary>
  /// The atlas takes the memory unless the wrapper does not own it or the sub-image has an owner.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndDisownCMemory(SubImage obj) {
    if ((object)obj == null)
      return new HandleRef(null, IntPtr.Zero);
    if (obj.swigCMemOwn && !obj.HasOwner)
      obj.DisownCMemory();
    return obj.swigCPtr;
  }

  /// <summary>
  /// The wrapper owns the sub-image again only when its native owner is the given atlas.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndOwnCMemory(SubImage obj, TextureAtlas owner) {
    if ((object)obj == null)
      return new HandleRef(null, IntPtr.Zero);
    if (!obj.swigCMemOwn && Intermediary.SubImage_GetOwner(obj.swigCPtr) == TextureAtlas.GetCPtr(owner).Handle)
      obj.OwnCMemory();
    return obj.swigCPtr;
  }

  public string Name {
    get { return Marshal.PtrToStringAnsi(Intermediary.SubImage_GetName(swigCPtr)); }
    set { Intermediary.SubImage_SetName(swigCPtr, value); }
  }

  public bool HasOwner {
    get { return Intermediary.SubImage_InternalHasOwner(swigCPtr); }
  }

  /// <summary>
  /// The place of the sub-image in the atlas, in pixels.
  /// </summary>
  public int X {
    get { return Intermediary.SubImage_GetX(swigCPtr); }
  }

  public int Y {
    get { return Intermediary.SubImage_GetY(swigCPtr); }
  }

  /// <summary>
  /// The rectangle the sub-image covers in the atlas, in pixels.
  /// </summary>
  public int Left {
    get { return Intermediary.SubImage_GetLeft(swigCPtr); }
  }

  public int Top {
    get { return Intermediary.SubImage_GetTop(swigCPtr); }
  }

  public int Right {
    get { return Intermediary.SubImage_GetRight(swigCPtr); }
  }

  public int Bottom {
    get { return Intermediary.SubImage_GetBottom(swigCPtr); }
  }

  /// <summary>
  /// Whether the sub-image is stored turned by a quarter turn in the atlas.
  /// </summary>
  public bool Rotated {
    get { return Intermediary.SubImage_IsRotated(swigCPtr); }
  }
}

}
