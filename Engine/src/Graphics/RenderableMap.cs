/*
 * Wraps a native renderable map, a RenderBuffer subclass, for interop. The constructors create
 * native objects, optionally with a size, a pixel or depth-stencil format and automatic mipmaps.
 * GetProxy returns one cached managed wrapper per native pointer. The cache is shared under
 * proxiesLock. Dispose removes this wrapper from the cache, deletes the native object when owned,
 * then calls the base Dispose.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace Engine.Graphics
{
	/// <summary>
	/// MapConverter and the named designer editor control how the map is shown and edited in
	/// property grids.
	/// </summary>
	[TypeConverter( typeof( Engine.Graphics.MapConverter ) )]
	[Editor( "Gde.Controls.MapEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
	public class RenderableMap : RenderBuffer
	{
		private static Dictionary<System.IntPtr, RenderableMap> proxies = null;
		private static readonly object proxiesLock = new object();
		/// <summary>
		/// Pointer to the derived native type; the base class is given the upcast pointer instead.
		/// </summary>
		private System.Runtime.InteropServices.HandleRef swigCPtr;

		#region Constructor
		/// <summary>
		/// The upcast pointer goes to RenderBuffer so base-class calls get their own type; the
		/// ownership flag is stored in the base class.
		/// </summary>
		internal RenderableMap( System.IntPtr cPtr, bool cMemoryOwn ) : base( GraphicsPINVOKE.RenderableMap_SWIGUpcast( cPtr ), cMemoryOwn )
		{
			swigCPtr = new System.Runtime.InteropServices.HandleRef( this, cPtr );
		}

		internal static System.Runtime.InteropServices.HandleRef getCPtr( RenderableMap obj )
		{
			return ( (object)obj == null ) ? new System.Runtime.InteropServices.HandleRef( null, System.IntPtr.Zero ) : obj.swigCPtr;
		}

		public static bool operator ==( RenderableMap lhs, RenderableMap rhs )
		{
			if( System.Object.ReferenceEquals( lhs, rhs ) ) return true;
			if( (object)lhs == null || (object)rhs == null )  return false;
			return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
		}

		public static bool operator !=( RenderableMap lhs, RenderableMap rhs )
		{
			return !( lhs == rhs );
		}

        public override bool Equals( object other )
        {
            return this == other as RenderableMap;
        }

		public override int GetHashCode()
		{
			return swigCPtr.Handle.GetHashCode();
		}

		internal static RenderableMap GetProxy( System.IntPtr cPtr, bool cMemoryOwn )
		{
			if( cPtr == System.IntPtr.Zero )  return null;
			// The lock makes lookup, creation and insertion one step, so two threads asking for
			// the same pointer get one wrapper.
			lock( proxiesLock )
			{
				if( proxies == null ) proxies = new Dictionary<System.IntPtr, RenderableMap>( maxProxies );
				RenderableMap proxy;
				if( !proxies.TryGetValue( cPtr, out proxy ) )
				{
					proxy = new RenderableMap( cPtr, cMemoryOwn );
					// A full cache is emptied entirely before the new entry is added.
					if( proxies.Count >= maxProxies )  proxies.Clear();
					proxies.Add( cPtr, proxy );
				}
				return proxy;
			}
		}

		// Finalize called by CLR garbage collector only
		~RenderableMap()
		{
			Dispose();
		}

		// Dispose called by both client code and finalize
		public override void Dispose()
		{
			if( swigCPtr.Handle != System.IntPtr.Zero )
			{
				lock( proxiesLock )
				{
					RenderableMap cached;
					// Removes the entry only if it is this wrapper; after a cache clear another
					// wrapper may hold the key and must stay.
					if( proxies != null && proxies.TryGetValue( swigCPtr.Handle, out cached ) && System.Object.ReferenceEquals( cached, this ) ) proxies.Remove( swigCPtr.Handle );
				}
				if( swigCMemOwn )
				{
					// Clearing the shared flag before the delete means the base Dispose below sees
					// a non-owning object.
					swigCMemOwn = false;
					GraphicsPINVOKE.delete_RenderableMap( swigCPtr );
				}
				swigCPtr = new System.Runtime.InteropServices.HandleRef( null, System.IntPtr.Zero );
			}
			GC.SuppressFinalize( this );
			// Runs last, so the base handles its own cleanup after the derived cleanup.
			base.Dispose();
		}

		public RenderableMap() : this( GraphicsPINVOKE.new_RenderableMap__SWIG_0(), true ) { }

		/// <summary>
		/// The format enum is passed to the native call as its integer value.
		/// </summary>
		public RenderableMap( int width, int height, PixelFormat format, bool autoMipmaps ) : this( GraphicsPINVOKE.new_RenderableMap__SWIG_1( width, height, (int)format, autoMipmaps ), true ) { }

		public RenderableMap( int width, int height, PixelFormat format ) : this( GraphicsPINVOKE.new_RenderableMap__SWIG_2( width, height, (int)format ), true ) { }

		public RenderableMap( int width, int height, DepthStencilFormat format, bool autoMipmaps ) : this( GraphicsPINVOKE.new_RenderableMap__SWIG_3( width, height, (int)format, autoMipmaps ), true ) { }

		public RenderableMap( int width, int height, DepthStencilFormat format ) : this( GraphicsPINVOKE.new_RenderableMap__SWIG_4( width, height, (int)format ), true ) { }
		#endregion

		public override Map Clone()
		{
			IntPtr cPtr = GraphicsPINVOKE.RenderableMap_Clone( swigCPtr );
			// Returned as Map; the copy is owned by the new wrapper.
			RenderableMap ret = ( cPtr == System.IntPtr.Zero ) ? null : RenderableMap.GetProxy( cPtr, true );
			return ret;
		}
	}
}
