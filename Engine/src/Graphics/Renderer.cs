/*
 * Wraps a native renderer object in a managed class. Operations pass the held handle to a matching
 * Intermediary function, with enums converted to int and structs passed by ref. Lifetime follows
 * an ownership flag: a wrapper that owns its native object deletes it on Dispose or finalization.
 * Non-owning wrappers from GetProxy are kept in a static dictionary keyed by pointer, so repeated
 * lookups return the same object. Equality and hashing go by the native pointer, not by wrapper
 * identity. Color4 overloads split the color into a Color3 and an opacity and forward to the
 * Color3 overloads, which are the ones that reach native code.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.ComponentModel;
using Engine.Framework;
using Engine.Imaging;
using Engine.Math;

namespace Engine.Graphics
{
	/// <summary>
	/// Class for rendering graphics via a graphics device.
	/// </summary>
	public class Renderer : IDisposable {
		/// <summary>
		/// Static cache of non-owning wrappers keyed by native pointer, shared by all Renderer
		/// instances and filled only by GetProxy. It is created on first use and emptied once it
		/// reaches 1024 entries.
		/// </summary>
		private static Dictionary<IntPtr, Renderer> proxies = null;
		/// <summary>
		/// Native pointer plus this wrapper; IntPtr.Zero here marks the wrapper as disposed.
		/// Instance calls pass this handle to native code.
		/// </summary>
		private HandleRef swigCPtr;
		/// <summary>
		/// True while this wrapper is responsible for deleting the native object. Dispose(bool)
		/// deletes only while it is set, and OwnCMemory and DisownCMemory switch it together with
		/// finalizer registration.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool swigCMemOwn;

		/// <summary>
		/// Wraps an existing pointer. A non-owning wrapper is taken off the finalizer queue at
		/// once, since Dispose(false) would delete nothing for it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal Renderer(IntPtr cPtr, bool cMemoryOwn) {
			swigCMemOwn = cMemoryOwn;
			swigCPtr = new HandleRef(this, cPtr);
			if (!swigCMemOwn) GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unwraps a renderer for native calls. Null maps to a HandleRef with a zero pointer, so
		/// passing null does not throw here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtr(Renderer obj) {
			return ((object)obj != null) ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
		}

		/// <summary>
		/// Takes over deletion of the native object. The pointer is dropped from the proxy cache
		/// first because GetProxy caches only non-owning wrappers; left there, a later lookup could
		/// hand this owning wrapper to code expecting a borrowed one. The finalizer is
		/// re-registered so the object is deleted even without Dispose.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void OwnCMemory() {
			if (!swigCMemOwn) {
				InvalidateProxy(swigCPtr.Handle);
				swigCMemOwn = true;
				GC.ReRegisterForFinalize(this);
			}
		}

		/// <summary>
		/// Gives up deletion, so the native object must be freed by whoever owns it. The wrapper is
		/// not added to the proxy cache.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void DisownCMemory() {
			if (swigCMemOwn) {
				swigCMemOwn = false;
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// The flag and pointer are saved first because Dispose(true) sets them to false and zero.
		/// An owning wrapper leaves nothing for the finalizer to do. A non-owning one is removed
		/// from the proxy cache under its old pointer, so GetProxy builds a fresh wrapper instead
		/// of returning this disposed one.
		/// </summary>
		public void Dispose() {
			bool oldSWIGCMemOwn = swigCMemOwn;
			IntPtr oldSWIGCPtr = swigCPtr.Handle;
			Dispose(true);
			if (oldSWIGCMemOwn) {
				GC.SuppressFinalize(this);
			}
			else {
				InvalidateProxy(oldSWIGCPtr);
			}
		}

		/// <summary>
		/// Runs from Dispose and from the finalizer. The zero-pointer check makes a second call a
		/// no-op, and Delete runs only for owning wrappers. The handle is cleared in both cases,
		/// which turns IsDisposed true.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (swigCPtr.Handle != IntPtr.Zero) {
				if (swigCMemOwn) {
					Delete();
					swigCMemOwn = false;
				}
				swigCPtr = new HandleRef(null, IntPtr.Zero);
			}
		}

		/// <summary>
		/// Reads only the managed handle and makes no native call, so it can be checked after
		/// disposal.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public bool IsDisposed {
			get {
				return swigCPtr.Handle == IntPtr.Zero;
			}
		}

		/// <summary>
		/// The casts to object force a reference comparison and avoid recursing into this operator.
		/// Identical references or two nulls give true, and one null gives false. Otherwise
		/// wrappers compare by native pointer, so two proxies for one pointer are equal, for
		/// example after the cache was cleared. Two disposed wrappers both hold zero and also
		/// compare equal.
		/// </summary>
		public static bool operator ==(Renderer lhs, Renderer rhs) {
			if (lhs == (object)rhs) return true;
			if (lhs == (object)null || rhs == (object)null) return false;
			return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
		}

		/// <summary>
		/// Defined through == so the null and pointer rules are the same.
		/// </summary>
		public static bool operator !=(Renderer lhs, Renderer rhs) {
			return !(lhs == rhs);
		}

		/// <summary>
		/// "other as Renderer" turns any non-Renderer into null, which compares false against this
		/// non-null instance.
		/// </summary>
		public override bool Equals(object other) {
			return (this == other as Renderer);
		}

		/// <summary>
		/// Hashes the native pointer to agree with ==. Disposing changes the hash to that of
		/// IntPtr.Zero, so a wrapper stored as a hash key should not be disposed while stored.
		/// </summary>
		public override int GetHashCode() {
			return swigCPtr.Handle.GetHashCode();
		}

		/// <summary>
		/// Returns null for a zero pointer. An owning wrapper is always new and never cached;
		/// non-owning wrappers are reused per pointer. When the cache already holds 1024 entries,
		/// the next new pointer clears it first and leaves one entry. Earlier wrappers keep
		/// working, but a later lookup of their pointers creates new objects, which still compare
		/// equal through ==.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static Renderer GetProxy(IntPtr cPtr, bool cMemoryOwn) {
			if (cPtr == IntPtr.Zero) return null;
			if (cMemoryOwn) return new Renderer(cPtr, true);
			if (proxies == null) proxies = new Dictionary<IntPtr, Renderer>();
			Renderer proxy;
			if (!proxies.TryGetValue(cPtr, out proxy)) {
				proxy = new Renderer(cPtr, false);
				if (proxies.Count >= 1024) proxies.Clear();
				proxies.Add(cPtr, proxy);
			}
			return proxy;
		}

		/// <summary>
		/// Drops a pointer from the shared cache; a zero pointer or a cache not yet created is
		/// ignored. Being virtual, a derived wrapper can replace it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal virtual void InvalidateProxy(IntPtr cPtr) {
			if (cPtr != IntPtr.Zero && proxies != null) proxies.Remove(cPtr);
		}

		/// <summary>
		/// In this class the finalizer stays registered only while the wrapper owns its object: the
		/// constructor and DisownCMemory suppress it otherwise, and OwnCMemory re-registers it.
		/// </summary>
		~Renderer() {
			Dispose(false);
		}

		/// <summary>
		/// Frees the native renderer. Dispose(bool) calls it only when the ownership flag is set
		/// and clears the flag right after, so it runs at most once per ownership.
		/// </summary>
		internal virtual void Delete() {
			Intermediary.delete_Renderer(swigCPtr);
		}

		/// <summary>
		/// Returns the renderer that is current to the calling thread, if any.
		/// </summary>
		public static Renderer Current { get { return GetCurrent(); } }

		/// <summary>
		/// Gets or sets the currently used pixel aspect ratio.
		/// </summary>
		public float PixelAspectRatio { get { return GetPixelAspectRatio(); } set { SetPixelAspectRatio(value); } }

		/// <summary>
		/// Returns the width of the default framebuffer.
		/// </summary>
		public int Width { get { return GetWidth(); } }

		/// <summary>
		/// Returns the height of the default framebuffer.
		/// </summary>
		public int Height { get { return GetHeight(); } }

		/// <summary>
		/// Returns the pixel format of the default framebuffer's color attachments.
		/// </summary>
		public Engine.Imaging.PixelFormat PixelFormat { get { return GetPixelFormat(); } }

		/// <summary>
		/// Returns the depth-stencil format of the default framebuffer.
		/// </summary>
		public DepthStencilFormat DepthStencilFormat { get { return GetDepthStencilFormat(); } }

		/// <summary>
		/// Returns the number of samples in the default framebuffer.
		/// </summary>
		public int NumberOfSamples { get { return GetNumberOfSamples(); } }

		/// <summary>
		/// Gets or sets the currently bound framebuffer.
		/// </summary>
		public Framebuffer Framebuffer { get { return GetFramebuffer(); } set { if ((value != null) && value.IsBound && (value != GetFramebuffer())) throw new InvalidOperationException(); SetFramebuffer(value); } }

		/// <summary>
		/// Returns the width of the currently bound framebuffer.
		/// </summary>
		[Browsable(false)]
		public int FramebufferWidth { get { return GetFramebufferWidth(); } }

		/// <summary>
		/// Returns the height of the currently bound framebuffer.
		/// </summary>
		[Browsable(false)]
		public int FramebufferHeight { get { return GetFramebufferHeight(); } }

		/// <summary>
		/// Gets or sets the current display synchronization policy.
		/// </summary>
		[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public DisplaySynchronization DisplaySynchronization { get { return GetDisplaySynchronization(); } set { SetDisplaySynchronization(value); } }

		/// <summary>
		/// Gets or sets the currently set viewport.
		/// </summary>
		public Viewport Viewport { get { return GetViewport(); } set { SetViewport(value); } }

		/// <summary>
		/// Returns the viewport rectangle of the currently bound framebuffer.
		/// </summary>
		public Viewport FramebufferViewport { get { return GetFramebufferViewport(); } }

		/// <summary>
		/// Gets or sets whether the scissor test is enabled.
		/// </summary>
		[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool ScissorTestEnabled { get { return GetScissorTestEnabled(); } set { SetScissorTestEnabled(value); } }

		/// <summary>
		/// Returns the left clipping edge of the scissor test.
		/// </summary>
		[Browsable(false)]
		public int ScissorTestLeft { get { return GetScissorTestLeft(); } }

		/// <summary>
		/// Returns the upper clipping edge of the scissor test.
		/// </summary>
		[Browsable(false)]
		public int ScissorTestTop { get { return GetScissorTestTop(); } }

		/// <summary>
		/// Returns the right clipping edge of the scissor test.
		/// </summary>
		[Browsable(false)]
		public int ScissorTestRight { get { return GetScissorTestRight(); } }

		/// <summary>
		/// Returns the lower clipping edge of the scissor test.
		/// </summary>
		[Browsable(false)]
		public int ScissorTestBottom { get { return GetScissorTestBottom(); } }

		/// <summary>
		/// Returns the horizontal distance of the upper left corner of the scissor test rectangle to the left edge of the viewport rectangle.
		/// </summary>
		public int ScissorTestX { get { return GetScissorTestX(); } }

		/// <summary>
		/// Returns the vertical distance of the upper left corner of the scissor test rectangle to the upper edge of the viewport rectangle.
		/// </summary>
		public int ScissorTestY { get { return GetScissorTestY(); } }

		/// <summary>
		/// Returns the width of the scissor test rectangle.
		/// </summary>
		public int ScissorTestWidth { get { return GetScissorTestWidth(); } }

		/// <summary>
		/// Returns the height of the scissor test rectangle.
		/// </summary>
		public int ScissorTestHeight { get { return GetScissorTestHeight(); } }

		/// <summary>
		/// Gets or sets the maximum anisotropy to use for texture filtering.
		/// </summary>
		public float MaxAnisotropy { get { return GetMaxAnisotropy(); } set { SetMaxAnisotropy(value); } }

		/// <summary>
		/// Returns true if primitive drawing is supported, false otherwise.
		/// </summary>
		[Browsable(false)]
		public bool IsPrimitiveDrawingSupported { get { return InternalIsPrimitiveDrawingSupported(); } }

		/// <see cref="Graphics.Renderer.DrawLine(Int32,Int32,Int32,Int32,Color3,Single,BlendMode)"/>
		public void DrawLine(int x0, int y0, int x1, int y1, Color4 color) {
			// Color4 overloads forward with the same remaining arguments, passing the color
			// converted to Color3 and its A component as the opacity. For a color with A = 0.25,
			// the line is drawn with opacity 0.25. This one lands on the Color3, float form, which
			// takes no blend mode.
			DrawLine(x0, y0, x1, y1, (Color3)color, color.A);
		}

		/// <see cref="Graphics.Renderer.DrawLine(Int32,Int32,Int32,Int32,Color3,Single,BlendMode)"/>
		public void DrawLine(int x0, int y0, int x1, int y1, Color4 color, BlendMode blendMode) {
			// Forwards to the Color3 overload that takes opacity and blend mode.
			DrawLine(x0, y0, x1, y1, (Color3)color, color.A, blendMode);
		}

		/// <see cref="Graphics.Renderer.DrawLine(Vector3,Vector3,Matrix4,Color3,Single,BlendMode,RasterizerFlags)"/>
		public void DrawLine(Vector3 v0, Vector3 v1, Matrix4 viewProjectionMatrix, Color4 color) {
			// Same split for lines in 3D space; forwards to the overload taking the
			// view-projection matrix and opacity only.
			DrawLine(v0, v1, viewProjectionMatrix, (Color3)color, color.A);
		}

		/// <see cref="Graphics.Renderer.DrawLine(Vector3,Vector3,Matrix4,Color3,Single,BlendMode,RasterizerFlags)"/>
		public void DrawLine(Vector3 v0, Vector3 v1, Matrix4 viewProjectionMatrix, Color4 color, BlendMode blendMode) {
			// Adds the blend mode to the forwarded call.
			DrawLine(v0, v1, viewProjectionMatrix, (Color3)color, color.A, blendMode);
		}

		/// <see cref="Graphics.Renderer.DrawLine(Vector3,Vector3,Matrix4,Color3,Single,BlendMode,RasterizerFlags)"/>
		public void DrawLine(Vector3 v0, Vector3 v1, Matrix4 viewProjectionMatrix, Color4 color, BlendMode blendMode, RasterizerFlags flags) {
			// Forwards to the fullest 3D line form, which also passes the rasterizer flags.
			DrawLine(v0, v1, viewProjectionMatrix, (Color3)color, color.A, blendMode, flags);
		}

		/// <see cref="Graphics.Renderer.DrawTriangle(Vector3,Vector3,Vector3,Matrix4,Color3,Single,BlendMode,RasterizerFlags)"/>
		public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Matrix4 viewProjectionMatrix, Color4 color) {
			// Triangle forms follow the same split as DrawLine; each Color4 overload maps to the
			// Color3 overload that has one more float argument.
			DrawTriangle(v0, v1, v2, viewProjectionMatrix, (Color3)color, color.A);
		}

		/// <see cref="Graphics.Renderer.DrawTriangle(Vector3,Vector3,Vector3,Matrix4,Color3,Single,BlendMode,RasterizerFlags)"/>
		public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Matrix4 viewProjectionMatrix, Color4 color, BlendMode blendMode) {
			DrawTriangle(v0, v1, v2, viewProjectionMatrix, (Color3)color, color.A, blendMode);
		}

		/// <see cref="Graphics.Renderer.DrawTriangle(Vector3,Vector3,Vector3,Matrix4,Color3,Single,BlendMode,RasterizerFlags)"/>
		public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Matrix4 viewProjectionMatrix, Color4 color, BlendMode blendMode, RasterizerFlags flags) {
			DrawTriangle(v0, v1, v2, viewProjectionMatrix, (Color3)color, color.A, blendMode, flags);
		}

		/// <see cref="Graphics.Renderer.DrawRectangle(Int32,Int32,Int32,Int32,Color3,Single,BlendMode,FillMode)"/>
		public void DrawRectangle(int x0, int y0, int x1, int y1, Color4 color) {
			// Rectangle forms here take integer corners x0, y0, x1, y1, unlike the textured
			// DrawRectangle further down, whose parameters are a position and a width and height.
			DrawRectangle(x0, y0, x1, y1, (Color3)color, color.A);
		}

		/// <see cref="Graphics.Renderer.DrawRectangle(Int32,Int32,Int32,Int32,Color3,Single,BlendMode,FillMode)"/>
		public void DrawRectangle(int x0, int y0, int x1, int y1, Color4 color, BlendMode blendMode) {
			DrawRectangle(x0, y0, x1, y1, (Color3)color, color.A, blendMode);
		}

		/// <see cref="Graphics.Renderer.DrawRectangle(Int32,Int32,Int32,Int32,Color3,Single,BlendMode,FillMode)"/>
		public void DrawRectangle(int x0, int y0, int x1, int y1, Color4 color, BlendMode blendMode, FillMode fillMode) {
			DrawRectangle(x0, y0, x1, y1, (Color3)color, color.A, blendMode, fillMode);
		}

		/// <see cref="Graphics.Renderer.DrawQuad(Vector3,Vector3,Vector3,Vector3,Matrix4,Color3,Single,BlendMode,RasterizerFlags)"/>
		public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Matrix4 viewProjectionMatrix, Color4 color) {
			// Quad forms pass four corners and the matrix; the Color4 variants differ from the
			// Color3 ones only in where the opacity comes from.
			DrawQuad(v0, v1, v2, v3, viewProjectionMatrix, (Color3)color, color.A);
		}

		/// <see cref="Graphics.Renderer.DrawQuad(Vector3,Vector3,Vector3,Vector3,Matrix4,Color3,Single,BlendMode,RasterizerFlags)"/>
		public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Matrix4 viewProjectionMatrix, Color4 color, BlendMode blendMode) {
			DrawQuad(v0, v1, v2, v3, viewProjectionMatrix, (Color3)color, color.A, blendMode);
		}

		/// <see cref="Graphics.Renderer.DrawQuad(Vector3,Vector3,Vector3,Vector3,Matrix4,Color3,Single,BlendMode,RasterizerFlags)"/>
		public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Matrix4 viewProjectionMatrix, Color4 color, BlendMode blendMode, RasterizerFlags flags) {
			DrawQuad(v0, v1, v2, v3, viewProjectionMatrix, (Color3)color, color.A, blendMode, flags);
		}

		/// <summary>
		/// Creates a new native renderer and wraps it as owner, so Dispose or the finalizer deletes
		/// it. It is not placed in the proxy cache.
		/// </summary>
		public Renderer() : this(Intermediary.new_Renderer(), true) {
		}

		/// <summary>
		/// Asks the native side for the current renderer and picks the wrapper class from its type
		/// id: 1 gives a Renderer proxy, 2 a GLRenderer proxy. A zero pointer or any other id
		/// yields null, so Current can be null even for a non-zero pointer.
		/// </summary>
		private static Renderer GetCurrent() {
			IntPtr cPtr = Intermediary.Renderer_GetCurrent();
			Renderer result = null;
			if (cPtr != IntPtr.Zero) {
				switch (TypeId.GetRendererTypeId(cPtr)) {
					case 1: result = GetProxy(cPtr, false); break;
					case 2: result = GLRenderer.GetProxy(cPtr, false); break;
				}
			}
			return result;
		}

		/// <summary>
		/// If the native side then reports this pointer as current, Current returns a proxy built
		/// by GetProxy rather than this object (an owning wrapper is never in the cache). The two
		/// still compare equal through ==.
		/// </summary>
		public void MakeCurrent() {
			Intermediary.Renderer_MakeCurrent(swigCPtr);
		}

		/// <summary>
		/// Upload and Unload methods come in pairs for Geometry, Map and Shader; each passes the
		/// resource's handle along with this renderer's.
		/// </summary>
		public void UploadGeometry(Geometry geometry) {
			Intermediary.Renderer_UploadGeometry(swigCPtr, Geometry.GetCPtr(geometry));
		}

		public void UploadMap(Map map) {
			Intermediary.Renderer_UploadMap(swigCPtr, Map.GetCPtr(map));
		}

		public void UploadShader(Shader shader) {
			Intermediary.Renderer_UploadShader(swigCPtr, Shader.GetCPtr(shader));
		}

		public void UnloadGeometry(Geometry geometry) {
			Intermediary.Renderer_UnloadGeometry(swigCPtr, Geometry.GetCPtr(geometry));
		}

		public void UnloadMap(Map map) {
			Intermediary.Renderer_UnloadMap(swigCPtr, Map.GetCPtr(map));
		}

		public void UnloadShader(Shader shader) {
			Intermediary.Renderer_UnloadShader(swigCPtr, Shader.GetCPtr(shader));
		}

		/// <summary>
		/// Each cache has two native entry points, one with a longevity count and one without. Any
		/// default for the parameterless form lives on the native side. The bool result is returned
		/// as given.
		/// </summary>
		public bool EmptyGeometryCache(int longevity) {
			return Intermediary.Renderer_EmptyGeometryCache__SWIG_0(swigCPtr, longevity);
		}

		public bool EmptyGeometryCache() {
			return Intermediary.Renderer_EmptyGeometryCache__SWIG_1(swigCPtr);
		}

		public bool EmptyMapCache(int longevity) {
			return Intermediary.Renderer_EmptyMapCache__SWIG_0(swigCPtr, longevity);
		}

		public bool EmptyMapCache() {
			return Intermediary.Renderer_EmptyMapCache__SWIG_1(swigCPtr);
		}

		public bool EmptyShaderCache(int longevity) {
			return Intermediary.Renderer_EmptyShaderCache__SWIG_0(swigCPtr, longevity);
		}

		public bool EmptyShaderCache() {
			return Intermediary.Renderer_EmptyShaderCache__SWIG_1(swigCPtr);
		}

		/// <summary>
		/// Accessors like this one read from or write to the native object on each access; the
		/// wrapper stores no copy, so two reads can differ if native state changed in between.
		/// </summary>
		private float GetPixelAspectRatio() {
			return Intermediary.Renderer_GetPixelAspectRatio(swigCPtr);
		}

		private void SetPixelAspectRatio(float aspectRatio) {
			Intermediary.Renderer_SetPixelAspectRatio(swigCPtr, aspectRatio);
		}

		private int GetWidth() {
			return Intermediary.Renderer_GetWidth(swigCPtr);
		}

		private int GetHeight() {
			return Intermediary.Renderer_GetHeight(swigCPtr);
		}

		/// <summary>
		/// The native int is cast straight to the enum. A value with no named member still converts
		/// without error, so a switch over the result needs a default case.
		/// </summary>
		private Engine.Imaging.PixelFormat GetPixelFormat() {
			return (Engine.Imaging.PixelFormat)Intermediary.Renderer_GetPixelFormat(swigCPtr);
		}

		private DepthStencilFormat GetDepthStencilFormat() {
			return (DepthStencilFormat)Intermediary.Renderer_GetDepthStencilFormat(swigCPtr);
		}

		private int GetNumberOfSamples() {
			return Intermediary.Renderer_GetNumberOfSamples(swigCPtr);
		}

		/// <summary>
		/// A zero pointer means no framebuffer is bound and gives null. Otherwise
		/// Framebuffer.GetProxy is asked for a wrapper without ownership.
		/// </summary>
		private Framebuffer GetFramebuffer() {
			IntPtr cPtr = Intermediary.Renderer_GetFramebuffer(swigCPtr);
			return (cPtr == IntPtr.Zero) ? null : Engine.Graphics.Framebuffer.GetProxy(cPtr, false);
		}

		/// <summary>
		/// The Framebuffer property setter reaches this after refusing, with
		/// InvalidOperationException, a non-null framebuffer that is already bound and differs from
		/// the current one. That setter discards the bool returned here. Calling this method
		/// directly skips that check.
		/// </summary>
		public bool SetFramebuffer(Framebuffer framebuffer) {
			return Intermediary.Renderer_SetFramebuffer(swigCPtr, Engine.Graphics.Framebuffer.GetCPtr(framebuffer));
		}

		public void SetDefaultFramebuffer() {
			Intermediary.Renderer_SetDefaultFramebuffer(swigCPtr);
		}

		private int GetFramebufferWidth() {
			return Intermediary.Renderer_GetFramebufferWidth(swigCPtr);
		}

		private int GetFramebufferHeight() {
			return Intermediary.Renderer_GetFramebufferHeight(swigCPtr);
		}

		/// <summary>
		/// Both rectangles are given as left, top, right and bottom edges, and the filter enum goes
		/// through as int. The bool comes straight from the native call.
		/// </summary>
		public bool Blit(RenderBuffer sourceBuffer, int sourceLeft, int sourceTop, int sourceRight, int sourceBottom, RenderBuffer destinationBuffer, int destinationLeft, int destinationTop, int destinationRight, int destinationBottom, ImageFilter filter) {
			return Intermediary.Renderer_Blit(swigCPtr, RenderBuffer.GetCPtr(sourceBuffer), sourceLeft, sourceTop, sourceRight, sourceBottom, RenderBuffer.GetCPtr(destinationBuffer), destinationLeft, destinationTop, destinationRight, destinationBottom, (int)filter);
		}

		/// <summary>
		/// After the native copy, an exception recorded on the native side is fetched from
		/// Intermediary and thrown here, so a failed copy surfaces as a managed exception. Without
		/// this check the method would return normally.
		/// </summary>
		public void CopyColorTo(Engine.Imaging.Image image, int x, int y) {
			Intermediary.Renderer_CopyColorTo(swigCPtr, Engine.Imaging.Image.GetCPtr(image), x, y);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Same pending-exception check as CopyColorTo.
		/// </summary>
		public void CopyDepthTo(Engine.Imaging.Image image, int x, int y) {
			Intermediary.Renderer_CopyDepthTo(swigCPtr, Engine.Imaging.Image.GetCPtr(image), x, y);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Same pending-exception check as CopyColorTo.
		/// </summary>
		public void CopyStencilTo(Engine.Imaging.Image image, int x, int y) {
			Intermediary.Renderer_CopyStencilTo(swigCPtr, Engine.Imaging.Image.GetCPtr(image), x, y);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Each ClearBuffers overload maps to its own native entry point. The shorter ones omit the
		/// trailing stencil and depth arguments rather than supplying values here. The color goes
		/// by ref to the parameter's local copy, so the caller's Color4 is not changed.
		/// </summary>
		public void ClearBuffers(ColorMask colorMask, Color4 color, bool depthMask, float depthValue, bool stencilMask, int stencilValue) {
			Intermediary.Renderer_ClearBuffers__SWIG_0(swigCPtr, (int)colorMask, ref color, depthMask, depthValue, stencilMask, stencilValue);
		}

		public void ClearBuffers(ColorMask colorMask, Color4 color, bool depthMask, float depthValue, bool stencilMask) {
			Intermediary.Renderer_ClearBuffers__SWIG_1(swigCPtr, (int)colorMask, ref color, depthMask, depthValue, stencilMask);
		}

		public void ClearBuffers(ColorMask colorMask, Color4 color, bool depthMask, float depthValue) {
			Intermediary.Renderer_ClearBuffers__SWIG_2(swigCPtr, (int)colorMask, ref color, depthMask, depthValue);
		}

		public void ClearBuffers(ColorMask colorMask, Color4 color, bool depthMask) {
			Intermediary.Renderer_ClearBuffers__SWIG_3(swigCPtr, (int)colorMask, ref color, depthMask);
		}

		public void ClearBuffers(ColorMask colorMask, Color4 color) {
			Intermediary.Renderer_ClearBuffers__SWIG_4(swigCPtr, (int)colorMask, ref color);
		}

		private DisplaySynchronization GetDisplaySynchronization() {
			return (DisplaySynchronization)Intermediary.Renderer_GetDisplaySynchronization(swigCPtr);
		}

		private void SetDisplaySynchronization(DisplaySynchronization displaySync) {
			// The enum goes to native code as its int value.
			Intermediary.Renderer_SetDisplaySynchronization(swigCPtr, (int)displaySync);
		}

		public void SwapBuffers() {
			Intermediary.Renderer_SwapBuffers(swigCPtr);
		}

		private Viewport GetViewport() {
			return Intermediary.Renderer_GetViewport(swigCPtr);
		}

		private void SetViewport(Viewport viewport) {
			Intermediary.Renderer_SetViewport(swigCPtr, ref viewport);
		}

		public void SetDefaultViewport() {
			Intermediary.Renderer_SetDefaultViewport(swigCPtr);
		}

		private Viewport GetFramebufferViewport() {
			return Intermediary.Renderer_GetFramebufferViewport(swigCPtr);
		}

		/// <summary>
		/// FillViewport overloads follow the ClearBuffers pattern, dropping depthValue and then
		/// depthMask, each with its own native entry point.
		/// </summary>
		public void FillViewport(ColorMask colorMask, Color4 color, bool depthMask, float depthValue) {
			Intermediary.Renderer_FillViewport__SWIG_0(swigCPtr, (int)colorMask, ref color, depthMask, depthValue);
		}

		public void FillViewport(ColorMask colorMask, Color4 color, bool depthMask) {
			Intermediary.Renderer_FillViewport__SWIG_1(swigCPtr, (int)colorMask, ref color, depthMask);
		}

		public void FillViewport(ColorMask colorMask, Color4 color) {
			Intermediary.Renderer_FillViewport__SWIG_2(swigCPtr, (int)colorMask, ref color);
		}

		private bool GetScissorTestEnabled() {
			return Intermediary.Renderer_GetScissorTestEnabled(swigCPtr);
		}

		private void SetScissorTestEnabled(bool test) {
			Intermediary.Renderer_SetScissorTestEnabled(swigCPtr, test);
		}

		private int GetScissorTestLeft() {
			return Intermediary.Renderer_GetScissorTestLeft(swigCPtr);
		}

		private int GetScissorTestTop() {
			return Intermediary.Renderer_GetScissorTestTop(swigCPtr);
		}

		private int GetScissorTestRight() {
			return Intermediary.Renderer_GetScissorTestRight(swigCPtr);
		}

		private int GetScissorTestBottom() {
			return Intermediary.Renderer_GetScissorTestBottom(swigCPtr);
		}

		private int GetScissorTestX() {
			return Intermediary.Renderer_GetScissorTestX(swigCPtr);
		}

		private int GetScissorTestY() {
			return Intermediary.Renderer_GetScissorTestY(swigCPtr);
		}

		private int GetScissorTestWidth() {
			return Intermediary.Renderer_GetScissorTestWidth(swigCPtr);
		}

		private int GetScissorTestHeight() {
			return Intermediary.Renderer_GetScissorTestHeight(swigCPtr);
		}

		/// <summary>
		/// Edges are given in the same left, top, right, bottom order that the Blit rectangles use.
		/// </summary>
		public void SetScissorTestRectangle(int left, int top, int right, int bottom) {
			Intermediary.Renderer_SetScissorTestRectangle(swigCPtr, left, top, right, bottom);
		}

		private float GetMaxAnisotropy() {
			return Intermediary.Renderer_GetMaxAnisotropy(swigCPtr);
		}

		private void SetMaxAnisotropy(float maxAnisotropy) {
			Intermediary.Renderer_SetMaxAnisotropy(swigCPtr, maxAnisotropy);
		}

		/// <summary>
		/// Backs IsPrimitiveDrawingSupported; the Draw methods below do not check it themselves.
		/// </summary>
		private bool InternalIsPrimitiveDrawingSupported() {
			return Intermediary.Renderer_InternalIsPrimitiveDrawingSupported(swigCPtr);
		}

		/// <summary>
		/// The Color3 drawing overloads are the ones that reach native code; the Color4 overloads
		/// above only forward here. Two-dimensional forms take integer coordinates, while 3D forms
		/// take vertices and a view-projection matrix by ref.
		/// </summary>
		public void DrawLine(int x0, int y0, int x1, int y1, Color3 color, float opacity) {
			Intermediary.Renderer_DrawLine__SWIG_0(swigCPtr, x0, y0, x1, y1, ref color, opacity);
		}

		public void DrawLine(int x0, int y0, int x1, int y1, Color3 color) {
			Intermediary.Renderer_DrawLine__SWIG_1(swigCPtr, x0, y0, x1, y1, ref color);
		}

		public void DrawLine(int x0, int y0, int x1, int y1, Color3 color, float opacity, BlendMode blendMode) {
			Intermediary.Renderer_DrawLine__SWIG_2(swigCPtr, x0, y0, x1, y1, ref color, opacity, (int)blendMode);
		}

		public void DrawLine(Vector3 v0, Vector3 v1, Matrix4 viewProjectionMatrix, Color3 color, float opacity) {
			Intermediary.Renderer_DrawLine__SWIG_3(swigCPtr, ref v0, ref v1, ref viewProjectionMatrix, ref color, opacity);
		}

		public void DrawLine(Vector3 v0, Vector3 v1, Matrix4 viewProjectionMatrix, Color3 color) {
			Intermediary.Renderer_DrawLine__SWIG_4(swigCPtr, ref v0, ref v1, ref viewProjectionMatrix, ref color);
		}

		public void DrawLine(Vector3 v0, Vector3 v1, Matrix4 viewProjectionMatrix, Color3 color, float opacity, BlendMode blendMode) {
			Intermediary.Renderer_DrawLine__SWIG_5(swigCPtr, ref v0, ref v1, ref viewProjectionMatrix, ref color, opacity, (int)blendMode);
		}

		/// <summary>
		/// Fullest line form, where the Color4 overload with flags lands; blend mode and flags go
		/// as ints.
		/// </summary>
		public void DrawLine(Vector3 v0, Vector3 v1, Matrix4 viewProjectionMatrix, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
			Intermediary.Renderer_DrawLine__SWIG_6(swigCPtr, ref v0, ref v1, ref viewProjectionMatrix, ref color, opacity, (int)blendMode, (int)flags);
		}

		public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Matrix4 viewProjectionMatrix, Color3 color, float opacity) {
			Intermediary.Renderer_DrawTriangle__SWIG_0(swigCPtr, ref v0, ref v1, ref v2, ref viewProjectionMatrix, ref color, opacity);
		}

		public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Matrix4 viewProjectionMatrix, Color3 color) {
			Intermediary.Renderer_DrawTriangle__SWIG_1(swigCPtr, ref v0, ref v1, ref v2, ref viewProjectionMatrix, ref color);
		}

		public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Matrix4 viewProjectionMatrix, Color3 color, float opacity, BlendMode blendMode) {
			Intermediary.Renderer_DrawTriangle__SWIG_2(swigCPtr, ref v0, ref v1, ref v2, ref viewProjectionMatrix, ref color, opacity, (int)blendMode);
		}

		/// <summary>
		/// Fullest triangle form, reached by the Color4 overload with flags.
		/// </summary>
		public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Matrix4 viewProjectionMatrix, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
			Intermediary.Renderer_DrawTriangle__SWIG_3(swigCPtr, ref v0, ref v1, ref v2, ref viewProjectionMatrix, ref color, opacity, (int)blendMode, (int)flags);
		}

		public void DrawRectangle(int x0, int y0, int x1, int y1, Color3 color, float opacity) {
			Intermediary.Renderer_DrawRectangle__SWIG_0(swigCPtr, x0, y0, x1, y1, ref color, opacity);
		}

		public void DrawRectangle(int x0, int y0, int x1, int y1, Color3 color) {
			Intermediary.Renderer_DrawRectangle__SWIG_1(swigCPtr, x0, y0, x1, y1, ref color);
		}

		public void DrawRectangle(int x0, int y0, int x1, int y1, Color3 color, float opacity, BlendMode blendMode) {
			Intermediary.Renderer_DrawRectangle__SWIG_2(swigCPtr, x0, y0, x1, y1, ref color, opacity, (int)blendMode);
		}

		/// <summary>
		/// Fullest corner-based rectangle form, with the fill mode passed as int.
		/// </summary>
		public void DrawRectangle(int x0, int y0, int x1, int y1, Color3 color, float opacity, BlendMode blendMode, FillMode fillMode) {
			Intermediary.Renderer_DrawRectangle__SWIG_3(swigCPtr, x0, y0, x1, y1, ref color, opacity, (int)blendMode, (int)fillMode);
		}

		public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Matrix4 viewProjectionMatrix, Color3 color, float opacity) {
			Intermediary.Renderer_DrawQuad__SWIG_0(swigCPtr, ref v0, ref v1, ref v2, ref v3, ref viewProjectionMatrix, ref color, opacity);
		}

		public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Matrix4 viewProjectionMatrix, Color3 color) {
			Intermediary.Renderer_DrawQuad__SWIG_1(swigCPtr, ref v0, ref v1, ref v2, ref v3, ref viewProjectionMatrix, ref color);
		}

		public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Matrix4 viewProjectionMatrix, Color3 color, float opacity, BlendMode blendMode) {
			Intermediary.Renderer_DrawQuad__SWIG_2(swigCPtr, ref v0, ref v1, ref v2, ref v3, ref viewProjectionMatrix, ref color, opacity, (int)blendMode);
		}

		/// <summary>
		/// Fullest matrix quad form, reached by the Color4 overload with flags.
		/// </summary>
		public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Matrix4 viewProjectionMatrix, Color3 color, float opacity, BlendMode blendMode, RasterizerFlags flags) {
			Intermediary.Renderer_DrawQuad__SWIG_3(swigCPtr, ref v0, ref v1, ref v2, ref v3, ref viewProjectionMatrix, ref color, opacity, (int)blendMode, (int)flags);
		}

		/// <summary>
		/// Two native entry points; the parameterless one leaves the verbosity choice to native
		/// code.
		/// </summary>
		public string GetDebugLog(bool verbose) {
			return Intermediary.Renderer_GetDebugLog__SWIG_0(swigCPtr, verbose);
		}

		public string GetDebugLog() {
			return Intermediary.Renderer_GetDebugLog__SWIG_1(swigCPtr);
		}

		/// <summary>
		/// The color, depth and stencil buffers rendered into, as set by
		/// <see cref="SetFramebuffer(RenderBuffer,RenderBuffer,RenderBuffer)"/>; null for the window's.
		/// </summary>
		[Browsable(false)]
		public RenderBuffer ColorBuffer { get { return WrapRenderBuffer(Intermediary.Renderer_GetColorBuffer(swigCPtr)); } }

		/// <summary>
		/// Same lookup as ColorBuffer, for the depth buffer; the result goes through
		/// WrapRenderBuffer and may be a RenderTargetMap.
		/// </summary>
		[Browsable(false)]
		public RenderBuffer DepthBuffer { get { return WrapRenderBuffer(Intermediary.Renderer_GetDepthBuffer(swigCPtr)); } }

		/// <summary>
		/// Same lookup for the stencil buffer.
		/// </summary>
		[Browsable(false)]
		public RenderBuffer StencilBuffer { get { return WrapRenderBuffer(Intermediary.Renderer_GetStencilBuffer(swigCPtr)); } }

		/// <summary>
		/// Shared by the three buffer properties, so all of them pick the wrapper class the same
		/// way.
		/// </summary>
		private static RenderBuffer WrapRenderBuffer(IntPtr cPtr) {
			// The wrapper class follows the native type id; the buffers stay owned elsewhere.
			if (cPtr == IntPtr.Zero) return null;
			switch (TypeId.GetRenderBufferTypeId(cPtr)) {
				case 1: return RenderBuffer.GetProxy(cPtr, false);
				case 2: return RenderTargetMap.GetProxy(cPtr, false);
			}
			// Ids other than 1 and 2 fall through to null even for a non-zero pointer. A null
			// result therefore does not by itself mean the window's buffers are in use.
			return null;
		}

		/// <summary>
		/// Renders into the given buffers; null buffers select the window's own.
		/// </summary>
		public void SetFramebuffer(RenderBuffer colorBuffer, RenderBuffer depthBuffer, RenderBuffer stencilBuffer) {
			// Unlike SetFramebuffer(Framebuffer), this returns no status and uses
			// Renderer_SetRenderBuffers; each buffer is unwrapped through RenderBuffer.GetCPtr.
			Intermediary.Renderer_SetRenderBuffers(swigCPtr, RenderBuffer.GetCPtr(colorBuffer), RenderBuffer.GetCPtr(depthBuffer), RenderBuffer.GetCPtr(stencilBuffer));
		}

		/// <summary>
		/// Clears the color buffer to a color and, when asked, the depth buffer.
		/// </summary>
		public void ClearFramebuffer(ColorMask colorMask, float red, float green, float blue, float alpha, bool clearDepth) {
			// Packs the four floats into a Color4, for example (0, 0, 0, 1), and calls the
			// three-argument ClearBuffers. The depth value and stencil arguments are left to that
			// overload's native entry point.
			ClearBuffers(colorMask, new Color4(red, green, blue, alpha), clearDepth);
		}

		public void ClearFramebuffer(ColorMask colorMask, Color3 color, float alpha, bool clearDepth) {
			// Same, building the Color4 from a Color3 and a separate alpha.
			ClearBuffers(colorMask, new Color4(color, alpha), clearDepth);
		}

		/// <summary>
		/// Copies the color buffer into a map at (x, y); the second form copies only a rectangle.
		/// </summary>
		public void CopyColorBufferTo(Map map, int x, int y) {
			// The two forms use separate native entry points. The second adds the source rectangle
			// as left, top, width and height, unlike the edge form Blit uses.
			Intermediary.Renderer_CopyColorBufferTo__SWIG_0(swigCPtr, Map.GetCPtr(map), x, y);
		}

		public void CopyColorBufferTo(Map map, int x, int y, int left, int top, int width, int height) {
			Intermediary.Renderer_CopyColorBufferTo__SWIG_1(swigCPtr, Map.GetCPtr(map), x, y, left, top, width, height);
		}

		/// <summary>
		/// A new image with the pixels of the color buffer; the caller owns it.
		/// </summary>
		public Engine.Imaging.Image ReadColorBuffer() {
			IntPtr cPtr = Intermediary.Renderer_ReadColorBuffer(swigCPtr);
			// A zero pointer gives null. Otherwise the wrapper is requested with ownership set, in
			// line with the summary saying the caller owns the image, so the caller should dispose
			// it.
			return (cPtr == IntPtr.Zero) ? null : Engine.Imaging.Image.GetProxy(cPtr, true);
		}

		/// <summary>
		/// Loads the map of a texture file into the renderer's cache ahead of its use.
		/// </summary>
		public void PreloadMap(string path) {
			// The path string is passed to native code as given.
			Intermediary.Renderer_PreloadMap(swigCPtr, path);
		}

		/// <summary>
		/// The color form takes opacity and a blend mode; the shader form passes only the shader's
		/// handle.
		/// </summary>
		public void DrawFullscreenQuad(Color3 color, float opacity, BlendMode blendMode) {
			Intermediary.Renderer_DrawFullscreenQuad__SWIG_0(swigCPtr, ref color, opacity, (int)blendMode);
		}

		public void DrawFullscreenQuad(Shader shader) {
			Intermediary.Renderer_DrawFullscreenQuad__SWIG_1(swigCPtr, Shader.GetCPtr(shader));
		}

		/// <summary>
		/// The shorter form leaves shader, depth test and depth mask to its native entry point; the
		/// longer one passes them, with the depth mask as int.
		/// </summary>
		public void DrawGeometry(Geometry geometry, AffineTransform transformation, Matrix4 viewProjectionMatrix, Material material) {
			Intermediary.Renderer_DrawGeometry__SWIG_0(swigCPtr, Geometry.GetCPtr(geometry), ref transformation, ref viewProjectionMatrix, Material.GetCPtr(material));
		}

		public void DrawGeometry(Geometry geometry, AffineTransform transformation, Matrix4 viewProjectionMatrix, Material material, Shader shader, bool depthTest, DepthMask depthMask) {
			Intermediary.Renderer_DrawGeometry__SWIG_1(swigCPtr, Geometry.GetCPtr(geometry), ref transformation, ref viewProjectionMatrix, Material.GetCPtr(material), Shader.GetCPtr(shader), depthTest, (int)depthMask);
		}

		/// <summary>
		/// Draws a line seen by a projector.
		/// </summary>
		public void DrawLine(Vector3 v0, Vector3 v1, Projector projector, Color4 color) {
			// Reads ViewProjectionMatrix from the projector and goes through the Color4 matrix
			// overload. A null projector therefore throws NullReferenceException here, whereas the
			// other projector overloads hand Projector.GetCPtr(projector) to native code.
			DrawLine(v0, v1, projector.ViewProjectionMatrix, color);
		}

		public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Projector projector, bool depthTest, Color3 color, float opacity) {
			// Projector form with an explicit depth-test switch; opacity is passed separately from
			// the Color3.
			Intermediary.Renderer_DrawTriangle__SWIG_4(swigCPtr, ref v0, ref v1, ref v2, Projector.GetCPtr(projector), depthTest, ref color, opacity);
		}

		public void DrawTriangle(Vector3 v0, Vector3 v1, Vector3 v2, Projector projector, bool depthTest, Color4 color) {
			// Splits the Color4 into Color3 and its A value, then calls the projector overload
			// above.
			DrawTriangle(v0, v1, v2, projector, depthTest, (Color3)color, color.A);
		}

		public void DrawTriangleOutline(Vector3 v0, Vector3 v1, Vector3 v2, Projector projector, Color3 color, float opacity) {
			// Outline forms take neither a depth-test switch nor a blend mode.
			Intermediary.Renderer_DrawTriangleOutline(swigCPtr, ref v0, ref v1, ref v2, Projector.GetCPtr(projector), ref color, opacity);
		}

		public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Projector projector, bool depthTest, Color3 color, float opacity) {
			Intermediary.Renderer_DrawQuad__SWIG_4(swigCPtr, ref v0, ref v1, ref v2, ref v3, Projector.GetCPtr(projector), depthTest, ref color, opacity);
		}

		public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Projector projector, bool depthTest, Shader shader) {
			Intermediary.Renderer_DrawQuad__SWIG_5(swigCPtr, ref v0, ref v1, ref v2, ref v3, Projector.GetCPtr(projector), depthTest, Shader.GetCPtr(shader));
		}

		/// <summary>
		/// Draws a textured quad; t0 to t3 are the texture coordinates of its corners.
		/// </summary>
		public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Vector2 t0, Vector2 t1, Vector2 t2, Vector2 t3, Projector projector, bool depthTest, Color4 color, Map map, BlendMode blendMode) {
			// The color is passed whole as a Color4 here, unlike the untextured projector forms,
			// which split off the opacity.
			Intermediary.Renderer_DrawQuad__SWIG_6(swigCPtr, ref v0, ref v1, ref v2, ref v3, ref t0, ref t1, ref t2, ref t3, Projector.GetCPtr(projector), depthTest, ref color, Map.GetCPtr(map), (int)blendMode);
		}

		public void DrawQuad(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Vector2 t0, Vector2 t1, Vector2 t2, Vector2 t3, Matrix4 viewProjectionMatrix, bool depthTest, Color4 color, Map map, BlendMode blendMode, float alphaThreshold, bool doubleSided, DepthMask depthMask) {
			// Matrix form of the textured quad. It additionally passes an alpha threshold, a
			// double-sided flag and the depth mask as int.
			Intermediary.Renderer_DrawQuad__SWIG_7(swigCPtr, ref v0, ref v1, ref v2, ref v3, ref t0, ref t1, ref t2, ref t3, ref viewProjectionMatrix, depthTest, ref color, Map.GetCPtr(map), (int)blendMode, alphaThreshold, doubleSided, (int)depthMask);
		}

		public void DrawQuadOutline(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3, Projector projector, Color3 color, float opacity) {
			Intermediary.Renderer_DrawQuadOutline(swigCPtr, ref v0, ref v1, ref v2, ref v3, Projector.GetCPtr(projector), ref color, opacity);
		}

		/// <summary>
		/// Draws a rectangle of the given place and size, textured with a map.
		/// </summary>
		public void DrawRectangle(int x, int y, int width, int height, Color3 color, float opacity, Map map, BlendMode blendMode) {
			// The parameter names here are a position and a size, while the other DrawRectangle
			// overloads name two corners. The four numbers reach native code unchanged, with no
			// conversion between the forms.
			Intermediary.Renderer_DrawRectangle__SWIG_4(swigCPtr, x, y, width, height, ref color, opacity, Map.GetCPtr(map), (int)blendMode);
		}

		public void DrawSphere(Vector3 center, float radius, int nSlices, int nStacks, Projector projector, bool depthTest, Color4 color) {
			// nSlices and nStacks are passed unchanged; the basis form below adds a Matrix3 ahead
			// of the center.
			Intermediary.Renderer_DrawSphere__SWIG_0(swigCPtr, ref center, radius, nSlices, nStacks, Projector.GetCPtr(projector), depthTest, ref color);
		}

		public void DrawSphere(Matrix3 basis, Vector3 center, float radius, int nSlices, int nStacks, Projector projector, bool depthTest, Color4 color) {
			Intermediary.Renderer_DrawSphere__SWIG_1(swigCPtr, ref basis, ref center, radius, nSlices, nStacks, Projector.GetCPtr(projector), depthTest, ref color);
		}

		public void DrawBox(Vector3 minimum, Vector3 maximum, Projector projector, bool depthTest, Color4 color) {
			// Two box descriptions exist: minimum and maximum corners, or a basis with a center
			// and half dimensions. No conversion between them happens here.
			Intermediary.Renderer_DrawBox__SWIG_0(swigCPtr, ref minimum, ref maximum, Projector.GetCPtr(projector), depthTest, ref color);
		}

		public void DrawBox(Matrix3 basis, Vector3 center, Vector3 halfDimensions, Projector projector, bool depthTest, Color4 color) {
			Intermediary.Renderer_DrawBox__SWIG_1(swigCPtr, ref basis, ref center, ref halfDimensions, Projector.GetCPtr(projector), depthTest, ref color);
		}

		public void DrawBoxOutline(Vector3 minimum, Vector3 maximum, Projector projector, Color4 color) {
			// Outline counterparts of DrawBox; they take no depth-test switch.
			Intermediary.Renderer_DrawBoxOutline__SWIG_0(swigCPtr, ref minimum, ref maximum, Projector.GetCPtr(projector), ref color);
		}

		public void DrawBoxOutline(Matrix3 basis, Vector3 center, Vector3 halfDimensions, Projector projector, Color4 color) {
			Intermediary.Renderer_DrawBoxOutline__SWIG_1(swigCPtr, ref basis, ref center, ref halfDimensions, Projector.GetCPtr(projector), ref color);
		}
	}
}
