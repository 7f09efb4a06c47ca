// Stand-in for the native core library (core.dll): the Engine.Graphics grid primitives of
// GeometricObject written by hand: a grid has one material of its colour, as the title page's
// backdrop, logo and ocean expect (TitlePage sets Materials[0]). No mesh is built.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		private static IntPtr WithMaterial(IntPtr grid, ref global::Engine.Imaging.Color3 color)
		{
			HandleRef self = new HandleRef(null, grid);
			HandleRef material = new HandleRef(null, new_Material__SWIG_1());
			Material_SetDiffuseColor(material, ref color);
			GeometricObject_AddMaterial(self, material);
			return grid;
		}

		public static IntPtr GeometricObject_CreateGrid__SWIG_0(string name, int axis, float size, int nSteps, bool bothSides, ref global::Engine.Imaging.Color3 color) { return WithMaterial(Native.Produce("GeometricObject", default(HandleRef), "Name", name, "Axis", axis, "Size", size, "NSteps", nSteps, "BothSides", bothSides, "Color", color), ref color); }
		public static IntPtr GeometricObject_CreateGrid__SWIG_1(string name, int axis, ref global::Engine.Math.Vector2 extents, int nStepsU, int nStepsV, bool bothSides, ref global::Engine.Imaging.Color3 color) { return WithMaterial(Native.Produce("GeometricObject", default(HandleRef), "Name", name, "Axis", axis, "Extents", extents, "NStepsU", nStepsU, "NStepsV", nStepsV, "BothSides", bothSides, "Color", color), ref color); }
	}
}
