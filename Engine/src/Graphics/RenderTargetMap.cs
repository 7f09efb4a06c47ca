/*
 * Wraps a native render-target map object behind a handle and forwards every property and
 * operation to `Intermediary` calls on that handle. Constructors and `Clone` produce wrappers that
 * own their native object. `GetProxy` with `cMemoryOwn` false reuses cached wrappers for the same
 * native address. Ownership decides whether `Dispose` or the finalizer deletes the native object.
 * Equality and hashing follow the native address, so separate wrappers of one object compare
 * equal.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace Engine.Graphics {

[global::System.ComponentModel.Editor("Gde.Editors.MapEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
[global::System.ComponentModel.TypeConverter(typeof(MapConverter))]
public class RenderTargetMap : RenderBuffer {
  /// <summary>
  /// Static cache of non-owning wrappers keyed by native address, shared by every instance; owning
  /// wrappers never enter it.
  /// </summary>
  private static Dictionary<IntPtr, RenderTargetMap> proxies;
  /// <summary>
  /// HandleRef keeps this wrapper reachable while an interop call using the pointer is running.
  /// </summary>
  private HandleRef swigCPtr;

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal new static RenderTargetMap GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero) {
      return null;
    }
    if (cMemoryOwn) {
      return new RenderTargetMap(cPtr, cMemoryOwn);
    }
    if (proxies == null) {
      proxies = new Dictionary<IntPtr, RenderTargetMap>();
    }
    RenderTargetMap proxy;
    if (!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new RenderTargetMap(cPtr, cMemoryOwn);
      // Limit size
      if (proxies.Count >= 1024) {
        proxies.Clear();
      }
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    if (cPtr != IntPtr.Zero && proxies != null) {
      proxies.Remove(cPtr);
    }
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal RenderTargetMap(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.RenderTargetMap_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(RenderTargetMap obj) {
    // A null wrapper becomes a zero handle, so native calls receive a null pointer rather than
    // throwing here.
    return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Zeroing the handle makes repeated `Dispose` calls skip this block, and clearing the
    // ownership flag prevents a second native delete.
    if(swigCPtr.Handle != IntPtr.Zero) {
      // The native object is deleted, on an explicit Dispose or from the finalizer, only when this
      // wrapper owns it.
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    // The base is always called with false, whatever `disposing` was.
    base.Dispose(false);
  }

  public static bool operator==(RenderTargetMap lhs, RenderTargetMap rhs) {
    // Covers both-null and same-instance; past this point, two distinct wrappers are equal only
    // when their native addresses match.
    if (Object.ReferenceEquals(lhs, rhs)) {
      return true;
    }
    if ((object)lhs == null || (object)rhs == null) {
      return false;
    }
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator!=(RenderTargetMap lhs, RenderTargetMap rhs) {
    return !(lhs == rhs);
  }

  /// <summary>Returns true if the passed object is a RenderTargetMap equal to this object</summary>
  public override bool Equals(object other) {
    // A non-RenderTargetMap argument becomes null through `as`, which never equals this non-null
    // instance.
    return this == other as RenderTargetMap;
  }

  /// <summary>Returns a hash code for this object</summary>
  public override int GetHashCode() {
    // Hashes the native address so wrappers equal under == share a hash code.
    return swigCPtr.Handle.GetHashCode();
  }

  ~RenderTargetMap() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_RenderTargetMap(swigCPtr);
  }

  public int NumberOfMipmapLevels {
    get {
      return GetNumberOfMipmapLevels();
    }
  }

  [global::System.ComponentModel.Browsable(false)]
  public int ActiveMipmapLevel {
    get {
      return GetActiveMipmapLevel();
    }
    set {
      SetActiveMipmapLevel(value);
    }
  }

  public bool IsCubemap {
    get {
      return IsCubemap_();
    }
  }

  [global::System.ComponentModel.Browsable(false)]
  public Imaging.CubemapFace ActiveCubemapFace {
    get {
      return GetActiveCubemapFace();
    }
    set {
      SetActiveCubemapFace(value);
    }
  }

  /// <summary>
  /// Every public constructor creates a native object and passes true, so this wrapper owns and
  /// later deletes it.
  /// </summary>
  public RenderTargetMap() : this(Intermediary.new_RenderTargetMap__SWIG_0(), true) {
  }

  public RenderTargetMap(int width, int height, Imaging.PixelFormat format, int nMipLevels, bool autoMipmaps, bool cubemap) : this(Intermediary.new_RenderTargetMap__SWIG_1(width, height, (int)format, nMipLevels, autoMipmaps, cubemap), true) {
  }

  public RenderTargetMap(int width, int height, Imaging.PixelFormat format, int nMipLevels, bool autoMipmaps) : this(Intermediary.new_RenderTargetMap__SWIG_2(width, height, (int)format, nMipLevels, autoMipmaps), true) {
  }

  public RenderTargetMap(int width, int height, Imaging.PixelFormat format, int nMipLevels) : this(Intermediary.new_RenderTargetMap__SWIG_3(width, height, (int)format, nMipLevels), true) {
  }

  public RenderTargetMap(int width, int height, Imaging.PixelFormat format) : this(Intermediary.new_RenderTargetMap__SWIG_4(width, height, (int)format), true) {
  }

  /// <summary>
  /// These overloads take a depth-stencil format instead of a pixel format, and both are passed to
  /// native code as an int.
  /// </summary>
  public RenderTargetMap(int width, int height, DepthStencilFormat format, int nMipLevels, bool autoMipmaps, bool cubemap) : this(Intermediary.new_RenderTargetMap__SWIG_5(width, height, (int)format, nMipLevels, autoMipmaps, cubemap), true) {
  }

  public RenderTargetMap(int width, int height, DepthStencilFormat format, int nMipLevels, bool autoMipmaps) : this(Intermediary.new_RenderTargetMap__SWIG_6(width, height, (int)format, nMipLevels, autoMipmaps), true) {
  }

  public RenderTargetMap(int width, int height, DepthStencilFormat format, int nMipLevels) : this(Intermediary.new_RenderTargetMap__SWIG_7(width, height, (int)format, nMipLevels), true) {
  }

  public RenderTargetMap(int width, int height, DepthStencilFormat format) : this(Intermediary.new_RenderTargetMap__SWIG_8(width, height, (int)format), true) {
  }

  public override Map Clone() {
    IntPtr cPtr = Intermediary.RenderTargetMap_Clone(swigCPtr);
    // `Clone` yields an owning wrapper, which `GetProxy` never caches.
    RenderTargetMap ret = cPtr == IntPtr.Zero ? null : RenderTargetMap.GetProxy(cPtr, true);
    return ret;
  }

  private int GetNumberOfMipmapLevels() {
    int ret = Intermediary.RenderTargetMap_GetNumberOfMipmapLevels(swigCPtr);
    return ret;
  }

  private int GetActiveMipmapLevel() {
    int ret = Intermediary.RenderTargetMap_GetActiveMipmapLevel(swigCPtr);
    return ret;
  }

  private void SetActiveMipmapLevel(int level) {
    Intermediary.RenderTargetMap_SetActiveMipmapLevel(swigCPtr, level);
  }

  private bool IsCubemap_() {
    bool ret = Intermediary.RenderTargetMap_IsCubemap_(swigCPtr);
    return ret;
  }

  private Imaging.CubemapFace GetActiveCubemapFace() {
    // The native int is cast to the enum without a range check.
    return (Imaging.CubemapFace)Intermediary.RenderTargetMap_GetActiveCubemapFace(swigCPtr);
  }

  /// <summary>
  /// Passes a raw face index; the `ActiveCubemapFace` setter uses the enum overload below.
  /// </summary>
  private void SetActiveCubemapFace(int face) {
    Intermediary.RenderTargetMap_SetActiveCubemapFace__SWIG_0(swigCPtr, face);
  }

  private void SetActiveCubemapFace(Imaging.CubemapFace face) {
    Intermediary.RenderTargetMap_SetActiveCubemapFace__SWIG_1(swigCPtr, (int)face);
  }
}
}
