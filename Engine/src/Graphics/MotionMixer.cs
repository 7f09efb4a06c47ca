/*
 * Wraps a native motion mixer as a managed Controller and exposes its animations as a live
 * collection. Every query and change goes through Intermediary calls on the handle in swigCPtr,
 * and no animation data is kept on the managed side. GetProxy keeps a static map from native
 * pointer to borrowed proxy, so repeated lookups of an unowned mixer reuse one managed object,
 * while owned pointers always get a fresh instance. AnimationCollection reaches the private native
 * accessors through its owner_ reference. Add and Remove pass each Animation through the disown
 * and own handle calls respectively.
 */
namespace Engine.Graphics {

using System;
using System.Runtime.InteropServices;

public class MotionMixer : Controller {
  /// <summary>
  /// Shared by all MotionMixer instances and null until the first borrowed lookup in GetProxy; it
  /// holds only proxies created with cMemoryOwn false.
  /// </summary>
  private static System.Collections.Generic.Dictionary<IntPtr, MotionMixer> proxies = null;
  /// <summary>
  /// Native handle for the mixer itself; the Controller base was given the upcast pointer, so the
  /// two may differ. Dispose replaces it with a zero handle, which later calls then see.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Created on the first read of Animations and reused after that.
  /// </summary>
  private AnimationCollection animations_ = null;

  /// <summary>
  /// With cMemoryOwn true this proxy deletes the native mixer in Dispose; with false it only
  /// borrows it. The base constructor receives the upcast pointer before swigCPtr is set here.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal MotionMixer(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.MotionMixer_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(MotionMixer obj) {
    // A null proxy becomes a zero handle, so native calls receive a null pointer instead of the
    // managed code failing on the field read.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Deletes the native mixer only when owned. Zeroing the handle makes
  /// repeat calls skip the delete.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if(swigCPtr.Handle != IntPtr.Zero) {
      if(swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    // base.Dispose runs on every call, including repeat calls after the handle is already zero.
    base.Dispose(false);
  }

  /// <summary>
  /// Equality is by native handle, not managed identity: an owned proxy and a borrowed proxy for
  /// the same pointer compare equal. After Dispose both handles are zero, so two disposed proxies
  /// also compare equal.
  /// </summary>
  public static bool operator ==(MotionMixer lhs, MotionMixer rhs) {
    if(ReferenceEquals(lhs, rhs))
      return true;
    // Casting to object keeps these null tests from calling this operator again.
    if(((object)lhs == null) || ((object)rhs == null))
      return false;
    return (lhs.swigCPtr.Handle == rhs.swigCPtr.Handle);
  }

  public static bool operator !=(MotionMixer lhs, MotionMixer rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    // An argument that is not a MotionMixer becomes null through as, and this is never null here,
    // so the result is false.
    return (this == other as MotionMixer);
  }

  public override int GetHashCode() {
    // The hash uses only the handle, matching operator ==. It changes once Dispose zeroes the
    // handle.
    return swigCPtr.Handle.GetHashCode();
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static MotionMixer GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if(cPtr == IntPtr.Zero)
      return null;
    // Owned pointers bypass the map: each call with cMemoryOwn true creates a new instance and
    // records nothing.
    if(cMemoryOwn)
      return new MotionMixer(cPtr, true);
    // Proxies exist to ensure one managed object per C++ entity.
    if(proxies == null)
      proxies = new System.Collections.Generic.Dictionary<IntPtr, MotionMixer>();
    MotionMixer r;
    if(!proxies.TryGetValue(cPtr, out r)) {
      r = new MotionMixer(cPtr, false);
      // The cap is based on the dictionary size immediately before an insert
      // operation. Clear proxies before the insert to guarantee that even with
      // the cap the next insert succeeds.
      if(proxies.Count >= 1024)
        proxies.Clear();
      // After a clear at 1024 entries the map holds only this new entry. Proxies handed out
      // earlier stay usable, but a later lookup of one of their pointers builds a new object,
      // which still compares equal to the old one through the handle.
      proxies.Add(cPtr, r);
    }
    return r;
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    // Drops only the map entry; the native object and any existing proxy are left as they are. A
    // pointer that is not in the map is ignored.
    if(cPtr != IntPtr.Zero && proxies != null)
      proxies.Remove(cPtr);
  }

  ~MotionMixer() {
    // Dispose ignores its flag, so finalizing an owned proxy that was never disposed still deletes
    // the native mixer.
    Dispose(false);
  }

  internal override void Delete() {
    // Dispose calls this before it resets the handle, so swigCPtr is still live here.
    Intermediary.delete_MotionMixer(swigCPtr);
  }

  public AnimationCollection Animations {
    get {
      // The collection holds nothing but owner_, so one cached instance per mixer is enough and
      // Animations always returns the same object.
      if(animations_ == null) {
        animations_ = new AnimationCollection(this);
      }
      return animations_;
    }
  }

  /// <summary>
  /// Both public constructors wrap a newly created native mixer with ownership, so disposing the
  /// proxy deletes it.
  /// </summary>
  public MotionMixer(string name) : this(Intermediary.new_MotionMixer__SWIG_0(name), true) {
  }

  public MotionMixer() : this(Intermediary.new_MotionMixer__SWIG_1(), true) {
  }

  public override Controller Clone() {
    IntPtr cPtr = Intermediary.MotionMixer_Clone(swigCPtr);
    // The clone is an owned proxy that is not cached; a zero pointer gives null.
    MotionMixer ret = (cPtr == IntPtr.Zero) ? null : MotionMixer.GetProxy(cPtr, true);
    return ret;
  }

  private int GetAnimationCount() {
    int ret = Intermediary.MotionMixer_GetAnimationCount(swigCPtr);
    return ret;
  }

  private int GetIndexOfAnimation(Animation animation) {
    int ret = Intermediary.MotionMixer_GetIndexOfAnimation(swigCPtr, Animation.GetCPtr(animation));
    return ret;
  }

  private Animation GetAnimation(int index) {
    IntPtr cPtr = Intermediary.MotionMixer_GetAnimation__SWIG_0(swigCPtr, index);
    // The proxy is requested with cMemoryOwn false, so it does not own the native animation. A
    // zero pointer gives null.
    Animation ret = (cPtr == IntPtr.Zero) ? null : Animation.GetProxy(cPtr, false);
    return ret;
  }

  private Animation GetAnimation(string name) {
    IntPtr cPtr = Intermediary.MotionMixer_GetAnimation__SWIG_1(swigCPtr, name);
    Animation ret = (cPtr == IntPtr.Zero) ? null : Animation.GetProxy(cPtr, false);
    return ret;
  }

  private void AddAnimation(Animation DISOWN) {
    // The item's handle is taken through GetCPtrAndDisownCMemory, the counterpart of the own call
    // used in RemoveAnimation.
    Intermediary.MotionMixer_AddAnimation(swigCPtr, Animation.GetCPtrAndDisownCMemory(DISOWN));
  }

  private bool RemoveAnimation(Animation OWN) {
    // The item is passed through GetCPtrAndOwnCMemory together with this mixer, and the native
    // bool result is returned as is.
    bool ret = Intermediary.MotionMixer_RemoveAnimation(swigCPtr, Animation.GetCPtrAndOwnCMemory(OWN, this));
    return ret;
  }

  private void RemoveAnimationAt(int index) {
    Intermediary.MotionMixer_RemoveAnimationAt(swigCPtr, index);
  }

  private void ClearAnimations() {
    Intermediary.MotionMixer_ClearAnimations(swigCPtr);
  }

  [global::System.ComponentModel.Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
  "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public sealed class AnimationCollection: System.Collections.Generic.ICollection< Animation >, System.Collections.ICollection {
    private MotionMixer owner_;

    internal AnimationCollection(MotionMixer owner) {
      owner_ = owner;
    }

    System.Collections.Generic.IEnumerator< Animation > System.Collections.Generic.IEnumerable< Animation >.GetEnumerator() {
      // The count is read once, when enumeration starts. If the mixer changes during the loop,
      // indices still run to that count and each item is fetched live.
      for(int i = 0, n = owner_.GetAnimationCount(); i < n; ++i) {
        yield return owner_.GetAnimation(i);
      }
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return ((System.Collections.Generic.IEnumerable< Animation >)this).GetEnumerator();
    }

    public bool IsEmpty {
      get {
        // Count and IsEmpty each query the native mixer on every read.
        return owner_.GetAnimationCount() == 0;
      }
    }

    public int Count {
      get {
        return owner_.GetAnimationCount();
      }
    }

    /// <summary>
    /// IsSynchronized is false and SyncRoot is the collection itself; the collection does no
    /// locking of its own.
    /// </summary>
    bool System.Collections.ICollection.IsSynchronized {
      get {
        return false;
      }
    }

    object System.Collections.ICollection.SyncRoot {
      get {
        return this;
      }
    }

    public bool IsReadOnly {
      get {
        return false;
      }
    }

    public void Add(Animation item) {
      // Null items, and items whose HasOwner is already set, are refused before any native call.
      if(item == null || item.HasOwner) {
        throw new InvalidOperationException();
      }
      owner_.AddAnimation(item);
    }

    public void AddRange(System.Collections.Generic.IEnumerable< Animation > collection) {
      // Items are added one at a time. If one throws, the items before it stay in the mixer.
      foreach(Animation item in collection) {
        Add(item);
      }
    }

    public void Clear() {
      owner_.ClearAnimations();
    }

    public bool Contains(Animation item) {
      // Any negative native index means the animation is not present.
      return owner_.GetIndexOfAnimation(item) >= 0;
    }

    public bool ContainsNamedItem(string name) {
      return owner_.GetAnimation(name) != null;
    }

    public void CopyTo(Animation[] array, int arrayIndex) {
      int count = owner_.GetAnimationCount();
      // Example: with an array length of 5 and a count of 3, arrayIndex 2 fits (2 + 3 = 5) but
      // arrayIndex 3 throws (6 > 5). A null array fails on the Rank read.
      if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }
      for(int i = 0; i < count; ++i) {
        array[arrayIndex + i] = owner_.GetAnimation(i);
      }
    }

    void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
      int count = owner_.GetAnimationCount();
      if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }
      for(int i = 0; i < count; ++i) {
        // SetValue checks the element type at run time, so an array that cannot hold an Animation
        // throws here.
        array.SetValue(owner_.GetAnimation(i), arrayIndex + i);
      }
    }

    public bool Remove(Animation item) {
      // There is no null or membership check here; the native removal decides the result.
      return owner_.RemoveAnimation(item);
    }

    public void RemoveAt(int index) {
      // Valid indices run from 0 to count - 1, checked against the live count.
      if(index < 0 || index >= owner_.GetAnimationCount()) {
        throw new ArgumentOutOfRangeException("index");
      }
      owner_.RemoveAnimationAt(index);
    }

    public int IndexOf(Animation item) {
      return owner_.GetIndexOfAnimation(item);
    }

    public Animation this[int index] {
      get {
        if(index < 0 || index >= owner_.GetAnimationCount()) {
          throw new ArgumentOutOfRangeException("index");
        }
        return owner_.GetAnimation(index);
      }
    }

    public Animation this[string name] {
      get {
        // Unlike TryGetNamedItem, which returns null, a missing name throws here.
        Animation item = owner_.GetAnimation(name);
        if(item == null) {
          throw new ArgumentException("Invalid key", "name");
        }
        return item;
      }
    }

    public Animation TryGetNamedItem(string name) {
      return owner_.GetAnimation(name);
    }

    public Animation[] ToArray() {
      // The array is a snapshot of the animations present at this call and does not follow later
      // changes.
      int count = owner_.GetAnimationCount();
      Animation[] array = new Animation[count];
      for(int i = 0; i < count; ++i) {
        array[i] = owner_.GetAnimation(i);
      }
      return array;
    }
  }

}

}
