using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Engine.Graphics;
using Engine.Math;

namespace Engine.Physics
{
	public class Airplane : RigidBody
	{
		/// <summary>
		/// Shared across all airplanes and created on first use. It holds only wrappers that do not
		/// own their native object.
		/// </summary>
		private static Dictionary<IntPtr, Airplane> proxies = null;

		private HandleRef swigCPtr;

		/// <summary>
		/// Built on first access to Parts and reused after that, so each part keeps a single Part
		/// instance.
		/// </summary>
		private Airplane.Part[] parts_ = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal Airplane(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.Airplane_SWIGUpcast(cPtr), cMemoryOwn)
		{
			// HandleRef keeps this wrapper reachable for the duration of each native call that
			// uses the pointer.
			swigCPtr = new HandleRef(this, cPtr);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtr(Airplane obj)
		{
			// A null airplane is sent to native code as a zero pointer.
			return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}

		protected override void Dispose(bool disposing)
		{
			// A zero handle means this wrapper is already disposed, so a second Dispose call does
			// nothing here.
			if (swigCPtr.Handle != IntPtr.Zero) {
				// The native object is deleted only when this wrapper owns it. A non-owning
				// wrapper leaves the native object alive.
				if (swigCMemOwn) {
					Delete();
					swigCMemOwn = false;
				}
				// The handle is cleared even when nothing was deleted, so this wrapper no longer
				// refers to the native object.
				swigCPtr = new HandleRef(null, IntPtr.Zero);
			}
			// Always passes false, so the base class releases its own upcast handle without
			// deleting the native object a second time.
			base.Dispose(false);
		}

		public static bool operator==(Airplane lhs, Airplane rhs)
		{
			// Catches the same instance and the case where both sides are null.
			if (ReferenceEquals(lhs, rhs))
				return true;
			if ((object)lhs == null || (object)rhs == null)
				return false;
			// Equality follows the native object, not the managed instance, so two wrappers over
			// one native airplane are equal.
			return (lhs.swigCPtr.Handle == rhs.swigCPtr.Handle);
		}

		public static bool operator!=(Airplane lhs, Airplane rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object other)
		{
			return this == (other as Airplane);
		}

		public override int GetHashCode()
		{
			// Hashes the same handle that equality compares, which keeps the two consistent for
			// dictionary use.
			return swigCPtr.Handle.GetHashCode();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static Airplane GetProxy(IntPtr cPtr, bool cMemoryOwn)
		{
			// A zero pointer maps to null, so callers see a missing native object as null rather
			// than as an empty wrapper.
			if (cPtr == IntPtr.Zero)
				return null;
			// Owning wrappers are never cached. Each call creates a new instance that will delete
			// the native object when it is disposed or finalized.
			if (cMemoryOwn)
				return new Airplane(cPtr, cMemoryOwn);
			if (proxies == null)
				proxies = new Dictionary<IntPtr, Airplane>();
			Airplane proxy = null;
			// Non-owning wrappers are cached so that repeated lookups of the same native pointer
			// return the same managed instance.
			if (!proxies.TryGetValue(cPtr, out proxy)) {
				proxy = new Airplane(cPtr, cMemoryOwn);
				// The cache is capped at 1024 entries by clearing it entirely rather than evicting
				// one entry. A pointer looked up after a clear gets a new wrapper, which still
				// compares equal to the old one because equality uses the native handle.
				if (proxies.Count >= 1024)
					proxies.Clear();
				proxies.Add(cPtr, proxy);
			}
			return proxy;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void InvalidateProxy(IntPtr cPtr)
		{
			// Only a non-zero pointer can be in the cache. Removing an absent key does nothing.
			if (cPtr != IntPtr.Zero && proxies != null)
				proxies.Remove(cPtr);
		}

		/// <summary>
		/// Runs only for wrappers that were never explicitly disposed. It deletes the native object
		/// only when this wrapper owns it.
		/// </summary>
		~Airplane()
		{
			Dispose(false);
		}

		internal override void Delete()
		{
			Intermediary.delete_Airplane(swigCPtr);
		}

		public Airplane(string name, params Shape[] shapes)
		{
			// A null shapes array throws here, before any shape has given up ownership.
			IntPtr[] shapePtrs = new IntPtr[shapes.Length];
			for (int i = 0; i < shapes.Length; ++i)
				shapePtrs[i] = Shape.GetCPtrAndDisownCMemory(shapes[i]).Handle;
			// The count is passed separately because the native side receives a bare pointer
			// array.
			IntPtr cPtr = Intermediary.new_Airplane__SWIG_3(name, shapePtrs, shapes.Length);
			swigCMemOwn = true;
			swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// The airplane's parts, by numeric index. The array can also be indexed by
		/// values of the AirplanePartType enumeration.
		/// </summary>
		[Browsable(false)]
		public Airplane.Part[] Parts
		{
			get {
				if (parts_ == null) {
					// The array length comes from AirplanePartType.Count, and each slot's index
					// equals the enum value. The named part properties below depend on this.
					parts_ = new Airplane.Part[(int)AirplanePartType.Count];
					for (int i = 0; i < (int)AirplanePartType.Count; ++i)
						parts_[i] = new Airplane.Part(this, i);
				}
				return parts_;
			}
		}

		/// <summary>
		/// The airplane's outboard left wing.
		/// </summary>
		public Airplane.Part OutboardLeftWing
		{
			get { return Parts[(int)AirplanePartType.OutboardLeftWing]; }
		}

		/// <summary>
		/// The airplane's inboard left wing.
		/// </summary>
		public Airplane.Part InboardLeftWing
		{
			get { return Parts[(int)AirplanePartType.InboardLeftWing]; }
		}

		/// <summary>
		/// The airplane's inboard right wing.
		/// </summary>
		public Airplane.Part InboardRightWing
		{
			get { return Parts[(int)AirplanePartType.InboardRightWing]; }
		}

		/// <summary>
		/// The airplane's outboard right wing.
		/// </summary>
		public Airplane.Part OutboardRightWing
		{
			get { return Parts[(int)AirplanePartType.OutboardRightWing]; }
		}

		/// <summary>
		/// The airplane's left elevator.
		/// </summary>
		public Airplane.Part LeftElevator
		{
			get { return Parts[(int)AirplanePartType.LeftElevator]; }
		}

		/// <summary>
		/// The airplane's right elevator.
		/// </summary>
		public Airplane.Part RightElevator
		{
			get { return Parts[(int)AirplanePartType.RightElevator]; }
		}

		/// <summary>
		/// The airplane's rudder.
		/// </summary>
		public Airplane.Part TailRudder
		{
			get { return Parts[(int)AirplanePartType.TailRudder]; }
		}

		/// <summary>
		/// The airplane's fuselage.
		/// </summary>
		public Airplane.Part Fuselage
		{
			get { return Parts[(int)AirplanePartType.Fuselage]; }
		}

		/// <summary>
		/// The amount of thrust produced by the airplane's propeller or jet driver.
		/// </summary>
		public float Thrust
		{
			get { return GetThrust(); }
			// Passed straight to native code with no range check in this wrapper.
			set { SetThrust(value); }
		}

		/// <summary>
		/// The angular position of the airplane's ailerons, in [-1, 1] (experimental).
		/// </summary>
		public float Ailerons
		{
			get { return GetAilerons(); }
			// The [-1, 1] range in the summary is not enforced here. The value is passed to native
			// code as given.
			set { SetAilerons(value); }
		}

		/// <summary>
		/// The angular position of the airplane's elevator, in [-1, 1] (experimental).
		/// </summary>
		public float Elevator
		{
			get { return GetElevator(); }
			set { SetElevator(value); }
		}

		/// <summary>
		/// The angular position of the airplane's rudder, in [-1, 1] (experimental).
		/// </summary>
		public float Rudder
		{
			get { return GetRudder(); }
			set { SetRudder(value); }
		}

		/// <summary>
		/// The angular position of the airplane's flaps, in [-1, 1] (experimental).
		/// </summary>
		public float Flaps
		{
			get { return GetFlaps(); }
			set { SetFlaps(value); }
		}

		/// <summary>
		/// Tests whether the airplane is currently stalling (experimental).
		/// </summary>
		public bool IsStalling
		{
			get { return InternalIsStalling(); }
		}

		public Airplane(string name) : this(Intermediary.new_Airplane__SWIG_0(name), true) { }
		public Airplane() : this(Intermediary.new_Airplane__SWIG_1(), true) { }
		/// <summary>
		/// The shape's native memory is transferred to the new airplane, as in the params overload.
		/// </summary>
		public Airplane(string name, Shape DISOWN) : this(Intermediary.new_Airplane__SWIG_2(name, Shape.GetCPtrAndDisownCMemory(DISOWN)), true) { }
		private Airplane(string name, IntPtr[] shapes, int nShapes) : this(Intermediary.new_Airplane__SWIG_3(name, shapes, nShapes), true) { }

		public static Airplane FromRigidBody(RigidBody body)
		{
			IntPtr cPtr = Intermediary.Airplane_FromRigidBody(RigidBody.GetCPtr(body));
			// A zero pointer gives null. Otherwise the caller receives a new owning wrapper, so
			// comparisons with other wrappers must use == rather than reference identity.
			Airplane ret = (cPtr == IntPtr.Zero) ? null : Airplane.GetProxy(cPtr, true);
			return ret;
		}

		public static Airplane FromCollider(Collider collider)
		{
			IntPtr cPtr = Intermediary.Airplane_FromCollider(Collider.GetCPtr(collider));
			Airplane ret = (cPtr == IntPtr.Zero) ? null : Airplane.GetProxy(cPtr, true);
			return ret;
		}

		public static Airplane FromGeometryOf(NullObject arg0, ShapeType shapeType)
		{
			IntPtr cPtr = Intermediary.Airplane_FromGeometryOf__SWIG_0(NullObject.GetCPtr(arg0), (int)shapeType);
			Airplane ret = (cPtr == IntPtr.Zero) ? null : Airplane.GetProxy(cPtr, true);
			return ret;
		}

		public static Airplane FromGeometryOf(NullObject arg0, ShapeType shapeType, float surfaceLayerDepth)
		{
			IntPtr cPtr = Intermediary.Airplane_FromGeometryOf__SWIG_1(NullObject.GetCPtr(arg0), (int)shapeType, surfaceLayerDepth);
			Airplane ret = (cPtr == IntPtr.Zero) ? null : Airplane.GetProxy(cPtr, true);
			return ret;
		}

		public static Airplane FromGeometryOf(NullObject arg0, ShapeType shapeType, float surfaceLayerDepth, ConvexDecompositionOptions options)
		{
			// The options struct is a by-value copy in this method, so anything the native side
			// writes through ref never reaches the caller's variable.
			IntPtr cPtr = Intermediary.Airplane_FromGeometryOf__SWIG_2(NullObject.GetCPtr(arg0), (int)shapeType, surfaceLayerDepth, ref options);
			Airplane ret = (cPtr == IntPtr.Zero) ? null : Airplane.GetProxy(cPtr, true);
			return ret;
		}

		public static Airplane FromGeometryOf(NullObject arg0, ObjectFlags flags, int renderMask, ShapeType shapeType)
		{
			IntPtr cPtr = Intermediary.Airplane_FromGeometryOf__SWIG_3(NullObject.GetCPtr(arg0), (int)flags, renderMask, (int)shapeType);
			Airplane ret = (cPtr == IntPtr.Zero) ? null : Airplane.GetProxy(cPtr, true);
			return ret;
		}

		public static Airplane FromGeometryOf(NullObject arg0, ObjectFlags flags, int renderMask, ShapeType shapeType, float surfaceLayerDepth)
		{
			IntPtr cPtr = Intermediary.Airplane_FromGeometryOf__SWIG_4(NullObject.GetCPtr(arg0), (int)flags, renderMask, (int)shapeType, surfaceLayerDepth);
			Airplane ret = (cPtr == IntPtr.Zero) ? null : Airplane.GetProxy(cPtr, true);
			return ret;
		}

		public static Airplane FromGeometryOf(NullObject arg0, ObjectFlags flags, int renderMask, ShapeType shapeType, float surfaceLayerDepth, ConvexDecompositionOptions options)
		{
			IntPtr cPtr = Intermediary.Airplane_FromGeometryOf__SWIG_5(NullObject.GetCPtr(arg0), (int)flags, renderMask, (int)shapeType, surfaceLayerDepth, ref options);
			Airplane ret = (cPtr == IntPtr.Zero) ? null : Airplane.GetProxy(cPtr, true);
			return ret;
		}
		public override Collider Clone()
		{
			// The clone is a separate native airplane owned by the returned wrapper. It is cached
			// in the same way as the factory results.
			IntPtr cPtr = Intermediary.Airplane_Clone(swigCPtr);
			Airplane ret = (cPtr == IntPtr.Zero) ? null : Airplane.GetProxy(cPtr, true);
			return ret;
		}

		internal float GetPartMass(int part)
		{
			float ret = (float)Intermediary.Airplane_GetPartMass(swigCPtr, part);
			return ret;
		}

		internal void SetPartMass(int part, float mass)
		{
			Intermediary.Airplane_SetPartMass(swigCPtr, part, mass);
		}

		internal Vector3 GetPartCenterOfMass(int part)
		{
			Vector3 ret = Intermediary.Airplane_GetPartCenterOfMass(swigCPtr, part);
			return ret;
		}

		internal void SetPartCenterOfMass(int part, Vector3 cm)
		{
			Intermediary.Airplane_SetPartCenterOfMass(swigCPtr, part, ref cm);
		}

		internal Vector3 GetPartMomentOfInertia(int part)
		{
			Vector3 ret = Intermediary.Airplane_GetPartMomentOfInertia(swigCPtr, part);
			return ret;
		}

		internal void SetPartMomentOfInertia(int part, Vector3 inertia)
		{
			Intermediary.Airplane_SetPartMomentOfInertia(swigCPtr, part, ref inertia);
		}

		internal float GetPartPlanformArea(int part)
		{
			float ret = (float)Intermediary.Airplane_GetPartPlanformArea(swigCPtr, part);
			return ret;
		}

		internal void SetPartPlanformArea(int part, float area)
		{
			Intermediary.Airplane_SetPartPlanformArea(swigCPtr, part, area);
		}

		internal float GetPartIncidenceAngle(int part)
		{
			float ret = (float)Intermediary.Airplane_GetPartIncidenceAngle(swigCPtr, part);
			return ret;
		}

		internal void SetPartIncidenceAngle(int part, float angle)
		{
			Intermediary.Airplane_SetPartIncidenceAngle(swigCPtr, part, angle);
		}

		internal float GetPartDihedralAngle(int part)
		{
			float ret = (float)Intermediary.Airplane_GetPartDihedralAngle(swigCPtr, part);
			return ret;
		}

		internal void SetPartDihedralAngle(int part, float angle)
		{
			Intermediary.Airplane_SetPartDihedralAngle(swigCPtr, part, angle);
		}

		internal void SetPartMassProperties(int part, float mass, Vector3 cm, Vector3 inertia)
		{
			Intermediary.Airplane_SetPartMassProperties(swigCPtr, part, mass, ref cm, ref inertia);
		}
		
		internal void SetPartProperties(int part, float mass, Vector3 cm, Vector3 inertia, float planformArea, float incidenceAngle, float dihedralAngle)
		{
			Intermediary.Airplane_SetPartProperties(swigCPtr, part, mass, ref cm, ref inertia, planformArea, incidenceAngle, dihedralAngle);
		}
		
		internal void SetPartAsBox(int part, float mass, AxisAlignedBox bounds, float incidenceAngle, float dihedralAngle)
		{
			Intermediary.Airplane_SetPartAsBox(swigCPtr, part, mass, ref bounds, incidenceAngle, dihedralAngle);
		}

		private float GetThrust()
		{
			float ret = (float)Intermediary.Airplane_GetThrust(swigCPtr);
			return ret;
		}

		private void SetThrust(float thrust)
		{
			Intermediary.Airplane_SetThrust(swigCPtr, thrust);
		}

		private float GetAilerons()
		{
			float ret = (float)Intermediary.Airplane_GetAilerons(swigCPtr);
			return ret;
		}

		private void SetAilerons(float ailerons)
		{
			Intermediary.Airplane_SetAilerons(swigCPtr, ailerons);
		}

		private float GetElevator()
		{
			float ret = (float)Intermediary.Airplane_GetElevator(swigCPtr);
			return ret;
		}

		private void SetElevator(float elevator)
		{
			Intermediary.Airplane_SetElevator(swigCPtr, elevator);
		}

		private float GetRudder()
		{
			float ret = (float)Intermediary.Airplane_GetRudder(swigCPtr);
			return ret;
		}

		private void SetRudder(float rudder)
		{
			Intermediary.Airplane_SetRudder(swigCPtr, rudder);
		}

		private float GetFlaps()
		{
			float ret = (float)Intermediary.Airplane_GetFlaps(swigCPtr);
			return ret;
		}

		private void SetFlaps(float flaps)
		{
			Intermediary.Airplane_SetFlaps(swigCPtr, flaps);
		}
		
		private bool InternalIsStalling()
		{
			bool ret = Intermediary.Airplane_InternalIsStalling(swigCPtr);
			return ret;
		}

		/// <summary>
		/// Represents one of an airplane's parts, and allows changing the various
		/// parameters that affect how it interacts with the airplane as a whole.
		/// </summary>
		public sealed class Part
		{
			/// <summary>
			/// Fixed when the part is created and never changed, so a part always belongs to the
			/// airplane that built it.
			/// </summary>
			private Airplane owner_ = null;
			private int index_ = 0;

			/// <summary>
			/// A Part stores only its owner and its index. Every property read or write goes
			/// straight to the owning airplane's native object, so the owner must not be disposed.
			/// </summary>
			internal Part(Airplane owner, int index)
			{
				owner_ = owner;
				index_ = index;
			}

			/// <summary>
			/// The purpose this airplane part serves.
			/// </summary>
			[Browsable(false)]
			public AirplanePartType AirplanePartType
			{
				// Valid because Parts creates each part with an index equal to its enum value.
				get { return (AirplanePartType)index_; }
			}

			/// <summary>
			/// The mass of the airplane's part.
			/// </summary>
			public float Mass
			{
				get { return owner_.GetPartMass(index_); }
				set { owner_.SetPartMass(index_, value); }
			}
			
			/// <summary>
			/// The center of mass of the airplane's part.
			/// </summary>
			public Vector3 CenterOfMass
			{
				get { return owner_.GetPartCenterOfMass(index_); }
				set { owner_.SetPartCenterOfMass(index_, value); }
			}
			
			/// <summary>
			/// The principal moments of inertia of the airplane's part.
			/// </summary>
			public Vector3 MomentOfInertia
			{
				get { return owner_.GetPartMomentOfInertia(index_); }
				set { owner_.SetPartMomentOfInertia(index_, value); }
			}
			
			/// <summary>
			/// The planform area of the airplane part (used for aerodynamics).
			/// </summary>
			public float PlanformArea
			{
				get { return owner_.GetPartPlanformArea(index_); }
				set { owner_.SetPartPlanformArea(index_, value); }
			}
			
			/// <summary>
			/// The incidence angle of the airplane part (used for aerodynamics; ignored for fuselages).
			/// </summary>
			[TypeConverter(typeof(DegreeConverter))]
			[Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
			[ValueRange(-45.0f, 45.0f, Degrees = true)]
			public float IncidenceAngle
			{
				// The ±45° ValueRange only guides the property editor. The setter passes the value
				// to native code without clamping.
				get { return owner_.GetPartIncidenceAngle(index_); }
				set { owner_.SetPartIncidenceAngle(index_, value); }
			}
			
			/// <summary>
			/// The dihedral angle of the airplane part (used for aerodynamics; ignored for fuselages).
			/// </summary>
			[TypeConverter(typeof(DegreeConverter))]
			[Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
			[ValueRange(-45.0f, 45.0f, Degrees = true)]
			public float DihedralAngle
			{
				get { return owner_.GetPartDihedralAngle(index_); }
				set { owner_.SetPartDihedralAngle(index_, value); }
			}

			/// <summary>
			/// Sets the airplane part's mass and inertia properties.
			/// </summary>
			/// <param name="mass">Total mass of the part.</param>
			/// <param name="cm">Center of mass of the part.</param>
			/// <param name="inertia">Principal moments of inertia of the part.</param>
			public void SetMassProperties(float mass, Vector3 cm, Vector3 inertia)
			{
				owner_.SetPartMassProperties(index_, mass, cm, inertia);
			}

			/// <summary>
			/// Sets all airplane part properties.
			/// </summary>
			/// <param name="mass">Total mass of the part.</param>
			/// <param name="cm">Center of mass of the part.</param>
			/// <param name="inertia">Principal moments of inertia of the part.</param>
			/// <param name="planformArea">Planform area of the part.</param>
			/// <param name="incidenceAngle">Incidence angle of the part.</param>
			/// <param name="dihedralAngle">Dihedral angle of the part.</param>
			public void SetAllProperties(float mass, Vector3 cm, Vector3 inertia, float planformArea, float incidenceAngle, float dihedralAngle)
			{
				owner_.SetPartProperties(index_, mass, cm, inertia, planformArea, incidenceAngle, dihedralAngle);
			}

			/// <summary>
			/// Specifies that this part is uniform with respect to a given inertial bounding box.
			/// </summary>
			/// <param name="mass">Total mass of the part.</param>
			/// <param name="bounds">Inertial bounding box of the part.</param>
			/// <param name="incidenceAngle">Incidence angle of the part.</param>
			/// <param name="dihedralAngle">Dihedral angle of the part.</param>
			public void SetAsBox(float mass, AxisAlignedBox bounds, float incidenceAngle, float dihedralAngle)
			{
				owner_.SetPartAsBox(index_, mass, bounds, incidenceAngle, dihedralAngle);
			}
		}
	}
}
