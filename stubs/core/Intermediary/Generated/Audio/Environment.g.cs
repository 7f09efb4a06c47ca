// Stand-in for the native core library (core.dll): the Engine.Audio functions of Environment, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Audio
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Environment(HandleRef self) => Native.Delete(self);
		public static IntPtr Environment_Clone(HandleRef self) => Native.Clone(self);
		public static IntPtr Environment_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static void Environment_SetName(HandleRef self, string name) => Native.Set(self, "Name", name);
		public static IntPtr Environment_GetSoundSystem(HandleRef self) => Native.GetRef(self, "SoundSystem");
		public static bool Environment_IsActive_(HandleRef self) => Native.Get(self, "Active", default(bool));
		public static void Environment_Activate(HandleRef self) => Native.Set(self, "Active", true);
		public static int Environment_GetVoiceCount(HandleRef self) => Native.Count(self, "Voice");
		public static int Environment_GetIndexOfVoice(HandleRef self, HandleRef voice) => Native.IndexOf(self, "Voice", voice);
		public static IntPtr Environment_GetVoice(HandleRef self, int index) => Native.Item(self, "Voice", index);
		public static IntPtr Environment_FindVoice(HandleRef self, string name) => Native.FindItem(self, "Voice", name);
		public static void Environment_AddVoice(HandleRef self, HandleRef voice) => Native.Add(self, "Voice", voice, true);
		public static bool Environment_RemoveVoice(HandleRef self, HandleRef voice) => Native.Remove(self, "Voice", voice, true);
		public static void Environment_RemoveVoiceAt(HandleRef self, int index) => Native.RemoveAt(self, "Voice", index);
		public static void Environment_ClearVoices(HandleRef self) => Native.Clear(self, "Voice");
		public static void Environment_Play__SWIG_0(HandleRef self, string name, float gain, float priority) { }
		public static void Environment_Play__SWIG_1(HandleRef self, string name, float gain) { }
		public static void Environment_Play__SWIG_2(HandleRef self, string name) { }
		public static void Environment_Play__SWIG_3(HandleRef self, string name, ref global::Engine.Math.Vector3 position, float attenuationDistance, float cutoffDistance, float gain, float priority) { }
		public static void Environment_Play__SWIG_4(HandleRef self, string name, ref global::Engine.Math.Vector3 position, float attenuationDistance, float cutoffDistance, float gain) { }
		public static void Environment_Play__SWIG_5(HandleRef self, string name, ref global::Engine.Math.Vector3 position, float attenuationDistance, float cutoffDistance) { }
		public static void Environment_Play__SWIG_6(HandleRef self, string name, ref global::Engine.Math.Vector3 position, float attenuationDistance) { }
		public static void Environment_ClearAutoVoices(HandleRef self) => Native.Clear(self, "AutoVoex");
		public static int Environment_GetListenerCount(HandleRef self) => Native.Count(self, "Listener");
		public static int Environment_GetIndexOfListener(HandleRef self, HandleRef listener) => Native.IndexOf(self, "Listener", listener);
		public static IntPtr Environment_GetListener(HandleRef self, int index) => Native.Item(self, "Listener", index);
		public static IntPtr Environment_FindListener(HandleRef self, string name) => Native.FindItem(self, "Listener", name);
		public static void Environment_AddListener(HandleRef self, HandleRef listener) => Native.Add(self, "Listener", listener, true);
		public static bool Environment_RemoveListener(HandleRef self, HandleRef listener) => Native.Remove(self, "Listener", listener, true);
		public static void Environment_RemoveListenerAt(HandleRef self, int index) => Native.RemoveAt(self, "Listener", index);
		public static void Environment_ClearListeners(HandleRef self) => Native.Clear(self, "Listener");
		public static IntPtr Environment_GetActiveListener(HandleRef self) => Native.GetRef(self, "ActiveListener");
		public static void Environment_SetActiveListener(HandleRef self, HandleRef listener) => Native.SetRef(self, "ActiveListener", listener, false);
		public static IntPtr Environment_GetFilter(HandleRef self) => Native.GetRef(self, "Filter");
		public static void Environment_SetFilter(HandleRef self, HandleRef filter) => Native.SetRef(self, "Filter", filter, false);
		public static int Environment_GetRolloffModel(HandleRef self) => Native.Get(self, "RolloffModel", default(int));
		public static void Environment_SetRolloffModel(HandleRef self, int model) => Native.Set(self, "RolloffModel", model);
		public static float Environment_GetRolloffFactor(HandleRef self) => Native.Get(self, "RolloffFactor", default(float));
		public static void Environment_SetRolloffFactor(HandleRef self, float factor) => Native.Set(self, "RolloffFactor", factor);
		public static float Environment_GetAirAbsorptionGain(HandleRef self) => Native.Get(self, "AirAbsorptionGain", default(float));
		public static void Environment_SetAirAbsorptionGain(HandleRef self, float gain) => Native.Set(self, "AirAbsorptionGain", gain);
		public static float Environment_GetAirAbsorptionFactor(HandleRef self) => Native.Get(self, "AirAbsorptionFactor", default(float));
		public static void Environment_SetAirAbsorptionFactor(HandleRef self, float factor) => Native.Set(self, "AirAbsorptionFactor", factor);
		public static float Environment_GetSpeedOfSound(HandleRef self) => Native.Get(self, "SpeedOfSound", default(float));
		public static void Environment_SetSpeedOfSound(HandleRef self, float speed) => Native.Set(self, "SpeedOfSound", speed);
		public static float Environment_GetDopplerFactor(HandleRef self) => Native.Get(self, "DopplerFactor", default(float));
		public static void Environment_SetDopplerFactor(HandleRef self, float factor) => Native.Set(self, "DopplerFactor", factor);
	}
}
