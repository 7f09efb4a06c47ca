/*
 * Wraps a native projector, the base of Camera, and exposes its view transform, frustum and
 * projection matrices as properties that call Intermediary with a stored native handle.
 * Constructors and Clone create owning wrappers, GetProxy hands out cached non-owning ones, and
 * Dispose or the finalizer deletes the native object only for owners. The positive-only depth
 * range is static, and it is read and written without any instance handle.
 */
namespace Engine.Graphics {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class Projector : SpatialObject {
  /// <summary>
  /// Cache of non-owning wrappers by native address, filled on demand by GetProxy.
  /// </summary>
  private static Dictionary<IntPtr, Projector> proxies;
  private HandleRef swigCPtr;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal Projector(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.Projector_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(Projector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    if (swigCPtr.Handle != IntPtr.Zero) {
      // The native object is deleted only when this wrapper owns it.
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  public static bool operator ==(Projector lhs, Projector rhs) {
    if (ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    // Equality depends only on native addresses, so two wrappers of one native projector are
    // equal.
    return (lhs.swigCPtr.Handle == rhs.swigCPtr.Handle);
  }
 
  public static bool operator !=(Projector lhs, Projector rhs) {
    return !(lhs == rhs);
  }
  public override bool Equals(object other) {
    return this == other as Projector;
  }

  public override int GetHashCode() {
    return  swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Projector GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero) {
      return null;
    }
    if(cMemoryOwn)
      return new Projector(cPtr, true);
    if (proxies == null) {
      proxies = new Dictionary<IntPtr, Projector>();
    }
    Projector proxy_nondisposing = null;
    if(proxies.TryGetValue(cPtr, out proxy_nondisposing) == false) {
      proxy_nondisposing =  new Projector(cPtr, false);
      if (proxies.Count >= 1024)
        proxies.Clear();
      proxies.Add(cPtr, proxy_nondisposing);
    }
    return proxy_nondisposing;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    if (cPtr != IntPtr.Zero && proxies != null)
      proxies.Remove(cPtr);
  }

  ~Projector() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_Projector(swigCPtr);
  }

  /// <summary>
  /// The getter and setter pass no handle, so this one value is shared by every projector, not
  /// stored per instance; the Editor attribute picks a boolean editor for property grids.
  /// </summary>
  [System.ComponentModel.Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] public static bool PositiveOnlyDepthRange { get {
    return GetPositiveOnlyDepthRange();
  } set {
    SetPositiveOnlyDepthRange(value);
  }  }

  /// <summary>
  /// Read-only, like InverseViewTransformation; each get makes a new native call.
  /// </summary>
  [System.ComponentModel.Browsable(false)]public Engine.Math.AffineTransform ViewTransformation { get {
    return GetViewTransformation();
  }  }

  [System.ComponentModel.Browsable(false)]public Engine.Math.AffineTransform InverseViewTransformation { get {
    return GetInverseViewTransformation();
  }  }

  /// <summary>
  /// The setter passes the frustum by reference to the native call.
  /// </summary>
  public ViewFrustum ViewFrustum { get {
    return GetViewFrustum();
  } set {
    SetViewFrustum(value);
  }  }

  public Engine.Math.Matrix4 ProjectionMatrix { get {
    return GetProjectionMatrix();
  } set {
    SetProjectionMatrix(value);
  }  }

  /// <summary>
  /// Read-only, with no setter; each get makes a new native call.
  /// </summary>
  [System.ComponentModel.Browsable(false)]public Engine.Math.Matrix4 ViewProjectionMatrix { get {
    return GetViewProjectionMatrix();
  }  }

  public Projector(string name) : this(Intermediary.new_Projector__SWIG_0(name), true)  {
  }

  public Projector() : this(Intermediary.new_Projector__SWIG_1(), true)  {
  }

  private static bool GetPositiveOnlyDepthRange() {
    bool ret = Intermediary.Projector_GetPositiveOnlyDepthRange();
    return ret;
  }

  private static void SetPositiveOnlyDepthRange(bool positive) {
    Intermediary.Projector_SetPositiveOnlyDepthRange(positive);
  }

  /// <summary>
  /// The returned wrapper owns the clone and must be disposed; a zero native result gives null.
  /// </summary>
  public override SpatialObject Clone() {
    IntPtr cPtr = Intermediary.Projector_Clone(swigCPtr);
    Projector ret = (cPtr == IntPtr.Zero) ? null : Projector.GetProxy(cPtr, true);
    return ret;
  }

  private Engine.Math.AffineTransform GetViewTransformation() {
    Engine.Math.AffineTransform ret = Intermediary.Projector_GetViewTransformation(swigCPtr);
    return ret;
  }

  private Engine.Math.AffineTransform GetInverseViewTransformation() {
    Engine.Math.AffineTransform ret = Intermediary.Projector_GetInverseViewTransformation(swigCPtr);
    return ret;
  }

  private ViewFrustum GetViewFrustum() {
    ViewFrustum ret = Intermediary.Projector_GetViewFrustum(swigCPtr);
    return ret;
  }

  private void SetViewFrustum(ViewFrustum frustum) {
    Intermediary.Projector_SetViewFrustum(swigCPtr, ref frustum);
  }

  private Engine.Math.Matrix4 GetProjectionMatrix() {
    Engine.Math.Matrix4 ret = Intermediary.Projector_GetProjectionMatrix(swigCPtr);
    return ret;
  }

  private void SetProjectionMatrix(Engine.Math.Matrix4 matrix) {
    Intermediary.Projector_SetProjectionMatrix(swigCPtr, ref matrix);
  }

  private Engine.Math.Matrix4 GetViewProjectionMatrix() {
    Engine.Math.Matrix4 ret = Intermediary.Projector_GetViewProjectionMatrix(swigCPtr);
    return ret;
  }

}

}
