// Stand-in for the native core library (core.dll): the Engine.Physics functions of Vehicle, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Physics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr Vehicle_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_Vehicle(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Vehicle__SWIG_4(string name, int nWheels, IntPtr[] shapePointers, int arg3) => Native.New("Vehicle", "Name", name, "NWheels", nWheels, Native.List("Shape", shapePointers, arg3));
		public static IntPtr Vehicle_FromRigidBody__SWIG_0(HandleRef body) { return Native.Produce("Vehicle", body); }
		public static IntPtr Vehicle_FromRigidBody__SWIG_1(HandleRef body, int nWheels) { return Native.Produce("Vehicle", body, "NWheels", nWheels); }
		public static IntPtr Vehicle_FromCollider__SWIG_0(HandleRef collider) { return Native.Produce("Vehicle", collider); }
		public static IntPtr Vehicle_FromCollider__SWIG_1(HandleRef collider, int nWheels) { return Native.Produce("Vehicle", collider, "NWheels", nWheels); }
		public static IntPtr Vehicle_FromGeometryOf__SWIG_0(HandleRef arg0, int nWheels, int @int) { return Native.Produce("Vehicle", arg0, "NWheels", nWheels, "Int", @int); }
		public static IntPtr Vehicle_FromGeometryOf__SWIG_1(HandleRef arg0, int nWheels, int @int, float surfaceLayerDepth) { return Native.Produce("Vehicle", arg0, "NWheels", nWheels, "Int", @int, "SurfaceLayerDepth", surfaceLayerDepth); }
		public static IntPtr Vehicle_FromGeometryOf__SWIG_2(HandleRef arg0, int nWheels, int @int, float surfaceLayerDepth, ref global::Engine.Math.ConvexDecompositionOptions options) { return Native.Produce("Vehicle", arg0, "NWheels", nWheels, "Int", @int, "SurfaceLayerDepth", surfaceLayerDepth, "Options", options); }
		public static IntPtr Vehicle_FromGeometryOf__SWIG_3(HandleRef arg0, int @int, int renderMask, int nWheels, int int4) { return Native.Produce("Vehicle", arg0, "Int", @int, "RenderMask", renderMask, "NWheels", nWheels, "Int4", int4); }
		public static IntPtr Vehicle_FromGeometryOf__SWIG_4(HandleRef arg0, int @int, int renderMask, int nWheels, int int4, float surfaceLayerDepth) { return Native.Produce("Vehicle", arg0, "Int", @int, "RenderMask", renderMask, "NWheels", nWheels, "Int4", int4, "SurfaceLayerDepth", surfaceLayerDepth); }
		public static IntPtr Vehicle_FromGeometryOf__SWIG_5(HandleRef arg0, int @int, int renderMask, int nWheels, int int4, float surfaceLayerDepth, ref global::Engine.Math.ConvexDecompositionOptions options) { return Native.Produce("Vehicle", arg0, "Int", @int, "RenderMask", renderMask, "NWheels", nWheels, "Int4", int4, "SurfaceLayerDepth", surfaceLayerDepth, "Options", options); }
		public static IntPtr Vehicle_Clone(HandleRef self) => Native.Clone(self);
		public static float Vehicle_GetDragCoefficient(HandleRef self) => Native.Get(self, "DragCoefficient", default(float));
		public static void Vehicle_SetDragCoefficient(HandleRef self, float drag) => Native.Set(self, "DragCoefficient", drag);
		public static int Vehicle_GetNumberOfWheels(HandleRef self) => Native.Get(self, "NumberOfWheels", default(int));
		public static void Vehicle_SetNumberOfWheels(HandleRef self, int nWheels) => Native.Set(self, "NumberOfWheels", nWheels);
		public static float Vehicle_GetWheelTractionLimit(HandleRef self, int wheel) => Native.Get(self, Native.Key("WheelTractionLimit", wheel), default(float));
		public static void Vehicle_SetWheelTractionLimit__SWIG_0(HandleRef self, int wheel, float limit) => Native.Set(self, Native.Key("WheelTractionLimit", wheel), limit);
		public static void Vehicle_SetWheelTractionLimit__SWIG_1(HandleRef self, float limit) { }
		public static global::Engine.Math.Vector3 Vehicle_GetWheelCenter(HandleRef self, int wheel) => Native.Get(self, Native.Key("WheelCenter", wheel), default(global::Engine.Math.Vector3));
		public static void Vehicle_SetWheelCenter(HandleRef self, int wheel, ref global::Engine.Math.Vector3 point) => Native.Set(self, Native.Key("WheelCenter", wheel), point);
		public static float Vehicle_GetWheelRadius(HandleRef self, int wheel) => Native.Get(self, Native.Key("WheelRadius", wheel), default(float));
		public static void Vehicle_SetWheelRadius__SWIG_0(HandleRef self, int wheel, float radius) => Native.Set(self, Native.Key("WheelRadius", wheel), radius);
		public static void Vehicle_SetWheelRadius__SWIG_1(HandleRef self, float radius) { }
		public static global::Engine.Math.AffineTransform Vehicle_GetWheelTransformation(HandleRef self, int wheel) => Native.Get(self, "WheelTransformation", Defaults.Identity);
		public static global::Engine.Math.Matrix3 Vehicle_GetWheelOrientation(HandleRef self, int wheel) => Native.Get(self, "WheelOrientation", Defaults.Identity3);
		public static global::Engine.Math.Vector3 Vehicle_GetWheelPosition(HandleRef self, int wheel) => Native.Get(self, "WheelPosition", default(global::Engine.Math.Vector3));
		public static IntPtr Vehicle_GetWheelLink(HandleRef self, int wheel) => Native.GetRef(self, "WheelLink");
		public static void Vehicle_LinkWheel__SWIG_0(HandleRef self, int wheel, HandleRef spatialObject, bool obtainCenter, bool obtainRadius) { }
		public static void Vehicle_LinkWheel__SWIG_1(HandleRef self, int wheel, HandleRef spatialObject, bool obtainCenter) { }
		public static void Vehicle_LinkWheel__SWIG_2(HandleRef self, int wheel, HandleRef spatialObject) { }
		public static void Vehicle_UnlinkWheel(HandleRef self, int wheel) { }
		public static float Vehicle_GetSuspensionRestLength(HandleRef self, int wheel) => Native.Get(self, Native.Key("SuspensionRestLength", wheel), default(float));
		public static void Vehicle_SetSuspensionRestLength__SWIG_0(HandleRef self, int wheel, float length) => Native.Set(self, Native.Key("SuspensionRestLength", wheel), length);
		public static void Vehicle_SetSuspensionRestLength__SWIG_1(HandleRef self, float length) { }
		public static float Vehicle_GetSuspensionTravel(HandleRef self, int wheel) => Native.Get(self, Native.Key("SuspensionTravel", wheel), default(float));
		public static void Vehicle_SetSuspensionTravel__SWIG_0(HandleRef self, int wheel, float travel) => Native.Set(self, Native.Key("SuspensionTravel", wheel), travel);
		public static void Vehicle_SetSuspensionTravel__SWIG_1(HandleRef self, float travel) { }
		public static float Vehicle_GetSuspensionSpringStiffness(HandleRef self, int wheel) => Native.Get(self, Native.Key("SuspensionSpringStiffness", wheel), default(float));
		public static void Vehicle_SetSuspensionSpringStiffness__SWIG_0(HandleRef self, int wheel, float stiffness) => Native.Set(self, Native.Key("SuspensionSpringStiffness", wheel), stiffness);
		public static void Vehicle_SetSuspensionSpringStiffness__SWIG_1(HandleRef self, float stiffness) { }
		public static float Vehicle_GetSuspensionDamperCompression(HandleRef self, int wheel) => Native.Get(self, Native.Key("SuspensionDamperCompression", wheel), default(float));
		public static void Vehicle_SetSuspensionDamperCompression__SWIG_0(HandleRef self, int wheel, float compression) => Native.Set(self, Native.Key("SuspensionDamperCompression", wheel), compression);
		public static void Vehicle_SetSuspensionDamperCompression__SWIG_1(HandleRef self, float compression) { }
		public static float Vehicle_GetSuspensionDamperRelaxation(HandleRef self, int wheel) => Native.Get(self, Native.Key("SuspensionDamperRelaxation", wheel), default(float));
		public static void Vehicle_SetSuspensionDamperRelaxation__SWIG_0(HandleRef self, int wheel, float relaxation) => Native.Set(self, Native.Key("SuspensionDamperRelaxation", wheel), relaxation);
		public static void Vehicle_SetSuspensionDamperRelaxation__SWIG_1(HandleRef self, float relaxation) { }
		public static float Vehicle_GetMotorForce(HandleRef self, int wheel) => Native.Get(self, Native.Key("MotorForce", wheel), default(float));
		public static void Vehicle_SetMotorForce__SWIG_0(HandleRef self, int wheel, float force) => Native.Set(self, Native.Key("MotorForce", wheel), force);
		public static void Vehicle_SetMotorForce__SWIG_1(HandleRef self, float force) { }
		public static float Vehicle_GetBrakeForce(HandleRef self, int wheel) => Native.Get(self, Native.Key("BrakeForce", wheel), default(float));
		public static void Vehicle_SetBrakeForce__SWIG_0(HandleRef self, int wheel, float force) => Native.Set(self, Native.Key("BrakeForce", wheel), force);
		public static void Vehicle_SetBrakeForce__SWIG_1(HandleRef self, float force) { }
		public static float Vehicle_GetSteeringAngle(HandleRef self, int wheel) => Native.Get(self, Native.Key("SteeringAngle", wheel), default(float));
		public static void Vehicle_SetSteeringAngle__SWIG_0(HandleRef self, int wheel, float angle) => Native.Set(self, Native.Key("SteeringAngle", wheel), angle);
		public static void Vehicle_SetSteeringAngle__SWIG_1(HandleRef self, float angle) { }
		public static void Vehicle_Reset(HandleRef self) { }
		public static IntPtr new_Vehicle__SWIG_0(string name) => Native.New("Vehicle", "Name", name);
		public static IntPtr new_Vehicle__SWIG_1() => Native.New("Vehicle");
		public static IntPtr new_Vehicle__SWIG_2(string name, int nWheels) => Native.New("Vehicle", "Name", name, "NWheels", nWheels);
		public static IntPtr new_Vehicle__SWIG_3(string name, int nWheels, HandleRef shape) => Native.New("Vehicle", "Name", name, "NWheels", nWheels, "Shape", Native.Own(shape));
	}
}
