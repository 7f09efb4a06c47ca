/*
 * Wraps a native scene reached through Intermediary calls that all take the handle in swigCPtr,
 * and exposes its active camera, background, ambient light, maps, fog, named global shader
 * parameters, pre- and post-process shader lists and render calls. Proxies come from GetProxy:
 * owning proxies are always new objects, while non-owning ones are cached per native pointer in a
 * static dictionary. Maps and shaders handed to the scene are first checked for an existing owner
 * and then disowned on the managed side, while those read back through the scene's properties come
 * as non-owning proxies. ShaderCollection keeps no list of its own and forwards each call to the
 * owning scene's pre- or post-process methods. Render overloads that take a plane array pin it and
 * pass a pointer and a count to the native call.
 */
namespace Engine.Graphics {

using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.ComponentModel;

/// <include file='Doc/Scene.xml' path='doc/class[@name="Scene"]/*' />
public class Scene : Aggregate {
  /// <summary>
  /// Cache of non-owning Scene proxies keyed by native pointer, shared by every Scene and created
  /// on first use in GetProxy. When it already holds 1024 entries it is emptied before the next
  /// insert, so a pointer seen earlier can later get a new proxy object; such proxies still compare
  /// equal through the handle-based == below.
  /// </summary>
  private static Dictionary<IntPtr, Scene> proxies;
  /// <summary>
  /// Pointer to the native scene as a Scene, used by every Intermediary call in this class. It is
  /// reset to a zero handle in Dispose, which is how a second Dispose call knows the native side
  /// has already been dealt with.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Created on first read of PreProcessShaders and then reused; the collection reads all its data
  /// from the native scene on each call, so caching it keeps no stale state.
  /// </summary>
  private ShaderCollection preProcessShaders_;
  private ShaderCollection postProcessShaders_;

  /// <summary>
  /// cMemoryOwn tells the base whether this proxy deletes the native scene when disposed. The base
  /// receives the pointer returned by Intermediary.Scene_SWIGUpcast, while swigCPtr keeps the
  /// unconverted pointer that this class passes to its own native calls.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal Scene(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.Scene_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null Scene maps to a zero handle, so native calls that take an optional scene argument
  /// receive a null pointer instead of this method throwing.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(Scene obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs both from an explicit dispose and from the finalizer (with disposing false). The handle
  /// test makes a repeated call skip deletion; only a proxy that owns the native scene calls
  /// Delete, and ownership is cleared right after so Delete cannot run twice.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if(swigCPtr.Handle != IntPtr.Zero) {
      // Both an explicit Dispose and the finalizer delete the native scene only when this proxy
      // owns it.
      if(swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      // Clearing the handle after deletion makes later equality tests and hash codes use zero
      // rather than the freed pointer.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    // The base is reached whether or not the handle was already cleared.
    base.Dispose(false);
  }

  /// <summary>
  /// Equality is by native pointer, not by proxy identity: two distinct proxies wrapping the same
  /// native scene are equal. The casts to object test for null without calling this operator again.
  /// </summary>
  public static bool operator == (Scene lhs, Scene rhs) {
    if(ReferenceEquals(lhs, rhs))
      return true;
    if((object)lhs == null || (object)rhs == null)
      return false;
    // Both sides being non-null, the result depends only on the two handles; two disposed proxies
    // both hold zero and so compare equal.
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }
  
  public static bool operator != (Scene lhs, Scene rhs) {
    return !(lhs == rhs);
  }

  /// <summary>
  /// The as cast turns a non-Scene argument into null, and since this is non-null the == above then
  /// returns false.
  /// </summary>
  public override bool Equals(object other) {
    return this == (other as Scene);
  }
  
  /// <summary>
  /// Hashes the same handle that == compares, so proxies that are equal hash alike.
  /// </summary>
  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Scene GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if(cPtr == IntPtr.Zero)
      return null;
    if(cMemoryOwn)
      return new Scene(cPtr, true);
    if(proxies == null)
      proxies = new Dictionary<IntPtr, Scene>();
    Scene proxy;
    if(!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new Scene(cPtr, false);
      // Example: with 1024 cached entries, a lookup of a new pointer clears all of them and then
      // adds the new proxy, leaving a count of 1.
      if(proxies.Count >= 1024) // arbitrary
        proxies.Clear();
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    if(cPtr != IntPtr.Zero) {
      if(proxies != null)
        proxies.Remove(cPtr);
    }
  }

  /// <summary>
  /// Deletes the native scene only if this proxy still owns it, through the ownership test in
  /// Dispose.
  /// </summary>
  ~Scene() {
    Dispose(false);
  }

  // ---------------------------------
  // Overridden generated member methods
  // ---------------------------------

  internal override void Delete() {
    // Both event fields are released before the native delete, so the handler list and the
    // delegate that was handed to the native side are no longer held by this proxy afterwards.
    renderLayer_ = null;
    internalRenderLayerCallback_ = null;
    Intermediary.delete_Scene(swigCPtr);
  }

  // ---------------------------------
  // C# wrapper property definitions
  // ---------------------------------

  /// <include file='Doc/Scene.xml' path='doc/property[@name="ActiveCamera"]/*' />
  public Camera ActiveCamera {
    get { return GetActiveCamera(); }
    set { 
      // A non-null camera must belong to this scene (its Owner is this scene) unless it is already
      // the active camera; otherwise InvalidOperationException. Null is passed on as a zero
      // handle. Example: a camera owned by another scene throws, while reassigning the current
      // active camera is allowed whatever its owner.
      if(value != null && value != GetActiveCamera() && value.Owner != (Aggregate)this) 
        throw new InvalidOperationException(); 
      SetActiveCamera(value);
    }
  }

  /// <include file='Doc/Scene.xml' path='doc/property[@name="BackgroundColor"]/*' />
  public Engine.Imaging.Color3 BackgroundColor {
    get { return GetBackgroundColor(); }
    set { SetBackgroundColor(value); }
  }

  /// <include file='Doc/Scene.xml' path='doc/property[@name="BackgroundOpacity"]/*' />
  [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [TypeConverter(typeof(PercentageConverter))]
  [Percentage]
  public float BackgroundOpacity {
    // The value goes straight to the native side; the attributes on this property only affect how
    // editors and type converters present it.
    get { return GetBackgroundOpacity(); }
    set { SetBackgroundOpacity(value); }
  }

  /// <include file='Doc/Scene.xml' path='doc/property[@name="AmbientColor"]/*' />
  public Engine.Imaging.Color3 AmbientColor {
    get { return GetAmbientColor(); }
    set { SetAmbientColor(value); }
  }

  /// <include file='Doc/Scene.xml' path='doc/property[@name="AmbientIntensity"]/*' />
  [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [TypeConverter(typeof(PercentageConverter))]
  [Percentage]
  public float AmbientIntensity {
    get { return GetAmbientIntensity(); }
    set { SetAmbientIntensity(value); }
  }

  /// <include file='Doc/Scene.xml' path='doc/property[@name="CompleteAmbientColor"]/*' />
  [Browsable(false)]
  public Engine.Imaging.Color3 CompleteAmbientColor {
    // Read-only and hidden from property browsers through Browsable(false); the value is read from
    // the native scene on each access.
    get { return GetCompleteAmbientColor(); }
  }

  /// <include file='Doc/Scene.xml' path='doc/property[@name="IlluminationMap"]/*' />
  public Map IlluminationMap {
    get { return GetIlluminationMap(); }
    set {
      // A map that already has an owner is rejected unless it is the current illumination map,
      // because SetIlluminationMap disowns the managed proxy and hands the map to the scene. Null
      // is allowed and passed on as a zero handle.
      if(value != null && value.HasOwner && value != GetIlluminationMap()) 
        throw new InvalidOperationException(); 
      SetIlluminationMap(value); 
    }
  }

  /// <include file='Doc/Scene.xml' path='doc/property[@name="EnvironmentMap"]/*' />
  public Map EnvironmentMap {
    get { 
      return GetEnvironmentMap(); 
    }
    set { 
      // Same ownership rule as IlluminationMap: only an unowned map, null, or the map already set
      // is accepted.
      if(value != null && value.HasOwner && value != GetEnvironmentMap()) 
        throw new InvalidOperationException(); 
      SetEnvironmentMap(value); 
    }
  }

  /// <include file='Doc/Scene.xml' path='doc/property[@name="Fog"]/*' />
  public Fog Fog {
    get { return GetFog(); }
    // Fog is passed by value, so changing a Fog read from this property has no effect until it is
    // assigned back.
    set { SetFog(value); }
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="SetGlobalParameterMap(System.String,Engine.Graphics.Map)"]/*' />
  public void SetGlobalParameterMap(string name, Map map) {
    // This overload always hands ownership to the scene, so it applies the same check as the map
    // properties: a map owned elsewhere throws unless it is already the map stored under name.
    if(map != null && map.HasOwner && map != GetGlobalParameterMap(name)) 
      throw new InvalidOperationException(); 
    SetGlobalParameterMap_(name, map, true); 
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="SetGlobalParameterMap(System.String,Engine.Graphics.Map,System.Boolean)"]/*' />
  public void SetGlobalParameterMap(string name, Map map, bool takeOwnership) {
    // With takeOwnership false the owner check is skipped and the map is passed without being
    // disowned, so a map that already belongs elsewhere can be referenced by name here.
    if(takeOwnership && map != null && map.HasOwner && map != GetGlobalParameterMap(name)) 
      throw new InvalidOperationException(); 
    SetGlobalParameterMap_(name, map, takeOwnership); 
  }

  /// <include file='Doc/Scene.xml' path='doc/property[@name="DefaultShader"]/*' />
  public Shader DefaultShader {
    get { 
      return GetDefaultShader(); 
    }
    set { 
      // A shader with an owner is accepted only if it is already the default shader; otherwise the
      // proxy is disowned and the native scene takes it.
      if(value != null && value.HasOwner && value != GetDefaultShader()) 
        throw new InvalidOperationException(); 
      SetDefaultShader(value); 
    }
  }

  /// <include file='Doc/Scene.xml' path='doc/property[@name="PreProcessShaders"]/*' />
  public ShaderCollection PreProcessShaders {
    get {
      // The false flag makes this collection forward to the pre-process shader methods.
      if(preProcessShaders_ == null)
        preProcessShaders_ = new ShaderCollection(this, false);
      return preProcessShaders_;
    }
  }

  /// <include file='Doc/Scene.xml' path='doc/property[@name="PostProcessShaders"]/*' />
  public ShaderCollection PostProcessShaders {
    get {
      // The true flag makes this collection forward to the post-process shader methods.
      if(postProcessShaders_ == null)
        postProcessShaders_ = new ShaderCollection(this, true);
      return postProcessShaders_;
    }
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Projector,Engine.Math.Plane[])"]/*' />
  public void Render(Projector projector, Engine.Math.Plane[] clipPlanes) {
    // A null or empty array is sent as a zero pointer with count 0. Otherwise the array is pinned
    // with fixed for the length of the native call and its first element's address is passed with
    // the length, e.g. three planes give a pointer and a count of 3.
    if(clipPlanes == null || clipPlanes.Length == 0)
      Render(projector, IntPtr.Zero, 0);
    else
      unsafe {
        // The pointer is valid only inside this fixed statement; once it ends the array may be
        // moved by the garbage collector.
        fixed(Engine.Math.Plane *p = clipPlanes)
          Render(projector, new IntPtr(p), clipPlanes.Length);
      }
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Projector,Engine.Math.Plane[],Engine.Graphics.Shader)"]/*' />
  public void Render(Projector projector, Engine.Math.Plane[] clipPlanes, Shader shader) {
    // Same null/empty handling and pinning as the overload without a shader, with the shader
    // forwarded as a handle.
    if(clipPlanes == null || clipPlanes.Length == 0)
      Render(projector, IntPtr.Zero, 0, shader);
    else
      unsafe {
        fixed(Engine.Math.Plane *p = clipPlanes)
          Render(projector, new IntPtr(p), clipPlanes.Length, shader);
      }
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Projector,Engine.Math.Plane[],Engine.Graphics.Shader,Engine.Graphics.RenderOptions)"]/*' />
  public void Render(Projector projector, Engine.Math.Plane[] clipPlanes, Shader shader, RenderOptions options) {
    // Same pinning, also passing the render options to the pointer-based private overload.
    if(clipPlanes == null || clipPlanes.Length == 0)
      Render(projector, IntPtr.Zero, 0, shader, options);
    else
      unsafe {
        fixed(Engine.Math.Plane *p = clipPlanes)
          Render(projector, new IntPtr(p), clipPlanes.Length, shader, options);
      }
  }
  
  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Renderer,Engine.Graphics.Projector,Engine.Math.Plane[])"]/*' />
  public void Render(Renderer renderer, Projector projector, Engine.Math.Plane[] clipPlanes) {
    // Renderer variant of the pinning path; a null or empty array again becomes a zero pointer
    // with count 0.
    if(clipPlanes == null || clipPlanes.Length == 0)
      Render(renderer, projector, IntPtr.Zero, 0);
    else
      unsafe {
        fixed(Engine.Math.Plane *p = clipPlanes)
          Render(renderer, projector, new IntPtr(p), clipPlanes.Length);
      }
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Renderer,Engine.Graphics.Projector,Engine.Math.Plane[],Engine.Graphics.Shader)"]/*' />
  public void Render(Renderer renderer, Projector projector, Engine.Math.Plane[] clipPlanes, Shader shader) {
    // Renderer and shader variant of the same pinning path.
    if(clipPlanes == null || clipPlanes.Length == 0)
      Render(renderer, projector, IntPtr.Zero, 0, shader);
    else
      unsafe {
        fixed(Engine.Math.Plane *p = clipPlanes)
          Render(renderer, projector, new IntPtr(p), clipPlanes.Length, shader);
      }
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Renderer,Engine.Graphics.Projector,Engine.Math.Plane[],Engine.Graphics.Shader,Engine.Graphics.RenderOptions)"]/*' />
  public void Render(Renderer renderer, Projector projector, Engine.Math.Plane[] clipPlanes, Shader shader, RenderOptions options) {
    // Full variant; the three-argument renderer, projector and options overload below reaches this
    // method with a null array and a null shader.
    if(clipPlanes == null || clipPlanes.Length == 0)
      Render(renderer, projector, IntPtr.Zero, 0, shader, options);
    else
      unsafe {
        fixed(Engine.Math.Plane *p = clipPlanes)
          Render(renderer, projector, new IntPtr(p), clipPlanes.Length, shader, options);
      }
  }

  /// <include file='Doc/Scene.xml' path='doc/event[@name="RenderLayer"]/*' />
  public event RenderLayerEventHandler RenderLayer {
    add {
      // Handlers can be attached only while this proxy owns the native scene; a non-owning proxy
      // throws InvalidOperationException.
      if(!swigCMemOwn) throw new InvalidOperationException();
      // Each add creates a fresh delegate bound to RenderLayerCallback and installs it on the
      // native scene, replacing the previous one. Storing it in a field keeps the delegate from
      // being collected while the native side can still call it.
      internalRenderLayerCallback_ = new InternalRenderLayerDelegate(RenderLayerCallback);
      SetRenderLayerCallback(internalRenderLayerCallback_);
      // Handlers accumulate in the private event, which RenderLayerCallback raises once per native
      // call.
      renderLayer_ += value;
    }
    remove {
      // Removal has the same ownership precondition as add; it only detaches the handler and
      // leaves the native callback installed.
      if(!swigCMemOwn) throw new InvalidOperationException();
      renderLayer_ -= value;
    }
  }

  // ---------------------------------
  // Forwarded event triggers
  // ---------------------------------

  /// <include file='Doc/Scene.xml' path='doc/event[@name="RenderLayer_"]/*' />
  private event RenderLayerEventHandler renderLayer_;

  /// <summary>
  /// Entry point called from the native side with a layer mask; it wraps the mask in
  /// RenderLayerEventArgs and raises the private event with this scene as sender. With no handlers
  /// attached the call does nothing.
  /// </summary>
  private void RenderLayerCallback(int layerMask) {
    if(renderLayer_ != null) {
      renderLayer_(this, new RenderLayerEventArgs(layerMask));
    }  
  }

  // ---------------------------------
  // C# bridge class type-safe delegate proxies
  // ---------------------------------

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal delegate void InternalRenderLayerDelegate(int layerMask);
  /// <summary>
  /// Holds the delegate last passed to SetRenderLayerCallback; Delete sets it to null before the
  /// native scene is destroyed.
  /// </summary>
  private Scene.InternalRenderLayerDelegate internalRenderLayerCallback_;

  // ---------------------------------
  // Generated constructors
  // ---------------------------------

  /// <include file='Doc/Scene.xml' path='doc/generated_ctor[@name="Scene(System.String)"]/*' />
  public Scene(string name) : this(Intermediary.new_Scene__SWIG_0(name), true) {
  }

  /// <include file='Doc/Scene.xml' path='doc/generated_ctor[@name="Scene()"]/*' />
  public Scene() : this(Intermediary.new_Scene__SWIG_1(), true) {
  }

  // ---------------------------------
  // Generated methods access
  // ---------------------------------

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Load(System.String)"]/*' />
  public static Scene Load(string path) {
    // The returned scene is wrapped as an owning proxy (a zero pointer gives null). A pending
    // native exception is thrown only after the proxy has been built, so the proxy is not returned
    // in that case.
    IntPtr ret = Intermediary.Scene_Load(path); Scene retVal = ret == IntPtr.Zero ? null : GetProxy(ret, true); if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Import(System.String)"]/*' />
  public static Scene Import(string path) {
    // Same flow as Load, through the native import entry point that takes only a path.
    IntPtr ret = Intermediary.Scene_Import__SWIG_0(path); Scene retVal = ret == IntPtr.Zero ? null : GetProxy(ret, true); if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Import(System.String,Engine.Graphics.ImportOptions)"]/*' />
  public static Scene Import(string path, ImportOptions importOptions) {
    // ImportOptions is a value passed by reference to the native call; the caller's copy is a
    // separate variable, so changes made there are not seen by the caller.
    IntPtr ret = Intermediary.Scene_Import__SWIG_1(path, ref importOptions); Scene retVal = ret == IntPtr.Zero ? null : GetProxy(ret, true); if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Clone()"]/*' />
  public override SpatialObject Clone() {
    // The copy is returned as a new owning Scene proxy, typed as SpatialObject to match the
    // overridden signature.
    IntPtr ret = Intermediary.Scene_Clone(swigCPtr); Scene retVal = ret == IntPtr.Zero ? null : GetProxy(ret, true); return retVal;
  }

  private Camera GetActiveCamera() {
    // The camera belongs to the scene, so it is wrapped as a non-owning, cached proxy; a scene
    // with no active camera gives null.
    IntPtr ret = Intermediary.Scene_GetActiveCamera(swigCPtr); Camera retVal = ret == IntPtr.Zero ? null : Camera.GetProxy(ret, false); return retVal;
  }

  private void SetActiveCamera(Camera camera) {
    // Camera.GetCPtr turns a null camera into a zero handle, which is how assigning null to
    // ActiveCamera reaches the native side.
    Intermediary.Scene_SetActiveCamera(swigCPtr, Camera.GetCPtr(camera));
  }

  private Engine.Imaging.Color3 GetBackgroundColor() {
    Engine.Imaging.Color3 ret = Intermediary.Scene_GetBackgroundColor(swigCPtr); return ret;
  }

  private void SetBackgroundColor(Engine.Imaging.Color3 color) {
    // The color struct is passed by reference to match the native signature; the local copy is
    // what is sent.
    Intermediary.Scene_SetBackgroundColor(swigCPtr, ref color);
  }

  private float GetBackgroundOpacity() {
    float ret = Intermediary.Scene_GetBackgroundOpacity(swigCPtr); return ret;
  }

  private void SetBackgroundOpacity(float opacity) {
    // The opacity is passed through unchecked; any range limit is up to the native side.
    Intermediary.Scene_SetBackgroundOpacity(swigCPtr, opacity);
  }

  private Engine.Imaging.Color3 GetAmbientColor() {
    Engine.Imaging.Color3 ret = Intermediary.Scene_GetAmbientColor(swigCPtr); return ret;
  }

  private float GetAmbientIntensity() {
    float ret = Intermediary.Scene_GetAmbientIntensity(swigCPtr); return ret;
  }

  private Engine.Imaging.Color3 GetCompleteAmbientColor() {
    Engine.Imaging.Color3 ret = Intermediary.Scene_GetCompleteAmbientColor(swigCPtr); return ret;
  }

  private void SetAmbientColor(Engine.Imaging.Color3 color) {
    Intermediary.Scene_SetAmbientColor(swigCPtr, ref color);
  }

  private void SetAmbientIntensity(float intensity) {
    Intermediary.Scene_SetAmbientIntensity(swigCPtr, intensity);
  }

  private Map GetIlluminationMap() {
    // The native type id decides which proxy class wraps the pointer: Map, RenderBuffer or
    // RenderTargetMap, each as a non-owning proxy. A zero pointer or a type id matching none of
    // the three cases leaves the result null.
    IntPtr ret = Intermediary.Scene_GetIlluminationMap(swigCPtr); Map retVal = null; if(ret != IntPtr.Zero)
      switch(TypeId.GetMapTypeId(ret)) { 
	case (int)TypeId.MapType.Map: retVal = Map.GetProxy(ret, false); break; 
	case (int)TypeId.MapType.RenderBuffer: retVal = RenderBuffer.GetProxy(ret, false); break; 
	case (int)TypeId.MapType.RenderTargetMap: retVal = RenderTargetMap.GetProxy(ret, false); break; 
      }
      ; return retVal;
  }

  private void SetIlluminationMap(Map DISOWN) {
    // GetCPtrAndDisownCMemory gives up the managed proxy's ownership of the map as its pointer is
    // handed over, so the scene and the proxy do not both delete it.
    Intermediary.Scene_SetIlluminationMap__SWIG_0(swigCPtr, Map.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void SetIlluminationMap(string name) {
    // Sets the illumination map by name rather than by object; nothing in this class calls it.
    Intermediary.Scene_SetIlluminationMap__SWIG_1(swigCPtr, name);
  }

  private Map GetEnvironmentMap() {
    IntPtr ret = Intermediary.Scene_GetEnvironmentMap(swigCPtr); Map retVal = null; if(ret != IntPtr.Zero)
      switch(TypeId.GetMapTypeId(ret)) { 
	case (int)TypeId.MapType.Map: retVal = Map.GetProxy(ret, false); break; 
	case (int)TypeId.MapType.RenderBuffer: retVal = RenderBuffer.GetProxy(ret, false); break; 
	case (int)TypeId.MapType.RenderTargetMap: retVal = RenderTargetMap.GetProxy(ret, false); break; 
      }
      ; return retVal;
  }

  private void SetEnvironmentMap(Map DISOWN) {
    Intermediary.Scene_SetEnvironmentMap__SWIG_0(swigCPtr, Map.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void SetEnvironmentMap(string name) {
    Intermediary.Scene_SetEnvironmentMap__SWIG_1(swigCPtr, name);
  }

  internal bool IsOwnerOf(Map map) {
    // Asks the native scene whether it owns the given map.
    bool ret = Intermediary.Scene_IsOwnerOf__SWIG_0(swigCPtr, Map.GetCPtr(map)); return ret;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GenerateIrradianceTextureImage(System.Int32,System.Single,System.Single,System.Single,System.Single)"]/*' />
  public Engine.Imaging.TextureImage GenerateIrradianceTextureImage(int faceSize, float ambience, float diffusion, float specularity, float specularExponent) {
    // Builds a texture image natively and wraps it as an owning proxy whose class is picked by
    // type id (TextureImage or TextureAtlas); the caller is responsible for the result. Zero or an
    // unmatched type id gives null, and a pending native exception is thrown after wrapping.
    IntPtr ret = Intermediary.Scene_GenerateIrradianceTextureImage__SWIG_0(swigCPtr, faceSize, ambience, diffusion, specularity, specularExponent); Engine.Imaging.TextureImage retVal = null; if(ret != IntPtr.Zero)
      switch(Engine.Imaging.TypeId.GetTextureImageTypeId(ret)) { 
	case (int)Engine.Imaging.TypeId.TextureImageType.TextureImage: retVal = Engine.Imaging.TextureImage.GetProxy(ret, true); break; 
	case (int)Engine.Imaging.TypeId.TextureImageType.TextureAtlas: retVal = Engine.Imaging.TextureAtlas.GetProxy(ret, true); break; 
      }
      ; if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GenerateIrradianceTextureImage(System.Int32,System.Single,System.Single,System.Single)"]/*' />
  public Engine.Imaging.TextureImage GenerateIrradianceTextureImage(int faceSize, float ambience, float diffusion, float specularity) {
    // Same flow as the five-parameter overload, without specularExponent, through its own native
    // entry point.
    IntPtr ret = Intermediary.Scene_GenerateIrradianceTextureImage__SWIG_1(swigCPtr, faceSize, ambience, diffusion, specularity); Engine.Imaging.TextureImage retVal = null; if(ret != IntPtr.Zero)
      switch(Engine.Imaging.TypeId.GetTextureImageTypeId(ret)) { 
	case (int)Engine.Imaging.TypeId.TextureImageType.TextureImage: retVal = Engine.Imaging.TextureImage.GetProxy(ret, true); break; 
	case (int)Engine.Imaging.TypeId.TextureImageType.TextureAtlas: retVal = Engine.Imaging.TextureAtlas.GetProxy(ret, true); break; 
      }
      ; if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GenerateIrradianceTextureImage(System.Int32,System.Single,System.Single)"]/*' />
  public Engine.Imaging.TextureImage GenerateIrradianceTextureImage(int faceSize, float ambience, float diffusion) {
    // Same flow again, with only face size, ambience and diffusion passed.
    IntPtr ret = Intermediary.Scene_GenerateIrradianceTextureImage__SWIG_2(swigCPtr, faceSize, ambience, diffusion); Engine.Imaging.TextureImage retVal = null; if(ret != IntPtr.Zero)
      switch(Engine.Imaging.TypeId.GetTextureImageTypeId(ret)) { 
	case (int)Engine.Imaging.TypeId.TextureImageType.TextureImage: retVal = Engine.Imaging.TextureImage.GetProxy(ret, true); break; 
	case (int)Engine.Imaging.TypeId.TextureImageType.TextureAtlas: retVal = Engine.Imaging.TextureAtlas.GetProxy(ret, true); break; 
      }
      ; if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GenerateIrradianceTextureImage(System.Int32,System.Single)"]/*' />
  public Engine.Imaging.TextureImage GenerateIrradianceTextureImage(int faceSize, float ambience) {
    // Same flow, with face size and ambience passed.
    IntPtr ret = Intermediary.Scene_GenerateIrradianceTextureImage__SWIG_3(swigCPtr, faceSize, ambience); Engine.Imaging.TextureImage retVal = null; if(ret != IntPtr.Zero)
      switch(Engine.Imaging.TypeId.GetTextureImageTypeId(ret)) { 
	case (int)Engine.Imaging.TypeId.TextureImageType.TextureImage: retVal = Engine.Imaging.TextureImage.GetProxy(ret, true); break; 
	case (int)Engine.Imaging.TypeId.TextureImageType.TextureAtlas: retVal = Engine.Imaging.TextureAtlas.GetProxy(ret, true); break; 
      }
      ; if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GenerateIrradianceTextureImage(System.Int32)"]/*' />
  public Engine.Imaging.TextureImage GenerateIrradianceTextureImage(int faceSize) {
    // Same flow, with only the face size passed.
    IntPtr ret = Intermediary.Scene_GenerateIrradianceTextureImage__SWIG_4(swigCPtr, faceSize); Engine.Imaging.TextureImage retVal = null; if(ret != IntPtr.Zero)
      switch(Engine.Imaging.TypeId.GetTextureImageTypeId(ret)) { 
	case (int)Engine.Imaging.TypeId.TextureImageType.TextureImage: retVal = Engine.Imaging.TextureImage.GetProxy(ret, true); break; 
	case (int)Engine.Imaging.TypeId.TextureImageType.TextureAtlas: retVal = Engine.Imaging.TextureAtlas.GetProxy(ret, true); break; 
      }
      ; if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GenerateIrradianceTextureImage()"]/*' />
  public Engine.Imaging.TextureImage GenerateIrradianceTextureImage() {
    // Same flow with no arguments besides the scene handle.
    IntPtr ret = Intermediary.Scene_GenerateIrradianceTextureImage__SWIG_5(swigCPtr); Engine.Imaging.TextureImage retVal = null; if(ret != IntPtr.Zero)
      switch(Engine.Imaging.TypeId.GetTextureImageTypeId(ret)) { 
	case (int)Engine.Imaging.TypeId.TextureImageType.TextureImage: retVal = Engine.Imaging.TextureImage.GetProxy(ret, true); break; 
	case (int)Engine.Imaging.TypeId.TextureImageType.TextureAtlas: retVal = Engine.Imaging.TextureAtlas.GetProxy(ret, true); break; 
      }
      ; if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GenerateIrradianceMap(System.String,Engine.Graphics.AccessMode,Engine.Imaging.PixelFormat,System.Int32,System.Single,System.Single,System.Single,System.Single)"]/*' />
  public Map GenerateIrradianceMap(string name, AccessMode accessMode, Engine.Imaging.PixelFormat pixelFormat, int faceSize, float ambience, float diffusion, float specularity, float specularExponent) {
    // The enums are passed as their int values. The new map is wrapped as an owning proxy of Map,
    // RenderBuffer or RenderTargetMap by type id, unlike the property getters that return
    // non-owning proxies; a pending native exception is thrown before return.
    IntPtr ret = Intermediary.Scene_GenerateIrradianceMap__SWIG_0(swigCPtr, name, (int)accessMode, (int)pixelFormat, faceSize, ambience, diffusion, specularity, specularExponent); Map retVal = null; if(ret != IntPtr.Zero)
      switch(TypeId.GetMapTypeId(ret)) { 
	case (int)TypeId.MapType.Map: retVal = Map.GetProxy(ret, true); break; 
	case (int)TypeId.MapType.RenderBuffer: retVal = RenderBuffer.GetProxy(ret, true); break; 
	case (int)TypeId.MapType.RenderTargetMap: retVal = RenderTargetMap.GetProxy(ret, true); break; 
      }
      ; if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GenerateIrradianceMap(System.String,Engine.Graphics.AccessMode,Engine.Imaging.PixelFormat,System.Int32,System.Single,System.Single,System.Single)"]/*' />
  public Map GenerateIrradianceMap(string name, AccessMode accessMode, Engine.Imaging.PixelFormat pixelFormat, int faceSize, float ambience, float diffusion, float specularity) {
    // Same flow as the eight-parameter overload without specularExponent.
    IntPtr ret = Intermediary.Scene_GenerateIrradianceMap__SWIG_1(swigCPtr, name, (int)accessMode, (int)pixelFormat, faceSize, ambience, diffusion, specularity); Map retVal = null; if(ret != IntPtr.Zero)
      switch(TypeId.GetMapTypeId(ret)) { 
	case (int)TypeId.MapType.Map: retVal = Map.GetProxy(ret, true); break; 
	case (int)TypeId.MapType.RenderBuffer: retVal = RenderBuffer.GetProxy(ret, true); break; 
	case (int)TypeId.MapType.RenderTargetMap: retVal = RenderTargetMap.GetProxy(ret, true); break; 
      }
      ; if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GenerateIrradianceMap(System.String,Engine.Graphics.AccessMode,Engine.Imaging.PixelFormat,System.Int32,System.Single,System.Single)"]/*' />
  public Map GenerateIrradianceMap(string name, AccessMode accessMode, Engine.Imaging.PixelFormat pixelFormat, int faceSize, float ambience, float diffusion) {
    // Same flow with face size, ambience and diffusion as the last values passed.
    IntPtr ret = Intermediary.Scene_GenerateIrradianceMap__SWIG_2(swigCPtr, name, (int)accessMode, (int)pixelFormat, faceSize, ambience, diffusion); Map retVal = null; if(ret != IntPtr.Zero)
      switch(TypeId.GetMapTypeId(ret)) { 
	case (int)TypeId.MapType.Map: retVal = Map.GetProxy(ret, true); break; 
	case (int)TypeId.MapType.RenderBuffer: retVal = RenderBuffer.GetProxy(ret, true); break; 
	case (int)TypeId.MapType.RenderTargetMap: retVal = RenderTargetMap.GetProxy(ret, true); break; 
      }
      ; if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GenerateIrradianceMap(System.String,Engine.Graphics.AccessMode,Engine.Imaging.PixelFormat,System.Int32,System.Single)"]/*' />
  public Map GenerateIrradianceMap(string name, AccessMode accessMode, Engine.Imaging.PixelFormat pixelFormat, int faceSize, float ambience) {
    // Same flow ending at ambience.
    IntPtr ret = Intermediary.Scene_GenerateIrradianceMap__SWIG_3(swigCPtr, name, (int)accessMode, (int)pixelFormat, faceSize, ambience); Map retVal = null; if(ret != IntPtr.Zero)
      switch(TypeId.GetMapTypeId(ret)) { 
	case (int)TypeId.MapType.Map: retVal = Map.GetProxy(ret, true); break; 
	case (int)TypeId.MapType.RenderBuffer: retVal = RenderBuffer.GetProxy(ret, true); break; 
	case (int)TypeId.MapType.RenderTargetMap: retVal = RenderTargetMap.GetProxy(ret, true); break; 
      }
      ; if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GenerateIrradianceMap(System.String,Engine.Graphics.AccessMode,Engine.Imaging.PixelFormat,System.Int32)"]/*' />
  public Map GenerateIrradianceMap(string name, AccessMode accessMode, Engine.Imaging.PixelFormat pixelFormat, int faceSize) {
    // Same flow ending at the face size.
    IntPtr ret = Intermediary.Scene_GenerateIrradianceMap__SWIG_4(swigCPtr, name, (int)accessMode, (int)pixelFormat, faceSize); Map retVal = null; if(ret != IntPtr.Zero)
      switch(TypeId.GetMapTypeId(ret)) { 
	case (int)TypeId.MapType.Map: retVal = Map.GetProxy(ret, true); break; 
	case (int)TypeId.MapType.RenderBuffer: retVal = RenderBuffer.GetProxy(ret, true); break; 
	case (int)TypeId.MapType.RenderTargetMap: retVal = RenderTargetMap.GetProxy(ret, true); break; 
      }
      ; if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GenerateIrradianceMap(System.String,Engine.Graphics.AccessMode,Engine.Imaging.PixelFormat)"]/*' />
  public Map GenerateIrradianceMap(string name, AccessMode accessMode, Engine.Imaging.PixelFormat pixelFormat) {
    // Same flow with only name, access mode and pixel format.
    IntPtr ret = Intermediary.Scene_GenerateIrradianceMap__SWIG_5(swigCPtr, name, (int)accessMode, (int)pixelFormat); Map retVal = null; if(ret != IntPtr.Zero)
      switch(TypeId.GetMapTypeId(ret)) { 
	case (int)TypeId.MapType.Map: retVal = Map.GetProxy(ret, true); break; 
	case (int)TypeId.MapType.RenderBuffer: retVal = RenderBuffer.GetProxy(ret, true); break; 
	case (int)TypeId.MapType.RenderTargetMap: retVal = RenderTargetMap.GetProxy(ret, true); break; 
      }
      ; if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GenerateIrradianceMap(System.String,Engine.Graphics.AccessMode)"]/*' />
  public Map GenerateIrradianceMap(string name, AccessMode accessMode) {
    // Same flow with only name and access mode; the pixel format is not passed at all.
    IntPtr ret = Intermediary.Scene_GenerateIrradianceMap__SWIG_6(swigCPtr, name, (int)accessMode); Map retVal = null; if(ret != IntPtr.Zero)
      switch(TypeId.GetMapTypeId(ret)) { 
	case (int)TypeId.MapType.Map: retVal = Map.GetProxy(ret, true); break; 
	case (int)TypeId.MapType.RenderBuffer: retVal = RenderBuffer.GetProxy(ret, true); break; 
	case (int)TypeId.MapType.RenderTargetMap: retVal = RenderTargetMap.GetProxy(ret, true); break; 
      }
      ; if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve(); return retVal;
  }


  private Fog GetFog() {
    // Fog is returned by value from the native call.
    Fog ret = Intermediary.Scene_GetFog(swigCPtr); return ret;
  }

  private void SetFog(Fog fog) {
    // Sent by reference, like the other struct arguments in this class.
    Intermediary.Scene_SetFog(swigCPtr, ref fog);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="HasGlobalParameter(System.String)"]/*' />
  public bool HasGlobalParameter(string name) {
    // Lets callers test for a parameter before choosing a typed getter.
    bool ret = Intermediary.Scene_HasGlobalParameter(swigCPtr, name); return ret;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GetGlobalParameterType(System.String)"]/*' />
  public ShaderParameterType GetGlobalParameterType(string name) {
    // The native int is cast straight to ShaderParameterType with no range check, so a value
    // outside the enum still comes back as that number.
    ShaderParameterType ret = (ShaderParameterType)Intermediary.Scene_GetGlobalParameterType(swigCPtr, name); return ret;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GetGlobalParameterBoolean(System.String)"]/*' />
  public bool GetGlobalParameterBoolean(string name) {
    bool ret = Intermediary.Scene_GetGlobalParameterBoolean(swigCPtr, name); return ret;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="SetGlobalParameterBoolean(System.String,System.Boolean)"]/*' />
  public void SetGlobalParameterBoolean(string name, bool value) {
    // Each typed setter pairs with a typed getter only for Boolean, Int32, Single, Vector4 and
    // Matrix4; the other value types below have setters alone.
    Intermediary.Scene_SetGlobalParameterBoolean(swigCPtr, name, value);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GetGlobalParameterInt32(System.String)"]/*' />
  public int GetGlobalParameterInt32(string name) {
    int ret = Intermediary.Scene_GetGlobalParameterInt32(swigCPtr, name); return ret;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="SetGlobalParameterInt32(System.String,System.Int32)"]/*' />
  public void SetGlobalParameterInt32(string name, int value) {
    Intermediary.Scene_SetGlobalParameterInt32(swigCPtr, name, value);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GetGlobalParameterSingle(System.String)"]/*' />
  public float GetGlobalParameterSingle(string name) {
    float ret = Intermediary.Scene_GetGlobalParameterSingle(swigCPtr, name); return ret;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="SetGlobalParameterSingle(System.String,System.Single)"]/*' />
  public void SetGlobalParameterSingle(string name, float value) {
    Intermediary.Scene_SetGlobalParameterSingle(swigCPtr, name, value);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GetGlobalParameterVector4(System.String)"]/*' />
  public Engine.Math.Vector4 GetGlobalParameterVector4(string name) {
    Engine.Math.Vector4 ret = Intermediary.Scene_GetGlobalParameterVector4(swigCPtr, name); return ret;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="SetGlobalParameterVector4(System.String,Engine.Math.Vector4)"]/*' />
  public void SetGlobalParameterVector4(string name, Engine.Math.Vector4 vector) {
    // Struct arguments such as this vector are passed by reference; the method's own copy is what
    // the native call sees.
    Intermediary.Scene_SetGlobalParameterVector4(swigCPtr, name, ref vector);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="SetGlobalParameterVector3(System.String,Engine.Math.Vector3)"]/*' />
  public void SetGlobalParameterVector3(string name, Engine.Math.Vector3 vector) {
    // No Vector3 getter exists in this class, so a value stored here can be read back only through
    // the native side.
    Intermediary.Scene_SetGlobalParameterVector3(swigCPtr, name, ref vector);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="SetGlobalParameterVector2(System.String,Engine.Math.Vector2)"]/*' />
  public void SetGlobalParameterVector2(string name, Engine.Math.Vector2 vector) {
    Intermediary.Scene_SetGlobalParameterVector2(swigCPtr, name, ref vector);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="SetGlobalParameterColor4(System.String,Engine.Imaging.Color4)"]/*' />
  public void SetGlobalParameterColor4(string name, Engine.Imaging.Color4 color) {
    // Color4 and Color3 parameters are sent by reference, like the vectors.
    Intermediary.Scene_SetGlobalParameterColor4(swigCPtr, name, ref color);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="SetGlobalParameterColor3(System.String,Engine.Imaging.Color3)"]/*' />
  public void SetGlobalParameterColor3(string name, Engine.Imaging.Color3 color) {
    Intermediary.Scene_SetGlobalParameterColor3(swigCPtr, name, ref color);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GetGlobalParameterMatrix4(System.String)"]/*' />
  public Engine.Math.Matrix4 GetGlobalParameterMatrix4(string name) {
    Engine.Math.Matrix4 ret = Intermediary.Scene_GetGlobalParameterMatrix4(swigCPtr, name); return ret;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="SetGlobalParameterMatrix4(System.String,Engine.Math.Matrix4)"]/*' />
  public void SetGlobalParameterMatrix4(string name, Engine.Math.Matrix4 matrix) {
    Intermediary.Scene_SetGlobalParameterMatrix4(swigCPtr, name, ref matrix);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="SetGlobalParameterMatrix3(System.String,Engine.Math.Matrix3)"]/*' />
  public void SetGlobalParameterMatrix3(string name, Engine.Math.Matrix3 matrix) {
    // As with Vector3 and Vector2, Matrix3 and AffineTransform have setters here but no getters.
    Intermediary.Scene_SetGlobalParameterMatrix3(swigCPtr, name, ref matrix);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="SetGlobalParameterAffineTransform(System.String,Engine.Math.AffineTransform)"]/*' />
  public void SetGlobalParameterAffineTransform(string name, Engine.Math.AffineTransform transformation) {
    Intermediary.Scene_SetGlobalParameterAffineTransform(swigCPtr, name, ref transformation);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GetGlobalParameterMap(System.String)"]/*' />
  public Map GetGlobalParameterMap(string name) {
    // Returns a non-owning proxy whose class is chosen by type id, as in GetIlluminationMap; the
    // public SetGlobalParameterMap overloads compare against this to allow re-setting the map
    // already stored under name.
    IntPtr ret = Intermediary.Scene_GetGlobalParameterMap(swigCPtr, name); Map retVal = null; if(ret != IntPtr.Zero)
      switch(TypeId.GetMapTypeId(ret)) { 
	case (int)TypeId.MapType.Map: retVal = Map.GetProxy(ret, false); break; 
	case (int)TypeId.MapType.RenderBuffer: retVal = RenderBuffer.GetProxy(ret, false); break; 
	case (int)TypeId.MapType.RenderTargetMap: retVal = RenderTargetMap.GetProxy(ret, false); break; 
      }
      ; return retVal;
  }

  private void SetGlobalParameterMap_(string name, Map DISOWN) {
    // Two-argument form that always disowns the map; the public overloads call the three-argument
    // form instead.
    Intermediary.Scene_SetGlobalParameterMap___SWIG_0(swigCPtr, name, Map.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void SetGlobalParameterMap_(string name, Map DISOWNIF, bool takeOwnership) {
    // GetCPtrAndDisownCMemory is given takeOwnership, and the same flag is passed to the native
    // call, so with false the managed proxy keeps ownership of the map.
    Intermediary.Scene_SetGlobalParameterMap___SWIG_1(swigCPtr, name, Map.GetCPtrAndDisownCMemory(DISOWNIF, takeOwnership), takeOwnership);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="SetGlobalParameterMap(System.String,System.String)"]/*' />
  public void SetGlobalParameterMap(string name, string path) {
    // Sets the map by path string rather than by object, so no ownership check applies.
    Intermediary.Scene_SetGlobalParameterMap(swigCPtr, name, path);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="ClearGlobalParameter(System.String)"]/*' />
  public bool ClearGlobalParameter(string name) {
    // The bool from the native side is returned unchanged.
    bool ret = Intermediary.Scene_ClearGlobalParameter(swigCPtr, name); return ret;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="ClearGlobalParameters()"]/*' />
  public void ClearGlobalParameters() {
    Intermediary.Scene_ClearGlobalParameters(swigCPtr);
  }


  private Shader GetDefaultShader() {
    // Non-owning proxy, since the default shader is held by the scene; none gives null.
    IntPtr ret = Intermediary.Scene_GetDefaultShader(swigCPtr); Shader retVal = ret == IntPtr.Zero ? null : Shader.GetProxy(ret, false); return retVal;
  }

  private void SetDefaultShader(Shader DISOWN) {
    // Disowns the managed proxy as the shader is handed to the scene; DefaultShader has already
    // checked that it has no other owner.
    Intermediary.Scene_SetDefaultShader__SWIG_0(swigCPtr, Shader.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void SetDefaultShader(string name) {
    Intermediary.Scene_SetDefaultShader__SWIG_1(swigCPtr, name);
  }

  internal bool IsOwnerOf(Shader shader) {
    // Asks the native scene whether it owns the given shader.
    bool ret = Intermediary.Scene_IsOwnerOf__SWIG_1(swigCPtr, Shader.GetCPtr(shader)); return ret;
  }

  private int GetPreProcessShaderCount() {
    // Read again on each ShaderCollection call, so counts always reflect the native list.
    int ret = Intermediary.Scene_GetPreProcessShaderCount(swigCPtr); return ret;
  }

  internal int GetIndexOfPreProcessShader(Shader shader) {
    // A negative result means the shader is not in the list; ShaderCollection.Contains tests for
    // at least 0.
    int ret = Intermediary.Scene_GetIndexOfPreProcessShader(swigCPtr, Shader.GetCPtr(shader)); return ret;
  }

  private Shader GetPreProcessShader(int index) {
    // Returns a non-owning proxy for the shader at index; ShaderCollection checks the index range
    // before calling.
    IntPtr ret = Intermediary.Scene_GetPreProcessShader(swigCPtr, index); Shader retVal = ret == IntPtr.Zero ? null : Shader.GetProxy(ret, false); return retVal;
  }

  private Shader FindPreProcessShader(string name) {
    // Lookup by name on the native side; no match gives null.
    IntPtr ret = Intermediary.Scene_FindPreProcessShader(swigCPtr, name); Shader retVal = ret == IntPtr.Zero ? null : Shader.GetProxy(ret, false); return retVal;
  }

  private void AddPreProcessShader(Shader DISOWN) {
    // Disowns the managed proxy so the scene holds the only ownership of the added shader.
    Intermediary.Scene_AddPreProcessShader__SWIG_0(swigCPtr, Shader.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void AddPreProcessShader(string name) {
    Intermediary.Scene_AddPreProcessShader__SWIG_1(swigCPtr, name);
  }

  private void InsertPreProcessShader(int index, Shader DISOWN) {
    // The index is checked by ShaderCollection.Insert, which allows values from 0 up to and
    // including the count.
    Intermediary.Scene_InsertPreProcessShader__SWIG_0(swigCPtr, index, Shader.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void InsertPreProcessShader(int index, string name) {
    Intermediary.Scene_InsertPreProcessShader__SWIG_1(swigCPtr, index, name);
  }

  private bool RemovePreProcessShader(Shader OWN) {
    // The shader goes through Shader.GetCPtrAndOwnCMemory with this scene, rather than the
    // disowning call used when adding; the bool reports whether the native side removed it.
    bool ret = Intermediary.Scene_RemovePreProcessShader(swigCPtr, Shader.GetCPtrAndOwnCMemory(OWN, this)); return ret;
  }

  private void RemovePreProcessShaderAt(int index) {
    // Removes by position; ShaderCollection.RemoveAt has already checked that index is below the
    // count.
    Intermediary.Scene_RemovePreProcessShaderAt(swigCPtr, index);
  }

  private void ClearPreProcessShaders() {
    // Empties the native pre-process list in one call.
    Intermediary.Scene_ClearPreProcessShaders(swigCPtr);
  }

  private int GetPostProcessShaderCount() {
    // Post-process counterpart of GetPreProcessShaderCount; the methods down to
    // ClearPostProcessShaders mirror the pre-process ones with the same ownership handling.
    int ret = Intermediary.Scene_GetPostProcessShaderCount(swigCPtr); return ret;
  }

  internal int GetIndexOfPostProcessShader(Shader shader) {
    int ret = Intermediary.Scene_GetIndexOfPostProcessShader(swigCPtr, Shader.GetCPtr(shader)); return ret;
  }

  private Shader GetPostProcessShader(int index) {
    IntPtr ret = Intermediary.Scene_GetPostProcessShader(swigCPtr, index); Shader retVal = ret == IntPtr.Zero ? null : Shader.GetProxy(ret, false); return retVal;
  }

  private Shader FindPostProcessShader(string name) {
    IntPtr ret = Intermediary.Scene_FindPostProcessShader(swigCPtr, name); Shader retVal = ret == IntPtr.Zero ? null : Shader.GetProxy(ret, false); return retVal;
  }

  private void AddPostProcessShader(Shader DISOWN) {
    // Disowns the managed proxy, as AddPreProcessShader does.
    Intermediary.Scene_AddPostProcessShader__SWIG_0(swigCPtr, Shader.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void AddPostProcessShader(string name) {
    Intermediary.Scene_AddPostProcessShader__SWIG_1(swigCPtr, name);
  }

  private void InsertPostProcessShader(int index, Shader DISOWN) {
    Intermediary.Scene_InsertPostProcessShader__SWIG_0(swigCPtr, index, Shader.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void InsertPostProcessShader(int index, string name) {
    Intermediary.Scene_InsertPostProcessShader__SWIG_1(swigCPtr, index, name);
  }

  private bool RemovePostProcessShader(Shader OWN) {
    // Same ownership path as RemovePreProcessShader, for the post-process list.
    bool ret = Intermediary.Scene_RemovePostProcessShader(swigCPtr, Shader.GetCPtrAndOwnCMemory(OWN, this)); return ret;
  }

  private void RemovePostProcessShaderAt(int index) {
    Intermediary.Scene_RemovePostProcessShaderAt(swigCPtr, index);
  }

  private void ClearPostProcessShaders() {
    Intermediary.Scene_ClearPostProcessShaders(swigCPtr);
  }


  /// <include file='Doc/Scene.xml' path='doc/method[@name="ClearBackground()"]/*' />
  public void ClearBackground() {
    // Clears with no mask arguments, leaving their choice to the native side.
    Intermediary.Scene_ClearBackground__SWIG_0(swigCPtr);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="ClearBackground(Engine.Imaging.ColorMask,System.Boolean,System.Boolean)"]/*' />
  public void ClearBackground(Engine.Imaging.ColorMask colorMask, bool depthMask, bool stencilMask) {
    // ColorMask is passed as its int value; the depth and stencil flags go through unchanged.
    Intermediary.Scene_ClearBackground__SWIG_1(swigCPtr, (int)colorMask, depthMask, stencilMask);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="ClearBackground(Engine.Imaging.ColorMask,System.Boolean)"]/*' />
  public void ClearBackground(Engine.Imaging.ColorMask colorMask, bool depthMask) {
    Intermediary.Scene_ClearBackground__SWIG_2(swigCPtr, (int)colorMask, depthMask);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="ClearBackground(Engine.Imaging.ColorMask)"]/*' />
  public void ClearBackground(Engine.Imaging.ColorMask colorMask) {
    Intermediary.Scene_ClearBackground__SWIG_3(swigCPtr, (int)colorMask);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="ClearBackground(Engine.Graphics.Renderer)"]/*' />
  public void ClearBackground(Renderer renderer) {
    // Renderer overloads pass the renderer as a handle; a null renderer becomes a zero handle
    // through Renderer.GetCPtr.
    Intermediary.Scene_ClearBackground__SWIG_4(swigCPtr, Renderer.GetCPtr(renderer));
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="ClearBackground(Engine.Graphics.Renderer,Engine.Imaging.ColorMask,System.Boolean,System.Boolean)"]/*' />
  public void ClearBackground(Renderer renderer, Engine.Imaging.ColorMask colorMask, bool depthMask, bool stencilMask) {
    Intermediary.Scene_ClearBackground__SWIG_5(swigCPtr, Renderer.GetCPtr(renderer), (int)colorMask, depthMask, stencilMask);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="ClearBackground(Engine.Graphics.Renderer,Engine.Imaging.ColorMask,System.Boolean)"]/*' />
  public void ClearBackground(Renderer renderer, Engine.Imaging.ColorMask colorMask, bool depthMask) {
    Intermediary.Scene_ClearBackground__SWIG_6(swigCPtr, Renderer.GetCPtr(renderer), (int)colorMask, depthMask);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="ClearBackground(Engine.Graphics.Renderer,Engine.Imaging.ColorMask)"]/*' />
  public void ClearBackground(Renderer renderer, Engine.Imaging.ColorMask colorMask) {
    Intermediary.Scene_ClearBackground__SWIG_7(swigCPtr, Renderer.GetCPtr(renderer), (int)colorMask);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render()"]/*' />
  public void Render() {
    // Renders with only the scene handle; which camera or renderer is used is decided natively.
    Intermediary.Scene_Render__SWIG_0(swigCPtr);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.RenderOptions)"]/*' />
  public void Render(RenderOptions options) {
    // RenderOptions is passed by reference as a copy of the caller's value.
    Intermediary.Scene_Render__SWIG_1(swigCPtr, ref options);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Renderer)"]/*' />
  public void Render(Renderer renderer) {
    Intermediary.Scene_Render__SWIG_2(swigCPtr, Renderer.GetCPtr(renderer));
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Renderer,Engine.Graphics.RenderOptions)"]/*' />
  public void Render(Renderer renderer, RenderOptions options) {
    Intermediary.Scene_Render__SWIG_3(swigCPtr, Renderer.GetCPtr(renderer), ref options);
  }

  /// <summary>
  /// Renders with a renderer from a projector (the active camera when null), without clip planes.
  /// </summary>
  public void Render(Renderer renderer, Projector projector, RenderOptions options) {
    // The cast to Plane[] picks the pinning overload over the single-plane one; with a null array
    // it takes the zero-pointer branch, so the native call receives a zero pointer, count 0 and a
    // zero shader handle.
    Render(renderer, projector, (Engine.Math.Plane[])null, null, options);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Projector,Engine.Math.Plane)"]/*' />
  public void Render(Projector projector, Engine.Math.Plane clipPlane) {
    // A single plane needs no pinning: it is passed by reference from this method's parameter
    // copy.
    Intermediary.Scene_Render__SWIG_4(swigCPtr, Projector.GetCPtr(projector), ref clipPlane);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Projector,Engine.Math.Plane,Engine.Graphics.Shader)"]/*' />
  public void Render(Projector projector, Engine.Math.Plane clipPlane, Shader shader) {
    Intermediary.Scene_Render__SWIG_5(swigCPtr, Projector.GetCPtr(projector), ref clipPlane, Shader.GetCPtr(shader));
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Projector,Engine.Math.Plane,Engine.Graphics.Shader,Engine.Graphics.RenderOptions)"]/*' />
  public void Render(Projector projector, Engine.Math.Plane clipPlane, Shader shader, RenderOptions options) {
    Intermediary.Scene_Render__SWIG_6(swigCPtr, Projector.GetCPtr(projector), ref clipPlane, Shader.GetCPtr(shader), ref options);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Renderer,Engine.Graphics.Projector,Engine.Math.Plane)"]/*' />
  public void Render(Renderer renderer, Projector projector, Engine.Math.Plane clipPlane) {
    Intermediary.Scene_Render__SWIG_7(swigCPtr, Renderer.GetCPtr(renderer), Projector.GetCPtr(projector), ref clipPlane);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Renderer,Engine.Graphics.Projector,Engine.Math.Plane,Engine.Graphics.Shader)"]/*' />
  public void Render(Renderer renderer, Projector projector, Engine.Math.Plane clipPlane, Shader shader) {
    Intermediary.Scene_Render__SWIG_8(swigCPtr, Renderer.GetCPtr(renderer), Projector.GetCPtr(projector), ref clipPlane, Shader.GetCPtr(shader));
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Renderer,Engine.Graphics.Projector,Engine.Math.Plane,Engine.Graphics.Shader,Engine.Graphics.RenderOptions)"]/*' />
  public void Render(Renderer renderer, Projector projector, Engine.Math.Plane clipPlane, Shader shader, RenderOptions options) {
    Intermediary.Scene_Render__SWIG_9(swigCPtr, Renderer.GetCPtr(renderer), Projector.GetCPtr(projector), ref clipPlane, Shader.GetCPtr(shader), ref options);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Projector)"]/*' />
  public void Render(Projector projector) {
    // Projector-only render; a null projector reaches the native side as a zero handle.
    Intermediary.Scene_Render__SWIG_10(swigCPtr, Projector.GetCPtr(projector));
  }

  private void Render(Projector projector, IntPtr clipPlanes, int nClipPlanes) {
    // The pointer must point at nClipPlanes pinned planes or be zero with a count of 0; the public
    // Plane[] overloads are the only callers and satisfy this inside their fixed blocks.
    Intermediary.Scene_Render__SWIG_11(swigCPtr, Projector.GetCPtr(projector), clipPlanes, nClipPlanes);
  }

  private void Render(Projector projector, IntPtr clipPlanes, int nClipPlanes, Shader shader) {
    Intermediary.Scene_Render__SWIG_12(swigCPtr, Projector.GetCPtr(projector), clipPlanes, nClipPlanes, Shader.GetCPtr(shader));
  }

  private void Render(Projector projector, IntPtr clipPlanes, int nClipPlanes, Shader shader, RenderOptions options) {
    Intermediary.Scene_Render__SWIG_13(swigCPtr, Projector.GetCPtr(projector), clipPlanes, nClipPlanes, Shader.GetCPtr(shader), ref options);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="Render(Engine.Graphics.Renderer,Engine.Graphics.Projector)"]/*' />
  public void Render(Renderer renderer, Projector projector) {
    Intermediary.Scene_Render__SWIG_14(swigCPtr, Renderer.GetCPtr(renderer), Projector.GetCPtr(projector));
  }

  private void Render(Renderer renderer, Projector projector, IntPtr clipPlanes, int nClipPlanes) {
    // Renderer variant of the pointer-based path, called only from inside the public overloads'
    // fixed blocks.
    Intermediary.Scene_Render__SWIG_15(swigCPtr, Renderer.GetCPtr(renderer), Projector.GetCPtr(projector), clipPlanes, nClipPlanes);
  }

  private void Render(Renderer renderer, Projector projector, IntPtr clipPlanes, int nClipPlanes, Shader shader) {
    Intermediary.Scene_Render__SWIG_16(swigCPtr, Renderer.GetCPtr(renderer), Projector.GetCPtr(projector), clipPlanes, nClipPlanes, Shader.GetCPtr(shader));
  }

  private void Render(Renderer renderer, Projector projector, IntPtr clipPlanes, int nClipPlanes, Shader shader, RenderOptions options) {
    Intermediary.Scene_Render__SWIG_17(swigCPtr, Renderer.GetCPtr(renderer), Projector.GetCPtr(projector), clipPlanes, nClipPlanes, Shader.GetCPtr(shader), ref options);
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="GetRenderLayerCallback()"]/*' />
  private Scene.InternalRenderLayerDelegate GetRenderLayerCallback() {
    // Returns whatever delegate the native scene currently holds as its render layer callback.
    Scene.InternalRenderLayerDelegate ret = Intermediary.Scene_GetRenderLayerCallback(swigCPtr); return ret;
  }

  /// <include file='Doc/Scene.xml' path='doc/method[@name="SetRenderLayerCallback(Engine.Graphics.Scene.InternalRenderLayerDelegate)"]/*' />
  private void SetRenderLayerCallback(Scene.InternalRenderLayerDelegate layerCallback) {
    // Installs the delegate on the native scene; the caller must keep it referenced, as the
    // RenderLayer add accessor does through internalRenderLayerCallback_.
    Intermediary.Scene_SetRenderLayerCallback(swigCPtr, layerCallback);
  }

  /// <include file='Doc/Scene+ShaderCollection.xml' path='doc/class[@name="Scene.ShaderCollection"]/*' />
  [Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public sealed class ShaderCollection : ICollection<Shader>, System.Collections.ICollection {
    /// <summary>
    /// The scene whose native lists this collection reads and changes; it is never null for
    /// collections made through PreProcessShaders or PostProcessShaders.
    /// </summary>
    private Scene owner_;
    /// <summary>
    /// True selects the post-process list and false the pre-process list for every member below.
    /// </summary>
    private bool post_;

    /// <summary>
    /// Only the scene creates collections, one of each kind.
    /// </summary>
    internal ShaderCollection(Scene owner, bool post) {
      owner_ = owner;
      post_ = post;
    }

    IEnumerator<Shader> IEnumerable<Shader>.GetEnumerator() {
      // The count is read once, when enumeration starts, and each shader is fetched by index as
      // the loop advances.
      int n = post_ ? owner_.GetPostProcessShaderCount() : owner_.GetPreProcessShaderCount();
      for(int i=0; i<n; i++)
        yield return post_ ? owner_.GetPostProcessShader(i) : owner_.GetPreProcessShader(i);
    }

    // for serializer-editor interaction
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      // The non-generic enumerator returns the generic one, so both walk the list the same way.
      return ((IEnumerable<Shader>)this).GetEnumerator();
    }

    public bool IsEmpty {
      get {
        // Equivalent to Count == 0, read from the native count.
        return post_ ? owner_.GetPostProcessShaderCount() == 0 : owner_.GetPreProcessShaderCount() == 0;
      }
    }

    /// <include file='Doc/Scene+ShaderCollection.xml' path='doc/property[@name="Count"]/*' />
    public int Count {
      get {
        // No count is stored; each read asks the native scene.
        return post_ ? owner_.GetPostProcessShaderCount() : owner_.GetPreProcessShaderCount();
      }
    }

    /// <summary>
    /// No synchronization is applied to this collection, so false is reported.
    /// </summary>
    bool System.Collections.ICollection.IsSynchronized {
      get { 
        // if we want to be like .NET, return true if and only if synchronized by Synchronized methods;
        // '..this allows code to determine whether it needs to write its own synchronization code'
        return false; 
      }
    }

    object System.Collections.ICollection.SyncRoot {
      get {
        // The collection itself is offered as the lock object for callers that synchronize on
        // SyncRoot.
        return this;
      }
    }
      
    /// <include file='Doc/Scene+ShaderCollection.xml' path='doc/property[@name="IsReadOnly"]/*' />
    public bool IsReadOnly {
      get { 
        // Add, Insert, Remove and Clear all change the native list, so the collection is writable.
        return false; 
      }
    }

    /// <include file='Doc/Scene+ShaderCollection.xml' path='doc/method[@name="FindByName(System.String)"]/*' />
    public Shader FindByName(string name) {
      // Delegates to the native name lookup of the selected list; no match gives null.
      return post_ ? owner_.FindPostProcessShader(name) : owner_.FindPreProcessShader(name);
    }

    /// <include file='Doc/Scene+ShaderCollection.xml' path='doc/method[@name="Add(Engine.Graphics.Shader)"]/*' />
    public void Add(Shader item) {
      // Null or an already owned shader throws InvalidOperationException, because adding disowns
      // the proxy and gives the shader to the scene.
      if(item == null || item.HasOwner)
        throw new InvalidOperationException();
      if(post_) owner_.AddPostProcessShader(item); else owner_.AddPreProcessShader(item); 
    }

    /// <include file='Doc/Scene+ShaderCollection.xml' path='doc/method[@name="AddRange(System.Collections.Generic.IEnumerable{Engine.Graphics.Shader})"]/*' />
    public void AddRange(IEnumerable<Shader> collection) {
      // Items are added one by one; if one is rejected the exception stops the loop and the
      // shaders added before it stay in the list.
      foreach(Shader item in collection)
        Add(item);
    }
    
    /// <include file='Doc/Scene+ShaderCollection.xml' path='doc/method[@name="Insert(System.Int32,Engine.Graphics.Shader)"]/*' />
    public void Insert(int index, Shader item) { 
      // Index may equal the count, which appends. Example: with 3 shaders, Insert(3, s) is allowed
      // and Insert(4, s) throws ArgumentOutOfRangeException.
      if(index < 0 || index > (post_ ? owner_.GetPostProcessShaderCount() : owner_.GetPreProcessShaderCount())) 
        throw new ArgumentOutOfRangeException("index");
      // The same ownership rule as Add, checked after the index.
      if(item == null || item.HasOwner)
        throw new InvalidOperationException();
      if(post_) owner_.InsertPostProcessShader(index, item); else owner_.InsertPreProcessShader(index, item);
    }

    /// <include file='Doc/Scene+ShaderCollection.xml' path='doc/method[@name="Clear()"]/*' />
    public void Clear() { 
      // Clears only the list selected by post_.
      if(post_) owner_.ClearPostProcessShaders(); else owner_.ClearPreProcessShaders(); 
    }

    /// <include file='Doc/Scene+ShaderCollection.xml' path='doc/method[@name="Contains(Engine.Graphics.Shader)"]/*' />
    public bool Contains(Shader item) {
      // A negative index from the native lookup means the shader is absent.
      return (post_ ? owner_.GetIndexOfPostProcessShader(item) : owner_.GetIndexOfPreProcessShader(item)) >= 0;
    }

    /// <include file='Doc/Scene+ShaderCollection.xml' path='doc/method[@name="CopyTo(Engine.Graphics.Shader[],System.Int32)"]/*' />
    public void CopyTo(Shader[] array, int arrayIndex) {
      // The count is read once and reused for both the range check and the copy loop.
      int count = post_ ? owner_.GetPostProcessShaderCount() : owner_.GetPreProcessShaderCount();
      // The whole list must fit from arrayIndex on. Example: 4 shaders, an array of length 5 and
      // arrayIndex 2 give 2 + 4 = 6 > 5, which throws.
      if(array.Rank != 1 
        || arrayIndex < 0 || arrayIndex + count > array.Length)
        throw new ArgumentOutOfRangeException("arrayIndex");
      for(int i=0; i<count; i++)
        array[arrayIndex+i] = post_ ? owner_.GetPostProcessShader(i) : owner_.GetPreProcessShader(i);
    } 

    /// <summary>
    /// Non-generic form with the same rank and range checks as the typed CopyTo.
    /// </summary>
    void System.Collections.ICollection.CopyTo(Array array, int arrayIndex) {
      int count = post_ ? owner_.GetPostProcessShaderCount() : owner_.GetPreProcessShaderCount();
      if(array.Rank != 1 
        || arrayIndex < 0 || arrayIndex + count > array.Length)
        throw new ArgumentOutOfRangeException("arrayIndex");
      for(int i=0; i<count; i++)
        array.SetValue(post_ ? owner_.GetPostProcessShader(i) : owner_.GetPreProcessShader(i), arrayIndex+i);
    }

    /// <include file='Doc/Scene+ShaderCollection.xml' path='doc/method[@name="Remove(Engine.Graphics.Shader)"]/*' />
    public bool Remove(Shader item) {
      // Reports whether the native side removed the shader, following the ownership path of
      // RemovePreProcessShader and RemovePostProcessShader.
      return post_ ? owner_.RemovePostProcessShader(item) : owner_.RemovePreProcessShader(item);
    }

    /// <include file='Doc/Scene+ShaderCollection.xml' path='doc/method[@name="RemoveAt(System.Int32)"]/*' />
    public void RemoveAt(int index) {
      // Unlike Insert, the index must be below the count. Example: with 3 shaders, RemoveAt(2)
      // removes the last one and RemoveAt(3) throws.
      if(index < 0 || index >= (post_ ? owner_.GetPostProcessShaderCount() : owner_.GetPreProcessShaderCount())) 
        throw new ArgumentOutOfRangeException("index");
      if(post_)
        owner_.RemovePostProcessShaderAt(index); 
      else
        owner_.RemovePreProcessShaderAt(index); 
    }

    /// <include file='Doc/Scene+ShaderCollection.xml' path='doc/method[@name="IndexOf(Engine.Graphics.Shader)"]/*' />
    public int IndexOf(Shader item) {
      // Returns the native index, negative when the shader is not in the list.
      return post_ ? owner_.GetIndexOfPostProcessShader(item) : owner_.GetIndexOfPreProcessShader(item);
    }

    /// <include file='Doc/Scene+ShaderCollection.xml' path='doc/property[@name="Item"]/*' />
    public Shader this[int index] {
      get {
        // Same range rule as RemoveAt; the returned proxy is non-owning because the scene keeps
        // the shader.
        if(index < 0 || index >= (post_ ? owner_.GetPostProcessShaderCount() : owner_.GetPreProcessShaderCount())) 
          throw new ArgumentOutOfRangeException("index");
        if(post_)
          return owner_.GetPostProcessShader(index);
        else
          return owner_.GetPreProcessShader(index);
      }
    }

    /// <include file='Doc/Scene+ShaderCollection.xml' path='doc/method[@name="ToArray()"]/*' />
    public Shader[] ToArray() {
      // Builds a snapshot: the array is sized from one count read and filled by index, and later
      // changes to the list do not affect it.
      int count = post_ ? owner_.GetPostProcessShaderCount() : owner_.GetPreProcessShaderCount();
      Shader[] array = new Shader[count];
      for(int i=0; i<count; i++)
        array[i] = post_ ? owner_.GetPostProcessShader(i) : owner_.GetPreProcessShader(i);
      return array;
    }
  }
}

}
