// Stand-in for the native core library (core.dll): the Engine.Physics functions of Airplane, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Physics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr Airplane_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_Airplane(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Airplane__SWIG_3(string name, IntPtr[] shapePtrs, int arg2) => Native.New("Airplane", "Name", name, Native.List("Shape", shapePtrs, arg2));
		public static IntPtr new_Airplane__SWIG_0(string name) => Native.New("Airplane", "Name", name);
		public static IntPtr new_Airplane__SWIG_1() => Native.New("Airplane");
		public static IntPtr new_Airplane__SWIG_2(string name, HandleRef shape) => Native.New("Airplane", "Name", name, "Shape", Native.Own(shape));
		public static IntPtr Airplane_FromRigidBody(HandleRef body) { return Native.Produce("Airplane", body); }
		public static IntPtr Airplane_FromCollider(HandleRef collider) { return Native.Produce("Airplane", collider); }
		public static IntPtr Airplane_FromGeometryOf__SWIG_0(HandleRef arg0, int shapeType) { return Native.Produce("Airplane", arg0, "ShapeType", shapeType); }
		public static IntPtr Airplane_FromGeometryOf__SWIG_1(HandleRef arg0, int shapeType, float surfaceLayerDepth) { return Native.Produce("Airplane", arg0, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth); }
		public static IntPtr Airplane_FromGeometryOf__SWIG_2(HandleRef arg0, int shapeType, float surfaceLayerDepth, ref global::Engine.Math.ConvexDecompositionOptions options) { return Native.Produce("Airplane", arg0, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth, "Options", options); }
		public static IntPtr Airplane_FromGeometryOf__SWIG_3(HandleRef arg0, int flags, int renderMask, int shapeType) { return Native.Produce("Airplane", arg0, "Flags", flags, "RenderMask", renderMask, "ShapeType", shapeType); }
		public static IntPtr Airplane_FromGeometryOf__SWIG_4(HandleRef arg0, int flags, int renderMask, int shapeType, float surfaceLayerDepth) { return Native.Produce("Airplane", arg0, "Flags", flags, "RenderMask", renderMask, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth); }
		public static IntPtr Airplane_FromGeometryOf__SWIG_5(HandleRef arg0, int flags, int renderMask, int shapeType, float surfaceLayerDepth, ref global::Engine.Math.ConvexDecompositionOptions options) { return Native.Produce("Airplane", arg0, "Flags", flags, "RenderMask", renderMask, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth, "Options", options); }
		public static IntPtr Airplane_Clone(HandleRef self) => Native.Clone(self);
		public static float Airplane_GetPartMass(HandleRef self, int part) => Native.Get(self, Native.Key("PartMass", part), default(float));
		public static void Airplane_SetPartMass(HandleRef self, int part, float mass) => Native.Set(self, Native.Key("PartMass", part), mass);
		public static global::Engine.Math.Vector3 Airplane_GetPartCenterOfMass(HandleRef self, int part) => Native.Get(self, Native.Key("PartCenterOfMass", part), default(global::Engine.Math.Vector3));
		public static void Airplane_SetPartCenterOfMass(HandleRef self, int part, ref global::Engine.Math.Vector3 cm) => Native.Set(self, Native.Key("PartCenterOfMass", part), cm);
		public static global::Engine.Math.Vector3 Airplane_GetPartMomentOfInertia(HandleRef self, int part) => Native.Get(self, Native.Key("PartMomentOfInertia", part), default(global::Engine.Math.Vector3));
		public static void Airplane_SetPartMomentOfInertia(HandleRef self, int part, ref global::Engine.Math.Vector3 inertia) => Native.Set(self, Native.Key("PartMomentOfInertia", part), inertia);
		public static float Airplane_GetPartPlanformArea(HandleRef self, int part) => Native.Get(self, Native.Key("PartPlanformArea", part), default(float));
		public static void Airplane_SetPartPlanformArea(HandleRef self, int part, float area) => Native.Set(self, Native.Key("PartPlanformArea", part), area);
		public static float Airplane_GetPartIncidenceAngle(HandleRef self, int part) => Native.Get(self, Native.Key("PartIncidenceAngle", part), default(float));
		public static void Airplane_SetPartIncidenceAngle(HandleRef self, int part, float angle) => Native.Set(self, Native.Key("PartIncidenceAngle", part), angle);
		public static float Airplane_GetPartDihedralAngle(HandleRef self, int part) => Native.Get(self, Native.Key("PartDihedralAngle", part), default(float));
		public static void Airplane_SetPartDihedralAngle(HandleRef self, int part, float angle) => Native.Set(self, Native.Key("PartDihedralAngle", part), angle);
		public static void Airplane_SetPartMassProperties(HandleRef self, int part, float mass, ref global::Engine.Math.Vector3 cm, ref global::Engine.Math.Vector3 inertia) => Native.SetMany(self, "PartMassProperties.Part", part, "Mass", mass, "PartMassProperties.Cm", cm, "PartMomentOfInertia", inertia);
		public static void Airplane_SetPartProperties(HandleRef self, int part, float mass, ref global::Engine.Math.Vector3 cm, ref global::Engine.Math.Vector3 inertia, float planformArea, float incidenceAngle, float dihedralAngle) => Native.SetMany(self, "PartProperties.Part", part, "PartMass", mass, "PartProperties.Cm", cm, "PartMomentOfInertia", inertia, "PartPlanformArea", planformArea, "PartIncidenceAngle", incidenceAngle, "PartDihedralAngle", dihedralAngle);
		public static void Airplane_SetPartAsBox(HandleRef self, int part, float mass, ref global::Engine.Math.AxisAlignedBox bounds, float incidenceAngle, float dihedralAngle) => Native.SetMany(self, "PartAsBox.Part", part, "Mass", mass, "Bounds", bounds, "PartIncidenceAngle", incidenceAngle, "PartDihedralAngle", dihedralAngle);
		public static float Airplane_GetThrust(HandleRef self) => Native.Get(self, "Thrust", default(float));
		public static void Airplane_SetThrust(HandleRef self, float thrust) => Native.Set(self, "Thrust", thrust);
		public static float Airplane_GetAilerons(HandleRef self) => Native.Get(self, "Ailerons", default(float));
		public static void Airplane_SetAilerons(HandleRef self, float ailerons) => Native.Set(self, "Ailerons", ailerons);
		public static float Airplane_GetElevator(HandleRef self) => Native.Get(self, "Elevator", default(float));
		public static void Airplane_SetElevator(HandleRef self, float elevator) => Native.Set(self, "Elevator", elevator);
		public static float Airplane_GetRudder(HandleRef self) => Native.Get(self, "Rudder", default(float));
		public static void Airplane_SetRudder(HandleRef self, float rudder) => Native.Set(self, "Rudder", rudder);
		public static float Airplane_GetFlaps(HandleRef self) => Native.Get(self, "Flaps", default(float));
		public static void Airplane_SetFlaps(HandleRef self, float flaps) => Native.Set(self, "Flaps", flaps);
		public static bool Airplane_InternalIsStalling(HandleRef self) => Native.Get(self, "Stalling", default(bool));
	}
}
