// Stand-in for the native core library (core.dll): the Engine.Graphics functions of MotionMixer, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr MotionMixer_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_MotionMixer(HandleRef self) => Native.Delete(self);
		public static IntPtr new_MotionMixer__SWIG_0(string name) => Native.New("MotionMixer", "Name", name);
		public static IntPtr new_MotionMixer__SWIG_1() => Native.New("MotionMixer");
		public static IntPtr MotionMixer_Clone(HandleRef self) => Native.Clone(self);
		public static int MotionMixer_GetAnimationCount(HandleRef self) => Native.Count(self, "Animation");
		public static int MotionMixer_GetIndexOfAnimation(HandleRef self, HandleRef animation) => Native.IndexOf(self, "Animation", animation);
		public static IntPtr MotionMixer_GetAnimation__SWIG_0(HandleRef self, int index) => Native.Item(self, "Animation", index);
		public static IntPtr MotionMixer_GetAnimation__SWIG_1(HandleRef self, string name) => Native.FindItem(self, "Animation", name);
		public static void MotionMixer_AddAnimation(HandleRef self, HandleRef animation) => Native.Add(self, "Animation", animation, true);
		public static bool MotionMixer_RemoveAnimation(HandleRef self, HandleRef animation) => Native.Remove(self, "Animation", animation, true);
		public static void MotionMixer_RemoveAnimationAt(HandleRef self, int index) => Native.RemoveAt(self, "Animation", index);
		public static void MotionMixer_ClearAnimations(HandleRef self) => Native.Clear(self, "Animation");
	}
}
