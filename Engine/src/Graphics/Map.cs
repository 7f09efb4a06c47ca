/*
 * Wraps a native texture map in a managed class; every property read and write is forwarded to the
 * native side through Intermediary calls on the stored handle. Each wrapper either owns its native
 * object, deleting it on Dispose or finalization, or only refers to one owned elsewhere. Ownership
 * can move in either direction when the handle is passed to or from native code. Non-owning
 * wrappers are cached per native pointer so that repeated lookups return one managed instance.
 * Factory methods and Clone read a native type id so they can return a subclass wrapper, and
 * equality and hashing follow the native pointer rather than the managed reference.
 */
namespace Engine.Graphics {
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using Engine.Framework;
    using Engine.Math;

    [Editor("Gde.Editors.MapEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [TypeConverter(typeof(MapConverter))]
    public class Map : IDisposable {
      /// <summary>
      /// True when this wrapper must delete the native object; subclasses read and clear the same
      /// field, so one flag serves the whole hierarchy.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal bool swigCMemOwn;

      [EditorBrowsable(EditorBrowsableState.Never)]
      internal Map(IntPtr cPtr, bool cMemoryOwn) {
        swigCMemOwn = cMemoryOwn;
        swigCPtr = new HandleRef(this, cPtr);
        // A wrapper that does not own its native object has nothing to release, so its finalizer
        // is skipped; OwnCMemory re-registers it if ownership is taken later.
        if(!swigCMemOwn) GC.SuppressFinalize(this);
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
      internal static HandleRef GetCPtr(Map obj) {
        // A null wrapper becomes a zero handle, so native calls receive a null pointer.
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
      }

      /// <summary>
      /// Takes ownership of a borrowed native object. The wrapper is first removed from the
      /// non-owning cache, because cached wrappers are handed to any caller asking for that
      /// pointer. The finalizer is then re-enabled so the object is deleted even if Dispose is
      /// never called.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal void OwnCMemory() {
        if(!swigCMemOwn) {
          InvalidateProxy(swigCPtr.Handle);
          swigCMemOwn = true;
          GC.ReRegisterForFinalize(this);
        }
      }

      /// <summary>
      /// Gives up ownership, as the GetCPtrAndDisownCMemory helpers do; with the finalizer
      /// suppressed, neither Dispose nor collection deletes the native object afterwards.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal void DisownCMemory() {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          GC.SuppressFinalize(this);
        }
      }

      public void Dispose() {
        // Flag and handle are captured first because Dispose(true) clears both.
        bool owned = this.swigCMemOwn;
        IntPtr ptr = this.swigCPtr.Handle;
        this.Dispose(true);

        // An owning wrapper was never cached, so only its finalizer needs cancelling. A non-owning
        // one is removed from the cache, so a later lookup of the same pointer builds a fresh
        // wrapper instead of returning this disposed one.
        if(owned) GC.SuppressFinalize(this);
        else InvalidateProxy(ptr);
      }

      protected virtual void Dispose(bool disposing) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          // The native object is deleted only when this wrapper owns it. The
          // ownership flag is cleared so a subclass calling in afterwards does not delete it
          // again.
          if(swigCMemOwn) {
            Delete();
            swigCMemOwn = false;
          }
          // Zeroing the handle turns repeated Dispose calls and the finalizer into no-ops and
          // makes IsDisposed report true.
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }

      [NonSerializable, Browsable(false)]
      public bool IsDisposed {
        get { return swigCPtr.Handle == IntPtr.Zero; }
      }

      public static bool operator==(Map lhs, Map rhs) {
        // Wrappers are equal when they point to the same native object, so an owning wrapper and a
        // cached wrapper of one pointer compare equal; two disposed wrappers both hold a zero
        // handle and also compare equal.
        if(object.ReferenceEquals(lhs, rhs)) return true;
        if(object.ReferenceEquals(lhs, null) ||
           object.ReferenceEquals(rhs, null)) return false;
        return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
      }

      public static bool operator!=(Map lhs, Map rhs) {
        return !(lhs == rhs);
      }

      public override bool Equals(object other) {
        return this == (other as Map);
      }

      public override int GetHashCode() {
        // Hashing the pointer keeps hash codes consistent with the pointer-based equality.
        return swigCPtr.Handle.GetHashCode();
      }

      /// <summary>
      /// Returns the wrapper for a native pointer. Owning wrappers are always new and never cached,
      /// since each must delete its object once. Non-owning wrappers are cached by pointer; when
      /// the cache already holds 1024 entries it is emptied before the new one is added, so the
      /// count drops to 1 and earlier pointers get fresh wrappers on their next lookup.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal static Map GetProxy(IntPtr cPtr, bool cMemoryOwn) {
        if(cPtr == IntPtr.Zero) return null;
        if(cMemoryOwn) return new Map(cPtr, true);

        if(proxies == null) proxies = new System.Collections.Generic.Dictionary<IntPtr, Map>();
        Map proxy;

        if(!proxies.TryGetValue(cPtr, out proxy)) {
          proxy = new Map(cPtr, false);
          if(proxies.Count >= 1024) proxies.Clear();
          proxies.Add(cPtr, proxy);
        }

        return proxy;
      }

      /// <summary>
      /// Virtual so that each subclass removes the pointer from its own cache, which is a separate
      /// static dictionary per class.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal virtual void InvalidateProxy(IntPtr cPtr) {
        if(cPtr != IntPtr.Zero && proxies != null)
          proxies.Remove(cPtr);
      }

      ~Map() {
        // Passes false from the finalizer; if Dispose already zeroed the handle this does nothing.
        Dispose(false);
      }

      /// <summary>
      /// Virtual so that subclasses delete through their own native destructor.
      /// </summary>
      internal virtual void Delete() {
        Intermediary.delete_Map(swigCPtr);
      }

      /// <summary>
      /// Cache of non-owning wrappers keyed by native pointer, shared by all Map instances and
      /// created on the first non-owning lookup.
      /// </summary>
      private static System.Collections.Generic.Dictionary<IntPtr, Map> proxies;

      /// <summary>
      /// The HandleRef keeps this wrapper from being collected while a native call that uses the
      /// handle is running.
      /// </summary>
      private HandleRef swigCPtr;

      /// <summary>
      /// Returns the handle for native code that takes over the object. Ownership is released only
      /// when this wrapper owns the object and the native object reports no owner yet; otherwise
      /// the flag is left as it was.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal static HandleRef GetCPtrAndDisownCMemory(Map obj) {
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
      /// Returns the handle and, for a borrowed wrapper, reclaims ownership when
      /// owner.IsOwnerOf(obj) reports true, so the managed side deletes the object from then on.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal static HandleRef GetCPtrAndOwnCMemory(Map obj, Material owner) {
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

      /// <summary>
      /// Works like the one-argument form, but ownership is released only when takeOwnership is
      /// true; with false the handle is returned and ownership stays as it was.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      internal static HandleRef GetCPtrAndDisownCMemory(Map obj, bool takeOwnership) {
        HandleRef ptr = new HandleRef(null, IntPtr.Zero);
        if(obj != null) {
          if(takeOwnership && obj.swigCMemOwn) {
            if(!obj.HasOwner) {
              obj.DisownCMemory();
            }
          }
          ptr = obj.swigCPtr;
        }
        return ptr;
      }

      private bool InternalHasOwner() {
	bool ret = Intermediary.Map_InternalHasOwner(swigCPtr);
	return ret;
      }

      /// <summary>
      /// A null or empty string converts to null; any other string, such as "brick", creates a new
      /// owning Map through the name constructor.
      /// </summary>
      public static implicit operator Map(string s) {
	  return (s != null && s.Length > 0) ? new Map(s) : null;
      }

      public override string ToString() {
          return GetName();
      }

      [Browsable(false)]
      public bool HasOwner {
        // Asked of the native object on every read rather than stored.
        get { return InternalHasOwner(); }
      }

      public string Name {
        get { return GetName(); }
      }

      [Browsable(false)]
      public AccessMode AccessMode {
        get { return GetAccessMode(); }
      }

      [Browsable(false)]
      public bool IsStatic {
        get { return IsStatic_(); }
      }

      [Browsable(false)]
      public bool IsDynamic {
        get { return IsDynamic_(); }
      }

      [Browsable(false)]
      public bool IsShared {
        get { return IsShared_(); }
      }

      [Browsable(false)]
      public Imaging.TextureImage TextureImage {
        get { return GetTextureImage(); }
      }

      [Browsable(false)]
      public Imaging.TextureImage MutableTextureImage {
        get { return GetMutableTextureImage(); }
      }

      /// <summary>
      /// The range is editor metadata only; the setter passes any value to native code unchanged.
      /// </summary>
      [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
      [ValueRange(0, 8)]
      public int CoordSet {
         get { return GetCoordSet(); }
         set { SetCoordSet(value); }
      }

      public Matrix4 Transformation {
         get { return GetTransformation(); }
         set { SetTransformation(value); }
      }

      public Imaging.WrapMode WrapU {
         get { return GetWrapU(); }
         set { SetWrapU(value); }
      }

      public Imaging.WrapMode WrapV {
         get { return GetWrapV(); }
         set { SetWrapV(value); }
      }

      public Imaging.WrapMode WrapW {
         get { return GetWrapW(); }
         set { SetWrapW(value); }
      }

      public Imaging.ImageFilter MinificationFilter {
         get { return GetMinificationFilter(); }
         set { SetMinificationFilter(value); }
      }

      public Imaging.ImageFilter MagnificationFilter {
         get { return GetMagnificationFilter(); }
         set { SetMagnificationFilter(value); }
      }

      public Imaging.ImageFilter MipmapFilter {
         get { return GetMipmapFilter(); }
         set { SetMipmapFilter(value); }
      }

      public float MaxAnisotropy {
         get { return GetMaxAnisotropy(); }
         set { SetMaxAnisotropy(value); }
      }

      [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
      public bool PercentageCloserFiltering {
         get { return GetPercentageCloserFiltering(); }
         set { SetPercentageCloserFiltering(value); }
      }

      public float MinMipmapLod {
         get { return GetMinMipmapLod(); }
         set { SetMinMipmapLod(value); }
      }

      public float MaxMipmapLod {
         get { return GetMaxMipmapLod(); }
         set { SetMaxMipmapLod(value); }
      }

      public float MipmapLodBias {
         get { return GetMipmapLodBias(); }
         set { SetMipmapLodBias(value); }
      }

      /// <summary>
      /// Read-only here; it is chosen by the autoMipmaps argument of the constructors and of
      /// FromTextureImage.
      /// </summary>
      [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
      public bool AutoMipmaps {
         get { return GetAutoMipmaps(); }
      }

      public Imaging.BlendMode BlendMode {
         get { return GetBlendMode(); }
         set { SetBlendMode(value); }
      }

      /// <summary>
      /// Each public constructor creates the native object, and the resulting wrapper owns it.
      /// </summary>
      public Map(string name) : this(Intermediary.new_Map__SWIG_0(name), true) {
      }

      public Map() : this(Intermediary.new_Map__SWIG_1(), true) {
      }

      public Map(string name, AccessMode accessMode) : this(Intermediary.new_Map__SWIG_2(name, (int)accessMode), true) {
      }

      /// <summary>
      /// The image is passed through GetCPtrAndDisownCMemory, so the caller's image wrapper stops
      /// owning it unless the image already had a native owner.
      /// </summary>
      public Map(string name, AccessMode accessMode, Imaging.TextureImage DISOWN) : this(Intermediary.new_Map__SWIG_3(name, (int)accessMode, Imaging.TextureImage.GetCPtrAndDisownCMemory(DISOWN)), true) {
      }

      public Map(string name, AccessMode accessMode, Imaging.TextureImage DISOWN, bool autoMipmaps) : this(Intermediary.new_Map__SWIG_4(name, (int)accessMode, Imaging.TextureImage.GetCPtrAndDisownCMemory(DISOWN), autoMipmaps), true) {
      }

      /// <summary>
      /// Creates empty storage of the given size and pixel format instead of starting from an
      /// image.
      /// </summary>
      public Map(string name, AccessMode accessMode, int width, int height, Imaging.PixelFormat format) : this(Intermediary.new_Map__SWIG_5(name, (int)accessMode, width, height, (int)format), true) {
      }

      public Map(string name, AccessMode accessMode, int width, int height, Imaging.PixelFormat format, bool autoMipmaps) : this(Intermediary.new_Map__SWIG_6(name, (int)accessMode, width, height, (int)format, autoMipmaps), true) {
      }

      /// <summary>
      /// Builds a map from an existing image through plain GetCPtr, so the image's ownership is not
      /// changed. The native type id selects the wrapper class, so a result that is natively a
      /// RenderBuffer or RenderTargetMap is returned as that subclass. The returned wrapper owns
      /// the object; a zero pointer or an unlisted id gives null.
      /// </summary>
      public static Map FromTextureImage(Imaging.TextureImage textureImage, AccessMode accessMode) {
        IntPtr cPtr = Intermediary.Map_FromTextureImage__SWIG_0(Imaging.TextureImage.GetCPtr(textureImage), (int)accessMode);
        Map ret = null;
        if(cPtr != IntPtr.Zero) {
		switch(TypeId.GetMapTypeId(cPtr)) {
		case 1: ret = Map.GetProxy(cPtr, true); break;
		case 2: ret = RenderBuffer.GetProxy(cPtr, true); break;
		case 3: ret = RenderTargetMap.GetProxy(cPtr, true); break;
		}
	}

        return ret;
      }

      /// <summary>
      /// Uses the same type-id dispatch and ownership rule as the overload above.
      /// </summary>
      public static Map FromTextureImage(Imaging.TextureImage textureImage, AccessMode accessMode, bool autoMipmaps) {
        IntPtr cPtr = Intermediary.Map_FromTextureImage__SWIG_1(Imaging.TextureImage.GetCPtr(textureImage), (int)accessMode, autoMipmaps);
        Map ret = null;
        if(cPtr != IntPtr.Zero) {
		switch(TypeId.GetMapTypeId(cPtr)) {
		case 1: ret = Map.GetProxy(cPtr, true); break;
		case 2: ret = RenderBuffer.GetProxy(cPtr, true); break;
		case 3: ret = RenderTargetMap.GetProxy(cPtr, true); break;
		}
	}

        return ret;
      }

      /// <summary>
      /// Virtual so that subclasses copy through their own native clone; the returned wrapper owns
      /// the copy.
      /// </summary>
      public virtual Map Clone() {
        IntPtr cPtr = Intermediary.Map_Clone(swigCPtr);
        Map ret = null;
	if(cPtr != IntPtr.Zero) {
		switch(TypeId.GetMapTypeId(cPtr)) {
		case 1: ret = Map.GetProxy(cPtr, true); break;
		case 2: ret = RenderBuffer.GetProxy(cPtr, true); break;
		case 3: ret = RenderTargetMap.GetProxy(cPtr, true); break;
		}
	}

        return ret;
      }

      /// <summary>
      /// Copies the native null-terminated byte string into a new managed string on each call.
      /// </summary>
      private string GetName() {
        unsafe {
          return new string((sbyte*)Intermediary.Map_GetName(swigCPtr).ToPointer());
        }
      }

      private AccessMode GetAccessMode() {
        return (AccessMode)Intermediary.Map_GetAccessMode(swigCPtr);
      }

      private bool IsStatic_() {
        bool ret = Intermediary.Map_IsStatic_(swigCPtr);
        return ret;
      }

      private bool IsDynamic_() {
        bool ret = Intermediary.Map_IsDynamic_(swigCPtr);
        return ret;
      }

      public void MakeStatic() {
        Intermediary.Map_MakeStatic(swigCPtr);
      }

      public void MakeDynamic() {
        Intermediary.Map_MakeDynamic(swigCPtr);
        // A native error raised during the call is recorded as pending and rethrown here as a
        // managed exception.
        if(Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
      }

      private bool IsShared_() {
        bool ret = Intermediary.Map_IsShared_(swigCPtr);
        return ret;
      }

      /// <summary>
      /// Returns a cached, non-owning wrapper because the map keeps ownership of its image; an
      /// image that is natively a TextureAtlas is returned as that subclass.
      /// </summary>
      private Imaging.TextureImage GetTextureImage() {
        IntPtr cPtr = Intermediary.Map_GetTextureImage(swigCPtr);
        Imaging.TextureImage ret = null;
	if(cPtr != IntPtr.Zero) {
		switch(Imaging.TypeId.GetTextureImageTypeId(cPtr)) {
		case 1: ret = Imaging.TextureImage.GetProxy(cPtr, false); break;
		case 2: ret = Imaging.TextureAtlas.GetProxy(cPtr, false); break;
		}
	}

        return ret;
      }

      /// <summary>
      /// Follows the same dispatch as GetTextureImage, but through the native mutable accessor.
      /// </summary>
      private Imaging.TextureImage GetMutableTextureImage() {
        IntPtr cPtr = Intermediary.Map_GetMutableTextureImage(swigCPtr);
        Imaging.TextureImage ret = null;
	if(cPtr != IntPtr.Zero) {
		switch(Imaging.TypeId.GetTextureImageTypeId(cPtr)) {
		case 1: ret = Imaging.TextureImage.GetProxy(cPtr, false); break;
		case 2: ret = Imaging.TextureAtlas.GetProxy(cPtr, false); break;
		}
	}

        return ret;
      }

      private int GetCoordSet() {
        int ret = Intermediary.Map_GetCoordSet(swigCPtr);
        return ret;
      }

      private void SetCoordSet(int set) {
        Intermediary.Map_SetCoordSet(swigCPtr, set);
      }

      private Matrix4 GetTransformation() {
        return Intermediary.Map_GetTransformation(swigCPtr);
      }

      private void SetTransformation(Matrix4 transformation) {
        Intermediary.Map_SetTransformation(swigCPtr, ref transformation);
      }

      /// <summary>
      /// Enums cross the native boundary as int and are cast back to the managed enum on read.
      /// </summary>
      private Imaging.WrapMode GetWrapU() {
        return (Imaging.WrapMode)Intermediary.Map_GetWrapU(swigCPtr);
      }

      private Imaging.WrapMode GetWrapV() {
        return (Imaging.WrapMode)Intermediary.Map_GetWrapV(swigCPtr);
      }

      private Imaging.WrapMode GetWrapW() {
        return (Imaging.WrapMode)Intermediary.Map_GetWrapW(swigCPtr);
      }

      private void SetWrapU(Imaging.WrapMode wrapMode) {
        Intermediary.Map_SetWrapU(swigCPtr, (int)wrapMode);
      }

      private void SetWrapV(Imaging.WrapMode wrapMode) {
        Intermediary.Map_SetWrapV(swigCPtr, (int)wrapMode);
      }

      private void SetWrapW(Imaging.WrapMode wrapMode) {
        Intermediary.Map_SetWrapW(swigCPtr, (int)wrapMode);
      }

      /// <summary>
      /// Applies one wrap mode to U, V and W together.
      /// </summary>
      public void SetWrapMode(Imaging.WrapMode wrapMode) {
        Intermediary.Map_SetWrapMode__SWIG_0(swigCPtr, (int)wrapMode);
      }

      /// <summary>
      /// U gets its own mode, and V and W share the second mode.
      /// </summary>
      public void SetWrapMode(Imaging.WrapMode wrapU, Imaging.WrapMode wrapVW) {
        Intermediary.Map_SetWrapMode__SWIG_1(swigCPtr, (int)wrapU, (int)wrapVW);
      }

      public void SetWrapMode(Imaging.WrapMode wrapU, Imaging.WrapMode wrapV, Imaging.WrapMode wrapW) {
        Intermediary.Map_SetWrapMode__SWIG_2(swigCPtr, (int)wrapU, (int)wrapV, (int)wrapW);
      }

      private Imaging.ImageFilter GetMinificationFilter() {
        return (Imaging.ImageFilter)Intermediary.Map_GetMinificationFilter(swigCPtr);
      }

      private Imaging.ImageFilter GetMagnificationFilter() {
        return (Imaging.ImageFilter)Intermediary.Map_GetMagnificationFilter(swigCPtr);
      }

      private Imaging.ImageFilter GetMipmapFilter() {
        return (Imaging.ImageFilter)Intermediary.Map_GetMipmapFilter(swigCPtr);
      }

      private void SetMinificationFilter(Imaging.ImageFilter filter) {
        Intermediary.Map_SetMinificationFilter(swigCPtr, (int)filter);
      }

      private void SetMagnificationFilter(Imaging.ImageFilter filter) {
        Intermediary.Map_SetMagnificationFilter(swigCPtr, (int)filter);
      }

      private void SetMipmapFilter(Imaging.ImageFilter filter) {
        Intermediary.Map_SetMipmapFilter(swigCPtr, (int)filter);
      }

      private void SetFilter(Imaging.ImageFilter filter) {
        Intermediary.Map_SetFilter(swigCPtr, (int)filter);
      }

      private float GetMaxAnisotropy() {
        float ret = Intermediary.Map_GetMaxAnisotropy(swigCPtr);
        return ret;
      }

      private void SetMaxAnisotropy(float maxAnisotropy) {
        Intermediary.Map_SetMaxAnisotropy(swigCPtr, maxAnisotropy);
      }

      private bool GetPercentageCloserFiltering() {
        bool ret = Intermediary.Map_GetPercentageCloserFiltering(swigCPtr);
        return ret;
      }

      private void SetPercentageCloserFiltering(bool percentageCloserFiltering) {
        Intermediary.Map_SetPercentageCloserFiltering(swigCPtr, percentageCloserFiltering);
      }

      private float GetMinMipmapLod() {
        float ret = Intermediary.Map_GetMinMipmapLod(swigCPtr);
        return ret;
      }

      private void SetMinMipmapLod(float minMipLod) {
        Intermediary.Map_SetMinMipmapLod(swigCPtr, minMipLod);
      }

      private float GetMaxMipmapLod() {
        float ret = Intermediary.Map_GetMaxMipmapLod(swigCPtr);
        return ret;
      }

      private void SetMaxMipmapLod(float maxMipLod) {
        Intermediary.Map_SetMaxMipmapLod(swigCPtr, maxMipLod);
      }

      private float GetMipmapLodBias() {
        float ret = Intermediary.Map_GetMipmapLodBias(swigCPtr);
        return ret;
      }

      private void SetMipmapLodBias(float mipLodBias) {
        Intermediary.Map_SetMipmapLodBias(swigCPtr, mipLodBias);
      }

      private bool GetAutoMipmaps() {
        bool ret = Intermediary.Map_GetAutoMipmaps(swigCPtr);
        return ret;
      }

      private Imaging.BlendMode GetBlendMode() {
        return (Imaging.BlendMode)Intermediary.Map_GetBlendMode(swigCPtr);
      }

      private void SetBlendMode(Imaging.BlendMode blendMode) {
        Intermediary.Map_SetBlendMode(swigCPtr, (int)blendMode);
      }

}
}
