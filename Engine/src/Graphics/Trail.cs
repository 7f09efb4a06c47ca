/*
 * Wraps a native trail modifier, keeping its address in a HandleRef and passing the upcast address
 * to Modifier. Fade-in and fade-out durations, width, minimum vertex distance and segment limit
 * are read and written through properties. Each property forwards to Intermediary, as do Clone and
 * Reset. Lifetime follows the same rule as the other wrappers: borrowed addresses share a cached
 * wrapper, while owning wrappers delete the native trail when disposed or finalized.
 */
namespace Engine.Graphics {
public class Trail : Modifier {
  private static System.Collections.Generic.Dictionary<nint, Trail> proxies = null;
  private System.Runtime.InteropServices.HandleRef swigCPtr;

   /// <summary>
   /// Hands Modifier the upcast address with the same ownership flag, and keeps the Trail-typed
   /// address for its own Intermediary calls.
   /// </summary>
   [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
   internal Trail(nint cPtr, bool cMemoryOwn) : base(Intermediary.Trail_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

   [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
   internal static System.Runtime.InteropServices.HandleRef GetCPtr(Trail obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The native delete happens only while swigCMemOwn is true. Then the handle is zeroed and
  /// base.Dispose(false) runs.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if(swigCPtr.Handle != System.IntPtr.Zero) {
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
    }
    base.Dispose(false);
  }

  public static bool operator==(Trail lhs, Trail rhs) {
    if (ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator!=(Trail lhs, Trail rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == other as Trail;
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

   /// <summary>
   /// A zero address yields null, and true builds an uncached owner. False returns the wrapper
   /// cached for that address, creating it if needed and first clearing the cache if it already
   /// holds 1024 entries.
   /// </summary>
   [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
   internal static Trail GetProxy(nint cPtr, bool cMemoryOwn) {
    if(cPtr == System.IntPtr.Zero) {
      return null;
    }
    if(cMemoryOwn){
      return new Trail(cPtr, cMemoryOwn);
    }

    if(proxies == null){
      proxies = new System.Collections.Generic.Dictionary<nint, Trail> ();
    }
    Trail ret;
    if(!proxies.TryGetValue(cPtr, out ret)){
      ret = new Trail(cPtr, cMemoryOwn);

      if(proxies.Count >= 1024){
        proxies.Clear();
      }
      proxies.Add(cPtr, ret);
    }
    return ret;
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal override void InvalidateProxy(nint cPtr) {
    if(cPtr != System.IntPtr.Zero && proxies != null) {
      proxies.Remove(cPtr);
    }
  }

  ~Trail() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_Trail(swigCPtr);
  }

  /// <summary>
  /// Each property forwards to a private accessor that calls Intermediary, so the values live only
  /// on the native trail and the wrapper keeps no managed copy.
  /// </summary>
  public float FadeInDuration {
    set {
      SetFadeInDuration(value);
    } 
    get {
      return GetFadeInDuration();
    } 
  }

  public float FadeOutDuration {
    set {
      SetFadeOutDuration(value);
    } 
    get {
      return GetFadeOutDuration();
    } 
  }

  public float Width {
    set {
      SetWidth(value);
    } 
    get {
      return GetWidth();
    } 
  }

  public float MinVertexDistance {
    set {
      SetMinVertexDistance(value);
    } 
    get {
      return GetMinVertexDistance();
    } 
  }

  /// <summary>
  /// The setter passes the int through unchanged, with no range check on the managed side.
  /// </summary>
  public int SegmentLimit {
    set {
      SetSegmentLimit(value);
    } 
    get {
      return GetSegmentLimit();
    } 
  }

  public Trail(string name) : this(Intermediary.new_Trail__SWIG_0(name), true) {
  }

  public Trail() : this(Intermediary.new_Trail__SWIG_1(), true) {
  }

  /// <summary>
  /// Returns a wrapper that owns the native copy. It is fresh and uncached because GetProxy is
  /// called with true, or null when the native call returns a zero address.
  /// </summary>
  public virtual Trail Clone() {
        nint cPtr = Intermediary.Trail_Clone(swigCPtr);
        return (cPtr == System.IntPtr.Zero) ? null : Trail.GetProxy(cPtr, true);
      }

  private float GetFadeInDuration() {
    float ret = Intermediary.Trail_GetFadeInDuration(swigCPtr);
    return ret;
  }

  private void SetFadeInDuration(float duration) {
    Intermediary.Trail_SetFadeInDuration(swigCPtr, duration);
  }

  private float GetFadeOutDuration() {
    float ret = Intermediary.Trail_GetFadeOutDuration(swigCPtr);
    return ret;
  }

  private void SetFadeOutDuration(float duration) {
    Intermediary.Trail_SetFadeOutDuration(swigCPtr, duration);
  }

  private float GetWidth() {
    float ret = Intermediary.Trail_GetWidth(swigCPtr);
    return ret;
  }

  private void SetWidth(float width) {
    Intermediary.Trail_SetWidth(swigCPtr, width);
  }

  private float GetMinVertexDistance() {
    float ret = Intermediary.Trail_GetMinVertexDistance(swigCPtr);
    return ret;
  }

  private void SetMinVertexDistance(float distance) {
    Intermediary.Trail_SetMinVertexDistance(swigCPtr, distance);
  }

  private int GetSegmentLimit() {
    int ret = Intermediary.Trail_GetSegmentLimit(swigCPtr);
    return ret;
  }

  private void SetSegmentLimit(int nSegmentsMax) {
    Intermediary.Trail_SetSegmentLimit(swigCPtr, nSegmentsMax);
  }

  /// <summary>
  /// Forwards to the native reset of this trail. The managed wrapper holds no trail state of its
  /// own to clear.
  /// </summary>
  public void Reset() {
    Intermediary.Trail_Reset(swigCPtr);
  }

}
}
