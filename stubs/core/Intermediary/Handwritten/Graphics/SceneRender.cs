// Stand-in for the native core library (core.dll): the Engine.Graphics functions that render a
// scene or draw a geometry. Nothing is drawn; rendering a scene calls the scene's render-layer
// callback once for every layer of the options' layer mask, in ascending order, as the native
// renderer does between the layers it draws, and a layered geometry drawn through the renderer
// writes its shown layers to the draw log.
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;

	internal static partial class Intermediary
	{
		public static void Scene_Render__SWIG_0(HandleRef self)
		{
			RenderLayers(self, RenderOptions.Default);
		}

		public static void Scene_Render__SWIG_1(HandleRef self, ref RenderOptions options)
		{
			RenderLayers(self, options);
		}

		public static void Scene_Render__SWIG_2(HandleRef self, HandleRef renderer)
		{
			RenderLayers(self, RenderOptions.Default);
		}

		public static void Scene_Render__SWIG_3(HandleRef self, HandleRef renderer, ref RenderOptions options)
		{
			RenderLayers(self, options);
		}

		/// <summary>
		/// In this stub the renderer, projector, clip planes and shader of every overload are
		/// ignored; only the options, or RenderOptions.Default, decide which layers reach the
		/// callback.
		/// </summary>
		public static void Scene_Render__SWIG_4(HandleRef self, HandleRef projector, ref Engine.Math.Plane clipPlane)
		{
			RenderLayers(self, RenderOptions.Default);
		}

		public static void Scene_Render__SWIG_5(HandleRef self, HandleRef projector, ref Engine.Math.Plane clipPlane, HandleRef shader)
		{
			RenderLayers(self, RenderOptions.Default);
		}

		public static void Scene_Render__SWIG_6(HandleRef self, HandleRef projector, ref Engine.Math.Plane clipPlane, HandleRef shader, ref RenderOptions options)
		{
			RenderLayers(self, options);
		}

		public static void Scene_Render__SWIG_7(HandleRef self, HandleRef renderer, HandleRef projector, ref Engine.Math.Plane clipPlane)
		{
			RenderLayers(self, RenderOptions.Default);
		}

		public static void Scene_Render__SWIG_8(HandleRef self, HandleRef renderer, HandleRef projector, ref Engine.Math.Plane clipPlane, HandleRef shader)
		{
			RenderLayers(self, RenderOptions.Default);
		}

		public static void Scene_Render__SWIG_9(HandleRef self, HandleRef renderer, HandleRef projector, ref Engine.Math.Plane clipPlane, HandleRef shader, ref RenderOptions options)
		{
			RenderLayers(self, options);
		}

		public static void Scene_Render__SWIG_10(HandleRef self, HandleRef projector)
		{
			RenderLayers(self, RenderOptions.Default);
		}

		public static void Scene_Render__SWIG_11(HandleRef self, HandleRef projector, IntPtr clipPlanes, int nClipPlanes)
		{
			RenderLayers(self, RenderOptions.Default);
		}

		public static void Scene_Render__SWIG_12(HandleRef self, HandleRef projector, IntPtr clipPlanes, int nClipPlanes, HandleRef shader)
		{
			RenderLayers(self, RenderOptions.Default);
		}

		public static void Scene_Render__SWIG_13(HandleRef self, HandleRef projector, IntPtr clipPlanes, int nClipPlanes, HandleRef shader, ref RenderOptions options)
		{
			RenderLayers(self, options);
		}

		public static void Scene_Render__SWIG_14(HandleRef self, HandleRef renderer, HandleRef projector)
		{
			RenderLayers(self, RenderOptions.Default);
		}

		public static void Scene_Render__SWIG_15(HandleRef self, HandleRef renderer, HandleRef projector, IntPtr clipPlanes, int nClipPlanes)
		{
			RenderLayers(self, RenderOptions.Default);
		}

		public static void Scene_Render__SWIG_16(HandleRef self, HandleRef renderer, HandleRef projector, IntPtr clipPlanes, int nClipPlanes, HandleRef shader)
		{
			RenderLayers(self, RenderOptions.Default);
		}

		public static void Scene_Render__SWIG_17(HandleRef self, HandleRef renderer, HandleRef projector, IntPtr clipPlanes, int nClipPlanes, HandleRef shader, ref RenderOptions options)
		{
			RenderLayers(self, options);
		}

		public static void Renderer_DrawGeometry__SWIG_0(HandleRef self, HandleRef geometry, ref Engine.Math.AffineTransform transformation, ref Engine.Math.Matrix4 viewProjectionMatrix, HandleRef material)
		{
			DrawGeometry(geometry);
		}

		public static void Renderer_DrawGeometry__SWIG_1(HandleRef self, HandleRef geometry, ref Engine.Math.AffineTransform transformation, ref Engine.Math.Matrix4 viewProjectionMatrix, HandleRef material, HandleRef shader, bool depthTest, int depthMask)
		{
			DrawGeometry(geometry);
		}

		/// <summary>
		/// Calls the scene's render-layer callback with each layer of the mask, one bit at a time.
		/// </summary>
		private static void RenderLayers(HandleRef scene, RenderOptions options)
		{
			Scene.InternalRenderLayerDelegate callback = Scene_GetRenderLayerCallback(scene);
			if(callback == null)
				return;

			// Only the low 16 bits of the mask are walked, lowest first: a mask of 5 calls the
			// callback with 1, then 4, and a scene without a callback gets no calls.
			int mask = (int)options.LayerMask & 0xFFFF;
			for(int layer = 0; layer < 16; layer++)
			{
				if((mask & (1 << layer)) != 0)
					callback(1 << layer);
			}
		}

		private static void DrawGeometry(HandleRef geometry)
		{
			NativeObject target = Native.Find(geometry);
			// Only geometry of kind LayeredGeometry is logged; other geometry passes silently, and
			// the transformation, matrices, material, shader and depth settings are ignored in
			// this stub.
			if(target != null && target.Kind == "LayeredGeometry")
				LayeredGeometries.Render(target);
		}
	}
}
