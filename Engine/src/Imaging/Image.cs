/*
 * Wraps a native image object in a managed class: each instance holds a handle to the native
 * object and a flag saying whether it must delete that object, and each operation passes the
 * handle to an Intermediary native call. Methods that return a new native pointer ask TypeId for
 * its kind and pass it to the Image, ImageLayer or SubImage proxy lookup, which decides between a
 * fresh wrapper and a cached one. Most calls then check Intermediary's pending-exception slot and
 * rethrow what the native side recorded. Dispose, the finalizer, OwnCMemory and DisownCMemory
 * together keep the ownership flag, the finalizer registration and the static proxy cache in step.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Engine.Framework;

namespace Engine.Imaging
{

public class Image : IDisposable {
  /// <summary>
  /// TypeId.GetImageTypeId may report these ids for a native pointer. Each switch below maps them
  /// to Image, ImageLayer and SubImage wrappers, and any other value leaves the result null.
  /// </summary>
  private const int ImageTypeId = 1;
  private const int ImageLayerTypeId = 2;
  private const int SubImageTypeId = 3;

  /// <summary>
  /// Caches wrappers for native objects this side does not own, keyed by native address, so
  /// repeated lookups of the same borrowed pointer return the same wrapper. GetProxy creates it on
  /// first use, and all instances share it.
  /// </summary>
  static Dictionary<IntPtr, Image> proxies;
  /// <summary>
  /// Holds the native address plus a reference to this wrapper, so the wrapper stays reachable
  /// while a native call takes it. Dispose sets it to a zero handle, and IsDisposed reads that.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper is responsible for deleting the native object. Dispose(bool) calls
  /// Delete only while it is set.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer. A borrowed pointer (cMemoryOwn false) has nothing to free,
  /// so the finalizer is suppressed at once; OwnCMemory re-registers it if ownership is taken
  /// later.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal Image(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
    if (!swigCMemOwn) {
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Lets callers pass a null Image to native code: it becomes a zero handle rather than a
  /// NullReferenceException.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(Image obj) {
    return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Takes over deletion of the native object. Owned wrappers are never cached, so the wrapper
  /// first leaves the borrowed-proxy cache; otherwise a later GetProxy for the same address could
  /// hand out this owning wrapper as a borrowed one. Re-registering the finalizer means the object
  /// is deleted even without Dispose. Calling it when already owning does nothing.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void OwnCMemory() {
    if (!swigCMemOwn) {
      InvalidateProxy(swigCPtr.Handle);
      swigCMemOwn = true;
      GC.ReRegisterForFinalize(this);
    }
  }

  /// <summary>
  /// Hands deletion back to the native side. Suppressing the finalizer stops the GC from deleting
  /// memory this wrapper no longer owns. A repeat call does nothing.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void DisownCMemory() {
    if (swigCMemOwn) {
      swigCMemOwn = false;
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Both values are read before Dispose(true), because that call clears the flag and zeroes the
  /// handle. An owning wrapper has just deleted its object, so its finalizer is no longer needed. A
  /// borrowed wrapper may still be cached under the old address, so it is removed there and
  /// GetProxy cannot return it after disposal.
  /// </summary>
  public void Dispose() {
    bool deleteDuringDispose = swigCMemOwn;
    IntPtr cPtr = swigCPtr.Handle;
    Dispose( true );
    if (deleteDuringDispose) {
      GC.SuppressFinalize( this );
    } else {
      InvalidateProxy( cPtr );
    }
  }

  /// <summary>
  /// The zero-handle check makes every call after the first a no-op, including a later finalizer
  /// run. The disposing argument is not read, so both paths behave alike.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    if (swigCPtr.Handle != IntPtr.Zero) {
      // Both an explicit Dispose and the finalizer path delete the native object only when this
      // wrapper owns it. Clearing swigCMemOwn afterwards stops any later call from deleting again.
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      // Zeroing the handle marks the wrapper disposed for IsDisposed, == and GetHashCode, whether
      // or not anything was deleted.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// True after Dispose, or for a wrapper built around a zero pointer. Only the managed handle is
  /// checked, not the state of the native object.
  /// </summary>
  [Browsable(false)]
  [NonSerializable]
  public bool IsDisposed { 
    get { 
      return swigCPtr.Handle == IntPtr.Zero; 
    } 
  }

  /// <summary>
  /// Compares the native objects, not the wrappers: a cached borrowed wrapper and an owning wrapper
  /// for the same address are equal. Two disposed wrappers both hold a zero handle and so also
  /// compare equal, and null equals only null.
  /// </summary>
  public static bool operator==(Image lhs, Image rhs) {
    if (ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator!=(Image lhs, Image rhs) {
    return !(lhs == rhs);
  }

  /// <summary>
  /// A non-Image argument becomes null through as. Since this is never null, the result is then
  /// false.
  /// </summary>
  public override bool Equals(object other) {
    return (this == other as Image);
  }

  /// <summary>
  /// Hashes the native address so it agrees with ==: wrappers that compare equal share a hash.
  /// </summary>
  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  /// <summary>
  /// A zero pointer maps to null. An owning request always gets a new, uncached wrapper, so each
  /// owning wrapper deletes its object once. A borrowed request reuses the cached wrapper for that
  /// address or creates and caches one. The cache is bounded by clearing it completely at 1024
  /// entries: with 1024 cached and a new address, all entries are dropped and the count becomes 1.
  /// Dropped wrappers stay usable, but a later lookup of their address builds a new wrapper.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Image GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero)
      return null;
    if (cMemoryOwn)
      return new Image(cPtr, true);
    if (Image.proxies == null)
      Image.proxies = new Dictionary<IntPtr, Image>();
    Image proxy;
    if (!Image.proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new Image(cPtr, false);
      if (Image.proxies.Count >= 1024)
        Image.proxies.Clear();
      Image.proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  /// <summary>
  /// Removes the cache entry for an address if there is one. A zero address, or a cache not yet
  /// created, leaves nothing to do.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal virtual void InvalidateProxy(IntPtr cPtr) {
    if (cPtr != IntPtr.Zero && Image.proxies != null)
      Image.proxies.Remove(cPtr);
  }

  /// <summary>
  /// Only owning wrappers reach this, because borrowed ones have their finalizer suppressed;
  /// Dispose(false) then deletes the native object.
  /// </summary>
  ~Image() {
    Dispose(false);
  }

  /// <summary>
  /// Frees the native object through the handle. Dispose(bool) calls it only while the wrapper owns
  /// the object, and a derived wrapper can override which native delete runs.
  /// </summary>
  internal virtual void Delete() {
    Intermediary.delete_Image(swigCPtr);
  }

  /// <summary>
  /// Each property below queries native code through a private getter and caches nothing. A read
  /// therefore reflects in-place changes such as Resize, Crop or ConvertTo made since the previous
  /// read.
  /// </summary>
  [Browsable(false)]
  public IntPtr Data {
    get {
      return GetData();
    } 
  }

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

  public int Modulo {
    get {
      return GetModulo();
    } 
  }

  [Browsable(false)]
  public int RowLength {
    get {
      return GetRowLength();
    } 
  }

  /// <summary>
  /// The native int is cast to PixelFormat in GetPixelFormat, so an unknown native value shows up
  /// as an unnamed enum value instead of failing.
  /// </summary>
  public PixelFormat PixelFormat {
    get {
      return GetPixelFormat();
    } 
  }

  [Browsable(false)]
  public int NumberOfColorChannels {
    get {
      return GetNumberOfColorChannels();
    } 
  }

  [Browsable(false)]
  public bool HasAlphaChannel {
    get {
      return InternalHasAlphaChannel();
    } 
  }

  [Browsable(false)]
  public bool IsCompressed {
    get {
      return InternalIsCompressed();
    } 
  }

  [Browsable(false)]
  public bool IsFloatingPoint {
    get {
      return InternalIsFloatingPoint();
    } 
  }

  [Browsable(false)]
  public int BitDepth {
    get {
      return GetBitDepth();
    } 
  }

  [Browsable(false)]
  public int DataSize {
    get {
      return GetDataSize();
    } 
  }

  [Browsable(false)]
  public int Pitch {
    get {
      return GetPitch();
    } 
  }

  [Browsable(false)]
  public bool IsEmpty {
    get {
      return InternalIsEmpty();
    } 
  }

  /// <summary>
  /// Allocates a native image and wraps it as owner, so Dispose or the finalizer frees it. The
  /// wrapper exists before any pending native error is rethrown.
  /// </summary>
  public Image(int width, int height, PixelFormat format) : this(Intermediary.new_Image__SWIG_0(width, height, (int)format), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Ownership is as in the constructor above. data, width, height and modulo go to the native
  /// constructor unchanged, and format goes as its int value.
  /// </summary>
  public Image(IntPtr data, int width, int height, int modulo, PixelFormat format) : this(Intermediary.new_Image__SWIG_1(data, width, height, modulo, (int)format), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This is the pattern of every factory below. It calls native code and, for a non-zero pointer,
  /// lets TypeId choose the wrapper class, always with ownership, so the caller must dispose the
  /// result. For example, id 2 yields ImageLayer.GetProxy(cPtr, true), returned typed as Image. A
  /// zero pointer or an unrecognised id returns null. A pending native error is thrown after the
  /// wrapper is built, so that owning wrapper is then left to the finalizer.
  /// </summary>
  public static Image CreateSpot(int size, float exponent) {
    IntPtr cPtr = Intermediary.Image_CreateSpot(size, exponent);
    Image ret = null;
    if (cPtr != IntPtr.Zero) {
      switch (TypeId.GetImageTypeId(cPtr)) {
        case ImageTypeId:
          ret = Image.GetProxy(cPtr, true);
          break;
        case ImageLayerTypeId:
          ret = ImageLayer.GetProxy(cPtr, true);
          break;
        case SubImageTypeId:
          ret = SubImage.GetProxy(cPtr, true);
          break;
      }
    }
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Differs from the next overload only in calling a native entry that takes no colours.
  /// </summary>
  public static Image CreateCheckerboard(int width, int height, PixelFormat format) {
    IntPtr cPtr = Intermediary.Image_CreateCheckerboard__SWIG_0(width, height, (int)format);
    Image ret = null;
    if (cPtr != IntPtr.Zero) {
      switch (TypeId.GetImageTypeId(cPtr)) {
        case ImageTypeId:
          ret = Image.GetProxy(cPtr, true);
          break;
        case ImageLayerTypeId:
          ret = ImageLayer.GetProxy(cPtr, true);
          break;
        case SubImageTypeId:
          ret = SubImage.GetProxy(cPtr, true);
          break;
      }
    }
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// evenArgb and oddArgb cross as packed 32-bit ints, with no conversion on this side.
  /// </summary>
  public static Image CreateCheckerboard(int width, int height, PixelFormat format, int evenArgb, int oddArgb) {
    IntPtr cPtr = Intermediary.Image_CreateCheckerboard__SWIG_1(width, height, (int)format, evenArgb, oddArgb);
    Image ret = null;
    if (cPtr != IntPtr.Zero) {
      switch (TypeId.GetImageTypeId(cPtr)) {
        case ImageTypeId:
          ret = Image.GetProxy(cPtr, true);
          break;
        case ImageLayerTypeId:
          ret = ImageLayer.GetProxy(cPtr, true);
          break;
        case SubImageTypeId:
          ret = SubImage.GetProxy(cPtr, true);
          break;
      }
    }
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// cubemapImage goes through GetCPtr, so null arrives as a zero handle. Any native complaint
  /// about it surfaces through the pending-exception check.
  /// </summary>
  public static Image CreateLightProbe(TextureImage cubemapImage, int width, int height, int backArgb) {
    IntPtr cPtr = Intermediary.Image_CreateLightProbe__SWIG_0(TextureImage.GetCPtr(cubemapImage), width, height, backArgb);
    Image ret = null;
    if (cPtr != IntPtr.Zero) {
      switch (TypeId.GetImageTypeId(cPtr)) {
        case ImageTypeId:
          ret = Image.GetProxy(cPtr, true);
          break;
        case ImageLayerTypeId:
          ret = ImageLayer.GetProxy(cPtr, true);
          break;
        case SubImageTypeId:
          ret = SubImage.GetProxy(cPtr, true);
          break;
      }
    }
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Identical to the overload above except that no backArgb is passed, so a different native entry
  /// runs.
  /// </summary>
  public static Image CreateLightProbe(TextureImage cubemapImage, int width, int height) {
    IntPtr cPtr = Intermediary.Image_CreateLightProbe__SWIG_1(TextureImage.GetCPtr(cubemapImage), width, height);
    Image ret = null;
    if (cPtr != IntPtr.Zero) {
      switch (TypeId.GetImageTypeId(cPtr)) {
        case ImageTypeId:
          ret = Image.GetProxy(cPtr, true);
          break;
        case ImageLayerTypeId:
          ret = ImageLayer.GetProxy(cPtr, true);
          break;
        case SubImageTypeId:
          ret = SubImage.GetProxy(cPtr, true);
          break;
      }
    }
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The result owns its native pointer like the other factories. image goes through GetCPtr, so
  /// null arrives as a zero handle.
  /// </summary>
  public static Image View(Image image, int x, int y, int width, int height) {
    IntPtr cPtr = Intermediary.Image_View(Image.GetCPtr(image), x, y, width, height);
    Image ret = null;
    if (cPtr != IntPtr.Zero) {
      switch (TypeId.GetImageTypeId(cPtr)) {
        case ImageTypeId:
          ret = Image.GetProxy(cPtr, true);
          break;
        case ImageLayerTypeId:
          ret = ImageLayer.GetProxy(cPtr, true);
          break;
        case SubImageTypeId:
          ret = SubImage.GetProxy(cPtr, true);
          break;
      }
    }
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// When native code yields no pointer and sets no pending exception, the caller gets null rather
  /// than an exception, so results need a null check.
  /// </summary>
  public static Image Load(string path) {
    IntPtr cPtr = Intermediary.Image_Load__SWIG_0(path);
    Image ret = null;
    if (cPtr != IntPtr.Zero) {
      switch (TypeId.GetImageTypeId(cPtr)) {
        case ImageTypeId:
          ret = Image.GetProxy(cPtr, true);
          break;
        case ImageLayerTypeId:
          ret = ImageLayer.GetProxy(cPtr, true);
          break;
        case SubImageTypeId:
          ret = SubImage.GetProxy(cPtr, true);
          break;
      }
    }
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// format is filled by the native call before the pointer is examined, so it is assigned even
  /// when null is returned.
  /// </summary>
  public static Image Load(string path, out ImageFormat format) {
    IntPtr cPtr = Intermediary.Image_Load__SWIG_1(path, out format);
    Image ret = null;
    if (cPtr != IntPtr.Zero) {
      switch (TypeId.GetImageTypeId(cPtr)) {
        case ImageTypeId:
          ret = Image.GetProxy(cPtr, true);
          break;
        case ImageLayerTypeId:
          ret = ImageLayer.GetProxy(cPtr, true);
          break;
        case SubImageTypeId:
          ret = SubImage.GetProxy(cPtr, true);
          break;
      }
    }
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The Save overloads differ only in which trailing arguments reach native code; ImageFormat
  /// crosses as its int value.
  /// </summary>
  public void Save(string path) {
    Intermediary.Image_Save__SWIG_0(swigCPtr, path);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Save(string path, ImageFormat format) {
    Intermediary.Image_Save__SWIG_1(swigCPtr, path, (int)format);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Save(string path, ImageFormat format, float quality) {
    Intermediary.Image_Save__SWIG_2(swigCPtr, path, (int)format, quality);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Save(string path, ImageFormat format, float quality, float alphaQuality) {
    Intermediary.Image_Save__SWIG_3(swigCPtr, path, (int)format, quality, alphaQuality);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Uses the same type dispatch as the factories, so the copy may be an ImageLayer or SubImage
  /// wrapper owned by the caller. This method has no pending-exception check.
  /// </summary>
  public virtual Image Clone() {
    IntPtr cPtr = Intermediary.Image_Clone(swigCPtr);
    Image ret = null;
    if (cPtr != IntPtr.Zero) {
      switch (TypeId.GetImageTypeId(cPtr)) {
        case ImageTypeId:
          ret = Image.GetProxy(cPtr, true);
          break;
        case ImageLayerTypeId:
          ret = ImageLayer.GetProxy(cPtr, true);
          break;
        case SubImageTypeId:
          ret = SubImage.GetProxy(cPtr, true);
          break;
      }
    }
    return ret;
  }

  /// <summary>
  /// The destination goes through GetCPtr, so a null destination reaches native code as a zero
  /// handle.
  /// </summary>
  public void CopyTo(Image image) {
    Intermediary.Image_CopyTo(swigCPtr, Image.GetCPtr(image));
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The private getters below hand the handle straight to native code and return its result as is;
  /// they back the public properties above.
  /// </summary>
  private IntPtr GetData() {
	IntPtr ret = Intermediary.Image_GetData(swigCPtr);
	return ret;
  }

  private int GetWidth() {
	int ret = Intermediary.Image_GetWidth(swigCPtr);
	return ret;
  }

  private int GetHeight() {
	int ret = Intermediary.Image_GetHeight(swigCPtr);
	return ret;
  }

  private int GetModulo() {
	int ret = Intermediary.Image_GetModulo(swigCPtr);
	return ret;
  }

  private int GetRowLength() {
	int ret = Intermediary.Image_GetRowLength(swigCPtr);
	return ret;
  }

  private PixelFormat GetPixelFormat() {
	PixelFormat ret = (PixelFormat)Intermediary.Image_GetPixelFormat(swigCPtr);
	return ret;
  }

  private int GetNumberOfColorChannels() {
	int ret = Intermediary.Image_GetNumberOfColorChannels(swigCPtr);
	return ret;
  }

  private bool InternalHasAlphaChannel() {
	bool ret = Intermediary.Image_InternalHasAlphaChannel(swigCPtr);
	return ret;
  }

  private bool InternalIsCompressed() {
	bool ret = Intermediary.Image_InternalIsCompressed(swigCPtr);
	return ret;
  }

  private bool InternalIsFloatingPoint() {
	bool ret = Intermediary.Image_InternalIsFloatingPoint(swigCPtr);
	return ret;
  }

  private int GetBitDepth() {
	int ret = Intermediary.Image_GetBitDepth(swigCPtr);
	return ret;
  }

  private int GetDataSize() {
	int ret = Intermediary.Image_GetDataSize(swigCPtr);
	return ret;
  }

  private int GetPitch() {
	int ret = Intermediary.Image_GetPitch(swigCPtr);
	return ret;
  }

  private bool InternalIsEmpty() {
	bool ret = Intermediary.Image_InternalIsEmpty(swigCPtr);
	return ret;
  }

  /// <summary>
  /// Pixel reads return the native value directly; unlike the setters, they rethrow no pending
  /// native error.
  /// </summary>
  public byte GetPixelByte(int x, int y) {
    byte ret = Intermediary.Image_GetPixelByte(swigCPtr, x, y);
    return ret;
  }

  public int GetPixelArgb(int x, int y) {
    int ret = Intermediary.Image_GetPixelArgb(swigCPtr, x, y);
    return ret;
  }

  public float GetPixelSingle(int x, int y) {
    float ret = Intermediary.Image_GetPixelSingle(swigCPtr, x, y);
    return ret;
  }

  /// <summary>
  /// Color3 and Color4 come back by value from the native call.
  /// </summary>
  public Color3 GetPixelColor3(int x, int y) {
    return Intermediary.Image_GetPixelColor3(swigCPtr, x, y);
  }

  public Color4 GetPixelColor4(int x, int y) {
    return Intermediary.Image_GetPixelColor4(swigCPtr, x, y);
  }

  /// <summary>
  /// Each setter rethrows any error the native call left pending, such as one for coordinates the
  /// native side rejects.
  /// </summary>
  public void SetPixelArgb(int x, int y, int argb) {
    Intermediary.Image_SetPixelArgb(swigCPtr, x, y, argb);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// color is a by-value parameter, so ref passes the address of this method's copy, and the
  /// caller's variable is never changed by the native call.
  /// </summary>
  public void SetPixelColor3(int x, int y, Color3 color) {
    Intermediary.Image_SetPixelColor3(swigCPtr, x, y, ref color);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void SetPixelColor4(int x, int y, Color4 color) {
    Intermediary.Image_SetPixelColor4(swigCPtr, x, y, ref color);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each sampler has an overload with and without WrapMode; the shorter one calls a separate
  /// native entry that takes no wrap mode. u and v are forwarded unchanged, filter is cast to int,
  /// and no pending error is checked.
  /// </summary>
  public byte SampleByte(float u, float v, ImageFilter filter) {
    byte ret = Intermediary.Image_SampleByte__SWIG_0(swigCPtr, u, v, (int)filter);
    return ret;
  }

  public byte SampleByte(float u, float v, ImageFilter filter, WrapMode wrapMode) {
    byte ret = Intermediary.Image_SampleByte__SWIG_1(swigCPtr, u, v, (int)filter, (int)wrapMode);
    return ret;
  }

  public int SampleArgb(float u, float v, ImageFilter filter) {
    int ret = Intermediary.Image_SampleArgb__SWIG_0(swigCPtr, u, v, (int)filter);
    return ret;
  }

  public int SampleArgb(float u, float v, ImageFilter filter, WrapMode wrapMode) {
    int ret = Intermediary.Image_SampleArgb__SWIG_1(swigCPtr, u, v, (int)filter, (int)wrapMode);
    return ret;
  }

  public float SampleSingle(float u, float v, ImageFilter filter) {
    float ret = Intermediary.Image_SampleSingle__SWIG_0(swigCPtr, u, v, (int)filter);
    return ret;
  }

  public float SampleSingle(float u, float v, ImageFilter filter, WrapMode wrapMode) {
    float ret = Intermediary.Image_SampleSingle__SWIG_1(swigCPtr, u, v, (int)filter, (int)wrapMode);
    return ret;
  }

  public Color3 SampleColor3(float u, float v, ImageFilter filter) {
    return Intermediary.Image_SampleColor3__SWIG_0(swigCPtr, u, v, (int)filter);
  }

  public Color3 SampleColor3(float u, float v, ImageFilter filter, WrapMode wrapMode) {
    return Intermediary.Image_SampleColor3__SWIG_1(swigCPtr, u, v, (int)filter, (int)wrapMode);
  }

  public Color4 SampleColor4(float u, float v, ImageFilter filter) {
    return Intermediary.Image_SampleColor4__SWIG_0(swigCPtr, u, v, (int)filter);
  }

  public Color4 SampleColor4(float u, float v, ImageFilter filter, WrapMode wrapMode) {
    return Intermediary.Image_SampleColor4__SWIG_1(swigCPtr, u, v, (int)filter, (int)wrapMode);
  }

  /// <summary>
  /// channel is cast to int. The source image goes through GetCPtr, so null becomes a zero handle.
  /// </summary>
  public void ReplaceChannel(ColorMask channel, Image image) {
    Intermediary.Image_ReplaceChannel(swigCPtr, (int)channel, Image.GetCPtr(image));
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a new owning wrapper, picked by type id as in the factories. It returns null when
  /// native code gives back zero or an unknown id.
  /// </summary>
  public Image SeparateChannel(ColorMask channel) {
    IntPtr cPtr = Intermediary.Image_SeparateChannel(swigCPtr, (int)channel);
    Image ret = null;
    if (cPtr != IntPtr.Zero) {
      switch (TypeId.GetImageTypeId(cPtr)) {
        case ImageTypeId:
          ret = Image.GetProxy(cPtr, true);
          break;
        case ImageLayerTypeId:
          ret = ImageLayer.GetProxy(cPtr, true);
          break;
        case SubImageTypeId:
          ret = SubImage.GetProxy(cPtr, true);
          break;
      }
    }
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// From here on, operations change this native image in place and return nothing. Each one
  /// rethrows any error the native call left pending.
  /// </summary>
  public void Fill(int argb) {
    Intermediary.Image_Fill__SWIG_0(swigCPtr, argb);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// color is passed by ref from the local copy, as in the pixel setters.
  /// </summary>
  public void Fill(Color4 color) {
    Intermediary.Image_Fill__SWIG_1(swigCPtr, ref color);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each Invert overload calls its own native entry: one with the mask as an int, and one with no
  /// mask at all.
  /// </summary>
  public void Invert(ColorMask mask) {
    Intermediary.Image_Invert__SWIG_0(swigCPtr, (int)mask);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Invert() {
    Intermediary.Image_Invert__SWIG_1(swigCPtr);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void MakeOpaque() {
    Intermediary.Image_MakeOpaque(swigCPtr);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The shorter ConvertTo overloads call distinct native entries with fewer arguments; no values
  /// are filled in on this side.
  /// </summary>
  public void ConvertTo(PixelFormat format, float quality, bool errorDiffusion) {
    Intermediary.Image_ConvertTo__SWIG_0(swigCPtr, (int)format, quality, errorDiffusion);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void ConvertTo(PixelFormat format, float quality) {
    Intermediary.Image_ConvertTo__SWIG_1(swigCPtr, (int)format, quality);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void ConvertTo(PixelFormat format) {
    Intermediary.Image_ConvertTo__SWIG_2(swigCPtr, (int)format);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// These three overloads add amplitude and then wrapMode in turn, and each calls its own native
  /// entry.
  /// </summary>
  public void ConvertToNormalMap(PixelFormat format) {
    Intermediary.Image_ConvertToNormalMap__SWIG_0(swigCPtr, (int)format);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void ConvertToNormalMap(PixelFormat format, float amplitude) {
    Intermediary.Image_ConvertToNormalMap__SWIG_1(swigCPtr, (int)format, amplitude);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void ConvertToNormalMap(PixelFormat format, float amplitude, WrapMode wrapMode) {
    Intermediary.Image_ConvertToNormalMap__SWIG_2(swigCPtr, (int)format, amplitude, (int)wrapMode);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void FlipHorizontal() {
    Intermediary.Image_FlipHorizontal(swigCPtr);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void FlipVertical() {
    Intermediary.Image_FlipVertical(swigCPtr);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Rotations may change Width and Height; the properties query native code on each read, so they
  /// show the new size.
  /// </summary>
  public void Rotate90Clockwise() {
    Intermediary.Image_Rotate90Clockwise(swigCPtr);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Rotate90CounterClockwise() {
    Intermediary.Image_Rotate90CounterClockwise(swigCPtr);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Rotate180() {
    Intermediary.Image_Rotate180(swigCPtr);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Coordinates go to native code unchanged, with no bounds check on this side.
  /// </summary>
  public void Crop(int x, int y, int width, int height) {
    Intermediary.Image_Crop(swigCPtr, x, y, width, height);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void ScaleDown() {
    Intermediary.Image_ScaleDown(swigCPtr);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void ScaleDownNormalMap() {
    Intermediary.Image_ScaleDownNormalMap__SWIG_0(swigCPtr);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The flag crosses as a bool; the parameterless overload uses a separate native entry.
  /// </summary>
  public void ScaleDownNormalMap(bool storeDenormalizedLengthInAlpha) {
    Intermediary.Image_ScaleDownNormalMap__SWIG_1(swigCPtr, storeDenormalizedLengthInAlpha);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// width, height and sharpness go through unchanged; only filter is cast to int.
  /// </summary>
  public void Resize(int width, int height, ImageFilter filter, float sharpness) {
    Intermediary.Image_Resize__SWIG_0(swigCPtr, width, height, (int)filter, sharpness);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Resize(int width, int height, ImageFilter filter) {
    Intermediary.Image_Resize__SWIG_1(swigCPtr, width, height, (int)filter);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Has a single overload, taking no sharpness.
  /// </summary>
  public void ResizeNormalMap(int width, int height, ImageFilter filter) {
    Intermediary.Image_ResizeNormalMap(swigCPtr, width, height, (int)filter);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The four Zoom overloads cover with and without borderArgb and sharpness. The doubles and ints
  /// go through unconverted, and only filter is cast to int.
  /// </summary>
  public void Zoom(int width, int height, double xFactor, double yFactor, double xShift, double yShift, ImageFilter filter, float sharpness) {
    Intermediary.Image_Zoom__SWIG_0(swigCPtr, width, height, xFactor, yFactor, xShift, yShift, (int)filter, sharpness);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Zoom(int width, int height, double xFactor, double yFactor, double xShift, double yShift, ImageFilter filter) {
    Intermediary.Image_Zoom__SWIG_1(swigCPtr, width, height, xFactor, yFactor, xShift, yShift, (int)filter);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Zoom(int width, int height, double xFactor, double yFactor, double xShift, double yShift, int borderArgb, ImageFilter filter, float sharpness) {
    Intermediary.Image_Zoom__SWIG_2(swigCPtr, width, height, xFactor, yFactor, xShift, yShift, borderArgb, (int)filter, sharpness);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Zoom(int width, int height, double xFactor, double yFactor, double xShift, double yShift, int borderArgb, ImageFilter filter) {
    Intermediary.Image_Zoom__SWIG_3(swigCPtr, width, height, xFactor, yFactor, xShift, yShift, borderArgb, (int)filter);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// There are six Blend overloads: a packed ARGB int, a Color4 passed by ref from the local copy,
  /// or another image through GetCPtr, each with or without amount.
  /// </summary>
  public void Blend(BlendMode mode, int argb, float amount) {
    Intermediary.Image_Blend__SWIG_0(swigCPtr, (int)mode, argb, amount);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Blend(BlendMode mode, int argb) {
    Intermediary.Image_Blend__SWIG_1(swigCPtr, (int)mode, argb);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Blend(BlendMode mode, Color4 color, float amount) {
    Intermediary.Image_Blend__SWIG_2(swigCPtr, (int)mode, ref color, amount);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Blend(BlendMode mode, Color4 color) {
    Intermediary.Image_Blend__SWIG_3(swigCPtr, (int)mode, ref color);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Blend(BlendMode mode, Image image, float amount) {
    Intermediary.Image_Blend__SWIG_4(swigCPtr, (int)mode, Image.GetCPtr(image), amount);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Blend(BlendMode mode, Image image) {
    Intermediary.Image_Blend__SWIG_5(swigCPtr, (int)mode, Image.GetCPtr(image));
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only radius is passed here; the overload below adds wrapMode as an int through its own native
  /// entry.
  /// </summary>
  public void Blur(float radius) {
    Intermediary.Image_Blur__SWIG_0(swigCPtr, radius);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void Blur(float radius, WrapMode wrapMode) {
    Intermediary.Image_Blur__SWIG_1(swigCPtr, radius, (int)wrapMode);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }
}

}
