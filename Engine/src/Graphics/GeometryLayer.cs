/*
 * Wraps a native geometry layer in a managed class. Each instance holds a HandleRef to the native
 * object and a flag that says whether this wrapper must delete it. Owning wrappers come from the
 * public constructors, FromImageLayer and Clone, and stay registered for finalization. Non-owning
 * wrappers are handed out by GetProxy from a static cache keyed by pointer, and they skip
 * finalization. OwnCMemory, DisownCMemory and the two GetCPtrAnd helpers move ownership while
 * keeping the cache and finalizer registration in step, and each layer property and method
 * forwards to a matching Intermediary call on the held pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Math;

namespace Engine.Graphics {

using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

/// <summary>
/// Geometry layer representing a rendering of a texture
/// </summary>
public class GeometryLayer : IDisposable {
	/// <summary>
	/// Cache of non-owning wrappers keyed by native pointer, shared by all instances and created on
	/// the first GetProxy call that needs it; owning wrappers are never stored here.
	/// </summary>
	private static global::System.Collections.Generic.Dictionary<global::System.IntPtr, GeometryLayer> proxies = null;
	/// <summary>
	/// Native pointer paired with this wrapper; it is replaced by a zero handle on disposal, and
	/// IsDisposed, equality and hashing all read it.
	/// </summary>
	private global::System.Runtime.InteropServices.HandleRef swigCPtr;
	/// <summary>
	/// True when this wrapper is responsible for deleting the native object; the same flag decides
	/// whether the finalizer stays registered.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal bool swigCMemOwn;

	/// <summary>
	/// A non-owning wrapper is removed from finalization at once, so only wrappers that own their
	/// native object stay registered.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal GeometryLayer(global::System.IntPtr cPtr, bool cMemoryOwn) {
		swigCMemOwn = cMemoryOwn;
		swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
		if (!swigCMemOwn)
			global::System.GC.SuppressFinalize(this);
	}

	/// <summary>
	/// A null wrapper maps to a zero handle, so callers can pass null straight into native calls.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(GeometryLayer obj) {
		return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
	}

	/// <summary>
	/// The pointer is dropped from the proxy cache first because cached entries are handed out as
	/// non-owning views, and a later GetProxy(cPtr, false) must not return a wrapper that would
	/// delete the object. The constructor suppressed finalization, so it is switched back on here.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal void OwnCMemory() {
		if (!swigCMemOwn) {
			InvalidateProxy(swigCPtr.Handle);
			swigCMemOwn = true;
			global::System.GC.ReRegisterForFinalize(this);
		}
	}

	/// <summary>
	/// After this, neither Dispose nor the finalizer deletes the native object, and the wrapper is
	/// not put back into the proxy cache.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal void DisownCMemory() {
		if (swigCMemOwn) {
			swigCMemOwn = false;
			global::System.GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// The flag and handle are read before Dispose(true) because that call clears both. An owning
	/// wrapper then only needs its finalizer suppressed. A non-owning one may sit in the cache, so
	/// its entry is removed to keep GetProxy from returning a disposed wrapper. A second Dispose
	/// finds a zero handle, and InvalidateProxy ignores zero.
	/// </summary>
	public void Dispose() {
		bool owned = swigCMemOwn;
		var proxyHandle = swigCPtr.Handle;
		Dispose(true);
		if (owned)
			global::System.GC.SuppressFinalize(this);
		else
			InvalidateProxy(proxyHandle);
	}

	/// <summary>
	/// The disposing argument is not consulted, so the finalizer does the same work. Deletion
	/// happens at most once because the flag is cleared after Delete and the handle is zeroed
	/// whether or not the object was owned.
	/// </summary>
	protected virtual void Dispose(bool disposing) {
		if (swigCPtr.Handle != global::System.IntPtr.Zero) {
			if (swigCMemOwn) {
				Delete();
				swigCMemOwn = false;
			}
			swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
		}
	}

	/// <summary>
	/// Reads only the handle, so a non-owning wrapper reports true after Dispose even though its
	/// native object was not deleted.
	/// </summary>
	[global::Engine.Framework.NonSerializable]
	[Browsable(false)]
	public bool IsDisposed {
		get {
			return swigCPtr.Handle == global::System.IntPtr.Zero;
		}
	}

	/// <summary>
	/// Wrappers compare by native pointer, not by reference, so two wrappers of the same layer are
	/// equal. One example is a cached proxy and a fresh proxy built after the cache was cleared.
	/// Null equals only null.
	/// </summary>
	public static bool operator==(GeometryLayer lhs, GeometryLayer rhs) {
		if ((object)lhs == (object)rhs)
			return true;
		if ((object)lhs == null || (object)rhs == null)
			return false;
		return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
	}

	public static bool operator!=(GeometryLayer lhs, GeometryLayer rhs) {
		return !(lhs == rhs);
	}

	/// <summary>
	/// Any argument that is not a GeometryLayer becomes null under as, and since this is not null
	/// the operator returns false.
	/// </summary>
	public override bool Equals(object other) {
		return this == other as GeometryLayer;
	}

	/// <summary>
	/// Hashes the pointer, matching the handle-based equality.
	/// </summary>
	public override int GetHashCode() {
		return swigCPtr.Handle.GetHashCode();
	}

	/// <summary>
	/// A zero pointer yields null. An owning request always builds a new wrapper that is not
	/// cached, while a non-owning request reuses the cached wrapper for that pointer. With 1024
	/// entries present, the next new pointer empties the cache before it is added, which leaves a
	/// count of 1.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal static GeometryLayer GetProxy(global::System.IntPtr cPtr, bool cMemoryOwn) {
		if (cPtr == global::System.IntPtr.Zero)
			return null;
		if (cMemoryOwn)
			return new GeometryLayer(cPtr, true);
		if (proxies == null)
			proxies = new global::System.Collections.Generic.Dictionary<global::System.IntPtr, GeometryLayer>();
		GeometryLayer proxy;
		if (!proxies.TryGetValue(cPtr, out proxy)) {
			proxy = new GeometryLayer(cPtr, false);
			if (proxies.Count >= 1024)
				proxies.Clear();
			proxies.Add(cPtr, proxy);
		}
		return proxy;
	}

	/// <summary>
	/// Skips zero pointers and a cache that was never created; removing a missing key does nothing.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal virtual void InvalidateProxy(global::System.IntPtr cPtr) {
		if (cPtr != global::System.IntPtr.Zero && proxies != null)
			proxies.Remove(cPtr);
	}

	/// <summary>
	/// Runs only while finalization is registered, which the constructor and ownership methods tie
	/// to owning the native object.
	/// </summary>
	~GeometryLayer() {
		Dispose(false);
	}

	/// <summary>
	/// Hands the held pointer to Intermediary.delete_GeometryLayer; Dispose(bool) calls this only
	/// when the wrapper owns the object.
	/// </summary>
	internal virtual void Delete() {
		Intermediary.delete_GeometryLayer(swigCPtr);
	}

	/// <summary>
	/// Drops managed ownership only when the wrapper owns the object and the layer reports no
	/// owner. If HasOwner is true the flag is left as it is. A disposed wrapper has a cleared flag,
	/// so HasOwner is not queried for it.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal static global::System.Runtime.InteropServices.HandleRef GetCPtrAndDisownCMemory(GeometryLayer obj) {
		if ((object)obj == null)
			return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
		if (obj.swigCMemOwn && !obj.HasOwner)
			obj.DisownCMemory();
		return obj.swigCPtr;
	}

	/// <summary>
	/// Reclaims ownership only when the wrapper does not own the object yet and the layer's native
	/// owner pointer equals the given owner's handle; otherwise ownership is left unchanged.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal static global::System.Runtime.InteropServices.HandleRef GetCPtrAndOwnCMemory(GeometryLayer obj, LayeredGeometry owner) {
		if ((object)obj == null)
			return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
		if (!obj.swigCMemOwn && Intermediary.GeometryLayer_GetOwner(obj.swigCPtr) == LayeredGeometry.GetCPtr(owner).Handle)
			obj.OwnCMemory();
		return obj.swigCPtr;
	}

  public string Name {
    set {
      SetName(value);
    } 
    get {
      return GetName();
    } 
  }

  [Browsable(false)]
  public bool HasOwner {
    get {
      return InternalHasOwner();
    } 
  }

  [Browsable(false)]
  public LayeredGeometry Owner {
    get {
      return GetOwner();
    } 
  }

  [Browsable(false)]
  public int Index {
    get {
      return GetIndex();
    } 
  }

  [Browsable(false)]
  public int Left {
    get {
      return GetLeft();
    } 
  }

  [Browsable(false)]
  public int Top {
    get {
      return GetTop();
    } 
  }

  [Browsable(false)]
  public int Right {
    get {
      return GetRight();
    } 
  }

  [Browsable(false)]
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

  /// <summary>
  /// The setter uses the single-argument native overload, and the public SetTextureBounds(bounds,
  /// rotated) also sets the rotation flag in the same call.
  /// </summary>
  public Engine.Math.AxisAlignedRectangle TextureBounds {
    set {
      SetTextureBounds(value);
    } 
    get {
      return GetTextureBounds();
    } 
  }

  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool TextureRotated {
    set {
      SetTextureRotated(value);
    } 
    get {
      return IsTextureRotated();
    } 
  }

  public Engine.Imaging.Color3 Color {
    set {
      SetColor(value);
    } 
    get {
      return GetColor();
    } 
  }

  [TypeConverter(typeof(PercentageConverter))]
  [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [Percentage]
  public float Opacity {
    set {
      SetOpacity(value);
    } 
    get {
      return GetOpacity();
    } 
  }

  [Browsable(false)]
  public Engine.Math.AffineTransform Transformation {
    set {
      SetTransformation(value);
    } 
    get {
      return GetTransformation();
    } 
  }

  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool Visible {
    set {
      SetVisible(value);
    } 
    get {
      return IsVisible();
    } 
  }

  /// <summary>
  /// Each constructor wraps the pointer from its own native entry point as owner, so disposing or
  /// finalizing the wrapper deletes that layer.
  /// </summary>
  public GeometryLayer(string name) : this(Intermediary.new_GeometryLayer__SWIG_0(name), true) {
  }

  public GeometryLayer() : this(Intermediary.new_GeometryLayer__SWIG_1(), true) {
  }

  public GeometryLayer(string name, int left, int top, int right, int bottom) : this(Intermediary.new_GeometryLayer__SWIG_2(name, left, top, right, bottom), true) {
  }

  /// <summary>
  /// The result owns its native layer and is not cached; a zero pointer from native code gives
  /// null.
  /// </summary>
  public static GeometryLayer FromImageLayer(ImageLayer imageLayer) {
    global::System.IntPtr cPtr = Intermediary.GeometryLayer_FromImageLayer__SWIG_0(ImageLayer.GetCPtr(imageLayer));
    GeometryLayer ret = (cPtr == global::System.IntPtr.Zero) ? null : GeometryLayer.GetProxy(cPtr, true);
    return ret;
  }

  public static GeometryLayer FromImageLayer(ImageLayer imageLayer, ImageLayer textureImageLayer) {
    global::System.IntPtr cPtr = Intermediary.GeometryLayer_FromImageLayer__SWIG_1(ImageLayer.GetCPtr(imageLayer), ImageLayer.GetCPtr(textureImageLayer));
    GeometryLayer ret = (cPtr == global::System.IntPtr.Zero) ? null : GeometryLayer.GetProxy(cPtr, true);
    return ret;
  }

  /// <summary>
  /// The new wrapper owns the returned pointer and has to be disposed separately from this one.
  /// </summary>
  public GeometryLayer Clone() {
    global::System.IntPtr cPtr = Intermediary.GeometryLayer_Clone(swigCPtr);
    GeometryLayer ret = (cPtr == global::System.IntPtr.Zero) ? null : GeometryLayer.GetProxy(cPtr, true);
    return ret;
  }

  /// <summary>
  /// PtrToStringAnsi copies the native characters into a managed string and returns null for a zero
  /// pointer.
  /// </summary>
  private string GetName() {
    string ret = Marshal.PtrToStringAnsi(Intermediary.GeometryLayer_GetName(swigCPtr));
    return ret;
  }

  private void SetName(string name) {
    Intermediary.GeometryLayer_SetName(swigCPtr, name);
  }

  private bool InternalHasOwner() {
    bool ret = Intermediary.GeometryLayer_InternalHasOwner(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Wraps the owner with ownership false, so the returned object never deletes the geometry; a
  /// zero pointer gives null.
  /// </summary>
  private LayeredGeometry GetOwner() {
    global::System.IntPtr cPtr = Intermediary.GeometryLayer_GetOwner(swigCPtr);
    LayeredGeometry ret = (cPtr == global::System.IntPtr.Zero) ? null : LayeredGeometry.GetProxy(cPtr, false);
    return ret;
  }

  private int GetIndex() {
    int ret = Intermediary.GeometryLayer_GetIndex(swigCPtr);
    return ret;
  }

  private int GetLeft() {
    int ret = Intermediary.GeometryLayer_GetLeft(swigCPtr);
    return ret;
  }

  private int GetTop() {
    int ret = Intermediary.GeometryLayer_GetTop(swigCPtr);
    return ret;
  }

  private int GetRight() {
    int ret = Intermediary.GeometryLayer_GetRight(swigCPtr);
    return ret;
  }

  private int GetBottom() {
    int ret = Intermediary.GeometryLayer_GetBottom(swigCPtr);
    return ret;
  }

  private int GetX() {
    int ret = Intermediary.GeometryLayer_GetX(swigCPtr);
    return ret;
  }

  private int GetY() {
    int ret = Intermediary.GeometryLayer_GetY(swigCPtr);
    return ret;
  }

  private int GetWidth() {
    int ret = Intermediary.GeometryLayer_GetWidth(swigCPtr);
    return ret;
  }

  private int GetHeight() {
    int ret = Intermediary.GeometryLayer_GetHeight(swigCPtr);
    return ret;
  }

  /// <summary>
  /// X, Y, Width and Height are read-only properties, so position and size change only through
  /// SetLocation, SetSize and SetBounds.
  /// </summary>
  public void SetLocation(int x, int y) {
    Intermediary.GeometryLayer_SetLocation(swigCPtr, x, y);
  }

  public void SetSize(int width, int height) {
    Intermediary.GeometryLayer_SetSize(swigCPtr, width, height);
  }

  public void SetBounds(int x, int y, int width, int height) {
    Intermediary.GeometryLayer_SetBounds(swigCPtr, x, y, width, height);
  }

  private AxisAlignedRectangle GetTextureBounds() {
    AxisAlignedRectangle ret = Intermediary.GeometryLayer_GetTextureBounds(swigCPtr);
    return ret;
  }

  /// <summary>
  /// bounds is already a copy of the caller's value, so passing it by ref cannot change the
  /// caller's rectangle.
  /// </summary>
  private void SetTextureBounds(AxisAlignedRectangle bounds) {
    Intermediary.GeometryLayer_SetTextureBounds__SWIG_0(swigCPtr, ref bounds);
  }

  public void SetTextureBounds(AxisAlignedRectangle bounds, bool rotated) {
    Intermediary.GeometryLayer_SetTextureBounds__SWIG_1(swigCPtr, ref bounds, rotated);
  }

  private bool IsTextureRotated() {
    bool ret = Intermediary.GeometryLayer_IsTextureRotated(swigCPtr);
    return ret;
  }

  private void SetTextureRotated(bool rotated) {
    Intermediary.GeometryLayer_SetTextureRotated(swigCPtr, rotated);
  }

  private Color3 GetColor() {
    Color3 ret = Intermediary.GeometryLayer_GetColor(swigCPtr);
    return ret;
  }

  private void SetColor(Color3 color) {
    Intermediary.GeometryLayer_SetColor(swigCPtr, ref color);
  }

  private float GetOpacity() {
    float ret = Intermediary.GeometryLayer_GetOpacity(swigCPtr);
    return ret;
  }

  private void SetOpacity(float opacity) {
    Intermediary.GeometryLayer_SetOpacity(swigCPtr, opacity);
  }

  private AffineTransform GetTransformation() {
    AffineTransform ret = Intermediary.GeometryLayer_GetTransformation(swigCPtr);
    return ret;
  }

  private void SetTransformation(AffineTransform transform) {
    Intermediary.GeometryLayer_SetTransformation(swigCPtr, ref transform);
  }

  private bool IsVisible() {
    bool ret = Intermediary.GeometryLayer_IsVisible(swigCPtr);
    return ret;
  }

  private void SetVisible(bool visible) {
    Intermediary.GeometryLayer_SetVisible(swigCPtr, visible);
  }

  /// <summary>
  /// Show and Hide are separate native calls from the Visible setter.
  /// </summary>
  public void Show() {
    Intermediary.GeometryLayer_Show(swigCPtr);
  }

  public void Hide() {
    Intermediary.GeometryLayer_Hide(swigCPtr);
  }

}

}
