namespace Engine.Physics {
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

/// <summary>
/// Managed proxy for a native ghost: a collider that takes part in collision detection only. It
/// does not move other colliders; the collisions it is in are handed to a delegate on request.
/// </summary>
public class Ghost : Collider {
  private static Dictionary<IntPtr, Ghost> proxies;
  private HandleRef swigCPtr;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal Ghost(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.Ghost_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(Ghost obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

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

  public static bool operator ==(Ghost lhs, Ghost rhs) {
    if(ReferenceEquals(lhs, rhs)) return true;
    if((object)lhs == null || (object)rhs == null) return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(Ghost lhs, Ghost rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == (other as Ghost);
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Ghost GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if(cPtr == IntPtr.Zero) return null;
    if(cMemoryOwn) return new Ghost(cPtr, true);
    if(proxies == null) proxies = new Dictionary<IntPtr, Ghost>();
    Ghost proxy;
    if(!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new Ghost(cPtr, false);
      if(proxies.Count >= 1024) proxies.Clear();
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    if(cPtr != IntPtr.Zero && proxies != null) proxies.Remove(cPtr);
  }

  ~Ghost() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_Ghost(swigCPtr);
  }

  /// <summary>
  /// The shape's wrapper gives up its native memory; the ghost owns the shape from here on.
  /// </summary>
  public Ghost(string name, Shape DISOWN) : this(Intermediary.new_Ghost(name, Shape.GetCPtrAndDisownCMemory(DISOWN)), true) {
  }

  /// <summary>
  /// Calls the delegate once for each collider the ghost is in contact with, with the contact
  /// points. The delegate runs during this call only.
  /// </summary>
  public void DispatchCollisions(CollisionDelegate collisionDelegate) {
    InternalCollisionDelegate callback = delegate(IntPtr colliderA, IntPtr colliderB, IntPtr contactPoints, int nContactPoints) {
      ContactPoint[] points = new ContactPoint[System.Math.Max(0, nContactPoints)];
      long ptr = contactPoints.ToInt64();
      for(int i = 0; i < points.Length; ++i) {
        points[i] = (ContactPoint)Marshal.PtrToStructure(new IntPtr(ptr), typeof(ContactPoint));
        ptr += Marshal.SizeOf(typeof(ContactPoint));
      }
      collisionDelegate(CollisionSpace.GetColliderProxy(colliderA, false), CollisionSpace.GetColliderProxy(colliderB, false), points);
    };
    Intermediary.Ghost_DispatchCollisions(swigCPtr, callback);
    GC.KeepAlive(callback);
  }
}

}
