/*
 * Wraps an unmanaged motion-path object in a managed TrsTransform subclass that keeps its pointer
 * in a HandleRef and forwards every query and edit through Intermediary calls. Wrappers for
 * pointers this side does not own are cached per address, so repeated lookups return one object,
 * while owned pointers get a fresh wrapper each time. The disown and own helpers move
 * responsibility for unmanaged memory across the boundary as curves are added to or removed from a
 * path. The nested FCurveCollection shows the curves as a collection by asking its owner for the
 * count and items on every call, so it never holds a copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Engine.Graphics
{
//---------------------------------------------------------------------------
//  MotionPath
//---------------------------------------------------------------------------

/// <summary></summary>
public class MotionPath : TrsTransform
{
	//-----------------------------------------------------------------------
	//	construction and destruction
	//-----------------------------------------------------------------------
	new static Dictionary<IntPtr, MotionPath> proxies;
	/// <summary>
	/// Keeps the unconverted pointer for calls specific to this type; the base constructor receives
	/// the upcast pointer instead.
	/// </summary>
	HandleRef swigCPtr;

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal MotionPath(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.MotionPath_SWIGUpcast(cPtr), cMemoryOwn)
	{
		// The HandleRef ties the pointer to this wrapper, so the wrapper cannot be collected while
		// a call using the handle is running.
		swigCPtr = new HandleRef(this, cPtr);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal static HandleRef GetCPtr(MotionPath obj)
	{
		// A null wrapper maps to a zero handle, so callers can pass null where the unmanaged side
		// takes a null pointer.
		return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	}

	/// <summary></summary>
	protected override void Dispose(bool disposing)
	{
		// A zero handle marks an already disposed wrapper, so a second Dispose or the finalizer
		// after Dispose skips the delete.
		if(swigCPtr.Handle != IntPtr.Zero)
		{
			if(swigCMemOwn)
			{
				Delete();
				// Clearing the flag means the unmanaged object is deleted at most once through
				// this wrapper.
				swigCMemOwn = false;
			}
			swigCPtr = new HandleRef(null, IntPtr.Zero);
		}
		base.Dispose(false);
	}

	/// <summary></summary>
	public static bool operator ==(MotionPath lhs, MotionPath rhs)
	{
		// Equality compares unmanaged addresses: two separate wrappers over the same pointer, such
		// as two owned wrappers, are equal.
		if((object)lhs == (object)rhs) return true;
		if((object)lhs == null || (object)rhs == null) return false;
		return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
	}

	/// <summary></summary>
	public static bool operator !=(MotionPath lhs, MotionPath rhs)
	{
		return !(lhs == rhs);
	}

	/// <summary></summary>
	public override bool Equals(object other)
	{
		// The cast turns any non-MotionPath into null, which the operator then reports as unequal.
		return this == other as MotionPath;
	}

	/// <summary></summary>
	public override int GetHashCode()
	{
		// Hashing the handle keeps hash codes consistent with the address-based equality above.
		return swigCPtr.Handle.GetHashCode();
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal static MotionPath GetProxy(IntPtr cPtr, bool cMemoryOwn)
	{
		// Owned pointers are never cached and always get a new wrapper; only non-owning wrappers
		// go into the dictionary, which is created on first use.
		if(cPtr == IntPtr.Zero) return null;
		if(cMemoryOwn) return new MotionPath(cPtr, true);
		if(proxies == null) proxies = new Dictionary<IntPtr, MotionPath>();
		MotionPath proxy;
		if(!proxies.TryGetValue(cPtr, out proxy))
		{
			proxy = new MotionPath(cPtr, false);
			// At 1024 entries the whole cache is emptied rather than one entry evicted, so a later
			// lookup of a dropped address builds a new wrapper that still compares equal by
			// handle.
			if(proxies.Count >= 1024) proxies.Clear();
			proxies.Add(cPtr, proxy);
		}
		return proxy;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal override void InvalidateProxy(IntPtr cPtr)
	{
		// Dropping the entry means a later lookup of the same address builds a new wrapper instead
		// of returning this one.
		if(cPtr != IntPtr.Zero && proxies != null) proxies.Remove(cPtr);
	}

	~MotionPath()
	{
		Dispose(false);
	}

	internal override void Delete()
	{
		Intermediary.delete_MotionPath(swigCPtr);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal static HandleRef GetCPtrAndDisownCMemory(MotionPath obj)
	{
		// Ownership is given up only when this wrapper owns the memory and has no owner; in every
		// other case the pointer is passed through unchanged.
		if((object)obj == null) return new HandleRef(null, IntPtr.Zero);
		if(!obj.swigCMemOwn) return obj.swigCPtr;
		if(obj.HasOwner) return obj.swigCPtr;
		obj.DisownCMemory();
		return obj.swigCPtr;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal static HandleRef GetCPtrAndOwnCMemory(MotionPath obj, Animation owner)
	{
		if((object)obj == null) return new HandleRef(null, IntPtr.Zero);
		// Ownership is taken back only if the unmanaged owner animation is exactly the given
		// owner; a path held elsewhere is left as it is.
		if(obj.swigCMemOwn) return obj.swigCPtr;
		if(Intermediary.MotionPath_GetOwnerAnimation(obj.swigCPtr) != Animation.GetCPtr(owner).Handle) return obj.swigCPtr;
		obj.OwnCMemory();
		return obj.swigCPtr;
	}

	/// <summary></summary>
	public MotionPath(string name) : this(Intermediary.new_MotionPath__SWIG_0(name), true) {}
	/// <summary></summary>
	public MotionPath() : this(Intermediary.new_MotionPath__SWIG_1(), true) {}

	/// <summary></summary>
	public static MotionPath Import(string path)
	{
		IntPtr ret = Intermediary.MotionPath_Import(path);
		// A non-zero result is wrapped as owned, and only after that is any pending exception
		// checked and thrown.
		MotionPath result = (ret == IntPtr.Zero) ? null : GetProxy(ret, true);
		if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		return result;
	}

	/// <summary></summary>
	public static MotionPath FromTrsTransform(TrsTransform transform)
	{
		IntPtr ret = Intermediary.MotionPath_FromTrsTransform(TrsTransform.GetCPtr(transform));
		// The result, if any, is a new owned wrapper; a zero pointer gives null.
		MotionPath result = (ret == IntPtr.Zero) ? null : GetProxy(ret, true);
		return result;
	}

	/// <summary></summary>
	public override Controller Clone()
	{
		IntPtr ret = Intermediary.MotionPath_Clone(swigCPtr);
		// The copy is owned by the caller's wrapper and returned as the base Controller type.
		MotionPath result = (ret == IntPtr.Zero) ? null : GetProxy(ret, true);
		return result;
	}

	//-----------------------------------------------------------------------
	//	public members
	//-----------------------------------------------------------------------

	/// <summary></summary>
	Animation GetOwnerAnimation()
	{
		IntPtr ret = Intermediary.MotionPath_GetOwnerAnimation(swigCPtr);
		// The animation wrapper does not own its memory and comes from that type's proxy cache.
		Animation result = (ret == IntPtr.Zero) ? null : Animation.GetProxy(ret, false);
		return result;
	}

	/// <summary></summary>
	int GetSpatialObjectIndex()
	{
		int ret = Intermediary.MotionPath_GetSpatialObjectIndex(swigCPtr);
		return ret;
	}

	/// <summary></summary>
	void SetSpatialObjectIndex(int spatialObjectIndex)
	{
		Intermediary.MotionPath_SetSpatialObjectIndex(swigCPtr, spatialObjectIndex);
	}

	/// <summary></summary>
	int GetCurveCount()
	{
		int ret = Intermediary.MotionPath_GetCurveCount(swigCPtr);
		return ret;
	}

	/// <summary></summary>
	internal int GetIndexOfCurve(FCurve curve)
	{
		int ret = Intermediary.MotionPath_GetIndexOfCurve(swigCPtr, FCurve.GetCPtr(curve));
		return ret;
	}

	/// <summary></summary>
	FCurve GetCurve(int index)
	{
		IntPtr ret = Intermediary.MotionPath_GetCurve(swigCPtr, index);
		// Curves read here are non-owning wrappers, so releasing them never deletes a curve the
		// path still holds.
		FCurve result = (ret == IntPtr.Zero) ? null : FCurve.GetProxy(ret, false);
		return result;
	}

	/// <summary></summary>
	FCurve FindCurve(FCurveChannel channel)
	{
		// The channel enum crosses the boundary as its integer value.
		IntPtr ret = Intermediary.MotionPath_FindCurve(swigCPtr, (int)channel);
		FCurve result = (ret == IntPtr.Zero) ? null : FCurve.GetProxy(ret, false);
		return result;
	}

	/// <summary></summary>
	void AddCurve(FCurve DISOWN)
	{
		// The curve's own wrapper gives up its memory if it is free-standing, so only the path
		// side deletes it from then on.
		Intermediary.MotionPath_AddCurve(swigCPtr, FCurve.GetCPtrAndDisownCMemory(DISOWN));
	}

	/// <summary></summary>
	void InsertCurve(int index, FCurve DISOWN)
	{
		Intermediary.MotionPath_InsertCurve(swigCPtr, index, FCurve.GetCPtrAndDisownCMemory(DISOWN));
	}

	/// <summary></summary>
	bool RemoveCurve(FCurve OWN)
	{
		// This path is passed as the expected owner, so the curve's wrapper takes ownership back
		// only if it really belonged here.
		bool ret = Intermediary.MotionPath_RemoveCurve(swigCPtr, FCurve.GetCPtrAndOwnCMemory(OWN, this));
		return ret;
	}

	/// <summary></summary>
	void RemoveCurveAt(int index)
	{
		Intermediary.MotionPath_RemoveCurveAt(swigCPtr, index);
	}

	/// <summary></summary>
	void ClearCurves()
	{
		Intermediary.MotionPath_ClearCurves(swigCPtr);
	}

	/// <summary></summary>
	internal bool IsOwnerOf(FCurve curve)
	{
		bool ret = Intermediary.MotionPath_IsOwnerOf(swigCPtr, FCurve.GetCPtr(curve));
		return ret;
	}

	/// <summary></summary>
	public bool ReduceCurves()
	{
		bool ret = Intermediary.MotionPath_ReduceCurves(swigCPtr);
		return ret;
	}

	/// <summary></summary>
	float GetMinTime()
	{
		float ret = Intermediary.MotionPath_GetMinTime(swigCPtr);
		return ret;
	}

	/// <summary></summary>
	float GetMaxTime()
	{
		float ret = Intermediary.MotionPath_GetMaxTime(swigCPtr);
		return ret;
	}

	//-----------------------------------------------------------------------
	//	fields
	//-----------------------------------------------------------------------
	FCurveCollection fcurves_;

	//-----------------------------------------------------------------------
	//	properties
	//-----------------------------------------------------------------------

	/// <summary></summary>
	[Browsable(false)]
	public object Owner { get { Animation ret = GetOwnerAnimation(); return ret != null ? ret : base.Owner; } }
	/// <summary></summary>
	public int SpatialObjectIndex { get { return GetSpatialObjectIndex(); } set { SetSpatialObjectIndex(value); } }

	/// <summary></summary>
	public FCurveCollection Curves { get { if(fcurves_ == null) fcurves_ = new FCurveCollection(this); return fcurves_; } }
	/// <summary></summary>
	public float MinTime { get { return GetMinTime(); } }
	/// <summary></summary>
	public float MaxTime { get { return GetMaxTime(); } }

	/// <summary></summary>
	[Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public sealed class FCurveCollection : ICollection<FCurve>, System.Collections.ICollection
	{
		/// <summary>
		/// The owning path that every member reads through; the collection keeps no curve list of
		/// its own.
		/// </summary>
		MotionPath owner_;
		internal FCurveCollection(MotionPath owner) { owner_ = owner; }

	// ICollection<FCurve> overrides --------------------------------------
	IEnumerator<FCurve> IEnumerable<FCurve>.GetEnumerator()
	{
		// The count is read once at the start and curves are fetched one at a time, so changes
		// made during enumeration are not detected.
		int count = owner_.GetCurveCount();
		for(int index = 0; index < count;  index++)
			yield return owner_.GetCurve(index);
	}
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{ return ((ICollection<FCurve>)this).GetEnumerator(); }

	/// <summary></summary>
	public bool IsEmpty { get { return owner_.GetCurveCount() == 0; } }

	/// <summary></summary>
	public int Count { get { return owner_.GetCurveCount(); } }

	/// <summary></summary>
	bool System.Collections.ICollection.IsSynchronized { get { return false; } }

	/// <summary></summary>
	object System.Collections.ICollection.SyncRoot { get { return this; } }

	/// <summary></summary>
	public bool IsReadOnly { get { return false; } }

	/// <summary></summary>
	public FCurve Find(FCurveChannel channel)
		{ return owner_.FindCurve(channel); }

	/// <summary></summary>
	public void Add(FCurve item)
		{ if(item == null || item.HasOwner) throw new InvalidOperationException();
		  // Reaching this point means the item is non-null and has no owner; null and owned curves
		  // are both rejected with InvalidOperationException.
		  owner_.AddCurve(item); }

	/// <summary></summary>
	public void AddRange(IEnumerable<FCurve> collection)
		{ foreach(var item in collection) Add(item); }

	/// <summary></summary>
	public void Insert(int index, FCurve item)
		{ if(index < 0 || index > owner_.GetCurveCount()) throw new ArgumentOutOfRangeException("index");
		  // The index may equal the count to append: with 3 curves, index 3 is accepted and 4
		  // throws.
		  if(item == null || item.HasOwner) throw new InvalidOperationException();
		  // The same null and owner check as Add runs only after the index check.
		  owner_.InsertCurve(index, item); }

	/// <summary></summary>
	public void Clear()
		{ owner_.ClearCurves(); }

	/// <summary></summary>
	public bool Contains(FCurve item)
		{ return owner_.GetIndexOfCurve(item) >= 0; }

	/// <summary></summary>
	public void CopyTo(FCurve[] array, int arrayIndex)
	{
		int count = owner_.GetCurveCount();
		// The target must be one-dimensional with room for every curve: with count 3 and length 5,
		// arrayIndex 2 fits (2+3=5) and 3 throws.
		if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) throw new ArgumentOutOfRangeException("arrayIndex");
		for(int index = 0; index < count; index++)
			array[arrayIndex + index] = owner_.GetCurve(index);
	}
	void System.Collections.ICollection.CopyTo(Array array, int arrayIndex)
	{
		int count = owner_.GetCurveCount();
		// SetValue is used because the array's element type is unknown here; an incompatible
		// element type makes that call throw.
		if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) throw new ArgumentOutOfRangeException("arrayIndex");
		for(int index = 0; index < count; index++)
			array.SetValue(owner_.GetCurve(index), arrayIndex + index);
	}

	/// <summary></summary>
	public bool Remove(FCurve item)
		{ return owner_.RemoveCurve(item); }

	/// <summary></summary>
	public void RemoveAt(int index)
		{ if(index < 0 || index >= owner_.GetCurveCount()) throw new ArgumentOutOfRangeException("index");
		  // Valid indexes run from 0 to count minus 1, unlike Insert, which also accepts count.
		  owner_.RemoveCurveAt(index); }

	/// <summary></summary>
	public int IndexOf(FCurve item)
		{ return owner_.GetIndexOfCurve(item); }
	// end ICollection<T> overrides ----------------------------------------

	/// <summary></summary>
	public FCurve this[int index] {
		// Bounds are checked against a fresh count before each fetch, with the same range as
		// RemoveAt.
		get { if(index < 0 || index >= owner_.GetCurveCount()) throw new ArgumentOutOfRangeException("index");
			  return owner_.GetCurve(index); }
	}

	//-----------------------------------------------------------------------
	//	public members
	//-----------------------------------------------------------------------

	/// <summary></summary>
	public FCurve[] ToArray()
	{
		// Gives a snapshot of the current curves; with no curves it returns an empty array, not
		// null.
		int count = owner_.GetCurveCount();
		FCurve[] array = new FCurve[count];
		for(int index = 0; index < count; index++)
			array[index] = owner_.GetCurve(index);
		return array;
	}

	}
}

} // namespace Engine.Graphics
