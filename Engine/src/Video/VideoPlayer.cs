/*
 * Wraps a native video player object behind a managed handle and forwards every property and
 * method to a matching Intermediary call. Each wrapper either owns the native object, and deletes
 * it on Dispose or finalization, or only borrows it. Borrowed wrappers are shared through a static
 * per-pointer cache, so repeated lookups of one native pointer return the same managed instance.
 * Ownership can move in either direction after construction, and every change keeps the finalizer
 * registration and the cache in step.
 */
namespace Engine.Video {

using System;
using System.Runtime.InteropServices;

public class VideoPlayer : IDisposable {
  private HandleRef swigCPtr;
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal bool swigCMemOwn;
  /// <summary>
  /// Cache of non-owning wrappers keyed by native pointer; it is created on first use and shared by
  /// all instances.
  /// </summary>
  private static System.Collections.Generic.Dictionary<System.IntPtr, VideoPlayer> proxies;

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal VideoPlayer(System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
    if (!swigCMemOwn) {
      global::System.GC.SuppressFinalize(this);
    }
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(VideoPlayer obj) {
    // A null wrapper maps to a zero handle, so native calls get a null pointer instead of a
    // managed exception.
    return ((object)obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal void OwnCMemory() {
    if (!swigCMemOwn) {
      // Once this wrapper owns the pointer it is dropped from the shared cache, so later lookups
      // build a new borrowed wrapper instead of sharing this owning one.
      InvalidateProxy(swigCPtr.Handle);
      swigCMemOwn = true;
      // Restores the finalizer so the native object is deleted even if Dispose is never called.
      global::System.GC.ReRegisterForFinalize(this);
    }
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal void DisownCMemory() {
    if (swigCMemOwn) {
      swigCMemOwn = false;
      global::System.GC.SuppressFinalize(this);
    }
  }

  public void Dispose() {
    // Ownership and the pointer are captured first because Dispose(true) clears both.
    bool owner = swigCMemOwn;
    global::System.IntPtr ptr = swigCPtr.Handle;
    Dispose(true);
    if (owner) {
      global::System.GC.SuppressFinalize(this);
    }
    else {
      // A borrowed wrapper is removed from the cache so GetProxy cannot hand out this now-zeroed
      // instance for that pointer again.
      InvalidateProxy(ptr);
    }
  }

  protected virtual void Dispose(bool disposing) {
    // The zero check makes repeated Dispose calls and a later finalizer run do nothing.
    if (swigCPtr.Handle != global::System.IntPtr.Zero) {
      // Only an owning wrapper calls Delete, whether from the finalizer or an explicit Dispose.
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
    }
  }

  [Engine.Framework.NonSerializable]
  [global::System.ComponentModel.Browsable(false)]
  public bool IsDisposed {
    get {
      return swigCPtr.Handle == global::System.IntPtr.Zero;
    }
  }

  public static bool operator == (VideoPlayer lhs, VideoPlayer rhs) {
    if (object.ReferenceEquals(lhs, rhs))
      return true;
    if ((object)lhs == null || (object)rhs == null)
      return false;
    // Wrappers are equal when they hold the same native pointer, even if they are different
    // managed objects.
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator != (VideoPlayer lhs, VideoPlayer rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == other as VideoPlayer;
  }

  public override int GetHashCode() {
    // Matches equality: the hash comes from the pointer alone, so it changes to that of zero after
    // disposal.
    return swigCPtr.Handle.GetHashCode();
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static VideoPlayer GetProxy(System.IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == global::System.IntPtr.Zero) {
      return null;
    }
    // Owning wrappers are never cached; each call with cMemoryOwn true creates a separate
    // instance.
    if (cMemoryOwn) {
      return new VideoPlayer(cPtr, true);
    }
    if (proxies == null) {
      proxies = new System.Collections.Generic.Dictionary<System.IntPtr, VideoPlayer>();
    }
    VideoPlayer proxy;
    if (!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new VideoPlayer(cPtr, false);
      const int cacheMaxSize = 1024;
      // The cache is bounded by clearing it outright: with 1024 entries, the next new pointer
      // empties it and then becomes its only entry. Wrappers evicted this way stay valid, but a
      // later lookup returns a different instance that still compares equal.
      if (proxies.Count >= cacheMaxSize) {
        proxies.Clear();
      }
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal virtual void InvalidateProxy(System.IntPtr cPtr) {
    if (cPtr != global::System.IntPtr.Zero && proxies != null) {
      proxies.Remove(cPtr);
    }
  }

  ~VideoPlayer() {
    Dispose(false);
  }

  internal virtual void Delete() {
    Intermediary.delete_VideoPlayer(swigCPtr);
  }

  public string Name { 
    get {
      return GetName();
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public Engine.Audio.SoundSystem SoundSystem { 
    get {
      return GetSoundSystem();
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public Engine.Graphics.Renderer Renderer { 
    get {
      return GetRenderer();
    } 
  }

  public float PostProcessingLevel { 
    get {
      return GetPostProcessingLevel();
    } 
    set {
      SetPostProcessingLevel(value);
    } 
  }

  public float Gain { 
    get {
      return GetGain();
    } 
    set {
      SetGain(value);
    } 
  }

  public bool AutoAspectRatio { 
    get {
      return GetAutoAspectRatio();
    } 
    set {
      SetAutoAspectRatio(value);
    } 
  }

  [global::System.ComponentModel.Browsable(false)]
  public bool Playing { 
    get {
      // Reads the live native state on every get, so the value can change without any set from
      // managed code.
      return IsPlaying();
    } 
    set {
      // Setting true calls Play and setting false calls Pause.
      if (value) {
        Play();
      } else {
        Pause();
      }
    } 
  }

  public VideoPlayer(System.IntPtr hWnd, string name, float ppLevel, bool standalone) : this(Intermediary.new_VideoPlayer__SWIG_0(hWnd, name, ppLevel, standalone), true) {
    // A native constructor failure is recorded as a pending exception and rethrown here once the
    // wrapper has been built.
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public VideoPlayer(System.IntPtr hWnd, string name, float ppLevel) : this(Intermediary.new_VideoPlayer__SWIG_1(hWnd, name, ppLevel), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  public VideoPlayer(System.IntPtr hWnd, string name) : this(Intermediary.new_VideoPlayer__SWIG_2(hWnd, name), true) {
    if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
  }

  private unsafe string GetName() {
    // Copies the native null-terminated byte string into a managed string, so the result does not
    // depend on the native buffer afterwards.
    string ret = new string((sbyte *)(void *)Intermediary.VideoPlayer_GetName(swigCPtr));
    return ret;
  }

  private Engine.Audio.SoundSystem GetSoundSystem() {
    System.IntPtr cPtr = Intermediary.VideoPlayer_GetSoundSystem(swigCPtr);
    Engine.Audio.SoundSystem ret = null;
    if (cPtr != System.IntPtr.Zero) {
      // The native type id selects which proxy class wraps the pointer. An id that matches neither
      // case leaves the result null.
      uint typeId = Engine.Audio.TypeId.GetSoundSystemTypeId(cPtr);
      switch (typeId) {
        // Returned sound systems are borrowed (cMemoryOwn false), so disposing them never deletes
        // the native object.
        case 1: ret = Engine.Audio.SoundSystem.GetProxy(cPtr, false); break;
        case 2: ret = Engine.Audio.ALSoundSystem.GetProxy(cPtr, false); break;
      }
    }
    return ret;
  }

  private Engine.Graphics.Renderer GetRenderer() {
    System.IntPtr cPtr = Intermediary.VideoPlayer_GetRenderer(swigCPtr);
    Engine.Graphics.Renderer ret = null;
    if (cPtr != System.IntPtr.Zero) {
      // The renderer is resolved the same way as the sound system: the type id picks the proxy
      // class, and unknown ids return null.
      uint typeId = Engine.Graphics.TypeId.GetRendererTypeId(cPtr);
      switch (typeId) {
        case 1: ret = Engine.Graphics.Renderer.GetProxy(cPtr, false); break;
        case 2: ret = Engine.Graphics.GLRenderer.GetProxy(cPtr, false); break;
      }
    }
    return ret;
  }

  private float GetPostProcessingLevel() {
    float ret = Intermediary.VideoPlayer_GetPostProcessingLevel(swigCPtr);
    return ret;
  }

  private void SetPostProcessingLevel(float level) {
    Intermediary.VideoPlayer_SetPostProcessingLevel(swigCPtr, level);
  }

  private float GetGain() {
    float ret = Intermediary.VideoPlayer_GetGain(swigCPtr);
    return ret;
  }

  private void SetGain(float gain) {
    Intermediary.VideoPlayer_SetGain(swigCPtr, gain);
  }

  private bool GetAutoAspectRatio() {
    bool ret = Intermediary.VideoPlayer_GetAutoAspectRatio(swigCPtr);
    return ret;
  }

  private void SetAutoAspectRatio(bool autoAspect) {
    Intermediary.VideoPlayer_SetAutoAspectRatio(swigCPtr, autoAspect);
  }

  private bool IsPlaying() {
    bool ret = Intermediary.VideoPlayer_IsPlaying(swigCPtr);
    return ret;
  }

  public void Play() {
    Intermediary.VideoPlayer_Play(swigCPtr);
  }

  public void Pause() {
    Intermediary.VideoPlayer_Pause(swigCPtr);
  }

  public VideoUpdateResult Update() {
    // The native integer is cast straight to the enum, so a value outside its defined members
    // passes through unchanged.
    VideoUpdateResult ret = (VideoUpdateResult)Intermediary.VideoPlayer_Update(swigCPtr);
    return ret;
  }

  public void Paint() {
    Intermediary.VideoPlayer_Paint(swigCPtr);
  }

  public void Swap() {
    Intermediary.VideoPlayer_Swap(swigCPtr);
  }

}

}
