/*
 * Wraps an unmanaged image layer in a managed ImageLayer object. Each property and method passes
 * swigCPtr to an Intermediary call and converts the result. Wrappers come from two sources. The
 * public constructor and the static factories make wrappers that own the unmanaged object.
 * GetProxy caches wrappers that don't own it, keyed by pointer. Ownership moves between a layer
 * and its LayeredImage through GetCPtrAndDisownCMemory and GetCPtrAndOwnCMemory, and Dispose
 * deletes the unmanaged layer only while the wrapper owns it. Calls that can fail on the unmanaged
 * side are followed by a check of Intermediary.SWIGPendingException, which rethrows the pending
 * error as a managed exception.
 */
namespace Engine.Imaging {

using System;
using System.Runtime.InteropServices;

public class ImageLayer : Image {
  /// <summary>
  /// Cache of non-owning wrappers keyed by unmanaged pointer and shared by every ImageLayer. It is
  /// created on the first non-owning GetProxy call.
  /// </summary>
  private static System.Collections.Generic.Dictionary<nint, ImageLayer> proxies;

  /// <summary>
  /// Pointer to the unmanaged layer, reset to a zero handle once disposed.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Hands the base class the pointer converted by ImageLayer_SWIGUpcast, while this class keeps
  /// the unconverted pointer for its own calls.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal ImageLayer(nint cPtr, bool cMemoryOwn) : base(Intermediary.ImageLayer_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(ImageLayer obj) {
    // A null wrapper maps to a zero handle, so callers can pass null through to the unmanaged
    // side.
    return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Zeroing the handle below makes any later Dispose, such as the finalizer after an explicit
    // Dispose, skip the delete.
    if (swigCPtr.Handle != IntPtr.Zero) {
      // Both an explicit Dispose and the finalizer path call Delete only while swigCMemOwn is
      // set.
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  /// <summary>
  /// Two wrappers are equal when they hold the same unmanaged pointer, even if they are distinct
  /// objects. For example, an owning wrapper and a cached wrapper for the same layer compare equal.
  /// Two nulls are equal through ReferenceEquals.
  /// </summary>
  public static bool operator==(ImageLayer lhs, ImageLayer rhs) {
    if (ReferenceEquals(lhs, rhs)) {
      return true;
    }
    if (((object)lhs == null) || ((object)rhs == null)) {
      return false;
    }
    return (lhs.swigCPtr.Handle == rhs.swigCPtr.Handle);
  }

  public static bool operator!=(ImageLayer lhs, ImageLayer rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == (other as ImageLayer);
  }

  /// <summary>
  /// Hashes the pointer so that the hash agrees with ==.
  /// </summary>
  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  /// <summary>
  /// When cMemoryOwn is true, returns a new owning wrapper and never caches it, so a cached wrapper
  /// never holds ownership. Otherwise returns the cached wrapper for cPtr, or creates and caches
  /// one.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static ImageLayer GetProxy(nint cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero) {
      return null;
    }

    if (cMemoryOwn)
      return new ImageLayer(cPtr, true);

    if (proxies == null)
      proxies = new System.Collections.Generic.Dictionary<nint, ImageLayer>();
      
    ImageLayer response;
    if (!proxies.TryGetValue(cPtr, out response)) {
      response = new ImageLayer(cPtr, false);
      // When the cache holds 1024 entries, it is emptied before the new add. A later lookup for an
      // evicted pointer then builds another wrapper, which still compares equal to the earlier one
      // by ==.
      if (proxies.Count >= 1024) {
        proxies.Clear();
      }
      proxies.Add(cPtr, response);
    }
    return response;
  }

  /// <summary>
  /// Drops the cached wrapper for cPtr, so a later GetProxy for that address builds a new wrapper
  /// instead of returning this one.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal override void InvalidateProxy(nint cPtr) {
    if (cPtr != IntPtr.Zero && proxies != null) {
      proxies.Remove(cPtr);
    }
  }
  
  ~ImageLayer() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_ImageLayer(swigCPtr);
  }

  /// <summary>
  /// Returns the layer pointer for a call that takes the layer over. DisownCMemory is called only
  /// when this wrapper owns the layer and the layer has no owner. In every other case the pointer
  /// is returned with ownership unchanged.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndDisownCMemory(ImageLayer obj) {
    if ((object)obj == null)
      return new HandleRef(null, IntPtr.Zero);
    if (!obj.swigCMemOwn)
      return obj.swigCPtr;
    if (obj.HasOwner)
      return obj.swigCPtr;
    obj.DisownCMemory();
    return obj.swigCPtr;
  }

  /// <summary>
  /// The reverse of GetCPtrAndDisownCMemory. The wrapper calls OwnCMemory only when it does not
  /// already own the layer and the layer's unmanaged owner pointer equals the given owner's handle.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndOwnCMemory(ImageLayer obj, LayeredImage owner) {
    if ((object)obj == null)
      return new HandleRef(null, IntPtr.Zero);
    if (obj.swigCMemOwn)
      return obj.swigCPtr;
    if (Intermediary.ImageLayer_GetOwner(obj.swigCPtr) != LayeredImage.GetCPtr(owner).Handle)
      return obj.swigCPtr;
    obj.OwnCMemory();
    return obj.swigCPtr;
  }

  public string Name {
    get {
      return GetName();
    }
    set {
      SetName(value);
    }
  }

  [global::System.ComponentModel.Browsable(false)]
  public bool HasOwner {
    get {
      return InternalHasOwner();
    }
  }

  [global::System.ComponentModel.Browsable(false)]
  public LayeredImage Owner {
    get {
      return GetOwner();
    }
  }

  [global::System.ComponentModel.Browsable(false)]
  public int Left {
    get {
      return GetLeft();
    }
  }

  [global::System.ComponentModel.Browsable(false)]
  public int Top {
    get {
      return GetTop();
    }
  }

  [global::System.ComponentModel.Browsable(false)]
  public int Right {
    get {
      return GetRight();
    }
  }

  [global::System.ComponentModel.Browsable(false)]
  public int Bottom {
    get {
      return GetBottom();
    }
  }

  public int X {
    get {
      return GetX();
    }
  }

  public int Y {
    get {
      return GetY();
    }
  }

  /// <summary>
  /// ValueRange declares 0 to 255, but the setter passes the value to ImageLayer_SetOpacity without
  /// checking it here.
  /// </summary>
  [global::System.ComponentModel.Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [ValueRange(0, 255)]
  public int Opacity {
    get {
      return GetOpacity();
    }
    set {
      SetOpacity(value);
    }
  }

  public BlendMode BlendMode {
    get {
      return GetBlendMode();
    }
    set {
      SetBlendMode(value);
    }
  }

  [global::System.ComponentModel.Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool Visible {
    get {
      return IsVisible();
    }
    set {
      SetVisible(value);
    }
  }

  /// <summary>
  /// Creates an owning wrapper around a new unmanaged layer with the given bounds and format. It
  /// then rethrows any error the unmanaged constructor left pending.
  /// </summary>
  public ImageLayer(string name, int left, int top, int right, int bottom, PixelFormat format) : this(Intermediary.new_ImageLayer(name, left, top, right, bottom, (int)format), true) {
    if (Intermediary.SWIGPendingException.Pending) {
      throw Intermediary.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// A zero pointer gives null. Otherwise the result is an owning, uncached wrapper, so disposing
  /// it deletes the unmanaged layer. No pending-error check follows this call.
  /// </summary>
  public static ImageLayer FromImage(Image image) {
    nint cPtr = Intermediary.ImageLayer_FromImage(Image.GetCPtr(image));
    ImageLayer ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  /// <summary>
  /// The wrapper is built before the pending-error check, so a pending error is thrown instead of
  /// returning that wrapper.
  /// </summary>
  public static ImageLayer Load(string path) {
    nint cPtr = Intermediary.ImageLayer_Load__SWIG_0(path);
    ImageLayer ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    if (Intermediary.SWIGPendingException.Pending) {
      throw Intermediary.SWIGPendingException.Retrieve();
    }
    return ret;
  }

  /// <summary>
  /// Same as Load(string), but also reports the loaded file's format through format.
  /// </summary>
  public static ImageLayer Load(string path, out ImageFormat format) {
    nint cPtr = Intermediary.ImageLayer_Load__SWIG_1(path, out format);
    ImageLayer ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    if (Intermediary.SWIGPendingException.Pending) {
      throw Intermediary.SWIGPendingException.Retrieve();
    }
    return ret;
  }

  /// <summary>
  /// Returns the copy typed as Image, and the new wrapper owns the copy.
  /// </summary>
  public override Image Clone() {
    nint cPtr = Intermediary.ImageLayer_Clone(swigCPtr);
    ImageLayer ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
    return ret;
  }

  private unsafe string GetName() {
    // Copies the null-terminated byte string returned by ImageLayer_GetName into a new managed
    // string.
    return new string((sbyte*)(void*)(IntPtr)Intermediary.ImageLayer_GetName(swigCPtr));
  }

  private void SetName(string name) {
    Intermediary.ImageLayer_SetName(swigCPtr, name);
  }

  private bool InternalHasOwner() {
    bool ret = Intermediary.ImageLayer_InternalHasOwner(swigCPtr);
    return ret;
  }

  private LayeredImage GetOwner() {
    nint cPtr = Intermediary.ImageLayer_GetOwner(swigCPtr);
    // The owner comes back as a non-owning wrapper from LayeredImage.GetProxy, so repeated reads
    // can return the same cached object.
    LayeredImage ret = (cPtr == IntPtr.Zero) ? null : LayeredImage.GetProxy(cPtr, false);
    return ret;
  }

  private int GetLeft() {
    int ret = Intermediary.ImageLayer_GetLeft(swigCPtr);
    return ret;
  }

  private int GetTop() {
    int ret = Intermediary.ImageLayer_GetTop(swigCPtr);
    return ret;
  }

  private int GetRight() {
    int ret = Intermediary.ImageLayer_GetRight(swigCPtr);
    return ret;
  }

  private int GetBottom() {
    int ret = Intermediary.ImageLayer_GetBottom(swigCPtr);
    return ret;
  }

  private int GetX() {
    int ret = Intermediary.ImageLayer_GetX(swigCPtr);
    return ret;
  }

  private int GetY() {
    int ret = Intermediary.ImageLayer_GetY(swigCPtr);
    return ret;
  }

  public void SetLocation(int x, int y) {
    Intermediary.ImageLayer_SetLocation(swigCPtr, x, y);
  }

  /// <summary>
  /// Each SetSize overload calls its own unmanaged entry point. The shorter overloads pass no
  /// filter or sharpness at all. Every overload rethrows a pending unmanaged error.
  /// </summary>
  public void SetSize(int width, int height) {
    Intermediary.ImageLayer_SetSize__SWIG_0(swigCPtr, width, height);
    if (Intermediary.SWIGPendingException.Pending) {
      throw Intermediary.SWIGPendingException.Retrieve();
    }
  }

  public void SetSize(int width, int height, ImageFilter filter, float sharpness) {
    Intermediary.ImageLayer_SetSize__SWIG_1(swigCPtr, width, height, (int)filter, sharpness);
    if (Intermediary.SWIGPendingException.Pending) {
      throw Intermediary.SWIGPendingException.Retrieve();
    }
  }

  public void SetSize(int width, int height, ImageFilter filter) {
    Intermediary.ImageLayer_SetSize__SWIG_2(swigCPtr, width, height, (int)filter);
    if (Intermediary.SWIGPendingException.Pending) {
      throw Intermediary.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Moves and resizes in one call, with the same filter and sharpness overloads as SetSize.
  /// </summary>
  public void SetBounds(int x, int y, int width, int height) {
    Intermediary.ImageLayer_SetBounds__SWIG_0(swigCPtr, x, y, width, height);
    if (Intermediary.SWIGPendingException.Pending) {
      throw Intermediary.SWIGPendingException.Retrieve();
    }
  }

  public void SetBounds(int x, int y, int width, int height, ImageFilter filter, float sharpness) {
    Intermediary.ImageLayer_SetBounds__SWIG_1(swigCPtr, x, y, width, height, (int)filter, sharpness);
    if (Intermediary.SWIGPendingException.Pending) {
      throw Intermediary.SWIGPendingException.Retrieve();
    }
  }

  public void SetBounds(int x, int y, int width, int height, ImageFilter filter) {
    Intermediary.ImageLayer_SetBounds__SWIG_2(swigCPtr, x, y, width, height, (int)filter);
    if (Intermediary.SWIGPendingException.Pending) {
      throw Intermediary.SWIGPendingException.Retrieve();
    }
  }

  private int GetOpacity() {
    int ret = Intermediary.ImageLayer_GetOpacity(swigCPtr);
    return ret;
  }

  private void SetOpacity(int opacity) {
    Intermediary.ImageLayer_SetOpacity(swigCPtr, opacity);
  }

  private BlendMode GetBlendMode() {
    // The unmanaged int is cast to BlendMode without a range check, so an unknown value gives an
    // unnamed enum value.
    BlendMode blendMode = (BlendMode)Intermediary.ImageLayer_GetBlendMode(swigCPtr);
    return blendMode;
  }

  private void SetBlendMode(BlendMode blendMode) {
    Intermediary.ImageLayer_SetBlendMode(swigCPtr, (int)blendMode);
  }

  private bool IsVisible() {
    bool ret = Intermediary.ImageLayer_IsVisible(swigCPtr);
    return ret;
  }

  private void SetVisible(bool visible) {
    Intermediary.ImageLayer_SetVisible(swigCPtr, visible);
  }

  public void Show() {
    Intermediary.ImageLayer_Show(swigCPtr);
  }

  public void Hide() {
    Intermediary.ImageLayer_Hide(swigCPtr);
  }

}

}
