/*
 * Wraps a native texture atlas as a TextureImage and exposes its sub-images as a live, ordered
 * collection. Instances come from the public constructors, the From and Load or Import factories,
 * or Clone, and all of these return proxies that own their native atlas. Borrowed atlases go
 * through GetProxy and are cached in a static map keyed by pointer. Most factories and both
 * constructors call a native entry point, wrap any returned pointer and then rethrow an error left
 * pending in Intermediary.SWIGPendingException. SubImageCollection holds no data of its own and
 * forwards each call to private accessors on owner_, which call Intermediary on swigCPtr.
 */
namespace Engine.Imaging {

using System;
using System.Runtime.InteropServices;

public class TextureAtlas : TextureImage {
  /// <summary>
  /// Shared by all TextureAtlas instances and null until the first borrowed lookup; it holds only
  /// proxies created with cMemoryOwn false.
  /// </summary>
  private static System.Collections.Generic.Dictionary<IntPtr, TextureAtlas> proxies = null;
  /// <summary>
  /// Handle to the native atlas as this class sees it, while the TextureImage base was given the
  /// upcast pointer. Dispose resets it to a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Built on the first access of SubImages and then reused for the proxy's lifetime.
  /// </summary>
  private SubImageCollection subImages_ = null;

  /// <summary>
  /// With cMemoryOwn true the proxy deletes the native atlas in Dispose; with false it only borrows
  /// it. The base constructor receives the upcast pointer first, and only then is swigCPtr set.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal TextureAtlas(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.TextureAtlas_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(TextureAtlas obj) {
    // A null atlas is passed to native calls as a zero handle.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The native atlas is deleted only when this proxy owns it. Dispose or a finalizer on a
  /// borrowed proxy leaves the native object to its owner.
  /// </summary>
  protected override void Dispose(bool disposing) {
    // Both explicit calls and the finalizer reach this point. Once the handle is zero, this block
    // is skipped and only base.Dispose still runs.
    if(swigCPtr.Handle != IntPtr.Zero) {
      if(swigCMemOwn) {
        Delete();
        // Clearing the flag records that the native atlas has been deleted, so no later call on
        // this proxy deletes it again.
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  /// <summary>
  /// Two proxies are equal when they wrap the same native pointer, whether owned or borrowed. For
  /// example, a cached borrowed proxy and a later owned one for that pointer compare equal, and two
  /// disposed proxies compare equal on their zero handles.
  /// </summary>
  public static bool operator ==(TextureAtlas lhs, TextureAtlas rhs) {
    if(ReferenceEquals(lhs, rhs))
      return true;
    // The object casts keep the null checks from calling this operator again.
    if(((object)lhs == null) || ((object)rhs == null))
      return false;
    return (lhs.swigCPtr.Handle == rhs.swigCPtr.Handle);
  }

  public static bool operator !=(TextureAtlas lhs, TextureAtlas rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    // Anything that is not a TextureAtlas, including a plain TextureImage, becomes null through as
    // and compares unequal.
    return (this == other as TextureAtlas);
  }

  public override int GetHashCode() {
    // The hash uses the same handle as ==, so equal proxies hash alike. It changes once Dispose
    // zeroes the handle, so a proxy used as a key in a hashed collection should not be disposed
    // while it is stored there.
    return swigCPtr.Handle.GetHashCode();
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static TextureAtlas GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if(cPtr == IntPtr.Zero)
      return null;
    // Owned pointers are never cached: each call with cMemoryOwn true creates its own instance.
    if(cMemoryOwn)
      return new TextureAtlas(cPtr, true);
    // Proxies exist to ensure one managed object per C++ entity.
    if(proxies == null)
      proxies = new System.Collections.Generic.Dictionary<IntPtr, TextureAtlas>();
    TextureAtlas r;
    if(!proxies.TryGetValue(cPtr, out r)) {
      r = new TextureAtlas(cPtr, false);
      // The cap is based on the dictionary size immediately before an insert
      // operation. Clear proxies before the insert to guarantee that even with
      // the cap the next insert succeeds.
      if(proxies.Count >= 1024)
        proxies.Clear();
      // Example: with 1024 cached entries the map is emptied and this insert leaves one entry.
      // Earlier proxies remain usable, and a repeat lookup of one of their pointers creates a new
      // instance that is equal to the old one by handle.
      proxies.Add(cPtr, r);
    }
    return r;
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    // Drops only the cache entry for cPtr. Nothing native is freed, and a pointer that is not in
    // the map is ignored.
    if(cPtr != IntPtr.Zero && proxies != null)
      proxies.Remove(cPtr);
  }

  ~TextureAtlas() {
    // The finalizer takes the same path as Dispose, so an owned proxy that was never disposed
    // deletes its native atlas when it is collected.
    Dispose(false);
  }

  internal override void Delete() {
    // Dispose calls this before resetting the handle, so swigCPtr is still live here.
    Intermediary.delete_TextureAtlas(swigCPtr);
  }

  public SubImageCollection SubImages {
    get {
      // The view holds nothing but owner_, so one instance per proxy is enough.
      if(subImages_ == null) {
        subImages_ = new SubImageCollection(this);
      }
      return subImages_;
    }
  }

  public TextureAtlas(int width, int height, PixelFormat format, bool mipmapped) : this(Intermediary.new_TextureAtlas__SWIG_0(width, height, (int)format, mipmapped), true) {
    // The this(...) call has already wrapped the returned pointer as owned before this check, so a
    // pending native error surfaces as an exception from the constructor.
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Works like the four-argument form but without mipmapped, and calls its own native entry point.
  /// </summary>
  public TextureAtlas(int width, int height, PixelFormat format) : this(Intermediary.new_TextureAtlas__SWIG_1(width, height, (int)format), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public static TextureAtlas FromTextureImage(TextureImage image) {
    // FromTextureImage and FromImage return an owned proxy or null and do not check the
    // pending-exception state.
    IntPtr cPtr = Intermediary.TextureAtlas_FromTextureImage(TextureImage.GetCPtr(image));
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    return ret;
  }

  public static TextureAtlas FromImage(Image image) {
    IntPtr cPtr = Intermediary.TextureAtlas_FromImage(Image.GetCPtr(image));
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    return ret;
  }

  public static TextureAtlas FromLayeredImage(LayeredImage image, bool pow2, int padding) {
    // Each FromLayeredImage overload maps to its own native entry point, and the shorter argument
    // lists leave the omitted values to that entry point. PixelFormat is passed as its int value.
    IntPtr cPtr = Intermediary.TextureAtlas_FromLayeredImage__SWIG_0(LayeredImage.GetCPtr(image), pow2, padding);
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    // The result is wrapped before the pending check, so a native error takes precedence and is
    // thrown even when a pointer came back.
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TextureAtlas FromLayeredImage(LayeredImage image, bool pow2) {
    IntPtr cPtr = Intermediary.TextureAtlas_FromLayeredImage__SWIG_1(LayeredImage.GetCPtr(image), pow2);
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TextureAtlas FromLayeredImage(LayeredImage image) {
    IntPtr cPtr = Intermediary.TextureAtlas_FromLayeredImage__SWIG_2(LayeredImage.GetCPtr(image));
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TextureAtlas FromLayeredImage(LayeredImage image, bool pow2, int padding, PixelFormat format) {
    IntPtr cPtr = Intermediary.TextureAtlas_FromLayeredImage__SWIG_3(LayeredImage.GetCPtr(image), pow2, padding, (int)format);
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// backArgb is passed through unchanged as an int.
  /// </summary>
  public static TextureAtlas FromLayeredImage(LayeredImage image, bool pow2, int padding, PixelFormat format, int backArgb) {
    IntPtr cPtr = Intermediary.TextureAtlas_FromLayeredImage__SWIG_4(LayeredImage.GetCPtr(image), pow2, padding, (int)format, backArgb);
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// These overloads take explicit width and height in place of pow2. Ownership and error handling
  /// match the pow2 overloads.
  /// </summary>
  public static TextureAtlas FromLayeredImage(LayeredImage image, int width, int height, int padding) {
    IntPtr cPtr = Intermediary.TextureAtlas_FromLayeredImage__SWIG_5(LayeredImage.GetCPtr(image), width, height, padding);
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TextureAtlas FromLayeredImage(LayeredImage image, int width, int height) {
    IntPtr cPtr = Intermediary.TextureAtlas_FromLayeredImage__SWIG_6(LayeredImage.GetCPtr(image), width, height);
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TextureAtlas FromLayeredImage(LayeredImage image, int width, int height, int padding, PixelFormat format) {
    IntPtr cPtr = Intermediary.TextureAtlas_FromLayeredImage__SWIG_7(LayeredImage.GetCPtr(image), width, height, padding, (int)format);
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TextureAtlas FromLayeredImage(LayeredImage image, int width, int height, int padding, PixelFormat format, int backArgb) {
    IntPtr cPtr = Intermediary.TextureAtlas_FromLayeredImage__SWIG_8(LayeredImage.GetCPtr(image), width, height, padding, (int)format, backArgb);
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owned atlas or null, and throws if the native call left an error pending.
  /// </summary>
  public static TextureAtlas Load(string path) {
    IntPtr cPtr = Intermediary.TextureAtlas_Load(path);
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Import takes pow2 and padding like FromLayeredImage, and the shorter overloads call separate
  /// native entry points.
  /// </summary>
  public static TextureAtlas Import(string path, bool pow2, int padding) {
    IntPtr cPtr = Intermediary.TextureAtlas_Import__SWIG_0(path, pow2, padding);
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TextureAtlas Import(string path, bool pow2) {
    IntPtr cPtr = Intermediary.TextureAtlas_Import__SWIG_1(path, pow2);
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TextureAtlas Import(string path) {
    IntPtr cPtr = Intermediary.TextureAtlas_Import__SWIG_2(path);
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TextureImage Clone() {
    // The clone is a new owned proxy that is not cached; a zero pointer gives null.
    IntPtr cPtr = Intermediary.TextureAtlas_Clone(swigCPtr);
    TextureAtlas ret = (cPtr == IntPtr.Zero) ? null : TextureAtlas.GetProxy(cPtr, true);
    return ret;
  }

  private int GetSubImageCount() {
    int ret = Intermediary.TextureAtlas_GetSubImageCount(swigCPtr);
    return ret;
  }

  private int GetIndexOfSubImage(SubImage subImage) {
    // Returns the native index unchanged. SubImageCollection treats any negative value as not
    // present.
    int ret = Intermediary.TextureAtlas_GetIndexOfSubImage(swigCPtr, SubImage.GetCPtr(subImage));
    return ret;
  }

  private SubImage GetSubImage(int index) {
    IntPtr cPtr = Intermediary.TextureAtlas_GetSubImage__SWIG_0(swigCPtr, index);
    // Sub-images are fetched with cMemoryOwn false, so the returned proxy does not own the native
    // sub-image. A zero pointer gives null.
    SubImage ret = (cPtr == IntPtr.Zero) ? null : SubImage.GetProxy(cPtr, false);
    return ret;
  }

  private SubImage GetSubImage(string name) {
    IntPtr cPtr = Intermediary.TextureAtlas_GetSubImage__SWIG_1(swigCPtr, name);
    SubImage ret = (cPtr == IntPtr.Zero) ? null : SubImage.GetProxy(cPtr, false);
    return ret;
  }

  public SubImage GetSubImageAt(int x, int y) {
    // Asks the native atlas for the sub-image at point x, y and returns a non-owning proxy, or
    // null when there is none.
    IntPtr cPtr = Intermediary.TextureAtlas_GetSubImageAt(swigCPtr, x, y);
    SubImage ret = (cPtr == IntPtr.Zero) ? null : SubImage.GetProxy(cPtr, false);
    return ret;
  }

  private void AddSubImage(SubImage DISOWN) {
    // The handle is taken through GetCPtrAndDisownCMemory before the native add. InsertSubImage
    // uses the same call, and RemoveSubImage uses GetCPtrAndOwnCMemory.
    Intermediary.TextureAtlas_AddSubImage(swigCPtr, SubImage.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void InsertSubImage(int index, SubImage DISOWN) {
    Intermediary.TextureAtlas_InsertSubImage(swigCPtr, index, SubImage.GetCPtrAndDisownCMemory(DISOWN));
  }

  private bool RemoveSubImage(SubImage OWN) {
    // GetCPtrAndOwnCMemory also receives this atlas, and the native bool result is passed back
    // unchanged.
    bool ret = Intermediary.TextureAtlas_RemoveSubImage(swigCPtr, SubImage.GetCPtrAndOwnCMemory(OWN, this));
    return ret;
  }

  /// <summary>
  /// There is no range check here; SubImageCollection.RemoveAt validates the index first.
  /// </summary>
  private void RemoveSubImageAt(int index) {
    Intermediary.TextureAtlas_RemoveSubImageAt(swigCPtr, index);
  }

  /// <summary>
  /// Goes straight to the native side, with no per-item own call.
  /// </summary>
  private void ClearSubImages() {
    Intermediary.TextureAtlas_ClearSubImages(swigCPtr);
  }

  [global::System.ComponentModel.Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
  "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public sealed class SubImageCollection: System.Collections.Generic.ICollection< SubImage >, System.Collections.ICollection {
    private TextureAtlas owner_;

    internal SubImageCollection(TextureAtlas owner) {
      owner_ = owner;
    }

    System.Collections.Generic.IEnumerator< SubImage > System.Collections.Generic.IEnumerable< SubImage >.GetEnumerator() {
      // The count is taken when enumeration starts. Later changes do not move that loop bound, but
      // each item is read live.
      for(int i = 0, n = owner_.GetSubImageCount(); i < n; ++i) {
        yield return owner_.GetSubImage(i);
      }
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return ((System.Collections.Generic.IEnumerable< SubImage >)this).GetEnumerator();
    }

    public bool IsEmpty {
      get {
        // Each read of IsEmpty or Count is a native call; nothing is cached.
        return owner_.GetSubImageCount() == 0;
      }
    }

    public int Count {
      get {
        return owner_.GetSubImageCount();
      }
    }

    /// <summary>
    /// IsSynchronized is false and SyncRoot is the collection itself, so callers must do any
    /// locking.
    /// </summary>
    bool System.Collections.ICollection.IsSynchronized {
      get {
        return false;
      }
    }

    object System.Collections.ICollection.SyncRoot {
      get {
        return this;
      }
    }

    public bool IsReadOnly {
      get {
        return false;
      }
    }

    public void Add(SubImage item) {
      // A null item, or one whose HasOwner is set, throws before any native call.
      if(item == null || item.HasOwner) {
        throw new InvalidOperationException();
      }
      owner_.AddSubImage(item);
    }

    public void AddRange(System.Collections.Generic.IEnumerable< SubImage > collection) {
      // Items are added in order. A failure stops the loop and leaves the items already added in
      // the atlas.
      foreach(SubImage item in collection) {
        Add(item);
      }
    }

    public void Insert(int index, SubImage item) {
      // Unlike RemoveAt, index may equal the count, which appends: with 4 sub-images, 4 is
      // accepted and 5 throws.
      if(index < 0 || index > owner_.GetSubImageCount()) {
        throw new ArgumentOutOfRangeException("index");
      }
      // The index is validated before the item, so a bad index is reported even when the item is
      // also invalid.
      if(item == null || item.HasOwner) {
        throw new InvalidOperationException();
      }
      owner_.InsertSubImage(index, item);
    }

    public void Clear() {
      owner_.ClearSubImages();
    }

    public bool Contains(SubImage item) {
      // Any negative native index counts as absent.
      return owner_.GetIndexOfSubImage(item) >= 0;
    }

    public bool ContainsNamedItem(string name) {
      // A null result from the name lookup means that no sub-image has that name.
      return owner_.GetSubImage(name) != null;
    }

    public void CopyTo(SubImage[] array, int arrayIndex) {
      int count = owner_.GetSubImageCount();
      // Example: with an array length of 6 and a count of 4, arrayIndex 2 fits exactly (2 + 4 = 6)
      // but 3 throws. A null array fails at the Rank read before this check.
      if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }
      for(int i = 0; i < count; ++i) {
        array[arrayIndex + i] = owner_.GetSubImage(i);
      }
    }

    void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
      int count = owner_.GetSubImageCount();
      if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }
      for(int i = 0; i < count; ++i) {
        // SetValue checks the element type at run time, so an array of an incompatible type throws
        // here.
        array.SetValue(owner_.GetSubImage(i), arrayIndex + i);
      }
    }

    public bool Remove(SubImage item) {
      // The item goes to the native side without a null or membership check, and the native result
      // is returned.
      return owner_.RemoveSubImage(item);
    }

    public void RemoveAt(int index) {
      // Valid indices run from 0 to count - 1, checked against the live count.
      if(index < 0 || index >= owner_.GetSubImageCount()) {
        throw new ArgumentOutOfRangeException("index");
      }
      owner_.RemoveSubImageAt(index);
    }

    public int IndexOf(SubImage item) {
      return owner_.GetIndexOfSubImage(item);
    }

    public SubImage this[int index] {
      get {
        // Uses the same bounds as RemoveAt, so an empty atlas rejects every index.
        if(index < 0 || index >= owner_.GetSubImageCount()) {
          throw new ArgumentOutOfRangeException("index");
        }
        return owner_.GetSubImage(index);
      }
    }

    public SubImage this[string name] {
      get {
        // A missing name throws ArgumentException here, whereas TryGetNamedItem returns null.
        SubImage item = owner_.GetSubImage(name);
        if(item == null) {
          throw new ArgumentException("Invalid key", "name");
        }
        return item;
      }
    }

    public SubImage TryGetNamedItem(string name) {
      return owner_.GetSubImage(name);
    }

    public SubImage[] ToArray() {
      // The array is a snapshot of the current sub-images and does not track later changes.
      int count = owner_.GetSubImageCount();
      SubImage[] array = new SubImage[count];
      for(int i = 0; i < count; ++i) {
        array[i] = owner_.GetSubImage(i);
      }
      return array;
    }
  }

}

}
