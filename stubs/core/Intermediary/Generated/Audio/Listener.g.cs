// Stand-in for the native core library (core.dll): the Engine.Audio functions of Listener, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Audio
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void delete_Listener(HandleRef self) => Native.Delete(self);
		public static IntPtr Listener_GetOwner(HandleRef self) => Native.Owner(self);
		public static IntPtr Listener_GetName(HandleRef self) => Native.GetString(self, "Name");
		public static void Listener_SetName(HandleRef self, string arg1) => Native.Set(self, "Name", arg1);
		public static bool Listener_InternalHasOwner(HandleRef self) => Native.HasOwner(self);
		public static IntPtr Listener_GetSoundSystem(HandleRef self) => Native.GetRef(self, "SoundSystem");
		public static global::Engine.Math.AffineTransform Listener_GetTransformation(HandleRef self) => Native.Get(self, "Transformation", Defaults.Identity);
		public static void Listener_SetTransformation(HandleRef self, ref global::Engine.Math.AffineTransform arg1) => Native.Set(self, "Transformation", arg1);
		public static global::Engine.Math.Vector3 Listener_GetVelocity(HandleRef self) => Native.Get(self, "Velocity", default(global::Engine.Math.Vector3));
		public static void Listener_SetVelocity(HandleRef self, ref global::Engine.Math.Vector3 arg1) => Native.Set(self, "Velocity", arg1);
	}
}
