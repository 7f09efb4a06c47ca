using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;

using Engine.Math;
using Engine.Imaging;
using Engine.Framework;
using System.Runtime.InteropServices;

namespace Engine.Graphics
{
	/// <summary>
	/// An Emitter is an object that is used to emit particles in a ParticleSystem. It
	/// essentially serves as a particle generator, defines the particle distribution in
	/// space, the initial condition and velocity of particles, their lifetime and size,
	/// their orientation, color, opacity and texture, blend mode with the scene etc.
	/// </summary>
	/// <remarks>
	/// The particle properties define how particles are ejected, how they move, how they
	/// are drawn. In addition to the geometric properties there are physical properties
	/// as well. A particle has a mass. The mass is used when determining the forces
	/// acting on a particle. An emitter influenced by gravity will emit particles that
	/// fall to the ground under the pull of gravity. An emitter also has other forces
	/// associated with it for simulating more complicated effects, such as thrust on a
	/// spacecraft, or wind on light particles like dust or leaves.
	/// </remarks>
	[SerializableType]
	public class Emitter : IDisposable
	{
		#region SWIG-specific members

		/// <summary>
		/// Holds only non-owning wrappers, keyed by native pointer.
		/// </summary>
		static Dictionary<IntPtr, Emitter> proxies;

		/// <summary>
		/// HandleRef keeps this wrapper reachable until a native call that receives it returns.
		/// This stops the finalizer from deleting the object during the call.
		/// </summary>
		HandleRef swigCPtr;

		[EditorBrowsable( EditorBrowsableState.Never )]
		internal bool swigCMemOwn;
		/// <summary>
		/// The finalizer only matters for owning wrappers, since Dispose(false) deletes nothing
		/// otherwise. Non-owning wrappers therefore opt out of finalization here, and OwnCMemory
		/// opts them back in.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal Emitter( IntPtr cPtr, bool cMemoryOwn )
		{
			swigCMemOwn = cMemoryOwn;
			swigCPtr = new HandleRef( this, cPtr );
			if ( !swigCMemOwn )
				GC.SuppressFinalize( this );
		}

		/// <summary>
		/// A null wrapper yields a zero handle instead of throwing.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal static HandleRef GetCPtr( Emitter obj )
		{
			return ( obj == null ) ? new HandleRef( null, IntPtr.Zero ) : obj.swigCPtr;
		}

		/// <summary>
		/// Makes a non-owning wrapper the owner of its native object. It leaves the proxy cache
		/// first, because GetProxy hands cached wrappers to any caller asking for a non-owning one.
		/// The finalizer is re-registered because the constructor or DisownCMemory suppressed it.
		/// Calling this on an owning wrapper does nothing.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal void OwnCMemory()
		{
			if ( !swigCMemOwn )
			{
				InvalidateProxy( swigCPtr.Handle );
				swigCMemOwn = true;
				GC.ReRegisterForFinalize( this );
			}
		}

		/// <summary>
		/// Afterwards the finalizer no longer deletes the native object. Calling this on a
		/// non-owning wrapper does nothing.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal void DisownCMemory()
		{
			if ( swigCMemOwn )
			{
				swigCMemOwn = false;
				GC.SuppressFinalize( this );
			}
		}

		public void Dispose()
		{
			// Ownership and the handle are read before Dispose(true), which zeroes both. Without
			// these copies the code below could not tell whether the native object was owned, nor
			// which cache entry to drop.
			bool owned = swigCMemOwn;
			IntPtr handle = this.swigCPtr.Handle;
			Dispose( true );
			// An owned wrapper is never put in the proxy cache, so only its finalizer needs
			// cancelling. A non-owning wrapper may sit in the cache under its old handle, and it
			// is removed so GetProxy cannot hand it out again after disposal.
			if ( owned )
				GC.SuppressFinalize( this );
			else
				InvalidateProxy( handle );
		}

		protected virtual void Dispose( bool disposing )
		{
			if ( swigCPtr.Handle != IntPtr.Zero )
			{
				// The native object is deleted only when this wrapper owns it, whether the call
				// comes from an explicit Dispose or from the finalizer.
				if ( swigCMemOwn )
				{
					Delete();
					swigCMemOwn = false;
				}
				// A zero handle makes IsDisposed true and turns any later Dispose or finalizer run
				// into a no-op. Every native call made after this point receives a zero handle.
				swigCPtr = new HandleRef( null, IntPtr.Zero );
			}
		}

		/// <summary>
		/// This becomes true after Dispose and stays true. Every property read or written after
		/// that passes a zero handle to the native layer.
		/// </summary>
		[Browsable( false )]
		[NonSerializable]
		public bool IsDisposed
		{
			get
			{
				return swigCPtr.Handle == IntPtr.Zero;
			}
		}

		/// <summary>
		/// Equality is by native handle. Two distinct wrappers of the same native object compare
		/// equal, as happens after a cache clear or when one wrapper owns the object and another
		/// does not. Two disposed wrappers both hold a zero handle and so compare equal.
		/// </summary>
		public static bool operator ==( Emitter lhs, Emitter rhs )
		{
			if ( Object.ReferenceEquals( lhs, rhs ) )
				return true;
			if ( (object)lhs == null || (object)rhs == null )
				return false;
			return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
		}

		public static bool operator !=( Emitter lhs, Emitter rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object other )
		{
			// A non-Emitter argument becomes null through the cast, and a live instance never
			// equals null.
			return this == ( other as Emitter );
		}

		/// <summary>
		/// Hashes the same handle that == compares, so wrappers that compare equal also hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return swigCPtr.Handle.GetHashCode();
		}

		/// <summary>
		/// Owning wrappers are never cached. Each call with cMemoryOwn true builds a new wrapper,
		/// so that wrapper is the only one whose finalizer deletes the native object. Non-owning
		/// wrappers are cached by native pointer, so repeated lookups return the same managed
		/// object while it stays in the cache.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal static Emitter GetProxy( IntPtr cPtr, bool cMemoryOwn )
		{
			// Shouldn't ever be called with a null underlying native pointer
			if ( cPtr == IntPtr.Zero )
				return null;

			// Check whether C# wrapper already exists
			if ( cMemoryOwn )
				return new Emitter( cPtr, cMemoryOwn );
			else
			{
				if ( proxies == null )
					proxies = new Dictionary<IntPtr, Emitter>();
				Emitter obj;
				if ( !proxies.TryGetValue( cPtr, out obj ) )
				{
					// Once the cache holds 1024 entries it is emptied completely before this entry
					// is added. A later lookup for an evicted pointer then yields a new wrapper,
					// so wrapper identity is not stable. That is why == compares native handles
					// instead of references.
					obj = new Emitter( cPtr, false );

					// Simple trimming algorithm.
					if ( proxies.Count >= 1024 )
						proxies.Clear();

					proxies.Add( cPtr, obj );
				}
				return obj;
			}

		}

		/// <summary>
		/// Removes whatever wrapper is cached under the pointer. A zero pointer or a cache that was
		/// never created is ignored.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal virtual void InvalidateProxy( IntPtr cPtr )
		{
			// Remove old proxy
			if ( cPtr != IntPtr.Zero && proxies != null )
				proxies.Remove( cPtr );
		}

		/// <summary>
		/// This only runs for wrappers that own their native object, since all others suppress
		/// finalization. It passes false so a non-owned object is left alone.
		/// </summary>
		~Emitter()
		{
			Dispose( false );
		}

		internal virtual void Delete()
		{
			Intermediary.delete_Emitter( swigCPtr );
		}


		/// <summary>
		/// Gives up ownership only when this wrapper owns the object and the object has no owner
		/// yet. An emitter already held by a particle system keeps its ownership flag and just
		/// returns its pointer. A null wrapper yields a zero handle.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal static HandleRef GetCPtrAndDisownCMemory( Emitter obj )
		{
			if ( obj == null )
				return new HandleRef( null, IntPtr.Zero );

			HandleRef swigCPtr = obj.swigCPtr;

			if ( obj.swigCMemOwn )
			{
				if ( !obj.HasOwner )
				{
					obj.DisownCMemory();
					return swigCPtr;
				}
			}
			return swigCPtr;
		}

		/// <summary>
		/// Takes ownership back only when the wrapper does not already own the object and the
		/// native owner pointer equals the handle of owner. A null owner maps to a zero handle, so
		/// it matches an emitter whose native owner is zero.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal static HandleRef GetCPtrAndOwnCMemory( Emitter obj, ParticleSystem owner )
		{
			if ( obj == null )
				return new HandleRef( null, IntPtr.Zero );

			HandleRef swigCPtr = obj.swigCPtr;

			if ( !obj.swigCMemOwn )
			{
				if ( Intermediary.Emitter_GetOwner( obj.swigCPtr ) == ParticleSystem.GetCPtr( owner ).Handle )
				{
					obj.OwnCMemory();
					return swigCPtr;
				}
			}
			return swigCPtr;
		}

		#endregion


		#region Basic

		[Category("Basic")]
		public string Name
		{
			get
			{
				return GetName();
			}
			set
			{
				SetName( value );
			}
		}

		[Category("Basic")]
		[DisplayName("Group")]
		public string GroupName
		{
			get
			{
				return GetGroupName();
			}
			set
			{
				SetGroupName( value );
			}
		}

		/// <summary>
		/// Hidden from the grid and from serialization because it only reports native state.
		/// GetCPtrAndDisownCMemory reads it to decide whether ownership can be given up.
		/// </summary>
		[NonSerializable]
		[Browsable( false )]
		public bool HasOwner
		{
			get
			{
				return InternalHasOwner();
			}
		}

		/// <summary>
		/// The wrapper returned is non-owning, so letting it go never deletes the particle system.
		/// </summary>
		[Browsable( false )]
		[NonSerializable]
		public ParticleSystem Owner
		{
			get
			{
				return GetOwner();
			}
		}

		#endregion


		#region Motion

		[Category("Motion")]
		public YawPitchRoll BasisYawPitchRoll
		{
			get
			{
				return GetBasisYawPitchRoll();
			}
			set
			{
				SetBasisYawPitchRoll( value );
			}
		}

		[NonSerializable]
		[Browsable( false )]
		public Matrix3 Basis
		{
			get
			{
				return GetBasis();
			}
			set
			{
				SetBasis( value );
			}
		}

		[NonSerializable]
		[Browsable( false )]
		public Vector3 Direction
		{
			get
			{
				return GetDirection();
			}
			set
			{
				SetDirection( value );
			}
		}

		[Category("Motion")]
		public Vector3 Origin
		{
			get
			{
				return GetOrigin();
			}
			set
			{
				SetOrigin( value );
			}
		}

		[Category("Motion")]
		public EmissionMode EmissionMode
		{
			get
			{
				return GetEmissionMode();
			}
			set
			{
				SetEmissionMode( value );
			}
		}

		[Category("Appearance")]
		public EmitterShape EmitterShape
		{
			get
			{
				return GetEmitterShape();
			}
			set
			{
				SetEmitterShape( value );
			}
		}

		[Browsable( false )]
		public Vector3 EmitterSize
		{
			get
			{
				return GetEmitterSize();
			}
			set
			{
				SetEmitterSize( value );
			}
		}

		[NonSerializable]
		[Category("Motion")]
		public float EmitterRadius
		{
			get
			{
				return GetEmitterRadius();
			}
			set
			{
				SetEmitterRadius( value );
			}
		}

		[Category("Motion")]
		[TypeConverter( typeof( DegreeConverter ) )]
		[FullAngle]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public float EjectionAngle
		{
			get
			{
				return GetEjectionAngle();
			}
			set
			{
				SetEjectionAngle( value );
			}
		}

		#endregion


		#region Appearance

		[Category("Appearance")]
		public float Lifetime
		{
			get
			{
				return GetLifetime();
			}
			set
			{
				SetLifetime( value );
			}
		}

		[Category("Appearance")]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Percentage]
		public float LifetimeVariance
		{
			get
			{
				return GetLifetimeVariance();
			}
			set
			{
				SetLifetimeVariance( value );
			}
		}

		[Category("Motion")]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool InfluencedByGravity
		{
			get
			{
				return IsInfluencedByGravity();
			}
			set
			{
				SetInfluencedByGravity( value );
			}
		}

		[Category("Motion")]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool AllAtOnce
		{
			get
			{
				return GetAllAtOnce();
			}
			set
			{
				SetAllAtOnce( value );
			}
		}

		[Category("Motion")]
		public Vector3 LocalForce
		{
			get
			{
				return GetLocalForce();
			}
			set
			{
				SetLocalForce( value );
			}
		}

		[Category("Motion")]
		public float ViscousDrag
		{
			get
			{
				return GetViscousDrag();
			}
			set
			{
				SetViscousDrag( value );
			}
		}

		[Category("Appearance")]
		public int EmissionRate
		{
			get
			{
				return GetEmissionRate();
			}
			set
			{
				SetEmissionRate( value );
			}
		}

		[Category("Motion")]
		public float ParticleMass
		{
			get
			{
				return GetParticleMass();
			}
			set
			{
				SetParticleMass( value );
			}
		}

		[Category("Motion")]
		public float InitialSpeed
		{
			get
			{
				return GetInitialSpeed();
			}
			set
			{
				SetInitialSpeed( value );
			}
		}

		/// <summary>
		/// The value is a percentage of InitialSpeed. With an InitialSpeed of 10 and a variance of
		/// 20, initial speeds fall between 8 and 12.
		/// </summary>
		[Category("Motion")]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Percentage]
		public float InitialSpeedVariance
		{
			get
			{
				return GetInitialSpeedVariance();
			}
			set
			{
				SetInitialSpeedVariance( value );
			}
		}

		[Category("Motion")]
		public YawPitchRoll Spin
		{
			get
			{
				return GetSpin();
			}
			set
			{
				SetSpin( value );
			}
		}

		[Category("Motion")]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Percentage]
		public float SpinVariance
		{
			get
			{
				return GetSpinVariance();
			}
			set
			{
				SetSpinVariance( value );
			}
		}

		#endregion


		#region Appearance

		[Category("Appearance")]
		public float ParticleSize
		{
			get
			{
				return GetParticleSize();
			}
			set
			{
				SetParticleSize( value );
			}
		}

		/// <summary>
		/// The value is a percentage of ParticleSize. With a size of 2 and a variance of 50,
		/// particle sizes fall between 1 and 3.
		/// </summary>
		[Category("Appearance")]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Percentage]
		public float ParticleSizeVariance
		{
			get
			{
				return GetParticleSizeVariance();
			}
			set
			{
				SetParticleSizeVariance( value );
			}
		}

		[Category("Appearance")]
		public Bezier ParticleSizeCurve
		{
			get
			{
				return GetParticleSizeCurve();
			}
			set
			{
				SetParticleSizeCurve( value );
			}
		}

		#endregion


		#region Material

		[Category("Material")]
		public Color3 Color
		{
			get
			{
				return GetColor();
			}
			set
			{
				SetColor( value );
			}
		}

		/// <summary>
		/// The value is a percentage of the base hue. With a hue of 0.5 and a variance of 10, hues
		/// fall between 0.45 and 0.55.
		/// </summary>
		[Category("Material")]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Percentage]
		public float HueVariance
		{
			get
			{
				return GetHueVariance();
			}
			set
			{
				SetHueVariance( value );
			}
		}

		[Category("Material")]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Percentage]
		public float SaturationVariance
		{
			get
			{
				return GetSaturationVariance();
			}
			set
			{
				SetSaturationVariance( value );
			}
		}

		[Category("Material")]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Percentage]
		public float BrightnessVariance
		{
			get
			{
				return GetBrightnessVariance();
			}
			set
			{
				SetBrightnessVariance( value );
			}
		}

		[Category("Material")]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Percentage]
		public float Opacity
		{
			get
			{
				return GetOpacity();
			}
			set
			{
				SetOpacity( value );
			}
		}

		/// <summary>
		/// The value is a percentage of Opacity. With an opacity of 0.8 and a variance of 25,
		/// opacities fall between 0.6 and 1.0.
		/// </summary>
		[Category("Material")]
		[TypeConverter( typeof( PercentageConverter ) )]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Percentage]
		public float OpacityVariance
		{
			get
			{
				return GetOpacityVariance();
			}
			set
			{
				SetOpacityVariance( value );
			}
		}

		[Category("Material")]
		public Bezier OpacityCurve
		{
			get
			{
				return GetOpacityCurve();
			}
			set
			{
				SetOpacityCurve( value );
			}
		}

		[Browsable( false )]
		public int ImageIndex
		{
			get
			{
				return GetImageIndex();
			}
			set
			{
				SetImageIndex( value );
			}
		}

		[Category("Material")]
		[DisplayName("Image")]
		[TypeConverter( typeof( ImageNameConverter ) )]
		[Editor( "Gde.Editors.EmitterImageEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public string ImageName
		{
			get
			{
				return GetImageName();
			}
			set
			{
				SetImageName( value );
			}
		}

		[NonSerializable]
		[Browsable( false )]
		public Vector2 MinMapCoord
		{
			get
			{
				return GetMinMapCoord();
			}
			set
			{
				SetMinMapCoord( value );
			}
		}

		[NonSerializable]
		[Browsable( false )]
		public Vector2 MaxMapCoord
		{
			get
			{
				return GetMaxMapCoord();
			}
			set
			{
				SetMaxMapCoord( value );
			}
		}

		[Browsable( false )]
		public AxisAlignedRectangle MapCoords
		{
			get
			{
				return GetMapCoords();
			}
			set
			{
				SetMapCoords( value );
			}
		}

		[Category("Material")]
		public int FrameCount
		{
			get
			{
				return GetFrameCount();
			}
			set
			{
				SetFrameCount( value );
			}
		}

		[Category("Material")]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool RandomlyFlipHorizontal
		{
			get
			{
				return GetRandomlyFlipHorizontal();
			}
			set
			{
				SetRandomlyFlipHorizontal( value );
			}
		}

		[Category("Material")]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool RandomlyFlipVertical
		{
			get
			{
				return GetRandomlyFlipVertical();
			}
			set
			{
				SetRandomlyFlipVertical( value );
			}
		}

		[Category("Appearance")]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool FaceCamera
		{
			get
			{
				return GetFaceCamera();
			}
			set
			{
				SetFaceCamera( value );
			}
		}

		[Category("Material")]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool AdditiveBlending
		{
			get
			{
				return GetAdditiveBlending();
			}
			set
			{
				SetAdditiveBlending( value );
			}
		}

		#endregion


		#region Spatial

		[NonSerializable]
		[Browsable( false )]
		public AffineTransform Transformation
		{
			get
			{
				return GetTransformation();
			}
			set
			{
				SetTransformation( value );
			}
		}

		[NonSerializable]
		[Browsable( false )]
		public Matrix3 Orientation
		{
			get
			{
				return GetOrientation();
			}
			set
			{
				SetOrientation( value );
			}
		}

		[NonSerializable]
		[Browsable( false )]
		public Vector3 Position
		{
			get
			{
				return GetPosition();
			}
			set
			{
				SetPosition( value );
			}
		}

		[Browsable( false )]
		[NonSerializable]
		public AffineTransform WorldTransformation
		{
			get
			{
				return GetWorldTransformation();
			}
		}

		[Browsable( false )]
		[NonSerializable]
		public Matrix3 WorldOrientation
		{
			get
			{
				return GetWorldOrientation();
			}
		}

		[NonSerializable]
		[Browsable(false)]
		public Vector3 WorldPosition
		{
			get
			{
				return GetWorldPosition();
			}
		}

		[Browsable( false )]
		[NonSerializable]
		public SpatialObject Parent
		{
			get
			{
				return GetParent();
			}
			set
			{
				// The comparison uses handle equality, so assigning the current parent does
				// nothing, even when it is passed through a different wrapper.
				if ( value != GetParent() )
				{
					// Null is always accepted and detaches the emitter.
					if ( value == null )
					{
						SetParent( value );
						return;
					}

					// A non-null parent is accepted only when the emitter belongs to a particle
					// system that itself has an owner. In every other case control falls through
					// to the exception below.
					if ( HasOwner && GetOwner().HasOwner )
					{
						// The new parent must descend from the object that owns
						// this emitter's particle system.
						SpatialObject siblingOwner = GetOwner().Owner;
						// The walk compares each ancestor's owner, starting with the new parent's
						// own owner. So the particle system's owner is not itself an accepted
						// parent. The walk stops at the first object without an owner.
						for ( SpatialObject ancestor = value; ancestor.HasOwner; ancestor = ancestor.Owner )
						{
							if ( ancestor.Owner == siblingOwner )
							{
								SetParent( value );
								return;
							}
						}
					}

					// Thrown for any rejected parent. The current parent is left unchanged.
					throw new InvalidOperationException();
				}
			}
		}

		[Browsable( false )]
		[NonSerializable]
		public Vector3 Velocity
		{
			get
			{
				return GetVelocity();
			}
			set
			{
				SetVelocity( value );
			}
		}

		[Browsable( false )]
		[NonSerializable]
		public int ParticleCount
		{
			get
			{
				return GetParticleCount();
			}
		}

		[Browsable( false )]
		[NonSerializable]
		public AxisAlignedBox WorldAxisAlignedBoundingBox
		{
			get
			{
				return GetWorldAxisAlignedBoundingBox();
			}
		}

		#endregion


		#region State

		[Browsable( false )]
		[NonSerializable]
		public bool IsActive
		{
			get
			{
				return IsActive_();
			}
		}

		#endregion


		#region Construction

		/// <overloads><summary>
		/// Creates a new Emitter instance.
		/// </summary></overloads>
		/// <summary>
		/// Creates a new Emitter instance.
		/// </summary>
		/// <param name="name">Name for the new Emitter instance.</param>
		public Emitter( string name )
			: this( Intermediary.new_Emitter__SWIG_0( name ), true )
		{
		}

		/// <summary>
		/// Creates a new Emitter instance.
		/// </summary>
		public Emitter()
			: this( Intermediary.new_Emitter__SWIG_1(), true )
		{
		}

		/// <summary>
		/// Creates a new Emitter instance.
		/// </summary>
		/// <param name="name">Name for the new Emitter instance.</param>
		/// <param name="group">Group to which the new Emitter belongs.</param>
		public Emitter( string name, string group )
			: this( Intermediary.new_Emitter__SWIG_2( name, group ), true )
		{
		}

		/// <summary>
		/// Clones this instance of Emitter.
		/// </summary>
		/// <remarks>
		/// The cloned instance is not attached to any parent nor does it have owner.
		/// </remarks>
		public Emitter Clone()
		{
			// The clone's wrapper owns its native object, so that object is deleted when the
			// wrapper is disposed or finalized unless ownership is handed on. A zero result yields
			// null.
			IntPtr ret = Intermediary.Emitter_Clone( swigCPtr );
			Emitter clone = ( ret == IntPtr.Zero ) ? null : Emitter.GetProxy( ret, true );
			return clone;
		}

		#endregion


		#region Basic

		/// <summary>
		/// Copies the native null-terminated string into a managed string using the system default
		/// code page. The managed string does not change when the native name changes later. The
		/// group and image name getters work the same way.
		/// </summary>
		private unsafe string GetName()
		{
			return new string( (sbyte*) Intermediary.Emitter_GetName( swigCPtr ).ToPointer() );
		}

		private void SetName( string name )
		{
			Intermediary.Emitter_SetName( swigCPtr, name );
		}

		private unsafe string GetGroupName()
		{
			return new string( (sbyte*) Intermediary.Emitter_GetGroupName( swigCPtr ).ToPointer() );
		}

		private void SetGroupName( string group )
		{
			Intermediary.Emitter_SetGroupName( swigCPtr, group );
		}

		private bool InternalHasOwner()
		{
			bool ret = Intermediary.Emitter_InternalHasOwner( swigCPtr );
			return ret;
		}

		/// <summary>
		/// The returned wrapper is non-owning and may be a cached one, so its finalizer does not
		/// delete the particle system. A zero pointer means there is no owner and becomes null.
		/// </summary>
		private ParticleSystem GetOwner()
		{
			IntPtr ret = Intermediary.Emitter_GetOwner( swigCPtr );
			ParticleSystem owner = ( ret == IntPtr.Zero ) ? null : ParticleSystem.GetProxy( ret, false );
			return owner;
		}

		#endregion


		#region Motion

		private YawPitchRoll GetBasisYawPitchRoll()
		{
			return Intermediary.Emitter_GetBasisYawPitchRoll( swigCPtr );
		}

		private void SetBasisYawPitchRoll( YawPitchRoll rotation )
		{
			Intermediary.Emitter_SetBasisYawPitchRoll( swigCPtr, ref rotation );
		}

		private Matrix3 GetBasis()
		{
			return Intermediary.Emitter_GetBasis( swigCPtr );
		}

		private void SetBasis( Matrix3 basis )
		{
			Intermediary.Emitter_SetBasis( swigCPtr, ref basis );
		}

		private Vector3 GetDirection()
		{
			return Intermediary.Emitter_GetDirection( swigCPtr );
		}

		private void SetDirection( Vector3 direction )
		{
			Intermediary.Emitter_SetDirection( swigCPtr, ref direction );
		}

		private Vector3 GetOrigin()
		{
			return Intermediary.Emitter_GetOrigin( swigCPtr );
		}

		private void SetOrigin( Vector3 origin )
		{
			Intermediary.Emitter_SetOrigin( swigCPtr, ref origin );
		}

		/// <summary>
		/// Gets the current EmissionMode.
		/// </summary>
		private EmissionMode GetEmissionMode()
		{
			// A native value with no matching enum member still converts without error, and the
			// result is not checked here.
			return (EmissionMode) Intermediary.Emitter_GetEmissionMode( swigCPtr );
		}

		/// <summary>
		/// Sets the current EmissionMode; either constant or bursting.
		/// </summary>
		/// <param name="mode">New emission mode.</param>
		/// <remarks>
		/// An emitter ejects particles either at a constant rate or in a bursting mode.
		/// </remarks>
		private void SetEmissionMode( EmissionMode mode )
		{
			// The enum travels as its integer value, so its member values have to match the native
			// ones. The same applies to EmitterShape.
			Intermediary.Emitter_SetEmissionMode( swigCPtr, (int) mode );
		}

		private EmitterShape GetEmitterShape()
		{
			return (EmitterShape) Intermediary.Emitter_GetEmitterShape( swigCPtr );
		}

		private void SetEmitterShape( EmitterShape shape )
		{
			Intermediary.Emitter_SetEmitterShape( swigCPtr, (int) shape );
		}

		private Vector3 GetEmitterSize()
		{
			return Intermediary.Emitter_GetEmitterSize( swigCPtr );
		}

		private void SetEmitterSize( Vector3 size )
		{
			Intermediary.Emitter_SetEmitterSize__SWIG_0( swigCPtr, ref size );
		}

		private void SetEmitterSize( float size )
		{
			Intermediary.Emitter_SetEmitterSize__SWIG_1( swigCPtr, size );
		}

		private float GetEmitterRadius()
		{
			float ret = Intermediary.Emitter_GetEmitterRadius( swigCPtr );
			return ret;
		}

		private void SetEmitterRadius( float radius )
		{
			Intermediary.Emitter_SetEmitterRadius( swigCPtr, radius );
		}

		private float GetEjectionAngle()
		{
			float ret = Intermediary.Emitter_GetEjectionAngle( swigCPtr );
			return ret;
		}

		private void SetEjectionAngle( float angle )
		{
			Intermediary.Emitter_SetEjectionAngle( swigCPtr, angle );
		}

		#endregion


		#region Appearance

		private float GetLifetime()
		{
			float ret = Intermediary.Emitter_GetLifetime( swigCPtr );
			return ret;
		}

		private void SetLifetime( float lifetime )
		{
			Intermediary.Emitter_SetLifetime( swigCPtr, lifetime );
		}

		private float GetLifetimeVariance()
		{
			float ret = Intermediary.Emitter_GetLifetimeVariance( swigCPtr );
			return ret;
		}

		private void SetLifetimeVariance( float variance )
		{
			Intermediary.Emitter_SetLifetimeVariance( swigCPtr, variance );
		}

		private bool GetAllAtOnce()
		{
			bool ret = Intermediary.Emitter_GetAllAtOnce( swigCPtr );
			return ret;
		}

		/// <remarks>
		/// When true, the emitter ejects all its particles at once when the emitter is
		/// in the burst mode; otherwise, the particles are ejected at the rate specified
		/// by the emission rate.
		/// </remarks>
		private void SetAllAtOnce( bool allAtOnce )
		{
			Intermediary.Emitter_SetAllAtOnce( swigCPtr, allAtOnce );
		}

		private bool IsInfluencedByGravity()
		{
			bool ret = Intermediary.Emitter_IsInfluencedByGravity( swigCPtr );
			return ret;
		}

		private void SetInfluencedByGravity( bool influence )
		{
			Intermediary.Emitter_SetInfluencedByGravity( swigCPtr, influence );
		}

		private Vector3 GetLocalForce()
		{
			return Intermediary.Emitter_GetLocalForce( swigCPtr );
		}

		private void SetLocalForce( Vector3 localForce )
		{
			Intermediary.Emitter_SetLocalForce( swigCPtr, ref localForce );
		}

		/// <remarks>
		/// Viscous drag is the force that acts like air resistance to slow a particle
		/// down when it is falling. This is a force acting against the particle's
		/// current velocity almost a coefficient of friction. This force represents
		/// the sum of all of the forces acting on moving particles. ViscousDrag
		/// determines how quickly particles reach a maximum velocity, while particle
		/// mass determines the change in velocity of a force when applied to an object.
		/// Objects with higher mass need a higher force to reach the same velocity as
		/// lighter objects.
		/// </remarks>
		private float GetViscousDrag()
		{
			float ret = Intermediary.Emitter_GetViscousDrag( swigCPtr );
			return ret;
		}

		private void SetViscousDrag( float viscousDrag )
		{
			Intermediary.Emitter_SetViscousDrag( swigCPtr, viscousDrag );
		}

		private int GetEmissionRate()
		{
			int ret = Intermediary.Emitter_GetEmissionRate( swigCPtr );
			return ret;
		}

		private void SetEmissionRate( int rate )
		{
			Intermediary.Emitter_SetEmissionRate( swigCPtr, rate );
		}

		private float GetParticleMass()
		{
			float ret = Intermediary.Emitter_GetParticleMass( swigCPtr );
			return ret;
		}

		/// <remarks>
		/// Particle mass determines how particles interact with other forces, such as
		/// gravity and the environment.
		/// </remarks>
		private void SetParticleMass( float mass )
		{
			Intermediary.Emitter_SetParticleMass( swigCPtr, mass );
		}

		private float GetInitialSpeed()
		{
			float ret = Intermediary.Emitter_GetInitialSpeed( swigCPtr );
			return ret;
		}

		private void SetInitialSpeed( float speed )
		{
			Intermediary.Emitter_SetInitialSpeed( swigCPtr, speed );
		}

		/// <remarks>
		/// Given a random speed s, the speed of each particle will be set to a random
		/// value between s - s * (x / 100) and s + s * (x / 100).
		/// </remarks>
		private float GetInitialSpeedVariance()
		{
			float ret = Intermediary.Emitter_GetInitialSpeedVariance( swigCPtr );
			return ret;
		}

		private void SetInitialSpeedVariance( float variance )
		{
			Intermediary.Emitter_SetInitialSpeedVariance( swigCPtr, variance );
		}

		private YawPitchRoll GetSpin()
		{
			return Intermediary.Emitter_GetSpin( swigCPtr );
		}

		private void SetSpin( YawPitchRoll spin )
		{
			Intermediary.Emitter_SetSpin( swigCPtr, ref spin );
		}

		private float GetSpinVariance()
		{
			float ret = Intermediary.Emitter_GetSpinVariance( swigCPtr );
			return ret;
		}

		private void SetSpinVariance( float variance )
		{
			Intermediary.Emitter_SetSpinVariance( swigCPtr, variance );
		}

		#endregion


		#region Material

		private float GetParticleSize()
		{
			float ret = Intermediary.Emitter_GetParticleSize( swigCPtr );
			return ret;
		}

		private void SetParticleSize( float size )
		{
			Intermediary.Emitter_SetParticleSize( swigCPtr, size );
		}

		/// <remarks>
		/// Given a random size s, the size of each particle will be set to a random
		/// value between s - s * (x / 100) and s + s * (x / 100).
		/// </remarks>
		private float GetParticleSizeVariance()
		{
			float ret = Intermediary.Emitter_GetParticleSizeVariance( swigCPtr );
			return ret;
		}

		private void SetParticleSizeVariance( float variance )
		{
			Intermediary.Emitter_SetParticleSizeVariance( swigCPtr, variance );
		}

		private Bezier GetParticleSizeCurve()
		{
			return Intermediary.Emitter_GetParticleSizeCurve( swigCPtr );
		}

		private void SetParticleSizeCurve( Bezier curve )
		{
			Intermediary.Emitter_SetParticleSizeCurve( swigCPtr, ref curve );
		}

		private Color3 GetColor()
		{
			return Intermediary.Emitter_GetColor( swigCPtr );
		}

		private void SetColor( Color3 color )
		{
			Intermediary.Emitter_SetColor( swigCPtr, ref color );
		}

		private float GetHueVariance()
		{
			float ret = Intermediary.Emitter_GetHueVariance( swigCPtr );
			return ret;
		}

		/// <remarks>
		/// Given a random hue h, the hue of each particle will be set to a random value
		/// between h - h * (x / 100) and h + h * (x / 100).
		/// </remarks>
		private void SetHueVariance( float variance )
		{
			Intermediary.Emitter_SetHueVariance( swigCPtr, variance );
		}

		private float GetSaturationVariance()
		{
			float ret = Intermediary.Emitter_GetSaturationVariance( swigCPtr );
			return ret;
		}

		/// <remarks>
		/// Given a random saturation s, the saturation of each particle will be set to a
		/// random value between s - s * (x / 100) and s + s * (x / 100).
		/// </remarks>
		private void SetSaturationVariance( float variance )
		{
			Intermediary.Emitter_SetSaturationVariance( swigCPtr, variance );
		}

		private float GetBrightnessVariance()
		{
			float ret = Intermediary.Emitter_GetBrightnessVariance( swigCPtr );
			return ret;
		}

		/// <remarks>
		/// Given a random brightness b, the brightness of each particle will be set to a
		/// random value between b - b * (x / 100) and b + b * (x / 100).
		/// </remarks>
		private void SetBrightnessVariance( float variance )
		{
			Intermediary.Emitter_SetBrightnessVariance( swigCPtr, variance );
		}

		private float GetOpacity()
		{
			float ret = Intermediary.Emitter_GetOpacity( swigCPtr );
			return ret;
		}

		private void SetOpacity( float opacity )
		{
			Intermediary.Emitter_SetOpacity( swigCPtr, opacity );
		}

		private float GetOpacityVariance()
		{
			float ret = Intermediary.Emitter_GetOpacityVariance( swigCPtr );
			return ret;
		}

		/// <remarks>
		/// Given a random opacity o, the opacity of each particle will be set to a
		/// random value between o - o * (x / 100) and o + o * (x / 100).
		/// </remarks>
		private void SetOpacityVariance( float variance )
		{
			Intermediary.Emitter_SetOpacityVariance( swigCPtr, variance );
		}

		private Bezier GetOpacityCurve()
		{
			return Intermediary.Emitter_GetOpacityCurve( swigCPtr );
		}

		private void SetOpacityCurve( Bezier curve )
		{
			Intermediary.Emitter_SetOpacityCurve( swigCPtr, ref curve );
		}

		private int GetImageIndex()
		{
			int ret = Intermediary.Emitter_GetImageIndex( swigCPtr );
			return ret;
		}

		private void SetImageIndex( int index )
		{
			Intermediary.Emitter_SetImageIndex( swigCPtr, index );
		}

		private unsafe string GetImageName()
		{
			return new string( (sbyte*) Intermediary.Emitter_GetImageName( swigCPtr ).ToPointer() );
		}

		private void SetImageName( string name )
		{
			Intermediary.Emitter_SetImageName( swigCPtr, name );
		}

		private Vector2 GetMinMapCoord()
		{
			return Intermediary.Emitter_GetMinMapCoord( swigCPtr );
		}

		private void SetMinMapCoord( Vector2 mapCoord )
		{
			Intermediary.Emitter_SetMinMapCoord( swigCPtr, ref mapCoord );
		}

		private Vector2 GetMaxMapCoord()
		{
			return Intermediary.Emitter_GetMaxMapCoord( swigCPtr );
		}

		private void SetMaxMapCoord( Vector2 mapCoord )
		{
			Intermediary.Emitter_SetMaxMapCoord( swigCPtr, ref mapCoord );
		}

		private AxisAlignedRectangle GetMapCoords()
		{
			return Intermediary.Emitter_GetMapCoords( swigCPtr );
		}

		/// <overloads><summary>
		/// Sets the UV mapping for this emitter.
		/// </summary></overloads>
		private void SetMapCoords( AxisAlignedRectangle mapCoords )
		{
			Intermediary.Emitter_SetMapCoords__SWIG_0( swigCPtr, ref mapCoords );
		}

		private void SetMapCoords( Vector2 minMapCoord, Vector2 maxMapCoord )
		{
			Intermediary.Emitter_SetMapCoords__SWIG_1( swigCPtr, ref minMapCoord, ref maxMapCoord );
		}

		private int GetFrameCount()
		{
			int ret = Intermediary.Emitter_GetFrameCount( swigCPtr );
			return ret;
		}

		private void SetFrameCount( int nFrames )
		{
			Intermediary.Emitter_SetFrameCount( swigCPtr, nFrames );
		}

		private bool GetRandomlyFlipHorizontal()
		{
			bool ret = Intermediary.Emitter_GetRandomlyFlipHorizontal( swigCPtr );
			return ret;
		}

		private void SetRandomlyFlipHorizontal( bool flip )
		{
			Intermediary.Emitter_SetRandomlyFlipHorizontal( swigCPtr, flip );
		}

		private bool GetRandomlyFlipVertical()
		{
			bool ret = Intermediary.Emitter_GetRandomlyFlipVertical( swigCPtr );
			return ret;
		}

		private void SetRandomlyFlipVertical( bool flip )
		{
			Intermediary.Emitter_SetRandomlyFlipVertical( swigCPtr, flip );
		}

		private bool GetFaceCamera()
		{
			bool ret = Intermediary.Emitter_GetFaceCamera( swigCPtr );
			return ret;
		}

		private void SetFaceCamera( bool faceCamera )
		{
			Intermediary.Emitter_SetFaceCamera( swigCPtr, faceCamera );
		}

		private bool GetAdditiveBlending()
		{
			bool ret = Intermediary.Emitter_GetAdditiveBlending( swigCPtr );
			return ret;
		}

		private void SetAdditiveBlending( bool additive )
		{
			Intermediary.Emitter_SetAdditiveBlending( swigCPtr, additive );
		}

		#endregion


		#region Spatial

		/// <overloads><summary>
		/// Gets the Transformation which transforms from the local coordinate space of this instance
		/// to the world coordinate space.
		/// </summary></overloads>
		private AffineTransform GetTransformation()
		{
			return Intermediary.Emitter_GetTransformation( swigCPtr );
		}

		/// <summary>
		/// Gets the orientation of this instance of Emitter relative to its parent.
		/// </summary>
		private Matrix3 GetOrientation()
		{
			return Intermediary.Emitter_GetOrientation( swigCPtr );
		}

		/// <summary>
		/// Gets the position of this instance of Emitter relative to its parent.
		/// </summary>
		private Vector3 GetPosition()
		{
			return Intermediary.Emitter_GetPosition( swigCPtr );
		}

		private void SetTransformation( AffineTransform transformation )
		{
			Intermediary.Emitter_SetTransformation( swigCPtr, ref transformation );
		}

		private void SetOrientation( Matrix3 orientation )
		{
			Intermediary.Emitter_SetOrientation( swigCPtr, ref orientation );
		}

		private void SetPosition( Vector3 position )
		{
			Intermediary.Emitter_SetPosition( swigCPtr, ref position );
		}

		/// <overloads><summary>
		/// Gets the world transformation of the entity in the managed coordinates.
		/// </summary></overloads>
		private AffineTransform GetWorldTransformation()
		{
			return Intermediary.Emitter_GetWorldTransformation( swigCPtr );
		}

		private Matrix3 GetWorldOrientation()
		{
			return Intermediary.Emitter_GetWorldOrientation( swigCPtr );
		}

		private Vector3 GetWorldPosition()
		{
			return Intermediary.Emitter_GetWorldPosition( swigCPtr );
		}

		/// <overloads><summary>
		/// Gets this instances of Emitter's parent.
		/// </summary></overloads>
		private SpatialObject GetParent()
		{
			// The native type id decides which wrapper class is built, so callers can downcast the
			// result. A type id not listed here yields null. All of these wrappers are non-owning,
			// so their finalizers do not delete the parent.
			IntPtr ret = Intermediary.Emitter_GetParent( swigCPtr );
			SpatialObject parent = null;
			if ( ret != IntPtr.Zero )
				switch ( TypeId.GetSpatialObjectTypeId( ret ) )
				{
					case TypeId.SpatialObject: parent = SpatialObject.GetProxy( ret, false ); break;
					case TypeId.Projector: parent = Projector.GetProxy( ret, false ); break;
					case TypeId.Camera: parent = Camera.GetProxy( ret, false ); break;
					case TypeId.Light: parent = Light.GetProxy( ret, false ); break;
					case TypeId.Joint: parent = Joint.GetProxy( ret, false ); break;
					case TypeId.NullObject: parent = NullObject.GetProxy( ret, false ); break;
					case TypeId.Aggregate: parent = Aggregate.GetProxy( ret, false ); break;
					case TypeId.Scene: parent = Scene.GetProxy( ret, false ); break;
					case TypeId.GeometricObject: parent = GeometricObject.GetProxy( ret, false ); break;
					case TypeId.RiggedObject: parent = RiggedObject.GetProxy( ret, false ); break;
				}
			return parent;
		}

		/// <summary>
		/// Sets this instance of Emitter parent.
		/// </summary>
		/// <param name="spatialObject">New parent of this instance of Emitter.</param>
		/// <remarks>
		/// If the new parent is null, the current parental relationship is terminated.
		/// </remarks>
		private void SetParent( SpatialObject spatialObject )
		{
			Intermediary.Emitter_SetParent( swigCPtr, SpatialObject.GetCPtr( spatialObject ) );
		}

		/// <summary>
		/// Unparents this instance of Emitter if it is currently parented.
		/// </summary>
		public void Unparent()
		{
			// Unlike the Parent setter, this applies no ancestry check.
			Intermediary.Emitter_Unparent( swigCPtr );
		}

		private Vector3 GetVelocity()
		{
			return Intermediary.Emitter_GetVelocity( swigCPtr );
		}

		private void SetVelocity( Vector3 velocity )
		{
			Intermediary.Emitter_SetVelocity( swigCPtr, ref velocity );
		}

		/// <overloads><summary>
		/// Gets the number of particles currently ejected by this emitter.
		/// </summary></overloads>
		private int GetParticleCount()
		{
			int ret = Intermediary.Emitter_GetParticleCount( swigCPtr );
			return ret;
		}

		/// <overloads><summary>
		/// Gets the world-space AxisAlignedBox approximation for this instance of Emitter.
		/// </summary></overloads>
		private AxisAlignedBox GetWorldAxisAlignedBoundingBox()
		{
			return Intermediary.Emitter_GetWorldAxisAlignedBoundingBox( swigCPtr );
		}

		#endregion


		#region State

		/// <overloads><summary>
		/// Tests if the emitter is actively emitting particles.
		/// </summary></overloads>
		/// <summary>
		/// Tests if the emitter is in a state in which it is actively emitting particles.
		/// </summary>
		private bool IsActive_()
		{
			bool ret = Intermediary.Emitter_IsActive_( swigCPtr );
			return ret;
		}

		/// <overloads><summary>
		/// Starts particle emission.
		/// </summary></overloads>
		/// <summary>
		/// Starts particle emission.
		/// </summary>
		public void Start()
		{
			Intermediary.Emitter_Start__SWIG_0( swigCPtr );
		}

		/// <summary>
		/// Starts particle emission with the specified delay.
		/// </summary>
		/// <param name="delay">Time in seconds before the emitter is active.</param>
		public void Start( float delay )
		{
			Intermediary.Emitter_Start__SWIG_1( swigCPtr, delay );
		}

		/// <summary>
		/// Starts particle emission with the specified delay for the specified duration.
		/// </summary>
		/// <param name="delay">Time in seconds before the emitter is active.</param>
		/// <param name="timespan">Number of seconds that the emitter stays active once it is.</param>
		public void Start( float delay, float timespan )
		{
			Intermediary.Emitter_Start__SWIG_2( swigCPtr, delay, timespan );
		}

		/// <summary>
		/// Stops particle emission.
		/// </summary>
		public void Stop()
		{
			Intermediary.Emitter_Stop( swigCPtr );
		}

		/// <summary>
		/// Resets this emitter.
		/// </summary>
		public void Reset()
		{
			Intermediary.Emitter_Reset( swigCPtr );
		}

		#endregion

	}

}
