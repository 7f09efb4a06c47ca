/*
 * Wraps a native image object in a C# class and forwards each operation through GraphicsPINVOKE,
 * passing the stored native handle. When a call returns a new native image, its pointer is routed
 * by native type name and then looked up in a per-pointer proxy cache, so the C# object fits the
 * native class and repeated pointers usually map to one proxy. Each proxy tracks whether it owns
 * its native image; owning proxies delete it on Dispose or finalization. The editing methods
 * return the native bool result unchanged, and property getters query native state on every read.
 */
namespace Engine.Graphics;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

public class Image : global::System.IDisposable {
  /// <summary>
  /// The proxy owns the new native image, so Dispose deletes it. The format goes across as its int
  /// value.
  /// </summary>
  public Image (int width, int height, PixelFormat format)
  : this(GraphicsPINVOKE.new_Image__SWIG_0(width, height, (int)format), true) {
  }

  /// <summary>
  /// A null source reaches native code as a zero handle through getCPtr. The new proxy owns
  /// whatever image the native constructor returns.
  /// </summary>
  public Image (Image image, int x, int y, int width, int height)
  : this(GraphicsPINVOKE.new_Image__SWIG_1(Image.getCPtr(image), x, y, width, height), true) {
  }

  /// <summary>
  /// Returns null when the native loader gives a zero pointer or when the native type name matches
  /// neither case. "class Image" is wrapped through this class's cache, and "class ImageLayer" goes
  /// to ImageLayer.GetProxy. Both requests ask for ownership.
  /// </summary>
  public static Image Load(string path) {
    global::System.IntPtr cPtr = GraphicsPINVOKE.Image_Load__SWIG_0(path);
    Image ret = null;
    if (cPtr != global::System.IntPtr.Zero) {
      switch (CoreTypeId.GetImageTypeName(cPtr)) {
      case "class Image": ret = GetProxy(cPtr, true); break;
      case "class ImageLayer": ret = ImageLayer.GetProxy(cPtr, true); break;
      }
    }
    // The pending-exception check runs after the pointer is wrapped, so when native code recorded
    // an error, the stored exception is thrown in place of returning the result.
    if (GraphicsPINVOKE.SWIGPendingException.Pending) throw GraphicsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Works like Load(path), except that the native call also writes the detected format through the
  /// out parameter.
  /// </summary>
  public static Image Load(string path, out ImageFormat format) {
    global::System.IntPtr cPtr = GraphicsPINVOKE.Image_Load__SWIG_1(path, out format);
    Image ret = null;
    if (cPtr != global::System.IntPtr.Zero) {
      switch (CoreTypeId.GetImageTypeName(cPtr)) {
      case "class Image": ret = GetProxy(cPtr, true); break;
      case "class ImageLayer": ret = ImageLayer.GetProxy(cPtr, true); break;
      }
    }
    if (GraphicsPINVOKE.SWIGPendingException.Pending) throw GraphicsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The Save overloads differ only in which trailing arguments are passed; omitted ones are left
  /// to the native overloads. Each rethrows a pending native exception before returning the bool.
  /// </summary>
  public bool Save(string path) {
    bool ret = GraphicsPINVOKE.Image_Save__SWIG_0(swigCPtr, path);
    if (GraphicsPINVOKE.SWIGPendingException.Pending) throw GraphicsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool Save(string path, ImageFormat format) {
    bool ret = GraphicsPINVOKE.Image_Save__SWIG_1(swigCPtr, path, (int)format);
    if (GraphicsPINVOKE.SWIGPendingException.Pending) throw GraphicsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// quality and alphaQuality are passed through without any range check on this side.
  /// </summary>
  public bool Save(string path, ImageFormat format, float quality) {
    bool ret = GraphicsPINVOKE.Image_Save__SWIG_2(swigCPtr, path, (int)format, quality);
    if (GraphicsPINVOKE.SWIGPendingException.Pending) throw GraphicsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool Save(string path, ImageFormat format, float quality, float alphaQuality) {
    bool ret = GraphicsPINVOKE.Image_Save__SWIG_3(swigCPtr, path, (int)format, quality, alphaQuality);
    if (GraphicsPINVOKE.SWIGPendingException.Pending) throw GraphicsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The copy is wrapped as owned through the same type-name switch. Unlike Load, no
  /// pending-exception check follows this call.
  /// </summary>
  public virtual Image Clone() {
    global::System.IntPtr cPtr = GraphicsPINVOKE.Image_Clone(swigCPtr);
    Image ret = null;
    if (cPtr != global::System.IntPtr.Zero) {
      switch (CoreTypeId.GetImageTypeName(cPtr)) {
      case "class Image": ret = GetProxy(cPtr, true); break;
      case "class ImageLayer": ret = ImageLayer.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  /// <summary>
  /// Returns a new image instead of changing this one's handle. Null covers both a zero pointer and
  /// an unrecognised type name.
  /// </summary>
  public Image Crop(int x, int y, int width, int height) {
    global::System.IntPtr cPtr = GraphicsPINVOKE.Image_Crop(swigCPtr, x, y, width, height);
    Image ret = null;
    if (cPtr != global::System.IntPtr.Zero) {
      switch (CoreTypeId.GetImageTypeName(cPtr)) {
      case "class Image": ret = GetProxy(cPtr, true); break;
      case "class ImageLayer": ret = ImageLayer.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  /// <summary>
  /// Backs the Data property and returns the raw native pointer with no length attached; DataSize
  /// is read by a separate call.
  /// </summary>
  private global::System.IntPtr GetData() {
    global::System.IntPtr ret = GraphicsPINVOKE.Image_GetData(swigCPtr);
    return ret;
  }

  /// <summary>
  /// These private getters back the public properties below. Each read crosses into native code, so
  /// nothing is stored here and values always reflect the image's current native state.
  /// </summary>
  private int GetWidth() {
    int ret = GraphicsPINVOKE.Image_GetWidth(swigCPtr);
    return ret;
  }

  private int GetHeight() {
    int ret = GraphicsPINVOKE.Image_GetHeight(swigCPtr);
    return ret;
  }

  private int GetModulo() {
    int ret = GraphicsPINVOKE.Image_GetModulo(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The native int is cast straight to PixelFormat without validation, so an unknown value
  /// surfaces as an undefined enum member.
  /// </summary>
  private PixelFormat GetPixelFormat() {
    return (PixelFormat)GraphicsPINVOKE.Image_GetPixelFormat(swigCPtr);
  }

  private int GetNumberOfColorChannels() {
    int ret = GraphicsPINVOKE.Image_GetNumberOfColorChannels(swigCPtr);
    return ret;
  }

  private bool InternalHasAlphaChannel() {
    bool ret = GraphicsPINVOKE.Image_InternalHasAlphaChannel(swigCPtr);
    return ret;
  }

  private bool InternalIsCompressed() {
    bool ret = GraphicsPINVOKE.Image_InternalIsCompressed(swigCPtr);
    return ret;
  }

  private bool InternalIsFloatingPoint() {
    bool ret = GraphicsPINVOKE.Image_InternalIsFloatingPoint(swigCPtr);
    return ret;
  }

  private int GetBitDepth() {
    int ret = GraphicsPINVOKE.Image_GetBitDepth(swigCPtr);
    return ret;
  }

  private int GetDataSize() {
    int ret = GraphicsPINVOKE.Image_GetDataSize(swigCPtr);
    return ret;
  }

  private int GetPitch() {
    int ret = GraphicsPINVOKE.Image_GetPitch(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The target's handle comes from getCPtr, so a null target reaches native code as a zero handle.
  /// </summary>
  public bool CopyTo(Image image) {
    bool ret = GraphicsPINVOKE.Image_CopyTo(swigCPtr, Image.getCPtr(image));
    return ret;
  }

  public bool ReplaceChannel(ImageChannel channel, Image image) {
    bool ret = GraphicsPINVOKE.Image_ReplaceChannel(swigCPtr, (int)channel, Image.getCPtr(image));
    return ret;
  }

  /// <summary>
  /// Returns a new owned proxy for the extracted channel, wrapped the same way as Clone.
  /// </summary>
  public Image SeparateChannel(ImageChannel channel) {
    global::System.IntPtr cPtr = GraphicsPINVOKE.Image_SeparateChannel(swigCPtr, (int)channel);
    Image ret = null;
    if (cPtr != global::System.IntPtr.Zero) {
      switch (CoreTypeId.GetImageTypeName(cPtr)) {
      case "class Image": ret = GetProxy(cPtr, true); break;
      case "class ImageLayer": ret = ImageLayer.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  /// <summary>
  /// argb packs all four components into one int. The float and Color3 overloads take components
  /// separately, and those without an alpha argument leave alpha to the native overload.
  /// </summary>
  public bool Fill(int argb) {
    bool ret = GraphicsPINVOKE.Image_Fill__SWIG_0(swigCPtr, argb);
    return ret;
  }

  public bool Fill(float r, float g, float b, float a) {
    bool ret = GraphicsPINVOKE.Image_Fill__SWIG_1(swigCPtr, r, g, b, a);
    return ret;
  }

  public bool Fill(float r, float g, float b) {
    bool ret = GraphicsPINVOKE.Image_Fill__SWIG_2(swigCPtr, r, g, b);
    return ret;
  }

  /// <summary>
  /// c is passed by ref to the marshalled call, but it is this method's own copy, so the caller's
  /// Color3 variable cannot change.
  /// </summary>
  public bool Fill(Color3 c, float a) {
    bool ret = GraphicsPINVOKE.Image_Fill__SWIG_3(swigCPtr, ref c, a);
    return ret;
  }

  public bool Fill(Color3 c) {
    bool ret = GraphicsPINVOKE.Image_Fill__SWIG_4(swigCPtr, ref c);
    return ret;
  }

  public bool Normalize(bool normalizeAlpha) {
    bool ret = GraphicsPINVOKE.Image_Normalize__SWIG_0(swigCPtr, normalizeAlpha);
    return ret;
  }

  public bool Normalize() {
    bool ret = GraphicsPINVOKE.Image_Normalize__SWIG_1(swigCPtr);
    return ret;
  }

  public bool Invert() {
    bool ret = GraphicsPINVOKE.Image_Invert(swigCPtr);
    return ret;
  }

  public bool MakeOpaque() {
    bool ret = GraphicsPINVOKE.Image_MakeOpaque(swigCPtr);
    return ret;
  }

  public bool FlipHorizontal() {
    bool ret = GraphicsPINVOKE.Image_FlipHorizontal(swigCPtr);
    return ret;
  }

  public bool FlipVertical() {
    bool ret = GraphicsPINVOKE.Image_FlipVertical(swigCPtr);
    return ret;
  }

  public bool Rotate90Clockwise() {
    bool ret = GraphicsPINVOKE.Image_Rotate90Clockwise(swigCPtr);
    return ret;
  }

  public bool Rotate90CounterClockwise() {
    bool ret = GraphicsPINVOKE.Image_Rotate90CounterClockwise(swigCPtr);
    return ret;
  }

  public bool Rotate180() {
    bool ret = GraphicsPINVOKE.Image_Rotate180(swigCPtr);
    return ret;
  }

  public bool PerformErrorDiffusion(PixelFormat format) {
    bool ret = GraphicsPINVOKE.Image_PerformErrorDiffusion(swigCPtr, (int)format);
    return ret;
  }

  /// <summary>
  /// Overloads with fewer arguments leave quality and direct to the native overloads. The format is
  /// passed as its int value.
  /// </summary>
  public bool ConvertTo(PixelFormat format, float quality, bool direct) {
    bool ret = GraphicsPINVOKE.Image_ConvertTo__SWIG_0(swigCPtr, (int)format, quality, direct);
    return ret;
  }

  public bool ConvertTo(PixelFormat format, float quality) {
    bool ret = GraphicsPINVOKE.Image_ConvertTo__SWIG_1(swigCPtr, (int)format, quality);
    return ret;
  }

  public bool ConvertTo(PixelFormat format) {
    bool ret = GraphicsPINVOKE.Image_ConvertTo__SWIG_2(swigCPtr, (int)format);
    return ret;
  }

  /// <summary>
  /// Omitted scale and wrap mode are chosen by the native overloads; the wrap mode is passed as its
  /// int value.
  /// </summary>
  public bool ConvertToNormalMap(PixelFormat format) {
    bool ret = GraphicsPINVOKE.Image_ConvertToNormalMap__SWIG_0(swigCPtr, (int)format);
    return ret;
  }

  public bool ConvertToNormalMap(PixelFormat format, float scale) {
    bool ret = GraphicsPINVOKE.Image_ConvertToNormalMap__SWIG_1(swigCPtr, (int)format, scale);
    return ret;
  }

  public bool ConvertToNormalMap(PixelFormat format, float scale, WrapMode wrap) {
    bool ret = GraphicsPINVOKE.Image_ConvertToNormalMap__SWIG_2(swigCPtr, (int)format, scale, (int)wrap);
    return ret;
  }

  /// <summary>
  /// The Blend overloads vary the colour source (packed argb, float components, Color3 or another
  /// image) and whether amount is given. The mode always goes across as an int.
  /// </summary>
  public bool Blend(BlendMode mode, int argb, float amount) {
    bool ret = GraphicsPINVOKE.Image_Blend__SWIG_0(swigCPtr, (int)mode, argb, amount);
    return ret;
  }

  public bool Blend(BlendMode mode, int argb) {
    bool ret = GraphicsPINVOKE.Image_Blend__SWIG_1(swigCPtr, (int)mode, argb);
    return ret;
  }

  public bool Blend(BlendMode mode, float r, float g, float b, float a, float amount) {
    bool ret = GraphicsPINVOKE.Image_Blend__SWIG_2(swigCPtr, (int)mode, r, g, b, a, amount);
    return ret;
  }

  public bool Blend(BlendMode mode, float r, float g, float b, float a) {
    bool ret = GraphicsPINVOKE.Image_Blend__SWIG_3(swigCPtr, (int)mode, r, g, b, a);
    return ret;
  }

  public bool Blend(BlendMode mode, float r, float g, float b) {
    bool ret = GraphicsPINVOKE.Image_Blend__SWIG_4(swigCPtr, (int)mode, r, g, b);
    return ret;
  }

  public bool Blend(BlendMode mode, Color3 c, float a, float amount) {
    bool ret = GraphicsPINVOKE.Image_Blend__SWIG_5(swigCPtr, (int)mode, ref c, a, amount);
    return ret;
  }

  public bool Blend(BlendMode mode, Color3 c, float a) {
    bool ret = GraphicsPINVOKE.Image_Blend__SWIG_6(swigCPtr, (int)mode, ref c, a);
    return ret;
  }

  public bool Blend(BlendMode mode, Color3 c) {
    bool ret = GraphicsPINVOKE.Image_Blend__SWIG_7(swigCPtr, (int)mode, ref c);
    return ret;
  }

  /// <summary>
  /// The other image's handle comes from getCPtr, so a null image is sent as a zero handle.
  /// </summary>
  public bool Blend(BlendMode mode, Image image, float amount) {
    bool ret = GraphicsPINVOKE.Image_Blend__SWIG_8(swigCPtr, (int)mode, Image.getCPtr(image), amount);
    return ret;
  }

  public bool Blend(BlendMode mode, Image image) {
    bool ret = GraphicsPINVOKE.Image_Blend__SWIG_9(swigCPtr, (int)mode, Image.getCPtr(image));
    return ret;
  }

  public bool AverageDown() {
    bool ret = GraphicsPINVOKE.Image_AverageDown(swigCPtr);
    return ret;
  }

  public bool AverageDownNormalMap() {
    bool ret = GraphicsPINVOKE.Image_AverageDownNormalMap(swigCPtr);
    return ret;
  }

  public bool Resize(int width, int height, ImageFilter resample, float sharpness) {
    bool ret = GraphicsPINVOKE.Image_Resize__SWIG_0(swigCPtr, width, height, (int)resample, sharpness);
    return ret;
  }

  public bool Resize(int width, int height, ImageFilter resample) {
    bool ret = GraphicsPINVOKE.Image_Resize__SWIG_1(swigCPtr, width, height, (int)resample);
    return ret;
  }

  public bool ResizeNormalMap(int width, int height, ImageFilter resample) {
    bool ret = GraphicsPINVOKE.Image_ResizeNormalMap(swigCPtr, width, height, (int)resample);
    return ret;
  }

  /// <summary>
  /// The overloads that take borderArgb also pass a border colour. Apart from that, the four Zoom
  /// variants differ only in whether sharpness is passed.
  /// </summary>
  public bool Zoom(int width, int height, double xFactor, double yFactor, double xShift, double yShift, ImageFilter resample, float sharpness) {
    bool ret = GraphicsPINVOKE.Image_Zoom__SWIG_0(swigCPtr, width, height, xFactor, yFactor, xShift, yShift, (int)resample, sharpness);
    return ret;
  }

  public bool Zoom(int width, int height, double xFactor, double yFactor, double xShift, double yShift, ImageFilter resample) {
    bool ret = GraphicsPINVOKE.Image_Zoom__SWIG_1(swigCPtr, width, height, xFactor, yFactor, xShift, yShift, (int)resample);
    return ret;
  }

  public bool Zoom(int width, int height, double xFactor, double yFactor, double xShift, double yShift, int borderArgb, ImageFilter resample, float sharpness) {
    bool ret = GraphicsPINVOKE.Image_Zoom__SWIG_2(swigCPtr, width, height, xFactor, yFactor, xShift, yShift, borderArgb, (int)resample, sharpness);
    return ret;
  }

  public bool Zoom(int width, int height, double xFactor, double yFactor, double xShift, double yShift, int borderArgb, ImageFilter resample) {
    bool ret = GraphicsPINVOKE.Image_Zoom__SWIG_3(swigCPtr, width, height, xFactor, yFactor, xShift, yShift, borderArgb, (int)resample);
    return ret;
  }

  public bool Blur(float radius) {
    bool ret = GraphicsPINVOKE.Image_Blur__SWIG_0(swigCPtr, radius);
    return ret;
  }

  public bool Blur(float radius, WrapMode wrap) {
    bool ret = GraphicsPINVOKE.Image_Blur__SWIG_1(swigCPtr, radius, (int)wrap);
    return ret;
  }

  public bool MakeCheckerboard() {
    bool ret = GraphicsPINVOKE.Image_MakeCheckerboard__SWIG_0(swigCPtr);
    return ret;
  }

  public bool MakeCheckerboard(int evenArgb, int oddArgb) {
    bool ret = GraphicsPINVOKE.Image_MakeCheckerboard__SWIG_1(swigCPtr, evenArgb, oddArgb);
    return ret;
  }

  /// <summary>
  /// A static factory that wraps its result like Load, but without a pending-exception check.
  /// Without backArgb, the background colour is left to the native overload.
  /// </summary>
  public static Image CreateLightProbeFromCubemap(TextureImage image, int width, int height, int backArgb) {
    global::System.IntPtr cPtr = GraphicsPINVOKE.Image_CreateLightProbeFromCubemap__SWIG_0(TextureImage.getCPtr(image), width, height, backArgb);
    Image ret = null;
    if (cPtr != global::System.IntPtr.Zero) {
      switch (CoreTypeId.GetImageTypeName(cPtr)) {
      case "class Image": ret = GetProxy(cPtr, true); break;
      case "class ImageLayer": ret = ImageLayer.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  public static Image CreateLightProbeFromCubemap(TextureImage image, int width, int height) {
    global::System.IntPtr cPtr = GraphicsPINVOKE.Image_CreateLightProbeFromCubemap__SWIG_1(TextureImage.getCPtr(image), width, height);
    Image ret = null;
    if (cPtr != global::System.IntPtr.Zero) {
      switch (CoreTypeId.GetImageTypeName(cPtr)) {
      case "class Image": ret = GetProxy(cPtr, true); break;
      case "class ImageLayer": ret = ImageLayer.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  /// <summary>
  /// Serves as both the initial dictionary capacity and the count at which the cache is emptied.
  /// </summary>
  internal const int maxProxies = 128;
  /// <summary>
  /// Created on the first GetProxy call and keyed by native pointer. Entries hold strong
  /// references, so a cached proxy is neither collected nor finalized while it stays in the
  /// dictionary.
  /// </summary>
  private static Dictionary<global::System.IntPtr, Image> proxies;
  private static readonly object proxiesLock = new object();
  /// <summary>
  /// HandleRef keeps this object reachable for the length of any P/Invoke call that uses it, so the
  /// finalizer cannot delete the native image during such a call.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True when this proxy must delete the native image. It is cleared before the delete so that a
  /// repeated Dispose does not delete again.
  /// </summary>
  internal bool swigCMemOwn;

  /// <summary>
  /// Used by GetProxy and, through this(...), by the public constructors. Objects built by the
  /// public constructors are not registered in the proxy cache; only GetProxy adds entries.
  /// </summary>
  internal Image(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets native calls receive a zero handle in place of a null reference.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(Image obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Equality compares native handles, not references, so two proxies for the same pointer are
  /// equal. Two nulls are equal, and null against non-null is false. A disposed image has a zero
  /// handle, so two disposed images compare equal.
  /// </summary>
  public static bool operator ==(Image lhs, Image rhs) {
    if (ReferenceEquals(lhs, rhs)) return true;
    if (lhs is null || rhs is null) return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(Image lhs, Image rhs) {
    return !(lhs == rhs);
  }
  /// <summary>
  /// A non-Image argument becomes null through the as cast, and since this is not null the result
  /// is false.
  /// </summary>
  public override bool Equals(object other) {
    return this == other as Image;
  }
  /// <summary>
  /// Hashes the handle so that the hash agrees with ==.
  /// </summary>
  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  /// <summary>
  /// Returns the cached proxy for a native pointer, or creates one, so repeated calls for the same
  /// native image usually give the same C# object. A cached proxy keeps the cMemoryOwn it was first
  /// made with; the argument of a later call is ignored. Access to the dictionary is guarded by a
  /// lock shared with Dispose.
  /// </summary>
  internal static Image GetProxy(global::System.IntPtr cPtr, bool cMemoryOwn) {
    // A zero pointer returns null without touching or creating the cache.
    if (cPtr == global::System.IntPtr.Zero) return null;
    lock (proxiesLock) {
    proxies ??= new Dictionary<nint, Image>(maxProxies);
    if (!proxies.TryGetValue(cPtr, out Image proxy)) {
      proxy = new Image(cPtr, cMemoryOwn);
      // Example: with 128 entries cached, adding a 129th pointer first empties the dictionary,
      // leaving only the new entry. Proxies dropped this way still work, but a later lookup of
      // their pointer builds a fresh proxy with the new call's cMemoryOwn.
      if (proxies.Count >= maxProxies) proxies.Clear();
      proxies.Add(cPtr, proxy);
    }
    return proxy;
    }
  }

  /// <summary>
  /// Dispose zeroes the handle and suppresses finalization, so after an explicit Dispose this
  /// finalizer does not run.
  /// </summary>
  ~Image() {
    Dispose();
  }

  /// <summary>
  /// Also reached from the finalizer, so it may run more than once. The handle is zeroed on every
  /// path, which makes a second call a no-op. The proxy leaves the cache; only an owning proxy
  /// deletes the native image.
  /// </summary>
  public virtual void Dispose() {
    if (swigCPtr.Handle != global::System.IntPtr.Zero) {
      lock (proxiesLock) {
        Image cached;
        // Removes the entry only when it refers to this object, so disposing an older proxy does
        // not evict a newer one cached for the same pointer after a clear.
        if (proxies != null && proxies.TryGetValue(swigCPtr.Handle, out cached) && ReferenceEquals(cached, this))
          proxies.Remove(swigCPtr.Handle);
      }
      if (swigCMemOwn) {
        swigCMemOwn = false;
        GraphicsPINVOKE.delete_Image(swigCPtr);
      }
      swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
    // Runs on every call, including repeat calls on an already zeroed handle.
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Browsable(false) hides a property from designer property grids. Of the properties here, only
  /// Width, Height, Modulo and PixelFormat stay visible.
  /// </summary>
  [Browsable(false)]
  public global::System.IntPtr Data {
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

  /// <summary>
  /// Unpacks R, G, B and A into the four-float Fill, so it behaves exactly as that overload.
  /// </summary>
  public bool Fill(Color4 color) {
    return Fill(color.R, color.G, color.B, color.A);
  }

  /// <summary>
  /// Both Color4 Blend overloads unpack the components into the float overloads. Only the second
  /// passes amount; the first leaves it to the native default.
  /// </summary>
  public bool Blend(BlendMode mode, Color4 color) {
    return Blend(mode, color.R, color.G, color.B, color.A);
  }

  public bool Blend(BlendMode mode, Color4 color, float amount) {
    return Blend(mode, color.R, color.G, color.B, color.A, amount);
  }
}
