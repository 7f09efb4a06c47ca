/*
 * Wraps the native sound system. A wrapper owns or refers to a native object and forwards
 * playback, gain, suspension, caching and debug calls to native code. Wrappers for objects this
 * side does not own are cached by address, and disposal or ownership changes keep that cache and
 * the finalizer in step. The current system and the active environment are read back from native
 * code as non-owning wrappers, so dropping them never frees native state. Setting the active
 * environment first checks that the environment belongs to this system.
 */
using System;
using System.Runtime.InteropServices;

namespace Engine.Audio {

public class SoundSystem : IDisposable {
  private static global::System.Collections.Generic.Dictionary<IntPtr, SoundSystem> proxies;

  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal bool swigCMemOwn;

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal SoundSystem(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
    if (!swigCMemOwn)
      GC.SuppressFinalize(this);
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(SoundSystem obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal void OwnCMemory() {
    if (!swigCMemOwn) {
      // Taking ownership removes the wrapper from the non-owning cache and turns back on the
      // finalizer that the constructor suppressed.
      InvalidateProxy(swigCPtr.Handle);
      swigCMemOwn = true;
      GC.ReRegisterForFinalize(this);
    }
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal void DisownCMemory() {
    if (swigCMemOwn) {
      swigCMemOwn = false;
      // After ownership is given up, the finalizer is turned off, and deleting the native object
      // is left to the native side.
      GC.SuppressFinalize(this);
    }
  }

  public void Dispose() {
    bool owned = swigCMemOwn;
    // Captured before Dispose(true), which clears both the flag and the pointer.
    IntPtr address = swigCPtr.Handle;

    Dispose(true);

    if (owned) {
      GC.SuppressFinalize(this);
    } else {
      InvalidateProxy(address);
    }
  }

  protected virtual void Dispose(bool disposing) {
    if (swigCPtr.Handle != IntPtr.Zero) {
      // Explicit disposal and finalization both delete only when owned.
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
    }
  }

  [global::System.ComponentModel.Browsable(false), global::Engine.Framework.NonSerializable]
  public bool IsDisposed {
    get {
      return swigCPtr.Handle == IntPtr.Zero;
    }
  }

  public static bool operator ==(SoundSystem lhs, SoundSystem rhs) {
    if (ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(SoundSystem lhs, SoundSystem rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == other as SoundSystem;
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }
    
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static SoundSystem GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero) {
      return null;
    }
    if (cMemoryOwn) {
      return new SoundSystem(cPtr, true);
    }
    if (proxies == null)
      proxies = new global::System.Collections.Generic.Dictionary<IntPtr, SoundSystem>();
    SoundSystem result;
    if (!proxies.TryGetValue(cPtr, out result)) {
      result = new SoundSystem(cPtr, false);
      // Reaching 1024 cached wrappers clears the whole cache before the new one is added.
      if (proxies.Count >= 1024)
        proxies.Clear();
      proxies.Add(cPtr, result);
    }
    return result;
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal virtual void InvalidateProxy(IntPtr cPtr) {
    if (cPtr == IntPtr.Zero || proxies == null)
      return;
    proxies.Remove(cPtr);
  }

  ~SoundSystem() {
    Dispose(false);
  }

  internal virtual void Delete() {
    Intermediary.delete_SoundSystem(swigCPtr);
  }

  public static SoundSystem Current {
    get {
      return GetCurrent();
    }
  }

  [global::System.ComponentModel.Browsable(false)]
  public Environment ActiveEnvironment {
    set {
      // No check is made for null, which clears the active environment, or for the environment
      // already active. Any other environment whose SoundSystem differs throws. The comparison
      // uses this class's == operator, so native addresses are compared, not wrapper references.
      if (value != null && value != GetActiveEnvironment() && value.SoundSystem != this) {
        throw new InvalidOperationException();
      }

      SetActiveEnvironment(value);
    }
    get {
      return GetActiveEnvironment();
    }
  }

  [global::System.ComponentModel.Browsable(false)]
  public bool IsSuspended {
    get {
      return IsSuspended_();
    }
  }

  public SoundSystem() : this(Intermediary.new_SoundSystem(), true) {
  }

  private static SoundSystem GetCurrent() {
    IntPtr cPtr = Intermediary.SoundSystem_GetCurrent();
    SoundSystem ret = null;
    if (cPtr != IntPtr.Zero) {
      // Type id 2 selects the ALSoundSystem wrapper and 1 the plain one; other ids yield null. The
      // wrapper never owns the current system.
      switch (TypeId.GetSoundSystemTypeId(cPtr)) {
      case 1:
        ret = SoundSystem.GetProxy(cPtr, false);
        break;
      case 2:
        ret = ALSoundSystem.GetProxy(cPtr, false);
        break;
      }
    }
    return ret;
  }

  public void MakeCurrent() {
    Intermediary.SoundSystem_MakeCurrent(swigCPtr);
  }

  public float GetGain(int category) {
    float ret = Intermediary.SoundSystem_GetGain(swigCPtr, category);
    return ret;
  }

  public void SetGain(int category, float gain) {
    Intermediary.SoundSystem_SetGain(swigCPtr, category, gain);
  }

  private Environment GetActiveEnvironment() {
    IntPtr cPtr = Intermediary.SoundSystem_GetActiveEnvironment(swigCPtr);
    // The active environment is wrapped without ownership, so disposing it leaves the native
    // environment alone.
    Environment ret = (cPtr == IntPtr.Zero) ? null : Environment.GetProxy(cPtr, false);
    return ret;
  }

  private void SetActiveEnvironment(Environment environment) {
    // A null environment is passed as a zero handle through GetCPtr.
    Intermediary.SoundSystem_SetActiveEnvironment(swigCPtr, Environment.GetCPtr(environment));
  }

  public void ClearAutoVoices() {
    Intermediary.SoundSystem_ClearAutoVoices(swigCPtr);
  }

  public void Play(string name, float bufferLength, float gain) {
    Intermediary.SoundSystem_Play__SWIG_0(swigCPtr, name, bufferLength, gain);
  }

  public void Play(string name, float bufferLength) {
    Intermediary.SoundSystem_Play__SWIG_1(swigCPtr, name, bufferLength);
  }

  public void Play(string name) {
    Intermediary.SoundSystem_Play__SWIG_2(swigCPtr, name);
  }

  public void ClearAutoPlayers() {
    Intermediary.SoundSystem_ClearAutoPlayers(swigCPtr);
  }

  private bool IsSuspended_() {
    bool ret = Intermediary.SoundSystem_IsSuspended_(swigCPtr);
    return ret;
  }

  public void Suspend() {
    Intermediary.SoundSystem_Suspend(swigCPtr);
  }

  public void Resume() {
    Intermediary.SoundSystem_Resume(swigCPtr);
  }

  public void Process() {
    Intermediary.SoundSystem_Process(swigCPtr);
  }

  public void Defer() {
    Intermediary.SoundSystem_Defer(swigCPtr);
  }

  public void Commit() {
    Intermediary.SoundSystem_Commit(swigCPtr);
  }

  public void PreloadSound(string name) {
    Intermediary.SoundSystem_PreloadSound(swigCPtr, name);
  }

  public bool EmptySoundCache() {
    bool ret = Intermediary.SoundSystem_EmptySoundCache(swigCPtr);
    // The result comes straight from the native call.
    return ret;
  }

  public string GetDebugLog(bool verbose) {
    return Intermediary.SoundSystem_GetDebugLog__SWIG_0(swigCPtr, verbose);
  }

  public string GetDebugLog() {
    return Intermediary.SoundSystem_GetDebugLog__SWIG_1(swigCPtr);
  }

}

}
