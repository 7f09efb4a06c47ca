// Stand-in for the native core library (core.dll): the Engine.Graphics functions of RiggedObject, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr RiggedObject_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_RiggedObject(HandleRef self) => Native.Delete(self);
		public static bool RiggedObject_GetWeightedTangentSpaceSkinning() => Native.Get(Native.Static("RiggedObject"), "WeightedTangentSpaceSkinning", default(bool));
		public static void RiggedObject_SetWeightedTangentSpaceSkinning(bool arg0) => Native.Set(Native.Static("RiggedObject"), "WeightedTangentSpaceSkinning", arg0);
		public static bool RiggedObject_GetNormalizeTangentSpaceAfterSkinning() => Native.Get(Native.Static("RiggedObject"), "NormalizeTangentSpaceAfterSkinning", default(bool));
		public static void RiggedObject_SetNormalizeTangentSpaceAfterSkinning(bool arg0) => Native.Set(Native.Static("RiggedObject"), "NormalizeTangentSpaceAfterSkinning", arg0);
		public static float RiggedObject_GetSkinningLodDistance(HandleRef self) => Native.Get(self, "SkinningLodDistance", default(float));
		public static void RiggedObject_SetSkinningLodDistance(HandleRef self, float arg1) => Native.Set(self, "SkinningLodDistance", arg1);
		public static float RiggedObject_GetSkinningMaxDistance(HandleRef self) => Native.Get(self, "SkinningMaxDistance", default(float));
		public static void RiggedObject_SetSkinningMaxDistance(HandleRef self, float arg1) => Native.Set(self, "SkinningMaxDistance", arg1);
		public static int RiggedObject_GetJointCount(HandleRef self) => Native.Count(self, "Joint");
		public static int RiggedObject_GetIndexOfJoint(HandleRef self, HandleRef joint) => Native.IndexOf(self, "Joint", joint);
		public static IntPtr RiggedObject_GetJoint(HandleRef self, int index) => Native.Item(self, "Joint", index);
		public static IntPtr RiggedObject_FindJoint(HandleRef self, string name) => Native.FindItem(self, "Joint", name);
	}
}
