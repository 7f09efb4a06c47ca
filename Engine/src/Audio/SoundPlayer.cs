/*
 * Wraps a native sound player object reached through the handle in swigCPtr: each public property
 * and method forwards to an Intermediary call that takes that handle. The swigCMemOwn flag decides
 * whether Dispose or the finalizer deletes the native object. Wrappers that do not own their
 * object are cached per native pointer in a static dictionary, so GetProxy hands back the same
 * wrapper for the same pointer. Equality and hashing compare native handles rather than wrapper
 * references.
 */
namespace Engine.Audio {

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

public class SoundPlayer : IDisposable {
  private HandleRef swigCPtr;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal SoundPlayer(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
    if (!swigCMemOwn) {
      GC.SuppressFinalize(this);
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(SoundPlayer obj) {
    // A null wrapper maps to a zero handle, so native calls get a null pointer instead of a
    // NullReferenceException here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal bool swigCMemOwn;
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void OwnCMemory() {
    if(!swigCMemOwn) {
      InvalidateProxy(swigCPtr.Handle);
      swigCMemOwn = true;
      System.GC.ReRegisterForFinalize(this);
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal void DisownCMemory() {
    if(swigCMemOwn) {
      GC.SuppressFinalize(this);
      swigCMemOwn = false;
    }
  }

  public void Dispose() {
    // The flag and handle are read first because Dispose(true) clears both.
    bool bDidOwnCMemory = swigCMemOwn;
    IntPtr _swigCPtrValue = swigCPtr.Handle;
    Dispose(true);
    if(bDidOwnCMemory) {
      GC.SuppressFinalize(this);
    } else {
      // A non-owning wrapper may still sit in the cache; removing it stops GetProxy from returning
      // a disposed wrapper with a zero handle.
      InvalidateProxy(_swigCPtrValue);
    }
  }
  protected virtual void Dispose(bool disposing) {
    // Repeat calls find a zero handle and do nothing.
    if (swigCPtr.Handle != IntPtr.Zero) {
      // An explicit Dispose and the finalizer delete only owned objects.
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }
  [Engine.Framework.NonSerializable]
  [Browsable(false)]
  public bool IsDisposed {
    get { return swigCPtr.Handle == IntPtr.Zero; }
  }

    /// <summary>
    /// Two separate wrappers over the same native pointer compare equal; two disposed wrappers both
    /// hold a zero handle and also compare equal.
    /// </summary>
    public static bool operator ==(SoundPlayer lhs, SoundPlayer rhs) {
	    if (object.ReferenceEquals(lhs, rhs)) {
		    return true;
	    }
	    if (object.ReferenceEquals(lhs, null) || object.ReferenceEquals(rhs, null)) {
		    return false;
	    }
	    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
    }

    public static bool operator !=(SoundPlayer lhs, SoundPlayer rhs) {
	    return !(lhs == rhs);
    }

    public override bool Equals(object other) {
	    // A non-SoundPlayer argument becomes null through the as cast, so the result is false.
	    return (this == other as SoundPlayer);
    }

    public override int GetHashCode() {
	    // Matches the == rule; once disposed the value becomes the zero handle's hash.
	    return swigCPtr.Handle.GetHashCode();
    }
  /// <summary>
  /// Created lazily on the first non-owning lookup and holds only non-owning wrappers.
  /// </summary>
  private static Dictionary<IntPtr, SoundPlayer> proxies;
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static SoundPlayer GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    // A zero pointer yields null. An owning request always gets a fresh, uncached wrapper. A
    // non-owning request reuses the cached wrapper. When the cache already holds 1024 entries, it
    // is emptied before the new one is added, so earlier pointers get new wrappers on their next
    // lookup.
    if (cPtr == IntPtr.Zero) {
      return null;
    }
    if (cMemoryOwn) {
      return new SoundPlayer(cPtr, true);
    } else {
      if (proxies == null) {
        proxies = new Dictionary<IntPtr, SoundPlayer>();
      }
      SoundPlayer ret;
      if (!proxies.TryGetValue(cPtr, out ret)) {
        ret = new SoundPlayer(cPtr, false);
        if (proxies.Count >= 1024) {
          proxies.Clear();
        }
        proxies.Add(cPtr, ret);
      }
      return ret;
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal virtual void InvalidateProxy(IntPtr cPtr) {
    if (cPtr != IntPtr.Zero && proxies != null) {
      proxies.Remove(cPtr);
    }
  }

  ~SoundPlayer() {
    // Deletes the native object only if this wrapper still owns it.
    Dispose(false);
  }

  internal virtual void Delete() {
    Intermediary.delete_SoundPlayer(swigCPtr);
  }

  public string Name {
    get {
      return GetName();
    }
  }

  public float BufferLength {
    get {
      return GetBufferLength();
    }
  }

  [Browsable(false)]
  public SoundSystem SoundSystem {
    get {
      return GetSoundSystem();
    }
  }

  public float Gain {
    set {
      SetGain(value);
    }
    get {
      return GetGain();
    }
  }

  public int Category {
    set {
      SetCategory(value);
    }
    get {
      return GetCategory();
    }
  }

  public int SampleLength {
    get {
      return GetSampleLength();
    }
  }

  [Browsable(false)]
  public float TimeLength {
    get {
      return GetTimeLength();
    }
  }

  public bool Looping {
    set {
      SetLooping(value);
    }
    get {
      return GetLooping();
    }
  }

  public int LoopStart {
    set {
      SetLoopStart(value);
    }
    get {
      return GetLoopStart();
    }
  }

  public int LoopEnd {
    set {
      SetLoopEnd(value);
    }
    get {
      return GetLoopEnd();
    }
  }

  [Browsable(false)]
  public bool Playing {
    set {
      // False pauses rather than stops.
      if (value)
      Play();
      else
      Pause();
    }
    get {
      return IsPlaying();
    }
  }

  [Browsable(false)]
  public bool IsSuspended {
    get {
      return IsSuspended_();
    }
  }

  /// <summary>
  /// The native constructor runs before this body, and the new wrapper owns its result. A native
  /// error is left as a pending exception and thrown here.
  /// </summary>
  public SoundPlayer(string name, float bufferLength, bool standalone) : this(Intermediary.new_SoundPlayer__SWIG_0(name, bufferLength, standalone), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public SoundPlayer(string name, float bufferLength) : this(Intermediary.new_SoundPlayer__SWIG_1(name, bufferLength), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public SoundPlayer(string name) : this(Intermediary.new_SoundPlayer__SWIG_2(name), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public SoundPlayer Clone() {
    // The copy is a new native object owned by the returned wrapper, so the caller is responsible
    // for disposing it.
    IntPtr cPtr = Intermediary.SoundPlayer_Clone(swigCPtr);
    SoundPlayer ret = (cPtr == IntPtr.Zero) ? null : SoundPlayer.GetProxy(cPtr, true);
    return ret;
  }

  private string GetName() {
    // Reads the returned pointer as an ANSI string; a zero pointer gives null.
    return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Intermediary.SoundPlayer_GetName(swigCPtr));
  }

  private SoundSystem GetSoundSystem() {
    IntPtr cPtr = Intermediary.SoundPlayer_GetSoundSystem(swigCPtr);
    SoundSystem ret = null;
    if (cPtr != IntPtr.Zero) {
      // The native type id picks the wrapper class, so an ALSoundSystem object gets an
      // ALSoundSystem wrapper. Both are non-owning and cached; an id matching neither case leaves
      // null.
      switch (TypeId.GetSoundSystemTypeId(cPtr)) {
        case (int)SoundSystemTypeIds.Type.SoundSystem:
        ret = Audio.SoundSystem.GetProxy(cPtr, false);
        break;
        case (int)SoundSystemTypeIds.Type.ALSoundSystem:
        ret = ALSoundSystem.GetProxy(cPtr, false);
        break;
      }
    }
    return ret;
  }

  private float GetBufferLength() {
    float ret = Intermediary.SoundPlayer_GetBufferLength(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Public, while the BufferLength property exposes only a getter.
  /// </summary>
  public void SetBufferLength(float length) {
    Intermediary.SoundPlayer_SetBufferLength(swigCPtr, length);
  }

  private float GetGain() {
    float ret = Intermediary.SoundPlayer_GetGain(swigCPtr);
    return ret;
  }

  private void SetGain(float gain) {
    Intermediary.SoundPlayer_SetGain(swigCPtr, gain);
  }

  private int GetCategory() {
    int ret = Intermediary.SoundPlayer_GetCategory(swigCPtr);
    return ret;
  }

  private void SetCategory(int category) {
    Intermediary.SoundPlayer_SetCategory(swigCPtr, category);
  }

  private int GetSampleLength() {
    int ret = Intermediary.SoundPlayer_GetSampleLength(swigCPtr);
    return ret;
  }

  private float GetTimeLength() {
    float ret = Intermediary.SoundPlayer_GetTimeLength(swigCPtr);
    return ret;
  }

  private bool GetLooping() {
    bool ret = Intermediary.SoundPlayer_GetLooping(swigCPtr);
    return ret;
  }

  private void SetLooping(bool looping) {
    Intermediary.SoundPlayer_SetLooping(swigCPtr, looping);
  }

  private int GetLoopStart() {
    int ret = Intermediary.SoundPlayer_GetLoopStart(swigCPtr);
    return ret;
  }

  private void SetLoopStart(int loopStart) {
    Intermediary.SoundPlayer_SetLoopStart(swigCPtr, loopStart);
  }

  private int GetLoopEnd() {
    int ret = Intermediary.SoundPlayer_GetLoopEnd(swigCPtr);
    return ret;
  }

  private void SetLoopEnd(int loopEnd) {
    Intermediary.SoundPlayer_SetLoopEnd(swigCPtr, loopEnd);
  }

  private bool IsPlaying() {
    bool ret = Intermediary.SoundPlayer_IsPlaying(swigCPtr);
    return ret;
  }

  public void Play() {
    Intermediary.SoundPlayer_Play(swigCPtr);
  }

  public void Pause() {
    Intermediary.SoundPlayer_Pause(swigCPtr);
  }

  public void Stop() {
    Intermediary.SoundPlayer_Stop(swigCPtr);
  }

  public void Rewind() {
    Intermediary.SoundPlayer_Rewind(swigCPtr);
  }

  private bool IsSuspended_() {
    bool ret = Intermediary.SoundPlayer_IsSuspended_(swigCPtr);
    return ret;
  }

  public void Suspend() {
    Intermediary.SoundPlayer_Suspend(swigCPtr);
  }

  public void Resume() {
    Intermediary.SoundPlayer_Resume(swigCPtr);
  }

  public bool Update() {
    bool ret = Intermediary.SoundPlayer_Update(swigCPtr);
    return ret;
  }

}

}
