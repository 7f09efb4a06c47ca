/*
 * Wraps a native action handle for managed code. GetProxy returns borrowed wrappers, which are
 * cached per native address, or fresh owned ones, which delete the native action on Dispose or
 * finalization. Equality and hashing use the native address, so two wrappers of one action compare
 * equal. Bindings is a lazily created view that reads the native binding list through the private
 * count and index calls on every access.
 */
namespace Engine.Input {

/// <summary>
/// Wraps a native action: a named player action the input handler reports when one of its bound
/// inputs fires. The handler owns its actions; wrappers of them are borrowed.
/// </summary>
public class Action : global::System.IDisposable {
  /// <summary>
  /// Borrowed wrappers keyed by native address; created on the first borrowed lookup.
  /// </summary>
  private static global::System.Collections.Generic.Dictionary<global::System.IntPtr, Action> proxies;
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal bool swigCMemOwn;
  private StringCollection bindings_;

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal Action(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
    // A borrowed wrapper has nothing to delete, so its finalizer is skipped.
    if (!swigCMemOwn) {
      global::System.GC.SuppressFinalize(this);
    }
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(Action obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  public void Dispose() {
    // Ownership and address are read before Dispose(true) clears them. An owned wrapper then skips
    // its finalizer. A borrowed one is dropped from the cache so that a later GetProxy for that
    // address builds a new wrapper instead of returning this disposed one.
    bool owned = swigCMemOwn;
    global::System.IntPtr cPtr = swigCPtr.Handle;
    Dispose(true);
    if (owned) {
      global::System.GC.SuppressFinalize(this);
    } else if (cPtr != global::System.IntPtr.Zero && proxies != null) {
      proxies.Remove(cPtr);
    }
  }

  protected virtual void Dispose(bool disposing) {
    // A zero handle means the wrapper is already disposed, so repeated calls do nothing; the
    // native action is deleted only when this wrapper owns it.
    if (swigCPtr.Handle != global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        Intermediary.delete_Action(swigCPtr);
        swigCMemOwn = false;
      }
      swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }

  ~Action() {
    Dispose(false);
  }

  public static bool operator ==(Action lhs, Action rhs) {
    // Two null references compare equal here; one null compares unequal to any wrapper.
    if (ReferenceEquals(lhs, rhs)) return true;
    if ((object)lhs == null || (object)rhs == null) return false;
    return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
  }

  public static bool operator !=(Action lhs, Action rhs) {
    return !(lhs == rhs);
  }

  public override bool Equals(object other) {
    return this == (other as Action);
  }

  public override int GetHashCode() {
    return swigCPtr.Handle.GetHashCode();
  }

  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  internal static Action GetProxy(global::System.IntPtr cPtr, bool cMemoryOwn) {
    if (cPtr == global::System.IntPtr.Zero) return null;
    // Owned wrappers bypass the cache, so each call yields a distinct wrapper.
    if (cMemoryOwn) return new Action(cPtr, true);
    if (proxies == null) proxies = new global::System.Collections.Generic.Dictionary<global::System.IntPtr, Action>();
    Action proxy;
    if (!proxies.TryGetValue(cPtr, out proxy)) {
      proxy = new Action(cPtr, false);
      // When 1024 entries are held, the whole cache is emptied before adding. Wrappers handed out
      // earlier stay usable, and later lookups build new wrappers that still compare equal by
      // address.
      if (proxies.Count >= 1024) proxies.Clear();
      proxies.Add(cPtr, proxy);
    }
    return proxy;
  }

  /// <summary>
  /// The ids of the bindings that trigger the action.
  /// </summary>
  public StringCollection Bindings {
    get {
      // Built once and reused; it holds no copy, so it reflects later native changes.
      if (bindings_ == null) bindings_ = new StringCollection(this);
      return bindings_;
    }
  }

  public InputType InputType {
    get { return (InputType)Intermediary.Action_GetInputType(swigCPtr); }
  }

  public int InputIndex {
    get { return Intermediary.Action_GetInputIndex(swigCPtr); }
  }

  public ComponentType ComponentType {
    get { return (ComponentType)Intermediary.Action_GetComponentType(swigCPtr); }
  }

  public KeyCode KeyCode {
    get { return (KeyCode)Intermediary.Action_GetKeyCode(swigCPtr); }
  }

  public MouseButton MouseButton {
    get { return (MouseButton)Intermediary.Action_GetMouseButton(swigCPtr); }
  }

  public Engine.Math.Axis MouseAxis {
    get { return (Engine.Math.Axis)Intermediary.Action_GetMouseAxis(swigCPtr); }
  }

  public int Button {
    get { return Intermediary.Action_GetButton(swigCPtr); }
  }

  public int Axis {
    get { return Intermediary.Action_GetAxis(swigCPtr); }
  }

  public int DPadIndex {
    get { return Intermediary.Action_GetDPadIndex(swigCPtr); }
  }

  public DPadDirection DPadDirection {
    get { return (DPadDirection)Intermediary.Action_GetDPadDirection(swigCPtr); }
  }

  private int GetBindingCount() {
    return Intermediary.Action_GetBindingCount(swigCPtr);
  }

  private string GetBinding(int index) {
    return Intermediary.Action_GetBinding(swigCPtr, index);
  }

  /// <summary>
  /// Live, read-only view of the action's binding ids; it stores only the owner.
  /// </summary>
  public sealed class StringCollection : global::System.Collections.Generic.IEnumerable<string> {
    private Action owner_;

    internal StringCollection(Action owner) {
      owner_ = owner;
    }

    global::System.Collections.Generic.IEnumerator<string> global::System.Collections.Generic.IEnumerable<string>.GetEnumerator() {
      // The count is read once when enumeration starts, and each step fetches one binding by
      // index.
      for (int i = 0, count = owner_.GetBindingCount(); i < count; ++i)
        yield return owner_.GetBinding(i);
    }

    global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
      return ((global::System.Collections.Generic.IEnumerable<string>)this).GetEnumerator();
    }

    public int Count {
      get { return owner_.GetBindingCount(); }
    }

    public bool Contains(string id) {
      // Linear scan with ordinal string comparison; a null id matches only a binding returned as
      // null.
      for (int i = 0, count = owner_.GetBindingCount(); i < count; ++i) {
        if (owner_.GetBinding(i) == id) return true;
      }
      return false;
    }
  }
}

}
