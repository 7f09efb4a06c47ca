/*
 * Wraps a native scene object behind a managed proxy: each instance holds a handle to the native
 * object and forwards every property and method to the Graphics.Intermediary entry points. A proxy
 * either owns its native object, deleting it on Dispose, or merely refers to one whose lifetime is
 * held elsewhere, such as by an owning Aggregate. Native pointers coming back from calls are
 * wrapped through GetProxy, after TypeId picks the most derived proxy class. Ownership moves
 * between managed and native sides through the GetCPtrAnd…CMemory helpers when objects are
 * attached to or detached from an owner. The nested ModifierCollection is a live view over the
 * native modifier list.
 */
namespace Engine { namespace Graphics {
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections.Generic;
using Engine;


public class NullObject : SpatialObject {
  /// <summary>
  /// Cache of non-owning proxies keyed by native address, so repeated lookups of the same borrowed
  /// object return the same managed instance; created on first use.
  /// </summary>
  private static Dictionary<IntPtr, NullObject> proxies = null;

  /// <summary>
  /// Handle to the native object as this class sees it; zeroed once the proxy is disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Created on first read of Modifiers and then reused for the life of this proxy.
  /// </summary>
  private NullObject.ModifierCollection modifiers_ = null;

  // *INDENT-OFF*
[EditorBrowsable(EditorBrowsableState.Never)]
  // *INDENT-ON*
  internal
   NullObject(IntPtr cPtr, bool cMemoryOwn) : base(Graphics.Intermediary.NullObject_SWIGUpcast(cPtr), cMemoryOwn) {
    // The base class gets the pointer converted by the upcast call, while this field keeps the
    // pointer as passed in for the calls made by this class.
    swigCPtr = new HandleRef(this, cPtr);
  }
  // *INDENT-OFF*
[EditorBrowsable(EditorBrowsableState.Never)]
  // *INDENT-ON*
  internal
 static HandleRef GetCPtr(NullObject obj) {
    // A null proxy maps to a zero handle, so native calls receive a null pointer instead of the
    // managed code throwing.
    return ((object)obj != null) ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Native memory is deleted only when this proxy owns it; a borrowed object is left alone and
  /// only the handle is dropped.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if(swigCPtr.Handle != IntPtr.Zero) {
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      // Zeroing the handle makes a second Dispose, or the finalizer after an explicit Dispose,
      // skip the delete.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  /// <summary>
  /// Proxies are equal when they wrap the same native address, so two distinct managed instances
  /// for one native object compare equal; two disposed proxies both hold zero and also compare
  /// equal.
  /// </summary>
  public static bool operator ==(NullObject lhs, NullObject rhs) {
    if(Object.ReferenceEquals(lhs, rhs)) {
      return true;
    }
    if((object)lhs == null || (object)rhs == null) {
      return false;
    }
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(NullObject lhs, NullObject rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    // Any other type, or null, becomes null through the as cast and so compares unequal to this
    // instance.
    return this == other as NullObject;
  }

  public override int GetHashCode() {
    // Hashes the same handle that == compares, keeping equal proxies in the same bucket.
    return swigCPtr.Handle.GetHashCode();
  }

  // *INDENT-OFF*
[EditorBrowsable(EditorBrowsableState.Never)]
  // *INDENT-ON*
  internal
 static NullObject GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    // A zero pointer means no object, so callers get null.
    if(cPtr == IntPtr.Zero) {
      return null;
    }
    if(cMemoryOwn) {
      // Owning proxies are never cached, so each owning call returns a fresh instance that alone
      // is responsible for the delete.
      return new NullObject(cPtr, cMemoryOwn);
    }
    if(proxies == null) {
      proxies = new Dictionary<IntPtr, NullObject>();
    }
    NullObject proxy;
    if(!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new NullObject(cPtr, false);
      // The cache is emptied once it reaches 1024 entries to bound its size; proxies already
      // handed out stay usable, and a later lookup for the same address simply creates a new one,
      // which still compares equal through ==.
      if(proxies.Count >= 1024) {
        proxies.Clear();
      }
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  // *INDENT-OFF*
[EditorBrowsable(EditorBrowsableState.Never)]
  // *INDENT-ON*
  internal
 override void InvalidateProxy(IntPtr cPtr) {
    // Drops the cached proxy for this address, so a later GetProxy for the same address builds a
    // fresh proxy instead of returning the old one.
    if((cPtr != IntPtr.Zero) && (proxies != null)) {
      proxies.Remove(cPtr);
    }
  }

  ~NullObject() {
    // Passes false because the finalizer runs on its own thread with no managed cleanup to do;
    // native memory is still freed if owned.
    Dispose(false);
  }

  internal
 override void Delete() {
    // Called from Dispose only while this proxy owns the native memory.
    Graphics.Intermediary.delete_NullObject(swigCPtr);
  }

  // *INDENT-OFF*
[EditorBrowsable(EditorBrowsableState.Never)]
  // *INDENT-ON*
  internal
 static HandleRef GetCPtrAndDisownCMemory(NullObject obj) {
    // Prepares an object to be handed to a native owner: a null object gives a zero handle.
    if((object)obj == null) {
      return new HandleRef(null, IntPtr.Zero);
    }
    // Already borrowed: there is nothing to give up.
    if(!obj.swigCMemOwn) {
      return obj.swigCPtr;
    }
    // Already attached to an owner: its ownership is left unchanged and only the handle is
    // returned.
    if(obj.HasOwner) {
      return obj.swigCPtr;
    }
    // Free-standing and owned: the proxy gives up ownership so the native receiver takes over the
    // object's lifetime.
    obj.DisownCMemory();
    return obj.swigCPtr;
  }

  // *INDENT-OFF*
[EditorBrowsable(EditorBrowsableState.Never)]
  // *INDENT-ON*
  internal
 static HandleRef GetCPtrAndOwnCMemory(NullObject obj, Aggregate owner) {
    // Reverse of GetCPtrAndDisownCMemory, used before detaching an object from owner.
    if((object)obj == null) {
      return new HandleRef(null, IntPtr.Zero);
    }
    // Already owned by the proxy, so nothing changes.
    if(obj.swigCMemOwn) {
      return obj.swigCPtr;
    }
    // Takes ownership only if the native object currently belongs to this exact owner; for
    // example, an object held by Aggregate A called with A is reclaimed, while the same call with
    // another aggregate returns the handle unchanged.
    if(Graphics.Intermediary.NullObject_GetOwner(obj.swigCPtr) != HandleRef.ToIntPtr(Aggregate.GetCPtr(owner))) {
      return obj.swigCPtr;
    }
    obj.OwnCMemory();
    return obj.swigCPtr;
  }

  // *INDENT-OFF*
[Browsable(false)]
  // *INDENT-ON*
  public Aggregate Owner {
      // Asks the native side each time, so the result reflects the current attachment and is null
      // when unattached.
      get { return this.GetOwner(); }
  }

  private static NullObject instance_;

  /// <summary>
  /// A shared empty object that stands for "no model".
  /// </summary>
  [Browsable(false)]
  public static NullObject Instance {
      get {
        // Built on first read and reused afterwards; this proxy owns its native object.
        if((object)instance_ == null)
          instance_ = new NullObject("NullObject.Instance");
        return instance_;
      }
  }

  public ModifierCollection Modifiers {
    get {
      // The collection stores no items; it only reads and writes through this proxy.
      if(modifiers_ == null) modifiers_ = new ModifierCollection(this);
      return modifiers_;
    }
  }

  public int RenderCategory {
      // The value is passed through as a plain int with no checks on this side.
      set { this.SetRenderCategory(value); }
      get { return this.GetRenderCategory(); }
  }

  // *INDENT-OFF*
[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  // *INDENT-ON*
  public bool Visible {
      set { this.SetVisible(value); }
      get { return this.IsVisible(); }
  }

  // *INDENT-OFF*
[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  // *INDENT-ON*
  public bool Traceable {
      set { this.SetTraceable(value); }
      get { return this.IsTraceable(); }
  }

  // *INDENT-OFF*
[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  // *INDENT-ON*
  public bool Pickable {
      set { this.SetPickable(value); }
      get { return this.IsPickable(); }
  }

  // *INDENT-OFF*
[Browsable(false)]
  // *INDENT-ON*
  public ObjectFlags ObjectFlags {
      set { this.SetObjectFlags(value); }
      get { return this.GetObjectFlags(); }
  }

  // *INDENT-OFF*
[ReadOnly(true)]
  // *INDENT-ON*
  public Engine.Math.AxisAlignedBox Bounds {
      // Marked read-only for property-grid editing, yet code can still assign it through the
      // setter.
      set { this.SetBounds(value); }
      get { return this.GetBounds(); }
  }

  // *INDENT-OFF*
[Browsable(false)]
  // *INDENT-ON*
  public Engine.Math.Box WorldBoundingBox {
      get { return this.GetWorldBoundingBox(); }
  }

  // *INDENT-OFF*
[Browsable(false)]
  // *INDENT-ON*
  public Engine.Math.AxisAlignedBox WorldAxisAlignedBoundingBox {
      get { return this.GetWorldAxisAlignedBoundingBox(); }
  }

  /// <summary>
  /// Both public constructors create a new native object and make this proxy its owner.
  /// </summary>
  public NullObject(string name) : this(Graphics.Intermediary.new_NullObject__SWIG_0(name), true) {
  }

  public NullObject() : this(Graphics.Intermediary.new_NullObject__SWIG_1(), true) {
  }

  public static NullObject Load(string path) {
    // The returned object is new, so the proxy is created with ownership.
    IntPtr cPtr = Graphics.Intermediary.NullObject_Load(path);
    NullObject ret = null;
    if(cPtr != IntPtr.Zero) {
      // The native type id selects the proxy class; for example, id 3 yields a Scene proxy typed
      // as NullObject. An id matching no case leaves the result null even though a native object
      // came back.
      switch(TypeId.GetNullObjectTypeId(cPtr)) {
      case 1:  ret = NullObject.GetProxy(cPtr, true); break;
      case 2:  ret = Aggregate.GetProxy(cPtr, true); break;
      case 3:  ret = Scene.GetProxy(cPtr, true); break;
      case 4:  ret = GeometricObject.GetProxy(cPtr, true); break;
      case 5:  ret = RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    // An exception raised on the native side during the call is rethrown here, after the pointer
    // has been examined.
    if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  public static NullObject Import(string path) {
    // Same wrapping as Load, but through the import entry point that takes only a path.
    IntPtr cPtr = Graphics.Intermediary.NullObject_Import__SWIG_0(path);
    NullObject ret = null;
    if(cPtr != IntPtr.Zero) {
      switch(TypeId.GetNullObjectTypeId(cPtr)) {
      case 1:  ret = NullObject.GetProxy(cPtr, true); break;
      case 2:  ret = Aggregate.GetProxy(cPtr, true); break;
      case 3:  ret = Scene.GetProxy(cPtr, true); break;
      case 4:  ret = GeometricObject.GetProxy(cPtr, true); break;
      case 5:  ret = RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  public static NullObject Import(string path, ImportOptions importOptions) {
    // The options structure is passed by reference to the native call, so any changes it makes are
    // seen in the local copy only.
    IntPtr cPtr = Graphics.Intermediary.NullObject_Import__SWIG_1(path, ref importOptions);
    NullObject ret = null;
    if(cPtr != IntPtr.Zero) {
      switch(TypeId.GetNullObjectTypeId(cPtr)) {
      case 1:  ret = NullObject.GetProxy(cPtr, true); break;
      case 2:  ret = Aggregate.GetProxy(cPtr, true); break;
      case 3:  ret = Scene.GetProxy(cPtr, true); break;
      case 4:  ret = GeometricObject.GetProxy(cPtr, true); break;
      case 5:  ret = RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  public override SpatialObject Clone() {
    // The clone is a new object and is wrapped with ownership, dispatching on its type id like
    // Load.
    IntPtr cPtr = Graphics.Intermediary.NullObject_Clone(swigCPtr);
    NullObject ret = null;
    if(cPtr != IntPtr.Zero) {
      switch(TypeId.GetNullObjectTypeId(cPtr)) {
      case 1:  ret = NullObject.GetProxy(cPtr, true); break;
      case 2:  ret = Aggregate.GetProxy(cPtr, true); break;
      case 3:  ret = Scene.GetProxy(cPtr, true); break;
      case 4:  ret = GeometricObject.GetProxy(cPtr, true); break;
      case 5:  ret = RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  private Aggregate GetOwner() {
    // The owner belongs elsewhere, so the proxy is non-owning and comes from the cache; an id
    // other than 1 or 2 gives null.
    IntPtr cPtr = Graphics.Intermediary.NullObject_GetOwner(swigCPtr);
    Aggregate ret = null;
    if(cPtr != IntPtr.Zero) {
      switch(TypeId.GetAggregateTypeId(cPtr)) {
      case 1:  ret = Aggregate.GetProxy(cPtr, false); break;
      case 2:  ret = Scene.GetProxy(cPtr, false); break;
      }
    }
    return ret;
  }

  private int GetModifierCount() {
    int ret = Graphics.Intermediary.NullObject_GetModifierCount(swigCPtr);
    return ret;
  }

  private int GetIndexOfModifier(Modifier modifier) {
    int ret = Graphics.Intermediary.NullObject_GetIndexOfModifier(swigCPtr, Modifier.GetCPtr(modifier));
    return ret;
  }

  private Modifier GetModifier(int index) {
    // The modifier stays owned by this object, so a non-owning proxy is returned; the index is
    // checked by the callers in ModifierCollection, not here.
    IntPtr cPtr = Graphics.Intermediary.NullObject_GetModifier(swigCPtr, index);
    Modifier ret = null;
    if(cPtr != IntPtr.Zero) {
      switch(TypeId.GetModifierTypeId(cPtr)) {
      case 1:  ret = Modifier.GetProxy(cPtr, false); break;
      case 2:  ret = LensFlare.GetProxy(cPtr, false); break;
      case 3:  ret = Trail.GetProxy(cPtr, false); break;
      case 4:  ret = ParticleSystem.GetProxy(cPtr, false); break;
      case 5:  ret = Terrain.GetProxy(cPtr, false); break;
      }
    }
    return ret;
  }

  private Modifier FindModifier(string name) {
    // Returns null when no modifier matches the name or its type id is not among the listed cases.
    IntPtr cPtr = Graphics.Intermediary.NullObject_FindModifier(swigCPtr, name);
    Modifier ret = null;
    if(cPtr != IntPtr.Zero) {
      switch(TypeId.GetModifierTypeId(cPtr)) {
      case 1:  ret = Modifier.GetProxy(cPtr, false); break;
      case 2:  ret = LensFlare.GetProxy(cPtr, false); break;
      case 3:  ret = Trail.GetProxy(cPtr, false); break;
      case 4:  ret = ParticleSystem.GetProxy(cPtr, false); break;
      case 5:  ret = Terrain.GetProxy(cPtr, false); break;
      }
    }
    return ret;
  }

  private void AddModifier(Modifier DISOWN) {
    // The native object takes over the modifier's lifetime, so the proxy stops owning it before
    // the call.
    Graphics.Intermediary.NullObject_AddModifier(swigCPtr, Modifier.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void InsertModifier(int index, Modifier DISOWN) {
    Graphics.Intermediary.NullObject_InsertModifier(swigCPtr, index, Modifier.GetCPtrAndDisownCMemory(DISOWN));
  }

  private bool RemoveModifier(Modifier OWN) {
    // The proxy reclaims ownership before the native removal, so the detached modifier is freed
    // when its proxy is disposed.
    bool ret = Graphics.Intermediary.NullObject_RemoveModifier(swigCPtr, Modifier.GetCPtrAndOwnCMemory(OWN, this));
    return ret;
  }

  private void RemoveModifierAt(int index) {
    Graphics.Intermediary.NullObject_RemoveModifierAt(swigCPtr, index);
  }

  private void ClearModifiers() {
    Graphics.Intermediary.NullObject_ClearModifiers(swigCPtr);
  }

  private int GetRenderCategory() {
    int ret = Graphics.Intermediary.NullObject_GetRenderCategory(swigCPtr);
    return ret;
  }

  private void SetRenderCategory(int bits) {
    Graphics.Intermediary.NullObject_SetRenderCategory(swigCPtr, bits);
  }

  internal
 int GetLayerMask() {
    int ret = Graphics.Intermediary.NullObject_GetLayerMask(swigCPtr);
    return ret;
  }

  internal
 void SetLayerMask(int mask) {
    Graphics.Intermediary.NullObject_SetLayerMask(swigCPtr, mask);
  }

  internal
 float GetDissolve() {
    float ret = Graphics.Intermediary.NullObject_GetDissolve(swigCPtr);
    return ret;
  }

  internal
 void SetDissolve(float dissolve) {
    Graphics.Intermediary.NullObject_SetDissolve(swigCPtr, dissolve);
  }

  internal
 bool GetDistanceDissolve() {
    bool ret = Graphics.Intermediary.NullObject_GetDistanceDissolve(swigCPtr);
    return ret;
  }

  internal
 void SetDistanceDissolve(bool dissolve) {
    Graphics.Intermediary.NullObject_SetDistanceDissolve(swigCPtr, dissolve);
  }

  internal
 float GetMinDissolveDistance() {
    float ret = Graphics.Intermediary.NullObject_GetMinDissolveDistance(swigCPtr);
    return ret;
  }

  internal
 void SetMinDissolveDistance(float distance) {
    Graphics.Intermediary.NullObject_SetMinDissolveDistance(swigCPtr, distance);
  }

  internal
 float GetMaxDissolveDistance() {
    float ret = Graphics.Intermediary.NullObject_GetMaxDissolveDistance(swigCPtr);
    return ret;
  }

  internal
 void SetMaxDissolveDistance(float distance) {
    Graphics.Intermediary.NullObject_SetMaxDissolveDistance(swigCPtr, distance);
  }

  /// <summary>
  /// Sets both ends of the dissolve range in one native call.
  /// </summary>
  public void SetDissolveDistance(float minDistance, float maxDistance) {
    Graphics.Intermediary.NullObject_SetDissolveDistance(swigCPtr, minDistance, maxDistance);
  }

  public float GetCurrentDistanceDissolve(Projector projector, float distanceFactor) {
    float ret = Graphics.Intermediary.NullObject_GetCurrentDistanceDissolve__SWIG_0(swigCPtr, Projector.GetCPtr(projector), distanceFactor);
    return ret;
  }

  public float GetCurrentDistanceDissolve(Projector projector) {
    float ret = Graphics.Intermediary.NullObject_GetCurrentDistanceDissolve__SWIG_1(swigCPtr, Projector.GetCPtr(projector));
    return ret;
  }

  public float GetCurrentCompleteDissolve(Projector projector, float distanceFactor) {
    float ret = Graphics.Intermediary.NullObject_GetCurrentCompleteDissolve__SWIG_0(swigCPtr, Projector.GetCPtr(projector), distanceFactor);
    return ret;
  }

  public float GetCurrentCompleteDissolve(Projector projector) {
    float ret = Graphics.Intermediary.NullObject_GetCurrentCompleteDissolve__SWIG_1(swigCPtr, Projector.GetCPtr(projector));
    return ret;
  }

  private bool IsVisible() {
    bool ret = Graphics.Intermediary.NullObject_IsVisible(swigCPtr);
    return ret;
  }

  private void SetVisible(bool visible) {
    Graphics.Intermediary.NullObject_SetVisible(swigCPtr, visible);
  }

  public void Show() {
    Graphics.Intermediary.NullObject_Show(swigCPtr);
  }

  public void Hide() {
    Graphics.Intermediary.NullObject_Hide(swigCPtr);
  }

  private bool IsTraceable() {
    bool ret = Graphics.Intermediary.NullObject_IsTraceable(swigCPtr);
    return ret;
  }

  private void SetTraceable(bool traceable) {
    Graphics.Intermediary.NullObject_SetTraceable(swigCPtr, traceable);
  }

  private bool IsPickable() {
    bool ret = Graphics.Intermediary.NullObject_IsPickable(swigCPtr);
    return ret;
  }

  private void SetPickable(bool pickable) {
    Graphics.Intermediary.NullObject_SetPickable(swigCPtr, pickable);
  }

  internal
 bool GetDepthTest() {
    bool ret = Graphics.Intermediary.NullObject_GetDepthTest(swigCPtr);
    return ret;
  }

  internal
 void SetDepthTest(bool depthTest) {
    Graphics.Intermediary.NullObject_SetDepthTest(swigCPtr, depthTest);
  }

  internal
 DepthMask GetDepthMask() {
    // The native int is cast without range checks, so a value with no named member still comes
    // back as a DepthMask.
    DepthMask ret = (DepthMask)Graphics.Intermediary.NullObject_GetDepthMask(swigCPtr);
    return ret;
  }

  internal
 void SetDepthMask(DepthMask depthMask) {
    Graphics.Intermediary.NullObject_SetDepthMask(swigCPtr, (int)depthMask);
  }

  internal
 bool IsAffectedByFog() {
    bool ret = Graphics.Intermediary.NullObject_IsAffectedByFog(swigCPtr);
    return ret;
  }

  internal
 void SetAffectedByFog(bool affected) {
    Graphics.Intermediary.NullObject_SetAffectedByFog(swigCPtr, affected);
  }

  internal
 bool GetLighting() {
    bool ret = Graphics.Intermediary.NullObject_GetLighting(swigCPtr);
    return ret;
  }

  internal
 void SetLighting(bool lighting) {
    Graphics.Intermediary.NullObject_SetLighting(swigCPtr, lighting);
  }

  private ObjectFlags GetObjectFlags() {
    ObjectFlags ret = (ObjectFlags)Graphics.Intermediary.NullObject_GetObjectFlags(swigCPtr);
    return ret;
  }

  private void SetObjectFlags(ObjectFlags flags) {
    // Flags cross the boundary as a plain int.
    Graphics.Intermediary.NullObject_SetObjectFlags(swigCPtr, (int)flags);
  }

  private Engine.Math.AxisAlignedBox GetBounds() {
    Engine.Math.AxisAlignedBox ret = Graphics.Intermediary.NullObject_GetBounds(swigCPtr);
    return ret;
  }

  private void SetBounds(Engine.Math.AxisAlignedBox bounds) {
    // The box is passed by reference to the native setter.
    Graphics.Intermediary.NullObject_SetBounds(swigCPtr, ref bounds);
  }

  private Engine.Math.Box GetWorldBoundingBox() {
    Engine.Math.Box ret = Graphics.Intermediary.NullObject_GetWorldBoundingBox(swigCPtr);
    return ret;
  }

  private Engine.Math.AxisAlignedBox GetWorldAxisAlignedBoundingBox() {
    Engine.Math.AxisAlignedBox ret = Graphics.Intermediary.NullObject_GetWorldAxisAlignedBoundingBox(swigCPtr);
    return ret;
  }

  public GeometricObject CastRay(Engine.Math.Ray ray, bool closestHit, NullObject exclude, ObjectFlags flags, int renderMask, out Intersection intersection) {
    // The hit object remains part of the scene, so it is wrapped without ownership; exclude may be
    // null, which passes a zero pointer.
    IntPtr cPtr = Graphics.Intermediary.NullObject_CastRay__SWIG_0(swigCPtr, ref ray, closestHit, NullObject.GetCPtr(exclude), (int)flags, renderMask, out intersection);
    GeometricObject ret = null;
    if(cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1:  ret = GeometricObject.GetProxy(cPtr, false); break;
      case 2:  ret = RiggedObject.GetProxy(cPtr, false); break;
      }
    }
    return ret;
  }

  public GeometricObject CastRay(Engine.Math.Segment segment, bool closestHit, NullObject exclude, ObjectFlags flags, int renderMask, out Intersection intersection) {
    // Same as the ray overload, but tests along a segment.
    IntPtr cPtr = Graphics.Intermediary.NullObject_CastRay__SWIG_1(swigCPtr, ref segment, closestHit, NullObject.GetCPtr(exclude), (int)flags, renderMask, out intersection);
    GeometricObject ret = null;
    if(cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1:  ret = GeometricObject.GetProxy(cPtr, false); break;
      case 2:  ret = RiggedObject.GetProxy(cPtr, false); break;
      }
    }
    return ret;
  }

  // *INDENT-OFF*
[Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
[ItemTypes(new Type[] {typeof(LensFlare), typeof(Trail), typeof(ParticleSystem), typeof(Terrain)})]
  // *INDENT-ON*
  public sealed class ModifierCollection : ICollection<Modifier>, System.Collections.ICollection {
    // All members forward to this owner's native modifier list, so every read sees the current
    // native state and nothing is cached here.
    private NullObject owner_;

    internal ModifierCollection(NullObject owner) {
      owner_ = owner;
    }

    IEnumerator<Modifier> IEnumerable<Modifier>.GetEnumerator() {
      // The count is read once before iterating, so modifiers added during enumeration are not
      // visited.
      int n = owner_.GetModifierCount();
      for(int i = 0; i < n; ++i) {
        yield return owner_.GetModifier(i);
      }
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return ((IEnumerable<Modifier>)this).GetEnumerator();
    }

    // Filters with is T, so null entries and modifiers of other types are skipped.
    public IEnumerable<T> OfType<T>() where T: Modifier {
      int n = owner_.GetModifierCount();
      for(int i = 0; i < n; ++i) {
        Modifier item = owner_.GetModifier(i);
        if(item is T) {
          yield return (T)item;
        }
      }
    }

    public bool IsEmpty {
      get {
        return owner_.GetModifierCount() == 0;
      }
    }

    public int Count {
      get {
        return owner_.GetModifierCount();
      }
    }

    bool System.Collections.ICollection.IsSynchronized {
      get {
        return false;
      }
    }

    object System.Collections.ICollection.SyncRoot {
      // No lock is taken by this collection, so the instance itself serves as the sync object.
      get {
        return this;
      }
    }

    public bool IsReadOnly {
      get {
        return false;
      }
    }

    public Modifier FindByName(string name) {
      return owner_.FindModifier(name);
    }

    public void Add(Modifier item) {
      // Rejects null and modifiers already attached to an owner, since the native add takes over
      // ownership.
      if((item == null) || item.HasOwner) {
        throw new InvalidOperationException();
      }
      owner_.AddModifier(item);
    }

    public void AddRange(IEnumerable<Modifier> collection) {
      // Items are added one by one, so a failure leaves the earlier items attached.
      foreach(var obj in collection) Add(obj);
    }

    public void Insert(int index, Modifier item) {
      // An index equal to the count appends; with 2 modifiers, index 2 is allowed and 3 throws.
      if((index < 0) || (index > owner_.GetModifierCount())) {
        throw new ArgumentOutOfRangeException("index");
      }
      if((item == null) || item.HasOwner) {
        throw new InvalidOperationException();
      }
      owner_.InsertModifier(index, item);
    }

    public void Clear() {
      owner_.ClearModifiers();
    }

    public bool Contains(Modifier item) {
      // A negative index from the native lookup means not found.
      return owner_.GetIndexOfModifier(item) >= 0;
    }

    public void CopyTo(Modifier[] array, int arrayIndex) {
      int n = owner_.GetModifierCount();
      // The whole list must fit from arrayIndex: with 3 modifiers and an array of length 5,
      // arrayIndex 2 fits exactly and 3 throws.
      if((array.Rank != 1) || (arrayIndex < 0) || (arrayIndex + n > array.Length)) {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }
      for(int i = 0; i < n; ++i) {
        array[arrayIndex + i] = owner_.GetModifier(i);
      }
    }

    void System.Collections.ICollection.CopyTo(Array array, int arrayIndex) {
      int n = owner_.GetModifierCount();
      // Same bounds rule as the typed CopyTo; SetValue does the element type check for untyped
      // arrays.
      if((array.Rank != 1) || (arrayIndex < 0) || (arrayIndex + n > array.Length)) {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }
      for(int i = 0; i < n; ++i) {
        array.SetValue(owner_.GetModifier(i), arrayIndex + i);
      }
    }

    public bool Remove(Modifier item) {
      // Ownership returns to the modifier's proxy only when this object currently owns it.
      return owner_.RemoveModifier(item);
    }

    public void RemoveAt(int index) {
      // Valid indexes run from 0 to count − 1; unlike Remove, no proxy regains ownership here.
      if((index < 0) || (index >= owner_.GetModifierCount())) {
        throw new ArgumentOutOfRangeException("index");
      }
      owner_.RemoveModifierAt(index);
    }

    public int IndexOf(Modifier item) {
      return owner_.GetIndexOfModifier(item);
    }

    public Modifier this[int index] {
      get {
        // Read-only indexer; replacing an item means RemoveAt followed by Insert.
        if((index < 0) || (index >= owner_.GetModifierCount())) {
          throw new ArgumentOutOfRangeException("index");
        }
        return owner_.GetModifier(index);
      }
    }

    public Modifier[] ToArray() {
      // Produces a snapshot array whose length is the count at the time of the call.
      int n = owner_.GetModifierCount();
      Modifier[] array = new Modifier[n];
      for(int i = 0; i < n; ++i) {
        array[i] = owner_.GetModifier(i);
      }
      return array;
    }

  }

}
}
}
