// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Camera, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr Camera_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_Camera(HandleRef self) => Native.Delete(self);
		public static IntPtr Camera_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr new_Camera__SWIG_0(string name) => Native.New("Camera", "Name", name);
		public static IntPtr new_Camera__SWIG_1() => Native.New("Camera");
		public static IntPtr Camera_Clone(HandleRef self) => Native.Clone(self);
		public static void Camera_SetZoomFactor(HandleRef self, float zoomFactor) => Native.Set(self, "ZoomFactor", zoomFactor);
		public static void Camera_SetAspectRatio__SWIG_1(HandleRef self, float aspectRatio) => Native.Set(self, "AspectRatio", aspectRatio);
		public static float Camera_GetNearClipPlane(HandleRef self) => Native.Get(self, "NearClipPlane", 1f);
		public static void Camera_SetNearClipPlane(HandleRef self, float plane) => Native.Set(self, "NearClipPlane", plane);
		public static float Camera_GetFarClipPlane(HandleRef self) => Native.Get(self, "FarClipPlane", 1000f);
		public static void Camera_SetFarClipPlane(HandleRef self, float plane) => Native.Set(self, "FarClipPlane", plane);
		public static void Camera_SetClipPlanes(HandleRef self, float nearPlane, float farPlane) => Native.SetMany(self, "NearClipPlane", nearPlane, "FarClipPlane", farPlane);
		public static int Camera_GetProjection(HandleRef self) => Native.Get(self, "Projection", default(int));
		public static void Camera_SetProjection(HandleRef self, int projection) => Native.Set(self, "Projection", projection);
	}
}
