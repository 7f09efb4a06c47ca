/*
 * Wraps a native lens flare generator and forwards both its settings and its render requests to
 * Intermediary. Lifetime works like the geometry layer wrapper: a HandleRef, an ownership flag,
 * owning wrappers from the constructors and Clone, and a static cache of non-owning wrappers keyed
 * by pointer and served by GetProxy. The properties read and write the settings held by the native
 * side. Each Render overload passes the target Image's pointer to its own native entry point. It
 * then checks the pending-exception slot, so a failure recorded during that call is rethrown as a
 * managed exception.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Math;

namespace Engine.Imaging {

using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

/// <summary>
/// Generator creating lens flare effects
/// </summary>
public class LensFlareGenerator : IDisposable {
	/// <summary>
	/// Shared cache of non-owning wrappers that is emptied whole once it holds 1024 entries.
	/// Because of that, the same pointer can later get a new wrapper object, and only handle
	/// equality stays stable.
	/// </summary>
	private static global::System.Collections.Generic.Dictionary<global::System.IntPtr, LensFlareGenerator> proxies = null;
	/// <summary>
	/// Zeroed by Dispose(bool); IsDisposed, the equality operators and GetHashCode all read this
	/// handle.
	/// </summary>
	private global::System.Runtime.InteropServices.HandleRef swigCPtr;
	/// <summary>
	/// Set by the constructor, flipped by OwnCMemory and DisownCMemory, and cleared by
	/// Dispose(bool) after deletion.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal bool swigCMemOwn;

	/// <summary>
	/// Finalization is suppressed at once for a non-owning wrapper, so only an owning wrapper is
	/// finalized.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal LensFlareGenerator(global::System.IntPtr cPtr, bool cMemoryOwn) {
		swigCMemOwn = cMemoryOwn;
		swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
		if (!swigCMemOwn)
			global::System.GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Null maps to a zero handle for native calls.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(LensFlareGenerator obj) {
		return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
	}

	/// <summary>
	/// The cache entry is removed before ownership is taken, so GetProxy(ptr, false) cannot return
	/// a wrapper that deletes the object; the finalizer suppressed in the constructor is then
	/// registered again.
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
	/// After this the native generator outlives both Dispose and finalization of this wrapper.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal void DisownCMemory() {
		if (swigCMemOwn) {
			swigCMemOwn = false;
			global::System.GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Both values are captured first because Dispose(true) zeroes the handle and clears the flag.
	/// For a non-owning cached wrapper, proxyHandle keeps the pointer, Dispose(true) zeroes
	/// swigCPtr without deleting, and InvalidateProxy(proxyHandle) then drops the stale cache
	/// entry.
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
	/// disposing is unused, so the finalizer and Dispose take the same path, and a zero handle
	/// turns any later call into a no-op.
	/// </summary>
	protected virtual void Dispose(bool disposing) {
		if (swigCPtr.Handle != global::System.IntPtr.Zero) {
			// On either path the native object is deleted only when this wrapper owns it.
			if (swigCMemOwn) {
				Delete();
				swigCMemOwn = false;
			}
			// The handle is zeroed for owned and unowned wrappers alike, and that is what marks
			// the wrapper as disposed.
			swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
		}
	}

	[global::Engine.Framework.NonSerializable]
	[Browsable(false)]
	public bool IsDisposed {
		get {
			return swigCPtr.Handle == global::System.IntPtr.Zero;
		}
	}

	/// <summary>
	/// Equality is by native pointer, so wrappers of one generator compare equal; null equals only
	/// null.
	/// </summary>
	public static bool operator==(LensFlareGenerator lhs, LensFlareGenerator rhs) {
		if ((object)lhs == (object)rhs)
			return true;
		if ((object)lhs == null || (object)rhs == null)
			return false;
		return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
	}

	public static bool operator!=(LensFlareGenerator lhs, LensFlareGenerator rhs) {
		return !(lhs == rhs);
	}

	/// <summary>
	/// A non-LensFlareGenerator argument becomes null and compares unequal.
	/// </summary>
	public override bool Equals(object other) {
		return this == other as LensFlareGenerator;
	}

	/// <summary>
	/// Hashes the pointer so hashing agrees with the handle-based equality.
	/// </summary>
	public override int GetHashCode() {
		return swigCPtr.Handle.GetHashCode();
	}

	/// <summary>
	/// Zero pointers give null, and owning requests always get a new, uncached wrapper. With 1024
	/// entries cached, a request for a new pointer clears the cache and adds one entry, leaving a
	/// count of 1.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal static LensFlareGenerator GetProxy(global::System.IntPtr cPtr, bool cMemoryOwn) {
		if (cPtr == global::System.IntPtr.Zero)
			return null;
		if (cMemoryOwn)
			return new LensFlareGenerator(cPtr, true);
		if (proxies == null)
			proxies = new global::System.Collections.Generic.Dictionary<global::System.IntPtr, LensFlareGenerator>();
		LensFlareGenerator proxy;
		if (!proxies.TryGetValue(cPtr, out proxy)) {
			proxy = new LensFlareGenerator(cPtr, false);
			if (proxies.Count >= 1024)
				proxies.Clear();
			proxies.Add(cPtr, proxy);
		}
		return proxy;
	}

	/// <summary>
	/// Ignores zero pointers and a cache that was never created.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal virtual void InvalidateProxy(global::System.IntPtr cPtr) {
		if (cPtr != global::System.IntPtr.Zero && proxies != null)
			proxies.Remove(cPtr);
	}

	/// <summary>
	/// Registered only while the wrapper owns its generator.
	/// </summary>
	~LensFlareGenerator() {
		Dispose(false);
	}

	/// <summary>
	/// Only Dispose(bool) calls this, and only for an owning wrapper.
	/// </summary>
	internal virtual void Delete() {
		Intermediary.delete_LensFlareGenerator(swigCPtr);
	}

  /// <summary>
  /// The settings properties forward straight to native getters and setters and do not check for a
  /// pending exception, unlike the render methods.
  /// </summary>
  public Color3 Color {
    set {
      SetColor(value);
    } 
    get {
      return GetColor();
    } 
  }

  /// <summary>
  /// The setter passes the float through unchanged; any conversion for display is done by
  /// PercentageConverter, not here.
  /// </summary>
  [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [TypeConverter(typeof(PercentageConverter))]
  [Percentage]
  public float Brightness {
    set {
      SetBrightness(value);
    } 
    get {
      return GetBrightness();
    } 
  }

  public float Size {
    set {
      SetSize(value);
    } 
    get {
      return GetSize();
    } 
  }

  public float DistortionFactor {
    set {
      SetDistortionFactor(value);
    } 
    get {
      return GetDistortionFactor();
    } 
  }

  /// <summary>
  /// Setting OffsetX and OffsetY separately makes two native calls, while SetOffset sets both in
  /// one call.
  /// </summary>
  public int OffsetX {
    set {
      SetOffsetX(value);
    } 
    get {
      return GetOffsetX();
    } 
  }

  public int OffsetY {
    set {
      SetOffsetY(value);
    } 
    get {
      return GetOffsetY();
    } 
  }

  /// <summary>
  /// Each constructor overload calls its own native entry point and owns the result. color is a
  /// by-value copy, so passing it by ref leaves the caller's Color3 unchanged.
  /// </summary>
  public LensFlareGenerator() : this(Intermediary.new_LensFlareGenerator__SWIG_0(), true) {
  }

  public LensFlareGenerator(Color3 color) : this(Intermediary.new_LensFlareGenerator__SWIG_1(ref color), true) {
  }

  public LensFlareGenerator(Color3 color, float brightness) : this(Intermediary.new_LensFlareGenerator__SWIG_2(ref color, brightness), true) {
  }

  public LensFlareGenerator(Color3 color, float brightness, float size) : this(Intermediary.new_LensFlareGenerator__SWIG_3(ref color, brightness, size), true) {
  }

  public LensFlareGenerator(Color3 color, float brightness, float size, float distortionFactor) : this(Intermediary.new_LensFlareGenerator__SWIG_4(ref color, brightness, size, distortionFactor), true) {
  }

  /// <summary>
  /// The returned wrapper owns the cloned generator, is not cached, and must be disposed on its
  /// own; a zero pointer gives null.
  /// </summary>
  public LensFlareGenerator Clone() {
    global::System.IntPtr cPtr = Intermediary.LensFlareGenerator_Clone(swigCPtr);
    LensFlareGenerator ret = (cPtr == global::System.IntPtr.Zero) ? null : LensFlareGenerator.GetProxy(cPtr, true);
    return ret;
  }

  private Color3 GetColor() {
    Color3 ret = Intermediary.LensFlareGenerator_GetColor(swigCPtr);
    return ret;
  }

  /// <summary>
  /// color is a local copy, so the by-ref native call cannot alter the caller's value.
  /// </summary>
  private void SetColor(Color3 color) {
    Intermediary.LensFlareGenerator_SetColor(swigCPtr, ref color);
  }

  private float GetBrightness() {
    float ret = Intermediary.LensFlareGenerator_GetBrightness(swigCPtr);
    return ret;
  }

  private void SetBrightness(float brightness) {
    Intermediary.LensFlareGenerator_SetBrightness(swigCPtr, brightness);
  }

  private float GetSize() {
    float ret = Intermediary.LensFlareGenerator_GetSize(swigCPtr);
    return ret;
  }

  private void SetSize(float size) {
    Intermediary.LensFlareGenerator_SetSize(swigCPtr, size);
  }

  private float GetDistortionFactor() {
    float ret = Intermediary.LensFlareGenerator_GetDistortionFactor(swigCPtr);
    return ret;
  }

  private void SetDistortionFactor(float factor) {
    Intermediary.LensFlareGenerator_SetDistortionFactor(swigCPtr, factor);
  }

  private int GetOffsetX() {
    int ret = Intermediary.LensFlareGenerator_GetOffsetX(swigCPtr);
    return ret;
  }

  private int GetOffsetY() {
    int ret = Intermediary.LensFlareGenerator_GetOffsetY(swigCPtr);
    return ret;
  }

  private void SetOffsetX(int offsetX) {
    Intermediary.LensFlareGenerator_SetOffsetX(swigCPtr, offsetX);
  }

  private void SetOffsetY(int offsetY) {
    Intermediary.LensFlareGenerator_SetOffsetY(swigCPtr, offsetY);
  }

  /// <summary>
  /// Sets both offsets in one native call, unlike the two separate property setters.
  /// </summary>
  public void SetOffset(int offsetX, int offsetY) {
    Intermediary.LensFlareGenerator_SetOffset(swigCPtr, offsetX, offsetY);
  }

  /// <summary>
  /// The check after the native call turns a failure recorded by the native side into a thrown
  /// exception; without it the error would go unreported at this call.
  /// </summary>
  public void RenderGlow(Image image) {
    Intermediary.LensFlareGenerator_RenderGlow__SWIG_0(swigCPtr, Image.GetCPtr(image));
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The RenderGlow overloads differ only in how many arguments reach native code. Each shorter
  /// form calls its own entry point, so the omitted values are chosen natively, not here.
  /// outerColor is a copy passed by ref.
  /// </summary>
  public void RenderGlow(Image image, Color3 outerColor) {
    Intermediary.LensFlareGenerator_RenderGlow__SWIG_1(swigCPtr, Image.GetCPtr(image), ref outerColor);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void RenderGlow(Image image, Color3 outerColor, float diameter) {
    Intermediary.LensFlareGenerator_RenderGlow__SWIG_2(swigCPtr, Image.GetCPtr(image), ref outerColor, diameter);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void RenderGlow(Image image, Color3 outerColor, float diameter, float exponent) {
    Intermediary.LensFlareGenerator_RenderGlow__SWIG_3(swigCPtr, Image.GetCPtr(image), ref outerColor, diameter, exponent);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// RenderDot follows the same pattern: the image pointer plus optional diameter and exponent go
  /// to one of three entry points, and the pending exception is checked afterwards.
  /// </summary>
  public void RenderDot(Image image) {
    Intermediary.LensFlareGenerator_RenderDot__SWIG_0(swigCPtr, Image.GetCPtr(image));
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void RenderDot(Image image, float diameter) {
    Intermediary.LensFlareGenerator_RenderDot__SWIG_1(swigCPtr, Image.GetCPtr(image), diameter);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void RenderDot(Image image, float diameter, float exponent) {
    Intermediary.LensFlareGenerator_RenderDot__SWIG_2(swigCPtr, Image.GetCPtr(image), diameter, exponent);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// RenderDisc overloads add diameter and then rim in turn. Values are forwarded without managed
  /// validation, so any rejection comes back through the pending exception.
  /// </summary>
  public void RenderDisc(Image image) {
    Intermediary.LensFlareGenerator_RenderDisc__SWIG_0(swigCPtr, Image.GetCPtr(image));
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void RenderDisc(Image image, float diameter) {
    Intermediary.LensFlareGenerator_RenderDisc__SWIG_1(swigCPtr, Image.GetCPtr(image), diameter);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void RenderDisc(Image image, float diameter, float rim) {
    Intermediary.LensFlareGenerator_RenderDisc__SWIG_2(swigCPtr, Image.GetCPtr(image), diameter, rim);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// RenderRing takes its own ringColor, passed as a by-ref copy, rather than reading the Color
  /// property in managed code.
  /// </summary>
  public void RenderRing(Image image) {
    Intermediary.LensFlareGenerator_RenderRing__SWIG_0(swigCPtr, Image.GetCPtr(image));
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void RenderRing(Image image, Color3 ringColor) {
    Intermediary.LensFlareGenerator_RenderRing__SWIG_1(swigCPtr, Image.GetCPtr(image), ref ringColor);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void RenderRing(Image image, Color3 ringColor, float diameter) {
    Intermediary.LensFlareGenerator_RenderRing__SWIG_2(swigCPtr, Image.GetCPtr(image), ref ringColor, diameter);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void RenderRing(Image image, Color3 ringColor, float diameter, float thickness) {
    Intermediary.LensFlareGenerator_RenderRing__SWIG_3(swigCPtr, Image.GetCPtr(image), ref ringColor, diameter, thickness);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// nPoints is forwarded without managed checks, so any range rule for it lives on the native side
  /// and is reported through the pending exception.
  /// </summary>
  public void RenderStar(Image image, int nPoints) {
    Intermediary.LensFlareGenerator_RenderStar__SWIG_0(swigCPtr, Image.GetCPtr(image), nPoints);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void RenderStar(Image image, int nPoints, float intensity) {
    Intermediary.LensFlareGenerator_RenderStar__SWIG_1(swigCPtr, Image.GetCPtr(image), nPoints, intensity);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void RenderStar(Image image, int nPoints, float intensity, float diameter) {
    Intermediary.LensFlareGenerator_RenderStar__SWIG_2(swigCPtr, Image.GetCPtr(image), nPoints, intensity, diameter);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void RenderStar(Image image, int nPoints, float intensity, float diameter, float rayThickness) {
    Intermediary.LensFlareGenerator_RenderStar__SWIG_3(swigCPtr, Image.GetCPtr(image), nPoints, intensity, diameter, rayThickness);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The fullest RenderStar overload forwards all five settings, rotationAngle included, exactly as
  /// given.
  /// </summary>
  public void RenderStar(Image image, int nPoints, float intensity, float diameter, float rayThickness, float rotationAngle) {
    Intermediary.LensFlareGenerator_RenderStar__SWIG_4(swigCPtr, Image.GetCPtr(image), nPoints, intensity, diameter, rayThickness, rotationAngle);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// RenderRandomStreaks overloads add density, intensity, sharpness and then a seed.
  /// </summary>
  public void RenderRandomStreaks(Image image) {
    Intermediary.LensFlareGenerator_RenderRandomStreaks__SWIG_0(swigCPtr, Image.GetCPtr(image));
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void RenderRandomStreaks(Image image, int density) {
    Intermediary.LensFlareGenerator_RenderRandomStreaks__SWIG_1(swigCPtr, Image.GetCPtr(image), density);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void RenderRandomStreaks(Image image, int density, float intensity) {
    Intermediary.LensFlareGenerator_RenderRandomStreaks__SWIG_2(swigCPtr, Image.GetCPtr(image), density, intensity);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public void RenderRandomStreaks(Image image, int density, float intensity, float sharpness) {
    Intermediary.LensFlareGenerator_RenderRandomStreaks__SWIG_3(swigCPtr, Image.GetCPtr(image), density, intensity, sharpness);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only this overload passes randomSeed; the shorter forms call entry points that take no seed.
  /// </summary>
  public void RenderRandomStreaks(Image image, int density, float intensity, float sharpness, int randomSeed) {
    Intermediary.LensFlareGenerator_RenderRandomStreaks__SWIG_4(swigCPtr, Image.GetCPtr(image), density, intensity, sharpness, randomSeed);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

}

}
