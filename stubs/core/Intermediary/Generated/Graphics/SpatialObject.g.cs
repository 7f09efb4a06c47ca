// Stand-in for the native core library (core.dll): the Engine.Graphics functions of SpatialObject, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_SpatialObject(HandleRef self) => Native.Delete(self);
		public static IntPtr new_SpatialObject__SWIG_0(string name) => Native.New("SpatialObject", "Name", name);
		public static IntPtr new_SpatialObject__SWIG_1() => Native.New("SpatialObject");
		public static IntPtr SpatialObject_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr SpatialObject_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static void SpatialObject_SetName(HandleRef self, string name) => Native.Set(self, "Name", name);
		public static bool SpatialObject_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static IntPtr SpatialObject_GetOwner(HandleRef self) => Native.Owner(self);
		public static int SpatialObject_GetReferenceFrame(HandleRef self) => Native.Get(self, "ReferenceFrame", default(int));
		public static void SpatialObject_SetReferenceFrame(HandleRef self, int frame) => Native.Set(self, "ReferenceFrame", frame);
		public static float SpatialObject_GetTimeOffset(HandleRef self) => Native.Get(self, "TimeOffset", default(float));
		public static void SpatialObject_SetTimeOffset(HandleRef self, float offset) => Native.Set(self, "TimeOffset", offset);
		public static float SpatialObject_GetTimeScaleFactor(HandleRef self) => Native.Get(self, "TimeScaleFactor", 1f);
		public static void SpatialObject_SetTimeScaleFactor(HandleRef self, float factor) => Native.Set(self, "TimeScaleFactor", factor);
		public static float SpatialObject_GetTime(HandleRef self) => Native.Get(self, "Time", default(float));
		public static bool SpatialObject_IsAnimated(HandleRef self) => Native.Get(self, "Animated", default(bool));
		public static void SpatialObject_SetAnimated(HandleRef self, bool animated) => Native.Set(self, "Animated", animated);
		public static int SpatialObject_GetControllerCount(HandleRef self) => Native.Count(self, "Controller");
		public static int SpatialObject_GetIndexOfController(HandleRef self, HandleRef controller) => Native.IndexOf(self, "Controller", controller);
		public static IntPtr SpatialObject_GetController(HandleRef self, int index) => Native.Item(self, "Controller", index);
		public static IntPtr SpatialObject_FindController(HandleRef self, string name) => Native.FindItem(self, "Controller", name);
		public static void SpatialObject_AddController(HandleRef self, HandleRef controller) => Native.Add(self, "Controller", controller, true);
		public static void SpatialObject_InsertController(HandleRef self, int index, HandleRef controller) => Native.Insert(self, "Controller", index, controller, true);
		public static bool SpatialObject_RemoveController(HandleRef self, HandleRef controller) => Native.Remove(self, "Controller", controller, true);
		public static void SpatialObject_RemoveControllerAt(HandleRef self, int index) => Native.RemoveAt(self, "Controller", index);
		public static void SpatialObject_ClearControllers(HandleRef self) => Native.Clear(self, "Controller");
		public static int SpatialObject_GetChildCount(HandleRef self) => Native.Count(self, "Child");
		public static int SpatialObject_GetIndexOfChild(HandleRef self, HandleRef spatialObject) => Native.IndexOf(self, "Child", spatialObject);
		public static IntPtr SpatialObject_GetChild(HandleRef self, int index) => Native.Item(self, "Child", index);
		public static IntPtr SpatialObject_FindChild(HandleRef self, string name) => Native.FindItem(self, "Child", name);
		public static IntPtr SpatialObject_GetParent(HandleRef self) => Native.GetRef(self, "Parent");
		public static void SpatialObject_SetParent(HandleRef self, HandleRef spatialObject) => Native.SetParent(self, spatialObject);
		public static void SpatialObject_Unparent(HandleRef self) => Native.SetParent(self, default(HandleRef));
	}
}
