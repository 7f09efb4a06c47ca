// Stand-in for the native core library (core.dll): the Engine.Graphics projector and camera functions
// written by hand: the view frustum at the world transformation, the view and projection matrices,
// and the camera's lens (zoom factor, aspect ratio, field of view, clip planes, projection).
namespace Engine.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;
	using Engine.Math;

	internal static partial class Intermediary
	{
		/// <summary>
		/// The zoom factor of the default field of view (45 degrees): 1 / tan(fov / 2).
		/// </summary>
		private static readonly float DefaultZoomFactor = (float)(1.0 / System.Math.Tan(Defaults.FieldOfView * 0.5));

		/// <summary>
		/// The view frustum at the projector's world position, looking along the Z row of its
		/// world orientation (rows made unit length). A camera's comes from its lens; another
		/// projector's extents are the ones last set, by default those of a camera's default lens.
		/// </summary>
		private static ViewFrustum Frustum(NativeObject target)
		{
			AffineTransform world = SceneGraph.World(target);
			Matrix3 basis = new Matrix3(Vector3.Normalize(world.Basis[0]), Vector3.Normalize(world.Basis[1]), Vector3.Normalize(world.Basis[2]));

			if(target.Kind == "Camera")
			{
				return new ViewFrustum(world.Origin, basis, SceneGraph.Value(target, "ZoomFactor", DefaultZoomFactor), SceneGraph.Value(target, "AspectRatio", 1f),
					SceneGraph.Value(target, "NearClipPlane", 1f), SceneGraph.Value(target, "FarClipPlane", 1000f), (Projection)SceneGraph.Value(target, "Projection", 0));
			}

			ViewFrustum result = SceneGraph.Value(target, "ViewFrustum", new ViewFrustum(Vector3.Zero, Matrix3.Identity, Defaults.FieldOfView2, 1f, 1000f, Projection.Perspective));
			result.Origin = world.Origin;
			result.Basis = basis;
			return result;
		}

		private static ViewFrustum Frustum(HandleRef self)
		{
			return OnNode(self, Frustum, ViewFrustum.Empty);
		}

		public static ViewFrustum Projector_GetViewFrustum(HandleRef self)
		{
			return Frustum(self);
		}

		/// <summary>
		/// Takes the frustum's extents and projection; its origin and basis stay those of the
		/// projector's transformation. A camera takes them as its lens.
		/// </summary>
		public static void Projector_SetViewFrustum(HandleRef self, ref ViewFrustum frustum)
		{
			ViewFrustum value = frustum;
			OnNode(self, o =>
			{
				o.Bag.Remove("ProjectionMatrix");
				if(o.Kind != "Camera")
				{
					o.Bag["ViewFrustum"] = value;
					return;
				}

				o.Bag["ZoomFactor"] = value.ZoomFactor;
				o.Bag["AspectRatio"] = value.AspectRatio;
				o.Bag["NearClipPlane"] = value.Near;
				o.Bag["FarClipPlane"] = value.Far;
				o.Bag["Projection"] = (int)value.Projection;
			});
		}

		public static AffineTransform Projector_GetViewTransformation(HandleRef self)
		{
			return Frustum(self).ViewTransformation;
		}

		public static AffineTransform Projector_GetInverseViewTransformation(HandleRef self)
		{
			return Frustum(self).InverseViewTransformation;
		}

		/// <summary>
		/// The matrix last set, or the frustum's, in the depth range chosen for all projectors.
		/// </summary>
		public static Matrix4 Projector_GetProjectionMatrix(HandleRef self)
		{
			bool positiveOnly = Projector_GetPositiveOnlyDepthRange();
			return OnNode(self, o => SceneGraph.Value(o, "ProjectionMatrix", Frustum(o).GetProjectionMatrix(positiveOnly)), Matrix4.Identity);
		}

		public static Matrix4 Projector_GetViewProjectionMatrix(HandleRef self)
		{
			return (Matrix4)Projector_GetViewTransformation(self) * Projector_GetProjectionMatrix(self);
		}

		// ------------------------------------------------------------------ camera

		/// <summary>
		/// The camera is the active one of the scene that owns it.
		/// </summary>
		public static bool Camera_InternalIsActive(HandleRef self)
		{
			return OnNode(self, o => o.Owner != null && SceneGraph.Value<NativeObject>(o.Owner, "ActiveCamera", null) == o, false);
		}

		public static void Camera_Activate(HandleRef self)
		{
			OnNode(self, o =>
			{
				if(o.Owner != null && o.Owner.Kind == "Scene")
					o.Owner.Bag["ActiveCamera"] = o;
			});
		}

		public static float Camera_GetZoomFactor(HandleRef self)
		{
			return OnNode(self, o => SceneGraph.Value(o, "ZoomFactor", DefaultZoomFactor), DefaultZoomFactor);
		}

		public static float Camera_GetAspectRatio(HandleRef self)
		{
			return OnNode(self, o => SceneGraph.Value(o, "AspectRatio", 1f), 1f);
		}

		/// <summary>
		/// The aspect ratio of the current renderer's viewport, with square pixels.
		/// </summary>
		public static void Camera_SetAspectRatio__SWIG_0(HandleRef self)
		{
			IntPtr renderer = Renderer_GetCurrent();
			if(renderer != IntPtr.Zero)
				Camera_SetAspectRatio__SWIG_5(self, new HandleRef(null, renderer));
		}

		/// <summary>
		/// A frame of the given width-to-height ratio in pixels of the given width-to-height ratio.
		/// </summary>
		public static void Camera_SetAspectRatio__SWIG_2(HandleRef self, float pixelAspectRatio, float frameAspectRatio)
		{
			SetLens(self, "AspectRatio", pixelAspectRatio * frameAspectRatio);
		}

		public static void Camera_SetAspectRatio__SWIG_3(HandleRef self, float pixelAspectRatio, ref Viewport viewport)
		{
			SetLens(self, "AspectRatio", pixelAspectRatio * viewport.AspectRatio);
		}

		public static void Camera_SetAspectRatio__SWIG_4(HandleRef self, HandleRef framebuffer)
		{
			SetLens(self, "AspectRatio", Framebuffer_GetViewport(framebuffer).AspectRatio);
		}

		public static void Camera_SetAspectRatio__SWIG_5(HandleRef self, HandleRef renderer)
		{
			SetLens(self, "AspectRatio", Renderer_GetViewport(renderer).AspectRatio);
		}

		public static Vector2 Camera_GetFieldOfView(HandleRef self)
		{
			return Frustum(self).FieldOfView;
		}

		/// <summary>
		/// Sets the lens from the horizontal and vertical field of view; in orthographic
		/// projection they are the width and height of the view.
		/// </summary>
		public static void Camera_SetFieldOfView__SWIG_0(HandleRef self, ref Vector2 fov)
		{
			Vector2 value = fov;
			OnNode(self, o =>
			{
				ViewFrustum lens = new ViewFrustum(Vector3.Zero, Matrix3.Identity, value, SceneGraph.Value(o, "NearClipPlane", 1f), 1f, (Projection)SceneGraph.Value(o, "Projection", 0));
				o.Bag["ZoomFactor"] = lens.ZoomFactor;
				o.Bag["AspectRatio"] = lens.AspectRatio;
			});
		}

		public static void Camera_SetFieldOfView__SWIG_1(HandleRef self, float fovX, float fovY)
		{
			Vector2 fov = new Vector2(fovX, fovY);
			Camera_SetFieldOfView__SWIG_0(self, ref fov);
		}

		public static float Camera_GetHorizontalFieldOfView(HandleRef self)
		{
			return Frustum(self).FieldOfView.X;
		}

		public static float Camera_GetVerticalFieldOfView(HandleRef self)
		{
			return Frustum(self).FieldOfView.Y;
		}

		/// <summary>
		/// Sets the vertical field of view and keeps the aspect ratio.
		/// </summary>
		public static void Camera_SetVerticalFieldOfView(HandleRef self, float fovY)
		{
			OnNode(self, o => o.Bag["ZoomFactor"] = (Projection)SceneGraph.Value(o, "Projection", 0) == Projection.Orthographic
				? 2f / fovY
				: (float)(1.0 / System.Math.Tan(fovY * 0.5)));
		}

		/// <summary>
		/// The field of view of a film of the given width and height behind a lens of the given
		/// focal length.
		/// </summary>
		public static void Camera_SetAperture(HandleRef self, float apertureX, float apertureY, float focalLength)
		{
			Camera_SetFieldOfView__SWIG_1(self, (float)(2.0 * System.Math.Atan2(apertureX * 0.5, focalLength)), (float)(2.0 * System.Math.Atan2(apertureY * 0.5, focalLength)));
		}

		private static void SetLens(HandleRef self, string key, object value)
		{
			OnNode(self, o => o.Bag[key] = value);
		}
	}
}
