/*
 * Wraps a native lens flare in a managed modifier proxy, using the same pointer, ownership and
 * proxy-cache scheme as the joint wrapper: owning proxies are new objects, and non-owning ones
 * come from a static cache that is emptied once it holds 1024 entries. Each scalar setting maps
 * one-to-one onto an Intermediary getter and setter. Elements live only on the native side. The
 * nested collection stores just the flare and turns each collection call into private element
 * calls, checking indexes and ownership before anything reaches native code. Adding passes
 * elements through the disown helper, and removing passes the flare along with the element to the
 * own helper.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Engine.Graphics {

public class LensFlare : Modifier {
  private static System.Collections.Generic.Dictionary<IntPtr, LensFlare> proxies;
  /// <summary>
  /// Pointer to the native flare. The base class is constructed from the upcast pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Lazily created view over the native element list. It holds no elements of its own.
  /// </summary>
  private LensFlare.LensFlareElementCollection elements_;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal LensFlare(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.LensFlare_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static HandleRef GetCPtr(LensFlare obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    if (swigCPtr.Handle != IntPtr.Zero) {
      // The native flare is deleted only when this proxy owns it.
      if (swigCMemOwn) {
        Delete();
        swigCMemOwn = false;
      }
      // Clearing the handle makes any later call, including the finalizer's, skip the delete.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    base.Dispose(false);
  }

  public static bool operator==(LensFlare lhs, LensFlare rhs) {
    if (Object.ReferenceEquals(lhs, rhs))
      return true;
    if (((object)lhs == null) || ((object)rhs == null))
      return false;
    // Proxies are equal when they wrap the same native pointer, even if they are different managed
    // objects.
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }
  
  public static bool operator!=(LensFlare lhs, LensFlare rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == (other as LensFlare);
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal static LensFlare GetProxy(IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == IntPtr.Zero)
      return null;
    if (cMemoryOwn)
      return new LensFlare(cPtr, true);
    if (proxies == null)
      proxies = new System.Collections.Generic.Dictionary<IntPtr, LensFlare>();
    LensFlare proxy;
    if (!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new LensFlare(cPtr, false);
      // When 1024 pointers are cached, all of them are dropped before the new one is added,
      // leaving a single entry.
      if (proxies.Count >= 1024)
        proxies.Clear();
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal override void InvalidateProxy(IntPtr cPtr) {
    // Drops the cached proxy for a pointer, so a later GetProxy for it builds a fresh non-owning
    // proxy.
    if (cPtr != IntPtr.Zero && proxies != null)
      proxies.Remove(cPtr);
  }

  ~LensFlare() {
    Dispose(false);
  }

  internal override void Delete() {
    Intermediary.delete_LensFlare(swigCPtr);
  }

  [TypeConverter(typeof(PercentageConverter))]
  [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [Percentage()]
  public float Intensity {
    set {
      SetIntensity(value);
    }
    get {
      return GetIntensity();
    }
  }

  public float NominalDistance {
    set {
      SetNominalDistance(value);
    }
    get {
      return GetNominalDistance();
    }
  }

  public float DistortionFactor {
    set {
      SetDistortionFactor(value);
    }
    get {
      return GetDistortionFactor();
    }
  }

  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool LinkToCamera {
    set {
      SetLinkToCamera(value);
    }
    get {
      return GetLinkToCamera();
    }
  }

  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool FadeWithDistance {
    set {
      SetFadeWithDistance(value);
    }
    get {
      return GetFadeWithDistance();
    }
  }

  [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public bool FadeOffScreen {
    set {
      SetFadeOffScreen(value);
    }
    get {
      return GetFadeOffScreen();
    }
  }

  public LensFlare.LensFlareElementCollection Elements { 
    get {
      // Created on first access and then reused, so every read of Elements returns the same view
      // of the live native list.
      if (elements_ == null)
        elements_ = new LensFlare.LensFlareElementCollection(this);
      return elements_;
    }
  }

  public LensFlare(string name) : this(Intermediary.new_LensFlare__SWIG_0(name), true) {
  }

  public LensFlare() : this(Intermediary.new_LensFlare__SWIG_1(), true) {
  }

  public virtual LensFlare Clone() {
    IntPtr cPtr = Intermediary.LensFlare_Clone(swigCPtr);
    // The clone is a separate native flare, so the returned proxy owns it.
    LensFlare ret = (cPtr == IntPtr.Zero) ? null : LensFlare.GetProxy(cPtr, true);
    return ret;
  }

  private float GetIntensity() {
    float ret = Intermediary.LensFlare_GetIntensity(swigCPtr);
    return ret;
  }

  private void SetIntensity(float intensity) {
    Intermediary.LensFlare_SetIntensity(swigCPtr, intensity);
  }

  private float GetNominalDistance() {
    float ret = Intermediary.LensFlare_GetNominalDistance(swigCPtr);
    return ret;
  }

  private void SetNominalDistance(float nominalDistance) {
    Intermediary.LensFlare_SetNominalDistance(swigCPtr, nominalDistance);
  }

  private float GetDistortionFactor() {
    float ret = Intermediary.LensFlare_GetDistortionFactor(swigCPtr);
    return ret;
  }

  private void SetDistortionFactor(float factor) {
    Intermediary.LensFlare_SetDistortionFactor(swigCPtr, factor);
  }

  private bool GetLinkToCamera() {
    bool ret = Intermediary.LensFlare_GetLinkToCamera(swigCPtr);
    return ret;
  }

  private void SetLinkToCamera(bool link) {
    Intermediary.LensFlare_SetLinkToCamera(swigCPtr, link);
  }

  private bool GetFadeWithDistance() {
    bool ret = Intermediary.LensFlare_GetFadeWithDistance(swigCPtr);
    return ret;
  }

  private void SetFadeWithDistance(bool fade) {
    Intermediary.LensFlare_SetFadeWithDistance(swigCPtr, fade);
  }

  private bool GetFadeOffScreen() {
    bool ret = Intermediary.LensFlare_GetFadeOffScreen(swigCPtr);
    return ret;
  }

  private void SetFadeOffScreen(bool fade) {
    Intermediary.LensFlare_SetFadeOffScreen(swigCPtr, fade);
  }

  private int GetElementCount() {
    int ret = Intermediary.LensFlare_GetElementCount(swigCPtr);
    return ret;
  }

  private int GetIndexOfElement(LensFlareElement element) {
    int ret = Intermediary.LensFlare_GetIndexOfElement(swigCPtr, LensFlareElement.GetCPtr(element));
    return ret;
  }

  private LensFlareElement GetElement(int index) {
    IntPtr cPtr = Intermediary.LensFlare_GetElement(swigCPtr, index);
    // Element proxies from lookups do not own their native element, so disposing them leaves it in
    // the flare.
    LensFlareElement ret = (cPtr == IntPtr.Zero) ? null : LensFlareElement.GetProxy(cPtr, false);
    return ret;
  }

  private LensFlareElement FindElement(string name) {
    IntPtr cPtr = Intermediary.LensFlare_FindElement(swigCPtr, name);
    LensFlareElement ret = (cPtr == IntPtr.Zero) ? null : LensFlareElement.GetProxy(cPtr, false);
    return ret;
  }

  private void AddElement(LensFlareElement DISOWN) {
    // Collection.Add and Insert have already refused null and owned elements before this passes
    // DISOWN through LensFlareElement.GetCPtrAndDisownCMemory.
    Intermediary.LensFlare_AddElement(swigCPtr, LensFlareElement.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void InsertElement(int index, LensFlareElement DISOWN) {
    Intermediary.LensFlare_InsertElement(swigCPtr, index, LensFlareElement.GetCPtrAndDisownCMemory(DISOWN));
  }

  private bool RemoveElement(LensFlareElement OWN) {
    // The flare itself goes with OWN into LensFlareElement.GetCPtrAndOwnCMemory, and the bool
    // result comes straight from the native remove.
    bool ret = Intermediary.LensFlare_RemoveElement(swigCPtr, LensFlareElement.GetCPtrAndOwnCMemory(OWN, this));
    return ret;
  }

  private void RemoveElementAt(int index) {
    Intermediary.LensFlare_RemoveElementAt(swigCPtr, index);
  }

  private void ClearElements() {
    Intermediary.LensFlare_ClearElements(swigCPtr);
  }

  [Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public sealed class LensFlareElementCollection : System.Collections.Generic.ICollection<LensFlareElement>, System.Collections.ICollection {
    private LensFlare owner_;
    
    #region C# Iterators
    System.Collections.Generic.IEnumerator<LensFlareElement> System.Collections.Generic.IEnumerable<LensFlareElement>.GetEnumerator() {
      // The count is read once when enumeration starts, so the loop visits indexes 0 to n-1 as
      // they stood at that moment.
      for (int i = 0, n = owner_.GetElementCount(); i < n; i++)
        yield return owner_.GetElement(i);
    }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return ((System.Collections.Generic.IEnumerable<LensFlareElement>)this).GetEnumerator();
    }
    #endregion

    internal LensFlareElementCollection(LensFlare owner) {
      owner_ = owner;
    }

    public bool IsEmpty {
      get { return owner_.GetElementCount() == 0; }
    }

    public int Count {
      get { return owner_.GetElementCount(); }
    }

    bool System.Collections.ICollection.IsSynchronized {
      get { return false; }
    }

    object System.Collections.ICollection.SyncRoot {
      get { return this; }
    }

    public bool IsReadOnly {
      get { return false; }
    }

    public LensFlareElement FindByName(string name) {
      return owner_.FindElement(name);
    }

    public void Add(LensFlareElement item) {
      // Null items and items that already have an owner are refused, so one element cannot belong
      // to two flares.
      if (item == null || item.HasOwner)
        throw new System.InvalidOperationException();
      owner_.AddElement(item);
    }

    public void AddRange(System.Collections.Generic.IEnumerable<LensFlareElement> collection) {
      // Items are added one at a time. If one throws, the items before it stay added.
      foreach (LensFlareElement item in collection)
        Add(item);
    }

    public void Insert(int index, LensFlareElement item) {
      // The index may equal the count, which appends. With 3 elements, index 3 is accepted and 4
      // throws. The index is checked before the item.
      if (index < 0 || index > owner_.GetElementCount())
        throw new System.ArgumentOutOfRangeException("index");
      if (item == null || item.HasOwner)
        throw new System.InvalidOperationException();
      owner_.InsertElement(index, item);
    }

    public void Clear() {
      owner_.ClearElements();
    }

    public bool Contains(LensFlareElement item) {
      // The native lookup returns a negative index when the element is absent.
      return owner_.GetIndexOfElement(item) >= 0;
    }

    public void CopyTo(LensFlareElement[] array, int arrayIndex) {
      int n = owner_.GetElementCount();
      // The whole run must fit in the array. With Length 5 and 3 elements, arrayIndex 2 fills
      // slots 2 to 4, and arrayIndex 3 throws.
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + n > array.Length)
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      for (int i = 0; i < n; i++)
        array[arrayIndex + i] = owner_.GetElement(i);
    }

    void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
      int n = owner_.GetElementCount();
      if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + n > array.Length)
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      for (int i = 0; i < n; i++)
        array.SetValue(owner_.GetElement(i), arrayIndex + i);
    }

    public bool Remove(LensFlareElement item) {
      return owner_.RemoveElement(item);
    }

    public void RemoveAt(int index) {
      // Unlike Insert, an index equal to the count is out of range here.
      if (index < 0 || index >= owner_.GetElementCount())
        throw new System.ArgumentOutOfRangeException("index");
      owner_.RemoveElementAt(index);
    }

    public int IndexOf(LensFlareElement item) {
      return owner_.GetIndexOfElement(item);
    }

    public LensFlareElement this[int index] {
      // The indexer is get-only. Replacing an element means calling RemoveAt and then Insert.
      get {
        if (index < 0 || index >= owner_.GetElementCount())
          throw new System.ArgumentOutOfRangeException("index");
        return owner_.GetElement(index);
      }
    }

    public LensFlareElement[] ToArray() {
      int n = owner_.GetElementCount();
      // A snapshot array. Later changes to the flare do not change it, but the proxies in it still
      // refer to the live native elements.
      LensFlareElement[] array = new LensFlareElement[n];
      for (int i = 0; i < n; i++)
        array[i] = owner_.GetElement(i);
      return array;
    }
  }
}

}
