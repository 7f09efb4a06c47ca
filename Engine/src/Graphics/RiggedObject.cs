namespace Engine.Graphics {
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

/// <summary>
/// Managed proxy for a native rigged object: a geometric object skinned to a set of joints that
/// it owns.
/// </summary>
public class RiggedObject : GeometricObject {
  private HandleRef swigCPtr;
  private JointCollection joints_;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal RiggedObject(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.RiggedObject_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(RiggedObject obj) {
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

  public static bool operator ==(RiggedObject lhs, RiggedObject rhs) {
    if(ReferenceEquals(lhs, rhs)) return true;
    if((object)lhs == null || (object)rhs == null) return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(RiggedObject lhs, RiggedObject rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == other as RiggedObject;
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  static Dictionary<IntPtr, RiggedObject> proxies;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static RiggedObject GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if(cPtr == IntPtr.Zero) return null;
    if(cMemoryOwn) return new RiggedObject(cPtr, true);
    if(proxies == null) proxies = new Dictionary<IntPtr, RiggedObject>();
    RiggedObject proxy;
    if(!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new RiggedObject(cPtr, false);
      if(proxies.Count >= 1024) proxies.Clear();
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    if(cPtr != IntPtr.Zero && proxies != null) proxies.Remove(cPtr);
  }

  ~RiggedObject() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_RiggedObject(swigCPtr);
  }

  /// <summary>
  /// Whether skinning weights the tangent space by the joint weights; applies to every rigged
  /// object.
  /// </summary>
  public static bool WeightedTangentSpaceSkinning {
    get { return Intermediary.RiggedObject_GetWeightedTangentSpaceSkinning(); }
    set { Intermediary.RiggedObject_SetWeightedTangentSpaceSkinning(value); }
  }

  /// <summary>
  /// Whether the tangent space is normalized after skinning; applies to every rigged object.
  /// </summary>
  public static bool NormalizeTangentSpaceAfterSkinning {
    get { return Intermediary.RiggedObject_GetNormalizeTangentSpaceAfterSkinning(); }
    set { Intermediary.RiggedObject_SetNormalizeTangentSpaceAfterSkinning(value); }
  }

  /// <summary>
  /// The joints the object is skinned to. Created on first use; it reads the native list on each
  /// call.
  /// </summary>
  public JointCollection Joints {
    get {
      if(joints_ == null) joints_ = new JointCollection(this);
      return joints_;
    }
  }

  /// <summary>
  /// The bounding box of the skinned object in world space.
  /// </summary>
  [Browsable(false)]
  public Engine.Math.Box BoundingBox {
    get { return Intermediary.RiggedObject_GetBoundingBox(swigCPtr); }
  }

  /// <summary>
  /// The distance from the camera beyond which skinning is done at a lower level of detail.
  /// </summary>
  public float SkinningLodDistance {
    get { return Intermediary.RiggedObject_GetSkinningLodDistance(swigCPtr); }
    set { Intermediary.RiggedObject_SetSkinningLodDistance(swigCPtr, value); }
  }

  /// <summary>
  /// The distance from the camera beyond which the object is not skinned.
  /// </summary>
  public float SkinningMaxDistance {
    get { return Intermediary.RiggedObject_GetSkinningMaxDistance(swigCPtr); }
    set { Intermediary.RiggedObject_SetSkinningMaxDistance(swigCPtr, value); }
  }

  private int GetJointCount() {
    return Intermediary.RiggedObject_GetJointCount(swigCPtr);
  }

  private int GetIndexOfJoint(Joint joint) {
    return Intermediary.RiggedObject_GetIndexOfJoint(swigCPtr, Joint.GetCPtr(joint));
  }

  private Joint GetJoint(int index) {
    IntPtr cPtr = Intermediary.RiggedObject_GetJoint(swigCPtr, index);
    return (cPtr == IntPtr.Zero) ? null : Joint.GetProxy(cPtr, false);
  }

  private Joint FindJoint(string name) {
    IntPtr cPtr = Intermediary.RiggedObject_FindJoint(swigCPtr, name);
    return (cPtr == IntPtr.Zero) ? null : Joint.GetProxy(cPtr, false);
  }

  /// <summary>
  /// Live, read-only view of the joints; it stores only the owner.
  /// </summary>
  public sealed class JointCollection : IEnumerable<Joint> {
    private RiggedObject owner_;

    internal JointCollection(RiggedObject owner) {
      owner_ = owner;
    }

    IEnumerator<Joint> IEnumerable<Joint>.GetEnumerator() {
      for(int i = 0, count = owner_.GetJointCount(); i < count; ++i)
        yield return owner_.GetJoint(i);
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return ((IEnumerable<Joint>)this).GetEnumerator();
    }

    public int Count {
      get { return owner_.GetJointCount(); }
    }

    public Joint this[int index] {
      get {
        if(index < 0 || index >= owner_.GetJointCount()) throw new ArgumentOutOfRangeException("index");
        return owner_.GetJoint(index);
      }
    }

    public Joint FindByName(string name) {
      return owner_.FindJoint(name);
    }

    public int IndexOf(Joint item) {
      return owner_.GetIndexOfJoint(item);
    }
  }
}

}
