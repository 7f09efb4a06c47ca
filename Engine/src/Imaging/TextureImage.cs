using Engine.Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Engine.Imaging
{
	/// <summary>
	/// Managed proxy for a native texture image. Each instance either owns its native object,
	/// deleting it on Dispose or finalization, or borrows it and is then cached by pointer in a
	/// shared proxy table.
	/// </summary>
	public class TextureImage : IDisposable
	{
		//
		//	Proxy management
		//
		static Dictionary<IntPtr, TextureImage> proxies;

		//
		//	Members
		//
		private HandleRef swigCPtr;

		/// <summary>
		/// True when this proxy is responsible for deleting the native object on Dispose or
		/// finalization.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool swigCMemOwn;

		//
		//	Constructors
		//
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal TextureImage( IntPtr cPtr, bool cMemoryOwn )
		{
			swigCMemOwn = cMemoryOwn;
			// HandleRef keeps this proxy reachable for the duration of each platform invoke call
			// that receives the handle.
			swigCPtr = new HandleRef( this, cPtr );

			// Borrowed pointers never need finalization, so the finalizer is turned off here and
			// only OwnCMemory turns it back on.
			if( !swigCMemOwn )
				System.GC.SuppressFinalize( this );
		}

		//
		//	Memory management
		//
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtr( TextureImage obj )
		{
			// The object cast avoids the overloaded ==. A null proxy is passed to native code as a
			// zero pointer.
			return ( ( object )obj == null ) ? new HandleRef( null, IntPtr.Zero ) : obj.swigCPtr;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void OwnCMemory()
		{
			if( !swigCMemOwn )
			{
				// The cache holds only non-owning proxies, so an instance that takes ownership
				// must leave it. Otherwise GetProxy could later hand out this owner as if it were
				// a borrowed view.
				InvalidateProxy( swigCPtr.Handle );
				swigCMemOwn = true;
				// The constructor suppressed finalization for non-owners, so without
				// re-registering, an owned native object would be deleted only by an explicit
				// Dispose.
				GC.ReRegisterForFinalize( this );
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void DisownCMemory()
		{
			if( swigCMemOwn )
			{
				swigCMemOwn = false;
				// Once ownership passes elsewhere the finalizer must not run, or it would delete a
				// native object this proxy no longer owns.
				System.GC.SuppressFinalize( this );
			}
		}

		public void Dispose()
		{
			// Ownership and handle are read first because Dispose(true) clears the ownership flag
			// and zeroes the handle. Without the copies, the owner branch and the cache removal
			// below would see the already-cleared values.
			bool isOwner = swigCMemOwn;
			IntPtr cptr = swigCPtr.Handle;
			Dispose( true );

			// An owner has released its native object, so its finalizer is no longer needed. A
			// non-owner may still sit in the proxy cache and is removed by its old pointer, so a
			// later lookup does not hand back this disposed instance.
			if( isOwner )
				GC.SuppressFinalize( this );
			else
				InvalidateProxy(cptr);
		}

		protected virtual void Dispose( bool disposing )
		{
			// A zero handle marks this instance as already disposed, so a second Dispose or a
			// later finalizer run does nothing.
			if( swigCPtr.Handle != IntPtr.Zero )
			{
				// The native object is deleted only when this proxy owns it, whether called from
				// Dispose or from the finalizer.
				if( swigCMemOwn )
				{
					Delete();
					swigCMemOwn = false;
				}
				// Zeroing the handle is what makes IsDisposed true, and it also changes
				// GetHashCode and equality for this instance.
				swigCPtr = new HandleRef( null, IntPtr.Zero );
			}
		}

		[Browsable(false)]
		[NonSerializable]
		public bool IsDisposed
		{
			get
			{
				return swigCPtr.Handle == IntPtr.Zero;
			}
		}

		//
		//	Comparison
		//
		public static bool operator ==( TextureImage lhs, TextureImage rhs )
		{
			// The casts to object force reference comparison, so these null checks do not call
			// back into this operator.
			if( ( object )lhs == ( object )rhs )
				return true;

			if( ( object )lhs == null || ( object )rhs == null )
				return false;

			// Equality is by native pointer, not by reference. Two distinct proxies for the same
			// native object compare equal, and two disposed instances, both holding a zero handle,
			// also compare equal.
			return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
		}

		public static bool operator !=( TextureImage lhs, TextureImage rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( Object other )
		{
			return this == other as TextureImage;
		}

		public override int GetHashCode()
		{
			// The hash follows the native pointer, so it changes to the hash of zero after
			// Dispose. A disposed instance stored in a hashed collection will not be found again
			// under its old hash.
			return swigCPtr.Handle.GetHashCode();
		}

		//
		//	Proxy procurement
		//
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static TextureImage GetProxy( IntPtr cPtr, bool cMemoryOwn )
		{
			// A zero pointer from native code always maps to null, never to a proxy.
			if( cPtr == IntPtr.Zero )
				return null;

			// New instances are owners
			if( cMemoryOwn )
				return new TextureImage( cPtr, true );

			// Lazily initialize to avoid deadly class constructor trouble
			if( proxies == null )
				proxies = new Dictionary<IntPtr, TextureImage>();

			// Reuse existing instances
			TextureImage proxy;
			// Only non-owning proxies are cached, one per native pointer, so repeated lookups of a
			// borrowed object return the same managed instance until it is invalidated or the
			// cache is cleared.
			if( !proxies.TryGetValue( cPtr, out proxy ) )
			{
				// Create new instances on demand
				proxy = new TextureImage( cPtr, false );

				// Wipe out proxy cache if too complex
				if( proxies.Count >= 1024 )
				{
					// Clearing drops every cached non-owning proxy at once. Those objects stay
					// usable, but the next lookup for the same pointer builds a new proxy, so
					// reference identity between old and new instances is lost while operator ==
					// still treats them as equal by handle.
					proxies.Clear();
				}

				// Add cannot collide here because TryGetValue just reported the key absent and
				// Clear only removes entries.
				proxies.Add( cPtr, proxy );
			}

			return proxy;
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal virtual void InvalidateProxy( IntPtr cPtr )
		{
			// A zero pointer, or a cache that was never created, makes this a no-op.
			if( cPtr != IntPtr.Zero && proxies != null )
				proxies.Remove( cPtr );
		}

		/// <summary>
		/// Runs only for owners or instances re-registered by OwnCMemory, because non-owners have
		/// finalization suppressed.
		/// </summary>
		~TextureImage()
		{
			Dispose( false );
		}

		/// <summary>
		/// Frees the native object through the interop layer. Dispose calls it only when the handle
		/// is non-zero.
		/// </summary>
		internal virtual void Delete()
		{
			Intermediary.delete_TextureImage( swigCPtr );
		}

		#region Methods and properties for internal use
		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static HandleRef GetCPtrAndDisownCMemory( TextureImage obj )
		{
			// Used when ownership passes to the native side. A null argument yields a zero handle,
			// and the handle returned is the same whether or not this proxy owned it.
			if( ( object )obj == null )
				return new HandleRef( null, IntPtr.Zero );
			else if( obj.swigCMemOwn )
			{
				// From here on Dispose and the finalizer leave the native object alone.
				obj.DisownCMemory();
				return obj.swigCPtr;
			}
			else
				return obj.swigCPtr;
		}
		#endregion

		#region Public methods and properties
		/// <summary>
		/// Gets the width of the texture image.
		/// </summary>
		public int Width
		{
			get
			{
				return GetWidth();
			}
		}

		/// <summary>
		/// Gets the height of the texture image.
		/// </summary>
		public int Height
		{
			get
			{
				return GetHeight();
			}
		}

		/// <summary>
		/// Gets the pixel format of the texture image.
		/// </summary>
		public PixelFormat PixelFormat
		{
			get
			{
				return GetPixelFormat();
			}
		}

		/// <summary>
		/// Gets the number of color channels of the texture image.
		/// </summary>
		[Browsable(false)]
		public int NumberOfColorChannels
		{
			get
			{
				return GetNumberOfColorChannels();
			}
		}

		/// <summary>
		/// Check for an alpha channel in the texture image.
		/// </summary>
		[Browsable(false)]
		public bool HasAlphaChannel
		{
			get
			{
				return InternalHasAlphaChannel();
			}
		}

		/// <summary>
		/// Check whether the pixel format of the texture image is compressed.
		/// </summary>
		[Browsable(false)]
		public bool IsCompressed
		{
			get
			{
				return InternalIsCompressed();
			}
		}

		/// <summary>
		/// Check whether the pixel format of the texture image is floating point.
		/// </summary>
		[Browsable(false)]
		public bool IsFloatingPoint
		{
			get
			{
				return InternalIsFloatingPoint();
			}
		}

		/// <summary>
		/// Gets the bit depth of the texture image.
		/// </summary>
		[Browsable(false)]
		public int BitDepth
		{
			get
			{
				return GetBitDepth();
			}
		}

		/// <summary>
		/// Gets the number of mipmap levels in this texture image.
		/// </summary>
		[Browsable(false)]
		public int NumberOfMipmapLevels
		{
			get
			{
				return GetNumberOfMipmapLevels();
			}
		}

		/// <summary>
		/// Check for the presence of mipmaps in the texture image. For example
		/// if the number of mipmap levels is reported as greater than one
		/// there must be mipmaps present. If there is only one mipmap level then
		/// no mipmaps are present.
		/// </summary>
		public bool IsMipmapped
		{
			get
			{
				return InternalIsMipmapped();
			}
		}

		/// <summary>
		/// Gets the number of faces in this texture image. This will be one
		/// for 1D and 2D textures and six for cubemaps which are present in
		/// the texture image.
		/// </summary>
		[Browsable(false)]
		public int NumberOfFaces
		{
			get
			{
				return GetNumberOfFaces();
			}
		}

		/// <summary>
		/// Check if this is a cubemap.
		/// </summary>
		public bool IsCubemap
		{
			get
			{
				return InternalIsCubemap();
			}
		}

		/// <summary>
		/// Check wether this texture image is empty.
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty
		{
			get
			{
				return InternalIsEmpty();
			}
		}

		/// <summary>
		/// This is a shortcut to getting the appropriate image for the first mipmap
		/// level from a 2d texture or the first face of the first mipmap level of a
		/// cubemap. Note that this image does not create a copy of the image in the
		/// texture so be careful how you use it and don't delete it.
		/// </summary>
		[Browsable(false)]
		public Image BaseImage
		{
			get
			{
				return GetBaseImage();
			}
		}

		/// <summary>
		/// Allows access to the collection of all image mipmaps and cubemap faces.
		/// Please note that the images obtained from this collection remain owned by the collection.
		/// Calling TextureImage.Dispose() will invalidate them and only Dispose() operation is allowed
		/// on them.
		/// </summary>
		public ImageCollection Images
		{
			get
			{
				// Created on first access and reused afterward, so every caller of Images shares
				// one collection bound to this texture.
				if( images_ == null )
				{
					images_ = new ImageCollection( this );
				}
				return images_;
			}
		}

		/// <summary>
		/// Constructs an empty texture image with the specified format. This also
		/// allocates enough space to store the requested number and sizes of mipmaps
		/// and cubemaps specified.
		/// </summary>
		/// <param name="width">The width in pixels for level 0 of this texturemap.</param>
		/// <param name="height">The height in pixels for level 0 of this texturemap.</param>
		/// <param name="format">The desired pixel format for this texturemap.</param>
		/// <param name="mipmapped">Whether to allocate space for mipmaps.</param>
		/// <param name="cubemap">Whether this texturemap is a cubemap.</param>
		public TextureImage( int width, int height, PixelFormat format, bool mipmapped, bool cubemap ) : this( Intermediary.new_TextureImage__SWIG_0( width, height, ( int )format, mipmapped, cubemap ), true )
		{
			// Native errors are recorded and rethrown here after the call returns. By then the
			// base constructor has already built an owning proxy, so on a throw the native object,
			// if one was created, is left to this instance's finalizer.
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Constructs an empty texture image with the specified format. This also
		/// allocates enough space to store the requested number and sizes of mipmaps.
		/// </summary>
		/// <param name="width">The width in pixels for level 0 of this texture map.</param>
		/// <param name="height">The height in pixels for level 0 of this texture map.</param>
		/// <param name="format">The desired pixel format for this texture map.</param>
		/// <param name="mipmapped">Whether to allocate space for mipmaps.</param>
		public TextureImage( int width, int height, PixelFormat format, bool mipmapped ) : this( Intermediary.new_TextureImage__SWIG_1( width, height, ( int )format, mipmapped ), true )
		{
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Constructs an empty texture image with the specified format, no mipmaps
		/// and not a cubemap.
		/// 
		/// <seealso cref=" Engine.Imaging.TextureImage(int,int,PixelFormat)"/>
		/// </summary>
		public TextureImage( int width, int height, PixelFormat format ) : this( Intermediary.new_TextureImage__SWIG_2( width, height, ( int )format ), true )
		{
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Loads a 1D or 2D texture from a source image. The texture
		/// will have the same attributes and format as the source image.
		/// 
		/// <seealso cref=" Engine.Imaging.TextureImage.CreateCubemap(Engine.Imaging.Image,int,int)"/>
		/// </summary>
		/// <param name="image">The image to load the texture from.</param>
		public static TextureImage FromImage( Image image )
		{
			// Results from the factory methods are created as owners, so each returned instance is
			// new and never comes from the proxy cache.
			IntPtr cPtr = Intermediary.TextureImage_FromImage( Image.GetCPtr( image ) );
			TextureImage ret = null;
			if( cPtr != IntPtr.Zero )
			{
				// The native type id picks the proxy class: 1 maps to this class and 2 to
				// TextureAtlas. Any other id leaves the result null even though the pointer is
				// non-zero.
				switch( TypeId.GetTextureImageTypeId( cPtr ) )
				{
					case 1:
						ret = GetProxy( cPtr, true );
						break;
					case 2:
						ret = TextureAtlas.GetProxy( cPtr, true );
						break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Creates a dome image from a latitude-longitude image. The dome image is also
		/// sometimes called a 'lens' or 'dual paraboloid' image.
		/// </summary>
		/// <param name="latLongImage">The latitude-longitude image from which to create the dome.</param>
		/// <param name="width">The width to use for the returned dome image.</param>
		/// <param name="height">The height to use for the returned dome image.</param>
		/// <param name="backArgb">The 32-bit integer argb color value to use to clear the back of the dome image.</param>
		public static TextureImage CreateDome( Image latLongImage, int width, int height, int backArgb )
		{
			IntPtr cPtr = Intermediary.TextureImage_CreateDome__SWIG_0( Image.GetCPtr( latLongImage ), width, height, backArgb );
			TextureImage ret = null;
			if( cPtr != IntPtr.Zero )
			{
				switch( TypeId.GetTextureImageTypeId( cPtr ) )
				{
					case 1:
						ret = GetProxy( cPtr, true );
						break;
					case 2:
						ret = TextureAtlas.GetProxy( cPtr, true );
						break;
				}
			}
			// The proxy is built before the pending error is checked, so when this throws, the
			// owning instance already created is dropped and its finalizer deletes the native
			// object.
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Creates a dome image from a latitude-longitude image. The dome image is also
		/// sometimes called a 'lens' or 'dual paraboloid' image. The back of the dome
		/// image is cleared to black.
		/// </summary>
		/// <param name="latLongImage">The latitude-longitude image from which to create the dome.</param>
		/// <param name="width">The width to use for the returned dome image.</param>
		/// <param name="height">The height to use for the returned dome image.</param>
		public static TextureImage CreateDome( Image latLongImage, int width, int height )
		{
			IntPtr cPtr = Intermediary.TextureImage_CreateDome__SWIG_1( Image.GetCPtr( latLongImage ), width, height );
			TextureImage ret = null;
			if( cPtr != IntPtr.Zero )
			{
				switch( TypeId.GetTextureImageTypeId( cPtr ) )
				{
					case 1:
						ret = GetProxy( cPtr, true );
						break;
					case 2:
						ret = TextureAtlas.GetProxy( cPtr, true );
						break;
				}
			}
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Creates a cubemap from a latitude-longitude image. If half of the cubemap is
		/// requested it will contain the left, right, back, and forth faces, not including
		/// the top and bottom.
		/// </summary>
		/// <param name="latLongImage">The latitude-longitude image to create the cubemap from.</param>
		/// <param name="width">The width in pixels to use for cubemap faces.</param>
		/// <param name="height">The heigh in pixels to use for cubemap faces.</param>
		/// <param name="hemisphere">Whether to create an entire cubemap, or a hemispherical
		/// cubemap. A hemispherical cubemap will only contain the left, right, back, forth faces,
		/// not including top and bottom.</param>
		/// <param name="backArgb">The 32-bit integer argb color value to use to for the back of the image.</param>
		public static TextureImage CreateCubemap( Image latLongImage, int width, int height, bool hemisphere, int backArgb )
		{
			IntPtr cPtr = Intermediary.TextureImage_CreateCubemap__SWIG_0( Image.GetCPtr( latLongImage ), width, height, hemisphere, backArgb );
			TextureImage ret = null;
			if( cPtr != IntPtr.Zero )
			{
				switch( TypeId.GetTextureImageTypeId( cPtr ) )
				{
					case 1:
						ret = GetProxy( cPtr, true );
						break;
					case 2:
						ret = TextureAtlas.GetProxy( cPtr, true );
						break;
				}
			}
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Creates a cubemap from a latitude-longitude image. The back of the cubemap
		/// will be cleared to black.
		/// 
		/// If half of the cubemap is to be returned, it will contain the left, right,
		/// back, and forth faces.
		/// 
		/// If a full cubemap is requested it will contain all six faces.
		/// </summary>
		/// <param name="latLongImage">The latitude-longitude image to create the cubemap from.</param>
		/// <param name="width">The width in pixels to use for cubemap faces.</param>
		/// <param name="height">The heigh in pixels to use for cubemap faces.</param>
		/// <param name="hemisphere">Whether to create an entire cubemap, or a hemispherical
		/// cubemap. A hemispherical cubemap will only contain the left, right, back, forth faces,
		/// not including top and bottom.</param>
		public static TextureImage CreateCubemap( Image latLongImage, int width, int height, bool hemisphere )
		{
			IntPtr cPtr = Intermediary.TextureImage_CreateCubemap__SWIG_1( Image.GetCPtr( latLongImage ), width, height, hemisphere );
			TextureImage ret = null;
			if( cPtr != IntPtr.Zero )
			{
				switch( TypeId.GetTextureImageTypeId( cPtr ) )
				{
					case 1:
						ret = GetProxy( cPtr, true );
						break;
					case 2:
						ret = TextureAtlas.GetProxy( cPtr, true );
						break;
				}
			}
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Creates a full cubemap from a latitude-longitude image. The backin of
		/// the cubemap will be cleared to black and all six cubemap faces will be set.
		/// </summary>
		/// <param name="latLongImage">The latitude-longitude image to create the cubemap from.</param>
		/// <param name="width">Cube face width in pixels.</param>
		/// <param name="height">Cube face height in pixels.</param>
		public static TextureImage CreateCubemap( Image latLongImage, int width, int height )
		{
			IntPtr cPtr = Intermediary.TextureImage_CreateCubemap__SWIG_2( Image.GetCPtr( latLongImage ), width, height );
			TextureImage ret = null;
			if( cPtr != IntPtr.Zero )
			{
				switch( TypeId.GetTextureImageTypeId( cPtr ) )
				{
					case 1:
						ret = GetProxy( cPtr, true );
						break;
					case 2:
						ret = TextureAtlas.GetProxy( cPtr, true );
						break;
				}
			}
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Load a texture from a file. The file format will be determined
		/// based on the filename's extension. The texture will be created with
		/// the same pixel format as the file being loaded.
		/// 
		/// <seealso cref=" Engine.Imaging.TextureImage.Save(String)"/>
		/// </summary>
		/// <param name="path">Path to the file to load.</param>
		public static TextureImage Load( string path )
		{
			IntPtr cPtr = Intermediary.TextureImage_Load__SWIG_0( path );
			TextureImage ret = null;
			if( cPtr != IntPtr.Zero )
			{
				switch( TypeId.GetTextureImageTypeId( cPtr ) )
				{
					case 1:
						ret = GetProxy( cPtr, true );
						break;
					case 2:
						ret = TextureAtlas.GetProxy( cPtr, true );
						break;
				}
			}
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Load a texture from a file. The file format will be determined
		/// based on the filename's extension. The texture will be created with
		/// the same pixel format as the file being loaded.
		/// 
		/// <seealso cref=" Engine.Imaging.TextureImage.Save(String,ImageFormat)"/>
		/// </summary>
		/// <param name="path">Path to the file to load.</param>
		/// <param name="format">Set to a valid ImageFormat if the method succeeds.</param>
		public static TextureImage Load( string path, out ImageFormat format )
		{
			IntPtr cPtr = Intermediary.TextureImage_Load__SWIG_1( path, out format );
			TextureImage ret = null;
			if( cPtr != IntPtr.Zero )
			{
				switch( TypeId.GetTextureImageTypeId( cPtr ) )
				{
					case 1:
						ret = GetProxy( cPtr, true );
						break;
					case 2:
						ret = TextureAtlas.GetProxy( cPtr, true );
						break;
				}
			}
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Save an texture image to a file. The format of the file is
		/// determined by the extention of the filename being saved to. All
		/// mipmaps in a particular image will be saved.
		/// 
		/// <seealso cref=" Engine.Imaging.TextureImage.Load(String)"/>
		/// </summary>
		/// <param name="path">Filename to save texture to.</param>
		public void Save( string path )
		{
			Intermediary.TextureImage_Save__SWIG_0( swigCPtr, path );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Save an texture image to a file. All mipmaps in a particular
		/// image will be saved.
		/// 
		/// <seealso cref=" Engine.Imaging.TextureImage.Load(String,ImageFormat)"/>
		/// </summary>
		/// <param name="path">The filename to save the texture to.</param>
		/// <param name="format">The format to use when saving the texture.</param>
		public void Save( string path, ImageFormat format )
		{
			Intermediary.TextureImage_Save__SWIG_1( swigCPtr, path, ( int )format );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Wrapping this method for DotNET because the method is virtual.
		/// </summary>
		public virtual TextureImage Clone()
		{
			IntPtr cPtr = Intermediary.TextureImage_Clone( swigCPtr );
			TextureImage ret = null;
			if( cPtr != IntPtr.Zero )
			{
				switch( TypeId.GetTextureImageTypeId( cPtr ) )
				{
					case 1:
						ret = GetProxy( cPtr, true );
						break;
					case 2:
						ret = TextureAtlas.GetProxy( cPtr, true );
						break;
				}
			}
			return ret;
		}

		private int GetLevelOfImage( Image image )
		{
			int ret = Intermediary.TextureImage_GetLevelOfImage( swigCPtr, Image.GetCPtr( image ) );
			return ret;
		}

		private int GetFaceOfImage( int level, Image image )
		{
			int ret = Intermediary.TextureImage_GetFaceOfImage( swigCPtr, level, Image.GetCPtr( image ) );
			return ret;
		}

		/// <summary>
		/// Returned images are created as non-owning, so the texture keeps ownership of its level
		/// and face images and they go through the shared proxy cache.
		/// </summary>
		private Image GetImage( int level, int face )
		{
			IntPtr cPtr = Intermediary.TextureImage_GetImage__SWIG_0( swigCPtr, level, face );
			Image ret = null;
			if( cPtr != IntPtr.Zero )
			{
				// Type id 1 maps to Image, 2 to ImageLayer and 3 to SubImage. Any other id yields
				// null.
				switch( TypeId.GetImageTypeId( cPtr ) )
				{
					case 1:
						// Passing false keeps these proxies from deleting images that belong to
						// the texture.
						ret = Image.GetProxy( cPtr, false );
						break;
					case 2:
						ret = ImageLayer.GetProxy( cPtr, false );
						break;
					case 3:
						ret = SubImage.GetProxy( cPtr, false );
						break;
				}
			}
			return ret;
		}

		private Image GetImage( int level )
		{
			IntPtr cPtr = Intermediary.TextureImage_GetImage__SWIG_1( swigCPtr, level );
			Image ret = null;
			if( cPtr != IntPtr.Zero )
			{
				switch( TypeId.GetImageTypeId( cPtr ) )
				{
					case 1:
						ret = Image.GetProxy( cPtr, false );
						break;
					case 2:
						ret = ImageLayer.GetProxy( cPtr, false );
						break;
					case 3:
						ret = SubImage.GetProxy( cPtr, false );
						break;
				}
			}
			return ret;
		}

		private Image GetBaseImage()
		{
			IntPtr cPtr = Intermediary.TextureImage_GetBaseImage( swigCPtr );
			Image ret = null;
			if( cPtr != IntPtr.Zero )
			{
				switch( TypeId.GetImageTypeId( cPtr ) )
				{
					case 1:
						ret = Image.GetProxy( cPtr, false );
						break;
					case 2:
						ret = ImageLayer.GetProxy( cPtr, false );
						break;
					case 3:
						ret = SubImage.GetProxy( cPtr, false );
						break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Will generate mipmaps for the texture image. This method only generates mipmaps for
		/// the first level of every cube face or 1d texture.
		/// </summary>
		public void GenerateMipmaps()
		{
			Intermediary.TextureImage_GenerateMipmaps( swigCPtr );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Generates normal map mipmaps.
		/// </summary>
		public void GenerateNormalMapMipmaps()
		{
			Intermediary.TextureImage_GenerateNormalMapMipmaps__SWIG_0( swigCPtr );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Will generate normal map mipmaps for the texture image. This method
		/// only generates normal map mipmaps for the first level of every cube
		/// face or 1d texture.
		/// </summary>
		/// <param name="storeDenormalizedLengthInAlpha">Whether to store the denormalized
		/// length of the vector in the alpha channel of the normal map. (Useful for somet
		/// rendering effects).
		/// </param>
		public void GenerateNormalMapMipmaps( bool storeDenormalizedLengthInAlpha )
		{
			Intermediary.TextureImage_GenerateNormalMapMipmaps__SWIG_1( swigCPtr, storeDenormalizedLengthInAlpha );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Release all mipmaps. Useful if you are using mipmaps that were loaded from
		/// a file, but you are not going to use them for whatever reason.
		/// </summary>
		public void ReleaseMipmaps()
		{
			Intermediary.TextureImage_ReleaseMipmaps( swigCPtr );
		}

		private int GetWidth()
		{
			int ret = Intermediary.TextureImage_GetWidth( swigCPtr );
			return ret;
		}

		private int GetHeight()
		{
			int ret = Intermediary.TextureImage_GetHeight( swigCPtr );
			return ret;
		}

		private PixelFormat GetPixelFormat()
		{
			// Casting an int to an enum does not validate it, so a value outside the PixelFormat
			// members passes through unchanged.
			return ( PixelFormat )Intermediary.TextureImage_GetPixelFormat( swigCPtr );
		}

		private int GetNumberOfColorChannels()
		{
			int ret = Intermediary.TextureImage_GetNumberOfColorChannels( swigCPtr );
			return ret;
		}

		private bool InternalHasAlphaChannel()
		{
			bool ret = Intermediary.TextureImage_InternalHasAlphaChannel( swigCPtr );
			return ret;
		}

		private bool InternalIsCompressed()
		{
			bool ret = Intermediary.TextureImage_InternalIsCompressed( swigCPtr );
			return ret;
		}

		private bool InternalIsFloatingPoint()
		{
			bool ret = Intermediary.TextureImage_InternalIsFloatingPoint( swigCPtr );
			return ret;
		}

		private int GetBitDepth()
		{
			int ret = Intermediary.TextureImage_GetBitDepth( swigCPtr );
			return ret;
		}

		private int GetNumberOfMipmapLevels()
		{
			int ret = Intermediary.TextureImage_GetNumberOfMipmapLevels( swigCPtr );
			return ret;
		}

		private bool InternalIsMipmapped()
		{
			bool ret = Intermediary.TextureImage_InternalIsMipmapped( swigCPtr );
			return ret;
		}

		private int GetNumberOfFaces()
		{
			int ret = Intermediary.TextureImage_GetNumberOfFaces( swigCPtr );
			return ret;
		}

		private bool InternalIsCubemap()
		{
			bool ret = Intermediary.TextureImage_InternalIsCubemap( swigCPtr );
			return ret;
		}

		private bool InternalIsEmpty()
		{
			bool ret = Intermediary.TextureImage_InternalIsEmpty( swigCPtr );
			return ret;
		}

		/// <summary>
		/// Fill the entire requested image with the supplied solid color.
		/// </summary>
		/// <param name="argb">A 32-bit integer value representation of the color to fill with.</param>
		public void Fill( int argb )
		{
			Intermediary.TextureImage_Fill__SWIG_0( swigCPtr, argb );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Fill the entire requested image with the supplied solid color.
		/// </summary>
		/// <param name="color">A Color4 value of the color to fill with.</param>
		public void Fill( Color4 color )
		{
			Intermediary.TextureImage_Fill__SWIG_1( swigCPtr, ref color );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Inverts the alpha or color data in the texture image.
		/// </summary>
		/// <param name="mask">Colors or alpha.</param>
		public void Invert( ColorMask mask )
		{
			Intermediary.TextureImage_Invert__SWIG_0( swigCPtr, ( int )mask );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Invert all colors in the image and also invert alpha.
		/// </summary>
		public void Invert()
		{
			Intermediary.TextureImage_Invert__SWIG_1( swigCPtr );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Makes this image totally opaque by setting the alpha to 255 if present.
		/// </summary>
		public void MakeOpaque()
		{
			Intermediary.TextureImage_MakeOpaque( swigCPtr );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Convert the image data to another format. We can convert to most formats.
		/// </summary>
		/// <param name="format">Format to convert to.</param>
		/// <param name="quality">The quality of the conversion (e.g. 0.75, 0.01f to 1.0f).</param>
		/// <param name="errorDiffusion">Use the Floyd-Steinberg error diffusion algorithm when converting to lower bit depth.</param>
		public void ConvertTo( PixelFormat format, float quality, bool errorDiffusion )
		{
			Intermediary.TextureImage_ConvertTo__SWIG_0( swigCPtr, ( int )format, quality, errorDiffusion );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Convert the image data to another format. We can convert to most formats.
		/// </summary>
		/// <param name="format">Format to convert to.</param>
		/// <param name="quality">The quality of the conversion (e.g. 0.75, 0.01f to 1.0f).</param>
		public void ConvertTo( PixelFormat format, float quality )
		{
			Intermediary.TextureImage_ConvertTo__SWIG_1( swigCPtr, ( int )format, quality );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Convert the image data to another format. We can convert to most formats.
		/// </summary>
		/// <param name="format">Format to convert to.</param>
		public void ConvertTo( PixelFormat format )
		{
			Intermediary.TextureImage_ConvertTo__SWIG_2( swigCPtr, ( int )format );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Converts to a normal map.
		/// </summary>
		/// <param name="format">The format to convert to.</param>
		public void ConvertToNormalMap( PixelFormat format )
		{
			Intermediary.TextureImage_ConvertToNormalMap__SWIG_0( swigCPtr, ( int )format );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Converts to a normal map.
		/// </summary>
		/// <param name="format">The format to convert to.</param>
		/// <param name="amplitude">The bumpyness of the normal map.</param>
		public void ConvertToNormalMap( PixelFormat format, float amplitude )
		{
			Intermediary.TextureImage_ConvertToNormalMap__SWIG_1( swigCPtr, ( int )format, amplitude );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Converts to a normal map.
		/// </summary>
		/// <param name="format">The format to convert to.</param>
		/// <param name="amplitude">The bumpyness of the normal map.</param>
		/// <param name="wrapMode">Tile behaviour (Disable, Edge, Mirror or Tile).</param>
		public void ConvertToNormalMap( PixelFormat format, float amplitude, WrapMode wrapMode )
		{
			Intermediary.TextureImage_ConvertToNormalMap__SWIG_2( swigCPtr, ( int )format, amplitude, ( int )wrapMode );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Scales down an image to allocate a new destination.
		/// </summary>
		public void ScaleDown()
		{
			Intermediary.TextureImage_ScaleDown( swigCPtr );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Scale down a normal map iamge to allocate a new destination and store
		/// the denormalized length of the vector in the alpha channel of the
		/// resulting normal map.
		/// </summary>
		public void ScaleDownNormalMap()
		{
			Intermediary.TextureImage_ScaleDownNormalMap__SWIG_0( swigCPtr );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Scale down a normal map iamge to allocate a new destination and store
		/// the denormalized length of the vector in the alpha channel of the
		/// resulting normal map.
		/// </summary>
		/// <param name="storeDenormalizedLengthInAlpha">Enable/Disable denormalization.</param>
		public void ScaleDownNormalMap( bool storeDenormalizedLengthInAlpha )
		{
			Intermediary.TextureImage_ScaleDownNormalMap__SWIG_1( swigCPtr, storeDenormalizedLengthInAlpha );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Resizes the texture image. This will allocate a new level 0 mipmap and cube, or 1d texture. It will
		/// then resize each sequencially to a lower resolution.
		/// Note that this method clears all existing mipmaps and regenerates them if need be.
		/// </summary>
		/// <param name="width">Width of level 0 mipmap in pixels.</param>
		/// <param name="height">Height of level 0 mipmap in pixels.</param>
		/// <param name="filter">Select box, tent or triangle filtering to use when resizing.</param>
		/// <param name="sharpness">The sharpness of the filtering function, should range from 0.0 to
		/// 1.0. 1.0 is maximum sharpness.	Caution, sharp filters can produce ringing.</param>
		public void Resize( int width, int height, ImageFilter filter, float sharpness )
		{
			Intermediary.TextureImage_Resize__SWIG_0( swigCPtr, width, height, ( int )filter, sharpness );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Resizes the texture image. This will allocate a new level 0 mipmap and cube, or 1d texture. It will
		/// then resize each sequencially to a lower resolution.
		/// Note that this method clears all existing mipmaps and regenerates them if need be.
		/// </summary>
		/// <param name="width">Width of level 0 mipmap in pixels.</param>
		/// <param name="height">Height of level 0 mipmap in pixels.</param>
		/// <param name="filter">Select box, tent or triangle filtering to use when resizing.</param>
		public void Resize( int width, int height, ImageFilter filter )
		{
			Intermediary.TextureImage_Resize__SWIG_1( swigCPtr, width, height, ( int )filter );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Resize a normal map. If a normal map is resized with the standard resize
		/// method the resulting length of the normal vector is lowered. This method
		/// resizes a normal map while retaining the length of the normal vector.
		/// </summary>
		/// <param name="width">Width of level 0 mipmap in pixels.</param>
		/// <param name="height">Height of level 0 mipmap in pixels.</param>
		/// <param name="filter">Select box, tent or triangle filtering to use when resizing.</param>
		public void ResizeNormalMap( int width, int height, ImageFilter filter )
		{
			Intermediary.TextureImage_ResizeNormalMap( swigCPtr, width, height, ( int )filter );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Blends source colors with this texture image. Will internally invoke any of the
		/// appropriate variants of Image.Blend.
		/// </summary>
		/// <param name="mode">The blend mode to use.</param>
		/// <param name="argb">The source color as 32-bit integer ARGB value.</param>
		/// <param name="amount">The amount of opacity of the blend (0.0 .. 1.0).</param>
		public void Blend( BlendMode mode, int argb, float amount )
		{
			Intermediary.TextureImage_Blend__SWIG_0( swigCPtr, ( int )mode, argb, amount );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Blends source colors with this texture image. Will internally invoke any of the
		/// appropriate variants of Image.Blend.
		/// </summary>
		/// <param name="mode">The blend mode to use.</param>
		/// <param name="argb">The source color as 32-bit integer ARGB value.</param>
		public void Blend( BlendMode mode, int argb )
		{
			Intermediary.TextureImage_Blend__SWIG_1( swigCPtr, ( int )mode, argb );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Blends source colors with this texture image. Will internally invoke any of the
		/// appropriate variants of Image.Blend.
		/// </summary>
		/// <param name="mode">The blend mode to use.</param>
		/// <param name="color">The source color as a Color4 value.</param>
		/// <param name="amount">The amount of opacity of the blend (0.0 .. 1.0).</param>
		public void Blend( BlendMode mode, Color4 color, float amount )
		{
			Intermediary.TextureImage_Blend__SWIG_2( swigCPtr, ( int )mode, ref color, amount );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Blends source colors with this texture image. Will internally invoke any of the
		/// appropriate variants of Image.Blend.
		/// </summary>
		/// <param name="mode">The blend mode to use.</param>
		/// <param name="color">The source color as a Color4 value.</param>
		public void Blend( BlendMode mode, Color4 color )
		{
			Intermediary.TextureImage_Blend__SWIG_3( swigCPtr, ( int )mode, ref color );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Blends source colors with this texture image. Will internally invoke any of the
		/// appropriate variants of Image.Blend. If texture images are cubemaps or 1D, the
		/// method will choose the first mipmap and cube face to blend with.
		/// </summary>
		/// <param name="mode">The blend mode to use.</param>
		/// <param name="image">The source image to blend with.</param>
		/// <param name="amount">The amount of opacity of the blend (0.0 .. 1.0).</param>
		public void Blend( BlendMode mode, TextureImage image, float amount )
		{
			Intermediary.TextureImage_Blend__SWIG_4( swigCPtr, ( int )mode, TextureImage.GetCPtr( image ), amount );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Blends source colors with this texture image. Will internally invoke any of the
		/// appropriate variants of Image.Blend. If texture images are cubemaps or 1D, the
		/// method will choose the first mipmap and cube face to blend with.
		/// </summary>
		/// <param name="mode">The blend mode to use.</param>
		/// <param name="image">The source image to blend with.</param>
		public void Blend( BlendMode mode, TextureImage image )
		{
			Intermediary.TextureImage_Blend__SWIG_5( swigCPtr, ( int )mode, TextureImage.GetCPtr( image ) );
			if( Intermediary.SWIGPendingException.Pending )
				throw Intermediary.SWIGPendingException.Retrieve();
		}
		#endregion

		//
		//	Fields
		//
		private ImageCollection images_;

		[EditorAttribute("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public sealed class ImageCollection : ICollection<Image>, ICollection
		{
			#region Unhide methods supported by collections

			/// <summary>
			/// Images are yielded level-major with faces inner, the same order used by the indexer,
			/// CopyTo and ToArray. For example, with 6 faces, the 14th image, at index 13, is level
			/// 2, face 1.
			/// </summary>
			System.Collections.Generic.IEnumerator<Image> IEnumerable<Image>.GetEnumerator()
			{
				// Counts are read once when enumeration starts, so mipmaps generated or released
				// during the loop do not change the bounds used by the loop.
				int levels = owner_.GetNumberOfMipmapLevels();
				int faces = owner_.GetNumberOfFaces();
				// The outer loop runs over levels and the inner loop over faces, which fixes the
				// level-major order that IndexOf and the indexer rely on.
				for( int l = 0; l < levels; l++ )
					for( int f = 0; f < faces; f++ )
						yield return owner_.GetImage( l, f );
			}

			System.Collections.IEnumerator IEnumerable.GetEnumerator()
			{
				return ( ( IEnumerable<Image> )this ).GetEnumerator();
			}

			#endregion

			#region Public methods and properties

			/// <summary>
			/// Checks whether this collection is empty.
			/// </summary>
			public bool IsEmpty
			{
				get
				{
					// Either count being zero means there are no images. For a cubemap with zero
					// levels, for example, Count is 0 × 6 = 0.
					return owner_.GetNumberOfMipmapLevels() == 0 || owner_.GetNumberOfFaces() == 0;
				}
			}

			/// <summary>
			/// Returns the total number of images in this collection.
			/// </summary>
			public int Count
			{
				get
				{
					// For example, 10 mipmap levels on a 6-face cubemap gives 10 × 6 = 60 images.
					return owner_.GetNumberOfMipmapLevels() * owner_.GetNumberOfFaces();
				}
			}

			/// <summary>
			/// No locking is done. SyncRoot returns the collection itself only to satisfy
			/// ICollection.
			/// </summary>
			bool ICollection.IsSynchronized
			{
				get
				{
					return false;
				}
			}

			object ICollection.SyncRoot
			{
				get
				{
					return this;
				}
			}

			public bool IsReadOnly
			{
				get
				{
					return true;
				}
			}

			/// <summary>
			/// The collection is a read-only view of the owner's images, so every mutating member
			/// throws NotSupportedException.
			/// </summary>
			void ICollection<Image>.Add( Image item )
			{
				throw new NotSupportedException();
			}

			void ICollection<Image>.Clear()
			{
				throw new NotSupportedException();
			}

			bool ICollection<Image>.Remove( Image item )
			{
				throw new NotSupportedException();
			}

			public bool Contains( Image item )
			{
				// The level lookup comes first because the face lookup needs a level. A negative
				// level means the image does not belong to this texture.
				int level = owner_.GetLevelOfImage( item );
				if( level < 0 )
					return false;
				// The face is searched only within the level found above, so an image counts as
				// contained only when both lookups succeed.
				int face = owner_.GetFaceOfImage( level, item );
				return face >= 0;
			}

			public void CopyTo( Image[] array, int arrayIndex )
			{
				int levels = owner_.GetNumberOfMipmapLevels();
				int faces = owner_.GetNumberOfFaces();
				int num = levels * faces;
				// The range check covers all levels × faces images before anything is written, so
				// a too-small array throws without partially filling the destination.
				if( array.Rank != 1 || arrayIndex < 0 || arrayIndex + num > array.Length )
					throw new ArgumentOutOfRangeException( "arrayIndex" );
				for( int l = 0; l < levels; l++ )
					for( int f = 0; f < faces; f++ )
						array[ arrayIndex + l * faces + f ] = owner_.GetImage( l, f );
			}

			/// <summary>
			/// Same layout and bounds rule as the typed CopyTo, for callers using the non-generic
			/// interface.
			/// </summary>
			void ICollection.CopyTo( Array array, int arrayIndex )
			{
				int levels = owner_.GetNumberOfMipmapLevels();
				int faces = owner_.GetNumberOfFaces();
				int num = levels * faces;
				// SetValue throws if the array's element type cannot hold an Image.
				if( array.Rank != 1 || arrayIndex < 0 || arrayIndex + num > array.Length )
					throw new ArgumentOutOfRangeException( "arrayIndex" );
				for( int l = 0; l < levels; l++ )
					for( int f = 0; f < faces; f++ )
						array.SetValue( owner_.GetImage( l, f ), arrayIndex + l * faces + f );
			}

			/// <summary>
			/// Inverse of the flat indexer: a non-negative result can be passed back to this[int]
			/// to get the same image.
			/// </summary>
			public int IndexOf( Image item )
			{
				int level = owner_.GetLevelOfImage( item );
				// The negative result from the native lookup is passed through as is, so callers
				// should test for any negative value rather than exactly -1.
				if( level < 0 )
					return level;

				int face = owner_.GetFaceOfImage( level, item );
				if( face < 0 )
					return face;

				// Flattened index in the same level-major order as enumeration. For example, level
				// 3, face 4 with 6 faces gives 3 × 6 + 4 = 22.
				return level * owner_.GetNumberOfFaces() + face;
			}

			/// <summary>
			/// The flat index runs from 0 to levels × faces - 1 and is split by division and
			/// remainder. For example, index 22 with 6 faces gives level 3, face 4.
			/// </summary>
			public Image this[ int index ]
			{
				get
				{
					int faces = owner_.GetNumberOfFaces();
					if( index < 0 || index >= owner_.GetNumberOfMipmapLevels() * faces )
						throw new ArgumentOutOfRangeException( "index" );

					// With a single face the flat index is the mipmap level. With zero faces the
					// range check above has already thrown.
					if( faces <= 1 )
						return owner_.GetImage( index, 0 );
					else
						return owner_.GetImage( index / faces, index % faces );
				}
			}

			/// <summary>
			/// Level and face are each checked against the owner's current counts, so a 2D texture
			/// accepts only face 0.
			/// </summary>
			public Image this[ int level, int face ]
			{
				get
				{
					if( level < 0 || level >= owner_.GetNumberOfMipmapLevels() )
						throw new ArgumentOutOfRangeException( "level" );
					if( face < 0 || face >= owner_.GetNumberOfFaces() )
						throw new ArgumentOutOfRangeException( "face" );
					return owner_.GetImage( level, face );
				}
			}

			public Image this[ int level, CubemapFace face ]
			{
				get
				{
					if( level < 0 || level >= owner_.GetNumberOfMipmapLevels() )
						throw new ArgumentOutOfRangeException( "level" );
					// The enum value is used directly as the face index, so it must be below the
					// owner's face count. On a single-face texture only the member whose value is
					// 0 is accepted.
					int index = ( int )face;
					if( index < 0 || index >= owner_.GetNumberOfFaces() )
						throw new ArgumentOutOfRangeException( "face" );
					return owner_.GetImage( level, index );
				}
			}

			/// <summary>
			/// Builds a snapshot in enumeration order. Later changes to the texture do not update
			/// the returned array, though its elements remain non-owning views owned by the
			/// texture.
			/// </summary>
			public Image[] ToArray()
			{
				int levels = owner_.GetNumberOfMipmapLevels();
				int faces = owner_.GetNumberOfFaces();
				int num = levels * faces;
				Image[] array = new Image[ num ];
				for( int l = 0; l < levels; l++ )
					for( int f = 0; f < faces; f++ )
						array[ l * faces + f ] = owner_.GetImage( l, f );
				return array;
			}

			#endregion

			#region Methods and properties for internal use
			/// <exclude/>
			internal ImageCollection( TextureImage owner )
			{
				// Each TextureImage lazily creates one collection through its Images property. The
				// collection reads counts from the owner on every call rather than caching them.
				owner_ = owner;
			}
			#endregion

			#region Fields
			/// <summary>
			/// Every member of the collection reads its counts and images from this owner, so the
			/// collection reflects whatever state the owner is in at the time of each call.
			/// </summary>
			private TextureImage owner_;
			#endregion
		}
	}
}
