/*
 * Wraps a native audio environment in a managed proxy. Every property and method passes the held
 * native handle through AudioPINVOKE, and the object keeps little state of its own beyond that
 * handle, an ownership flag and two lazily made collection views. Proxies for pointers returned by
 * native calls are looked up in, or added to, a small static cache by GetProxy, while the public
 * constructors create and own a fresh native object. Dispose, also run by the finalizer, drops the
 * cache entry and deletes the native object only when this proxy owns it. VoiceCollection and
 * ListenerCollection expose the private voice and listener calls through the standard collection
 * interfaces, checking bounds and ownership in managed code before forwarding.
 */
namespace Engine.Audio {

using System;
using System.Runtime.InteropServices;

public class AudioEnvironment : IDisposable {
  /// <summary>
  /// Upper bound on cached proxies. Once this many are held, GetProxy empties the whole cache
  /// instead of evicting single entries.
  /// </summary>
  internal const int maxProxies = 64;
  /// <summary>
  /// Maps a native pointer to the proxy already made for it, so repeated lookups of the same
  /// pointer return the same managed object. GetProxy creates it on first use.
  /// </summary>
  static System.Collections.Generic.Dictionary<IntPtr, AudioEnvironment> proxies;
  internal HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native object. It is cleared just before the delete call.
  /// </summary>
  internal bool swigCMemOwn;
  private VoiceCollection voices_;
  private ListenerCollection listeners_;
  /// <summary>
  /// Only wraps the pointer. It does not register the proxy in the cache, which only GetProxy does.
  /// </summary>
  internal AudioEnvironment(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AudioEnvironment obj) {
    // A null proxy maps to a zero handle, so native calls receive a null pointer instead of this
    // code throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Equality is by native pointer, not by managed reference, so two distinct proxies over the same
  /// native object compare equal. The reference check comes first and also covers the case where
  /// both sides are null.
  /// </summary>
  public static bool operator==(AudioEnvironment lhs, AudioEnvironment rhs) {
    if (ReferenceEquals(lhs, rhs))
        return true;
    // The casts to object keep the null tests from recursing into this operator.
    if (((object)lhs == null) || ((object)rhs == null))
        return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator!=(AudioEnvironment lhs, AudioEnvironment rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    // An argument that is not an AudioEnvironment becomes null through as, so it compares unequal
    // to this instance.
    return this == (other as AudioEnvironment);
  }

  public override int GetHashCode() {
    // Hashes the same handle that == compares, so hashing agrees with equality.
    return swigCPtr.Handle.GetHashCode();
  }

  /// <summary>
  /// Returns null for a zero pointer, otherwise the cached proxy for cPtr or a new one. On a cache
  /// hit cMemoryOwn is not consulted, so the proxy keeps the ownership flag it was created with.
  /// </summary>
  internal static AudioEnvironment GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero)
        return null;
    if (proxies == null)
        proxies = new System.Collections.Generic.Dictionary<IntPtr, AudioEnvironment>(maxProxies);
    AudioEnvironment ret;
    if (!proxies.TryGetValue(cPtr, out ret))
    {
      ret = new AudioEnvironment(cPtr, cMemoryOwn);
      // Example: with 64 entries cached, adding a 65th pointer first clears all 64, leaving a
      // count of 1. Later lookups of the cleared pointers then create new proxy objects, each with
      // the ownership flag passed on that call.
      if (proxies.Count >= maxProxies)
          proxies.Clear();
      proxies.Add(cPtr, ret);
    }
    return ret;
  }


  /// <summary>
  /// The finalizer reuses Dispose, so the same ownership rule decides whether the native object is
  /// deleted.
  /// </summary>
  ~AudioEnvironment() {
    Dispose();
  }

  public virtual void Dispose() {
    // A zero handle means the object was already disposed or never wrapped, so repeated Dispose
    // calls only suppress finalization.
    if(swigCPtr.Handle != IntPtr.Zero) {
      if (proxies != null)
          proxies.Remove(swigCPtr.Handle);
      if (swigCMemOwn) {
        swigCMemOwn = false;
        AudioPINVOKE.delete_AudioEnvironment(swigCPtr);
      }
      // Zeroing the handle lets this block run only once, and later calls on this proxy pass a
      // null pointer.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    GC.SuppressFinalize(this);
  }

  /// <inheritdoc />
  public string Name {
    get { return GetName(); }
    set { SetName(value); }
  }

  /// <inheritdoc />
  [System.ComponentModel.Browsable(false)]
  public SoundSystem SoundSystem {
    get { return GetSoundSystem(); }
  }

  /// <inheritdoc />
  [System.ComponentModel.Browsable(false)]
  public bool IsActive {
    get { return InternalIsActive(); }
  }

  /// <inheritdoc />
  public VoiceCollection Voices {
    // The collection is created on first access and then reused. It holds only a back reference,
    // so every read goes to native code.
    get {
      if (voices_ == null)
      {
        voices_ = new VoiceCollection(this);
      }
      return voices_;
    }
  }

  /// <inheritdoc />
  public ListenerCollection Listeners {
    get {
      if (listeners_ == null)
      {
        listeners_ = new ListenerCollection(this);
      }
      return listeners_;
    }
  }

  /// <inheritdoc />
  [System.ComponentModel.Browsable(false)]
  public Listener ActiveListener {
    get {
      return GetActiveListener();
    }
    set {
      // Setting null, or setting the listener that is already active, always passes through. Any
      // other listener must have an Owner equal to this environment (by the pointer-based ==), or
      // InvalidOperationException is thrown before native code is called.
      if (value != null && value != GetActiveListener() && value.Owner != this)
      {
        throw new InvalidOperationException();
      }
      SetActiveListener(value);
    }
  }

  /// <inheritdoc />
  [System.ComponentModel.Browsable(false)]
  public float DistanceFactor {
    get { return GetDistanceFactor(); }
  }

  /// <inheritdoc />
  public float CutoffGain {
    get { return GetCutoffGain(); }
    set { SetCutoffGain(value); }
  }

  /// <inheritdoc />
  public RolloffModel RolloffModel {
    get { return GetRolloffModel(); }
    set { SetRolloffModel(value); }
  }

  /// <inheritdoc />
  public float RolloffFactor {
    get { return GetRolloffFactor(); }
    set { SetRolloffFactor(value); }
  }

  /// <inheritdoc />
  public float DopplerFactor {
    get { return GetDopplerFactor(); }
    set { SetDopplerFactor(value); }
  }

  /// <inheritdoc />
  public float SpeedOfSound {
    get { return GetSpeedOfSound(); }
    set { SetSpeedOfSound(value); }
  }

  /// <summary>
  /// Both public constructors create a native object and mark this proxy as owning it, so Dispose
  /// deletes it. They do not enter the proxy cache.
  /// </summary>
  public AudioEnvironment(string name) : this(AudioPINVOKE.new_AudioEnvironment__SWIG_0(name), true) {
  }

  public AudioEnvironment() : this(AudioPINVOKE.new_AudioEnvironment__SWIG_1(), true) {
  }

  public AudioEnvironment Clone() {
    IntPtr cPtr = AudioPINVOKE.AudioEnvironment_Clone(swigCPtr);
    // The copy is requested as an owning proxy, so disposing it deletes the native copy. A zero
    // pointer from native code gives null.
    AudioEnvironment ret = (cPtr == IntPtr.Zero) ? null : AudioEnvironment.GetProxy(cPtr, true);
    return ret;
  }

  private string GetName() {
    string ret = AudioPINVOKE.AudioEnvironment_GetName(swigCPtr);
    return ret;
  }

  private void SetName(string name) {
    AudioPINVOKE.AudioEnvironment_SetName(swigCPtr, name);
  }

  private SoundSystem GetSoundSystem() {
    IntPtr cPtr = AudioPINVOKE.AudioEnvironment_GetSoundSystem(swigCPtr);
    SoundSystem ret = null;
    if (cPtr != IntPtr.Zero)
    {
      // Picks the proxy type from the native type name. A name matching neither case leaves the
      // result null even when the pointer is non-zero, and both branches request non-owning
      // proxies.
      switch(CoreTypeId.GetSoundSystemTypeName(cPtr))
      {
      case "class SoundSystem":
        ret = SoundSystem.GetProxy(cPtr, false);
        break;
      case "class ALSoundSystem":
        ret = ALSoundSystem.GetProxy(cPtr, false);
        break;
      default:
        break;
      }
    }
    return ret;
  }

  private bool InternalIsActive() {
    bool ret = AudioPINVOKE.AudioEnvironment_InternalIsActive(swigCPtr);
    return ret;
  }

  public void Activate() {
    AudioPINVOKE.AudioEnvironment_Activate(swigCPtr);
  }

  private int GetVoiceCount() {
    int ret = AudioPINVOKE.AudioEnvironment_GetVoiceCount(swigCPtr);
    return ret;
  }

  private int GetIndexOfVoice(Voice voice) {
    int ret = AudioPINVOKE.AudioEnvironment_GetIndexOfVoice(swigCPtr, Voice.getCPtr(voice));
    return ret;
  }

  private Voice GetVoice(int index) {
    IntPtr cPtr = AudioPINVOKE.AudioEnvironment_GetVoice(swigCPtr, index);
    // Voices fetched by index here and by name in FindVoice are requested as non-owning proxies.
    Voice ret = (cPtr == IntPtr.Zero) ? null : Voice.GetProxy(cPtr, false);
    return ret;
  }

  private Voice FindVoice(string name) {
    IntPtr cPtr = AudioPINVOKE.AudioEnvironment_FindVoice(swigCPtr, name);
    Voice ret = (cPtr == IntPtr.Zero) ? null : Voice.GetProxy(cPtr, false);
    return ret;
  }

  private void AddVoice(Voice DISOWN) {
    // The voice pointer is obtained through getCPtrDisown. VoiceCollection.Add has already
    // rejected null voices and those with an owner.
    AudioPINVOKE.AudioEnvironment_AddVoice(swigCPtr, Voice.getCPtrDisown(DISOWN));
  }

  private bool RemoveVoice(Voice OWN) {
    // Passes this environment to getCPtrOwn along with the voice. The native result reports
    // whether the voice was removed, which VoiceCollection.Remove returns unchanged.
    bool ret = AudioPINVOKE.AudioEnvironment_RemoveVoice(swigCPtr, Voice.getCPtrOwn(OWN, this));
    return ret;
  }

  private Voice RemoveVoiceAt(int index) {
    IntPtr cPtr = AudioPINVOKE.AudioEnvironment_RemoveVoiceAt(swigCPtr, index);
    // Unlike GetVoice, the removed voice is requested with ownership true, so the caller receives
    // it as an owning proxy.
    Voice ret = (cPtr == IntPtr.Zero) ? null : Voice.GetProxy(cPtr, true);
    return ret;
  }

  private void ClearVoices() {
    AudioPINVOKE.AudioEnvironment_ClearVoices(swigCPtr);
  }

  /// <summary>
  /// Each Play overload calls its own native entry point with exactly the arguments it takes.
  /// </summary>
  public void Play(string name, float gain, float priority) {
    AudioPINVOKE.AudioEnvironment_Play__SWIG_0(swigCPtr, name, gain, priority);
  }

  public void Play(string name, float gain) {
    AudioPINVOKE.AudioEnvironment_Play__SWIG_1(swigCPtr, name, gain);
  }

  public void Play(string name) {
    AudioPINVOKE.AudioEnvironment_Play__SWIG_2(swigCPtr, name);
  }

  public void Play(string name, Engine.Math.Vector3 position, float attenuationDistance, float cutoffDistance, float gain, float priority) {
    // position is passed by reference to this method's own copy, so the caller's vector is
    // unaffected by the native call.
    AudioPINVOKE.AudioEnvironment_Play__SWIG_3(swigCPtr, name, ref position, attenuationDistance, cutoffDistance, gain, priority);
  }

  public void Play(string name, Engine.Math.Vector3 position, float attenuationDistance, float cutoffDistance, float gain) {
    AudioPINVOKE.AudioEnvironment_Play__SWIG_4(swigCPtr, name, ref position, attenuationDistance, cutoffDistance, gain);
  }

  public void Play(string name, Engine.Math.Vector3 position, float attenuationDistance, float cutoffDistance) {
    AudioPINVOKE.AudioEnvironment_Play__SWIG_5(swigCPtr, name, ref position, attenuationDistance, cutoffDistance);
  }

  public void Play(string name, Engine.Math.Vector3 position, float attenuationDistance) {
    AudioPINVOKE.AudioEnvironment_Play__SWIG_6(swigCPtr, name, ref position, attenuationDistance);
  }

  public void ClearAutoVoices() {
    AudioPINVOKE.AudioEnvironment_ClearAutoVoices(swigCPtr);
  }

  private int GetListenerCount() {
    int ret = AudioPINVOKE.AudioEnvironment_GetListenerCount(swigCPtr);
    return ret;
  }

  private int GetIndexOfListener(Listener listener) {
    int ret = AudioPINVOKE.AudioEnvironment_GetIndexOfListener(swigCPtr, Listener.getCPtr(listener));
    return ret;
  }

  /// <summary>
  /// Follows the voice pattern: index and name lookups return non-owning proxies, and
  /// RemoveListenerAt an owning one.
  /// </summary>
  private Listener GetListener(int index) {
    IntPtr cPtr = AudioPINVOKE.AudioEnvironment_GetListener(swigCPtr, index);
    Listener ret = (cPtr == IntPtr.Zero) ? null : Listener.GetProxy(cPtr, false);
    return ret;
  }

  private Listener FindListener(string name) {
    IntPtr cPtr = AudioPINVOKE.AudioEnvironment_FindListener(swigCPtr, name);
    Listener ret = (cPtr == IntPtr.Zero) ? null : Listener.GetProxy(cPtr, false);
    return ret;
  }

  private void AddListener(Listener DISOWN) {
    AudioPINVOKE.AudioEnvironment_AddListener(swigCPtr, Listener.getCPtrDisown(DISOWN));
  }

  private bool RemoveListener(Listener OWN) {
    bool ret = AudioPINVOKE.AudioEnvironment_RemoveListener(swigCPtr, Listener.getCPtrOwn(OWN, this));
    return ret;
  }

  private Listener RemoveListenerAt(int index) {
    IntPtr cPtr = AudioPINVOKE.AudioEnvironment_RemoveListenerAt(swigCPtr, index);
    Listener ret = (cPtr == IntPtr.Zero) ? null : Listener.GetProxy(cPtr, true);
    return ret;
  }

  private void ClearListeners() {
    AudioPINVOKE.AudioEnvironment_ClearListeners(swigCPtr);
  }

  private Listener GetActiveListener() {
    IntPtr cPtr = AudioPINVOKE.AudioEnvironment_GetActiveListener(swigCPtr);
    Listener ret = (cPtr == IntPtr.Zero) ? null : Listener.GetProxy(cPtr, false);
    return ret;
  }

  private void SetActiveListener(Listener listener) {
    // Called only after the ActiveListener setter's owner check. A null listener becomes a zero
    // pointer through getCPtr.
    AudioPINVOKE.AudioEnvironment_SetActiveListener(swigCPtr, Listener.getCPtr(listener));
  }

  private float GetDistanceFactor() {
    float ret = AudioPINVOKE.AudioEnvironment_GetDistanceFactor(swigCPtr);
    return ret;
  }

  private float GetCutoffGain() {
    float ret = AudioPINVOKE.AudioEnvironment_GetCutoffGain(swigCPtr);
    return ret;
  }

  private void SetCutoffGain(float gain) {
    AudioPINVOKE.AudioEnvironment_SetCutoffGain(swigCPtr, gain);
  }

  private RolloffModel GetRolloffModel() {
    // The enum crosses the native boundary as an int, and any int casts without error even if it
    // matches no named RolloffModel member.
    return (RolloffModel)AudioPINVOKE.AudioEnvironment_GetRolloffModel(swigCPtr);
  }

  private void SetRolloffModel(RolloffModel model) {
    AudioPINVOKE.AudioEnvironment_SetRolloffModel(swigCPtr, (int)model);
  }

  private float GetRolloffFactor() {
    float ret = AudioPINVOKE.AudioEnvironment_GetRolloffFactor(swigCPtr);
    return ret;
  }

  private void SetRolloffFactor(float factor) {
    AudioPINVOKE.AudioEnvironment_SetRolloffFactor(swigCPtr, factor);
  }

  private float GetDopplerFactor() {
    float ret = AudioPINVOKE.AudioEnvironment_GetDopplerFactor(swigCPtr);
    return ret;
  }

  private void SetDopplerFactor(float factor) {
    AudioPINVOKE.AudioEnvironment_SetDopplerFactor(swigCPtr, factor);
  }

  private float GetSpeedOfSound() {
    float ret = AudioPINVOKE.AudioEnvironment_GetSpeedOfSound(swigCPtr);
    return ret;
  }

  private void SetSpeedOfSound(float speed) {
    AudioPINVOKE.AudioEnvironment_SetSpeedOfSound(swigCPtr, speed);
  }

  [System.ComponentModel.Editor("Gde.Controls.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public sealed class VoiceCollection : System.Collections.Generic.ICollection<Voice>, System.Collections.ICollection {
    AudioEnvironment owner_;

    internal VoiceCollection(AudioEnvironment owner)
    {
      owner_ = owner;
    }
    /// <inheritdoc />
    System.Collections.Generic.IEnumerator<Voice> System.Collections.Generic.IEnumerable<Voice>.GetEnumerator()
    {
      // The count is read once when enumeration starts, and each step then fetches the voice at
      // index i.
      for(int i = 0, Count = owner_.GetVoiceCount(); i < Count; ++i)
      yield return (Voice)owner_.GetVoice(i);
    }
    /// <inheritdoc />
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return ((System.Collections.Generic.IEnumerable<Voice>)this).GetEnumerator();
    }
    /// <inheritdoc />
    public int Count
    {
      get { return owner_.GetVoiceCount(); }
    }
    /// <inheritdoc />
    public bool IsSynchronized
    {
      // Reports no thread synchronization, and SyncRoot returns the collection itself.
      get { return false; }
    }
    /// <inheritdoc />
    public object SyncRoot
    {
      get { return this; }
    }
    /// <inheritdoc />
    public bool IsReadOnly
    {
      get { return false; }
    }
    /// <summary>
    /// Find an element using a key.
    /// </summary>
    /// <param name="name">Key to be found.</param>
    /// <returns>The element if found, <c>null</c> if not found.</returns>
    public Voice FindByName(string name)
    {
      return owner_.FindVoice(name);
    }
    /// <inheritdoc />
    public void Add(Voice item)
    {
      // Throws InvalidOperationException for null and for any voice whose HasOwner is true, so a
      // voice already attached elsewhere is not added again.
      if (item == null || item.HasOwner)
      {
        throw new InvalidOperationException();
      }
      owner_.AddVoice(item);
    }
    /// <inheritdoc />
    public void Clear()
    {
      owner_.ClearVoices();
    }
    /// <inheritdoc />
    public bool Contains(Voice item)
    {
      // Relies on the native index being negative for a voice that is not present.
      return owner_.GetIndexOfVoice(item) >= 0;
    }
    /// <inheritdoc />
    public void CopyTo(Voice[] array, int arrayIndex)
    {
      int Count = owner_.GetVoiceCount();
      // Example: with 3 voices and an array of length 5, arrayIndex 2 fits (2 + 3 = 5) but
      // arrayIndex 3 throws. Multi-dimensional arrays are rejected through Rank.
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + Count > array.Length)
      {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }
      for (int i = 0; i < Count; ++i)
      {
        array[arrayIndex + i] = owner_.GetVoice(i);
      }
    }
    /// <inheritdoc />
    public void CopyTo(Array array, int arrayIndex)
    {
      int Count = owner_.GetVoiceCount();
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + Count > array.Length)
      {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }
      for (int i = 0; i < Count; ++i)
      {
        // SetValue checks the element type at run time, so an array that cannot hold a Voice
        // throws InvalidCastException.
        array.SetValue(owner_.GetVoice(i), arrayIndex + i);
      }
    }
    /// <inheritdoc />
    public bool Remove(Voice item)
    {
      return owner_.RemoveVoice(item);
    }
    /**
      * <summary>
      * Remove an object at the specified index from the collection and return it.
      * </summary>
      * <param name="index">Index of object to removed.</param>
      *
      * <exception cref="System.ArgumentOutOfRangeException">The index is outside the collection.</exception>
      */
    public Voice RemoveAt(int index)
    {
      // Bounds are checked in managed code against the current native count before removal is
      // requested. For example, with 2 voices, index 2 throws and index 1 is removed.
      if (index < 0 || index >= owner_.GetVoiceCount())
      {
        throw new ArgumentOutOfRangeException("index");
      }
      return owner_.RemoveVoiceAt(index);
    }
    /// <inheritdoc />
    public int IndexOf(Voice item)
    {
      return owner_.GetIndexOfVoice(item);
    }
    /// <inheritdoc />
    public Voice this[int index]
    {
      // A read-only indexer with no setter, so voices enter only through Add.
      get {
        if (index < 0 || index >= owner_.GetVoiceCount())
        {
          throw new ArgumentOutOfRangeException("index");
        }
        return owner_.GetVoice(index);
      }
    }
  }

  [System.ComponentModel.Editor("Gde.Controls.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public sealed class ListenerCollection : System.Collections.Generic.ICollection<Listener>, System.Collections.ICollection {
    AudioEnvironment owner_;

    internal ListenerCollection(AudioEnvironment owner)
    {
      owner_ = owner;
    }
    /// <inheritdoc />
    System.Collections.Generic.IEnumerator<Listener> System.Collections.Generic.IEnumerable<Listener>.GetEnumerator()
    {
      // The listener count is read once at the start, and each step fetches by index.
      for(int i = 0, Count = owner_.GetListenerCount(); i < Count; ++i)
      yield return (Listener)owner_.GetListener(i);
    }
    /// <inheritdoc />
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return ((System.Collections.Generic.IEnumerable<Listener>)this).GetEnumerator();
    }
    /// <inheritdoc />
    public int Count
    {
      get { return owner_.GetListenerCount(); }
    }
    /// <inheritdoc />
    public bool IsSynchronized
    {
      get { return false; }
    }
    /// <inheritdoc />
    public object SyncRoot
    {
      get { return this; }
    }
    /// <inheritdoc />
    public bool IsReadOnly
    {
      get { return false; }
    }
    /// <summary>
    /// Find an element using a key.
    /// </summary>
    /// <param name="name">Key to be found.</param>
    /// <returns>The element if found, <c>null</c> if not found.</returns>
    public Listener FindByName(string name)
    {
      return owner_.FindListener(name);
    }
    /// <inheritdoc />
    public void Add(Listener item)
    {
      // Refuses any listener whose HasOwner is true. Separately, the ActiveListener setter
      // requires a newly chosen listener to be owned by this environment.
      if (item == null || item.HasOwner)
      {
        throw new InvalidOperationException();
      }
      owner_.AddListener(item);
    }
    /// <inheritdoc />
    public void Clear()
    {
      owner_.ClearListeners();
    }
    /// <inheritdoc />
    public bool Contains(Listener item)
    {
      // A negative native index means the listener is absent.
      return owner_.GetIndexOfListener(item) >= 0;
    }
    /// <inheritdoc />
    public void CopyTo(Listener[] array, int arrayIndex)
    {
      int Count = owner_.GetListenerCount();
      // The same fit rule as for voices: arrayIndex plus the listener count may not exceed the
      // array length.
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + Count > array.Length)
      {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }
      for (int i = 0; i < Count; ++i)
      {
        array[arrayIndex + i] = owner_.GetListener(i);
      }
    }
    /// <inheritdoc />
    public void CopyTo(Array array, int arrayIndex)
    {
      int Count = owner_.GetListenerCount();
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + Count > array.Length)
      {
        throw new ArgumentOutOfRangeException("arrayIndex");
      }
      for (int i = 0; i < Count; ++i)
      {
        array.SetValue(owner_.GetListener(i), arrayIndex + i);
      }
    }
    /// <inheritdoc />
    public bool Remove(Listener item)
    {
      return owner_.RemoveListener(item);
    }
    /**
      * <summary>
      * Remove an object at the specified index from the collection and return it.
      * </summary>
      * <param name="index">Index of object to removed.</param>
      *
      * <exception cref="System.ArgumentOutOfRangeException">The index is outside the collection.</exception>
      */
    public Listener RemoveAt(int index)
    {
      // The index is checked against the current native listener count before RemoveListenerAt is
      // called.
      if (index < 0 || index >= owner_.GetListenerCount())
      {
        throw new ArgumentOutOfRangeException("index");
      }
      return owner_.RemoveListenerAt(index);
    }
    /// <inheritdoc />
    public int IndexOf(Listener item)
    {
      return owner_.GetIndexOfListener(item);
    }
    /// <inheritdoc />
    public Listener this[int index]
    {
      get {
        // Read-only, so listeners enter only through Add.
        if (index < 0 || index >= owner_.GetListenerCount())
        {
          throw new ArgumentOutOfRangeException("index");
        }
        return owner_.GetListener(index);
      }
    }
  }
}

}
