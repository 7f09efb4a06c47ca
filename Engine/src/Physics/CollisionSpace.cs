namespace Engine.Physics {
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Engine.Graphics;

/// <summary>
/// Managed proxy for a native collision space: it owns a set of colliders, draws them for
/// debugging and casts rays against them. Equality and hashing follow the native handle.
/// </summary>
public class CollisionSpace : IDisposable {
  private static Dictionary<IntPtr, CollisionSpace> proxies;
  private HandleRef swigCPtr;
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal bool swigCMemOwn;
  private ColliderCollection colliders_;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal CollisionSpace(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
    // A non-owning wrapper frees nothing when finalized, so finalization is skipped for it.
    if(!swigCMemOwn)
      GC.SuppressFinalize(this);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(CollisionSpace obj) {
    return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public void Dispose() {
    bool owned = swigCMemOwn;
    IntPtr cPtr = swigCPtr.Handle;
    Dispose(true);
    if(owned)
      GC.SuppressFinalize(this);
    else
      InvalidateProxy(cPtr);
  }

  protected virtual void Dispose(bool disposing) {
    if(swigCPtr.Handle != IntPtr.Zero) {
      if(swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  public static bool operator ==(CollisionSpace lhs, CollisionSpace rhs) {
    if(ReferenceEquals(lhs, rhs))
      return true;
    if((object)lhs == null || (object)rhs == null)
      return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(CollisionSpace lhs, CollisionSpace rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == (other as CollisionSpace);
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static CollisionSpace GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if(cPtr == IntPtr.Zero)
      return null;
    if(cMemoryOwn)
      return new CollisionSpace(cPtr, true);
    if(proxies == null)
      proxies = new Dictionary<IntPtr, CollisionSpace>();
    CollisionSpace proxy;
    if(!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new CollisionSpace(cPtr, false);
      if(proxies.Count >= 1024)
        proxies.Clear();
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal virtual void InvalidateProxy(IntPtr cPtr) {
    if(cPtr != IntPtr.Zero && proxies != null)
      proxies.Remove(cPtr);
  }

  ~CollisionSpace() {
    Dispose(false);
  }

  internal virtual void Delete() {
    Intermediary.delete_CollisionSpace(swigCPtr);
  }

  /// <summary>
  /// The wrapper of a collider, of the class its native type id names; an unknown id gives null.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Collider GetColliderProxy(IntPtr cPtr, bool cMemoryOwn) {
    if(cPtr == IntPtr.Zero)
      return null;
    switch(TypeId.GetColliderTypeId(cPtr)) {
      case 1: return Collider.GetProxy(cPtr, cMemoryOwn);
      case 2: return Ghost.GetProxy(cPtr, cMemoryOwn);
      case 3: return RigidBody.GetProxy(cPtr, cMemoryOwn);
      case 4: return Vehicle.GetProxy(cPtr, cMemoryOwn);
      case 5: return Airplane.GetProxy(cPtr, cMemoryOwn);
    }
    return null;
  }

  /// <summary>
  /// The colliders of the space. Created on first use; it reads the native list on each call.
  /// </summary>
  public ColliderCollection Colliders {
    get {
      if(colliders_ == null)
        colliders_ = new ColliderCollection(this);
      return colliders_;
    }
  }

  /// <summary>
  /// The copy is owned by the caller. The wrapper class follows the native type id.
  /// </summary>
  public virtual CollisionSpace Clone() {
    IntPtr cPtr = Intermediary.CollisionSpace_Clone(swigCPtr);
    if(cPtr == IntPtr.Zero)
      return null;
    switch(TypeId.GetCollisionSpaceTypeId(cPtr)) {
      case 1: return CollisionSpace.GetProxy(cPtr, true);
      case 2: return DynamicsWorld.GetProxy(cPtr, true);
    }
    return null;
  }

  /// <summary>
  /// Draws the chosen parts of the space with a debug drawer.
  /// </summary>
  public void Draw(DebugDrawer drawer, bool drawBounds, bool drawColliders, bool drawConstraints, bool drawContactPoints, bool drawVelocities) {
    Intermediary.CollisionSpace_Draw(swigCPtr, DebugDrawer.GetCPtr(drawer), drawBounds, drawColliders, drawConstraints, drawContactPoints, drawVelocities);
  }

  /// <summary>
  /// Casts a segment against the colliders whose category is in the mask, leaving out the
  /// excluded one. Returns the collider hit, or null; the contact point tells where.
  /// </summary>
  public Collider CastRay(Engine.Math.Segment segment, RayCastMode mode, Collider exclude, int category, int mask, out ContactPoint contactPoint) {
    IntPtr cPtr = Intermediary.CollisionSpace_CastRay(swigCPtr, ref segment, (int)mode, Collider.GetCPtr(exclude), category, mask, out contactPoint);
    return GetColliderProxy(cPtr, false);
  }

  private int GetColliderCount() {
    return Intermediary.CollisionSpace_GetColliderCount(swigCPtr);
  }

  private Collider GetCollider(int index) {
    return GetColliderProxy(Intermediary.CollisionSpace_GetCollider(swigCPtr, index), false);
  }

  /// <summary>
  /// The space takes the collider's native memory; the wrapper stops owning it.
  /// </summary>
  private void AddCollider(Collider DISOWN) {
    Intermediary.CollisionSpace_AddCollider(swigCPtr, Collider.GetCPtrAndDisownCMemory(DISOWN));
  }

  /// <summary>
  /// On success the wrapper owns the collider again.
  /// </summary>
  private bool RemoveCollider(Collider OWN) {
    return Intermediary.CollisionSpace_RemoveCollider(swigCPtr, Collider.GetCPtrAndOwnCMemory(OWN, this));
  }

  /// <summary>
  /// Live view of the space's colliders; it stores only the owner.
  /// </summary>
  public sealed class ColliderCollection : IEnumerable<Collider> {
    private CollisionSpace owner_;

    internal ColliderCollection(CollisionSpace owner) {
      owner_ = owner;
    }

    IEnumerator<Collider> IEnumerable<Collider>.GetEnumerator() {
      for(int i = 0, count = owner_.GetColliderCount(); i < count; ++i)
        yield return owner_.GetCollider(i);
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return ((IEnumerable<Collider>)this).GetEnumerator();
    }

    public int Count {
      get { return owner_.GetColliderCount(); }
    }

    /// <summary>
    /// Null and colliders that already have an owner are refused.
    /// </summary>
    public void Add(Collider item) {
      if(item == null || item.HasOwner)
        throw new InvalidOperationException();
      owner_.AddCollider(item);
    }

    public bool Remove(Collider item) {
      return owner_.RemoveCollider(item);
    }
  }
}

}
