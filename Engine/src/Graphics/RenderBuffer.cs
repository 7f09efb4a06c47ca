/*
 * Extends the map wrapper for native render buffers, which are fixed-size storage with a pixel or
 * depth-stencil format and a sample count. It keeps its own handle to the native render buffer
 * alongside the base class's upcast handle. It also has its own cache of non-owning wrappers and
 * its own native delete, and repeats the base ownership helpers with Framebuffer as the owner
 * type. Its own properties are read-only, and each read queries the native object.
 */
namespace Engine.Graphics {
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;

    [Editor("Gde.Editors.MapEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [TypeConverter(typeof(MapConverter))]
    public class RenderBuffer : Map {
      /// <summary>
      /// The base receives the pointer converted to the native map type, while this class stores
      /// the original pointer, so base methods and RenderBuffer methods each use the handle that
      /// matches their native type.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal RenderBuffer(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.RenderBuffer_SWIGUpcast(cPtr), cMemoryOwn) {
        swigCPtr = new HandleRef(this, cPtr);
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
      internal static HandleRef GetCPtr(RenderBuffer obj) {
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
      }

      /// <summary>
      /// Deletes through this class's Delete and clears the shared ownership flag before calling
      /// the base, so the base only zeroes its own handle and does not delete a second time.
      /// </summary>
      protected override void Dispose(bool disposing) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if(swigCMemOwn) {
            Delete();
            swigCMemOwn = false;
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        base.Dispose(false);
      }

      /// <summary>
      /// Compares the render-buffer handles; when both operands are statically typed as Map, the
      /// base operator and its upcast handles are used instead.
      /// </summary>
      public static bool operator==(RenderBuffer lhs, RenderBuffer rhs) {
        if(object.ReferenceEquals(lhs, rhs)) return true;
        if(object.ReferenceEquals(lhs, null) ||
           object.ReferenceEquals(rhs, null)) return false;
        return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
      }

      public static bool operator!=(RenderBuffer lhs, RenderBuffer rhs) {
        return !(lhs == rhs);
      }

      public override bool Equals(object other) {
        return this == (other as RenderBuffer);
      }

      public override int GetHashCode() {
        return swigCPtr.Handle.GetHashCode();
      }

      /// <summary>
      /// Caches the same way Map.GetProxy does, with the same 1024-entry clear, but in a separate
      /// cache that holds only RenderBuffer wrappers.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal static RenderBuffer GetProxy(IntPtr cPtr, bool cMemoryOwn) {
        if(cPtr == IntPtr.Zero) return null;
        if(cMemoryOwn) return new RenderBuffer(cPtr, true);

        if(proxies == null) proxies = new System.Collections.Generic.Dictionary<IntPtr, RenderBuffer>();
        RenderBuffer proxy;

        if(!proxies.TryGetValue(cPtr, out proxy)) {
          proxy = new RenderBuffer(cPtr, false);
          if(proxies.Count >= 1024) proxies.Clear();
          proxies.Add(cPtr, proxy);
        }

        return proxy;
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
      internal override void InvalidateProxy(IntPtr cPtr) {
        if(cPtr != IntPtr.Zero && proxies != null)
          proxies.Remove(cPtr);
      }

      ~RenderBuffer() {
        // C# chains this finalizer to the Map finalizer, whose second Dispose(false) finds both
        // handles zero and does nothing.
        Dispose(false);
      }

      internal override void Delete() {
        Intermediary.delete_RenderBuffer(swigCPtr);
      }

      private static System.Collections.Generic.Dictionary<IntPtr, RenderBuffer> proxies;

      /// <summary>
      /// Hides the base field of the same name, so code in this class always sees the render-buffer
      /// handle.
      /// </summary>
      private HandleRef swigCPtr;

      /// <summary>
      /// Follows the same rule as the Map helper: ownership is released only when the native object
      /// has no owner yet.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal static HandleRef GetCPtrAndDisownCMemory(RenderBuffer obj) {
        HandleRef ptr = new HandleRef(null, IntPtr.Zero);

        if(obj != null) {
          if(obj.swigCMemOwn) {
            if(!obj.HasOwner) {
              obj.DisownCMemory();
            }
          }
          ptr = obj.swigCPtr;
        }

        return ptr;
      }

      /// <summary>
      /// Reclaims ownership of a borrowed wrapper when owner.IsOwnerOf(obj) reports true.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal static HandleRef GetCPtrAndOwnCMemory(RenderBuffer obj, Framebuffer owner) {
        HandleRef ptr = new HandleRef(null, IntPtr.Zero);

        if(obj != null) {
          if(!obj.swigCMemOwn) {
            if(owner.IsOwnerOf(obj)) {
              obj.OwnCMemory();
            }
          }
          ptr = obj.swigCPtr;
        }

        return ptr;
      }

      public int Width {
        get { return GetWidth(); }
      }

      public int Height {
        get { return GetHeight(); }
      }

      public Imaging.PixelFormat PixelFormat {
        get { return GetPixelFormat(); }
      }

      public DepthStencilFormat DepthStencilFormat {
        get { return GetDepthStencilFormat(); }
      }

      public int NumberOfSamples {
        get { return GetNumberOfSamples(); }
      }

      [Browsable(false)]
      public bool IsRenderable {
        get { return IsRenderable_(); }
      }

      /// <summary>
      /// The constructors take either a color pixel format or a depth-stencil format, optionally
      /// with a sample count, and the wrapper owns each created object.
      /// </summary>
      public RenderBuffer() : this(Intermediary.new_RenderBuffer__SWIG_0(), true) {
      }

      public RenderBuffer(int width, int height, Imaging.PixelFormat format, int nSamples) : this(Intermediary.new_RenderBuffer__SWIG_1(width, height, (int)format, nSamples), true) {
      }

      public RenderBuffer(int width, int height, Imaging.PixelFormat format) : this(Intermediary.new_RenderBuffer__SWIG_2(width, height, (int)format), true) {
      }

      public RenderBuffer(int width, int height, DepthStencilFormat format, int nSamples) : this(Intermediary.new_RenderBuffer__SWIG_3(width, height, (int)format, nSamples), true) {
      }

      public RenderBuffer(int width, int height, DepthStencilFormat format) : this(Intermediary.new_RenderBuffer__SWIG_4(width, height, (int)format), true) {
      }

      /// <summary>
      /// Returns a copy typed by the native id, where 1 gives a RenderBuffer and 2 a
      /// RenderTargetMap; any other id or a zero pointer gives null. The returned wrapper owns the
      /// copy.
      /// </summary>
      public override Map Clone() {
        IntPtr cPtr = Intermediary.RenderBuffer_Clone(swigCPtr);
        RenderBuffer ret = null;
	if(cPtr != IntPtr.Zero) {
		switch(TypeId.GetRenderBufferTypeId(cPtr)) {
		case 1: ret = RenderBuffer.GetProxy(cPtr, true); break;
		case 2: ret = RenderTargetMap.GetProxy(cPtr, true); break;
		}
	}

        return ret;
      }

      private int GetWidth() {
        int ret = Intermediary.RenderBuffer_GetWidth(swigCPtr);
        return ret;
      }

      private int GetHeight() {
        int ret = Intermediary.RenderBuffer_GetHeight(swigCPtr);
        return ret;
      }

      private Imaging.PixelFormat GetPixelFormat() {
        return (Imaging.PixelFormat)Intermediary.RenderBuffer_GetPixelFormat(swigCPtr);
      }

      private DepthStencilFormat GetDepthStencilFormat() {
        return (DepthStencilFormat)Intermediary.RenderBuffer_GetDepthStencilFormat(swigCPtr);
      }

      private int GetNumberOfSamples() {
        int ret = Intermediary.RenderBuffer_GetNumberOfSamples(swigCPtr);
        return ret;
      }

      private bool IsRenderable_() {
        bool ret = Intermediary.RenderBuffer_IsRenderable_(swigCPtr);
        return ret;
      }

}
}
