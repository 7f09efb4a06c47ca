/*
 * Wraps a native flare object through the GraphicsPINVOKE interop layer. It holds the native
 * pointer in a HandleRef and forwards every property get or set to a native call. A static cache
 * maps native pointers to wrappers, so GetProxy hands back the same managed object for the same
 * pointer. Equality and hashing compare native pointers, not references. The ownership flag
 * decides whether Dispose deletes the native object: wrappers from the public constructor or Clone
 * own it. getCPtrDisown and getCPtrOwn switch that flag when a flare is passed to or taken back
 * from a FlareController.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections.Generic;
using Engine.Math;

namespace Engine.Graphics
{
	public class Flare : IDisposable
	{
		/// <summary>
		/// Cache size limit; when it is reached the whole cache is emptied, not just the oldest
		/// entry, so later lookups may build a second wrapper for a pointer wrapped before.
		/// </summary>
		internal const int maxProxies = 512;
		/// <summary>
		/// Created lazily by GetProxy; keys are native addresses.
		/// </summary>
		private static Dictionary<System.IntPtr, Flare> proxies = null;
		private HandleRef swigCPtr;
		/// <summary>
		/// True when this wrapper must delete the native object in Dispose.
		/// </summary>
		internal bool swigCMemOwn;

		#region Constructor
		internal Flare( System.IntPtr cPtr, bool cMemoryOwn )
		{
			swigCMemOwn = cMemoryOwn;
			swigCPtr = new HandleRef( this, cPtr );
		}

		internal static HandleRef getCPtr( Flare obj )
		{
            // A null wrapper maps to a zero pointer, so it reaches native calls as null.
            return ((object)obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
		}

		public static bool operator ==( Flare lhs, Flare rhs )
		{
			if( System.Object.ReferenceEquals( lhs, rhs ) ) return true;
			if( (object)lhs == null || (object)rhs == null )  return false;
			// Two separate wrappers are equal when they point at the same native object; two
			// disposed wrappers both hold zero and so compare equal.
			return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
		}

		public static bool operator !=( Flare lhs, Flare rhs )
		{
			return !( lhs == rhs );
		}

        public override bool Equals( object other )
        {
            return this == other as Flare;
        }

		public override int GetHashCode()
		{
			// Based on the handle to agree with ==; the value changes once Dispose zeroes the
			// handle.
			return this.swigCPtr.Handle.GetHashCode();
		}

		internal static Flare GetProxy( System.IntPtr cPtr, bool cMemoryOwn )
		{
			// A zero pointer means there is no native object and maps to null.
			if( cPtr == System.IntPtr.Zero )  return null;
			if( proxies == null ) proxies = new Dictionary<System.IntPtr, Flare>( maxProxies );
			Flare proxy;
			// A cached wrapper is returned as it is, so cMemoryOwn applies only to newly made
			// wrappers.
			if( !proxies.TryGetValue( cPtr, out proxy ) )
			{
				proxy = new Flare( cPtr, cMemoryOwn );
				// For example, with 512 entries stored, adding a 513th first empties the cache and
				// leaves 1 entry.
				if( proxies.Count >= maxProxies ) proxies.Clear();
				proxies.Add( cPtr, proxy );
			}
			return proxy;
		}

		// Finalize called by CLR garbage collector only
		~Flare()
		{
			// Makes an owning wrapper delete its native object even if Dispose was never called.
			Dispose();
		}

		// Dispose called by both client code and finalize
		public virtual void Dispose()
		{
			// A zero handle means the wrapper is already disposed, so repeated calls only suppress
			// finalization.
			if( swigCPtr.Handle != System.IntPtr.Zero )
			{
			  // Removed before deletion so a later flare at the same address gets a fresh wrapper.
			  if( proxies != null ) proxies.Remove( this.swigCPtr.Handle );
			  // Only an owning wrapper deletes the native object; the flag is cleared before the
			  // call.
			  if( swigCMemOwn )
			  {
				swigCMemOwn = false;
				GraphicsPINVOKE.delete_Flare( swigCPtr );
			  }
			  // Zeroing the handle makes later calls skip this block.
			  swigCPtr = new HandleRef( null, System.IntPtr.Zero );
			}
			GC.SuppressFinalize(this);
		}

		internal static HandleRef getCPtrDisown( Flare obj )
		{
			if( (object)obj == null )
			{
				return new HandleRef( null, System.IntPtr.Zero );
			}
			else
			{
				// Only a flare whose native object has no owner is disowned; one that already has
				// an owner keeps its flag.
				if( obj.HasOwner == false ) obj.swigCMemOwn = false;
				return obj.swigCPtr;
			}
		}

		internal static HandleRef getCPtrOwn( Flare obj, FlareController owner )
		{
			if( (object)obj == null )
			{
				return new HandleRef( null, System.IntPtr.Zero );
			}
			else
			{
				// Ownership returns to the wrapper only if the native flare's owner is exactly the
				// given controller; otherwise the flag stays as it was.
				if( GraphicsPINVOKE.Flare_GetOwner( obj.swigCPtr ) == FlareController.getCPtr( owner ).Handle ) obj.swigCMemOwn = true;
				return obj.swigCPtr;
			}
		}

		/// <summary>
		/// HasOwner and Owner ask the native object on each read and are hidden from property
		/// browsers.
		/// </summary>
		[Browsable( false )]
		public bool HasOwner
		{
			get { return InternalHasOwner(); }
		}

		[Browsable( false )]
		public FlareController Owner
		{
			get { return GetOwner(); }
		}
		#endregion

		#region Properties
		/// <summary>
		/// Each property reads or writes native state directly, so no managed copy can fall out of
		/// step.
		/// </summary>
		public Vector3 Position
		{
			get { return GetPosition(); }
			set { SetPosition( value ); }
		}

		public float Size
		{
			get { return GetSize(); }
			set { SetSize( value ); }
		}

		public float SecondaryOffset
		{
			get { return GetSecondaryOffset(); }
			set { SetSecondaryOffset( value ); }
		}

		public float Brightness
		{
			get { return GetBrightness(); }
			set { SetBrightness( value ); }
		}

		[Browsable( false )]
		public Vector2 MinMapCoord
		{
			get { return GetMinMapCoord(); }
			set { SetMinMapCoord( value ); }
		}

		[Browsable( false )]
		public Vector2 MaxMapCoord
		{
			get { return GetMaxMapCoord(); }
			set { SetMaxMapCoord( value ); }
		}

		/// <summary>
		/// Names a designer editor type, by assembly-qualified string, for this boolean in property
		/// grids.
		/// </summary>
		[Editor( "Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool RelativeToCamera
		{
			get { return IsRelativeToCamera(); }
			set { SetRelativeToCamera( value ); }
		}

		[Editor( "Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool FadeWithDistance
		{
			get { return GetFadeWithDistance(); }
			set { SetFadeWithDistance( value ); }
		}

		[Editor( "Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool FadeOffScreen
		{
			get { return GetFadeOffScreen(); }
			set { SetFadeOffScreen( value ); }
		}

		[Editor( "Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool FadeBehindObjects
		{
			get { return GetFadeBehindObjects(); }
			set { SetFadeBehindObjects( value ); }
		}
		#endregion

		/// <summary>
		/// Creates a new native flare owned by this wrapper.
		/// </summary>
		public Flare() : this( GraphicsPINVOKE.new_Flare(), true ) { }

		public Flare Clone()
		{
			// The native copy is owned by the returned wrapper, so disposing that wrapper deletes
			// the copy.
			IntPtr cPtr = GraphicsPINVOKE.Flare_Clone( swigCPtr );
			Flare ret = ( cPtr == System.IntPtr.Zero ) ? null : Flare.GetProxy( cPtr, true );
			return ret;
		}

		private bool InternalHasOwner()
		{
			bool ret = GraphicsPINVOKE.Flare_InternalHasOwner( swigCPtr);
			return ret;
		}

		private FlareController GetOwner()
		{
			IntPtr cPtr = GraphicsPINVOKE.Flare_GetOwner( swigCPtr );
			// The owner's wrapper is made non-owning, so disposing it does not delete the
			// controller.
			FlareController ret = ( cPtr == System.IntPtr.Zero ) ? null : FlareController.GetProxy( cPtr, false );
			return ret;
		}

		//Position
		private Vector3 GetPosition()
		{
			return GraphicsPINVOKE.Flare_GetPosition( swigCPtr );
		}

		private void SetPosition( Vector3 position )
		{
			GraphicsPINVOKE.Flare_SetPosition__SWIG_0( swigCPtr, ref position );
		}

		private void SetPosition( float x, float y, float z )
		{
			GraphicsPINVOKE.Flare_SetPosition__SWIG_1( swigCPtr, x, y, z );
		}

		//Size
		private float GetSize()
		{
			float ret = GraphicsPINVOKE.Flare_GetSize( swigCPtr);
			return ret;
		}

		private void SetSize( float size )
		{
			GraphicsPINVOKE.Flare_SetSize( swigCPtr, size );
		}

		//Offset
		private float GetSecondaryOffset()
		{
			float ret = GraphicsPINVOKE.Flare_GetSecondaryOffset( swigCPtr);
			return ret;
		}

		internal void SetSecondaryOffset( float offset )
		{
			GraphicsPINVOKE.Flare_SetSecondaryOffset( swigCPtr, offset );
		}

		//Brightness
		private float GetBrightness()
		{
			float ret = GraphicsPINVOKE.Flare_GetBrightness( swigCPtr);
			return ret;
		}

		private void SetBrightness( float brightness )
		{
			GraphicsPINVOKE.Flare_SetBrightness( swigCPtr, brightness );
		}

		//MapTexCoord
		private Vector2 GetMinMapCoord()
		{
			return GraphicsPINVOKE.Flare_GetMinMapCoord( swigCPtr );
		}

		private void SetMinMapCoord( Vector2 mapCoord )
		{
			GraphicsPINVOKE.Flare_SetMinMapCoord__SWIG_0( swigCPtr, ref mapCoord );
		}

		private void SetMinMapCoord( float u, float v )
		{
			GraphicsPINVOKE.Flare_SetMinMapCoord__SWIG_1( swigCPtr, u, v );
		}

		private Vector2 GetMaxMapCoord()
		{
			return GraphicsPINVOKE.Flare_GetMaxMapCoord( swigCPtr );
		}

		private void SetMaxMapCoord( Vector2 mapCoord )
		{
			GraphicsPINVOKE.Flare_SetMaxMapCoord__SWIG_0( swigCPtr, ref mapCoord );
		}

		private void SetMaxMapCoord( float u,  float v )
		{
			GraphicsPINVOKE.Flare_SetMaxMapCoord__SWIG_1( swigCPtr, u, v );
		}

		//Relative
		private bool IsRelativeToCamera()
		{
			bool ret = GraphicsPINVOKE.Flare_IsRelativeToCamera( swigCPtr);
			return ret;
		}

		private void SetRelativeToCamera( bool relative )
		{
			GraphicsPINVOKE.Flare_SetRelativeToCamera( swigCPtr, relative );
		}

		//FadeWithDistance
		private bool GetFadeWithDistance()
		{
			bool ret = GraphicsPINVOKE.Flare_GetFadeWithDistance( swigCPtr);
			return ret;
		}

		private void SetFadeWithDistance( bool fade )
		{
			GraphicsPINVOKE.Flare_SetFadeWithDistance( swigCPtr, fade );
		}

		//FadeOffScreen
		private bool GetFadeOffScreen()
		{
			bool ret = GraphicsPINVOKE.Flare_GetFadeOffScreen( swigCPtr);
			return ret;
		}

		private void SetFadeOffScreen( bool fade )
		{
			GraphicsPINVOKE.Flare_SetFadeOffScreen( swigCPtr, fade );
		}

		//FadeBehindObjects
		private bool GetFadeBehindObjects()
		{
			bool ret = GraphicsPINVOKE.Flare_GetFadeBehindObjects( swigCPtr);
			return ret;
		}

		private void SetFadeBehindObjects( bool fade )
		{
			GraphicsPINVOKE.Flare_SetFadeBehindObjects( swigCPtr, fade );
		}
	}
}
