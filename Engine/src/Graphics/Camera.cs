/*
 * Wraps a native camera in a managed Camera that builds on Projector and passes every property get
 * and set to an Intermediary call on the stored native handle. Wrappers made by the constructors
 * or by Clone own the native memory and delete it on Dispose. Wrappers from GetProxy do not own
 * it, and are cached and reused per native address. The GetCPtrAnd helpers move ownership between
 * a wrapper and a native owner, and equality and hashing follow the native address, not managed
 * identity.
 */
namespace Engine.Graphics {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class Camera : Projector {
  /// <summary>
  /// Cache of non-owning wrappers keyed by native address, created on first use by GetProxy; it is
  /// separate from the Projector cache because each class declares its own.
  /// </summary>
  private static Dictionary<IntPtr, Camera> proxies;
  /// <summary>
  /// Native camera handle; the Projector base keeps its own handle built from the upcast pointer.
  /// </summary>
  private HandleRef swigCPtr;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal Camera(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.Camera_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(Camera obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of the
    // code throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The handle is zeroed after any deletion, so a second Dispose or a later finalizer run skips
  /// this block; the base is disposed on every call.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if (swigCPtr.Handle != IntPtr.Zero) {
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  /// <summary>
  /// Two distinct wrappers are equal when they hold the same native address; two nulls are equal,
  /// and exactly one null is not.
  /// </summary>
  public static bool operator ==(Camera lhs, Camera rhs) {
    if (ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    return (lhs.swigCPtr.Handle == rhs.swigCPtr.Handle);
  }
 
  public static bool operator !=(Camera lhs, Camera rhs) {
    return !(lhs == rhs);
  }
  public override bool Equals(object other) {
    return this == other as Camera;
  }

  /// <summary>
  /// Hashing the native address keeps hashes consistent with ==; once disposed, every camera has a
  /// zero handle and the same hash.
  /// </summary>
  public override int GetHashCode() {
    return  swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Camera GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero) {
      return null;
    }
    if(cMemoryOwn)
      return new Camera(cPtr, true);
    if (proxies == null) {
      proxies = new Dictionary<IntPtr, Camera>();
    }
    Camera proxy_nondisposing = null;
    if(proxies.TryGetValue(cPtr, out proxy_nondisposing) == false) {
      proxy_nondisposing =  new Camera(cPtr, false);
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

  ~Camera() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_Camera(swigCPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndDisownCMemory(Camera obj) {
    if (obj == null)
      return new HandleRef(null, IntPtr.Zero);

    if (obj.swigCMemOwn == false)
      return obj.swigCPtr;

    if (obj.HasOwner)
      return obj.swigCPtr;

    obj.DisownCMemory();
    return obj.swigCPtr;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndOwnCMemory(Camera obj, Aggregate owner) {
    if (obj == null)
      return new HandleRef(null, IntPtr.Zero);

    if (obj.swigCMemOwn)
      return obj.swigCPtr;

    if (Intermediary.Camera_GetOwner(obj.swigCPtr) != Aggregate.GetCPtr(owner).Handle)
      return obj.swigCPtr;

    obj.OwnCMemory();
    return obj.swigCPtr;
  }

  [System.ComponentModel.Browsable(false)]public Aggregate Owner { get {
    return GetOwner();
  }  }

  [System.ComponentModel.Browsable(false)]public bool IsActive { get {
    return InternalIsActive();
  }  }

  /// <summary>
  /// The camera's view frustum (its Projector.ViewFrustum).
  /// </summary>
  [System.ComponentModel.Browsable(false)]public ViewFrustum Frustum { get {
    return ViewFrustum;
  }  }

  /// <summary>
  /// RefreshProperties.All makes a property grid re-read every property after this one is set.
  /// </summary>
  [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)] public float ZoomFactor { get {
    return GetZoomFactor();
  } set {
    SetZoomFactor(value);
  }  }

  [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)] public float AspectRatio { get {
    return GetAspectRatio();
  } set {
    SetAspectRatio(value);
  }  }

  [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)] public Engine.Math.Vector2 FieldOfView { get {
    return GetFieldOfView();
  } set {
    SetFieldOfView(value);
  }  }

  /// <summary>
  /// Read-only; change it through FieldOfView.
  /// </summary>
  [System.ComponentModel.Browsable(false)]public float HorizontalFieldOfView { get {
    return GetHorizontalFieldOfView();
  }  }

  [System.ComponentModel.Browsable(false)]public float VerticalFieldOfView { get {
    return GetVerticalFieldOfView();
  } set {
    SetVerticalFieldOfView(value);
  }  }

  public float NearClipPlane { get {
    return GetNearClipPlane();
  } set {
    SetNearClipPlane(value);
  }  }

  public float FarClipPlane { get {
    return GetFarClipPlane();
  } set {
    SetFarClipPlane(value);
  }  }

  public Projection Projection { get {
    return GetProjection();
  } set {
    SetProjection(value);
  }  }

  /// <summary>
  /// Creates a new native camera and owns it, so this wrapper deletes it on Dispose.
  /// </summary>
  public Camera(string name) : this(Intermediary.new_Camera__SWIG_0(name), true)  {
  }

  public Camera() : this(Intermediary.new_Camera__SWIG_1(), true)  {
  }

  /// <summary>
  /// The clone is wrapped as owning, so the caller must dispose it; a zero native result gives
  /// null.
  /// </summary>
  public override SpatialObject Clone() {
    IntPtr cPtr = Intermediary.Camera_Clone(swigCPtr);
    Camera ret = (cPtr == IntPtr.Zero) ? null : Camera.GetProxy(cPtr, true);
    return ret;
  }

  /// <summary>
  /// Reads the native owner's type so the matching managed class wraps it. No owner, or an owner of
  /// a type other than the two handled here, gives null. Wrappers returned here never own the
  /// owner.
  /// </summary>
  private Aggregate GetOwner() {
    IntPtr ownerPtr = Intermediary.Camera_GetOwner(swigCPtr);
    Aggregate owner = null;
    if(ownerPtr != IntPtr.Zero)
      switch(TypeId.GetSpatialObjectTypeId(ownerPtr)) {
        case TypeId.ScenegraphAggregate:  owner = Aggregate.GetProxy(ownerPtr, false);  break;
        case TypeId.Scene:  owner = Scene.GetProxy(ownerPtr, false);  break;
      }
    return owner;
  }

  private bool InternalIsActive() {
    bool ret = Intermediary.Camera_InternalIsActive(swigCPtr);
    return ret;
  }

  public void Activate() {
    Intermediary.Camera_Activate(swigCPtr);
  }

  private float GetZoomFactor() {
    float ret = Intermediary.Camera_GetZoomFactor(swigCPtr);
    return ret;
  }

  private void SetZoomFactor(float zoomFactor) {
    Intermediary.Camera_SetZoomFactor(swigCPtr, zoomFactor);
  }

  private float GetAspectRatio() {
    float ret = Intermediary.Camera_GetAspectRatio(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The public overloads set the ratio from nothing, from pixel and frame ratios, from a viewport,
  /// a framebuffer or a renderer; the single-float form is reached only through the AspectRatio
  /// property.
  /// </summary>
  public void SetAspectRatio() {
    Intermediary.Camera_SetAspectRatio__SWIG_0(swigCPtr);
  }

  private void SetAspectRatio(float aspectRatio) {
    Intermediary.Camera_SetAspectRatio__SWIG_1(swigCPtr, aspectRatio);
  }

  public void SetAspectRatio(float pixelAspectRatio, float frameAspectRatio) {
    Intermediary.Camera_SetAspectRatio__SWIG_2(swigCPtr, pixelAspectRatio, frameAspectRatio);
  }

  public void SetAspectRatio(float pixelAspectRatio, Viewport viewport) {
    Intermediary.Camera_SetAspectRatio__SWIG_3(swigCPtr, pixelAspectRatio, ref viewport);
  }

  public void SetAspectRatio(Framebuffer framebuffer) {
    Intermediary.Camera_SetAspectRatio__SWIG_4(swigCPtr, Framebuffer.GetCPtr(framebuffer));
  }

  public void SetAspectRatio(Renderer renderer) {
    Intermediary.Camera_SetAspectRatio__SWIG_5(swigCPtr, Renderer.GetCPtr(renderer));
  }

  private Engine.Math.Vector2 GetFieldOfView() {
    Engine.Math.Vector2 ret = Intermediary.Camera_GetFieldOfView(swigCPtr);
    return ret;
  }

  private void SetFieldOfView(Engine.Math.Vector2 fov) {
    Intermediary.Camera_SetFieldOfView__SWIG_0(swigCPtr, ref fov);
  }

  private void SetFieldOfView(float fovX, float fovY) {
    Intermediary.Camera_SetFieldOfView__SWIG_1(swigCPtr, fovX, fovY);
  }

  private float GetHorizontalFieldOfView() {
    float ret = Intermediary.Camera_GetHorizontalFieldOfView(swigCPtr);
    return ret;
  }

  private float GetVerticalFieldOfView() {
    float ret = Intermediary.Camera_GetVerticalFieldOfView(swigCPtr);
    return ret;
  }

  private void SetVerticalFieldOfView(float fovY) {
    Intermediary.Camera_SetVerticalFieldOfView(swigCPtr, fovY);
  }

  public void SetAperture(float apertureX, float apertureY, float focalLength) {
    Intermediary.Camera_SetAperture(swigCPtr, apertureX, apertureY, focalLength);
  }

  private float GetNearClipPlane() {
    float ret = Intermediary.Camera_GetNearClipPlane(swigCPtr);
    return ret;
  }

  private void SetNearClipPlane(float plane) {
    Intermediary.Camera_SetNearClipPlane(swigCPtr, plane);
  }

  private float GetFarClipPlane() {
    float ret = Intermediary.Camera_GetFarClipPlane(swigCPtr);
    return ret;
  }

  private void SetFarClipPlane(float plane) {
    Intermediary.Camera_SetFarClipPlane(swigCPtr, plane);
  }

  public void SetClipPlanes(float nearPlane, float farPlane) {
    Intermediary.Camera_SetClipPlanes(swigCPtr, nearPlane, farPlane);
  }

  private Projection GetProjection() {
    // Projection crosses the native boundary as an int and is cast back without a range check, so
    // a native value with no enum name comes back as an unnamed enum value.
    Projection ret = (Projection)Intermediary.Camera_GetProjection(swigCPtr);
    return ret;
  }

  private void SetProjection(Projection projection) {
    Intermediary.Camera_SetProjection(swigCPtr, (int)projection);
  }

}

}
