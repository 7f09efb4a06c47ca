/*
 * Wraps a native layered image in a managed class and forwards every operation to an Intermediary
 * call that receives the HandleRef to the native pointer. The swigCMemOwn flag records whether
 * this wrapper must delete the native object on Dispose or finalization. Non-owning wrappers are
 * cached in a static dictionary keyed by pointer, so repeated lookups of one native object can
 * return the same wrapper. The nested ImageLayerCollection validates arguments and calls the
 * image's private layer methods. It hands a layer's ownership to the native image on add and back
 * to the managed wrapper on remove. Several calls check Intermediary.SWIGPendingException
 * afterwards and rethrow a pending native error as a managed exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Engine.Framework;

namespace Engine.Imaging {

public class LayeredImage : IDisposable {
  /// <summary>
  /// Cache of non-owning wrappers keyed by native pointer. It is static, so all instances share it,
  /// and GetProxy creates it lazily on first use.
  /// </summary>
  private static Dictionary<IntPtr, LayeredImage> proxies;

  /// <summary>
  /// Set to a zero handle once disposed; IsDisposed, Dispose(bool) and equality all read this.
  /// </summary>
  private HandleRef swigCPtr;
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal bool swigCMemOwn;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal LayeredImage(IntPtr cPtr, bool cMemoryOwn){
    // A wrapper that does not own the native object never deletes it, so its finalizer is
    // suppressed from the start.
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
    if (!swigCMemOwn) GC.SuppressFinalize(this);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(LayeredImage obj) {
    // A null wrapper becomes a zero handle, so native calls receive a null pointer instead of the
    // managed code throwing.
    return obj == null ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void OwnCMemory() {
    // Removes the pointer from the cache before taking ownership, so GetProxy cannot later hand
    // out this owning wrapper as a borrowed one. It also re-enables the finalizer suppressed in
    // the constructor or in DisownCMemory.
    if (!swigCMemOwn) {
      InvalidateProxy(swigCPtr.Handle);
      swigCMemOwn = true;
      GC.ReRegisterForFinalize(this);
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void DisownCMemory() {
    if (swigCMemOwn) {
      // The native side now owns the object, so the finalizer is turned off and can never delete
      // it.
      swigCMemOwn = false;
      GC.SuppressFinalize(this);
    }
  }

  public void Dispose() {
    // Both values are captured first because Dispose(true) clears them. An owning wrapper has
    // already deleted its object, so its finalizer is dropped. A borrowed wrapper is removed from
    // the cache so a later GetProxy for the same pointer does not return a disposed wrapper.
    bool owned = swigCMemOwn;
    IntPtr handle = swigCPtr.Handle;

    Dispose(true);

    if (owned) {
      GC.SuppressFinalize(this);
    } else {
      InvalidateProxy(handle);
    }
  }

  protected virtual void Dispose(bool disposing) {
    // A zero handle means the wrapper is already disposed, so a second Dispose or a later
    // finalizer does nothing. The native object is deleted only when owned.
    if(swigCPtr.Handle != IntPtr.Zero) {
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  [Browsable(false)]
  [NonSerializable]
  public bool IsDisposed
  {
    get
    {
      return swigCPtr.Handle == IntPtr.Zero;
    }
  }

  public static bool operator ==(LayeredImage lhs, LayeredImage rhs) {
    // Two null references are equal. Two distinct wrappers are equal when they point at the same
    // native object. Two disposed wrappers both hold zero and so compare equal.
    if (object.ReferenceEquals(lhs, rhs)) return true;
    if (((object)lhs == null) || ((object)rhs == null)) return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }
  public static bool operator !=(LayeredImage lhs, LayeredImage rhs) {
    return !(lhs == rhs);
  }
  public override bool Equals(object other) {
    // The as cast yields null for other types, so comparing with a non-LayeredImage returns false.
    return this == other as LayeredImage;
  }
  public override int GetHashCode() {
    // The hash comes from the pointer to match ==. It changes after Dispose, so a wrapper disposed
    // while stored in a hash set can no longer be found there.
    return swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static LayeredImage GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    // Owning wrappers are always new and never cached, so each native object has exactly one
    // wrapper responsible for deleting it.
    if (cPtr == IntPtr.Zero)
      return null;
    if (cMemoryOwn)
      return new LayeredImage(cPtr, true);
    if (proxies == null)
      proxies = new Dictionary<IntPtr, LayeredImage>();
    LayeredImage result;
    if (! proxies.TryGetValue(cPtr, out result)) {
      result = new LayeredImage(cPtr, false);
      // When the cache reaches 1024 entries it is emptied entirely before the add. Evicted
      // pointers then get fresh wrappers that still compare equal by pointer.
      if (proxies.Count >= 1024)
        proxies.Clear();
      proxies.Add(cPtr, result);
    }
    return result;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal virtual void InvalidateProxy(IntPtr cPtr) {
    if(cPtr != IntPtr.Zero && proxies != null)
      proxies.Remove(cPtr);
  }

  ~LayeredImage() {
    // Runs only for owning wrappers because the finalizer is suppressed for the others; it deletes
    // the native object.
    Dispose(false);
  }

  internal virtual void Delete() {
    Intermediary.delete_LayeredImage(swigCPtr);
  }

  ImageLayerCollection layers_;
  /// <summary>
  /// Created once per image on first access. The collection holds no layers itself, and each call
  /// queries the native image.
  /// </summary>
  public ImageLayerCollection Layers { get { if (layers_ == null) layers_ = new ImageLayerCollection(this); return layers_; } }
  public int Width { get { return GetWidth(); } }
  public int Height { get { return GetHeight(); } }

  /// <summary>
  /// Both public constructors make the new wrapper the owner of the native object they create.
  /// </summary>
  public LayeredImage() : this(Intermediary.new_LayeredImage__SWIG_0(), true) {
  }

  public LayeredImage(int width, int height) : this(Intermediary.new_LayeredImage__SWIG_1(width, height), true) {
  }

  public static LayeredImage FromTextureAtlas(TextureAtlas atlas) {
    IntPtr retVal = Intermediary.LayeredImage_FromTextureAtlas(TextureAtlas.GetCPtr(atlas));
    // A zero pointer gives null; otherwise the caller owns the result. A pending native error is
    // thrown after wrapping.
    LayeredImage result = (retVal == IntPtr.Zero) ? null : LayeredImage.GetProxy(retVal, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return result;
  }

  public static LayeredImage Load(string path) {
    IntPtr retVal = Intermediary.LayeredImage_Load__SWIG_0(path);
    LayeredImage result = (retVal == IntPtr.Zero) ? null : LayeredImage.GetProxy(retVal, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return result;
  }

  public static LayeredImage Load(string path, out ImageFormat format) {
    // The native call fills format through the out parameter.
    IntPtr retVal = Intermediary.LayeredImage_Load__SWIG_1(path, out format);
    LayeredImage result = (retVal == IntPtr.Zero) ? null : LayeredImage.GetProxy(retVal, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return result;
  }

  public LayeredImage Clone() {
    // Returns an owning wrapper for a separate native object; unlike Load, it does not check for a
    // pending exception.
    IntPtr retVal = Intermediary.LayeredImage_Clone(swigCPtr);
    LayeredImage result = (retVal == IntPtr.Zero) ? null : LayeredImage.GetProxy(retVal, true);
    return result;
  }

  private int GetLayerCount() {
    int retVal = Intermediary.LayeredImage_GetLayerCount(swigCPtr);
    return retVal;
  }

  private int GetIndexOfLayer(ImageLayer layer) {
    int retVal = Intermediary.LayeredImage_GetIndexOfLayer(swigCPtr, ImageLayer.GetCPtr(layer));
    return retVal;
  }

  private ImageLayer GetLayer(int index) {
    IntPtr retVal = Intermediary.LayeredImage_GetLayer__SWIG_0(swigCPtr, index);
    // Layers are returned as non-owning wrappers because the image keeps ownership of them.
    ImageLayer result = (retVal == IntPtr.Zero) ? null : ImageLayer.GetProxy(retVal, false);
    return result;
  }

  private ImageLayer GetLayer(string name) {
    IntPtr retVal = Intermediary.LayeredImage_GetLayer__SWIG_1(swigCPtr, name);
    ImageLayer result = (retVal == IntPtr.Zero) ? null : ImageLayer.GetProxy(retVal, false);
    return result;
  }

  public ImageLayer GetLayerAt(int x, int y) {
    IntPtr retVal = Intermediary.LayeredImage_GetLayerAt(swigCPtr, x, y);
    // Returns null when the native call finds no layer at that point.
    ImageLayer result = (retVal == IntPtr.Zero) ? null : ImageLayer.GetProxy(retVal, false);
    return result;
  }

  private void AddLayer(ImageLayer DISOWN) {
    // Disowns the managed wrapper so the native image becomes responsible for the layer's
    // lifetime.
    Intermediary.LayeredImage_AddLayer(swigCPtr, ImageLayer.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void InsertLayer(int index, ImageLayer DISOWN) {
    Intermediary.LayeredImage_InsertLayer(swigCPtr, index, ImageLayer.GetCPtrAndDisownCMemory(DISOWN));
  }

  private bool RemoveLayer(ImageLayer OWN) {
    // Ownership passes back to the managed wrapper through GetCPtrAndOwnCMemory before the native
    // removal runs.
    bool retVal = Intermediary.LayeredImage_RemoveLayer(swigCPtr, ImageLayer.GetCPtrAndOwnCMemory(OWN, this));
    return retVal;
  }

  private void RemoveLayerAt(int index) {
    Intermediary.LayeredImage_RemoveLayerAt(swigCPtr, index);
  }

  private void ClearLayers() {
    Intermediary.LayeredImage_ClearLayers(swigCPtr);
  }

  public void ConvertTo(PixelFormat format, float quality, bool errorDiffusion) {
    // The enum is passed to the native side as an int.
    Intermediary.LayeredImage_ConvertTo__SWIG_0(swigCPtr, (int)format, quality, errorDiffusion);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void ConvertTo(PixelFormat format, float quality) {
    Intermediary.LayeredImage_ConvertTo__SWIG_1(swigCPtr, (int)format, quality);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void ConvertTo(PixelFormat format) {
    Intermediary.LayeredImage_ConvertTo__SWIG_2(swigCPtr, (int)format);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  private int GetWidth() {
    int retVal = Intermediary.LayeredImage_GetWidth(swigCPtr);
    return retVal;
  }

  private int GetHeight() {
    int retVal = Intermediary.LayeredImage_GetHeight(swigCPtr);
    return retVal;
  }

  public void Resize(int width, int height) {
    Intermediary.LayeredImage_Resize__SWIG_0(swigCPtr, width, height);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Resize(int width, int height, ImageFilter filter, float sharpness) {
    Intermediary.LayeredImage_Resize__SWIG_1(swigCPtr, width, height, (int)filter, sharpness);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Resize(int width, int height, ImageFilter filter) {
    Intermediary.LayeredImage_Resize__SWIG_2(swigCPtr, width, height, (int)filter);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void SetSize(int width, int height) {
    // Unlike Resize, it does not check for a pending native exception.
    Intermediary.LayeredImage_SetSize(swigCPtr, width, height);
  }

  [Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public sealed class ImageLayerCollection : ICollection<ImageLayer>, System.Collections.ICollection
  {
    private LayeredImage owner_;

    internal ImageLayerCollection(LayeredImage owner)
    {
      owner_ = owner;
    }

    IEnumerator<ImageLayer> IEnumerable<ImageLayer>.GetEnumerator()
    {
      // The count is read once, so layers added or removed during enumeration do not change how
      // many indices are visited.
      int count = owner_.GetLayerCount();
      for (int i = 0; i < count; ++i)
        yield return owner_.GetLayer(i);
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return ((IEnumerable<ImageLayer>)this).GetEnumerator();
    }

    public bool IsEmpty
    {
      get { return owner_.GetLayerCount() == 0; }
    }

    public int Count
    {
      get { return owner_.GetLayerCount(); }
    }

    bool System.Collections.ICollection.IsSynchronized
    {
      get { return false; }
    }

    object System.Collections.ICollection.SyncRoot
    {
      get { return this; }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public void Add(ImageLayer item)
    {
      // Null items and items whose HasOwner is true are rejected with InvalidOperationException
      // rather than an argument exception.
      if (item == null || item.HasOwner)
        throw new InvalidOperationException();
      owner_.AddLayer(item);
    }

    public void AddRange(IEnumerable<ImageLayer> collection)
    {
      // Stops at the first rejected item; items added before it stay in the image.
      foreach (var item in collection)
        Add(item);
    }

    public void Insert(int index, ImageLayer item)
    {
      // An index equal to the count is allowed and appends. With 3 layers, index 3 is valid and
      // index 4 throws.
      if (index < 0 || index > owner_.GetLayerCount()) throw new ArgumentOutOfRangeException("index");
      if (item == null || item.HasOwner)
        throw new InvalidOperationException();
      owner_.InsertLayer(index, item);
    }

    public void Clear()
    {
      owner_.ClearLayers();
    }

    public bool Contains(ImageLayer item)
    {
      // Relies on the native index being negative for a layer that is not present.
      return owner_.GetIndexOfLayer(item) >= 0;
    }

    public bool ContainsNamedItem(string name)
    {
      return owner_.GetLayer(name) != null;
    }

    public void CopyTo(ImageLayer[] array, int arrayIndex)
    {
      int count = owner_.GetLayerCount();
      // With 3 layers and an array of length 5, arrayIndex 2 passes (2 + 3 = 5) and arrayIndex 3
      // throws. A null array throws when array.Rank is read.
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) throw new ArgumentOutOfRangeException("arrayIndex");
      for (int i = 0; i < count; ++i)
        array[arrayIndex + i] = owner_.GetLayer(i);
    }

    void System.Collections.ICollection.CopyTo(Array array, int arrayIndex)
    {
      int count = owner_.GetLayerCount();
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) throw new ArgumentOutOfRangeException("arrayIndex");
      // SetValue throws if the array's element type cannot hold an ImageLayer.
      for (int i = 0; i < count; ++i)
        array.SetValue(owner_.GetLayer(i), arrayIndex + i);
    }

    public bool Remove(ImageLayer item)
    {
      // No argument check is made here; the item goes straight to RemoveLayer.
      return owner_.RemoveLayer(item);
    }

    public void RemoveAt(int index)
    {
      // The range is checked before the native call. Removing by index does not pass ownership to
      // a managed wrapper, unlike Remove.
      if (index < 0 || index >= owner_.GetLayerCount()) throw new ArgumentOutOfRangeException("index");
      owner_.RemoveLayerAt(index);
    }

    public int IndexOf(ImageLayer item)
    {
      return owner_.GetIndexOfLayer(item);
    }

    public ImageLayer this[int index]
    {
      get
      {
        if (index < 0 || index >= owner_.GetLayerCount()) throw new ArgumentOutOfRangeException("index");
        return owner_.GetLayer(index);
      }
    }

    public ImageLayer this[string name]
    {
      get
      {
        // Throws when no layer has that name; TryGetNamedItem returns null instead.
        ImageLayer value = owner_.GetLayer(name);
        if (value == null)
          throw new ArgumentException("Invalid key", "name");
        return value;
      }
    }

    public ImageLayer TryGetNamedItem(string name)
    {
      return owner_.GetLayer(name);
    }

    public ImageLayer[] ToArray()
    {
      // A snapshot of the wrappers at this moment; later changes to the image do not update the
      // array.
      int count = owner_.GetLayerCount();
      var result = new ImageLayer[count];
      for (int i = 0; i < count; ++i)
        result[i] = owner_.GetLayer(i);
      return result;
    }
  }
}

}
