/*
 * Wraps a native dynamics world behind a handle and exposes its gravity, simulation timing,
 * rigid-body list, and tick and collision events to managed code. Wrappers that do not own their
 * native object are cached in a static dictionary keyed by native pointer, while owning wrappers
 * are created fresh each time. The two events are routed through private delegates registered with
 * the native world, and the managed delegates are kept in fields so they stay reachable while
 * native code may call them. RigidBodyCollection stores nothing itself and forwards every
 * operation to the private native accessors on its owning world.
 */
#pragma warning disable 1591

namespace Engine.Physics {
using Engine.Math;
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

public class DynamicsWorld : CollisionSpace {
  /// <summary>
  /// Holds only non-owning wrappers; once it reaches 1024 entries it is emptied entirely, so a
  /// later lookup of an evicted pointer builds a new wrapper, which is why equality compares
  /// handles rather than references.
  /// </summary>
  private static Dictionary<IntPtr, DynamicsWorld> proxies;

  private HandleRef swigCPtr;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal DynamicsWorld(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.DynamicsWorld_SWIGUpcast(cPtr), cMemoryOwn) {
    // The base class receives the upcast pointer, while this class keeps the raw pointer for its
    // own native calls.
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(DynamicsWorld obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of
    // throwing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Frees the native object only when this wrapper owns it, then clears the flag so a second
  /// Dispose or the finalizer cannot delete it twice; the handle is zeroed in either case.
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
  /// Two distinct wrappers around the same native address compare equal, and GetHashCode uses that
  /// same address so hashing stays consistent with equality.
  /// </summary>
  public static bool operator ==(DynamicsWorld lhs, DynamicsWorld rhs) {
    if(ReferenceEquals(lhs, rhs))
      return true;
    if(((object)lhs == null) || ((object)rhs == null))
      return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(DynamicsWorld lhs, DynamicsWorld rhs) {
    return (lhs == rhs) == false;
  }

  public override bool Equals(object other) {
    return this == (other as DynamicsWorld);
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static DynamicsWorld GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if(cPtr == IntPtr.Zero)
      return null;
    if(cMemoryOwn)
      return new DynamicsWorld(cPtr, cMemoryOwn);
    if(DynamicsWorld.proxies == null)
      DynamicsWorld.proxies = new Dictionary<IntPtr, DynamicsWorld>();
  DynamicsWorld proxy;
  if(!DynamicsWorld.proxies.TryGetValue(cPtr, out proxy)) {
    proxy = new DynamicsWorld(cPtr, false);
      if(DynamicsWorld.proxies.Count >= 1024)
        DynamicsWorld.proxies.Clear();
      DynamicsWorld.proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    if(cPtr != IntPtr.Zero && DynamicsWorld.proxies != null)
      DynamicsWorld.proxies.Remove(cPtr);
  }

  ~DynamicsWorld() { Dispose(false); }
  /// <summary>
  /// Releases the managed event handlers and callback delegates before freeing the native world.
  /// </summary>
  internal override void Delete() {
    tick_ = null;
    collision_ = null;
    internalTickCallback_ = null;
    internalCollisionCallback_ = null;
    Intermediary.delete_DynamicsWorld(swigCPtr);
  }

  #region C# wrapper enhancements

  /// <summary>
  /// Created lazily, once per world, and reused afterwards.
  /// </summary>
  public RigidBodyCollection RigidBodies {
    get {
      if(rigidBodies_ == null)
        rigidBodies_ = new RigidBodyCollection(this);
      return rigidBodies_;
    }
  }
  private RigidBodyCollection rigidBodies_;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal delegate void InternalTickDelegate(IntPtr world, float timeStep);
  /// <summary>
  /// Keeping these delegates in fields stops the garbage collector from collecting them while the
  /// native side holds a callback to them.
  /// </summary>
  private InternalTickDelegate internalTickCallback_;
  private InternalCollisionDelegate internalCollisionCallback_;

  private event TickEventHandler tick_;

  /// <summary>
  /// Subscribing requires an owning wrapper and otherwise throws InvalidOperationException. Each
  /// add makes a new delegate and registers it again, replacing the previous one. Remove only
  /// detaches the managed handler, so the native callback stays set and TickCallback does nothing
  /// once tick_ is null.
  /// </summary>
  public event TickEventHandler Tick {
    add {
      if(swigCMemOwn == false)
        throw new InvalidOperationException();
      internalTickCallback_ = new InternalTickDelegate(TickCallback);
      SetTickCallback(internalTickCallback_);
      tick_ += value;
    }
    remove {
      if(swigCMemOwn == false)
        throw new InvalidOperationException();
      tick_ -= value;
    }
  }

  /// <summary>
  /// Ignores the native world pointer and raises Tick with this wrapper as sender.
  /// </summary>
  private void TickCallback(IntPtr world, float timeStep) {
    if(tick_ != null)
      tick_(this, new TickEventArgs(timeStep));
  }

  private event CollisionEventHandler collision_;

  /// <summary>
  /// Follows the same ownership check and re-registration pattern as Tick.
  /// </summary>
  public event CollisionEventHandler Collision {
    add {
      if(swigCMemOwn == false)
        throw new InvalidOperationException();
      internalCollisionCallback_ = new InternalCollisionDelegate(CollisionCallback);
      SetCollisionCallback(internalCollisionCallback_);
      collision_ += value;
    }
    remove {
      if(swigCMemOwn == false)
        throw new InvalidOperationException();
      collision_ -= value;
    }
  }

  /// <summary>
  /// Does nothing unless a handler is attached. Both colliders are resolved to non-owning proxies,
  /// and the contact points are copied from a contiguous native array one struct at a time. With 3
  /// points of marshalled size S starting at p, it reads at p, p+S and p+2S. A null pointer or a
  /// count of zero or less gives a null array, not an empty one.
  /// </summary>
  private void CollisionCallback(IntPtr colliderA, IntPtr colliderB, IntPtr contactPoints, int nContactPoints) {
    if(collision_ != null) {
      var a = GetColliderProxy(colliderA, false);
      var b = GetColliderProxy(colliderB, false);
      ContactPoint[] points = null;
      if(contactPoints != IntPtr.Zero && nContactPoints > 0) {
        // Converting to a 64-bit integer lets the same offset arithmetic work for both 32-bit and
        // 64-bit pointers.
        long ptr = contactPoints.ToInt64();
        points = new ContactPoint[nContactPoints];
        for(int i = 0; i < nContactPoints; ++i) {
          points[i] = (ContactPoint)Marshal.PtrToStructure(new IntPtr(ptr), typeof(ContactPoint));
          ptr += Marshal.SizeOf(typeof(ContactPoint));
        }
      }
      collision_(this, new CollisionEventArgs(a, b, points));
    }
  }

  #endregion

  /// <summary>
  /// Both constructors create a native world that this wrapper owns.
  /// </summary>
  public DynamicsWorld(string name) : this(Intermediary.new_DynamicsWorld__SWIG_0(name), true) {
  }

  public DynamicsWorld() : this(Intermediary.new_DynamicsWorld__SWIG_1(), true) {
  }

  public static DynamicsWorld FromCollisionSpace(CollisionSpace space) {
  // Returns null on a zero pointer; otherwise the returned wrapper owns the native object.
  IntPtr cPtr = Intermediary.DynamicsWorld_FromCollisionSpace(CollisionSpace.GetCPtr(space));
  return (cPtr == IntPtr.Zero) ? null : DynamicsWorld.GetProxy(cPtr, true);
  }

  public override CollisionSpace Clone() {
  // The caller's new wrapper owns the cloned native world.
  IntPtr cPtr = Intermediary.DynamicsWorld_Clone(swigCPtr);
  return (cPtr == IntPtr.Zero) ? null : DynamicsWorld.GetProxy(cPtr, true);
  }

  /// <summary>
  /// The private accessors from here down are what RigidBodyCollection calls.
  /// </summary>
  private int GetRigidBodyCount() {
    int ret = Intermediary.DynamicsWorld_GetRigidBodyCount(swigCPtr);
    return ret;
  }

  private int GetIndexOfRigidBody(RigidBody body) {
    int ret = Intermediary.DynamicsWorld_GetIndexOfRigidBody(swigCPtr, RigidBody.GetCPtr(body));
    return ret;
  }

  private RigidBody GetRigidBody(int index) {
  IntPtr cPtr = Intermediary.DynamicsWorld_GetRigidBody(swigCPtr, index);
  RigidBody ret = null;
  if(cPtr != IntPtr.Zero) {
      // The native type id chooses the wrapper class: 1 gives RigidBody, 2 Vehicle and 3 Airplane;
      // any other id leaves the result null. The wrapper does not own the body.
      int typeId = TypeId.GetRigidBodyTypeId(cPtr);
      switch (typeId) {
        case 1: ret = RigidBody.GetProxy(cPtr, false); break;
        case 2: ret = Vehicle.GetProxy(cPtr, false); break;
        case 3: ret = Airplane.GetProxy(cPtr, false); break;
      }
    }
    return ret;
  }

  private RigidBody FindRigidBody(string name) {
  IntPtr cPtr = Intermediary.DynamicsWorld_FindRigidBody(swigCPtr, name);
  RigidBody ret = null;
  if(cPtr != IntPtr.Zero) {
      // Same type-id mapping as GetRigidBody, applied to a lookup by name.
      int typeId = TypeId.GetRigidBodyTypeId(cPtr);
      switch (typeId) {
        case 1: ret = RigidBody.GetProxy(cPtr, false); break;
        case 2: ret = Vehicle.GetProxy(cPtr, false); break;
        case 3: ret = Airplane.GetProxy(cPtr, false); break;
      }
    }
    return ret;
  }

  private void AddRigidBody(RigidBody DISOWN) {
  // Ownership of the native body passes to the world, and the managed wrapper gives up deleting
  // it.
  Intermediary.DynamicsWorld_AddRigidBody(swigCPtr, RigidBody.GetCPtrAndDisownCMemory(DISOWN));
  }

  private bool RemoveRigidBody(RigidBody OWN) {
  // The wrapper takes ownership back as the arguments are evaluated, before the native call, so
  // this happens whatever the call returns.
  bool ret = Intermediary.DynamicsWorld_RemoveRigidBody(swigCPtr, RigidBody.GetCPtrAndOwnCMemory(OWN, this));
    return ret;
  }

  private void RemoveRigidBodyAt(int index) {
    Intermediary.DynamicsWorld_RemoveRigidBodyAt(swigCPtr, index);
  }

  private void ClearRigidBodies() {
    Intermediary.DynamicsWorld_ClearRigidBodies(swigCPtr);
  }

  public Vector3 Gravity {
    get {
      return this.GetGravity();
    }
    set {
      this.SetGravity(value);
    }
  }

  private Vector3 GetGravity() {
    Vector3 ret = Intermediary.DynamicsWorld_GetGravity(swigCPtr);
    return ret;
  }

  private void SetGravity(Vector3 gravity) {
    // The gravity value is passed by reference to a local copy, so the caller's vector is not
    // affected.
    Intermediary.DynamicsWorld_SetGravity(swigCPtr, ref gravity);
  }

  [Browsable(false)]
  public double SimulationPeriod {
    get {
      return this.GetSimulationPeriod();
    }
    set {
      this.SetSimulationPeriod(value);
    }
  }

  private double GetSimulationPeriod() {
    double ret = Intermediary.DynamicsWorld_GetSimulationPeriod(swigCPtr);
    return ret;
  }

  private void SetSimulationPeriod(double period) {
    Intermediary.DynamicsWorld_SetSimulationPeriod(swigCPtr, period);
  }

  [Browsable(false)]
  public double SimulationRate {
    get {
      return this.GetSimulationRate();
    }
    set {
      this.SetSimulationRate(value);
    }
  }

  private double GetSimulationRate() {
    double ret = Intermediary.DynamicsWorld_GetSimulationRate(swigCPtr);
    return ret;
  }

  private void SetSimulationRate(double rate) {
    Intermediary.DynamicsWorld_SetSimulationRate(swigCPtr, rate);
  }

  [Browsable(false)]
  public int MaxNumberOfIterations {
    get {
      return this.GetMaxNumberOfIterations();
    }
    set {
      this.SetMaxNumberOfIterations(value);
    }
  }

  private int GetMaxNumberOfIterations() {
    int ret = Intermediary.DynamicsWorld_GetMaxNumberOfIterations(swigCPtr);
    return ret;
  }

  private void SetMaxNumberOfIterations(int nIterationsMax) {
    Intermediary.DynamicsWorld_SetMaxNumberOfIterations(swigCPtr, nIterationsMax);
  }

  [Browsable(false)]
  public float Time {
    get {
      return this.GetTime();
    }
  }

  private float GetTime() {
    float ret = Intermediary.DynamicsWorld_GetTime(swigCPtr);
    return ret;
  }

  public void SetTime(float time) {
    Intermediary.DynamicsWorld_SetTime(swigCPtr, time);
  }

  private InternalTickDelegate GetTickCallback() {
    return Intermediary.DynamicsWorld_GetTickCallback(swigCPtr);
  }

  private void SetTickCallback(InternalTickDelegate tickCallback) {
    Intermediary.DynamicsWorld_SetTickCallback(swigCPtr, tickCallback);
  }

  private InternalCollisionDelegate GetCollisionCallback() {
    return Intermediary.DynamicsWorld_GetCollisionCallback(swigCPtr);
  }

  private void SetCollisionCallback(InternalCollisionDelegate collisionCallback) {
    Intermediary.DynamicsWorld_SetCollisionCallback(swigCPtr, collisionCallback);
  }

  [EditorAttribute(@"Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [ItemTypes(typeof(RigidBody), typeof(Vehicle), typeof(Airplane))]
  public sealed class RigidBodyCollection : ICollection<RigidBody>, IEnumerable<RigidBody>, ICollection, IEnumerable {
    private DynamicsWorld owner_;

    internal RigidBodyCollection(DynamicsWorld owner) {
      owner_ = owner;
    }

    IEnumerator<RigidBody> IEnumerable<RigidBody>.GetEnumerator() {
      // The count is read once when enumeration starts.
      int n = owner_.GetRigidBodyCount();
      for(int i = 0; i < n; ++i)
        yield return owner_.GetRigidBody(i);
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return ((IEnumerable<RigidBody>)this).GetEnumerator();
    }

    /// <summary>
    /// Bodies whose type id maps to no wrapper come back null and are skipped, because null never
    /// passes the type test.
    /// </summary>
    public IEnumerable<T> OfType<T>() where T : RigidBody {
      int n = owner_.GetRigidBodyCount();
      for(int i = 0; i < n; ++i) {
        var rb = owner_.GetRigidBody(i);
        if(rb is T)
          yield return (T)rb;
      }
    }

    public bool IsEmpty {
      get {
        return owner_.GetRigidBodyCount() == 0;
      }
    }

    public int Count {
      get {
        return owner_.GetRigidBodyCount();
      }
    }

    bool ICollection.IsSynchronized {
      get { return false; }
    }

    object ICollection.SyncRoot {
      // Reports itself as the lock object and says it is not synchronized.
      get { return this; }
    }

    public bool IsReadOnly {
      get { return false; }
    }

    public RigidBody FindByName(string name) {
      return owner_.FindRigidBody(name);
    }

    public void Add(RigidBody item) {
      // Rejects null and any body that already has an owner.
      if(item == null || item.HasOwner)
        throw new InvalidOperationException();
      owner_.AddRigidBody(item);
    }

    public void AddRange(IEnumerable<RigidBody> collection) {
      // Items are added one at a time, so an exception partway through leaves the earlier items in
      // the world.
      foreach(var item in collection) this.Add(item);
    }

    public void Clear() {
      owner_.ClearRigidBodies();
    }

    public bool Contains(RigidBody item) {
      // The native index is negative when the body is not in the world.
      return owner_.GetIndexOfRigidBody(item) >= 0;
    }

    public void CopyTo(RigidBody[] array, int arrayIndex) {
      int n = owner_.GetRigidBodyCount();
      // For example, with 3 bodies and an array of length 5, index 2 fits (2+3=5) but index 3
      // throws.
      if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + n > array.Length)
        throw new ArgumentOutOfRangeException("arrayIndex");
      for(int i = 0; i < n; ++i)
        array[arrayIndex + i] = owner_.GetRigidBody(i);
    }

    void ICollection.CopyTo(Array array, int arrayIndex) {
      int n = owner_.GetRigidBodyCount();
      if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + n > array.Length)
        throw new ArgumentOutOfRangeException("arrayIndex");
      for(int i = 0; i < n; ++i)
        array.SetValue(owner_.GetRigidBody(i), arrayIndex + i);
    }

    public bool Remove(RigidBody item) {
      return owner_.RemoveRigidBody(item);
    }

    public void RemoveAt(int index) {
      // Checked against the live count before the native removal.
      if(index < 0 || index >= owner_.GetRigidBodyCount())
        throw new ArgumentOutOfRangeException("index");
      owner_.RemoveRigidBodyAt(index);
    }

    public int IndexOf(RigidBody item) {
      return owner_.GetIndexOfRigidBody(item);
    }

    public RigidBody this[int index] {
      get {
        if(index < 0 || index >= owner_.GetRigidBodyCount())
          throw new ArgumentOutOfRangeException("index");
        return owner_.GetRigidBody(index);
      }
    }

    public RigidBody[] ToArray() {
      // Takes a snapshot; later changes to the world do not affect the returned array.
      int n = owner_.GetRigidBodyCount();
      RigidBody[] items = new RigidBody[n];
      for(int i = 0; i < n; ++i)
        items[i] = owner_.GetRigidBody(i);
      return items;
    }

  }

}

}
