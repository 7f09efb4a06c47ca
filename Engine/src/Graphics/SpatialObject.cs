/*
 * Wraps a native scene-graph node so managed code can read and change its name, timing, animation
 * flag, parent, transforms, child objects and attached controllers; every property forwards to an
 * Intermediary call on the held native pointer. Each wrapper either owns its native object,
 * deleting it on Dispose or finalization, or is a view that leaves the native object alone.
 * Non-owning views are cached per pointer in a shared static table, so repeated lookups of the
 * same native node usually return the same wrapper. Pointers coming back from native code are
 * turned into wrappers of the matching managed subclass through a type-id switch. Two nested
 * collection classes hold no items of their own and query the owner on each access.
 */
namespace Engine.Graphics
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Engine.Math;

	public class SpatialObject : IDisposable
	{
		/// <summary>
		/// Cache of non-owning wrappers keyed by native pointer, created on the first GetProxy call
		/// that needs it and shared by all instances; owning wrappers are never put in it.
		/// </summary>
		private static Dictionary<IntPtr, SpatialObject> proxies;

		// Management

		private HandleRef swigCPtr;
		/// <summary>
		/// True when this wrapper is responsible for deleting the native object; it decides whether
		/// Dispose and the finalizer call Delete.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool swigCMemOwn;

		private ControllerCollection controllers_;
		private SpatialObjectCollection children_;

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SpatialObject(IntPtr cPtr, bool cMemoryOwn)
		{
			swigCMemOwn = cMemoryOwn;
			// HandleRef pairs the pointer with this wrapper, so the wrapper is not collected while
			// a native call that receives it is still running.
			swigCPtr = new HandleRef(this, cPtr);

			// A view has nothing to free, so its finalizer is switched off from the start;
			// OwnCMemory switches it back on.
			if(swigCMemOwn == false)
				GC.SuppressFinalize(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtr(SpatialObject obj)
		{
			// A null wrapper maps to a zero pointer, which lets methods such as SetParent(null)
			// pass "no object" to native code.
			return ((object)obj != null) ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void OwnCMemory()
		{
			if(swigCMemOwn == false)
			{
				// Once a wrapper owns its native object it must no longer be handed out from the
				// cache as a shared view, so its entry is dropped before the flag flips.
				InvalidateProxy(swigCPtr.Handle);

				swigCMemOwn = true;
				// Re-registering is needed because the constructor or DisownCMemory may have
				// suppressed finalization; without it a collected owning wrapper would leak its
				// native object.
				GC.ReRegisterForFinalize(this);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void DisownCMemory()
		{
			if(swigCMemOwn)
			{
				swigCMemOwn = false;
				// After ownership moves elsewhere, the finalizer must not delete the native
				// object, so finalization is turned off.
				GC.SuppressFinalize(this);
			}
		}

		
		public void Dispose()
		{
			// The flag and pointer are read before Dispose(true) because that call zeroes both,
			// and the choice below depends on their earlier values.
			bool cMemoryOwn = swigCMemOwn;
			IntPtr cPtr = swigCPtr.Handle;

			Dispose(true);

			// An owning wrapper has freed its native object, so its finalizer has nothing left to
			// do; a view instead leaves the cache, so GetProxy will not return a disposed wrapper
			// for that pointer.
			if(cMemoryOwn)
				GC.SuppressFinalize(this);
			else
				InvalidateProxy(cPtr);
		}

		/// <summary>
		/// Zeroing the handle makes repeated calls do nothing and is what IsDisposed reports. On
		/// either path, the native object is deleted only when this
		/// wrapper owns it.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(swigCPtr.Handle != IntPtr.Zero)
			{
				if(swigCMemOwn)
				{
					Delete();
					swigCMemOwn = false;
				}

				swigCPtr = new HandleRef(null, IntPtr.Zero);
			}
		}
	
		[Browsable(false)]
		[Engine.Framework.NonSerializable]
		public bool IsDisposed
		{
			get
			{
				// Zero here also holds for a wrapper built around a zero pointer, not only one
				// that has been disposed.
				return swigCPtr.Handle == IntPtr.Zero;
			}
		}
		
		public static bool operator==(SpatialObject lhs, SpatialObject rhs)
		{
			// Equality is identity of the native pointer, not of the wrapper: two wrappers made
			// for the same node compare equal. Any two disposed wrappers also compare equal, since
			// both hold zero.
			if(Object.ReferenceEquals(lhs, rhs))
				return true;

			// Reached only when exactly one side is null, because both-null was caught by the
			// reference check above.
			if(Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
				return false;

			return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
		}

		public static bool operator!=(SpatialObject lhs, SpatialObject rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object other)
		{
			SpatialObject otherObject = other as SpatialObject;
			return (this == otherObject);
		}


		public override int GetHashCode()
		{
			// Hashes the same pointer that == compares, so equal wrappers always give equal hash
			// codes.
			return swigCPtr.Handle.GetHashCode();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static SpatialObject GetProxy(IntPtr cPtr, bool cMemoryOwn)
		{
			// Zero maps to null, so callers can pass a native "no object" result straight through.
			if(cPtr == IntPtr.Zero)
				return null;
			
			// Owning wrappers bypass the cache and are always new instances, so two of them never
			// share one native object through this path.
			if(cMemoryOwn)
				return new SpatialObject(cPtr, true);

			if(proxies == null)
				proxies = new Dictionary<IntPtr, SpatialObject>();
			
			SpatialObject proxy;
			if(!proxies.TryGetValue(cPtr, out proxy))
			{
				proxy = new SpatialObject(cPtr, false);

				// The cache is bounded by emptying it completely once it holds 1024 entries.
				// Example: with 1024 views cached, looking up a new pointer clears the table and
				// leaves just that one entry. Earlier wrappers stay valid but a later lookup of
				// their pointers builds new instances, which still compare equal through ==.
				if(proxies.Count >= 1024)
					proxies.Clear();

				proxies.Add(cPtr, proxy);	
			}

			return proxy;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal virtual void InvalidateProxy(IntPtr cPtr)
		{
			// Zero pointers and a never-created cache are skipped; removing an absent key does
			// nothing.
			if(cPtr != IntPtr.Zero && proxies != null)
				proxies.Remove(cPtr);
		}

		/// <summary>
		/// Runs only for wrappers whose finalization was not suppressed, that is, those owning
		/// their native object; Dispose(false) then deletes it.
		/// </summary>
		~SpatialObject()
		{
			Dispose(false);
		}

		/// <summary>
		/// Virtual so a subclass can release its native object through its own delete entry point.
		/// </summary>
		internal virtual void Delete()
		{
			Intermediary.delete_SpatialObject(swigCPtr);
		}

		public string Name
		{
			get
			{
				return GetName();
			}

			set
			{
				SetName(value);
			}
		}

		[Browsable(false)]
		public bool HasOwner
		{
			get
			{
				return InternalHasOwner();
			}
		}
		
		[Browsable(false)]
		public SpatialObject Owner
		{
			get
			{
				return GetOwner();
			}
		}
		
		public ReferenceFrame ReferenceFrame
		{
			get
			{
				return GetReferenceFrame();
			}

			set
			{
				SetReferenceFrame(value);
			}
		}
		
		public float TimeOffset
		{
			get
			{
				return GetTimeOffset();
			}

			set
			{
				SetTimeOffset(value);
			}
		}

		public float TimeScaleFactor
		{
			get
			{
				return GetTimeScaleFactor();
			}

			set
			{
				SetTimeScaleFactor(value);
			}
		}
		
		[Browsable(false)]
		public float Time
		{
			get
			{
				return GetTime();
			}

			set
			{
				SetTime(value);
			}
		}

		[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool Animated
		{
			get
			{
				return IsAnimated();
			}

			set
			{
				SetAnimated(value);
			}
		}
		
		public ControllerCollection Controllers
		{
			get
			{
				if(controllers_ == null)
					controllers_ = new ControllerCollection(this);
				
				return controllers_;
			}
		}
		
		public SpatialObjectCollection Children
		{
			get
			{
				if(children_ == null)
					children_ = new SpatialObjectCollection(this);

				return children_;
			}
		}

		[Browsable(false)]
		public SpatialObject Parent
		{
			get
			{
				return GetParent();
			}

			set
			{
				// Null (detach) and the current parent skip the checks. Any other new parent must
				// not be this object, this object must have an owner, and both must share the same
				// owner, else InvalidOperationException is thrown.
				if(value != null && value != GetParent())
				{
					if(value == this || InternalHasOwner() == false || GetOwner() != value.Owner)
						throw new InvalidOperationException();
				}

				SetParent(value);
			}
		}
		
		public AffineTransform GetInverseTransformation(ReferenceFrame frame)
		{
			// ReferenceFrame.Null is rejected here before the native call; the forward
			// GetTransformation(frame) methods further down pass the frame through unchecked.
			if(frame == ReferenceFrame.Null)
				throw new InvalidOperationException();
			
			return InternalGetInverseTransformation(frame);
		}
		
		public Matrix3 GetInverseOrientation(ReferenceFrame frame)
		{
			if(frame == ReferenceFrame.Null)
				throw new InvalidOperationException();
				
			return InternalGetInverseOrientation(frame);
		}

		[Browsable(false)]
		public AffineTransform Transformation
		{
			get
			{
				return GetTransformation();
			}

			set
			{
				SetTransformation(value);
			}
		}
		
		public Matrix3 Orientation
		{
			get
			{
				return GetOrientation();
			}

			set
			{
				SetOrientation(value);
			}
		}
		
		public Vector3 Position
		{
			get
			{
				return GetPosition();
			}

			set
			{
				SetPosition(value);
			}
		}

		[Browsable(false)]
		public AffineTransform WorldTransformation
		{
			get
			{
				return GetWorldTransformation();
			}
		}
		
		[Browsable(false)]
		public Matrix3 WorldOrientation
		{
			get
			{
				return GetWorldOrientation();
			}
		}
		
		[Browsable(false)]
		public Vector3 WorldPosition
		{
			get
			{
				return GetWorldPosition();
			}
		}
		
		[Browsable(false)]
		public AffineTransform InverseWorldTransformation
		{
			get
			{
				return GetInverseWorldTransformation();
			}
		}
		
		[Browsable(false)]
		public Matrix3 InverseWorldOrientation
		{
			get
			{
				return GetInverseWorldOrientation();
			}
		}

		/// <summary>
		/// Both public constructors create a fresh native object and take ownership of it, so its
		/// lifetime ends with Dispose or finalization of this wrapper.
		/// </summary>
		public SpatialObject(string name)
			: this(Intermediary.new_SpatialObject__SWIG_0(name), true)
		{
		}

		public SpatialObject()
			: this(Intermediary.new_SpatialObject__SWIG_1(), true)
		{
		}

		public void Save(string path)
		{
			Intermediary.SpatialObject_Save(swigCPtr, path);
			// Native failures are not thrown across the boundary; they are left pending and are
			// rethrown here once the call returns.
			if(Intermediary.SWIGPendingException.Pending)
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		public virtual SpatialObject Clone()
		{
			// The clone is a new native object returned to the caller, so every branch below wraps
			// it with ownership set to true.
			IntPtr cPtr = Intermediary.SpatialObject_Clone(swigCPtr);
			SpatialObject result = null;

			if(cPtr != IntPtr.Zero)
			{
				// The native type id picks the managed subclass, so a cloned camera comes back as
				// a Camera and not a bare SpatialObject. An id not listed returns null even though
				// a native clone was made.
				switch(TypeId.GetSpatialObjectTypeId(cPtr))
				{
					case TypeId.OfSpatialObject:
						result = SpatialObject.GetProxy(cPtr, true);
						break;
					
					case TypeId.OfProjector:
						result = Projector.GetProxy(cPtr, true);
						break;
					
					case TypeId.OfCamera:
						result = Camera.GetProxy(cPtr, true);
						break;
					
					case TypeId.OfLight:
						result = Light.GetProxy(cPtr, true);
						break;
					
					case TypeId.OfJoint:
						result = Joint.GetProxy(cPtr, true);
						break;
					
					case TypeId.OfNullObject:
						result = NullObject.GetProxy(cPtr, true);
						break;
					
					case TypeId.OfAggregate:
						result = Aggregate.GetProxy(cPtr, true);
						break;
					
					case TypeId.OfScene:
						result = Scene.GetProxy(cPtr, true);
						break;
					
					case TypeId.OfGeometricObject:
						result = GeometricObject.GetProxy(cPtr, true);
						break;
					
					case TypeId.OfRiggedObject:
						result = RiggedObject.GetProxy(cPtr, true);
						break;

					default:
						break;
				}
			}
			return result;
		}

		private unsafe string GetName()
		{
			// Builds the managed string from the null-terminated bytes the native side returns,
			// copying them into a new string on every read.
			return new String((sbyte*)Intermediary.SpatialObject_GetName(swigCPtr));
		}
		
		private void SetName(string name)
		{
			Intermediary.SpatialObject_SetName(swigCPtr, name);
		}

		private bool InternalHasOwner()
		{
			bool result = Intermediary.SpatialObject_InternalHasOwner(swigCPtr);
			return result;
		}

		private SpatialObject GetOwner()
		{
			// The owner is held elsewhere, so it is wrapped as a non-owning view of the matching
			// subclass; a zero pointer or an unlisted type id gives null.
			IntPtr cPtr = Intermediary.SpatialObject_GetOwner(swigCPtr);
			SpatialObject result = null;

			if(cPtr != IntPtr.Zero)
			{
				switch(TypeId.GetSpatialObjectTypeId(cPtr))
				{
					case TypeId.OfSpatialObject:
						result = SpatialObject.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfProjector:
						result = Projector.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfCamera:
						result = Camera.GetProxy(cPtr, false);
						break;

					case TypeId.OfLight:
						result = Light.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfJoint:
						result = Joint.GetProxy(cPtr, false);
						break;

					case TypeId.OfNullObject:
						result = NullObject.GetProxy(cPtr, false);
						break;

					case TypeId.OfAggregate:
						result = Aggregate.GetProxy(cPtr, false);
						break;

					case TypeId.OfScene:
						result = Scene.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfGeometricObject:
						result = GeometricObject.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfRiggedObject:
						result = RiggedObject.GetProxy(cPtr, false);
						break;

					default:
						break;
				}
			}
			return result;
		}

		private ReferenceFrame GetReferenceFrame()
		{
			// The frame enum travels to and from native code as its int value, so enum values must
			// match the native numbering.
			return (ReferenceFrame)Intermediary.SpatialObject_GetReferenceFrame(swigCPtr);
		}

		private void SetReferenceFrame(ReferenceFrame frame)
		{
			Intermediary.SpatialObject_SetReferenceFrame(swigCPtr, (int)frame);
		}

		private float GetTimeOffset()
		{
			float result= Intermediary.SpatialObject_GetTimeOffset(swigCPtr);
			return result;
		}

		private void SetTimeOffset(float offset)
		{
			Intermediary.SpatialObject_SetTimeOffset(swigCPtr, offset);
		}
		
		private float GetTimeScaleFactor()
		{
			float result= Intermediary.SpatialObject_GetTimeScaleFactor(swigCPtr);
			return result;
		}

		private void SetTimeScaleFactor(float factor)
		{
			Intermediary.SpatialObject_SetTimeScaleFactor(swigCPtr, factor);
		}

		private float GetTime()
		{
			float result = Intermediary.SpatialObject_GetTime(swigCPtr);
			return result;
		}

		public void SetTime(float time)
		{
			Intermediary.SpatialObject_SetTime(swigCPtr, time);
		}

		private bool IsAnimated()
		{
			bool result = Intermediary.SpatialObject_IsAnimated(swigCPtr);
			return result;
		}

		private void SetAnimated(bool animated)
		{
			Intermediary.SpatialObject_SetAnimated(swigCPtr, animated);
		}
		
		private int GetControllerCount()
		{
			int result = Intermediary.SpatialObject_GetControllerCount(swigCPtr);
			return result;
		}
		
		private int GetIndexOfController(Controller controller)
		{
			// A null controller becomes a zero pointer through GetCPtr; the native side decides
			// the index, and the collections treat any negative result as not found.
			int result = Intermediary.SpatialObject_GetIndexOfController(swigCPtr, Controller.GetCPtr(controller));
			return result;
		}

		private Controller GetController(int index)
		{
			/* WORKAROUND: SWIG is unable to detect the concrete subclass from raw pointers */
			IntPtr cPtr = Intermediary.SpatialObject_GetController(swigCPtr, index);
			// Controllers stay held by this object, so each one is returned as a cached non-owning
			// view of its concrete controller type, or null for zero or an unlisted id.
			Controller result = null;

			if(cPtr != IntPtr.Zero)
			{
				switch(TypeId.GetControllerTypeId(cPtr))
				{
					case TypeId.OfController:
						result = Controller.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfTrsTransform:
						result = TrsTransform.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfMotionPath:
						result = MotionPath.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfAnimation:
						result = Animation.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfMotionMixer:
						result = MotionMixer.GetProxy(cPtr, false);
						break;

					default:
						break;
				}
			}
			return result;
		}
		
		private Controller FindController(string name)
		{
			/* WORKAROUND: SWIG is unable to detect the concrete subclass from raw pointers */
			IntPtr cPtr = Intermediary.SpatialObject_FindController(swigCPtr, name);
			// Same type-id dispatch as GetController, applied to a lookup by name; null means no
			// match or an unlisted type.
			Controller result = null;

			if(cPtr != IntPtr.Zero)
			{
				switch(TypeId.GetControllerTypeId(cPtr))
				{
					case TypeId.OfController:
						result = Controller.GetProxy(cPtr, false);
						break;

					case TypeId.OfTrsTransform:
						result = TrsTransform.GetProxy(cPtr, false);
						break;

					case TypeId.OfMotionPath:
						result = MotionPath.GetProxy(cPtr, false);
						break;
						
					case TypeId.OfAnimation:
						result = Animation.GetProxy(cPtr, false);
						break;

					case TypeId.OfMotionMixer:
						result = MotionMixer.GetProxy(cPtr, false);
						break;

					default:
						break;
				}
			}
			return result;
		}
		
		private void AddController(Controller DISOWN)
		{
			// The controller goes through Controller.GetCPtrAndDisownCMemory before being handed
			// to native code; ControllerCollection.Add checks it beforehand.
			Intermediary.SpatialObject_AddController(swigCPtr, Controller.GetCPtrAndDisownCMemory(DISOWN));
		}
		
		private void InsertController(int index, Controller DISOWN)
		{
			Intermediary.SpatialObject_InsertController(swigCPtr, index, Controller.GetCPtrAndDisownCMemory(DISOWN));
		}
		
		private bool RemoveController(Controller OWN)
		{
			// The removed controller goes through Controller.GetCPtrAndOwnCMemory with this object
			// as a second argument, and the native result reports whether it was found.
			bool result = Intermediary.SpatialObject_RemoveController(swigCPtr, Controller.GetCPtrAndOwnCMemory(OWN, this));
			return result;
		}
		
		private void RemoveControllerAt(int index)
		{
			// No bounds check here; ControllerCollection.RemoveAt validates the index first.
			Intermediary.SpatialObject_RemoveControllerAt(swigCPtr, index);
		}
		
		private void ClearControllers()
		{
			Intermediary.SpatialObject_ClearControllers(swigCPtr);
		}
		
		private int GetChildCount()
		{
			int result = Intermediary.SpatialObject_GetChildCount(swigCPtr);
			return result;
		}
		
		private int GetIndexOfChild(SpatialObject spatialObject)
		{
			int result = Intermediary.SpatialObject_GetIndexOfChild(swigCPtr, SpatialObject.GetCPtr(spatialObject));
			return result;
		}
				
		private SpatialObject GetChild(int index)
		{
			/* WORKAROUND: SWIG is unable to detect the concrete subclass from raw pointers */
			IntPtr cPtr = Intermediary.SpatialObject_GetChild(swigCPtr, index);
			// Children are returned as non-owning views of their concrete subclass through the
			// shared cache, so repeated reads of one index normally yield the same wrapper.
			SpatialObject result = null;

			if(cPtr != IntPtr.Zero)
			{
				switch(TypeId.GetSpatialObjectTypeId(cPtr))
				{
					case TypeId.OfSpatialObject:
						result = SpatialObject.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfProjector:
						result = Projector.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfCamera:
						result = Camera.GetProxy(cPtr, false);
						break;

					case TypeId.OfLight:
						result = Light.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfJoint:
						result = Joint.GetProxy(cPtr, false);
						break;

					case TypeId.OfNullObject:
						result = NullObject.GetProxy(cPtr, false);
						break;

					case TypeId.OfAggregate:
						result = Aggregate.GetProxy(cPtr, false);
						break;

					case TypeId.OfScene:
						result = Scene.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfGeometricObject:
						result = GeometricObject.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfRiggedObject:
						result = RiggedObject.GetProxy(cPtr, false);
						break;

					default:
						break;
				}
			}
			return result;
		}
		
		private SpatialObject FindChild(string name)
		{
			/* WORKAROUND: SWIG is unable to detect the concrete subclass from raw pointers */
			IntPtr cPtr = Intermediary.SpatialObject_FindChild(swigCPtr, name);
			// Same type-id dispatch as GetChild, keyed by name; null means no child matched or its
			// type is not listed.
			SpatialObject result = null;

			if(cPtr != IntPtr.Zero)
			{
				switch(TypeId.GetSpatialObjectTypeId(cPtr))
				{
					case TypeId.OfSpatialObject:
						result = SpatialObject.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfProjector:
						result = Projector.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfCamera:
						result = Camera.GetProxy(cPtr, false);
						break;

					case TypeId.OfLight:
						result = Light.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfJoint:
						result = Joint.GetProxy(cPtr, false);
						break;

					case TypeId.OfNullObject:
						result = NullObject.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfAggregate:
						result = Aggregate.GetProxy(cPtr, false);
						break;

					case TypeId.OfScene:
						result = Scene.GetProxy(cPtr, false);
						break;

					case TypeId.OfGeometricObject:
						result = GeometricObject.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfRiggedObject:
						result = RiggedObject.GetProxy(cPtr, false);
						break;

					default:
						break;
				}
			}
			return result;
		}
		
		private SpatialObject GetParent()
		{
			/* WORKAROUND: SWIG is unable to detect the concrete subclass from raw pointers */
			IntPtr cPtr = Intermediary.SpatialObject_GetParent(swigCPtr);
			// Returns null both for a root object and for a parent whose type id is not listed.
			SpatialObject result = null;

			if(cPtr != IntPtr.Zero)
			{
				switch(TypeId.GetSpatialObjectTypeId(cPtr))
				{
					case TypeId.OfSpatialObject:
						result = SpatialObject.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfProjector:
						result = Projector.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfCamera:
						result = Camera.GetProxy(cPtr, false);
						break;

					case TypeId.OfLight:
						result = Light.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfJoint:
						result = Joint.GetProxy(cPtr, false);
						break;

					case TypeId.OfNullObject:
						result = NullObject.GetProxy(cPtr, false);
						break;

					case TypeId.OfAggregate:
						result = Aggregate.GetProxy(cPtr, false);
						break;

					case TypeId.OfScene:
						result = Scene.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfGeometricObject:
						result = GeometricObject.GetProxy(cPtr, false);
						break;
					
					case TypeId.OfRiggedObject:
						result = RiggedObject.GetProxy(cPtr, false);
						break;

					default:
						break;
				}
			}
			return result;
		}
		
		private void SetParent(SpatialObject spatialObject)
		{
			// A null argument becomes a zero pointer, which is how the Parent setter passes a
			// detach request through.
			Intermediary.SpatialObject_SetParent(swigCPtr, SpatialObject.GetCPtr(spatialObject));
		}

		public void Unparent()
		{
			Intermediary.SpatialObject_Unparent(swigCPtr);
		}

		public AffineTransform GetTransformation(ReferenceFrame frame)
		{
			// Unlike GetInverseTransformation, this overload passes any frame value, including
			// ReferenceFrame.Null, straight to native code.
			AffineTransform result = Intermediary.SpatialObject_GetTransformation__SWIG_0(swigCPtr, (int)frame);
			return result;
		}

		public Matrix3 GetOrientation(ReferenceFrame frame)
		{
			Matrix3 result = Intermediary.SpatialObject_GetOrientation__SWIG_0(swigCPtr, (int)frame);
			return result;
		}
		
		public Vector3 GetPosition(ReferenceFrame frame)
		{
			Vector3 result = Intermediary.SpatialObject_GetPosition__SWIG_0(swigCPtr, (int)frame);
			return result;
		}

		private AffineTransform InternalGetInverseTransformation(ReferenceFrame frame)
		{
			AffineTransform result = Intermediary.SpatialObject_InternalGetInverseTransformation(swigCPtr, (int)frame);
			return result;
		}

		private Matrix3 InternalGetInverseOrientation(ReferenceFrame frame)
		{
			Matrix3 result = Intermediary.SpatialObject_InternalGetInverseOrientation(swigCPtr, (int)frame);
			return result;
		}

		private AffineTransform GetTransformation()
		{
			AffineTransform result = Intermediary.SpatialObject_GetTransformation__SWIG_1(swigCPtr);
			return result;
		}
		
		private Matrix3 GetOrientation()
		{
			Matrix3 result = Intermediary.SpatialObject_GetOrientation__SWIG_1(swigCPtr);
			return result;
		}
		
		private Vector3 GetPosition()
		{
			Vector3 result = Intermediary.SpatialObject_GetPosition__SWIG_1(swigCPtr);
			return result;
		}
		
		private AffineTransform GetWorldTransformation()
		{
			AffineTransform result = Intermediary.SpatialObject_GetWorldTransformation(swigCPtr);
			return result;
		}
		
		private Matrix3 GetWorldOrientation()
		{
			Matrix3 result = Intermediary.SpatialObject_GetWorldOrientation(swigCPtr);
			return result;
		}
		
		private Vector3 GetWorldPosition()
		{
			Vector3 result = Intermediary.SpatialObject_GetWorldPosition(swigCPtr);
			return result;
		}
		
		private AffineTransform GetInverseWorldTransformation()
		{
			AffineTransform result = Intermediary.SpatialObject_GetInverseWorldTransformation(swigCPtr);
			return result;
		}
		
		private Matrix3 GetInverseWorldOrientation()
		{
			Matrix3 result = Intermediary.SpatialObject_GetInverseWorldOrientation(swigCPtr);
			return result;
		}
		
		private void SetTransformation(AffineTransform transformation)
		{
			// The struct is passed by ref to native code; it is a copy of the setter's argument,
			// so the caller's value is never touched.
			Intermediary.SpatialObject_SetTransformation__SWIG_0(swigCPtr, ref transformation);
		}
		
		private void SetTransformation(AffineTransform transformation, bool orthogonal)
		{
			// Variant taking an extra orthogonal flag that is passed through to native code
			// unchanged.
			Intermediary.SpatialObject_SetTransformation__SWIG_1(swigCPtr, ref transformation, orthogonal);
		}
		
		private void SetOrientation(Matrix3 orientation)
		{
			Intermediary.SpatialObject_SetOrientation__SWIG_0(swigCPtr, ref orientation);
		}
		
		private void SetOrientation(Matrix3 orientation, bool orthogonal)
		{
			Intermediary.SpatialObject_SetOrientation__SWIG_1(swigCPtr, ref orientation, orthogonal);
		}
		
		private void SetPosition(Vector3 position)
		{
			Intermediary.SpatialObject_SetPosition(swigCPtr, ref position);
		}

		[ItemTypes(typeof(TrsTransform), typeof(MotionPath), typeof(Animation), typeof(MotionMixer))]
		[Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public sealed class ControllerCollection : ICollection<Controller>, ICollection
		{
			SpatialObject owner_;

			internal ControllerCollection(SpatialObject owner)
			{
				owner_ = owner;
			}

			#region ICollection<Controller> Members

			IEnumerator<Controller> IEnumerable<Controller>.GetEnumerator()
			{
				// The count is read once when enumeration starts, and each controller is fetched
				// by index only as the loop reaches it.
				int index = 0;
				int count = owner_.GetControllerCount();
			
				while(index < count)
				{
					yield return owner_.GetController(index);
					++index;
				}
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<Controller>)this).GetEnumerator();
			}

			/// <summary>
			/// Filters the live controller list by managed type; because GetController chose the
			/// concrete subclass, for example OfType&lt;Animation&gt;() finds the animation
			/// controllers.
			/// </summary>
			public IEnumerable<T> OfType<T>() where T : Controller
			{
				int index = 0;
				int count = owner_.GetControllerCount();

				while(index < count)
				{
					Controller item = owner_.GetController(index);
                    
					if(item is T)
						yield return (T)item;

					++index;
				}
			}

			public bool IsEmpty
			{
				get
				{
					return owner_.GetControllerCount() == 0;
				}
			}
			
			public int Count
			{
				get
				{
					return owner_.GetControllerCount();
				}
			}

			bool ICollection.IsSynchronized
			{
				get
				{
					return false;
				}
			}

			object ICollection.SyncRoot
			{
				get
				{
					return this;
				}
			}

			public bool IsReadOnly
			{
				get
				{
					return false;
				}	
			}

			public Controller FindByName(string name)
			{
				return owner_.FindController(name);
			}

			public void Add(Controller item)
			{
				// Rejects null and any controller that already has an owner, so a controller
				// cannot be attached to two objects at once.
				if(item == null || item.HasOwner)
					throw new InvalidOperationException();
				
				owner_.AddController(item);
			}
			
			public void AddRange(IEnumerable<Controller> collection)
			{
				// Items are added one at a time, so if one is rejected the earlier ones stay
				// attached.
				foreach(Controller item in collection)
					Add(item);
			}

			public void Insert(int index, Controller item)
			{
				// index equal to the count is allowed and appends; for example with 3 controllers,
				// indices 0 to 3 are valid.
				if(index < 0 || index > owner_.GetControllerCount())
					throw new ArgumentOutOfRangeException("index");
				
				if(item == null || item.HasOwner)
					throw new InvalidOperationException();
				
				owner_.InsertController(index, item);
			}

			public void Clear()
			{
				owner_.ClearControllers();
			}
			
			public bool Contains(Controller item)
			{
				return owner_.GetIndexOfController(item) >= 0;
			}

			public void CopyTo(Controller[] array, int arrayIndex)
			{
				int count = owner_.GetControllerCount();

				// Checks that the one-dimensional array has room: with length 5, arrayIndex 3 and
				// 3 controllers, 3 + 3 = 6 > 5 throws.
				if(array.Rank != 1 || arrayIndex < 0 || (arrayIndex + count) > array.Length)
					throw new ArgumentOutOfRangeException("arrayIndex");

				for(int index = 0; index < count; ++index)
					array[arrayIndex + index] = owner_.GetController(index);
			}
			
			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				int count = owner_.GetControllerCount();
				
				// Same range rule as the typed CopyTo; SetValue also lets an untyped array be
				// filled.
				if(array.Rank != 1 || arrayIndex < 0 || (arrayIndex + count) > array.Length)
					throw new ArgumentOutOfRangeException("arrayIndex");
			
				for(int index = 0; index < count; ++index)
					array.SetValue(owner_.GetController(index), arrayIndex + index);
			}
			public bool Remove(Controller item)
			{
				return owner_.RemoveController(item);
			}

			public void RemoveAt(int index)
			{
				// Valid indices run from 0 to count - 1; unlike Insert, index equal to count is
				// rejected.
				if(index < 0 || index >= owner_.GetControllerCount())
					throw new ArgumentOutOfRangeException("index");
				
				owner_.RemoveControllerAt(index);
			}

			public int IndexOf(Controller item)
			{
				return owner_.GetIndexOfController(item);
			}

			public Controller this[int index]
			{
				get
				{
					if(index < 0 || index >= owner_.GetControllerCount())
						throw new ArgumentOutOfRangeException("index");
					
					return owner_.GetController(index);
				}
			}

			public Controller[] ToArray()
			{
				int count = owner_.GetControllerCount();
				// A snapshot: later changes to the controllers do not affect the returned array.
				Controller[] result = new Controller[count];
				
				for(int index = 0; index < count; ++index)
					result[index] = owner_.GetController(index);
				
				return result;
			}

			#endregion
		}
	
		[Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public sealed class SpatialObjectCollection : ICollection<SpatialObject>, ICollection
		{
			SpatialObject owner_;

			internal SpatialObjectCollection(SpatialObject owner)
			{
				owner_ = owner;
			}

			#region ICollection<SpatialObject> Members
			
			IEnumerator<SpatialObject> IEnumerable<SpatialObject>.GetEnumerator()
			{
				int index = 0;
				// As in ControllerCollection, the count is taken once at the start and each child
				// is fetched lazily by index.
				int count = owner_.GetChildCount();

				while(index < count)
				{
					yield return owner_.GetChild(index);
					++index;
				}
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<SpatialObject>)this).GetEnumerator();
			}

			public IEnumerable<T> OfType<T>() where T : SpatialObject
			{
				int index = 0;
				int count = owner_.GetChildCount();

				while(index < count)
				{
					SpatialObject item = owner_.GetChild(index);
                    
					if(item is T)
						yield return (T)item;

					++index;
				}
			}

			public bool IsEmpty
			{
				get
				{
					return owner_.GetChildCount() == 0;
				}
			}
			
			public int Count
			{
				get
				{
					return owner_.GetChildCount();
				}
			}

			bool ICollection.IsSynchronized
			{
				get
				{
					return false;
				}
			}

			object ICollection.SyncRoot
			{
				get
				{
					return this;
				}
			}

			public bool IsReadOnly
			{
				get
				{
					// Reported as read-only to match the Add, Clear and Remove members below,
					// which all refuse.
					return true;
				}	
			}

			public SpatialObject FindByName(string name)
			{
				return owner_.FindChild(name);
			}
			
			void ICollection<SpatialObject>.Add(SpatialObject item)
			{
				throw new NotSupportedException();
			}

			void ICollection<SpatialObject>.Clear()
			{
				throw new NotSupportedException();
			}
			
			bool ICollection<SpatialObject>.Remove(SpatialObject item)
			{
				 throw new NotSupportedException();
			}

			public bool Contains(SpatialObject item)
			{
				// Any negative native index counts as absent; a null item is passed as a zero
				// pointer.
				return owner_.GetIndexOfChild(item) >= 0;
			}

			public void CopyTo(SpatialObject[] array, int arrayIndex)
			{
				int count = owner_.GetChildCount();
				
				// Same bounds rule as ControllerCollection.CopyTo: arrayIndex plus the child count
				// must not exceed the array length.
				if(array.Rank != 1 || arrayIndex < 0 || (arrayIndex + count) > array.Length)
					throw new ArgumentOutOfRangeException("arrayIndex");

				for(int index = 0; index < count; ++index)
					array[arrayIndex + index] = owner_.GetChild(index);
			}
			
			void ICollection.CopyTo(Array array, int arrayIndex)
			{
				int count = owner_.GetChildCount();
				
				if(array.Rank != 1 || arrayIndex < 0 || (arrayIndex + count) > array.Length)
					throw new ArgumentOutOfRangeException("arrayIndex");

				for(int index = 0; index < count; ++index)
					array.SetValue(owner_.GetChild(index), arrayIndex + index);
			}
			
			public int IndexOf(SpatialObject item)
			{
				return owner_.GetIndexOfChild(item);
			}

			public SpatialObject this[int index]
			{
				get
				{
					// Checked here because GetChild itself does no bounds check before calling
					// native code.
					if(index < 0 || index >= owner_.GetChildCount())
						throw new ArgumentOutOfRangeException("index");
					
					return owner_.GetChild(index);
				}
			}

			public SpatialObject[] ToArray()
			{
				int count = owner_.GetChildCount();
				// Builds a fixed copy of the children as they are at the moment of the call.
				SpatialObject[] result = new SpatialObject[count];
				
				for(int index = 0; index < count; ++index)
					result[index] = owner_.GetChild(index);
				
				return result;
			}

			#endregion
		}
	}
}
