/*
 * Wraps a native geometric object behind a pointer held in a HandleRef and forwards nearly every
 * member to Intermediary calls on that pointer. Static factories (Load, Import, Create*, Clone)
 * get a new native pointer, read its type id and wrap it as an owning GeometricObject or
 * RiggedObject; lookups instead return non-owning wrappers, which GetProxy caches by pointer. The
 * nested MaterialCollection and GeometryCollection keep no items of their own; each call reaches
 * back through private accessors to the owner's native lists. Adding an item hands its native
 * memory to the owner, and removing it hands the memory back to a managed wrapper.
 */
namespace Engine.Graphics {
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Engine.Math;
using Engine.Imaging;

public class GeometricObject : NullObject {
  /// <summary>
  /// Native pointer of this object as this class sees it; the HandleRef keeps the wrapper reachable
  /// for the length of each interop call that receives it, and it is reset to zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal GeometricObject(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.GeometricObject_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(GeometricObject obj) {
    // A null wrapper becomes a zero handle, so native calls receive a null pointer instead of the
    // managed side throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The native object is deleted only when this wrapper owns it, and the ownership flag is cleared
  /// right after. Zeroing the handle makes a second Dispose, or a finalizer run after an explicit
  /// Dispose, skip this block entirely; the base call is made every time.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if(swigCPtr.Handle != IntPtr.Zero) {
      if(swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  /// <summary>
  /// Equality is by native pointer, not by wrapper identity: two wrappers built separately for the
  /// same pointer (owning wrappers are never cached, for example) compare equal. Two nulls are
  /// equal, and one null never equals a wrapper.
  /// </summary>
  public static bool operator ==(GeometricObject lhs, GeometricObject rhs) {
    if(ReferenceEquals(lhs, rhs)) return true;
    if((object)lhs == null || (object)rhs == null) return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(GeometricObject lhs, GeometricObject rhs) {
    return !(lhs == rhs);
  }

  /// <summary>
  /// The "as" cast turns any non-GeometricObject argument into null, which never equals this
  /// instance, so Equals returns false for it.
  /// </summary>
  public override bool Equals(object other) {
    return this == other as GeometricObject;
  }

  /// <summary>
  /// Hashes the same pointer that == compares, so wrappers that are equal also hash alike.
  /// </summary>
  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  /// <summary>
  /// Cache of non-owning wrappers keyed by native pointer; it is created on first use and holds at
  /// most 1024 entries.
  /// </summary>
  static Dictionary<IntPtr, GeometricObject> proxies;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static GeometricObject GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if(cPtr == IntPtr.Zero) return null;
    if(cMemoryOwn) return new GeometricObject(cPtr, true);
    if(proxies == null) {
      proxies = new Dictionary<IntPtr, GeometricObject>();
    }

    GeometricObject proxy;
    if(!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new GeometricObject(cPtr, false);
      if(proxies.Count >= 1024) proxies.Clear();
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    if(cPtr != IntPtr.Zero && proxies != null) proxies.Remove(cPtr);
  }

  /// <summary>
  /// The finalizer goes through the same Dispose path, so an owning wrapper that was never disposed
  /// still frees its native object.
  /// </summary>
  ~GeometricObject() {
    Dispose(false);
  }

  /// <summary>
  /// Frees the native object through Intermediary; Dispose calls it only while this wrapper owns
  /// the memory.
  /// </summary>
  internal override void Delete() {
    Intermediary.delete_GeometricObject(swigCPtr);
  }


  /// <summary>
  /// Live view of the owner's materials: every member asks the owner again, so counts and items
  /// always reflect the current native state. The "new" modifier hides an inherited member of the
  /// same name, and the Editor attribute attaches a design-time collection editor.
  /// </summary>
  [Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  new public sealed class MaterialCollection : ICollection<Material>, ICollection {
    #region GeometricObject.MaterialCollection.Enumerator

    /// <summary>
    /// The count is read once when enumeration starts, so adding or removing materials during a
    /// foreach does not change how many indexes are visited.
    /// </summary>
    System.Collections.Generic.IEnumerator<Material> System.Collections.Generic.IEnumerable<Material>.GetEnumerator() {
      for(int i = 0, count = owner_.GetMaterialCount(); i < count; ++i)
        yield return owner_.GetMaterial(i);
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return ((System.Collections.Generic.IEnumerable<Material>)this).GetEnumerator();
    }

    #endregion

    /// <summary>
    /// The object whose native material list this view reads and changes; it is set once, by the
    /// owner's Materials property.
    /// </summary>
    private GeometricObject owner_;

    internal MaterialCollection(GeometricObject owner) {
      owner_ = owner;
    }

    public bool IsEmpty {
      get { return owner_.GetMaterialCount() == 0; }
    }

    public int Count {
      get { return owner_.GetMaterialCount(); }
    }

    bool ICollection.IsSynchronized {
      get { return false; }
    }

    object ICollection.SyncRoot {
      // Returns the view itself as the lock object, but no member here takes that lock.
      get { return this; }
    }

    /// <summary>
    /// Reports writable because Add, Remove and Clear change the owner, even though the indexer has
    /// no setter.
    /// </summary>
    public bool IsReadOnly {
      get { return false; }
    }

    public Material FindByName(string name) {
      return owner_.FindMaterial(name);
    }

    /// <summary>
    /// Null or already-owned materials raise InvalidOperationException before any native call;
    /// otherwise AddMaterial passes the material to the native owner.
    /// </summary>
    public void Add(Material item) {
      if(item == null || item.HasOwner) throw new System.InvalidOperationException();
      owner_.AddMaterial(item);
    }

    /// <summary>
    /// Items are added one by one through Add, so if a later item is rejected, the earlier ones
    /// stay added; a null sequence throws as soon as foreach starts.
    /// </summary>
    public void AddRange(IEnumerable<Material> collection) {
      foreach(Material i in collection) {
        Add(i);
      }
    }

    public void Clear() {
      owner_.ClearMaterials();
    }

    /// <summary>
    /// Relies on the native index lookup returning a negative value for a material that is not
    /// present.
    /// </summary>
    public bool Contains(Material item) {
      return owner_.GetIndexOfMaterial(item) >= 0;
    }

    /// <summary>
    /// Checks that the whole count fits from arrayIndex on: with 3 materials and an array of length
    /// 5, arrayIndex 2 passes (2 + 3 = 5) and arrayIndex 3 throws (6 &gt; 5). Every failure,
    /// including a bad rank, is reported as ArgumentOutOfRangeException on arrayIndex.
    /// </summary>
    public void CopyTo(Material[] array, int arrayIndex) {
      int count = owner_.GetMaterialCount();
      if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }

      for (int i = 0; i < count; ++i) {
        array[arrayIndex + i] = owner_.GetMaterial(i);
      }
    }

    /// <summary>
    /// Same bounds rule as the typed CopyTo; Array.SetValue throws if the array's element type
    /// cannot hold a Material.
    /// </summary>
    void ICollection.CopyTo(Array array, int arrayIndex) {
      int count = owner_.GetMaterialCount();
      if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }

      for (int i = 0; i < count; ++i) {
        array.SetValue(owner_.GetMaterial(i), arrayIndex + i);
      }
    }

    /// <summary>
    /// The material's memory goes back to a managed wrapper through GetCPtrAndOwnCMemory, which is
    /// also given this owner; the boolean comes straight from the native removal.
    /// </summary>
    public bool Remove(Material item) {
      return owner_.RemoveMaterial(item);
    }

    /// <summary>
    /// The range is checked here, because RemoveMaterialAt passes the index to native code
    /// unchecked.
    /// </summary>
    public void RemoveAt(int index) {
      if(index < 0 || index >= owner_.GetMaterialCount()) throw new ArgumentOutOfRangeException("index");
      owner_.RemoveMaterialAt(index);
    }

    public int IndexOf(Material item) {
      return owner_.GetIndexOfMaterial(item);
    }

    /// <summary>
    /// Read-only indexer; an out-of-range index throws before any native call.
    /// </summary>
    public Material this[int index] {
      get {
        if(index < 0 || index >= owner_.GetMaterialCount()) throw new ArgumentOutOfRangeException("index");
        return owner_.GetMaterial(index);
      }
    }

    /// <summary>
    /// Takes a snapshot of wrappers at call time; later changes to the owner do not show up in the
    /// returned array.
    /// </summary>
    public Material[] ToArray() {
      int count = owner_.GetMaterialCount();
      Material[] result = new Material[count];
      for (int i = 0; i < count; ++i) {
        result[i] = owner_.GetMaterial(i);
      }
      return result;
    }
  }

  /// <summary>
  /// Created on first access to Materials and reused afterwards, so each object has at most one
  /// material view.
  /// </summary>
  GeometricObject.MaterialCollection materials_;

  public GeometricObject.MaterialCollection Materials {
    get {
      if (materials_ == null) {
        materials_ = new GeometricObject.MaterialCollection(this);
      }
      return materials_;
    }
  }

  /// <summary>
  /// Live view of the owner's geometries, built like MaterialCollection; in addition it can look
  /// items up by GeometryType, and every item is wrapped according to its native type id.
  /// </summary>
  [Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  new public sealed class GeometryCollection : ICollection<Geometry>, ICollection {
    #region GeometricObject.GeometryCollection.Enumerator

    System.Collections.Generic.IEnumerator<Geometry> System.Collections.Generic.IEnumerable<Geometry>.GetEnumerator() {
      // As with materials, the count is fixed when enumeration starts.
      for(int i = 0, count = owner_.GetGeometryCount(); i < count; ++i)
        yield return owner_.GetGeometry(i);
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return ((System.Collections.Generic.IEnumerable<Geometry>)this).GetEnumerator();
    }

    #endregion

    private GeometricObject owner_;

    internal GeometryCollection(GeometricObject owner) {
      owner_ = owner;
    }

    public bool IsEmpty {
      get { return owner_.GetGeometryCount() == 0; }
    }

    public int Count {
      get { return owner_.GetGeometryCount(); }
    }

    bool ICollection.IsSynchronized {
      get { return false; }
    }

    object ICollection.SyncRoot {
      get { return this; }
    }

    public bool IsReadOnly {
      get { return false; }
    }

    public Geometry FindByName(string name) {
      return owner_.FindGeometry(name);
    }

    /// <summary>
    /// Passes the type to the owner's FindGeometry overload, which sends it to native code as an
    /// int.
    /// </summary>
    public Geometry FindByGeometryType(GeometryType type) {
      return owner_.FindGeometry(type);
    }

    /// <summary>
    /// Rejects null or already-owned geometries with InvalidOperationException; otherwise hands the
    /// geometry to the native owner.
    /// </summary>
    public void Add(Geometry item) {
      if(item == null || item.HasOwner) throw new System.InvalidOperationException();
      owner_.AddGeometry(item);
    }

    public void AddRange(IEnumerable<Geometry> collection) {
      foreach(Geometry i in collection) {
        Add(i);
      }
    }

    public void Clear() {
      owner_.ClearGeometries();
    }

    public bool Contains(Geometry item) {
      return owner_.GetIndexOfGeometry(item) >= 0;
    }

    /// <summary>
    /// Bounds rule matches MaterialCollection.CopyTo: arrayIndex plus the current geometry count
    /// must not exceed the array length.
    /// </summary>
    public void CopyTo(Geometry[] array, int arrayIndex) {
      int count = owner_.GetGeometryCount();
      if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }

      for (int i = 0; i < count; ++i) {
        array[arrayIndex + i] = owner_.GetGeometry(i);
      }
    }

    void ICollection.CopyTo(Array array, int arrayIndex) {
      int count = owner_.GetGeometryCount();
      if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }

      for (int i = 0; i < count; ++i) {
        array.SetValue(owner_.GetGeometry(i), arrayIndex + i);
      }
    }

    public bool Remove(Geometry item) {
      return owner_.RemoveGeometry(item);
    }

    /// <summary>
    /// Checked here because RemoveGeometryAt does no range check of its own.
    /// </summary>
    public void RemoveAt(int index) {
      if(index < 0 || index >= owner_.GetGeometryCount()) throw new ArgumentOutOfRangeException("index");
      owner_.RemoveGeometryAt(index);
    }

    public int IndexOf(Geometry item) {
      return owner_.GetIndexOfGeometry(item);
    }

    public Geometry this[int index] {
      get {
        if(index < 0 || index >= owner_.GetGeometryCount()) throw new ArgumentOutOfRangeException("index");
        return owner_.GetGeometry(index);
      }
    }

    public Geometry[] ToArray() {
      int count = owner_.GetGeometryCount();
      Geometry[] result = new Geometry[count];
      for (int i = 0; i < count; ++i) {
        result[i] = owner_.GetGeometry(i);
      }
      return result;
    }
  }

  /// <summary>
  /// Lazily created once and reused by the Geometries property.
  /// </summary>
  GeometricObject.GeometryCollection geometries_;

  public GeometricObject.GeometryCollection Geometries {
    get {
      if (geometries_ == null) {
        geometries_ = new GeometricObject.GeometryCollection(this);
      }
      return geometries_;
    }
  }

  /// <summary>
  /// Queried from native code on each read; Browsable(false) keeps it out of the property grid.
  /// </summary>
  [Browsable(false)]
  public int MaxVertexCount {
    get { return GetMaxVertexCount(); }
  }

  /// <summary>
  /// Uses the parameterless native overload; the overload taking a vertex count is public on its
  /// own.
  /// </summary>
  [Browsable(false)]
  public int MaxPrimitiveCount {
    get { return GetMaxPrimitiveCount(); }
  }

  /// <summary>
  /// Forwards to GetLayerMask and SetLayerMask on each access; no value is kept on the managed
  /// side.
  /// </summary>
  public int LayerMask {
    get { return GetLayerMask(); }
    set { SetLayerMask(value); }
  }

  /// <summary>
  /// The Percentage attribute and PercentageConverter make the editor show this float as a
  /// percentage; the getter and setter pass the raw float through.
  /// </summary>
  [Percentage]
  [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [TypeConverter(typeof(PercentageConverter))]
  public float Dissolve {
    get { return GetDissolve(); }
    set { SetDissolve(value); }
  }

  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool DistanceDissolve {
    get { return GetDistanceDissolve(); }
    set { SetDistanceDissolve(value); }
  }

  /// <summary>
  /// Like MaxDissolveDistance below, a plain forward to its accessor pair; no check is made here
  /// between the minimum and maximum values.
  /// </summary>
  public float MinDissolveDistance {
    get { return GetMinDissolveDistance(); }
    set { SetMinDissolveDistance(value); }
  }

  public float MaxDissolveDistance {
    get { return GetMaxDissolveDistance(); }
    set { SetMaxDissolveDistance(value); }
  }

  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool DepthTest {
    get { return GetDepthTest(); }
    set { SetDepthTest(value); }
  }

  public DepthMask DepthMask {
    get { return GetDepthMask(); }
    set { SetDepthMask(value); }
  }

  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool AffectedByFog {
    get { return IsAffectedByFog(); }
    set { SetAffectedByFog(value); }
  }

  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool Lighting {
    get { return GetLighting(); }
    set { SetLighting(value); }
  }


  /// <summary>
  /// Both constructors create a new native object and take ownership of it, so disposing or
  /// finalizing the wrapper deletes it.
  /// </summary>
  public GeometricObject(string name) : this(Intermediary.new_GeometricObject__SWIG_0(name), true) {
  }

  public GeometricObject() : this(Intermediary.new_GeometricObject__SWIG_1(), true) {
  }

  /// <summary>
  /// Wraps the loaded pointer by its type id: 1 gives a GeometricObject, 2 a RiggedObject, both
  /// owning. A zero pointer, or any other id, leaves the result null. Any exception the native call
  /// recorded is thrown after wrapping, so the caller gets the exception instead of the object.
  /// </summary>
  public static GeometricObject Load(string path) {
    IntPtr cPtr = Intermediary.GeometricObject_Load(path);
    GeometricObject ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1: ret = (GeometricObject)GeometricObject.GetProxy(cPtr, true); break;
      case 2: ret = (GeometricObject)RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same wrapping and exception check as Load, without import options.
  /// </summary>
  public static GeometricObject Import(string path) {
    IntPtr cPtr = Intermediary.GeometricObject_Import__SWIG_0(path);
    GeometricObject ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1: ret = (GeometricObject)GeometricObject.GetProxy(cPtr, true); break;
      case 2: ret = (GeometricObject)RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The options struct is passed by reference to native code; wrapping and the exception check
  /// match Load.
  /// </summary>
  public static GeometricObject Import(string path, ImportOptions importOptions) {
    IntPtr cPtr = Intermediary.GeometricObject_Import__SWIG_1(path, ref importOptions);
    GeometricObject ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1: ret = (GeometricObject)GeometricObject.GetProxy(cPtr, true); break;
      case 2: ret = (GeometricObject)RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The access mode goes to native code as an int, and the aggregate as its handle. Unlike Load
  /// and Import, no pending-exception check follows the call.
  /// </summary>
  public static GeometricObject CreateByConsolidation(string name, string geometryName, AccessMode accessMode, Aggregate aggregate) {
    IntPtr cPtr = Intermediary.GeometricObject_CreateByConsolidation(name, geometryName, (int)accessMode, Aggregate.GetCPtr(aggregate));
    GeometricObject ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1: ret = (GeometricObject)GeometricObject.GetProxy(cPtr, true); break;
      case 2: ret = (GeometricObject)RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  /// <summary>
  /// Square grid: a single size and step count, with the axis passed as an int and the color by
  /// reference.
  /// </summary>
  public static GeometricObject CreateGrid(string name, Axis axis, float size, int nSteps, bool bothSides, Color3 color) {
    IntPtr cPtr = Intermediary.GeometricObject_CreateGrid__SWIG_0(name, (int)axis, size, nSteps, bothSides, ref color);
    GeometricObject ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1: ret = (GeometricObject)GeometricObject.GetProxy(cPtr, true); break;
      case 2: ret = (GeometricObject)RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  /// <summary>
  /// Rectangular grid: separate extents and step counts for U and V.
  /// </summary>
  public static GeometricObject CreateGrid(string name, Axis axis, Vector2 extents, int nStepsU, int nStepsV, bool bothSides, Color3 color) {
    IntPtr cPtr = Intermediary.GeometricObject_CreateGrid__SWIG_1(name, (int)axis, ref extents, nStepsU, nStepsV, bothSides, ref color);
    GeometricObject ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1: ret = (GeometricObject)GeometricObject.GetProxy(cPtr, true); break;
      case 2: ret = (GeometricObject)RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  /// <summary>
  /// This and the shape factories below all share one pattern: native creation, then owning
  /// wrapping by type id 1 or 2, with null for a zero pointer or an unknown id.
  /// </summary>
  public static GeometricObject CreateBox(string name, Vector3 extents, Color3 color) {
    IntPtr cPtr = Intermediary.GeometricObject_CreateBox(name, ref extents, ref color);
    GeometricObject ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1: ret = (GeometricObject)GeometricObject.GetProxy(cPtr, true); break;
      case 2: ret = (GeometricObject)RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  public static GeometricObject CreateSphere(string name, float radius, int subdivisionLevel, Color3 color) {
    IntPtr cPtr = Intermediary.GeometricObject_CreateSphere__SWIG_0(name, radius, subdivisionLevel, ref color);
    GeometricObject ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1: ret = (GeometricObject)GeometricObject.GetProxy(cPtr, true); break;
      case 2: ret = (GeometricObject)RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  public static GeometricObject CreateSphere(string name, float radius, int nSlices, int nStacks, Color3 color) {
    IntPtr cPtr = Intermediary.GeometricObject_CreateSphere__SWIG_1(name, radius, nSlices, nStacks, ref color);
    GeometricObject ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1: ret = (GeometricObject)GeometricObject.GetProxy(cPtr, true); break;
      case 2: ret = (GeometricObject)RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  public static GeometricObject CreateCylinder(string name, float radius, float height, int nSlices, int nStacks, Color3 color) {
    IntPtr cPtr = Intermediary.GeometricObject_CreateCylinder(name, radius, height, nSlices, nStacks, ref color);
    GeometricObject ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1: ret = (GeometricObject)GeometricObject.GetProxy(cPtr, true); break;
      case 2: ret = (GeometricObject)RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  public static GeometricObject CreateCapsule(string name, float radius, float height, int nSlices, int nHalfSphereStacks, int nCylinderStacks, Color3 color) {
    IntPtr cPtr = Intermediary.GeometricObject_CreateCapsule(name, radius, height, nSlices, nHalfSphereStacks, nCylinderStacks, ref color);
    GeometricObject ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1: ret = (GeometricObject)GeometricObject.GetProxy(cPtr, true); break;
      case 2: ret = (GeometricObject)RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  public static GeometricObject CreateCone(string name, float radius, float height, int nSlices, int nStacks, Color3 color) {
    IntPtr cPtr = Intermediary.GeometricObject_CreateCone(name, radius, height, nSlices, nStacks, ref color);
    GeometricObject ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1: ret = (GeometricObject)GeometricObject.GetProxy(cPtr, true); break;
      case 2: ret = (GeometricObject)RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  public static GeometricObject CreateTorus(string name, float innerRadius, float outerRadius, int nSides, int nRings, Color3 color) {
    IntPtr cPtr = Intermediary.GeometricObject_CreateTorus(name, innerRadius, outerRadius, nSides, nRings, ref color);
    GeometricObject ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1: ret = (GeometricObject)GeometricObject.GetProxy(cPtr, true); break;
      case 2: ret = (GeometricObject)RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  public static GeometricObject CreateTeapot(string name, float size, int nStepsU, int nStepsV, Color3 color) {
    IntPtr cPtr = Intermediary.GeometricObject_CreateTeapot(name, size, nStepsU, nStepsV, ref color);
    GeometricObject ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1: ret = (GeometricObject)GeometricObject.GetProxy(cPtr, true); break;
      case 2: ret = (GeometricObject)RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  /// <summary>
  /// The clone is an owning wrapper that is independent of this one and may be a RiggedObject; it
  /// is returned typed as SpatialObject.
  /// </summary>
  public override SpatialObject Clone() {
    IntPtr cPtr = Intermediary.GeometricObject_Clone(swigCPtr);
    GeometricObject ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometricObjectTypeId(cPtr)) {
      case 1: ret = (GeometricObject)GeometricObject.GetProxy(cPtr, true); break;
      case 2: ret = (GeometricObject)RiggedObject.GetProxy(cPtr, true); break;
      }
    }
    return ret;
  }

  /// <summary>
  /// The private accessors from here to ClearGeometries are the native calls behind
  /// MaterialCollection and GeometryCollection.
  /// </summary>
  private int GetMaterialCount() {
    int ret = Intermediary.GeometricObject_GetMaterialCount(swigCPtr);
    return ret;
  }

  private int GetIndexOfMaterial(Material material) {
    int ret = Intermediary.GeometricObject_GetIndexOfMaterial(swigCPtr, Material.GetCPtr(material));
    return ret;
  }

  /// <summary>
  /// Returns a non-owning, cached wrapper, because the material stays owned by this object; a zero
  /// pointer yields null.
  /// </summary>
  private Material GetMaterial(int index) {
    IntPtr cPtr = Intermediary.GeometricObject_GetMaterial(swigCPtr, index);
    Material ret = (cPtr == IntPtr.Zero) ? null : Material.GetProxy(cPtr, false);
    return ret;
  }

  private Material FindMaterial(string name) {
    IntPtr cPtr = Intermediary.GeometricObject_FindMaterial(swigCPtr, name);
    Material ret = (cPtr == IntPtr.Zero) ? null : Material.GetProxy(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Unlike the lookups, the handle is taken through GetCPtrAndDisownCMemory; Add calls this only
  /// after rejecting null and already-owned materials.
  /// </summary>
  private void AddMaterial(Material DISOWN) {
    Intermediary.GeometricObject_AddMaterial(swigCPtr, Material.GetCPtrAndDisownCMemory(DISOWN));
  }

  /// <summary>
  /// GetCPtrAndOwnCMemory receives this object as well as the material before the native removal
  /// runs.
  /// </summary>
  private bool RemoveMaterial(Material OWN) {
    bool ret = Intermediary.GeometricObject_RemoveMaterial(swigCPtr, Material.GetCPtrAndOwnCMemory(OWN, this));
    return ret;
  }

  private void RemoveMaterialAt(int index) {
    Intermediary.GeometricObject_RemoveMaterialAt(swigCPtr, index);
  }

  private void ClearMaterials() {
    Intermediary.GeometricObject_ClearMaterials(swigCPtr);
  }

  private int GetGeometryCount() {
    int ret = Intermediary.GeometricObject_GetGeometryCount(swigCPtr);
    return ret;
  }

  private int GetIndexOfGeometry(Geometry geometry) {
    int ret = Intermediary.GeometricObject_GetIndexOfGeometry(swigCPtr, Geometry.GetCPtr(geometry));
    return ret;
  }

  /// <summary>
  /// Type id 1 wraps as Geometry and 2 as LayeredGeometry, both non-owning; a zero pointer or any
  /// other id gives null.
  /// </summary>
  private Geometry GetGeometry(int index) {
    IntPtr cPtr = Intermediary.GeometricObject_GetGeometry(swigCPtr, index);
    Geometry ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometryTypeId(cPtr)) {
      case 1: ret = (Geometry)Geometry.GetProxy(cPtr, false); break;
      case 2: ret = (Geometry)LayeredGeometry.GetProxy(cPtr, false); break;
      }
    }
    return ret;
  }

  private Geometry FindGeometry(string name) {
    IntPtr cPtr = Intermediary.GeometricObject_FindGeometry__SWIG_0(swigCPtr, name);
    Geometry ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometryTypeId(cPtr)) {
      case 1: ret = (Geometry)Geometry.GetProxy(cPtr, false); break;
      case 2: ret = (Geometry)LayeredGeometry.GetProxy(cPtr, false); break;
      }
    }
    return ret;
  }

  private Geometry FindGeometry(GeometryType type) {
    IntPtr cPtr = Intermediary.GeometricObject_FindGeometry__SWIG_1(swigCPtr, (int)type);
    Geometry ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometryTypeId(cPtr)) {
      case 1: ret = (Geometry)Geometry.GetProxy(cPtr, false); break;
      case 2: ret = (Geometry)LayeredGeometry.GetProxy(cPtr, false); break;
      }
    }
    return ret;
  }

  /// <summary>
  /// Mirrors AddMaterial: the handle goes through GetCPtrAndDisownCMemory, and
  /// GeometryCollection.Add checks the item first.
  /// </summary>
  private void AddGeometry(Geometry DISOWN) {
    Intermediary.GeometricObject_AddGeometry(swigCPtr, Geometry.GetCPtrAndDisownCMemory(DISOWN));
  }

  private bool RemoveGeometry(Geometry OWN) {
    bool ret = Intermediary.GeometricObject_RemoveGeometry(swigCPtr, Geometry.GetCPtrAndOwnCMemory(OWN, this));
    return ret;
  }

  private void RemoveGeometryAt(int index) {
    Intermediary.GeometricObject_RemoveGeometryAt(swigCPtr, index);
  }

  private void ClearGeometries() {
    Intermediary.GeometricObject_ClearGeometries(swigCPtr);
  }

  private int GetMaxVertexCount() {
    int ret = Intermediary.GeometricObject_GetMaxVertexCount(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Public overload that takes a vertex count; the MaxPrimitiveCount property uses the overload
  /// without one.
  /// </summary>
  public int GetMaxPrimitiveCount(int nVertices) {
    int ret = Intermediary.GeometricObject_GetMaxPrimitiveCount__SWIG_0(swigCPtr, nVertices);
    return ret;
  }

  public int GetMaxPrimitiveCount() {
    int ret = Intermediary.GeometricObject_GetMaxPrimitiveCount__SWIG_1(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Asks native code which geometry of the given type applies for this projector and distance
  /// factor, then wraps it non-owning by type id.
  /// </summary>
  public Geometry GetCurrentGeometry(GeometryType type, Projector projector, float distanceFactor) {
    IntPtr cPtr = Intermediary.GeometricObject_GetCurrentGeometry__SWIG_0(swigCPtr, (int)type, Projector.GetCPtr(projector), distanceFactor);
    Geometry ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometryTypeId(cPtr)) {
      case 1: ret = (Geometry)Geometry.GetProxy(cPtr, false); break;
      case 2: ret = (Geometry)LayeredGeometry.GetProxy(cPtr, false); break;
      }
    }
    return ret;
  }

  /// <summary>
  /// Same as the overload above, but without a distance factor.
  /// </summary>
  public Geometry GetCurrentGeometry(GeometryType type, Projector projector) {
    IntPtr cPtr = Intermediary.GeometricObject_GetCurrentGeometry__SWIG_1(swigCPtr, (int)type, Projector.GetCPtr(projector));
    Geometry ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometryTypeId(cPtr)) {
      case 1: ret = (Geometry)Geometry.GetProxy(cPtr, false); break;
      case 2: ret = (Geometry)LayeredGeometry.GetProxy(cPtr, false); break;
      }
    }
    return ret;
  }

  /// <summary>
  /// Backs the BaseGeometry property; the result is non-owning and wrapped by type id like the
  /// other geometry lookups.
  /// </summary>
  private Geometry GetBaseGeometry() {
    IntPtr cPtr = Intermediary.GeometricObject_GetBaseGeometry(swigCPtr);
    Geometry ret = null;
    if (cPtr != IntPtr.Zero) {
      switch(TypeId.GetGeometryTypeId(cPtr)) {
      case 1: ret = (Geometry)Geometry.GetProxy(cPtr, false); break;
      case 2: ret = (Geometry)LayeredGeometry.GetProxy(cPtr, false); break;
      }
    }
    return ret;
  }

  [Browsable(false)]
  public Geometry BaseGeometry {
    get { return GetBaseGeometry(); }
  }

  /// <summary>
  /// Reads InternalHasVertexMotion on every access; nothing is cached.
  /// </summary>
  [Browsable(false)]
  public bool HasVertexMotion {
    get { return InternalHasVertexMotion(); }
  }

  private bool InternalHasVertexMotion() {
    bool ret = Intermediary.GeometricObject_InternalHasVertexMotion(swigCPtr);
    return ret;
  }
}
}
