/*
 * Wraps a native OpenGL renderer for a window. The public constructor passes the window handle,
 * the sample count and the enum arguments as ints to native code, and the new wrapper owns the
 * created object, while GetProxy reuses cached non-owning wrappers per pointer. Wrappers compare
 * and hash by native pointer, and the two static queries let a caller test formats and features
 * before creating a renderer.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.ComponentModel;
using Engine.Imaging;

namespace Engine.Graphics
{
	/// <summary>
	/// Class for rendering graphics with OpenGL into a window.
	/// </summary>
	public class GLRenderer : Renderer {
		/// <summary>
		/// Shared by every GLRenderer lookup and emptied whole once it holds 1024 wrappers.
		/// </summary>
		private static Dictionary<IntPtr, GLRenderer> proxies = null;
		private HandleRef swigCPtr;

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GLRenderer(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.GLRenderer_SWIGUpcast(cPtr), cMemoryOwn) {
			swigCPtr = new HandleRef(this, cPtr);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtr(GLRenderer obj) {
			// The object cast keeps the null test from calling the == overload.
			return ((object)obj != null) ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
		}

		protected override void Dispose(bool disposing) {
			// Delete runs only while this wrapper owns the memory, and the zeroed handle stops a
			// second pass from deleting again.
			if (swigCPtr.Handle != IntPtr.Zero) {
				if (swigCMemOwn) {
					Delete();
					swigCMemOwn = false;
				}
				swigCPtr = new HandleRef(null, IntPtr.Zero);
			}
			base.Dispose(false);
		}

		public static bool operator ==(GLRenderer lhs, GLRenderer rhs) {
			// Casting one side to object makes this a reference comparison, so the operator does
			// not call itself.
			if (lhs == (object)rhs) return true;
			if (lhs == (object)null || rhs == (object)null) return false;
			return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
		}

		public static bool operator !=(GLRenderer lhs, GLRenderer rhs) {
			return !(lhs == rhs);
		}

		public override bool Equals(object other) {
			return (this == other as GLRenderer);
		}

		public override int GetHashCode() {
			return swigCPtr.Handle.GetHashCode();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static GLRenderer GetProxy(IntPtr cPtr, bool cMemoryOwn) {
			if (cPtr == IntPtr.Zero) return null;
			if (cMemoryOwn) return new GLRenderer(cPtr, true);
			if (proxies == null) proxies = new Dictionary<IntPtr, GLRenderer>();
			GLRenderer proxy;
			if (!proxies.TryGetValue(cPtr, out proxy)) {
				proxy = new GLRenderer(cPtr, false);
				if (proxies.Count >= 1024) proxies.Clear();
				proxies.Add(cPtr, proxy);
			}
			return proxy;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void InvalidateProxy(IntPtr cPtr) {
			if (cPtr != IntPtr.Zero && proxies != null) proxies.Remove(cPtr);
		}

		~GLRenderer() {
			Dispose(false);
		}

		internal override void Delete() {
			Intermediary.delete_GLRenderer(swigCPtr);
		}

		/// <summary>
		/// Creates a renderer for a window, with the given color and depth-stencil formats, number
		/// of samples per pixel and OpenGL features.
		/// </summary>
		public GLRenderer(IntPtr windowHandle, PixelFormat colorFormat, DepthStencilFormat depthStencilFormat, int nSamples, GLFeatureFlags features)
			: this(Intermediary.new_GLRenderer(windowHandle, (int)colorFormat, (int)depthStencilFormat, nSamples, (int)features), true) {
		}

		/// <summary>
		/// Whether the device can render into a framebuffer of these formats and number of samples.
		/// </summary>
		public static bool IsFramebufferFormatSupported(PixelFormat colorFormat, DepthStencilFormat depthStencilFormat, int nSamples) {
			// Each enum travels as its int value; for example Depth24Stencil8 is passed as 2.
			return Intermediary.GLRenderer_IsFramebufferFormatSupported((int)colorFormat, (int)depthStencilFormat, nSamples);
		}

		/// <summary>
		/// Whether the device offers the OpenGL feature.
		/// </summary>
		public static bool IsFeatureSupported(GLFeatureFlags feature) {
			// The flags are passed as one int, so SwapControl combined with SwapControlTear
			// arrives as 0x500000.
			return Intermediary.GLRenderer_IsFeatureSupported((int)feature);
		}
	}
}
