/*
 * Wraps a native translation–rotation–scale controller as a subclass of Controller with the same
 * ownership, caching and equality scheme. The base class receives the pointer converted to its
 * Controller form, while this class keeps its own pointer for its own native calls, and each level
 * clears its pointer on dispose. Properties forward directly to Intermediary getters and setters,
 * with enums crossing as integers. Clone returns owning wrappers for this type or MotionPath.
 */
using Engine;
using Engine.Framework;
using Engine.Graphics;
using Engine.Math;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;

namespace Engine.Graphics
{
	public class TrsTransform : Controller {
	  /// <summary>
	  /// Separate from the base cache; InvalidateProxy is overridden so base ownership changes
	  /// remove entries from this one.
	  /// </summary>
	  private static Dictionary<IntPtr, TrsTransform> proxies;
	  /// <summary>
	  /// Pointer as a TrsTransform, used by every call in this class and by equality; the base
	  /// holds the upcast one.
	  /// </summary>
	  private HandleRef swigCPtr;
	
	  [EditorBrowsable(EditorBrowsableState.Never)]
	  internal TrsTransform(IntPtr cPtr, bool cMemoryOwn) : base(Intermediary.TrsTransform_SWIGUpcast(cPtr), cMemoryOwn) {
	    swigCPtr = new HandleRef(this, cPtr);
	  }
	
	  [EditorBrowsable(EditorBrowsableState.Never)]
	  internal static HandleRef GetCPtr(TrsTransform obj) {
	    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	  }

	  /// <summary>
	  /// Deletes through the TrsTransform entry point when owned, then clears the ownership flag so
	  /// the base call only zeroes its own pointer.
	  /// </summary>
	  protected override void Dispose(bool disposing) {
	    if (swigCPtr.Handle != IntPtr.Zero) {
	      if (swigCMemOwn) {
            Delete();
						swigCMemOwn = false;
		  }
	      swigCPtr = new HandleRef(null, IntPtr.Zero);
	    }
	    base.Dispose(false);
	  }

		/// <summary>
		/// Compares this class's pointer, not the base one.
		/// </summary>
		public static bool operator ==( TrsTransform lhs, TrsTransform rhs ) {
			if ( (object)lhs == rhs ) {
				return true;
			}
			if ( (object)lhs == null || (object)rhs == null ) {
				return false;
			}
			return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
		}
		
		public static bool operator !=( TrsTransform lhs, TrsTransform rhs ) {
			return !(lhs == rhs);
		}
		
		public override bool Equals( object other ) {
		    return this == (other as TrsTransform);
		}

		public override int GetHashCode() {
			return swigCPtr.Handle.GetHashCode();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static TrsTransform GetProxy( IntPtr cPtr, bool cMemoryOwn ) {
			if( cPtr == IntPtr.Zero ) {
				return null;
			}
			// As in the base, owning wrappers are never cached; non-owning ones are cached and the
			// cache is emptied at 1024 entries.
			if ( cMemoryOwn == true ) {
				return new TrsTransform( cPtr, true );
			}
			if ( proxies == null ) {
				proxies = new Dictionary<IntPtr, TrsTransform>();
			}
			TrsTransform proxy;
			if ( !proxies.TryGetValue( cPtr, out proxy ) ) {		
				proxy = new TrsTransform( cPtr, false );
				if( proxies.Count >= 1024 ) {
					proxies.Clear();
				}
				proxies.Add( cPtr, proxy );
			}
			return proxy;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void InvalidateProxy( IntPtr cPtr ) {
			if ( cPtr != IntPtr.Zero && proxies != null ) {
				proxies.Remove( cPtr );		
			}
		}

	  ~TrsTransform() {
	    Dispose(false);
	  }

	  internal override void Delete() {
	    Intermediary.delete_TrsTransform(swigCPtr);
	  }
	
		public Vector3 Translation
		{
		    get {
		        return GetTranslation();
		    }

		    set {
		        SetTranslation( value );
		    }
		}
	
		/// <summary>
		/// RefreshProperties.All makes a property grid re-read every property after a change, so
		/// the other rotation views are shown again.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		public Quaternion RotationQuaternion
		{
		    get {
		        return GetRotationQuaternion();
		    }

		    set {
		        SetRotationQuaternion( value );
		    }
		}
	
		[RefreshProperties(RefreshProperties.All)]
		public Euler RotationEuler
		{
		    get {
		        return GetRotationEuler();
		    }

		    set {
		        SetRotationEuler( value );
		    }
		}
	
		[Browsable(false)]
		public EulerOrder EulerOrder
		{
		    get {
		        return GetEulerOrder();
		    }

		    set {
		        SetEulerOrder( value );
		    }
		}
	
		[RefreshProperties(RefreshProperties.All)]
		public YawPitchRoll RotationYawPitchRoll
		{
		    get {
		        return GetRotationYawPitchRoll();
		    }

		    set {
		        SetRotationYawPitchRoll( value );
		    }
		}
	
		[RefreshProperties(RefreshProperties.All)]
		public Vector3 Target
		{
		    get {
		        return GetTarget();
		    }

		    set {
		        SetTarget( value );
		    }
		}
	
		[RefreshProperties(RefreshProperties.All)]
		[TypeConverter(typeof(DegreeConverter))]
		public float Roll
		{
		    get {
		        return GetRoll();
		    }

		    set {
		        SetRoll( value );
		    }
		}
	
		/// <summary>
		/// Read-only only in a property grid; code can still assign it.
		/// </summary>
		[ReadOnly(true)]
		public RotationType RotationType
		{
		    get {
		        return GetRotationType();
		    }

		    set {
		        SetRotationType( value );
		    }
		}

		[Browsable(false)]
		public Matrix3 RotationMatrix
		{
		    get {
		        return GetRotationMatrix();
		    }
		}
	
		public Vector3 Scale
		{
		    get {
		        return GetScale();
		    }

		    set {
		        SetScale( value );
		    }
		}
		
		[Browsable(false)]
		public AffineTransform CompositeTransformation
		{
		    get {
		        return GetCompositeTransformation();
		    }
		}

	  public TrsTransform( string name ) : this( Intermediary.new_TrsTransform__SWIG_0( name ), true ) {
	  }

	  public TrsTransform() : this( Intermediary.new_TrsTransform__SWIG_1(), true ) {
	  }

	  public override Controller Clone() {
	    IntPtr cPtr = Intermediary.TrsTransform_Clone(swigCPtr);
	    TrsTransform ret = null;
          if ( cPtr != IntPtr.Zero )
          {
              // Only TrsTransform and MotionPath type ids produce a wrapper; any other id returns
              // null.
              switch( TypeId.GetTrsTransformTypeId( cPtr ) ){
                case TypeId.TrsTransform:
                  ret = GetProxy( cPtr, true );
                  break;
                case TypeId.MotionPath:
                  ret = MotionPath.GetProxy( cPtr, true );
                  break;
                default:
				  break;
              }
          }
          return ret;
	  }
	
	  private Vector3 GetTranslation() {
	    return Intermediary.TrsTransform_GetTranslation(swigCPtr);
	  }
	
	  private void SetTranslation(Vector3 translation) {
	    Intermediary.TrsTransform_SetTranslation(swigCPtr, ref translation);
	  }
	
	  private Quaternion GetRotationQuaternion() {
	    return Intermediary.TrsTransform_GetRotationQuaternion(swigCPtr);
	  }
	
	  private void SetRotationQuaternion(Quaternion rotation) {
	    Intermediary.TrsTransform_SetRotationQuaternion(swigCPtr, ref rotation);
	  }
	
	  private Euler GetRotationEuler() {
	    return Intermediary.TrsTransform_GetRotationEuler(swigCPtr);
	  }
	
	  private void SetRotationEuler(Euler euler) {
	    Intermediary.TrsTransform_SetRotationEuler(swigCPtr, ref euler);
	  }
	
	  private EulerOrder GetEulerOrder() {
	    // The integer from native code is cast straight to the enum, so the enum values must match
	    // the native numbering.
	    return (EulerOrder)Intermediary.TrsTransform_GetEulerOrder(swigCPtr);
	  }
	
	  private void SetEulerOrder(EulerOrder order) {
	    Intermediary.TrsTransform_SetEulerOrder(swigCPtr, (int)order);
	  }
	
	  private YawPitchRoll GetRotationYawPitchRoll() {
	    return Intermediary.TrsTransform_GetRotationYawPitchRoll(swigCPtr);
	  }
	
	  private void SetRotationYawPitchRoll(YawPitchRoll rotation) {
	    Intermediary.TrsTransform_SetRotationYawPitchRoll(swigCPtr, ref rotation);
	  }
	
	  private Vector3 GetTarget() {
	    return Intermediary.TrsTransform_GetTarget(swigCPtr);
	  }
	
	  private void SetTarget(Vector3 target) {
	    Intermediary.TrsTransform_SetTarget(swigCPtr, ref target);
	  }
	
	  private float GetRoll() {
	    float ret = Intermediary.TrsTransform_GetRoll(swigCPtr);
	    return ret;
	  }
	
	  private void SetRoll(float roll) {
	    Intermediary.TrsTransform_SetRoll(swigCPtr, roll);
	  }
	
	  private RotationType GetRotationType() {
	    return (RotationType)Intermediary.TrsTransform_GetRotationType(swigCPtr);
	  }
	
	  private void SetRotationType(RotationType type) {
	    Intermediary.TrsTransform_SetRotationType(swigCPtr, (int)type);
	  }
	
	  private Matrix3 GetRotationMatrix() {
	    return Intermediary.TrsTransform_GetRotationMatrix(swigCPtr);
	  }
	
	  private Vector3 GetScale() {
	    return Intermediary.TrsTransform_GetScale(swigCPtr);
	  }
	
	  private void SetScale(Vector3 scale) {
	    Intermediary.TrsTransform_SetScale__SWIG_0(swigCPtr, ref scale);
	  }
	
	  private void SetScale(float scale) {
	    // A single float goes to a different native entry point than the vector form.
	    Intermediary.TrsTransform_SetScale__SWIG_1(swigCPtr, scale);
	  }
	
	  private AffineTransform GetCompositeTransformation() {
	    return Intermediary.TrsTransform_GetCompositeTransformation(swigCPtr);
	  }
	}
}
