/*
 * Wraps a native texture image (mipmap levels, each with one face or six cubemap faces) in a
 * managed object, and forwards nearly every property and operation to GraphicsPINVOKE through the
 * handle held in swigCPtr. Static factories (Load, Clone, FromImage and the lat-long builders)
 * turn returned native pointers into wrappers through GetProxy, which reuses wrappers from a
 * bounded, lock-guarded cache keyed by native address. Dispose takes the wrapper out of that
 * cache, deletes the native object only when this wrapper owns it, and then zeroes the handle. The
 * nested ImageCollection presents the levels and faces as one flat sequence, indexed level-major
 * as level * faces + face.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Engine.Graphics
{
	/// <summary>
	/// An image container supporting multiple mipmaps and faces
	/// </summary>
	public class TextureImage : IDisposable
	{
		/// <summary>
		/// Upper bound on cached wrappers. GetProxy clears the whole cache rather than evicting
		/// single entries once this many are held.
		/// </summary>
		internal const int maxProxies = 128;
		/// <summary>
		/// Created lazily by GetProxy under proxiesLock. It maps a native address to the wrapper
		/// last handed out for it, and Dispose also reads it under the same lock.
		/// </summary>
		private static Dictionary<IntPtr, TextureImage> proxies;
		/// <summary>
		/// Guards every read and write of proxies, including the one made from the finalizer path
		/// through Dispose.
		/// </summary>
		private static readonly object proxiesLock = new object();

		/// <summary>
		/// Native object handle passed to every GraphicsPINVOKE call. As a HandleRef it keeps this
		/// wrapper reachable for the length of each native call. Dispose resets it to IntPtr.Zero.
		/// </summary>
		private HandleRef swigCPtr;
		/// <summary>
		/// When true, Dispose calls delete_TextureImage. Wrappers built by the public constructors
		/// and the static factories pass true.
		/// </summary>
		internal bool swigCMemOwn;

		/// <summary>
		/// Stores the pointer and ownership flag only. It does not register the wrapper in proxies,
		/// so wrappers made by the public constructors are never cached.
		/// </summary>
		internal TextureImage(IntPtr cPtr, bool cMemoryOwn)
		{
			this.swigCMemOwn = cMemoryOwn;
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		internal static HandleRef getCPtr(TextureImage obj)
		{
			// A null wrapper maps to a zero handle, so native calls such as Blend(mode, image)
			// receive a null pointer instead of a managed NullReferenceException.
			return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// Compares two references<br/>
		/// Returns true if both objects references the same instance<br/>
		/// This is a replacement for the default <c>operator ==</c> and completely<br/>
		/// safe to use, even if either parameter is null
		/// </summary>
		public static bool operator ==(TextureImage lhs, TextureImage rhs)
		{
			// Same reference, including both being null, is equal without looking at handles.
			if((object)lhs == (object)rhs)
				return true;
			if(((object)lhs == null) || ((object)rhs == null))
				return(false);
			// Two distinct wrappers over the same native address compare equal, which can happen
			// because constructed wrappers are not cached.
			return(lhs.swigCPtr.Handle == rhs.swigCPtr.Handle);
		}

		/// <summary>
		/// Compares two references<br/>
		/// Returns true if both objects references different instances<br/>
		/// This is a replacement for the default <c>operator !=</c> and completely<br/>
		/// safe to use, even if either parameter is null
		/// </summary>
		public static bool operator !=(TextureImage lhs, TextureImage rhs)
		{
			return !(lhs == rhs);
		}

		/// <summary>
		/// Returns true for equal references
		/// <see cref="operator =="/>
		/// </summary>
		public override bool Equals(object other)
		{
			// A non-TextureImage argument becomes null through the as-cast, and since this is not
			// null the result is false.
			return (this == (other as TextureImage));
		}

		/// <summary>
		/// Hashcode override based on the instance reference.
		/// </summary>
		public override int GetHashCode()
		{
			// Hashes the native address, so wrappers that are equal under == also share a hash
			// code.
			return swigCPtr.Handle.GetHashCode();
		}

		/// <summary>
		/// Turns a native pointer into a wrapper, reusing one from the cache when the address is
		/// already known.
		/// </summary>
		internal static TextureImage GetProxy(IntPtr cPtr, bool cMemoryOwn)
		{
			// A zero pointer yields null and never touches the cache.
			if(cPtr == IntPtr.Zero)
				return(null);

			TextureImage o;
			lock(proxiesLock)
			{
				// Looks the instance up
				if(proxies == null)
					proxies = new Dictionary<IntPtr, TextureImage>(maxProxies);
				// On a cache hit the existing wrapper is returned as is, and the cMemoryOwn
				// argument of this call is not applied to it.
				if(!proxies.TryGetValue(cPtr, out o))
				{
					// Else creates a new one and wraps it
					o = new TextureImage(cPtr, cMemoryOwn);
					// Avoids leaking too many instances
					if(proxies.Count >= maxProxies)
						proxies.Clear();
					// When the cache holds 128 entries, a new address first empties it, so after
					// the Add the count is 1. Earlier wrappers stay valid but are no longer found
					// by lookup.
					proxies.Add(cPtr, o);
				}
			}
			return(o);
		}

		/// <summary>
		/// Runs Dispose if the wrapper is collected without an explicit Dispose call.
		/// </summary>
		~TextureImage()
		{
			Dispose();
		}
		public virtual void Dispose()
		{
			// A zero handle means the wrapper was already disposed, so only GC.SuppressFinalize
			// runs.
			if(swigCPtr.Handle != IntPtr.Zero)
			{
				// The wrapper leaves the cache before the native delete. A stale entry would
				// otherwise make GetProxy return this disposed wrapper, whose handle is already zero.
				lock(proxiesLock)
				{
					TextureImage cached;
					// Removes the entry only if it is this exact wrapper, so a different wrapper
					// cached for the same address is left in place.
					if(proxies != null && proxies.TryGetValue(swigCPtr.Handle, out cached) && ReferenceEquals(cached, this))
						proxies.Remove(swigCPtr.Handle);
				}
				if(swigCMemOwn)
				{
					// The flag is cleared before the native delete so that no later path deletes
					// the same object again.
					swigCMemOwn = false;
					GraphicsPINVOKE.delete_TextureImage(swigCPtr);
				}
				// Zeroing the handle makes later Dispose calls no-ops, and any native call made
				// afterwards receives a null pointer.
				swigCPtr = new HandleRef(null, IntPtr.Zero);
			}
			// Called on every path, so the finalizer is not scheduled again after an explicit
			// Dispose.
			GC.SuppressFinalize(this);
		}


		/// <summary>
		/// Image width in pixels
		/// </summary>
		public int Width { get { return GetWidth(); } }

		/// <summary>
		/// Image height in pixels
		/// </summary>
		public int Height { get { return GetHeight(); } }

		/// <summary>
		/// Pixel format
		/// </summary>
		public PixelFormat PixelFormat { get { return GetPixelFormat(); } }

		/// <summary>
		/// Number of color channels
		/// </summary>
		[Browsable(false)]
		public int NumberOfColorChannels { get { return GetNumberOfColorChannels(); } }

		/// <summary>
		/// Returns <c>true</c> if it has an (non-opaque) alpha channel
		/// </summary>
		[Browsable(false)]
		public bool HasAlphaChannel { get { return InternalHasAlphaChannel(); } }

		/// <summary>
		/// Returns <c>true</c> if data is stored compressed
		/// </summary>
		[Browsable(false)]
		public bool IsCompressed { get { return InternalIsCompressed(); } }

		/// <summary>
		/// Returns <c>true</c> if 16-bit or 32-bit floating-point components
		/// </summary>
		[Browsable(false)]
		public bool IsFloatingPoint { get { return InternalIsFloatingPoint(); } }

		/// <summary>
		/// Total bits per pixel including alpha and color channel packing
		/// </summary>
		[Browsable(false)]
		public int BitDepth { get { return GetBitDepth(); } }

		/// <summary>
		/// Total number of mipmap levels
		/// </summary>
		[Browsable(false)]
		public int NumberOfMipmapLevels { get { return GetNumberOfMipmapLevels(); } }

		/// <summary>
		/// Returns <c>true</c> if mipmap levels are stored
		/// </summary>
		public bool IsMipmapped { get { return InternalIsMipmapped(); } }

		/// <summary>
		/// Total number of faces (1 for 2D image, 6 for cube maps)
		/// </summary>
		[Browsable(false)]
		public int NumberOfFaces { get { return GetNumberOfFaces(); } }
		
		/// <summary>
		/// Returns <c>true</c> if cubemap mode is selected
		/// </summary>
		public bool IsCubemap { get { return InternalIsCubemap(); } }

		/// <summary>
		/// Fill the image with color
		/// </summary>
		public bool Fill(Color4 color)
		{
			// Unpacks the color and forwards the components to the four-float Fill overload.
			return(Fill(color.R, color.G, color.B, color.A));
		}
	


		/// <summary>
		/// Blend the image with color
		/// </summary>
		public bool Blend(BlendMode mode, Color4 color)
		{
			// Forwards to the five-argument float Blend overload with the color's components.
			return(Blend(mode, color.R, color.G, color.B, color.A));
		}

		/// <summary>
		/// Blend the image with color using additional amount multiplier
		/// </summary>
		public bool Blend(BlendMode mode, Color4 color, float amount)
		{
			// Forwards to the float Blend overload that also takes the amount multiplier.
			return(Blend(mode, color.R, color.G, color.B, color.A, amount));
		}

		/// <summary>
		/// Divides the texture into sets of images<br/>
		/// Each mipmap has one set of images (faces) for cube maps and one image for two-dimensional textures
		/// </summary>
		public ImageCollection Images
		{
			// Creates the collection on first access and keeps it in images_. The collection reads
			// level and face counts live on each call, so it reflects later CreateMipmaps or
			// ReleaseMipmaps calls.
			get
			{
				if(images_ == null)
					images_ = new ImageCollection(this);
				return(images_);
			}
		}

		/// <summary>
		/// The wrapper owns the new native object (ownership true), so Dispose deletes it.
		/// </summary>
		public TextureImage(int width, int height, PixelFormat format, bool mipmapped, bool cubemap)
			: this(GraphicsPINVOKE.new_TextureImage__SWIG_0(width, height, (int)format, mipmapped, cubemap), true)
		{
		}

		public TextureImage(int width, int height, PixelFormat format, bool mipmapped)
			: this(GraphicsPINVOKE.new_TextureImage__SWIG_1(width, height, (int)format, mipmapped), true)
		{
		}

		public TextureImage(int width, int height, PixelFormat format)
			: this(GraphicsPINVOKE.new_TextureImage__SWIG_2(width, height, (int)format), true)
		{
		}

		/// <summary>
		/// Returns null for a zero pointer. A native error recorded during the call is rethrown
		/// here as a managed exception, after the wrapper has been created.
		/// </summary>
		public static TextureImage Load(string path)
		{
			IntPtr cPtr = GraphicsPINVOKE.TextureImage_Load__SWIG_0(path);
			TextureImage ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			if(GraphicsPINVOKE.SWIGPendingException.Pending)
				throw GraphicsPINVOKE.SWIGPendingException.Retrieve();
			return(ret);
		}

		/// <summary>
		/// Same flow as Load(path), and the detected file format is also returned through the out
		/// parameter.
		/// </summary>
		public static TextureImage Load(string path, out ImageFormat format)
		{
			IntPtr cPtr = GraphicsPINVOKE.TextureImage_Load__SWIG_1(path, out format);
			TextureImage ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			if(GraphicsPINVOKE.SWIGPendingException.Pending)
				throw GraphicsPINVOKE.SWIGPendingException.Retrieve();
			return(ret);
		}

		/// <summary>
		/// The pending-exception check turns a native error into a managed throw, so a false return
		/// means the save failed without one.
		/// </summary>
		public bool Save(string path)
		{
			bool ret = GraphicsPINVOKE.TextureImage_Save__SWIG_0(swigCPtr, path);
			if(GraphicsPINVOKE.SWIGPendingException.Pending)
				throw GraphicsPINVOKE.SWIGPendingException.Retrieve();
			return(ret);
		}

		public bool Save(string path, ImageFormat format)
		{
			bool ret = GraphicsPINVOKE.TextureImage_Save__SWIG_1(swigCPtr, path, (int)format);
			if(GraphicsPINVOKE.SWIGPendingException.Pending)
				throw GraphicsPINVOKE.SWIGPendingException.Retrieve();
			return(ret);
		}

		/// <summary>
		/// The copy is a separate native object owned by its new wrapper.
		/// </summary>
		public TextureImage Clone()
		{
			IntPtr cPtr = GraphicsPINVOKE.TextureImage_Clone(swigCPtr);
			return((cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true));
		}

		public static TextureImage FromImage(Image image)
		{
			// A null image is passed as a zero handle through Image.getCPtr.
			IntPtr cPtr = GraphicsPINVOKE.TextureImage_FromImage(Image.getCPtr(image));
			return((cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true));
		}

		public bool CreateMipmaps()
		{
			return(GraphicsPINVOKE.TextureImage_CreateMipmaps(swigCPtr));
		}

		public bool CreateNormalMapMipmaps()
		{
			return(GraphicsPINVOKE.TextureImage_CreateNormalMapMipmaps(swigCPtr));
		}

		public void ReleaseMipmaps()
		{
			GraphicsPINVOKE.TextureImage_ReleaseMipmaps(swigCPtr);
		}

		/// <summary>
		/// Returns the face index of image within the given level, or a negative value when it is
		/// absent. ImageCollection.Contains and IndexOf rely on the negative-value convention.
		/// </summary>
		private int GetIndexOfImage(int level, Image image)
		{
			return(GraphicsPINVOKE.TextureImage_GetIndexOfImage(swigCPtr, level, Image.getCPtr(image)));
		}

		private Image GetImage(int level, int face)
		{
			// The returned Image is wrapped with ownership false, so disposing it does not delete
			// memory that belongs to the texture.
			IntPtr cPtr = GraphicsPINVOKE.TextureImage_GetImage__SWIG_0(swigCPtr, level, face);
			Image ret = null;
			if(cPtr != IntPtr.Zero)
			{
				// Chooses the wrapper class from the native type name. An unmatched name leaves
				// ret null even though the pointer was non-zero.
				switch(CoreTypeId.GetImageTypeName(cPtr))
				{
					case "class Image":
						ret = Image.GetProxy(cPtr, false);
						break;
					case "class ImageLayer":
						ret = ImageLayer.GetProxy(cPtr, false);
						break;
				}
			}
			return(ret);
		}

		private Image GetImage(int level)
		{
			// Same dispatch as the two-argument GetImage, but the native call takes only the
			// level.
			IntPtr cPtr = GraphicsPINVOKE.TextureImage_GetImage__SWIG_1(swigCPtr, level);
			Image ret = null;
			if(cPtr != IntPtr.Zero)
			{
				switch(CoreTypeId.GetImageTypeName(cPtr))
				{
					case "class Image":
						ret = Image.GetProxy(cPtr, false);
						break;
					case "class ImageLayer":
						ret = ImageLayer.GetProxy(cPtr, false);
						break;
				}
			}
			return(ret);
		}

		private int GetWidth()
		{
			return(GraphicsPINVOKE.TextureImage_GetWidth(swigCPtr));
		}

		private int GetHeight()
		{
			return(GraphicsPINVOKE.TextureImage_GetHeight(swigCPtr));
		}

		private PixelFormat GetPixelFormat()
		{
			return((PixelFormat)GraphicsPINVOKE.TextureImage_GetPixelFormat(swigCPtr));
		}

		private int GetNumberOfColorChannels()
		{
			return(GraphicsPINVOKE.TextureImage_GetNumberOfColorChannels(swigCPtr));
		}

		private bool InternalHasAlphaChannel()
		{
			return(GraphicsPINVOKE.TextureImage_InternalHasAlphaChannel(swigCPtr));
		}

		private bool InternalIsCompressed()
		{
			return(GraphicsPINVOKE.TextureImage_InternalIsCompressed(swigCPtr));
		}

		private bool InternalIsFloatingPoint()
		{
			return(GraphicsPINVOKE.TextureImage_InternalIsFloatingPoint(swigCPtr));
		}

		private int GetBitDepth()
		{
			return(GraphicsPINVOKE.TextureImage_GetBitDepth(swigCPtr));
		}

		private int GetNumberOfMipmapLevels()
		{
			return(GraphicsPINVOKE.TextureImage_GetNumberOfMipmapLevels(swigCPtr));
		}

		private bool InternalIsMipmapped()
		{
			return(GraphicsPINVOKE.TextureImage_InternalIsMipmapped(swigCPtr));
		}

		private int GetNumberOfFaces()
		{
			return(GraphicsPINVOKE.TextureImage_GetNumberOfFaces(swigCPtr));
		}

		private bool InternalIsCubemap()
		{
			return(GraphicsPINVOKE.TextureImage_InternalIsCubemap(swigCPtr));
		}

		/// <summary>
		/// Passes the packed integer color to native code unchanged.
		/// </summary>
		public bool Fill(int argb)
		{
			return(GraphicsPINVOKE.TextureImage_Fill__SWIG_0(swigCPtr, argb));
		}

		public bool Fill(float r, float g, float b, float a)
		{
			return(GraphicsPINVOKE.TextureImage_Fill__SWIG_1(swigCPtr, r, g, b, a));
		}

		public bool Fill(float r, float g, float b)
		{
			return(GraphicsPINVOKE.TextureImage_Fill__SWIG_2(swigCPtr, r, g, b));
		}

		public bool Fill(Color3 c, float a)
		{
			// The Color3 struct is passed by reference to match the native signature, and the
			// caller's copy is unaffected because it was passed by value into this method.
			return(GraphicsPINVOKE.TextureImage_Fill__SWIG_3(swigCPtr, ref c, a));
		}

		public bool Fill(Color3 c)
		{
			return(GraphicsPINVOKE.TextureImage_Fill__SWIG_4(swigCPtr, ref c));
		}

		public bool Normalize(bool normalizeAlpha)
		{
			return(GraphicsPINVOKE.TextureImage_Normalize__SWIG_0(swigCPtr, normalizeAlpha));
		}

		public bool Normalize()
		{
			return(GraphicsPINVOKE.TextureImage_Normalize__SWIG_1(swigCPtr));
		}

		public bool Invert()
		{
			return(GraphicsPINVOKE.TextureImage_Invert(swigCPtr));
		}

		public bool MakeOpaque()
		{
			return(GraphicsPINVOKE.TextureImage_MakeOpaque(swigCPtr));
		}

		public bool PerformErrorDiffusion(PixelFormat format)
		{
			return(GraphicsPINVOKE.TextureImage_PerformErrorDiffusion(swigCPtr, (int)format));
		}

		public bool ConvertTo(PixelFormat format, float quality, bool direct)
		{
			return(GraphicsPINVOKE.TextureImage_ConvertTo__SWIG_0(swigCPtr, (int)format, quality, direct));
		}

		public bool ConvertTo(PixelFormat format, float quality)
		{
			return(GraphicsPINVOKE.TextureImage_ConvertTo__SWIG_1(swigCPtr, (int)format, quality));
		}

		public bool ConvertTo(PixelFormat format)
		{
			return(GraphicsPINVOKE.TextureImage_ConvertTo__SWIG_2(swigCPtr, (int)format));
		}

		public bool ConvertToNormalMap(PixelFormat format)
		{
			return(GraphicsPINVOKE.TextureImage_ConvertToNormalMap__SWIG_0(swigCPtr, (int)format));
		}

		public bool ConvertToNormalMap(PixelFormat format, float scale)
		{
			return(GraphicsPINVOKE.TextureImage_ConvertToNormalMap__SWIG_1(swigCPtr, (int)format, scale));
		}

		public bool ConvertToNormalMap(PixelFormat format, float scale, WrapMode wrap)
		{
			return(GraphicsPINVOKE.TextureImage_ConvertToNormalMap__SWIG_2(swigCPtr, (int)format, scale, (int)wrap));
		}

		public bool Blend(BlendMode mode, int argb, float amount)
		{
			return(GraphicsPINVOKE.TextureImage_Blend__SWIG_0(swigCPtr, (int)mode, argb, amount));
		}

		public bool Blend(BlendMode mode, int argb)
		{
			return(GraphicsPINVOKE.TextureImage_Blend__SWIG_1(swigCPtr, (int)mode, argb));
		}

		public bool Blend(BlendMode mode, float r, float g, float b, float a, float amount)
		{
			return(GraphicsPINVOKE.TextureImage_Blend__SWIG_2(swigCPtr, (int)mode, r, g, b, a, amount));
		}

		public bool Blend(BlendMode mode, float r, float g, float b, float a)
		{
			return(GraphicsPINVOKE.TextureImage_Blend__SWIG_3(swigCPtr, (int)mode, r, g, b, a));
		}

		public bool Blend(BlendMode mode, float r, float g, float b)
		{
			return(GraphicsPINVOKE.TextureImage_Blend__SWIG_4(swigCPtr, (int)mode, r, g, b));
		}

		public bool Blend(BlendMode mode, Color3 c, float a, float amount)
		{
			return(GraphicsPINVOKE.TextureImage_Blend__SWIG_5(swigCPtr, (int)mode, ref c, a, amount));
		}

		public bool Blend(BlendMode mode, Color3 c, float a)
		{
			return(GraphicsPINVOKE.TextureImage_Blend__SWIG_6(swigCPtr, (int)mode, ref c, a));
		}

		public bool Blend(BlendMode mode, Color3 c)
		{
			return(GraphicsPINVOKE.TextureImage_Blend__SWIG_7(swigCPtr, (int)mode, ref c));
		}

		public bool Blend(BlendMode mode, TextureImage image, float amount)
		{
			// A null image is passed to native code as a zero handle through getCPtr.
			return(GraphicsPINVOKE.TextureImage_Blend__SWIG_8(swigCPtr, (int)mode, getCPtr(image), amount));
		}

		public bool Blend(BlendMode mode, TextureImage image)
		{
			return(GraphicsPINVOKE.TextureImage_Blend__SWIG_9(swigCPtr, (int)mode, getCPtr(image)));
		}

		public bool AverageDown()
		{
			return(GraphicsPINVOKE.TextureImage_AverageDown(swigCPtr));
		}

		public bool AverageDownNormalMap()
		{
			return(GraphicsPINVOKE.TextureImage_AverageDownNormalMap(swigCPtr));
		}

		public bool Resize(int width, int height, ImageFilter resample, float sharpness)
		{
			return(GraphicsPINVOKE.TextureImage_Resize__SWIG_0(swigCPtr, width, height, (int)resample, sharpness));
		}

		public bool Resize(int width, int height, ImageFilter resample)
		{
			return(GraphicsPINVOKE.TextureImage_Resize__SWIG_1(swigCPtr, width, height, (int)resample));
		}

		public bool ResizeNormalMap(int width, int height, ImageFilter resample)
		{
			return(GraphicsPINVOKE.TextureImage_ResizeNormalMap(swigCPtr, width, height, (int)resample));
		}

		public static TextureImage CreateDomeFromLatLong(Image image, int width, int height, int backArgb)
		{
			// The source Image is not owned by the result, and the new texture is wrapped with
			// ownership true.
			IntPtr cPtr = GraphicsPINVOKE.TextureImage_CreateDomeFromLatLong__SWIG_0(Image.getCPtr(image), width, height, backArgb);
			return((cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true));
		}

		public static TextureImage CreateDomeFromLatLong(Image image, int width, int height)
		{
			IntPtr cPtr = GraphicsPINVOKE.TextureImage_CreateDomeFromLatLong__SWIG_1(Image.getCPtr(image), width, height);
			return((cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true));
		}

		public static TextureImage CreateCubemapFromLatLong(Image image, int width, int height, bool hemisphere, int backArgb)
		{
			IntPtr cPtr = GraphicsPINVOKE.TextureImage_CreateCubemapFromLatLong__SWIG_0(Image.getCPtr(image), width, height, hemisphere, backArgb);
			return((cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true));
		}

		public static TextureImage CreateCubemapFromLatLong(Image image, int width, int height, bool hemisphere)
		{
			IntPtr cPtr = GraphicsPINVOKE.TextureImage_CreateCubemapFromLatLong__SWIG_1(Image.getCPtr(image), width, height, hemisphere);
			return((cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true));
		}

		public static TextureImage CreateCubemapFromLatLong(Image image, int width, int height)
		{
			IntPtr cPtr = GraphicsPINVOKE.TextureImage_CreateCubemapFromLatLong__SWIG_2(Image.getCPtr(image), width, height);
			return((cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true));
		}

		/// <summary>
		/// Backing field for Images, created once per texture.
		/// </summary>
		private ImageCollection images_;
		/// <summary>
		/// Divides the texture into sets of images<br/>
		/// Each mipmap has one set of images (faces) for cube maps and one image for two-dimensional textures
		/// </summary>
		[Editor("Gde.Controls.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public sealed class ImageCollection : IEnumerable<Image>, ICollection
		{
			/// <summary>
			/// Every member of the collection reads its counts and images live through this owner,
			/// and nothing is stored on the collection itself.
			/// </summary>
			private TextureImage owner_;
			internal ImageCollection(TextureImage owner) { owner_ = owner; }
			IEnumerator<Image> IEnumerable<Image>.GetEnumerator()
			{
				// Counts are sampled once when enumeration starts, and the order is level-major:
				// all faces of level 0, then all faces of level 1, and so on.
				int levels = owner_.GetNumberOfMipmapLevels();
				int faces = owner_.GetNumberOfFaces();
				for(int level = 0; level < levels; ++level)
					for(int face = 0; face < faces; ++face)
						yield return(owner_.GetImage(level, face));
			}
			IEnumerator IEnumerable.GetEnumerator() { return((this as IEnumerable<Image>).GetEnumerator()); }
			/// <summary>
			/// For example, 4 levels on a cubemap gives 4 * 6 = 24, and 4 levels on a 2D image
			/// gives 4.
			/// </summary>
			public int Count { get { return(owner_.GetNumberOfMipmapLevels() * owner_.GetNumberOfFaces()); } }
			public bool IsSynchronized { get { return(false); } }
			/// <summary>
			/// SyncRoot is the collection itself, and IsSynchronized reports false because no
			/// member takes a lock.
			/// </summary>
			public object SyncRoot { get { return(this); } }
			public bool IsReadOnly { get { return(false); } }
			public bool Contains(Image item)
			{
				// Searches the levels in order and stops at the first level whose face lookup is
				// non-negative.
				int levels = owner_.GetNumberOfMipmapLevels();
				for(int level = 0; level < levels; ++level)
					if(owner_.GetIndexOfImage(level, item) >= 0)
						return(true);
				return(false);
			}
			public void CopyTo(Image[] array, int arrayIndex)
			{
				int levels = owner_.GetNumberOfMipmapLevels();
				int faces = owner_.GetNumberOfFaces();
				int count = levels * faces;
				// The whole range must fit. For example, 3 levels with 6 faces gives count 18, so
				// arrayIndex 4 needs an array length of at least 22, otherwise this throws before
				// anything is written.
				if((array.Rank != 1) || (arrayIndex < 0) || ((arrayIndex + count) > array.Length))
					throw new ArgumentOutOfRangeException("arrayIndex");
				for(int level = 0; level < levels; ++level)
					for(int face = 0; face < faces; ++face)
						array[arrayIndex + level * faces + face] = owner_.GetImage(level, face);
			}
			/// <summary>
			/// Non-generic counterpart of CopyTo(Image[], int), with the same bounds check and
			/// layout, but writing through Array.SetValue.
			/// </summary>
			public void CopyTo(Array array, int arrayIndex)
			{
				int levels = owner_.GetNumberOfMipmapLevels();
				int faces = owner_.GetNumberOfFaces();
				int count = levels * faces;
				if((array.Rank != 1) || (arrayIndex < 0) || ((arrayIndex + count) > array.Length))
					throw new ArgumentOutOfRangeException("arrayIndex");
				for(int level = 0; level < levels; ++level)
					for(int face = 0; face < faces; ++face)
						array.SetValue(owner_.GetImage(level, face), arrayIndex + level * faces + face);
			}
			/// <summary>
			/// Inverse of the flat indexer. A match at level 2, face 1 with 6 faces returns 2 * 6 +
			/// 1 = 13, and no match returns -1.
			/// </summary>
			public int IndexOf(Image item)
			{
				int levels = owner_.GetNumberOfMipmapLevels();
				for(int level = 0; level < levels; ++level)
				{
					int face = owner_.GetIndexOfImage(level, item);
					if(face >= 0)
						return(level * owner_.GetNumberOfFaces() + face);
				}
				return(-1);
			}
			/// <summary>
			/// Returns the image at a position counted over all levels and faces
			/// </summary>
			public Image this[int index]
			{
				get
				{
					int faces = owner_.GetNumberOfFaces();
					// Range is checked against levels * faces before any division, so for 0 faces
					// every index throws.
					if((index < 0) || (index >= (owner_.GetNumberOfMipmapLevels() * faces)))
						throw new ArgumentOutOfRangeException("index");
					// With a single face the flat index is the level itself, which avoids the
					// division.
					if(faces <= 1)
						return(owner_.GetImage(index, 0));
					// Level-major split: with 6 faces, index 13 gives level 13 / 6 = 2 and face 13
					// % 6 = 1.
					return(owner_.GetImage(index / faces, index % faces));
				}
			}
			public Image this[int level, int face]
			{
				get
				{
					// Both indices are checked separately, and the exception names the argument
					// that failed.
					if((level < 0) || (level >= owner_.GetNumberOfMipmapLevels()))
						throw new ArgumentOutOfRangeException("level");
					if((face < 0) || (face >= owner_.GetNumberOfFaces()))
						throw new ArgumentOutOfRangeException("face");
					return(owner_.GetImage(level, face));
				}
			}
			public Image this[int level, TextureFace face]
			{
				get
				{
					if((level < 0) || (level >= owner_.GetNumberOfMipmapLevels()))
						throw new ArgumentOutOfRangeException("level");
					// The TextureFace value is used directly as the face index, so it must be
					// below the face count, which is 1 for a 2D image.
					int i = (int)face;
					if((i < 0) || (i >= owner_.GetNumberOfFaces()))
						throw new ArgumentOutOfRangeException("face");
					return(owner_.GetImage(level, i));
				}
			}
		}
	}
}
