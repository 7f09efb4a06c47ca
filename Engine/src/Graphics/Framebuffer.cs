#pragma warning disable 1591

namespace Engine.Graphics {
using System;

using System.Collections;

using System.Collections.Generic;

using System.ComponentModel;


using Engine.Framework;

using Engine.Imaging;



///<summary>
/// A producer of multiple color buffers and possibly one depth buffer and one stencil buffer
/// that supports off-screen rendering.
///</summary>
public class Framebuffer : IDisposable {
  /// <summary>
  /// Cache of borrowed proxies keyed by native pointer, so repeated lookups of the same native
  /// object return the same managed instance. Owning proxies are never stored here.
  /// </summary>
  private static Dictionary<nint, Framebuffer>? proxies;
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  ///<summary>For internal use by the Intermediary class.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal bool swigCMemOwn;
  ///<summary>Proxy for the ColorBuffers property.</summary>
  private RenderBufferCollection? colorBuffers_;

  ///<summary>For internal use by the Intermediary class.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal Framebuffer(nint cPtr, bool cMemoryOwn) {
    // A borrowed proxy must never delete the native object, so its finalizer is switched off from
    // the start. OwnCMemory turns it back on.
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
    if (!swigCMemOwn) {
      GC.SuppressFinalize(this);
    }
  }

  ///<summary>For internal use by the Intermediary class.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static System.Runtime.InteropServices.HandleRef GetCPtr(Framebuffer obj) {
    // A null proxy maps to a zero handle, so native calls receive a null pointer rather than
    // failing here.
    return (obj == null)? new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ///<summary>For internal use by the Intermediary class.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void OwnCMemory() {
    if (!swigCMemOwn) {
      // The cache holds only borrowed proxies, so this one is taken out before it becomes owning.
      // Otherwise GetProxy with cMemoryOwn false could hand out an object whose finalizer deletes
      // the native memory.
      InvalidateProxy(swigCPtr.Handle);
      swigCMemOwn = true;
      // Borrowed proxies have their finalizer suppressed at construction. Re-registering lets an
      // owning proxy that is never disposed still delete the native object when collected.
      GC.ReRegisterForFinalize(this);
    }
  }

  ///<summary>For internal use by the Intermediary class.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void DisownCMemory() {
    if (swigCMemOwn) {
      swigCMemOwn = false;
      GC.SuppressFinalize(this);
    }
  }
  ///<summary>Dispose this object, deleting the native object if it is owned.</summary>
  public void Dispose() {
    // Both values are read before Dispose(true), which zeroes the handle and clears ownership.
    // Read afterwards, they would always show a non-owning object with a zero pointer.
    var owned = swigCMemOwn;
    var cptr = swigCPtr.Handle;
    Dispose(true);
    if (owned) {
      GC.SuppressFinalize(this);
    }
    else {
      // A non-owning proxy may be in the proxy cache. Removing it makes a later lookup of the same
      // pointer build a fresh proxy instead of returning this disposed one.
      InvalidateProxy(cptr);
    }
  }

  ///<summary>Delete the native object if it is owned and invalidate the pointer.</summary>
  protected virtual void Dispose(bool disposing) {
    if (swigCPtr.Handle != IntPtr.Zero) {
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      // Zeroing the handle is what makes IsDisposed true. It also turns a second Dispose, or a
      // later finalizer run, into a no-op.
      swigCPtr = new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
    }
  }


  
  ///<summary>
  /// Return true if this object is no longer valid and cannot be used.
  ///</summary>
  [NonSerializable]
  [Browsable(false)]
  public bool IsDisposed { get {
    return swigCPtr.Handle == IntPtr.Zero;
  } }

  ///<summary>Return true if both refer to the same native object.</summary>
  public static bool operator ==(Framebuffer lhs, Framebuffer rhs) {
    if (object.ReferenceEquals(lhs, rhs)) {
      return true;
    }
    // Casting to object keeps these null checks from calling this operator again.
    if (((object)lhs == null) || ((object)rhs == null)) {
      return false;
    }
    // Identity is the native pointer, not the managed object. Two proxies for one native
    // framebuffer are equal, and so are any two disposed proxies, since both hold zero.
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  ///<summary>Return true if the two refer to different native objects.</summary>
  public static bool operator !=(Framebuffer lhs, Framebuffer rhs)
  {
    return !(lhs == rhs);
  }

  ///<summary>Return true if other refers to the same native object.</summary>
  public override bool Equals(object? other) {
    // A non-Framebuffer argument becomes null through as. Since this is never null, the result is
    // then false.
    return this == (other as Framebuffer);
  }

  ///<summary>Return a hash code of the native pointer.</summary>
  public override int GetHashCode() {
    // Hashes the same pointer that == compares, so equal proxies hash alike. The hash changes once
    // the object is disposed.
    return swigCPtr.Handle.GetHashCode();
  }

  /// <summary>Get a managed proxy object.  This is either a new object
  /// or a previously returned object, that takes ownership of the
  /// argument.</summary>
  /// <param name="cPtr">A C pointer value.</param>
  /// <param name="cMemoryOwn">If set to <c>true</c> the proxy takes
  /// ownership of the C pointer and will <em>destroy</em> it (calling
  /// delete in C++) when garbage collected.</param>
  /// <returns>The proxy value.</returns>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Framebuffer? GetProxy(nint cPtr, bool cMemoryOwn) {
    // A zero pointer always gives null, whatever cMemoryOwn says.
    if (cPtr == IntPtr.Zero) {
      return null;
    }
    // Owning proxies bypass the cache. Each call creates a new object that will delete the native
    // pointer when disposed or collected.
    if (cMemoryOwn) {
      return new Framebuffer(cPtr, true);
    }
    if (proxies == null) {
      proxies = new Dictionary<IntPtr, Framebuffer>();
    }
    if (!proxies.TryGetValue(cPtr, out var result)) {
      result = new Framebuffer(cPtr, false);
      // At 1024 entries the whole cache is dropped before adding, so the next distinct pointer
      // starts a cache of one entry. Proxies handed out earlier keep working. A later lookup of
      // their pointer yields a different instance, which still compares equal through ==.
      if (proxies.Count >= 1024) {
        proxies.Clear(); // clear the cache if it gets too large
      }
      proxies.Add(cPtr, result);
    }
    return result;
  }

  /// <summary>Removes the cached proxy object associated with a C pointer
  /// so that a proxy with ownership of the C pointer can be created.</summary>
  /// <param name="cPtr">A C pointer value.</param>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal virtual void InvalidateProxy(nint cPtr) {
    // Zero pointers are never cached, and the cache may not exist yet.
    if (cPtr != IntPtr.Zero && proxies != null) {
      proxies.Remove(cPtr);
    }
  }

  ///<summary>Release the native object if it is owned.</summary>
  ~Framebuffer() {
    Dispose(false);
  }

  ///<summary>Delete the native object.</summary>
  internal virtual void Delete() {
    Intermediary.delete_Framebuffer(swigCPtr);
  }

  ///<summary>
  /// Return true if this Framebuffer is bound.
  ///</summary>
  [Browsable(false)]
  public bool IsBound { get {
    return InternalIsBound();
  }}

  ///<summary>
  /// Return the Renderer that produced this Framebuffer.
  ///</summary>
  [Browsable(false)]
  public Renderer Renderer { get {
    return GetRenderer();
  } }
  
  ///<summary>
  /// Return true if this framebuffer has no buffers attached.
  ///</summary>
  [Browsable(false)]
  public bool IsEmpty { get {
    return InternalIsEmpty();
  } }

  ///<summary>
  /// Return false if at least one buffer has a size different from the others.
  ///</summary>
  [Browsable(false)]
  public bool IsHomogeneous { get {
    return InternalIsHomogeneous();
  } }

  ///<summary>
  /// Return the width, in pixels, of this Framebuffer.
  ///</summary>
  public int Width { get {
    return GetWidth();
  } }

  ///<summary>
  /// Return the height, in pixels, of this Framebuffer.
  ///</summary>
  public int Height { get {
    return GetHeight();
  } }

  ///<summary>
  /// Return the pixel format of the color buffers.
  ///</summary>
  public PixelFormat PixelFormat { get {
    return GetPixelFormat();
  } }

  ///<summary>
  /// Return the depth, stencil, or combine depth-stencil format or Invalid.
  ///</summary>
  public DepthStencilFormat DepthStencilFormat { get {
    return GetDepthStencilFormat();
  } }

  ///<summary>
  /// Return the number of samples per pixel in each buffer.
  ///</summary>
  public int NumberOfSamples { get {
    return GetNumberOfSamples();
  } }

  ///<summary>
  /// (If this Framebuffer has one color buffer) Return the color buffer.
  /// Set the color buffer; this Framebuffer becomes its owner.
  /// If the value is null, clear the buffer.
  ///</summary>
  public RenderBuffer? ColorBuffer { get {
    return GetColorBuffer();
  } set {
    // When bound, or when the new buffer already has an owner, the only accepted value is the
    // buffer already set. Null is accepted when unbound and clears the slot. When bound, null
    // passes only if the slot is already empty.
    if (IsBound || (value != null && value.HasOwner)) {
      if (value != GetColorBuffer()) {
        throw new InvalidOperationException();
      }
    }
    // This overload always takes ownership: the buffer's proxy gives up its native memory to the
    // framebuffer.
    SetColorBuffer_(value);
  } }

  ///<summary>
  /// Set the color buffer, taking ownership of it if takeOwnership is true.
  ///</summary>
  public void SetColorBuffer(RenderBuffer? buffer, bool takeOwnership) {
    // With takeOwnership false, a buffer already owned elsewhere passes, since it is only shared,
    // not taken over.
    if (IsBound || (takeOwnership && buffer != null && buffer.HasOwner)) {
      if (buffer != GetColorBuffer()) {
        throw new InvalidOperationException();
      }
    }
    SetColorBuffer_(buffer, takeOwnership);
  }

  /// <summary>
  /// Return a proxy for the color buffers.
  /// </summary>
  public RenderBufferCollection ColorBuffers { get {
    // Created once and kept, so every read returns the same collection. It stores no buffers
    // itself and reads this framebuffer on each call.
    if (colorBuffers_ == null) {
      colorBuffers_ = new RenderBufferCollection(this);
    }
    return colorBuffers_;
  } }

  ///<summary>
  /// Return the Framebuffer's depth buffer.
  /// Set the depth buffer; this Framebuffer becomes its owner.
  /// If the value is null, clear the buffer.
  ///</summary>
  public RenderBuffer? DepthBuffer { get {
    return GetDepthBuffer();
  } set {
    // Same rule as the ColorBuffer setter.
    if (IsBound || (value != null && value.HasOwner)) {
      if (value != GetDepthBuffer()) {
        throw new InvalidOperationException();
      }
    }
    SetDepthBuffer_(value);
  } }

  ///<summary>
  /// Set the depth buffer, taking ownership of it if takeOwnership is true.
  ///</summary>
  public void SetDepthBuffer(RenderBuffer? buffer, bool takeOwnership) {
    // Same rule as SetColorBuffer.
    if (IsBound ||(takeOwnership && buffer != null && buffer.HasOwner)) {
      if (buffer != GetDepthBuffer()) {
        throw new InvalidOperationException();
      }
    }
    SetDepthBuffer_(buffer, takeOwnership);
  }

  ///<summary>
  /// Return the Framebuffer's stencil buffer.
  /// Set the stencil buffer; this Framebuffer becomes its owner.
  /// If the value is null, clear the buffer.
  ///</summary>
  public RenderBuffer? StencilBuffer { get {
    return GetStencilBuffer();
  } set {
    // Same rule as the ColorBuffer setter.
    if (IsBound || (value != null && value.HasOwner)) {
      if (value != GetStencilBuffer()) {
        throw new InvalidOperationException();
      }
    }
    SetStencilBuffer_(value);
  } }

  ///<summary>
  /// Set the stencil buffer, taking ownership of it if takeOwnership is true.
  ///</summary>
  public void SetStencilBuffer(RenderBuffer? buffer, bool takeOwnership) {
    // Same rule as SetColorBuffer.
    if (IsBound || (takeOwnership && buffer != null && buffer.HasOwner)) {
      if (buffer != GetStencilBuffer()) {
        throw new InvalidOperationException();
      }
    }
    SetStencilBuffer_(buffer, takeOwnership);
  }
  
  ///<summary>
  /// Return the nominal pixel aspect ratio (width/height) of a pixel in this Framebuffer.
  /// Set the nominal pixel aspect ratio of a pixel in this Framebuffer.
  ///</summary>
  public float PixelAspectRatio { get {
    return GetPixelAspectRatio();
  } set {
    SetPixelAspectRatio(value);
  } }
  
  ///<summary>
  /// Return the rectangular region to which this Framebuffer maps clip space.
  /// Set the rectangular region to which this Framebuffer maps clip space.
  ///</summary>
  public Viewport Viewport { get {
    return GetViewport();
  } set {
    SetViewport(value);
  } }

  ///<summary>
  /// Return true if fragments outside the rectangular scissor test region
  /// (which defaults to the viewport) are discarded.
  /// Enable or disable discarding fragments outside the rectangular scissor test region
  /// (which defaults to the viewport).
  ///</summary>
  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", 
  "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, " +
  "PublicKeyToken=b03f5f7f11d50a3a")]
  public bool ScissorTestEnabled { get {
    return GetScissorTestEnabled();
  } set {
    SetScissorTestEnabled(value);
  } }
  
  ///<summary>
  /// Return the left edge of the scissor test region.
  /// The scissor test region defaults to the bounds of the viewport.
  ///</summary>
  [Browsable(false)]
  public int ScissorTestLeft { get {
    return GetScissorTestLeft();
  } }

  ///<summary>
  /// Return the top edge of the scissor test region.
  /// The scissor test region defaults to the bounds of the viewport.
  ///</summary>
  [Browsable(false)]
  public int ScissorTestTop { get {
    return GetScissorTestTop();
  } }

  ///<summary>
  /// Return the right edge of the scissor test region.
  /// The scissor test region defaults to the bounds of the viewport.
  ///</summary>
  [Browsable(false)]
  public int ScissorTestRight { get {
    return GetScissorTestRight();
  } }

  ///<summary>
  /// Return the bottom edge of the scissor test region.
  /// The scissor test region defaults to the bounds of the viewport.
  ///</summary>
  [Browsable(false)]
  public int ScissorTestBottom { get {
    return GetScissorTestBottom();
  } }

  ///<summary>
  /// Return the left edge, in pixels, of the scissor test region.
  /// The scissor test region defaults to the bounds of the viewport.
  ///</summary>
  public int ScissorTestX { get {
    return GetScissorTestX();
  } }

  ///<summary>
  /// Return the top edge, in pixels, of the scissor test region.
  /// The scissor test region defaults to the bounds of the viewport.
  ///</summary>
  public int ScissorTestY { get {
    return GetScissorTestY();
  } }

  ///<summary>
  /// Return the width, in pixels, of the scissor test region.
  /// The scissor test region defaults to the bounds of the viewport.
  ///</summary>
  public int ScissorTestWidth { get {
    return GetScissorTestWidth();
  } }

  ///<summary>
  /// Return the height, in pixels, of the scissor test region.
  /// The scissor test region defaults to the bounds of the viewport.
  ///</summary>
  public int ScissorTestHeight { get {
    return GetScissorTestHeight();
  } }



  ///<summary>
  /// Construct an empty Framebuffer.
  ///</summary>
  public Framebuffer()
    : this(Intermediary.new_Framebuffer(), true) {
  }

  
  public static Framebuffer CreateRenderBuffer(int width, int height, int nColorBuffers, PixelFormat colorFormat) {
    var cPtr = Intermediary.Framebuffer_CreateRenderBuffer__SWIG_0(width, height, nColorBuffers, (int)colorFormat);
    // A zero pointer from native creation yields null. Otherwise the new proxy owns the native
    // framebuffer and deletes it when disposed or collected.
    var ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true)!;
    return ret;
  }

  public static Framebuffer CreateRenderBuffer(int width, int height, int nColorBuffers, PixelFormat colorFormat, DepthStencilFormat depthFormat) {
    var cPtr = Intermediary.Framebuffer_CreateRenderBuffer__SWIG_1(width, height, nColorBuffers, (int)colorFormat, (int)depthFormat);
    var ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true)!;
    return ret;
  }

  public static Framebuffer CreateRenderBuffer(int width, int height, int nColorBuffers, PixelFormat colorFormat, DepthStencilFormat depthFormat, DepthStencilFormat stencilFormat) {
    var cPtr = Intermediary.Framebuffer_CreateRenderBuffer__SWIG_2(width, height, nColorBuffers, (int)colorFormat, (int)depthFormat, (int)stencilFormat);
    var ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true)!;
    return ret;
  }

  public static Framebuffer CreateRenderBuffer(int width, int height, int nColorBuffers, PixelFormat colorFormat, DepthStencilFormat depthFormat, DepthStencilFormat stencilFormat, int nSamples) {
    var cPtr = Intermediary.Framebuffer_CreateRenderBuffer__SWIG_3(width, height, nColorBuffers, (int)colorFormat, (int)depthFormat, (int)stencilFormat, nSamples);
    var ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true)!;
    return ret;
  }

  public static Framebuffer CreateRenderTarget(int width, int height, int nColorBuffers, PixelFormat colorFormat) {
    var cPtr = Intermediary.Framebuffer_CreateRenderTarget__SWIG_0(width, height, nColorBuffers, (int)colorFormat);
    // Same null and ownership rule as CreateRenderBuffer.
    var ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true)!;
    return ret;
  }

  public static Framebuffer CreateRenderTarget(int width, int height, int nColorBuffers, PixelFormat colorFormat, DepthStencilFormat depthFormat) {
    var cPtr = Intermediary.Framebuffer_CreateRenderTarget__SWIG_1(width, height, nColorBuffers, (int)colorFormat, (int)depthFormat);
    var ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true)!;
    return ret;
  }

  public static Framebuffer CreateRenderTarget(int width, int height, int nColorBuffers, PixelFormat colorFormat, DepthStencilFormat depthFormat, DepthStencilFormat stencilFormat) {
    var cPtr = Intermediary.Framebuffer_CreateRenderTarget__SWIG_2(width, height, nColorBuffers, (int)colorFormat, (int)depthFormat, (int)stencilFormat);
    var ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true)!;
    return ret;
  }

  public static Framebuffer CreateRenderTarget(int width, int height, int nColorBuffers, PixelFormat colorFormat, DepthStencilFormat depthFormat, DepthStencilFormat stencilFormat, bool autoMipmaps) {
    var cPtr = Intermediary.Framebuffer_CreateRenderTarget__SWIG_3(width, height, nColorBuffers, (int)colorFormat, (int)depthFormat, (int)stencilFormat, autoMipmaps);
    var ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true)!;
    return ret;
  }

  
  private bool InternalIsBound() {
    var ret = Intermediary.Framebuffer_InternalIsBound(swigCPtr);
    return ret;
  }

  private Renderer? GetRenderer() {
    var cPtr = Intermediary.Framebuffer_GetRenderer(swigCPtr);
    Renderer? ret = null;
    if (cPtr != IntPtr.Zero) {
      // The native type id picks the most derived proxy class, so a GLRenderer comes back as
      // GLRenderer. An unrecognised id gives null even for a non-zero pointer. The proxy is
      // borrowed and never deletes the renderer.
      switch (TypeId.GetRendererTypeId(cPtr)) {
      case (int)TypeId.Types.Renderer:
        ret = Engine.Graphics.Renderer.GetProxy(cPtr, false)!;
        break;
      case (int)TypeId.Types.GLRenderer:
        ret = GLRenderer.GetProxy(cPtr, false)!;
        break;
      default:
        break;
      }
    }
    return ret;
  }

  private bool InternalIsEmpty() {
    var ret = Intermediary.Framebuffer_InternalIsEmpty(swigCPtr);
    return ret;
  }

  private bool InternalIsHomogeneous() {
    var ret = Intermediary.Framebuffer_InternalIsHomogeneous(swigCPtr);
    return ret;
  }

  private int GetWidth() {
    var ret = Intermediary.Framebuffer_GetWidth(swigCPtr);
    return ret;
  }

  private int GetHeight() {
    var ret = Intermediary.Framebuffer_GetHeight(swigCPtr);
    return ret;
  }

  private PixelFormat GetPixelFormat() {
    var ret = (PixelFormat)Intermediary.Framebuffer_GetPixelFormat(swigCPtr);
    return ret;
  }

  private DepthStencilFormat GetDepthStencilFormat() {
    var ret = (DepthStencilFormat)Intermediary.Framebuffer_GetDepthStencilFormat(swigCPtr);
    return ret;
  }

  private int GetNumberOfSamples() {
    var ret = Intermediary.Framebuffer_GetNumberOfSamples(swigCPtr);
    return ret;
  }

  private int GetColorBufferCount() {
    var ret = Intermediary.Framebuffer_GetColorBufferCount(swigCPtr);
    return ret;
  }

  internal int GetIndexOfColorBuffer(RenderBuffer? buffer) {
    var ret = Intermediary.Framebuffer_GetIndexOfColorBuffer(swigCPtr, RenderBuffer.GetCPtr(buffer));
    return ret;
  }

  private RenderBuffer? GetColorBuffer() {
    var cPtr = Intermediary.Framebuffer_GetColorBuffer__SWIG_0(swigCPtr);
    RenderBuffer? ret = null;
    if (cPtr != IntPtr.Zero) {
      // The native type id picks the proxy class, so RenderTargetMap buffers come back with that
      // type and OfType can filter on it. An unrecognised id gives null. Returned proxies are
      // borrowed and never delete the buffer.
      switch (TypeId.GetRenderBufferTypeId(cPtr)) {
      case (int)TypeId.Types.RenderBuffer:
        ret = Engine.Graphics.RenderBuffer.GetProxy(cPtr, false)!;
        break;
      case (int)TypeId.Types.RenderTargetMap:
        ret = RenderTargetMap.GetProxy(cPtr, false)!;
        break;
      default:
        break;
      }
    }
    return ret;
  }

  private RenderBuffer? GetColorBuffer(int index) {
    var cPtr = Intermediary.Framebuffer_GetColorBuffer__SWIG_1(swigCPtr, index);
    RenderBuffer? ret = null;
    if (cPtr != IntPtr.Zero) {
      switch (TypeId.GetRenderBufferTypeId(cPtr)) {
      case (int)TypeId.Types.RenderBuffer:
        ret = Engine.Graphics.RenderBuffer.GetProxy(cPtr, false)!;
        break;
      case (int)TypeId.Types.RenderTargetMap:
        ret = RenderTargetMap.GetProxy(cPtr, false)!;
        break;
      default:
        break;
      }
    }
    return ret;
  }

  private void SetColorBuffer_(RenderBuffer? DISOWN) {
    // The buffer's proxy gives up ownership before the native call. Its finalizer then won't
    // delete a buffer the framebuffer now holds.
    Intermediary.Framebuffer_SetColorBuffer___SWIG_0(swigCPtr, RenderBuffer.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void SetColorBuffer_(RenderBuffer? DISOWNIF, bool takeOwnership) {
    // Ownership is handed over only when takeOwnership is true. Otherwise the caller's proxy keeps
    // it.
    Intermediary.Framebuffer_SetColorBuffer___SWIG_1(swigCPtr, Map.GetCPtrAndDisownCMemory((Map)DISOWNIF, takeOwnership), takeOwnership);
  }

  private void SetColorBuffer_(int index, RenderBuffer? DISOWN) {
    Intermediary.Framebuffer_SetColorBuffer___SWIG_2(swigCPtr, index, RenderBuffer.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void SetColorBuffer_(int index, RenderBuffer? DISOWNIF, bool takeOwnership) {
    Intermediary.Framebuffer_SetColorBuffer___SWIG_3(swigCPtr, index, Map.GetCPtrAndDisownCMemory((Map)DISOWNIF, takeOwnership), takeOwnership);
  }

  private void AddColorBuffer(RenderBuffer? DISOWN) {
    Intermediary.Framebuffer_AddColorBuffer__SWIG_0(swigCPtr, RenderBuffer.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void AddColorBuffer(RenderBuffer? DISOWNIF, bool takeOwnership) {
    Intermediary.Framebuffer_AddColorBuffer__SWIG_1(swigCPtr, Map.GetCPtrAndDisownCMemory((Map)DISOWNIF, takeOwnership), takeOwnership);
  }

  private void InsertColorBuffer(int index, RenderBuffer? DISOWN) {
    Intermediary.Framebuffer_InsertColorBuffer__SWIG_0(swigCPtr, index, RenderBuffer.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void InsertColorBuffer(int index, RenderBuffer? DISOWNIF, bool takeOwnership) {
    Intermediary.Framebuffer_InsertColorBuffer__SWIG_1(swigCPtr, index, Map.GetCPtrAndDisownCMemory((Map)DISOWNIF, takeOwnership), takeOwnership);
  }

  private bool RemoveColorBuffer(RenderBuffer? OWN) {
    // The proxy of the buffer being removed is made owning again, passing this framebuffer along.
    // This is the reverse of the disown done when the buffer was added.
    var ret = Intermediary.Framebuffer_RemoveColorBuffer(swigCPtr, RenderBuffer.GetCPtrAndOwnCMemory(OWN, this));
    return ret;
  }

  private void RemoveColorBufferAt(int index) {
    Intermediary.Framebuffer_RemoveColorBufferAt(swigCPtr, index);
  }

  private void ClearColorBuffers() {
    Intermediary.Framebuffer_ClearColorBuffers(swigCPtr);
  }

  private RenderBuffer? GetDepthBuffer() {
    var cPtr = Intermediary.Framebuffer_GetDepthBuffer(swigCPtr);
    RenderBuffer? ret = null;
    if (cPtr != IntPtr.Zero) {
      switch (TypeId.GetRenderBufferTypeId(cPtr)) {
      case (int)TypeId.Types.RenderBuffer:
        ret = Engine.Graphics.RenderBuffer.GetProxy(cPtr, false)!;
        break;
      case (int)TypeId.Types.RenderTargetMap:
        ret = RenderTargetMap.GetProxy(cPtr, false)!;
        break;
      default:
        break;
      }
    }
    return ret;
  }

  private void SetDepthBuffer_(RenderBuffer? DISOWN) {
    Intermediary.Framebuffer_SetDepthBuffer___SWIG_0(swigCPtr, RenderBuffer.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void SetDepthBuffer_(RenderBuffer? DISOWNIF, bool takeOwnership) {
    Intermediary.Framebuffer_SetDepthBuffer___SWIG_1(swigCPtr, Map.GetCPtrAndDisownCMemory((Map)DISOWNIF, takeOwnership), takeOwnership);
  }

  private RenderBuffer? GetStencilBuffer() {
    var cPtr = Intermediary.Framebuffer_GetStencilBuffer(swigCPtr);
    RenderBuffer? ret = null;
    if (cPtr != IntPtr.Zero) {
      switch (TypeId.GetRenderBufferTypeId(cPtr)) {
      case (int)TypeId.Types.RenderBuffer:
        ret = Engine.Graphics.RenderBuffer.GetProxy(cPtr, false)!;
        break;
      case (int)TypeId.Types.RenderTargetMap:
        ret = RenderTargetMap.GetProxy(cPtr, false)!;
        break;
      default:
        break;
      }
    }
    return ret;
  }

  private void SetStencilBuffer_(RenderBuffer? DISOWN) {
    Intermediary.Framebuffer_SetStencilBuffer___SWIG_0(swigCPtr, RenderBuffer.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void SetStencilBuffer_(RenderBuffer? DISOWNIF, bool takeOwnership) {
    Intermediary.Framebuffer_SetStencilBuffer___SWIG_1(swigCPtr, Map.GetCPtrAndDisownCMemory((Map)DISOWNIF, takeOwnership), takeOwnership);
  }

  internal bool IsOwnerOf(RenderBuffer? buffer) {
    var ret = Intermediary.Framebuffer_IsOwnerOf(swigCPtr, RenderBuffer.GetCPtr(buffer));
    return ret;
  }
  
  private float GetPixelAspectRatio() {
    var ret = Intermediary.Framebuffer_GetPixelAspectRatio(swigCPtr);
    return ret;
  }

  private void SetPixelAspectRatio(float aspectRatio) {
    Intermediary.Framebuffer_SetPixelAspectRatio(swigCPtr, aspectRatio);
  }

  private Viewport GetViewport() {
    return Intermediary.Framebuffer_GetViewport(swigCPtr);
  }

  private void SetViewport(Viewport viewport) {
    // ref binds to the local copy of the parameter, so the caller's variable is never reassigned.
    Intermediary.Framebuffer_SetViewport(swigCPtr, ref viewport);
  }

  ///<summary>
  /// Set the viewport to its default value.
  ///</summary>
  public void SetDefaultViewport() {
    Intermediary.Framebuffer_SetDefaultViewport(swigCPtr);
  }

  private bool GetScissorTestEnabled() {
    var ret = Intermediary.Framebuffer_GetScissorTestEnabled(swigCPtr);
    return ret;
  }

  private void SetScissorTestEnabled(bool test) {
    Intermediary.Framebuffer_SetScissorTestEnabled(swigCPtr, test);
  }

  private int GetScissorTestLeft() {
    var ret = Intermediary.Framebuffer_GetScissorTestLeft(swigCPtr);
    return ret;
  }

  private int GetScissorTestTop() {
    var ret = Intermediary.Framebuffer_GetScissorTestTop(swigCPtr);
    return ret;
  }

  private int GetScissorTestRight() {
    var ret = Intermediary.Framebuffer_GetScissorTestRight(swigCPtr);
    return ret;
  }

  private int GetScissorTestBottom() {
    var ret = Intermediary.Framebuffer_GetScissorTestBottom(swigCPtr);
    return ret;
  }

  private int GetScissorTestX() {
    var ret = Intermediary.Framebuffer_GetScissorTestX(swigCPtr);
    return ret;
  }

  private int GetScissorTestY() {
    var ret = Intermediary.Framebuffer_GetScissorTestY(swigCPtr);
    return ret;
  }

  private int GetScissorTestWidth() {
    var ret = Intermediary.Framebuffer_GetScissorTestWidth(swigCPtr);
    return ret;
  }

  private int GetScissorTestHeight() {
    var ret = Intermediary.Framebuffer_GetScissorTestHeight(swigCPtr);
    return ret;
  }

  ///<summary>
  /// Set the rectangle of the scissor test to the given rectangle in pixels.
  ///</summary>
  public void SetScissorTestRectangle(int left, int top, int right, int bottom) {
    Intermediary.Framebuffer_SetScissorTestRectangle(swigCPtr, left, top, right, bottom);
  }

  
  ///<summary>
  /// (Used internally by Framebuffer.ColorBuffers.)
  ///</summary>
  [ItemTypes(typeof(RenderBuffer), typeof(RenderTargetMap))]

  [Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", 
  "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, " +
  "PublicKeyToken=b03f5f7f11d50a3a")]
  public sealed class RenderBufferCollection
  : IList<RenderBuffer>, IList {
    /// <summary>
    /// Live view of the owner's color buffers. It holds only the back-reference, and every member
    /// reads count and buffers from native code at call time.
    /// </summary>
    Framebuffer owner_;
    
    internal RenderBufferCollection(Framebuffer owner) {
      owner_ = owner;
    }
    
    IEnumerator<RenderBuffer> IEnumerable<RenderBuffer>.GetEnumerator() {
      // The count is read once when enumeration starts. Items are fetched one at a time as the
      // loop reaches them, not copied up front.
      int n = owner_.GetColorBufferCount();
      for (int i = 0; i < n; i++) {
        yield return owner_.GetColorBuffer(i)!;
      }
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return ((IEnumerable<RenderBuffer>)this).GetEnumerator();
    }

    ///<summary>
    /// Return an Enumerator of color buffers that are of type T.
    ///</summary>
    public IEnumerable<T> OfType<T>() where T : RenderBuffer {
      int n = owner_.GetColorBufferCount();
      for (int i = 0; i < n; i++) {
        var color = owner_.GetColorBuffer(i);
        // The type test also skips null entries, such as a buffer whose type id was not
        // recognised.
        if (color is T) {
          yield return (T)color;
        }
      }
    }

    ///<summary>
    /// Return true if the collection contains no color buffers.
    ///</summary>
    public bool IsEmpty { get {
      return owner_.GetColorBufferCount() == 0;
    } }

    ///<summary>
    /// Get the number of buffers in the collection.
    ///</summary>
    public int Count { get {
      return owner_.GetColorBufferCount();
    } }

    bool ICollection.IsSynchronized { get {
      return false;
    } }

    object ICollection.SyncRoot { get {
      return this;
    } }

    bool IList.IsFixedSize { get {
      return false;
    } }

    ///<summary>
    /// Return false.
    ///</summary>
    public bool IsReadOnly { get {
      return false;
    } }

    int IList.Add(object obj) {
      Add((RenderBuffer)obj);
      // Add appends, so the new item sits at the last index. With two buffers before the call,
      // this returns 2.
      return owner_.GetColorBufferCount()-1;
    }
    ///<summary>
    /// Add a color buffer to the Framebuffer.
    ///</summary>
    ///<exception cref="InvalidOperationException">
    /// The operation would cause the Framebuffer's state to be invalid.
    ///</exception>
    public void Add(RenderBuffer item) {
      // This overload always takes ownership. Null, a buffer that already has an owner, or a bound
      // framebuffer is rejected before anything changes.
      if (owner_.IsBound || item == null || item.HasOwner) {
        throw new InvalidOperationException();
      }
      owner_.AddColorBuffer(item);
    }
    
    ///<summary>
    /// Add a color buffer to the Framebuffer, taking ownership of it if takeOwnership is true.
    ///</summary>
    ///<exception cref="InvalidOperationException">
    /// The operation would cause the Framebuffer's state to be invalid.
    ///</exception>
    public void Add(RenderBuffer item, bool takeOwnership) {
      // Without takeOwnership, a buffer owned elsewhere is accepted. Only null or a bound
      // framebuffer blocks it.
      if (owner_.IsBound || item == null || ((takeOwnership) && item.HasOwner)) {
        throw new InvalidOperationException();
      }
      owner_.AddColorBuffer(item, takeOwnership);
    }

    ///<summary>
    /// Add the items in the collection (in the order in the collection.)
    ///</summary>
    ///<exception cref="InvalidOperationException">
    /// The operation would cause the Framebuffer's state to be invalid.
    ///</exception>
    public void AddRange(IEnumerable<RenderBuffer> collection) {
      // Each item is added in turn. If one throws, the items before it stay added.
      foreach (var item in collection) {
        Add(item);
      }
    }

    void IList.Insert(int index, object obj) {
      Insert(index, (RenderBuffer)obj);
    }

    ///<summary>
    /// Insert a color buffer at the given index.
    ///</summary>
    ///<exception cref="ArgumentOutOfRangeException">
    /// The index was out of range.
    ///</exception>
    ///<exception cref="InvalidOperationException">
    /// The operation would cause the Framebuffer's state to be invalid.
    ///</exception>
    public void Insert(int index, RenderBuffer item) {
      // An index equal to Count is allowed and appends. The range is checked before ownership, so
      // a bad index is reported even when the item is also bad.
      if (index < 0 || index > owner_.GetColorBufferCount()) {
        throw new ArgumentOutOfRangeException("index");
      }
      if (owner_.IsBound || item == null || item.HasOwner) {
        throw new InvalidOperationException();
      }
      owner_.InsertColorBuffer(index, item);
    }
    
    ///<summary>
    /// Insert a color buffer at the given index, taking ownership of it if takeOwnership is true.
    ///</summary>
    ///<exception cref="ArgumentOutOfRangeException">
    /// The index was out of range.
    ///</exception>
    ///<exception cref="InvalidOperationException">
    /// The operation would cause the Framebuffer's state to be invalid.
    ///</exception>
    public void Insert(int index, RenderBuffer item, bool takeOwnership) {
      if (index < 0 || index > owner_.GetColorBufferCount()) {
        throw new ArgumentOutOfRangeException("index");
      }
      if (owner_.IsBound || item == null || ((takeOwnership) && item.HasOwner)) {
        throw new InvalidOperationException();
      }
      owner_.InsertColorBuffer(index, item, takeOwnership);
    }

    ///<summary>
    /// Clear the color buffers; the collection becomes empty.
    ///</summary>
    public void Clear() {
      // A bound framebuffer may be cleared only when it already has no color buffers, which leaves
      // it unchanged.
      if (owner_.IsBound && (owner_.GetColorBufferCount() > 0)) {
        throw new InvalidOperationException();
      }
      owner_.ClearColorBuffers();
    }

    /// <summary>
    /// Anything that is not a RenderBuffer, including null, is reported as absent.
    /// </summary>
    bool IList.Contains(object obj) {
      var buffer = obj as RenderBuffer;
      if (buffer == null) {
        return false;
      }
      return owner_.GetIndexOfColorBuffer(buffer) >= 0;
    }

    ///<summary>
    /// Return true if the collection contains the given color buffer.
    ///</summary>
    public bool Contains(RenderBuffer item) {
      return owner_.GetIndexOfColorBuffer(item) >= 0;
    }
    
    ///<summary>
    /// Copy the color buffers to an array.
    ///</summary>
    ///<exception cref="ArgumentOutOfRangeException">
    /// The array is not of one dimension or
    /// the destination index is invalid or the contents will not fit within the destination.
    ///</exception>
    public void CopyTo(RenderBuffer[] array, int arrayIndex) {
      var n = owner_.GetColorBufferCount();
      // A RenderBuffer[] always has rank one, so only the index tests matter here: n free slots
      // are needed from arrayIndex on. With length 4, arrayIndex 2 and three buffers, 2 + 3 = 5 >
      // 4 and this throws.
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex+n > array.Length) {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }
      for (int i = 0; i < n; i++) {
        array[arrayIndex+i] = owner_.GetColorBuffer(i)!;
      }
    }

    void ICollection.CopyTo(Array array, int arrayIndex) {
      var n = owner_.GetColorBufferCount();
      // Any Array can be passed here, so the rank test matters. An element type that cannot hold a
      // RenderBuffer makes SetValue throw.
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex+n > array.Length) {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }
      for (int i = 0; i < n; i++) {
        array.SetValue(owner_.GetColorBuffer(i), arrayIndex+i);
      }
    }

    void IList.Remove(object obj) {
      var buffer = obj as RenderBuffer;
      // A non-RenderBuffer argument is ignored instead of throwing.
      if (buffer != null) {
        Remove(buffer);
      }
    }

    ///<summary>
    /// Remove the color buffer.
    ///</summary>
    ///<returns>
    /// Return true if item is found in the list and removed; otherwise, return false.
    /// This method returns false if item is not found in the list.
    ///</returns>
    ///<exception cref="InvalidOperationException">
    /// This operation is not permitted for some reason.
    ///</exception>
    public bool Remove(RenderBuffer item) {
      // On a bound framebuffer, only a buffer not in the list gets through, and it is passed on to
      // the native remove.
      if (owner_.IsBound && owner_.GetIndexOfColorBuffer(item) >= 0) {
        throw new InvalidOperationException();
      }
      return owner_.RemoveColorBuffer(item);
    }

    ///<summary>
    /// Remove the color buffer at the specified index.
    /// The subsequent buffers shift up.
    ///</summary>
    ///<exception cref="ArgumentOutOfRangeException">
    /// The index, index, is out of bounds.
    ///</exception>
    ///<exception cref="InvalidOperationException">
    /// This operation is not permitted for some reason.
    ///</exception>
    public void RemoveAt(int index) {
      // The index is checked before binding, so an out-of-range index throws
      // ArgumentOutOfRangeException even on a bound framebuffer.
      if (index < 0 || index >= owner_.GetColorBufferCount()) {
        throw new ArgumentOutOfRangeException("index");
      }
      if (owner_.IsBound) {
        throw new InvalidOperationException();
      }
      owner_.RemoveColorBufferAt(index);
    }

    int IList.IndexOf(object obj) {
      var buffer = obj as RenderBuffer;
      if (buffer == null) {
        return -1;
      }
      return owner_.GetIndexOfColorBuffer(buffer);
    }

    ///<summary>
    /// Get the index of the color buffer, or -1 if the color buffer is not found.
    ///</summary>
    public int IndexOf(RenderBuffer item) {
      return owner_.GetIndexOfColorBuffer(item);
    }

    object IList.this[int index] { get { 
      if (index < 0 || index >= owner_.GetColorBufferCount()) {
        throw new ArgumentOutOfRangeException("index");
      }
      return owner_.GetColorBuffer(index)!;
    } set {
      if (index < 0 || index >= owner_.GetColorBufferCount()) {
        throw new ArgumentOutOfRangeException("index");
      }
      // The cast throws InvalidCastException for a value that is not a RenderBuffer.
      RenderBuffer buffer = (RenderBuffer)value;
      // Re-assigning the buffer already at index passes even though it has an owner. Any other
      // value must be non-null and unowned, because SetColorBuffer_ takes ownership of it.
      if (buffer != owner_.GetColorBuffer(index)) {
        if (buffer == null || buffer.HasOwner) {
          throw new InvalidOperationException();
        }
      }
      owner_.SetColorBuffer_(index, buffer);
    } }

    ///<summary>
    /// Get or set the color buffer at the given index.
    ///</summary>
    ///<exception cref="ArgumentOutOfRangeException">
    /// Some argument was out of range. Or the index was invalid.
    ///</exception>
    ///<exception cref="InvalidOperationException">
    /// The operation would cause the Framebuffer's state to be invalid.
    ///</exception>
    public RenderBuffer this[int index] { get {
      if (index < 0 || index >= owner_.GetColorBufferCount()) {
        throw new ArgumentOutOfRangeException("index");
      }
      return owner_.GetColorBuffer(index)!;
    } set {
      if (index < 0 || index >= owner_.GetColorBufferCount()) {
        throw new ArgumentOutOfRangeException("index");
      }
      // Same rule as the non-generic indexer.
      if (value != owner_.GetColorBuffer(index)) {
        if (value == null || value.HasOwner) {
          throw new InvalidOperationException();
        }
      }
      owner_.SetColorBuffer_(index, value);
    } }

    ///<summary>
    /// Copy the color buffers to a new array.
    ///</summary>
    public RenderBuffer[] ToArray() {
      // Returns a snapshot: later changes to the framebuffer do not affect the array.
      var n = owner_.GetColorBufferCount();
      var items = new RenderBuffer[n];
      for (int i = 0; i < n; i++) {
        items[i] = owner_.GetColorBuffer(i)!;
      }
      return items;
    }
  }
}

}
