// Stand-in for the native core library (core.dll): the Engine.Graphics functions of GLRenderer, generated from the
// call sites of the engine's wrappers. Bodies follow each call's naming category; functions with
// real logic are written by hand in stubs/core/Intermediary/Handwritten and left out here.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static IntPtr GLRenderer_SWIGUpcast(IntPtr cPtr) => cPtr;
		public static void delete_GLRenderer(HandleRef self) => Native.Delete(self);
		public static bool GLRenderer_IsFramebufferFormatSupported(int colorFormat, int depthStencilFormat, int nSamples) => Native.Get(Native.Static("GLRenderer"), "FramebufferFormatSupported", default(bool));
		public static bool GLRenderer_IsFeatureSupported(int feature) => Native.Get(Native.Static("GLRenderer"), "FeatureSupported", default(bool));
	}
}
