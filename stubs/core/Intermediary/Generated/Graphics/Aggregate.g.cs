// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Aggregate, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr Aggregate_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_Aggregate(HandleRef self) => Native.Delete(self);
		public static IntPtr new_Aggregate__SWIG_0(string name) => Native.New("Aggregate", "Name", name);
		public static IntPtr new_Aggregate__SWIG_1() => Native.New("Aggregate");
		public static int Aggregate_GetObjectCount(HandleRef self) => Native.Count(self, "Object");
		public static int Aggregate_GetIndexOfObject(HandleRef self, HandleRef obj) => Native.IndexOf(self, "Object", obj);
		public static IntPtr Aggregate_GetObject(HandleRef self, int index) => Native.Item(self, "Object", index);
		public static IntPtr Aggregate_FindObject(HandleRef self, string name) => Native.FindItem(self, "Object", name);
		public static void Aggregate_AddObject(HandleRef self, HandleRef nullObject) => Native.Add(self, "Object", nullObject, true);
		public static int Aggregate_GetCameraCount(HandleRef self) => Native.Count(self, "Camera");
		public static int Aggregate_GetIndexOfCamera(HandleRef self, HandleRef camera) => Native.IndexOf(self, "Camera", camera);
		public static IntPtr Aggregate_GetCamera(HandleRef self, int index) => Native.Item(self, "Camera", index);
		public static void Aggregate_AddCamera(HandleRef self, HandleRef camera) => Native.Add(self, "Camera", camera, true);
		public static int Aggregate_GetLightCount(HandleRef self) => Native.Count(self, "Light");
		public static IntPtr Aggregate_GetLight(HandleRef self, int index) => Native.Item(self, "Light", index);
		public static void Aggregate_AddLight(HandleRef self, HandleRef light) => Native.Add(self, "Light", light, true);
		public static void Aggregate_ClearLights(HandleRef self) => Native.Clear(self, "Light");
	}
}
