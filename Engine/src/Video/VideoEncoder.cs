/*
 * Wraps a native video encoder behind a handle, using the same ownership scheme as Shape:
 * swigCMemOwn decides whether Dispose or the finalizer calls Delete, and borrowed instances are
 * shared through a static cache keyed by pointer. The public constructors create an owning encoder
 * and then rethrow any exception the native call left pending. Name, frame size, aspect ratio,
 * frame rate and quality are read back through Intermediary on every access, EncodeFrame sends one
 * Image per call, and the codec setting is static, so it belongs to the class rather than to any
 * one encoder.
 */
namespace Engine.Video {
using Framework;
using Imaging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

public class VideoEncoder : IDisposable {
  /// <summary>
  /// Cache of borrowed encoders keyed by native pointer; owning encoders are never stored here.
  /// </summary>
  private static Dictionary<IntPtr, VideoEncoder> proxies;
  private HandleRef swigCPtr;
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal bool swigCMemOwn;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal VideoEncoder(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
    // Borrowed encoders lose their finalizer immediately, so only owning ones ever reach
    // Dispose(false).
    if (!swigCMemOwn) GC.SuppressFinalize(this);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(VideoEncoder obj) {
    return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void OwnCMemory() {
    if (!swigCMemOwn) {
      // The cache entry is dropped before ownership is taken, so GetProxy cannot later return this
      // owning instance as a borrowed one.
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
    // Captured first because Dispose(true) zeroes the handle and clears ownership, and removing a
    // borrowed encoder from the cache needs the old pointer.
    bool owned = swigCMemOwn;
    IntPtr cPtr = swigCPtr.Handle;
    Dispose(true);
    if (owned) {
      GC.SuppressFinalize(this);
    } else {
      InvalidateProxy(cPtr);
    }
  }

  protected virtual void Dispose(bool disposing) {
    // A zero handle makes second and later calls do nothing; Delete runs only for owned encoders.
    if (swigCPtr.Handle != IntPtr.Zero) {
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  [Browsable(false)][NonSerializable]
  public bool IsDisposed {
    get { return (swigCPtr.Handle == IntPtr.Zero); }
  }

  public static bool operator ==(VideoEncoder lhs, VideoEncoder rhs) {
    // Equal when both are null, or both wrap the same native pointer whatever their ownership.
    return (object)lhs == (object)rhs ||
      (object)lhs != null && (object)rhs != null && lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(VideoEncoder lhs, VideoEncoder rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == other as VideoEncoder;
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static VideoEncoder GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero) return null;
    if (cMemoryOwn) return new VideoEncoder(cPtr, true);
    if (proxies == null) proxies = new Dictionary<IntPtr, VideoEncoder>();
    VideoEncoder proxy;
    if (!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new VideoEncoder(cPtr, false);
      // At 1024 entries the whole cache is cleared before adding, so Count restarts at 1.
      if (proxies.Count >= 1024) proxies.Clear();
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal virtual void InvalidateProxy(IntPtr cPtr) {
    if (cPtr != IntPtr.Zero && proxies != null) proxies.Remove(cPtr);
  }

  ~VideoEncoder() {
    Dispose(false);
  }

  internal virtual void Delete() {
    Intermediary.delete_VideoEncoder(swigCPtr);
  }

  public string Name {
    get {
      return GetName();
    }
  }

  public int FrameWidth {
    get {
      return GetFrameWidth();
    }
  }

  public int FrameHeight {
    get {
      return GetFrameHeight();
    }
  }

  public float PixelAspectRatio {
    get {
      return GetPixelAspectRatio();
    }
  }

  public float FrameRate {
    get {
      return GetFrameRate();
    }
  }

  public float Quality {
    get {
      return GetQuality();
    }
  }

  /// <summary>
  /// Both get and set go through Intermediary with no encoder handle, so the value is not tied to
  /// any one instance.
  /// </summary>
  public static string Codec {
    get {
      return GetCodec();
    }
    set {
      SetCodec(value);
    }
  }

  public VideoEncoder(string name, int frameWidth, int frameHeight)
    : this(Intermediary.new_VideoEncoder__SWIG_0(name, frameWidth, frameHeight), true) {
    // Failure in the native constructor is signalled by a pending exception, which is checked and
    // rethrown here; the owning wrapper has already been built when this runs.
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public VideoEncoder(string name, int frameWidth, int frameHeight, double pixelAspectRatio)
    : this(Intermediary.new_VideoEncoder__SWIG_1(name, frameWidth, frameHeight, pixelAspectRatio), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public VideoEncoder(string name, int frameWidth, int frameHeight, double pixelAspectRatio, double frameRate)
    : this(Intermediary.new_VideoEncoder__SWIG_2(name, frameWidth, frameHeight, pixelAspectRatio, frameRate), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public VideoEncoder(string name, int frameWidth, int frameHeight, double pixelAspectRatio, double frameRate, float quality)
    : this(Intermediary.new_VideoEncoder__SWIG_3(name, frameWidth, frameHeight, pixelAspectRatio, frameRate, quality), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  private string GetName() {
    // Marshal.PtrToStringAnsi returns null for a zero pointer, which is turned into an empty
    // string here; the text is read as ANSI.
    return Marshal.PtrToStringAnsi(Intermediary.VideoEncoder_GetName(swigCPtr)) ?? string.Empty;
  }

  private int GetFrameWidth() {
    // Like the other getters, this asks the native encoder each time; nothing is stored on the
    // managed side.
    int ret = Intermediary.VideoEncoder_GetFrameWidth(swigCPtr);
    return ret;
  }

  private int GetFrameHeight() {
    int ret = Intermediary.VideoEncoder_GetFrameHeight(swigCPtr);
    return ret;
  }

  private float GetPixelAspectRatio() {
    float ret = Intermediary.VideoEncoder_GetPixelAspectRatio(swigCPtr);
    return ret;
  }

  private float GetFrameRate() {
    float ret = Intermediary.VideoEncoder_GetFrameRate(swigCPtr);
    return ret;
  }

  private float GetQuality() {
    float ret = Intermediary.VideoEncoder_GetQuality(swigCPtr);
    return ret;
  }

  public bool EncodeFrame(Image image) {
    // The native result is returned as-is, with no pending-exception check like the constructors
    // make.
    bool ret = Intermediary.VideoEncoder_EncodeFrame(swigCPtr, Image.GetCPtr(image));
    return ret;
  }

  private static string GetCodec() {
    // Same null-to-empty handling as GetName.
    return Marshal.PtrToStringAnsi(Intermediary.VideoEncoder_GetCodec()) ?? string.Empty;
  }

  private static void SetCodec(string codec) {
    Intermediary.VideoEncoder_SetCodec(codec);
  }

  public static bool ConfigureCodec(IntPtr hParent) {
    // hParent is forwarded unchanged and the native result returned; no encoder instance is
    // involved.
    bool ret = Intermediary.VideoEncoder_ConfigureCodec(hParent);
    return ret;
  }
}
}
