/*
 * Wraps a native rigid body in a managed class: each property and method forwards to an
 * Intermediary call with the stored native handle, so the managed object holds no physics state of
 * its own. Each wrapper records whether it owns the native memory. An owning wrapper deletes the
 * native body on Dispose or finalization. Non-owning wrappers are cached per pointer in a static
 * dictionary, so repeated lookups return the same object. The factory methods and Clone read a
 * type id from the new native pointer to choose a RigidBody, Vehicle or Airplane wrapper, each
 * created as owner. Ownership can move between wrapper and native side through
 * GetCPtrAndDisownCMemory and GetCPtrAndOwnCMemory.
 */
namespace Engine.Physics
{
	using Engine.Math;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	/// <summary>
	/// A rigid body.
	/// </summary>
	public class RigidBody : Collider
	{
		/// <summary>
		/// Cache of non-owning wrappers keyed by native pointer, shared by all RigidBody instances.
		/// It stays null until the first non-owning GetProxy call. InvalidateProxy removes entries
		/// from it.
		/// </summary>
		static Dictionary<IntPtr, RigidBody> proxies = null;
		/// <summary>
		/// Handle to the native rigid body, kept apart from the Collider base's handle. The base is
		/// given the upcast pointer, which may differ from this one. It is reset to a zero handle
		/// once disposed.
		/// </summary>
		private HandleRef swigCPtr;

		/// <summary>
		/// Builds a wrapper around an existing native pointer. cMemoryOwn decides whether Dispose
		/// will delete the native body. The base Collider receives the pointer converted by
		/// RigidBody_SWIGUpcast.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal RigidBody(IntPtr cPtr, bool cMemoryOwn) :
			base(Intermediary.RigidBody_SWIGUpcast(cPtr), cMemoryOwn)
		{
			// The HandleRef keeps this wrapper reachable while a native call that receives the
			// handle is still running.
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// Returns a zero handle for a null body, so native calls receive a null pointer instead of
		/// the caller getting an exception.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtr(RigidBody obj)
		{
			return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// Runs at most once per wrapper: after the first call the handle is zero and the native
		/// branch is skipped. The native body is deleted only when this wrapper still owns it. The
		/// disposing flag is not read, and the base is always called with false.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (this.swigCPtr.Handle != IntPtr.Zero)
			{
				if (swigCMemOwn)
				{
					this.Delete();
					// Clearing ownership right after Delete keeps a later path from deleting the
					// same native body again.
					this.swigCMemOwn = false;
				}
				this.swigCPtr = new HandleRef(null, IntPtr.Zero);
			}
			base.Dispose(false);
		}

		/// <summary>
		/// Equality is by native pointer, not by wrapper identity. Two different wrappers around
		/// the same native body compare equal, and two nulls are equal. The object casts keep this
		/// operator from calling itself.
		/// </summary>
		public static bool operator ==(RigidBody lhs, RigidBody rhs)
		{
			if((object)lhs == (object)rhs) return true;
			if((object)lhs == null || (object)rhs == null) return false;
			return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
		}

		public static bool operator !=(RigidBody lhs, RigidBody rhs)
		{
			return !(lhs == rhs);
		}

		/// <summary>
		/// Casting with as turns a non-RigidBody argument into null, which compares unequal to this
		/// non-null instance.
		/// </summary>
		public override bool Equals(object other)
		{
			return this == (other as RigidBody);
		}

		/// <summary>
		/// Hashes the native pointer, so wrappers that compare equal also hash alike. Dispose
		/// zeroes the handle, so the hash changes after disposal.
		/// </summary>
		public override int GetHashCode()
		{
			return this.swigCPtr.Handle.GetHashCode();
		}

		/// <summary>
		/// Returns null for a zero pointer. An owning request always creates a new, uncached
		/// wrapper. A non-owning request reuses the cached wrapper for that pointer or creates and
		/// caches one.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static RigidBody GetProxy(IntPtr cPtr, bool cMemoryOwn)
		{
			if(cPtr == IntPtr.Zero) return null;
			if(cMemoryOwn) return new RigidBody(cPtr, true);
			if(proxies == null) proxies = new Dictionary<IntPtr, RigidBody>();
			RigidBody result;
			if(!proxies.TryGetValue(cPtr, out result))
			{
				result = new RigidBody(cPtr, false);
				// When the cache holds 1024 entries, all of them are dropped before the new one is
				// added. Later lookups for an evicted pointer then build a fresh wrapper, which
				// still compares equal to the old one by handle.
				if(proxies.Count >= 1024) proxies.Clear();
				proxies.Add(cPtr, result);
			}
			return result;
		}

		/// <summary>
		/// Drops the cached non-owning wrapper for a pointer so a later GetProxy builds a new one.
		/// Zero pointers and an uncreated cache are ignored.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void InvalidateProxy(IntPtr cPtr)
		{
			if(cPtr != IntPtr.Zero && proxies != null) proxies.Remove(cPtr);
		}

		/// <summary>
		/// Finalizer path: it deletes the native body only if this wrapper still owns it when it is
		/// collected.
		/// </summary>
		~RigidBody()
		{
			Dispose(false);
		}

		/// <summary>
		/// Deletes the native body through the handle. Dispose calls it only while swigCMemOwn is
		/// set.
		/// </summary>
		internal override void Delete()
		{
			Intermediary.delete_RigidBody(this.swigCPtr);
		}

		/// <summary>
		/// Returns the native pointer for a null, non-owning or owning body. The only side effect
		/// is DisownCMemory, and it runs only when the wrapper owns the memory and HasOwner is
		/// false.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtrAndDisownCMemory(RigidBody obj)
		{
			if(obj == null) return new HandleRef(null, IntPtr.Zero);
			if(!obj.swigCMemOwn)
			{
				return obj.swigCPtr;
			}
			// We shouldn't call DisownCMemory() when obj is already owned,
			// therefore the only MemOwn version of parameter obj, which is
			// received from props, is supposed to be disowned.
			if(obj.HasOwner) return obj.swigCPtr;
			obj.DisownCMemory();
			return obj.swigCPtr;
		}

		/// <summary>
		/// Returns a zero handle for a null body and otherwise always returns the body's own
		/// pointer. Ownership is taken back only when the native owner equals the given world.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtrAndOwnCMemory(RigidBody obj, DynamicsWorld owner)
		{
			if(obj == null) return new HandleRef(null, IntPtr.Zero);
			// When obj is owned we don't have to call OwnCMemory().
			if(obj.swigCMemOwn) return obj.swigCPtr;
			// Otherwise, if another object is the owner of it, then the obj's
			// pointer is already fixed and we must not call OwnCMemory().
			if(Intermediary.RigidBody_GetOwner(obj.swigCPtr) != DynamicsWorld.GetCPtr(owner).Handle)
				return obj.swigCPtr;
			// Otherwise, we can call OwnCMemory() only if owner acquired it.
			obj.OwnCMemory();
			// Past this point the wrapper owns the native body again, so disposing it will delete
			// the native object.
			return obj.swigCPtr;
		}

		/// <summary>
		/// The shapes are disowned before the native constructor runs, because DisownShapes is
		/// evaluated while the arguments are built. The pointer array and its length are passed
		/// together. Calling with no shapes passes an empty array and a count of 0.
		/// </summary>
		public RigidBody(
			string name,
			RigidBodyType rigidBodyType,
			params Shape[] shapes) :
			this(name, rigidBodyType, DisownShapes(shapes), shapes.Length)
		{
		}

		/// <summary>
		/// Copies each shape's native pointer in order, and disowns owning shapes that have no
		/// owner. It throws on a null array because it reads shapes.Length.
		/// </summary>
		private static IntPtr[] DisownShapes(Shape[] shapes)
		{
			var cPtrs = new IntPtr[shapes.Length];
			for(int i = 0; i < shapes.Length; ++i)
				cPtrs[i] = Shape.GetCPtrAndDisownCMemory(shapes[i]).Handle;
			return cPtrs;
		}
		
		/// <summary>
		/// Each property below forwards straight to a native getter or setter. Reading the same
		/// property twice may give different values as the simulation advances.
		/// </summary>
		public RigidBodyType RigidBodyType
		{
			get { return this.GetRigidBodyType(); }
			set { this.SetRigidBodyType(value); }
		}

		/// <summary>
		/// Browsable(false) hides these read-only state flags from property grids. Their values
		/// come from the native side on every read.
		/// </summary>
		[Browsable(false)]
		public bool IsStatic
		{
			get { return this.IsStatic_(); }
		}
		
		[Browsable(false)]
		public bool IsKinematic
		{
			get { return this.IsKinematic_(); }
		}

		[Browsable(false)]
		public bool IsDynamic
		{
			get { return this.IsDynamic_(); }
		}

		/// <summary>
		/// Null when the native owner pointer is zero. Otherwise it is a cached, non-owning
		/// DynamicsWorld wrapper.
		/// </summary>
		[Browsable(false)]
		public DynamicsWorld Owner
		{
			get { return this.GetOwner(); }
		}
		
		[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool SimulationEnabled
		{
			get { return this.GetSimulationEnabled(); }
			set { this.SetSimulationEnabled(value); }
		}

		[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool AutoSleep
		{
			get { return this.GetAutoSleep(); }
			set { this.SetAutoSleep(value); }
		}

		[Browsable(false)]
		public bool IsSleeping
		{ 
			get { return this.InternalIsSleeping(); }
		}
		
		[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool InfluencedByGravity
		{
			get { return this.IsInfluencedByGravity(); }
			set { this.SetInfluencedByGravity(value); }
		}

		[Browsable(false)]
		public Vector3 GravityForce
		{
			get { return this.GetGravityForce(); }
		}

		/// <summary>
		/// The setter passes the value to the native side without any check in managed code.
		/// </summary>
		public float Mass
		{
			get { return this.GetMass(); }
			set { this.SetMass(value); }
		}

		/// <summary>
		/// The setter uses the single-argument overload, so the native call takes its default for
		/// orthogonalMatrix.
		/// </summary>
		[Browsable(false)]
		public Engine.Math.AffineTransform CenterOfMassTransformation
		{
			get { return this.GetCenterOfMassTransformation(); }
			set { this.SetCenterOfMassTransformation(value); }
		}

		public Engine.Math.Matrix3 CenterOfMassOrientation
		{
			get { return this.GetCenterOfMassOrientation(); }
			set { this.SetCenterOfMassOrientation(value); }
		}
		
		public Vector3 CenterOfMassPosition
		{
			get { return this.GetCenterOfMassPosition(); }
			set { this.SetCenterOfMassPosition(value); }
		}

		[Browsable(false)]
		public Vector3 LinearVelocity
		{
			get { return this.GetLinearVelocity(); }
			set { this.SetLinearVelocity(value); }
		}

		[Browsable(false)]
		public Vector3 AngularVelocity
		{
			get { return this.GetAngularVelocity(); }
			set { this.SetAngularVelocity(value); }
		}
		
		[Browsable(false)]
		public Vector3 LinearFactor
		{
			get { return this.GetLinearFactor(); }
			set { this.SetLinearFactor(value); }
		}

		[Browsable(false)]
		public Vector3 AngularFactor
		{
			get { return this.GetAngularFactor(); }
			set { this.SetAngularFactor(value); }
		}

		/// <summary>
		/// The 0 to 1 range exists only as attribute metadata. The setter forwards the value to the
		/// native side without any managed check.
		/// </summary>
		[Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[ValueRange(0.0f, 1.0f)]
		public float LinearDamping
		{
			get { return this.GetLinearDamping(); }
			set { this.SetLinearDamping(value); }
		}

		[Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[ValueRange(0.0f, 1.0f)]
		public float AngularDamping
		{
			get { return this.GetAngularDamping(); }
			set { this.SetAngularDamping(value); }
		}
		
		[Browsable(false)]
		public float Speed
		{
			get { return this.GetSpeed(); }
		}

		[Browsable(false)]
		public Vector3 Force
		{
			get { return this.GetForce(); }
			set { this.SetForce(value); }
		}

		[Browsable(false)]
		public Vector3 Torque
		{
			get { return this.GetTorque(); }
			set { this.SetTorque(value); }
		}
		
		/// <summary>
		/// Each public constructor creates a new native body and wraps it as owner, so disposing
		/// this wrapper deletes that body.
		/// </summary>
		public RigidBody(string name) :
			this(Intermediary.new_RigidBody__SWIG_0(name), true)
		{ }

		public RigidBody() :
			this(Intermediary.new_RigidBody__SWIG_1(), true)
		{ }

		public RigidBody(string name, RigidBodyType type) :
			this(Intermediary.new_RigidBody__SWIG_2(name, ((int)type)), true)
		{ }

		/// <summary>
		/// The shape's native memory is given up before the body is created, so disposing the
		/// managed shape afterwards does not delete it.
		/// </summary>
		public RigidBody(string name, RigidBodyType type, Shape DISOWN) :
			this(Intermediary.new_RigidBody__SWIG_3(name, ((int)type), Shape.GetCPtrAndDisownCMemory(DISOWN)), true)
		{}

		/// <summary>
		/// Target of the params-array constructor. It takes the already disowned shape pointers and
		/// their count.
		/// </summary>
		private RigidBody(string name, RigidBodyType type, IntPtr[] shapes, int nShapes) :
			this(Intermediary.new_RigidBody__SWIG_4(name, ((int)type), shapes, nShapes), true)
		{ }

		/// <summary>
		/// Converts an existing collider natively and wraps the result by its native type id: 1
		/// gives RigidBody, 2 gives Vehicle and 3 gives Airplane. A zero pointer or any other id
		/// returns null. The returned wrapper owns the new native object.
		/// </summary>
		public static RigidBody FromCollider(Collider collider)
		{
			IntPtr cPtr = Intermediary.RigidBody_FromCollider__SWIG_0(Collider.GetCPtr(collider));
			RigidBody result = null;
			if(cPtr != IntPtr.Zero)
				switch(TypeId.GetRigidBodyTypeId(cPtr))
				{
				case 1:
					result = RigidBody.GetProxy(cPtr, true); break;
				case 2:
					result = Vehicle.GetProxy(cPtr, true); break;
				case 3:
					result = Airplane.GetProxy(cPtr, true); break;
				}
			return result;
		}

		/// <summary>
		/// Works like the overload above but passes the requested body type to the native
		/// conversion. It uses the same type-id dispatch and returns null when the native result is
		/// zero.
		/// </summary>
		public static RigidBody FromCollider(Collider collider, RigidBodyType type)
		{
			IntPtr cPtr = Intermediary.RigidBody_FromCollider__SWIG_1(Collider.GetCPtr(collider), (int)type);
			RigidBody result = null;
			if(cPtr != IntPtr.Zero)
				switch(TypeId.GetRigidBodyTypeId(cPtr))
				{
				case 1:
					result = RigidBody.GetProxy(cPtr, true); break;
				case 2:
					result = Vehicle.GetProxy(cPtr, true); break;
				case 3:
					result = Airplane.GetProxy(cPtr, true); break;
				}
			return result;
		}

		/// <summary>
		/// Builds a body from the geometry of a graphics object with the given body and shape type.
		/// The result goes through the same type-id dispatch as FromCollider, and the wrapper owns
		/// the native result.
		/// </summary>
		public static RigidBody FromGeometryOf(Engine.Graphics.NullObject arg0, RigidBodyType type, ShapeType shapeType)
		{
			IntPtr cPtr = Intermediary.RigidBody_FromGeometryOf__SWIG_0(Engine.Graphics.NullObject.GetCPtr(arg0), (int)type, (int)shapeType);
			RigidBody result = null;
			if(cPtr != IntPtr.Zero)
				switch(TypeId.GetRigidBodyTypeId(cPtr))
				{
				case 1:
					result = RigidBody.GetProxy(cPtr, true); break;
				case 2:
					result = Vehicle.GetProxy(cPtr, true); break;
				case 3:
					result = Airplane.GetProxy(cPtr, true); break;
				}
			return result;
		}

		/// <summary>
		/// Same as the shorter overload with a surface layer depth added. That value goes unchanged
		/// to the native call.
		/// </summary>
		public static RigidBody FromGeometryOf(Engine.Graphics.NullObject arg0, RigidBodyType type, ShapeType shapeType, float surfaceLayerDepth)
		{
			IntPtr cPtr = Intermediary.RigidBody_FromGeometryOf__SWIG_1(Engine.Graphics.NullObject.GetCPtr(arg0), (int)type, (int)shapeType, surfaceLayerDepth);
			RigidBody result = null;
			if(cPtr != IntPtr.Zero)
				switch(TypeId.GetRigidBodyTypeId(cPtr))
				{
				case 1:
					result = RigidBody.GetProxy(cPtr, true); break;
				case 2:
					result = Vehicle.GetProxy(cPtr, true); break;
				case 3:
					result = Airplane.GetProxy(cPtr, true); break;
				}
			return result;
		}

		/// <summary>
		/// The decomposition options struct is passed by ref, so the native side reads the caller's
		/// copy held in this parameter.
		/// </summary>
		public static RigidBody FromGeometryOf(Engine.Graphics.NullObject arg0, RigidBodyType type, ShapeType shapeType, float surfaceLayerDepth, Engine.Math.ConvexDecompositionOptions options)
		{
			IntPtr cPtr = Intermediary.RigidBody_FromGeometryOf__SWIG_2(Engine.Graphics.NullObject.GetCPtr(arg0), (int)type, (int)shapeType, surfaceLayerDepth, ref options);
			RigidBody result = null;
			if(cPtr != IntPtr.Zero)
				switch(TypeId.GetRigidBodyTypeId(cPtr))
				{
				case 1:
					result = RigidBody.GetProxy(cPtr, true); break;
				case 2:
					result = Vehicle.GetProxy(cPtr, true); break;
				case 3:
					result = Airplane.GetProxy(cPtr, true); break;
				}
			return result;
		}

		/// <summary>
		/// These overloads also pass object flags and a render mask to the native builder, and the
		/// flags are cast to int.
		/// </summary>
		public static RigidBody FromGeometryOf(Engine.Graphics.NullObject arg0, Engine.Graphics.ObjectFlags flags, int renderMask, RigidBodyType type, ShapeType shapeType)
		{
			IntPtr cPtr = Intermediary.RigidBody_FromGeometryOf__SWIG_3(Engine.Graphics.NullObject.GetCPtr(arg0), (int)flags, renderMask, (int)type, (int)shapeType);
			RigidBody result = null;
			if(cPtr != IntPtr.Zero)
				switch(TypeId.GetRigidBodyTypeId(cPtr))
				{
				case 1:
					result = RigidBody.GetProxy(cPtr, true); break;
				case 2:
					result = Vehicle.GetProxy(cPtr, true); break;
				case 3:
					result = Airplane.GetProxy(cPtr, true); break;
				}
			return result;
		}

		/// <summary>
		/// Flags, render mask, body and shape type, and surface layer depth all go to the native
		/// builder in this argument order.
		/// </summary>
		public static RigidBody FromGeometryOf(Engine.Graphics.NullObject arg0, Engine.Graphics.ObjectFlags flags, int renderMask, RigidBodyType type, ShapeType shapeType, float surfaceLayerDepth)
		{
			IntPtr cPtr = Intermediary.RigidBody_FromGeometryOf__SWIG_4(Engine.Graphics.NullObject.GetCPtr(arg0), (int)flags, renderMask, (int)type, (int)shapeType, surfaceLayerDepth);
			RigidBody result = null;
			if(cPtr != IntPtr.Zero)
				switch(TypeId.GetRigidBodyTypeId(cPtr))
				{
				case 1:
					result = RigidBody.GetProxy(cPtr, true); break;
				case 2:
					result = Vehicle.GetProxy(cPtr, true); break;
				case 3:
					result = Airplane.GetProxy(cPtr, true); break;
				}
			return result;
		}

		/// <summary>
		/// This is the fullest FromGeometryOf variant: it adds the decomposition options, passed by
		/// ref, to the previous arguments.
		/// </summary>
		public static RigidBody FromGeometryOf(Engine.Graphics.NullObject arg0, Engine.Graphics.ObjectFlags flags, int renderMask, RigidBodyType type, ShapeType shapeType, float surfaceLayerDepth, Engine.Math.ConvexDecompositionOptions options)
		{
			IntPtr cPtr = Intermediary.RigidBody_FromGeometryOf__SWIG_5(Engine.Graphics.NullObject.GetCPtr(arg0), (int)flags, renderMask, (int)type, (int)shapeType, surfaceLayerDepth, ref options);
			RigidBody result = null;
			if(cPtr != IntPtr.Zero)
				switch(TypeId.GetRigidBodyTypeId(cPtr))
				{
				case 1:
					result = RigidBody.GetProxy(cPtr, true); break;
				case 2:
					result = Vehicle.GetProxy(cPtr, true); break;
				case 3:
					result = Airplane.GetProxy(cPtr, true); break;
				}
			return result;
		}

		/// <summary>
		/// Extents are passed by ref to the native builder. The result is wrapped by type id, with
		/// null returned for a zero pointer or an unknown id.
		/// </summary>
		public static RigidBody CreateBox(string name, RigidBodyType type, Vector3 extents)
		{
			IntPtr cPtr = Intermediary.RigidBody_CreateBox(name, (int)type, ref extents);
			RigidBody result = null;
			if(cPtr != IntPtr.Zero)
				switch(TypeId.GetRigidBodyTypeId(cPtr))
				{
				case 1:
					result = RigidBody.GetProxy(cPtr, true); break;
				case 2:
					result = Vehicle.GetProxy(cPtr, true); break;
				case 3:
					result = Airplane.GetProxy(cPtr, true); break;
				}
			return result;
		}

		/// <summary>
		/// Creates a sphere body natively and wraps it as owner, using the same type-id dispatch as
		/// the other factories.
		/// </summary>
		public static RigidBody CreateSphere(string name, RigidBodyType type, float radius)
		{
			IntPtr cPtr = Intermediary.RigidBody_CreateSphere(name, ((int)type), radius);
			RigidBody result = null;
			if(cPtr != IntPtr.Zero)
				switch(TypeId.GetRigidBodyTypeId(cPtr))
				{
				case 1:
					result = RigidBody.GetProxy(cPtr, true); break;
				case 2:
					result = Vehicle.GetProxy(cPtr, true); break;
				case 3:
					result = Airplane.GetProxy(cPtr, true); break;
				}
			return result;
		}

		/// <summary>
		/// The cylinder, capsule and cone factories pass radius and height unchanged to their
		/// native builders and wrap the result as owner.
		/// </summary>
		public static RigidBody CreateCylinder(string name, RigidBodyType type, float radius, float height)
		{
			IntPtr cPtr = Intermediary.RigidBody_CreateCylinder(name, ((int)type), radius, height);
			RigidBody result = null;
			if(cPtr != IntPtr.Zero)
				switch(TypeId.GetRigidBodyTypeId(cPtr))
				{
				case 1:
					result = RigidBody.GetProxy(cPtr, true); break;
				case 2:
					result = Vehicle.GetProxy(cPtr, true); break;
				case 3:
					result = Airplane.GetProxy(cPtr, true); break;
				}
			return result;
		}

		public static RigidBody CreateCapsule(string name, RigidBodyType type, float radius, float height)
		{
			IntPtr cPtr = Intermediary.RigidBody_CreateCapsule(name, ((int)type), radius, height);
			RigidBody result = null;
			if(cPtr != IntPtr.Zero)
				switch(TypeId.GetRigidBodyTypeId(cPtr))
				{
				case 1:
					result = RigidBody.GetProxy(cPtr, true); break;
				case 2:
					result = Vehicle.GetProxy(cPtr, true); break;
				case 3:
					result = Airplane.GetProxy(cPtr, true); break;
				}
			return result;
		}

		public static RigidBody CreateCone(string name, RigidBodyType type, float radius, float height)
		{
			IntPtr cPtr = Intermediary.RigidBody_CreateCone(name, ((int)type), radius, height);
			RigidBody result = null;
			if(cPtr != IntPtr.Zero)
				switch(TypeId.GetRigidBodyTypeId(cPtr))
				{
				case 1:
					result = RigidBody.GetProxy(cPtr, true); break;
				case 2:
					result = Vehicle.GetProxy(cPtr, true); break;
				case 3:
					result = Airplane.GetProxy(cPtr, true); break;
				}
			return result;
		}

		/// <summary>
		/// Returns a new owning wrapper for the native copy, chosen by type id. A Vehicle or
		/// Airplane clone therefore comes back as that subclass, typed as Collider.
		/// </summary>
		public override Collider Clone()
		{
			IntPtr cPtr = Intermediary.RigidBody_Clone(this.swigCPtr);
			RigidBody result = null;
			if(cPtr != IntPtr.Zero)
				switch(TypeId.GetRigidBodyTypeId(cPtr))
				{
				case 1:
					result = RigidBody.GetProxy(cPtr, true); break;
				case 2:
					result = Vehicle.GetProxy(cPtr, true); break;
				case 3:
					result = Airplane.GetProxy(cPtr, true); break;
				}
			return result;
		}

		/// <summary>
		/// The native call returns an int, which is cast back to the enum without a range check.
		/// </summary>
		RigidBodyType GetRigidBodyType()
		{
			return (RigidBodyType)Intermediary.RigidBody_GetRigidBodyType(this.swigCPtr);
		}

		void SetRigidBodyType(RigidBodyType type)
		{
			Intermediary.RigidBody_SetRigidBodyType(this.swigCPtr, ((int)type));
		}

		private bool IsStatic_()
		{
			bool result = Intermediary.RigidBody_IsStatic_(this.swigCPtr);
			return result;
		}

		private bool IsKinematic_()
		{
			bool result = Intermediary.RigidBody_IsKinematic_(this.swigCPtr);
			return result;
		}

		private bool IsDynamic_()
		{
			bool result = Intermediary.RigidBody_IsDynamic_(this.swigCPtr);
			return result;
		}

		/// <summary>
		/// DynamicsWorld.GetProxy is called with false, so the world wrapper never takes ownership
		/// of the native world.
		/// </summary>
		DynamicsWorld GetOwner()
		{
			IntPtr cPtr = Intermediary.RigidBody_GetOwner(this.swigCPtr);
			var result = cPtr == IntPtr.Zero ? null : DynamicsWorld.GetProxy(cPtr, false);
			return result;
		}

		bool GetSimulationEnabled()
		{
			bool result = Intermediary.RigidBody_GetSimulationEnabled(this.swigCPtr);
			return result;
		}

		void SetSimulationEnabled(bool simulation)
		{
			Intermediary.RigidBody_SetSimulationEnabled(this.swigCPtr, simulation);
		}

		bool GetAutoSleep()
		{
			bool result = Intermediary.RigidBody_GetAutoSleep(this.swigCPtr);
			return result;
		}

		void SetAutoSleep(bool autoSleep)
		{
			Intermediary.RigidBody_SetAutoSleep(this.swigCPtr, autoSleep);
		}

		bool InternalIsSleeping()
		{
			bool result = Intermediary.RigidBody_InternalIsSleeping(this.swigCPtr);
			return result;
		}

		/// <summary>
		/// Forwards to the native wake call. IsSleeping reads the sleep state back from the native
		/// side.
		/// </summary>
		public void WakeUp()
		{
			Intermediary.RigidBody_WakeUp(this.swigCPtr);
		}

		bool IsInfluencedByGravity()
		{
			bool result = Intermediary.RigidBody_IsInfluencedByGravity(this.swigCPtr);
			return result;
		}

		void SetInfluencedByGravity(bool gravity)
		{
			Intermediary.RigidBody_SetInfluencedByGravity(this.swigCPtr, gravity);
		}

		Vector3 GetGravityForce()
		{
			return Intermediary.RigidBody_GetGravityForce(this.swigCPtr);
		}

		float GetMass()
		{
			float result = Intermediary.RigidBody_GetMass(this.swigCPtr);
			return result;
		}

		void SetMass(float mass)
		{
			Intermediary.RigidBody_SetMass(this.swigCPtr, mass);
		}

		Engine.Math.AffineTransform GetCenterOfMassTransformation()
		{
			return Intermediary.RigidBody_GetCenterOfMassTransformation(this.swigCPtr);
		}

		Engine.Math.Matrix3 GetCenterOfMassOrientation()
		{
			return Intermediary.RigidBody_GetCenterOfMassOrientation(this.swigCPtr);
		}

		Vector3 GetCenterOfMassPosition()
		{
			return Intermediary.RigidBody_GetCenterOfMassPosition(this.swigCPtr);
		}

		/// <summary>
		/// The transform is passed by ref, and the orthogonalMatrix overload forwards that flag to
		/// a separate native entry point.
		/// </summary>
		void SetCenterOfMassTransformation(Engine.Math.AffineTransform matrix)
		{
			Intermediary.RigidBody_SetCenterOfMassTransformation__SWIG_0(this.swigCPtr, ref matrix);
		}

		void SetCenterOfMassTransformation(Engine.Math.AffineTransform matrix, bool orthogonalMatrix)
		{
			Intermediary.RigidBody_SetCenterOfMassTransformation__SWIG_1(this.swigCPtr, ref matrix, orthogonalMatrix);
		}

		void SetCenterOfMassOrientation(Engine.Math.Matrix3 matrix)
		{
			Intermediary.RigidBody_SetCenterOfMassOrientation__SWIG_0(this.swigCPtr, ref matrix);
		}

		void SetCenterOfMassOrientation(Engine.Math.Matrix3 matrix, bool orthogonalMatrix)
		{
			Intermediary.RigidBody_SetCenterOfMassOrientation__SWIG_1(this.swigCPtr, ref matrix, orthogonalMatrix);
		}

		void SetCenterOfMassPosition(Vector3 vector)
		{
			Intermediary.RigidBody_SetCenterOfMassPosition(this.swigCPtr, ref vector);
		}

		Vector3 GetLinearVelocity()
		{
			return Intermediary.RigidBody_GetLinearVelocity(this.swigCPtr);
		}

		Vector3 GetAngularVelocity()
		{
			return Intermediary.RigidBody_GetAngularVelocity(this.swigCPtr);
		}

		/// <summary>
		/// Returns the velocity of a given point on the body, computed by the native side.
		/// </summary>
		public Vector3 GetLinearVelocityOf(Vector3 point)
		{
			return Intermediary.RigidBody_GetLinearVelocityOf(this.swigCPtr, ref point);
		}

		float GetSpeed()
		{
			float result = Intermediary.RigidBody_GetSpeed(this.swigCPtr);
			return result;
		}

		void SetLinearVelocity(Vector3 velocity)
		{
			Intermediary.RigidBody_SetLinearVelocity(this.swigCPtr, ref velocity);
		}

		void SetAngularVelocity(Vector3 velocity)
		{
			Intermediary.RigidBody_SetAngularVelocity(this.swigCPtr, ref velocity);
		}

		Vector3 GetLinearFactor()
		{
			return Intermediary.RigidBody_GetLinearFactor(this.swigCPtr);
		}

		void SetLinearFactor(Vector3 factor)
		{
			Intermediary.RigidBody_SetLinearFactor(this.swigCPtr, ref factor);
		}

		Vector3 GetAngularFactor()
		{
			return Intermediary.RigidBody_GetAngularFactor(this.swigCPtr);
		}

		void SetAngularFactor(Vector3 factor)
		{
			Intermediary.RigidBody_SetAngularFactor(this.swigCPtr, ref factor);
		}

		float GetLinearDamping()
		{
			float result = Intermediary.RigidBody_GetLinearDamping(this.swigCPtr);
			return result;
		}

		void SetLinearDamping(float damping)
		{
			Intermediary.RigidBody_SetLinearDamping(this.swigCPtr, damping);
		}

		float GetAngularDamping()
		{
			float result = Intermediary.RigidBody_GetAngularDamping(this.swigCPtr);
			return result;
		}

		void SetAngularDamping(float damping)
		{
			Intermediary.RigidBody_SetAngularDamping(this.swigCPtr, damping);
		}

		Vector3 GetForce()
		{
			return Intermediary.RigidBody_GetForce(this.swigCPtr);
		}

		/// <summary>
		/// Force and Torque setters overwrite the native accumulators, while ApplyForce and
		/// ApplyTorque below add to them through separate native calls.
		/// </summary>
		void SetForce(Vector3 force)
		{
			Intermediary.RigidBody_SetForce(this.swigCPtr, ref force);
		}

		Vector3 GetTorque()
		{
			return Intermediary.RigidBody_GetTorque(this.swigCPtr);
		}

		void SetTorque(Vector3 torque)
		{
			Intermediary.RigidBody_SetTorque(this.swigCPtr, ref torque);
		}

		public void ApplyForce(Vector3 force)
		{
			Intermediary.RigidBody_ApplyForce(this.swigCPtr, ref force);
		}

		public void ApplyTorque(Vector3 torque)
		{
			Intermediary.RigidBody_ApplyTorque(this.swigCPtr, ref torque);
		}

		/// <summary>
		/// Force and point are both passed by ref to one native call, which applies the force at
		/// that point.
		/// </summary>
		public void ApplyForceAt(Vector3 force, Vector3 point)
		{
			Intermediary.RigidBody_ApplyForceAt(this.swigCPtr, ref force, ref point);
		}

		/// <summary>
		/// Resets the native force and torque accumulators.
		/// </summary>
		public void ClearForces()
		{
			Intermediary.RigidBody_ClearForces(this.swigCPtr);
		}

		/// <summary>
		/// The impulse methods call separate native entry points from the force methods, with the
		/// vector passed by ref as before.
		/// </summary>
		public void ApplyLinearImpulse(Vector3 force)
		{
			Intermediary.RigidBody_ApplyLinearImpulse(this.swigCPtr, ref force);
		}

		public void ApplyAngularImpulse(Vector3 torque)
		{
			Intermediary.RigidBody_ApplyAngularImpulse(this.swigCPtr, ref torque);
		}

		/// <summary>
		/// Applies an impulse at a given point through one native call, taking the vector and point
		/// by ref.
		/// </summary>
		public void ApplyImpulseAt(Vector3 force, Vector3 point)
		{
			Intermediary.RigidBody_ApplyImpulseAt(this.swigCPtr, ref force, ref point);
		}
	}
}
