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
		public static bool Camera_InternalIsActive(HandleRef self) => Native.Get(self, "Active", default(bool));
		public static void Camera_Activate(HandleRef self) => Native.Set(self, "Active", true);
		public static float Camera_GetZoomFactor(HandleRef self) => Native.Get(self, "ZoomFactor", 1f);
		public static void Camera_SetZoomFactor(HandleRef self, float zoomFactor) => Native.Set(self, "ZoomFactor", zoomFactor);
		public static float Camera_GetAspectRatio(HandleRef self) => Native.Get(self, "AspectRatio", 1f);
		public static void Camera_SetAspectRatio__SWIG_0(HandleRef self) { }
		public static void Camera_SetAspectRatio__SWIG_1(HandleRef self, float aspectRatio) => Native.Set(self, "AspectRatio", aspectRatio);
		public static void Camera_SetAspectRatio__SWIG_2(HandleRef self, float pixelAspectRatio, float frameAspectRatio) => Native.Set(self, "AspectRatio", pixelAspectRatio);
		public static void Camera_SetAspectRatio__SWIG_3(HandleRef self, float pixelAspectRatio, ref global::Engine.Graphics.Viewport viewport) => Native.Set(self, "AspectRatio", pixelAspectRatio);
		public static void Camera_SetAspectRatio__SWIG_4(HandleRef self, HandleRef framebuffer) => Native.SetRef(self, "AspectRatio", framebuffer, false);
		public static void Camera_SetAspectRatio__SWIG_5(HandleRef self, HandleRef renderer) => Native.SetRef(self, "AspectRatio", renderer, false);
		public static global::Engine.Math.Vector2 Camera_GetFieldOfView(HandleRef self) => Native.Get(self, "FieldOfView", Defaults.FieldOfView2);
		public static void Camera_SetFieldOfView__SWIG_0(HandleRef self, ref global::Engine.Math.Vector2 fov) => Native.Set(self, "FieldOfView", fov);
		public static void Camera_SetFieldOfView__SWIG_1(HandleRef self, float fovX, float fovY) => Native.Set(self, "FieldOfView", fovX);
		public static float Camera_GetHorizontalFieldOfView(HandleRef self) => Native.Get(self, "HorizontalFieldOfView", Defaults.FieldOfView);
		public static float Camera_GetVerticalFieldOfView(HandleRef self) => Native.Get(self, "VerticalFieldOfView", Defaults.FieldOfView);
		public static void Camera_SetVerticalFieldOfView(HandleRef self, float fovY) => Native.Set(self, "VerticalFieldOfView", fovY);
		public static void Camera_SetAperture(HandleRef self, float apertureX, float apertureY, float focalLength) => Native.SetMany(self, "Aperture.ApertureX", apertureX, "Aperture.ApertureY", apertureY, "Aperture.FocalLength", focalLength);
		public static float Camera_GetNearClipPlane(HandleRef self) => Native.Get(self, "NearClipPlane", 1f);
		public static void Camera_SetNearClipPlane(HandleRef self, float plane) => Native.Set(self, "NearClipPlane", plane);
		public static float Camera_GetFarClipPlane(HandleRef self) => Native.Get(self, "FarClipPlane", 1000f);
		public static void Camera_SetFarClipPlane(HandleRef self, float plane) => Native.Set(self, "FarClipPlane", plane);
		public static void Camera_SetClipPlanes(HandleRef self, float nearPlane, float farPlane) => Native.SetMany(self, "NearClipPlane", nearPlane, "FarClipPlane", farPlane);
		public static int Camera_GetProjection(HandleRef self) => Native.Get(self, "Projection", default(int));
		public static void Camera_SetProjection(HandleRef self, int projection) => Native.Set(self, "Projection", projection);
	}
}
