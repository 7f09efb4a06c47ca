// Stand-in for the native core library (core.dll): the Engine.Graphics functions of NullObject, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr NullObject_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_NullObject(HandleRef self) => Native.Delete(self);
		public static IntPtr NullObject_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr new_NullObject__SWIG_0(string name) => Native.New("NullObject", "Name", name);
		public static IntPtr new_NullObject__SWIG_1() => Native.New("NullObject");
		public static IntPtr NullObject_Clone(HandleRef self) => Native.Clone(self);
		public static int NullObject_GetModifierCount(HandleRef self) => Native.Count(self, "Modifier");
		public static int NullObject_GetIndexOfModifier(HandleRef self, HandleRef modifier) => Native.IndexOf(self, "Modifier", modifier);
		public static IntPtr NullObject_GetModifier(HandleRef self, int index) => Native.Item(self, "Modifier", index);
		public static IntPtr NullObject_FindModifier(HandleRef self, string name) => Native.FindItem(self, "Modifier", name);
		public static void NullObject_AddModifier(HandleRef self, HandleRef modifier) => Native.Add(self, "Modifier", modifier, true);
		public static void NullObject_InsertModifier(HandleRef self, int index, HandleRef modifier) => Native.Insert(self, "Modifier", index, modifier, true);
		public static bool NullObject_RemoveModifier(HandleRef self, HandleRef modifier) => Native.Remove(self, "Modifier", modifier, true);
		public static void NullObject_RemoveModifierAt(HandleRef self, int index) => Native.RemoveAt(self, "Modifier", index);
		public static void NullObject_ClearModifiers(HandleRef self) => Native.Clear(self, "Modifier");
		public static int NullObject_GetRenderCategory(HandleRef self) => Native.Get(self, "RenderCategory", default(int));
		public static void NullObject_SetRenderCategory(HandleRef self, int bits) => Native.Set(self, "RenderCategory", bits);
		public static int NullObject_GetLayerMask(HandleRef self) => Native.Get(self, "LayerMask", 0xFFFF);
		public static void NullObject_SetLayerMask(HandleRef self, int mask) => Native.Set(self, "LayerMask", mask);
		public static float NullObject_GetDissolve(HandleRef self) => Native.Get(self, "Dissolve", default(float));
		public static void NullObject_SetDissolve(HandleRef self, float dissolve) => Native.Set(self, "Dissolve", dissolve);
		public static bool NullObject_GetDistanceDissolve(HandleRef self) => Native.Get(self, "DistanceDissolve", default(bool));
		public static void NullObject_SetDistanceDissolve(HandleRef self, bool dissolve) => Native.Set(self, "DistanceDissolve", dissolve);
		public static float NullObject_GetMinDissolveDistance(HandleRef self) => Native.Get(self, "MinDissolveDistance", default(float));
		public static void NullObject_SetMinDissolveDistance(HandleRef self, float distance) => Native.Set(self, "MinDissolveDistance", distance);
		public static float NullObject_GetMaxDissolveDistance(HandleRef self) => Native.Get(self, "MaxDissolveDistance", default(float));
		public static void NullObject_SetMaxDissolveDistance(HandleRef self, float distance) => Native.Set(self, "MaxDissolveDistance", distance);
		public static void NullObject_SetDissolveDistance(HandleRef self, float minDistance, float maxDistance) => Native.SetMany(self, "MinDissolveDistance", minDistance, "MaxDissolveDistance", maxDistance);
		public static float NullObject_GetCurrentDistanceDissolve__SWIG_0(HandleRef self, HandleRef projector, float distanceFactor) => Native.Get(self, "CurrentDistanceDissolve", default(float));
		public static float NullObject_GetCurrentDistanceDissolve__SWIG_1(HandleRef self, HandleRef projector) => Native.Get(self, "CurrentDistanceDissolve", default(float));
		public static float NullObject_GetCurrentCompleteDissolve__SWIG_0(HandleRef self, HandleRef projector, float distanceFactor) => Native.Get(self, "CurrentCompleteDissolve", default(float));
		public static float NullObject_GetCurrentCompleteDissolve__SWIG_1(HandleRef self, HandleRef projector) => Native.Get(self, "CurrentCompleteDissolve", default(float));
		public static bool NullObject_IsVisible(HandleRef self) => Native.Get(self, "Visible", true);
		public static void NullObject_SetVisible(HandleRef self, bool visible) => Native.Set(self, "Visible", visible);
		public static void NullObject_Show(HandleRef self) => Native.Set(self, "Visible", true);
		public static void NullObject_Hide(HandleRef self) => Native.Set(self, "Visible", false);
		public static bool NullObject_IsTraceable(HandleRef self) => Native.Get(self, "Traceable", default(bool));
		public static void NullObject_SetTraceable(HandleRef self, bool traceable) => Native.Set(self, "Traceable", traceable);
		public static bool NullObject_IsPickable(HandleRef self) => Native.Get(self, "Pickable", default(bool));
		public static void NullObject_SetPickable(HandleRef self, bool pickable) => Native.Set(self, "Pickable", pickable);
		public static bool NullObject_GetDepthTest(HandleRef self) => Native.Get(self, "DepthTest", true);
		public static void NullObject_SetDepthTest(HandleRef self, bool depthTest) => Native.Set(self, "DepthTest", depthTest);
		public static int NullObject_GetDepthMask(HandleRef self) => Native.Get(self, "DepthMask", default(int));
		public static void NullObject_SetDepthMask(HandleRef self, int depthMask) => Native.Set(self, "DepthMask", depthMask);
		public static bool NullObject_IsAffectedByFog(HandleRef self) => Native.Get(self, "AffectedByFog", default(bool));
		public static void NullObject_SetAffectedByFog(HandleRef self, bool affected) => Native.Set(self, "AffectedByFog", affected);
		public static bool NullObject_GetLighting(HandleRef self) => Native.Get(self, "Lighting", true);
		public static void NullObject_SetLighting(HandleRef self, bool lighting) => Native.Set(self, "Lighting", lighting);
		public static int NullObject_GetObjectFlags(HandleRef self) => Native.Get(self, "ObjectFlags", default(int));
		public static void NullObject_SetObjectFlags(HandleRef self, int flags) => Native.Set(self, "ObjectFlags", flags);
		public static void NullObject_SetBounds(HandleRef self, ref global::Engine.Math.AxisAlignedBox bounds) => Native.Set(self, "Bounds", bounds);
		public static IntPtr NullObject_CastRay__SWIG_0(HandleRef self, ref global::Engine.Math.Ray ray, bool closestHit, HandleRef exclude, int flags, int renderMask, out global::Engine.Graphics.Intersection intersection) { intersection = default; return Native.GetRef(self, "CastRay"); }
		public static IntPtr NullObject_CastRay__SWIG_1(HandleRef self, ref global::Engine.Math.Segment segment, bool closestHit, HandleRef exclude, int flags, int renderMask, out global::Engine.Graphics.Intersection intersection) { intersection = default; return Native.GetRef(self, "CastRay"); }
	}
}
