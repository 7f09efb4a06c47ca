/*
 * Wraps a native animation object so managed code can read and set its weight, layer, timing,
 * frame range, play mode and motion paths, with each property and helper forwarding to an
 * Intermediary call on the stored native handle. Proxies come either from the public constructors,
 * which create and own a new native object, or from GetProxy, which reuses a cached non-owning
 * proxy for each pointer. Ownership travels with the swigCMemOwn flag: Dispose deletes the native
 * object only while it is set, and the disown and own helpers clear or set it when a native parent
 * takes or gives back an object. MotionPathCollection is a live list view that asks the native
 * side for counts and items on every call rather than keeping a copy.
 */
namespace Engine.Graphics {

using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

public class Animation : Controller {
  /// <summary>
  /// Cache of non-owning proxies keyed by native pointer, shared by all instances; it hides the
  /// base class cache so Animation pointers map to Animation proxies.
  /// </summary>
  private new static Dictionary<IntPtr, Animation> proxies;
  /// <summary>
  /// Handle to the native animation, kept alongside the upcast pointer passed to the base so the
  /// calls made here use this type's own pointer.
  /// </summary>
  private new HandleRef swigCPtr;

  /// <summary>
  /// Wraps an existing native pointer; cMemoryOwn decides whether disposing this proxy deletes the
  /// native object.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal Animation(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.Animation_SWIGUpcast(cPtr), cMemoryOwn) {
    this.swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Both public constructors create a fresh native object and pass true, so the proxy owns it and
  /// deletes it on dispose or finalization.
  /// </summary>
  public Animation(string name) : this(Intermediary.new_Animation__SWIG_0(name), true) {
  }

  public Animation() : this(Intermediary.new_Animation__SWIG_1(), true) {
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal new static HandleRef GetCPtr(Animation obj) {
    // A null proxy maps to a zero handle instead of throwing.
    return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    if (this.swigCPtr.Handle != IntPtr.Zero) {
      // The native object is deleted only when this proxy owns it, whether by Dispose or by the
      // finalizer.
      if (this.swigCMemOwn) {
        this.Delete();
        this.swigCMemOwn = false;
      }
      // Clearing the handle makes a second Dispose or the finalizer skip deletion, so the native
      // object is freed at most once through this proxy.
      this.swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  public static bool operator ==(Animation lhs, Animation rhs) {
    if ((object)lhs == (object)rhs) {
      return true;
    }
    if ((object)lhs == null || (object)rhs == null) {
      return false;
    }
    // Equality compares native pointers, so two separate proxy objects wrapping the same native
    // animation count as equal; GetHashCode hashes the same pointer to stay consistent with this.
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(Animation lhs, Animation rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    // The as cast turns a non-Animation argument into null, which then compares unequal to this
    // non-null instance.
    return this == (other as Animation);
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static Animation GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero) {
      return null;
    }
    // Owning proxies are never cached: each call with cMemoryOwn true creates a new proxy that
    // will delete the native object.
    if (cMemoryOwn) {
      return new Animation(cPtr, true);
    }
    if (proxies == null) {
      proxies = new Dictionary<IntPtr, Animation>();
    }
    Animation proxy;
    if (!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new Animation(cPtr, false);
      // The cache is bounded by emptying it completely once it holds 1024 entries; later lookups
      // then build fresh proxies, which still compare equal to older ones by pointer.
      if (proxies.Count >= 1024) {
        proxies.Clear();
      }
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    // Drops a pointer's cached proxy so a later GetProxy for that address builds a new one; zero
    // pointers and a cache not yet created are ignored.
    if (cPtr != IntPtr.Zero && proxies != null) {
      proxies.Remove(cPtr);
    }
  }

  /// <summary>
  /// The finalizer runs the same path with disposing false, deleting the native object only if this
  /// proxy still owns it.
  /// </summary>
  ~Animation() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_Animation(swigCPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static new HandleRef GetCPtrAndDisownCMemory(Animation obj) {
    if ((object)obj == null) {
      return new HandleRef(null, IntPtr.Zero);
    }
    // Ownership is given up only when this proxy owns the native object and it has no owner yet;
    // otherwise the handle is returned and ownership stays as it was.
    if (!obj.swigCMemOwn) {
      return obj.swigCPtr;
    }
    if (obj.HasOwner) {
      return obj.swigCPtr;
    }
    obj.DisownCMemory();
    return obj.swigCPtr;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtrAndOwnCMemory(Animation obj, MotionMixer owner) {
    if ((object)obj == null) {
      return new HandleRef(null, IntPtr.Zero);
    }
    if (obj.swigCMemOwn) {
      return obj.swigCPtr;
    }
    // Ownership is taken back only when the native side reports that this animation belongs to the
    // given mixer, so passing any other mixer leaves the flag untouched.
    if (Intermediary.Animation_GetOwnerMotionMixer(obj.swigCPtr) != MotionMixer.GetCPtr(owner).Handle) {
      return obj.swigCPtr;
    }
    obj.OwnCMemory();
    return obj.swigCPtr;
  }

  [Browsable(false)]
  public object Owner { get {
    // The owning motion mixer, when one exists, takes precedence over whatever owner the base
    // class reports.
    MotionMixer motionMixer = GetOwnerMotionMixer();
    if (motionMixer != null) {
      return motionMixer;
    }
    return base.Owner;
  } }

  /// <summary>
  /// The setter passes the value straight to SetWeight without checking it against the 0 to 1 range
  /// declared here.
  /// </summary>
  [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [ValueRange(0.0f, 1.0f)]
  public float Weight { get { return GetWeight(); } set { SetWeight(value); } }
  public int Layer { get { return GetLayer(); } set { SetLayer(value); } }

  [Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  sealed public class MotionPathCollection : IEnumerable<MotionPath>, IEnumerable, ICollection<MotionPath>, ICollection {
    /// <summary>
    /// The animation whose native motion path list this view reads and changes; the collection
    /// holds no items of its own.
    /// </summary>
    Animation owner_;
    internal MotionPathCollection(Animation owner) {
      owner_ = owner;
    }

    IEnumerator<MotionPath> IEnumerable<MotionPath>.GetEnumerator() {
      // Count is read once when enumeration starts, so paths added or removed during the loop do
      // not change its bounds.
      int count = owner_.GetMotionPathCount();
      for (int i = 0; i < count; i++) {
        yield return owner_.GetMotionPath(i);
      }
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return ((IEnumerable<MotionPath>) this).GetEnumerator();
    }

    public bool IsEmpty { get { return owner_.GetMotionPathCount() == 0; } }
    public int Count { get { return owner_.GetMotionPathCount(); } }

    bool ICollection.IsSynchronized { get { return false; } }
    object ICollection.SyncRoot { get { return this; } }

    public bool IsReadOnly { get { return false; } }

    public void Add(MotionPath item) {
      // Null paths and paths already owned elsewhere are refused, since adding hands ownership of
      // the native path to this animation.
      if (item == null || item.HasOwner) {
        throw new InvalidOperationException();
      } owner_.AddMotionPath(item);
    }

    public void AddRange(IEnumerable<MotionPath> collection) {
      foreach (var item in collection) Add(item);
    }

    public void Insert(int index, MotionPath item) {
      // index may equal the count, which appends; with 3 paths, 3 is accepted and 4 throws.
      if (index < 0 || index > owner_.GetMotionPathCount()) {
        throw new ArgumentOutOfRangeException("index");
      } if (item == null || item.HasOwner) {
        throw new InvalidOperationException();
      } owner_.InsertMotionPath(index, item);
    }

    public void Clear() {
      owner_.ClearMotionPaths();
    }

    public bool Contains(MotionPath item) {
      return owner_.GetIndexOfMotionPath(item) >= 0;
    }

    public void CopyTo(MotionPath[] array, int arrayIndex) {
      int count = owner_.GetMotionPathCount();
      // Worked bound: with 3 paths and an array of length 5, arrayIndex 2 passes because 2 + 3 =
      // 5, while 3 throws before anything is written.
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }
      for (int i = 0; i < count; i++) {
        array[arrayIndex + i] = owner_.GetMotionPath(i);
      }
    }

    void ICollection.CopyTo(Array array, int arrayIndex) {
      int count = owner_.GetMotionPathCount();
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }
      for (int i = 0; i < count; i++) {
        array.SetValue(owner_.GetMotionPath(i), arrayIndex + i);
      }
    }

    public bool Remove(MotionPath item) {
      // Removal lets the path's proxy take ownership back when this animation is its owner, and
      // returns the native result.
      return owner_.RemoveMotionPath(item);
    }

    public void RemoveAt(int index) {
      if (index < 0 || index >= owner_.GetMotionPathCount()) {
        throw new ArgumentOutOfRangeException("index");
      } owner_.RemoveMotionPathAt(index);
    }

    public int IndexOf(MotionPath item) {
      return owner_.GetIndexOfMotionPath(item);
    }

    public MotionPath this[int index] { get {
      // Indices are checked against the live native count before the lookup, so an out-of-range
      // index throws here rather than reaching native code.
      if (index < 0 || index >= owner_.GetMotionPathCount()) {
        throw new ArgumentOutOfRangeException("index");
      } return owner_.GetMotionPath(index);
    } }

    public MotionPath[] ToArray() {
      int count = owner_.GetMotionPathCount();
      var array = new MotionPath[count];
      for (int i = 0; i < count; i++) {
        array[i] = owner_.GetMotionPath(i);
      }
      return array;
    }
  }

  public MotionPathCollection MotionPaths { get {
    // One collection view is made lazily and reused, since it keeps no state besides the
    // animation.
    if (motionPaths_ == null) {
      motionPaths_ = new MotionPathCollection(this);
    }
    return motionPaths_;
  } }

  MotionPathCollection motionPaths_ = null;
  public float TimeOffset { get { return GetTimeOffset(); } set { SetTimeOffset(value); } }
  public float TimeScaleFactor { get { return GetTimeScaleFactor(); } set { SetTimeScaleFactor(value); } }
  /// <summary>
  /// RefreshProperties.All asks a property grid to re-read all properties after this one is set, so
  /// values shown for the other timing properties are refreshed.
  /// </summary>
  [RefreshProperties(RefreshProperties.All)] public float StartTime { get { return GetStartTime(); } set { SetStartTime(value); } }
  [RefreshProperties(RefreshProperties.All)] public float EndTime { get { return GetEndTime(); } set { SetEndTime(value); } }
  /// <summary>
  /// Browsable(false) hides these lengths from the property grid while keeping them settable from
  /// code.
  /// </summary>
  [Browsable(false)] public float TimeLength { get { return GetTimeLength(); } set { SetTimeLength(value); } }
  [RefreshProperties(RefreshProperties.All)] public float FirstFrame { get { return GetFirstFrame(); } set { SetFirstFrame(value); } }
  [RefreshProperties(RefreshProperties.All)] public float LastFrame { get { return GetLastFrame(); } set { SetLastFrame(value); } }
  [Browsable(false)] public float FrameLength { get { return GetFrameLength(); } set { SetFrameLength(value); } }
  public float FrameRate { get { return GetFrameRate(); } set { SetFrameRate(value); } }
  public AnimationPlayMode PlayMode { get { return GetPlayMode(); } set { SetPlayMode(value); } }
  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool AutoAdvance { get { return GetAutoAdvance(); } set { SetAutoAdvance(value); } }
  public override Controller Clone() {
    IntPtr cPtr = Intermediary.Animation_Clone(swigCPtr);
    // Clone yields a new native copy, and the proxy built for it owns it, so disposing the clone
    // deletes only the copy.
    Animation ret = (cPtr == IntPtr.Zero) ? null : Animation.GetProxy(cPtr, true);
    return ret;
  }

  MotionMixer GetOwnerMotionMixer() {
    IntPtr cPtr = Intermediary.Animation_GetOwnerMotionMixer(swigCPtr);
    // The mixer proxy is non-owning, so disposing it never deletes the mixer.
    MotionMixer ret = (cPtr == IntPtr.Zero) ? null : MotionMixer.GetProxy(cPtr, false);
    return ret;
  }

  float GetWeight() {
    float ret = Intermediary.Animation_GetWeight(swigCPtr);
    return ret;
  }

  void SetWeight(float weight) {
    Intermediary.Animation_SetWeight(swigCPtr, weight);
  }

  int GetLayer() {
    int ret = Intermediary.Animation_GetLayer(swigCPtr);
    return ret;
  }

  void SetLayer(int layer) {
    Intermediary.Animation_SetLayer(swigCPtr, layer);
  }

  int GetMotionPathCount() {
    int ret = Intermediary.Animation_GetMotionPathCount(swigCPtr);
    return ret;
  }

  int GetIndexOfMotionPath(MotionPath motionPath) {
    int ret = Intermediary.Animation_GetIndexOfMotionPath(swigCPtr, MotionPath.GetCPtr(motionPath));
    return ret;
  }

  MotionPath GetMotionPath(int index) {
    IntPtr cPtr = Intermediary.Animation_GetMotionPath(swigCPtr, index);
    // Paths returned here are non-owning proxies; the animation keeps ownership of the native
    // path.
    MotionPath ret = (cPtr == IntPtr.Zero) ? null : MotionPath.GetProxy(cPtr, false);
    return ret;
  }

  void AddMotionPath(MotionPath DISOWN) {
    // The path's proxy gives up ownership before the native add, unless it already has an owner,
    // so the native animation becomes responsible for deleting it.
    Intermediary.Animation_AddMotionPath(swigCPtr, MotionPath.GetCPtrAndDisownCMemory(DISOWN));
  }

  void InsertMotionPath(int index, MotionPath DISOWN) {
    Intermediary.Animation_InsertMotionPath(swigCPtr, index, MotionPath.GetCPtrAndDisownCMemory(DISOWN));
  }

  bool RemoveMotionPath(MotionPath OWN) {
    bool ret = Intermediary.Animation_RemoveMotionPath(swigCPtr, MotionPath.GetCPtrAndOwnCMemory(OWN, this));
    return ret;
  }

  void RemoveMotionPathAt(int index) {
    Intermediary.Animation_RemoveMotionPathAt(swigCPtr, index);
  }

  void ClearMotionPaths() {
    Intermediary.Animation_ClearMotionPaths(swigCPtr);
  }

  float GetTimeOffset() {
    float ret = Intermediary.Animation_GetTimeOffset(swigCPtr);
    return ret;
  }

  void SetTimeOffset(float offset) {
    Intermediary.Animation_SetTimeOffset(swigCPtr, offset);
  }

  float GetTimeScaleFactor() {
    float ret = Intermediary.Animation_GetTimeScaleFactor(swigCPtr);
    return ret;
  }

  void SetTimeScaleFactor(float factor) {
    Intermediary.Animation_SetTimeScaleFactor(swigCPtr, factor);
  }

  /// <summary>
  /// new hides Controller.Advance, so a call through a Controller reference does not reach this
  /// method.
  /// </summary>
  public new void Advance(float deltaTime) {
    Intermediary.Animation_Advance(swigCPtr, deltaTime);
  }

  float GetStartTime() {
    float ret = Intermediary.Animation_GetStartTime(swigCPtr);
    return ret;
  }

  void SetStartTime(float startTime) {
    Intermediary.Animation_SetStartTime(swigCPtr, startTime);
  }

  float GetFirstFrame() {
    float ret = Intermediary.Animation_GetFirstFrame(swigCPtr);
    return ret;
  }

  void SetFirstFrame(float firstFrame) {
    Intermediary.Animation_SetFirstFrame(swigCPtr, firstFrame);
  }

  float GetEndTime() {
    float ret = Intermediary.Animation_GetEndTime(swigCPtr);
    return ret;
  }

  void SetEndTime(float endTime) {
    Intermediary.Animation_SetEndTime(swigCPtr, endTime);
  }

  float GetLastFrame() {
    float ret = Intermediary.Animation_GetLastFrame(swigCPtr);
    return ret;
  }

  void SetLastFrame(float lastFrame) {
    Intermediary.Animation_SetLastFrame(swigCPtr, lastFrame);
  }

  public void SetPlayInterval(float startTime, float endTime) {
    Intermediary.Animation_SetPlayInterval(swigCPtr, startTime, endTime);
  }

  public void SetPlayIntervalInFrames(float firstFrame, float lastFrame) {
    Intermediary.Animation_SetPlayIntervalInFrames(swigCPtr, firstFrame, lastFrame);
  }

  float GetTimeLength() {
    float ret = Intermediary.Animation_GetTimeLength(swigCPtr);
    return ret;
  }

  void SetTimeLength(float duration) {
    Intermediary.Animation_SetTimeLength(swigCPtr, duration);
  }

  float GetFrameLength() {
    float ret = Intermediary.Animation_GetFrameLength(swigCPtr);
    return ret;
  }

  void SetFrameLength(float frameLength) {
    Intermediary.Animation_SetFrameLength(swigCPtr, frameLength);
  }

  float GetFrameRate() {
    float ret = Intermediary.Animation_GetFrameRate(swigCPtr);
    return ret;
  }

  void SetFrameRate(float frameRate) {
    Intermediary.Animation_SetFrameRate(swigCPtr, frameRate);
  }

  AnimationPlayMode GetPlayMode() {
    // The play mode crosses the native boundary as an int and is cast back to the enum without a
    // range check.
    AnimationPlayMode ret = (AnimationPlayMode)Intermediary.Animation_GetPlayMode(swigCPtr);
    return ret;
  }

  void SetPlayMode(AnimationPlayMode playMode) {
    Intermediary.Animation_SetPlayMode(swigCPtr, (int)playMode);
  }

  bool GetAutoAdvance() {
    bool ret = Intermediary.Animation_GetAutoAdvance(swigCPtr);
    return ret;
  }

  void SetAutoAdvance(bool autoAdvance) {
    Intermediary.Animation_SetAutoAdvance(swigCPtr, autoAdvance);
  }
}
}
