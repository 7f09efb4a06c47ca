/*
 * Wraps a native layered image in a managed object and exposes its layers as a .NET collection.
 * Every member forwards to a GraphicsPINVOKE call with the stored native handle; results that are
 * native pointers come back as wrappers through GetProxy, which reuses one wrapper per pointer via
 * a static cache. Whether a wrapper owns its native object decides whether Dispose deletes it.
 * ImageLayerCollection keeps no layer list of its own and reaches the native layers through the
 * owning image's private methods.
 */
using System;
using System.Runtime.InteropServices;

namespace Engine.Graphics {

public class LayeredImage : IDisposable {
  /// <summary>
  /// Capacity of the proxy cache; once it is full the whole cache is dropped at once, not just one
  /// entry.
  /// </summary>
  internal const int maxProxies = 64;
  /// <summary>
  /// Shared by all images and created on first use; maps a native pointer to its wrapper so
  /// repeated lookups return the same object.
  /// </summary>
  private static System.Collections.Generic.Dictionary<IntPtr,LayeredImage> proxies;
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; Dispose clears it before deleting, so a
  /// later Dispose or the finalizer cannot delete twice.
  /// </summary>
  internal bool swigCMemOwn;
  
  /// <summary>
  /// Builds a wrapper without registering it in the cache; only GetProxy adds entries.
  /// </summary>
  internal LayeredImage(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }
  
  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of a
  /// NullReferenceException being thrown here.
  /// </summary>
  internal static HandleRef getCPtr(LayeredImage obj) {
    return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  /// <summary>
  /// Compares native addresses, so two distinct wrappers around one pointer are equal; the
  /// reference check also makes two nulls equal.
  /// </summary>
  public static bool operator ==(LayeredImage lhs, LayeredImage rhs) {
    if((object)lhs == (object)rhs) return true;
    if((object)lhs == null || (object)rhs == null) return false;
    return (lhs.swigCPtr.Handle == rhs.swigCPtr.Handle);
  }
  
  public static bool operator !=(LayeredImage lhs, LayeredImage rhs) { return !(lhs == rhs); }
  
  public override bool Equals(object other) { return (this == other as LayeredImage); }
  public override int GetHashCode() { return swigCPtr.Handle.GetHashCode(); }
  
  /// <summary>
  /// Returns null for a zero pointer. On a cache hit the existing wrapper comes back and cMemoryOwn
  /// is ignored, keeping its first ownership flag. On a miss with 64 entries already cached, the
  /// cache is cleared and the new wrapper becomes its only entry.
  /// </summary>
  internal static LayeredImage GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if(cPtr == IntPtr.Zero) {
      return null;
    }
    if(proxies == null)
      proxies = new System.Collections.Generic.Dictionary<IntPtr,LayeredImage>(maxProxies);
    LayeredImage result;
    if(!proxies.TryGetValue(cPtr, out result)) {
      result = new LayeredImage(cPtr, cMemoryOwn);
      if(proxies.Count >= maxProxies)
        proxies.Clear();
      proxies.Add(cPtr, result);
    }
    return result;
  }
  
  ~LayeredImage() {
    Dispose();
  }

  public virtual void Dispose() {
    // The cache entry is removed before the handle is zeroed, because the handle is the cache key.
    if(swigCPtr.Handle != IntPtr.Zero) {
      // Every disposed proxy leaves the cache, so the next lookup of the pointer gets a live one.
      if(proxies != null)
        proxies.Remove(swigCPtr.Handle);
      if(swigCMemOwn) {
        swigCMemOwn = false;
        GraphicsPINVOKE.delete_LayeredImage(swigCPtr);
      }
      // A zeroed handle makes any further Dispose call skip the native work.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    // The native side is already released or not owned, so the finalizer has nothing left to do.
    GC.SuppressFinalize(this);
  }

  private ImageLayerCollection layers_;

  /// <summary>
  /// Created on first access and reused afterwards.
  /// </summary>
  public ImageLayerCollection Layers {
    get {
      if (layers_ == null)
        layers_ = new ImageLayerCollection(this);
      return layers_;
    }
  }

  /// <summary>
  /// Reads the native width on every access; nothing is cached.
  /// </summary>
  public int Width {
    get {
      return GetWidth();
    }
  }

  public int Height {
    get {
      return GetHeight();
    }
  }

  public LayeredImage() : this(GraphicsPINVOKE.new_LayeredImage__SWIG_0(), true) {
  }

  public LayeredImage(int width, int height) : this(GraphicsPINVOKE.new_LayeredImage__SWIG_1(width, height), true) {
  }

  /// <summary>
  /// A zero pointer yields null. The pending native exception is checked only after a wrapper has
  /// been made, so a pending exception is thrown even when a pointer was returned.
  /// </summary>
  public static LayeredImage Load(string path) {
    IntPtr cPtr = GraphicsPINVOKE.LayeredImage_Load__SWIG_0(path);
    LayeredImage ret = (cPtr == IntPtr.Zero) ? null : LayeredImage.GetProxy(cPtr, true);
    if (GraphicsPINVOKE.SWIGPendingException.Pending) throw GraphicsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native call fills format together with the returned pointer.
  /// </summary>
  public static LayeredImage Load(string path, out ImageFormat format) {
    IntPtr cPtr = GraphicsPINVOKE.LayeredImage_Load__SWIG_1(path, out format);
    LayeredImage ret = (cPtr == IntPtr.Zero) ? null : LayeredImage.GetProxy(cPtr, true);
    if (GraphicsPINVOKE.SWIGPendingException.Pending) throw GraphicsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The copy's wrapper owns it, so disposing the clone deletes the copy.
  /// </summary>
  public LayeredImage Clone() {
    IntPtr cPtr = GraphicsPINVOKE.LayeredImage_Clone(swigCPtr);
    LayeredImage ret = (cPtr == IntPtr.Zero) ? null : LayeredImage.GetProxy(cPtr, true);
    return ret;
  }

  private int GetLayerCount() {
    int ret = GraphicsPINVOKE.LayeredImage_GetLayerCount(swigCPtr);
    return ret;
  }

  private int GetIndexOfLayer(ImageLayer layer) {
    int ret = GraphicsPINVOKE.LayeredImage_GetIndexOfLayer(swigCPtr, ImageLayer.getCPtr(layer));
    return ret;
  }

  /// <summary>
  /// The wrapper does not own the layer: the image still holds it and deletes it.
  /// </summary>
  private ImageLayer GetLayer(int index) {
    IntPtr cPtr = GraphicsPINVOKE.LayeredImage_GetLayer__SWIG_0(swigCPtr, index);
    ImageLayer ret = (cPtr == IntPtr.Zero) ? null : ImageLayer.GetProxy(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Returns null when no layer has that name.
  /// </summary>
  private ImageLayer GetLayer(string name) {
    IntPtr cPtr = GraphicsPINVOKE.LayeredImage_GetLayer__SWIG_1(swigCPtr, name);
    ImageLayer ret = (cPtr == IntPtr.Zero) ? null : ImageLayer.GetProxy(cPtr, false);
    if (GraphicsPINVOKE.SWIGPendingException.Pending) throw GraphicsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the layer found at pixel (x, y), or null when the native call returns no layer.
  /// </summary>
  public ImageLayer GetLayerAt(int x, int y) {
    IntPtr cPtr = GraphicsPINVOKE.LayeredImage_GetLayerAt(swigCPtr, x, y);
    ImageLayer ret = (cPtr == IntPtr.Zero) ? null : ImageLayer.GetProxy(cPtr, false);
    return ret;
  }

  /// <summary>
  /// getCPtrDisown hands ownership of the layer to this image.
  /// </summary>
  private void AddLayer(ImageLayer DISOWN) {
    GraphicsPINVOKE.LayeredImage_AddLayer(swigCPtr, ImageLayer.getCPtrDisown(DISOWN));
  }

  private void InsertLayer(int index, ImageLayer DISOWN) {
    GraphicsPINVOKE.LayeredImage_InsertLayer(swigCPtr, index, ImageLayer.getCPtrDisown(DISOWN));
  }

  private bool RemoveLayer(ImageLayer OWN) {
    bool ret = GraphicsPINVOKE.LayeredImage_RemoveLayer(swigCPtr, ImageLayer.getCPtrOwn(OWN, this));
    return ret;
  }

  /// <summary>
  /// The returned wrapper owns the removed layer, so the caller must dispose it.
  /// </summary>
  private ImageLayer RemoveLayerAt(int index) {
    IntPtr cPtr = GraphicsPINVOKE.LayeredImage_RemoveLayerAt(swigCPtr, index);
    ImageLayer ret = (cPtr == IntPtr.Zero) ? null : ImageLayer.GetProxy(cPtr, true);
    return ret;
  }

  private void ClearLayers() {
    GraphicsPINVOKE.LayeredImage_ClearLayers(swigCPtr);
  }

  private int GetWidth() {
    int ret = GraphicsPINVOKE.LayeredImage_GetWidth(swigCPtr);
    return ret;
  }

  private int GetHeight() {
    int ret = GraphicsPINVOKE.LayeredImage_GetHeight(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The enum goes across as its int value.
  /// </summary>
  public bool ConvertTo(PixelFormat format, float quality, bool direct) {
    bool ret = GraphicsPINVOKE.LayeredImage_ConvertTo__SWIG_0(swigCPtr, (int)format, quality, direct);
    return ret;
  }

  public bool ConvertTo(PixelFormat format, float quality) {
    bool ret = GraphicsPINVOKE.LayeredImage_ConvertTo__SWIG_1(swigCPtr, (int)format, quality);
    return ret;
  }

  public bool ConvertTo(PixelFormat format) {
    bool ret = GraphicsPINVOKE.LayeredImage_ConvertTo__SWIG_2(swigCPtr, (int)format);
    return ret;
  }

  public bool Resize(int width, int height) {
    bool ret = GraphicsPINVOKE.LayeredImage_Resize__SWIG_0(swigCPtr, width, height);
    return ret;
  }

  public bool Resize(int width, int height, ImageFilter resample, float sharpness) {
    bool ret = GraphicsPINVOKE.LayeredImage_Resize__SWIG_1(swigCPtr, width, height, (int)resample, sharpness);
    return ret;
  }

  public bool Resize(int width, int height, ImageFilter resample) {
    bool ret = GraphicsPINVOKE.LayeredImage_Resize__SWIG_2(swigCPtr, width, height, (int)resample);
    return ret;
  }

  public bool SetSize(int width, int height) {
    bool ret = GraphicsPINVOKE.LayeredImage_SetSize(swigCPtr, width, height);
    return ret;
  }

  /// <summary>
  /// The returned texture wrapper owns the native texture; a zero pointer yields null.
  /// </summary>
  public TextureImage PackToTexture(bool pow2, int border, PixelFormat format, int backArgb) {
    IntPtr cPtr = GraphicsPINVOKE.LayeredImage_PackToTexture__SWIG_0(swigCPtr, pow2, border, (int)format, backArgb);
    TextureImage ret = (cPtr == IntPtr.Zero) ? null : TextureImage.GetProxy(cPtr, true);
    return ret;
  }

  public TextureImage PackToTexture(bool pow2, int border, PixelFormat format) {
    IntPtr cPtr = GraphicsPINVOKE.LayeredImage_PackToTexture__SWIG_1(swigCPtr, pow2, border, (int)format);
    TextureImage ret = (cPtr == IntPtr.Zero) ? null : TextureImage.GetProxy(cPtr, true);
    return ret;
  }



  [System.ComponentModel.Editor("Gde.Controls.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public sealed class ImageLayerCollection : System.Collections.Generic.ICollection<ImageLayer>, System.Collections.Generic.IEnumerable<ImageLayer>, System.Collections.ICollection, System.Collections.IEnumerable { 
    /// <summary>
    /// The only state this collection holds; every member queries the native image through it.
    /// </summary>
    LayeredImage owner_;

    internal ImageLayerCollection(LayeredImage owner) {
      owner_ = owner;
    }

    System.Collections.Generic.IEnumerator<ImageLayer> System.Collections.Generic.IEnumerable<ImageLayer>.GetEnumerator() {
      // The count is read once, so layers added during enumeration are not visited.
      int count = owner_.GetLayerCount();
      for (int i = 0; i < count; ++i)
        yield return owner_.GetLayer(i);
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return ((System.Collections.Generic.IEnumerable<ImageLayer>)this).GetEnumerator();
    }

    public int Count {
      get {
        return owner_.GetLayerCount();
      }
    }

    /// <summary>
    /// No locking is done here.
    /// </summary>
    public bool IsSynchronized {
      get {
        return false;
      }
    }

    public object SyncRoot {
      get {
        return this;
      }
    }

    public bool IsReadOnly {
      get {
        return false;
      }
    }

    /// <summary>
    /// Rejects null and any layer that already belongs to an image, so a layer sits in one image at
    /// most.
    /// </summary>
    public void Add(ImageLayer item) {
      if (item == null || item.HasOwner)
        throw new System.InvalidOperationException();
      owner_.AddLayer(item);
    }

    public void Insert(int index, ImageLayer item) {
      // An index equal to the count is allowed and appends: with 3 layers, index 3 is accepted and
      // 4 throws.
      if (index < 0 || index > owner_.GetLayerCount())
        throw new System.ArgumentOutOfRangeException("index");
      // The index check comes first, so a bad index is reported before a bad item.
      if (item == null || item.HasOwner)
        throw new System.InvalidOperationException();
      owner_.InsertLayer(index, item);
    }

    public void Clear() {
      owner_.ClearLayers();
    }

    /// <summary>
    /// Relies on the native index lookup returning a negative value for a layer that is not
    /// present.
    /// </summary>
    public bool Contains(ImageLayer item) {
      return owner_.GetIndexOfLayer(item) >= 0;
    }

    public bool ContainsNamedItem(string name) {
      return owner_.GetLayer(name) != null;
    }

    public void CopyTo(ImageLayer[] array, int arrayIndex) {
      int n = owner_.GetLayerCount();
      // The whole range must fit: with arrayIndex 2, 3 layers and an array of length 4, 2 + 3 > 4
      // throws before anything is written.
      if (array.Rank > 1 || arrayIndex < 0 || arrayIndex + n > array.Length)
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      for (int i = 0; i < n; ++i)
        array[arrayIndex + i] = owner_.GetLayer(i);
    }

    public void CopyTo(System.Array array, int arrayIndex) {
      int n = owner_.GetLayerCount();
      if (array.Rank > 1 || arrayIndex < 0 || arrayIndex + n > array.Length)
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      for (int i = 0; i < n; ++i)
        array.SetValue(owner_.GetLayer(i), arrayIndex + i);
    }

    /// <summary>
    /// Passes straight to the native call with no null or owner check; the native result becomes
    /// the return value.
    /// </summary>
    public bool Remove(ImageLayer item) {
      return owner_.RemoveLayer(item);
    }

    public ImageLayer RemoveAt(int index) {
      // Valid indices run from 0 to count - 1; the bound is checked before the native removal.
      if (index < 0 || index >= owner_.GetLayerCount())
        throw new System.ArgumentOutOfRangeException("index");
      return owner_.RemoveLayerAt(index);
    }

    public int IndexOf(ImageLayer item) {
      return owner_.GetIndexOfLayer(item);
    }

    public ImageLayer this[int index] {
      get {
        if (index < 0 || index >= owner_.GetLayerCount())
          throw new System.ArgumentOutOfRangeException("index");
        return owner_.GetLayer(index);
      }
    }

    /// <summary>
    /// Throws when the name is missing; TryGetNamedItem returns null instead.
    /// </summary>
    public ImageLayer this[string name] {
      get {
        ImageLayer layer = owner_.GetLayer(name);
        if (layer == null)
          throw new System.ArgumentException("invalid key", "name");
        return layer;
      }
    }

    public ImageLayer TryGetNamedItem(string name) {
      return owner_.GetLayer(name);
    }
  }
}

}
