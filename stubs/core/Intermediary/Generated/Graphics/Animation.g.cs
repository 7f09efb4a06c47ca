// Stand-in for the native core library (core.dll): the Engine.Graphics functions of Animation, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr Animation_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static IntPtr new_Animation__SWIG_0(string name) => Native.New("Animation", "Name", name);
		public static IntPtr new_Animation__SWIG_1() => Native.New("Animation");
		public static void delete_Animation(HandleRef self) => Native.Delete(self);
		public static IntPtr Animation_GetOwnerMotionMixer(HandleRef self) => Native.Owner(self);
		public static IntPtr Animation_Clone(HandleRef self) => Native.Clone(self);
		public static float Animation_GetWeight(HandleRef self) => Native.Get(self, "Weight", default(float));
		public static void Animation_SetWeight(HandleRef self, float weight) => Native.Set(self, "Weight", weight);
		public static int Animation_GetLayer(HandleRef self) => Native.Get(self, "Layer", default(int));
		public static void Animation_SetLayer(HandleRef self, int layer) => Native.Set(self, "Layer", layer);
		public static int Animation_GetMotionPathCount(HandleRef self) => Native.Count(self, "MotionPath");
		public static int Animation_GetIndexOfMotionPath(HandleRef self, HandleRef motionPath) => Native.IndexOf(self, "MotionPath", motionPath);
		public static IntPtr Animation_GetMotionPath(HandleRef self, int index) => Native.Item(self, "MotionPath", index);
		public static void Animation_AddMotionPath(HandleRef self, HandleRef motionPath) => Native.Add(self, "MotionPath", motionPath, true);
		public static void Animation_InsertMotionPath(HandleRef self, int index, HandleRef motionPath) => Native.Insert(self, "MotionPath", index, motionPath, true);
		public static bool Animation_RemoveMotionPath(HandleRef self, HandleRef motionPath) => Native.Remove(self, "MotionPath", motionPath, true);
		public static void Animation_RemoveMotionPathAt(HandleRef self, int index) => Native.RemoveAt(self, "MotionPath", index);
		public static void Animation_ClearMotionPaths(HandleRef self) => Native.Clear(self, "MotionPath");
		public static float Animation_GetTimeOffset(HandleRef self) => Native.Get(self, "TimeOffset", default(float));
		public static void Animation_SetTimeOffset(HandleRef self, float offset) => Native.Set(self, "TimeOffset", offset);
		public static float Animation_GetTimeScaleFactor(HandleRef self) => Native.Get(self, "TimeScaleFactor", 1f);
		public static void Animation_SetTimeScaleFactor(HandleRef self, float factor) => Native.Set(self, "TimeScaleFactor", factor);
		public static void Animation_Advance(HandleRef self, float deltaTime) { }
		public static float Animation_GetStartTime(HandleRef self) => Native.Get(self, "StartTime", default(float));
		public static void Animation_SetStartTime(HandleRef self, float startTime) => Native.Set(self, "StartTime", startTime);
		public static float Animation_GetFirstFrame(HandleRef self) => Native.Get(self, "FirstFrame", default(float));
		public static void Animation_SetFirstFrame(HandleRef self, float firstFrame) => Native.Set(self, "FirstFrame", firstFrame);
		public static float Animation_GetEndTime(HandleRef self) => Native.Get(self, "EndTime", default(float));
		public static void Animation_SetEndTime(HandleRef self, float endTime) => Native.Set(self, "EndTime", endTime);
		public static float Animation_GetLastFrame(HandleRef self) => Native.Get(self, "LastFrame", default(float));
		public static void Animation_SetLastFrame(HandleRef self, float lastFrame) => Native.Set(self, "LastFrame", lastFrame);
		public static void Animation_SetPlayInterval(HandleRef self, float startTime, float endTime) => Native.SetMany(self, "StartTime", startTime, "EndTime", endTime);
		public static void Animation_SetPlayIntervalInFrames(HandleRef self, float firstFrame, float lastFrame) => Native.SetMany(self, "FirstFrame", firstFrame, "LastFrame", lastFrame);
		public static float Animation_GetTimeLength(HandleRef self) => Native.Get(self, "TimeLength", default(float));
		public static void Animation_SetTimeLength(HandleRef self, float duration) => Native.Set(self, "TimeLength", duration);
		public static float Animation_GetFrameLength(HandleRef self) => Native.Get(self, "FrameLength", default(float));
		public static void Animation_SetFrameLength(HandleRef self, float frameLength) => Native.Set(self, "FrameLength", frameLength);
		public static float Animation_GetFrameRate(HandleRef self) => Native.Get(self, "FrameRate", default(float));
		public static void Animation_SetFrameRate(HandleRef self, float frameRate) => Native.Set(self, "FrameRate", frameRate);
		public static int Animation_GetPlayMode(HandleRef self) => Native.Get(self, "PlayMode", default(int));
		public static void Animation_SetPlayMode(HandleRef self, int playMode) => Native.Set(self, "PlayMode", playMode);
		public static bool Animation_GetAutoAdvance(HandleRef self) => Native.Get(self, "AutoAdvance", default(bool));
		public static void Animation_SetAutoAdvance(HandleRef self, bool autoAdvance) => Native.Set(self, "AutoAdvance", autoAdvance);
	}
}
