/*
 * Wraps a native terrain in a managed modifier proxy, using the same pointer, ownership and
 * proxy-cache handling as the other wrappers. The factory methods build, generate or load a native
 * terrain and return a proxy that owns it, or null when the native call returns no pointer. Import
 * also rethrows a pending native error as a managed exception. Properties forward to private
 * accessors, and the heightfield and material getters return non-owning cached proxies. CastRay
 * asks the native terrain for a hit along a ray or a segment.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Engine.Graphics {

public class Terrain : Modifier {
  private static System.Collections.Generic.Dictionary<IntPtr, Terrain> proxies;
  /// <summary>
  /// Pointer to the native terrain. The base class holds the upcast pointer.
  /// </summary>
  private HandleRef swigCPtr;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal Terrain(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.Terrain_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(Terrain obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    if (swigCPtr.Handle != IntPtr.Zero) {
      // Both an explicit Dispose and a finalizer delete the native terrain only when this proxy
      // owns it.
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  public static bool operator==(Terrain lhs, Terrain rhs) {
    if (Object.ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    // Equality compares native pointers, so an owning proxy and a cached proxy for the same
    // terrain are equal.
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }
  
  public static bool operator!=(Terrain lhs, Terrain rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == (other as Terrain);
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Terrain GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero)
      return null;
    if (cMemoryOwn)
      return new Terrain(cPtr, true);
    if (proxies == null)
      proxies = new System.Collections.Generic.Dictionary<IntPtr, Terrain>();
    Terrain proxy;
    if (!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new Terrain(cPtr, false);
      // A full cache of 1024 entries is cleared before the new proxy is added. Earlier proxies
      // keep working but are no longer returned by lookups.
      if (proxies.Count >= 1024)
        proxies.Clear();
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    // Removes the pointer from the cache so that a later lookup creates a new proxy.
    if (cPtr != IntPtr.Zero && proxies != null)
      proxies.Remove(cPtr);
  }

  ~Terrain() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_Terrain(swigCPtr);
  }

  /// <summary>
  /// Get-only. The heightfield proxy does not own its native object, so disposing it leaves the
  /// terrain's data intact.
  /// </summary>
  public Heightfield Heightfield {
    get {
      return GetHeightfield();
    }
  }

  public float Accuracy {
    set {
      SetAccuracy(value);
    }
    get {
      return GetAccuracy();
    }
  }

  public int RenderCategory {
    set {
      SetRenderCategory(value);
    }
    get {
      return GetRenderCategory();
    }
  }

  public int LayerMask {
    set {
      SetLayerMask(value);
    }
    get {
      return GetLayerMask();
    }
  }

  public Material Material {
    get {
      return GetMaterial();
    }
  }

  [System.ComponentModel.Browsable(false)]
  public Material MutableMaterial {
    get {
      return GetMutableMaterial();
    }
  }

  [System.ComponentModel.Browsable(false)]
  public int ObjectCount {
    get {
      return GetObjectCount();
    }
  }

  public Terrain(string name) : this(Intermediary.new_Terrain__SWIG_0(name), true) {
  }

  public Terrain() : this(Intermediary.new_Terrain__SWIG_1(), true) {
  }

  /// <summary>
  /// DISOWN goes through Heightfield.GetCPtrAndDisownCMemory before the native constructor receives
  /// it.
  /// </summary>
  public Terrain(string name, Heightfield DISOWN) : this(Intermediary.new_Terrain__SWIG_2(name, Heightfield.GetCPtrAndDisownCMemory(DISOWN)), true) {
  }

  public static Terrain CreateFrom(Engine.Imaging.Image image, Engine.Math.AxisAlignedBox bounds) {
    IntPtr cPtr = Intermediary.Terrain_CreateFrom(Engine.Imaging.Image.GetCPtr(image), ref bounds);
    // The returned proxy owns the new terrain, and disposing it deletes the native object.
    Terrain ret = (cPtr == IntPtr.Zero) ? null : Terrain.GetProxy(cPtr, true);
    return ret;
  }

  public static Terrain CreateRandom(string name, Engine.Math.AxisAlignedBox bounds, int size, float minHillRadius, float maxHillRadius, int nHills, int flattening, bool island, int randomSeed) {
    // Each shorter CreateRandom overload calls its own native entry point instead of forwarding to
    // this longest one.
    IntPtr cPtr = Intermediary.Terrain_CreateRandom__SWIG_0(name, ref bounds, size, minHillRadius, maxHillRadius, nHills, flattening, island, randomSeed);
    Terrain ret = (cPtr == IntPtr.Zero) ? null : Terrain.GetProxy(cPtr, true);
    return ret;
  }

  public static Terrain CreateRandom(string name, Engine.Math.AxisAlignedBox bounds, int size, float minHillRadius, float maxHillRadius, int nHills, int flattening, bool island) {
    IntPtr cPtr = Intermediary.Terrain_CreateRandom__SWIG_1(name, ref bounds, size, minHillRadius, maxHillRadius, nHills, flattening, island);
    Terrain ret = (cPtr == IntPtr.Zero) ? null : Terrain.GetProxy(cPtr, true);
    return ret;
  }

  public static Terrain CreateRandom(string name, Engine.Math.AxisAlignedBox bounds, int size, float minHillRadius, float maxHillRadius, int nHills, int flattening) {
    IntPtr cPtr = Intermediary.Terrain_CreateRandom__SWIG_2(name, ref bounds, size, minHillRadius, maxHillRadius, nHills, flattening);
    Terrain ret = (cPtr == IntPtr.Zero) ? null : Terrain.GetProxy(cPtr, true);
    return ret;
  }

  public static Terrain CreateRandom(string name, Engine.Math.AxisAlignedBox bounds, int size, float minHillRadius, float maxHillRadius, int nHills) {
    IntPtr cPtr = Intermediary.Terrain_CreateRandom__SWIG_3(name, ref bounds, size, minHillRadius, maxHillRadius, nHills);
    Terrain ret = (cPtr == IntPtr.Zero) ? null : Terrain.GetProxy(cPtr, true);
    return ret;
  }

  public static Terrain Import(string path) {
    IntPtr cPtr = Intermediary.Terrain_Import__SWIG_0(path);
    Terrain ret = (cPtr == IntPtr.Zero) ? null : Terrain.GetProxy(cPtr, true);
    // The pending-error check runs after the call returns, so a native failure surfaces here as a
    // thrown exception rather than only a null result.
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Terrain Import(string path, Engine.Math.AxisAlignedBox bounds) {
    IntPtr cPtr = Intermediary.Terrain_Import__SWIG_1(path, ref bounds);
    Terrain ret = (cPtr == IntPtr.Zero) ? null : Terrain.GetProxy(cPtr, true);
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  private Heightfield GetHeightfield() {
    IntPtr cPtr = Intermediary.Terrain_GetHeightfield(swigCPtr);
    // The heightfield belongs to the terrain, so it is wrapped without ownership.
    Heightfield ret = (cPtr == IntPtr.Zero) ? null : Heightfield.GetProxy(cPtr, false);
    return ret;
  }

  private float GetAccuracy() {
    float ret = Intermediary.Terrain_GetAccuracy(swigCPtr);
    return ret;
  }

  private void SetAccuracy(float accuracy) {
    Intermediary.Terrain_SetAccuracy(swigCPtr, accuracy);
  }

  private int GetRenderCategory() {
    int ret = Intermediary.Terrain_GetRenderCategory(swigCPtr);
    return ret;
  }

  private void SetRenderCategory(int bits) {
    Intermediary.Terrain_SetRenderCategory(swigCPtr, bits);
  }

  private int GetLayerMask() {
    int ret = Intermediary.Terrain_GetLayerMask(swigCPtr);
    return ret;
  }

  private void SetLayerMask(int mask) {
    Intermediary.Terrain_SetLayerMask(swigCPtr, mask);
  }

  private Material GetMaterial() {
    IntPtr cPtr = Intermediary.Terrain_GetMaterial(swigCPtr);
    Material ret = (cPtr == IntPtr.Zero) ? null : Material.GetProxy(cPtr, false);
    return ret;
  }

  private Material GetMutableMaterial() {
    IntPtr cPtr = Intermediary.Terrain_GetMutableMaterial(swigCPtr);
    // The mutable material proxy is non-owning, like the one from GetMaterial.
    Material ret = (cPtr == IntPtr.Zero) ? null : Material.GetProxy(cPtr, false);
    return ret;
  }

  private int GetObjectCount() {
    int ret = Intermediary.Terrain_GetObjectCount(swigCPtr);
    return ret;
  }

  public bool CastRay(Engine.Math.Ray ray, out Intersection intersection) {
    // The bool result and the intersection both come from a single native call on this terrain.
    bool ret = Intermediary.Terrain_CastRay__SWIG_0(swigCPtr, ref ray, out intersection);
    return ret;
  }

  public bool CastRay(Engine.Math.Segment segment, out Intersection intersection) {
    bool ret = Intermediary.Terrain_CastRay__SWIG_1(swigCPtr, ref segment, out intersection);
    return ret;
  }

}

}
