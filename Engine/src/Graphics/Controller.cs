/*
 * Wraps a native controller object behind a managed handle and keeps track of whether this wrapper
 * is responsible for deleting it. Instances made by the public constructors or returned from Clone
 * own their native object, and Dispose or the finalizer deletes it through Intermediary. Wrappers
 * that do not own their native object come from GetProxy, which caches them per pointer so
 * repeated lookups return the same instance. OwnCMemory, DisownCMemory and the two GetCPtrAnd…
 * helpers move responsibility for deletion between this wrapper and the native side, and equality
 * compares native pointers rather than managed references.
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
	public class Controller : IDisposable {
	  /// <summary>
	  /// Cache of non-owning wrappers keyed by native pointer, created on first use by GetProxy;
	  /// owning wrappers are never stored here.
	  /// </summary>
	  private static Dictionary<IntPtr, Controller> proxies;
	  /// <summary>
	  /// Native pointer seen as a Controller; it is reset to zero on dispose, which is what
	  /// IsDisposed reports.
	  /// </summary>
	  private HandleRef swigCPtr;
	  /// <summary>
	  /// True when this wrapper must delete the native object; it decides whether Delete runs and
	  /// whether the finalizer stays registered.
	  /// </summary>
	  [EditorBrowsable(EditorBrowsableState.Never)]
	  internal bool  swigCMemOwn;
	
	  /// <summary>
	  /// A non-owning wrapper gets no finalizer, so collecting it never deletes the native object.
	  /// </summary>
	  [EditorBrowsable(EditorBrowsableState.Never)]
	  internal Controller(IntPtr cPtr, bool cMemoryOwn) {
	    swigCMemOwn = cMemoryOwn;
	    swigCPtr = new HandleRef(this, cPtr);
		if (!swigCMemOwn ) {
			GC.SuppressFinalize(this);
		}
	  }
	
	  [EditorBrowsable(EditorBrowsableState.Never)]
	  internal static HandleRef GetCPtr(Controller obj) {
	    // A null wrapper maps to a zero pointer, so native calls receive a null object instead of
	    // throwing here.
	    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	  }
	
	  /// <summary>
	  /// Drops any cached non-owning entry for this pointer first, so GetProxy cannot later hand
	  /// out a wrapper that now deletes the object; re-registering the finalizer makes collection
	  /// delete it.
	  /// </summary>
	  [EditorBrowsable(EditorBrowsableState.Never)]
	  internal void OwnCMemory() {
		if ( !swigCMemOwn ) {
			InvalidateProxy( swigCPtr.Handle );
			swigCMemOwn = true;
			GC.ReRegisterForFinalize( this );
		}
	  }

	  /// <summary>
	  /// Ownership is given up to the native side, and the finalizer is turned off so this wrapper
	  /// no longer deletes the object.
	  /// </summary>
	  [EditorBrowsable(EditorBrowsableState.Never)]
	  internal void DisownCMemory() {
		if ( swigCMemOwn ) {
			swigCMemOwn = false;
			GC.SuppressFinalize(this);
		}
	  }

	  public void Dispose() {
	    // Ownership and pointer are read first because Dispose(true) clears both.
	    bool owned = swigCMemOwn;
	    IntPtr p = swigCPtr.Handle;
	    Dispose(true);
	    if ( owned ) {
		    GC.SuppressFinalize(this);
	    } else
	    {
	      // A non-owning wrapper is removed from the cache so a later lookup builds a fresh one
	      // rather than returning this disposed instance.
	      InvalidateProxy( p );
	    }
	  }

	  protected virtual void Dispose(bool disposing) {
	    // A second call finds a zero pointer and does nothing, so the native object is deleted at
	    // most once.
	    if (swigCPtr.Handle != IntPtr.Zero) {
	      if (swigCMemOwn) {
            Delete();
						// Cleared so a derived Dispose that then calls this base version does not
						// delete again.
						swigCMemOwn = false;
		  }
	      swigCPtr = new HandleRef(null, IntPtr.Zero);
	    }
	  }

        [Browsable(false)]
		[NonSerializable]
		public bool IsDisposed {
			get {
				return swigCPtr.Handle == IntPtr.Zero; 
			}
		}

		/// <summary>
		/// Two wrappers are equal when they hold the same native pointer, even if they are separate
		/// managed objects; two disposed wrappers both hold zero and compare equal.
		/// </summary>
		public static bool operator ==( Controller lhs, Controller rhs ) {
			if ( (object)lhs == rhs ) {
				return true;
			}
			if ( (object)lhs == null || (object)rhs == null ) {
				return false;
			}
			return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
		}
		
		public static bool operator !=( Controller lhs, Controller rhs ) {
			return !(lhs == rhs);
		}
		
		public override bool Equals( object other ) {
		    return this == (other as Controller);
		}

		/// <summary>
		/// Hashes the native pointer so the result agrees with the pointer-based equality.
		/// </summary>
		public override int GetHashCode() {
			return swigCPtr.Handle.GetHashCode();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static Controller GetProxy( IntPtr cPtr, bool cMemoryOwn ) {
			// A zero pointer yields null, not a wrapper.
			if( cPtr == IntPtr.Zero ) {
				return null;
			}
			// Owning wrappers bypass the cache and are always new, so each has exactly one
			// deleter.
			if ( cMemoryOwn == true ) {
				return new Controller( cPtr, true );
			}
			if ( proxies == null ) {
				proxies = new Dictionary<IntPtr, Controller>();
			}
			Controller proxy;
			if ( !proxies.TryGetValue( cPtr, out proxy ) ) {		
				proxy = new Controller( cPtr, false );
				// Once 1024 entries are reached the whole cache is emptied rather than trimmed;
				// earlier instances stay valid but later lookups create new ones.
				if( proxies.Count >= 1024 ) {
					proxies.Clear();
				}
				proxies.Add( cPtr, proxy );
			}
			return proxy;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal virtual void InvalidateProxy( IntPtr cPtr ) {
			if ( cPtr != IntPtr.Zero && proxies != null ) {
				proxies.Remove( cPtr );		
			}
		}

	  /// <summary>
	  /// Only runs for owning wrappers, because non-owning ones had finalization suppressed.
	  /// </summary>
	  ~Controller() {
	    Dispose(false);
	  }

	  internal virtual void Delete() {
	    Intermediary.delete_Controller(swigCPtr);
	  }

	  [EditorBrowsable(EditorBrowsableState.Never)]
	  internal static HandleRef GetCPtrAndDisownCMemory(Controller obj) {
	    if ( obj == null ) {
	      return new HandleRef(null, IntPtr.Zero);
	    }
	    // Check if the object owns its memory.
		if ( obj.swigCMemOwn ) {
    		// A wrapper that owns its object hands ownership to the native side only when the
    		// native object reports no owner; otherwise ownership is left unchanged.
    		if ( !obj.HasOwner ) {
				obj.DisownCMemory();
			}
		}
	    return obj.swigCPtr;
	  }
	
	  [EditorBrowsable(EditorBrowsableState.Never)]
	  internal static HandleRef GetCPtrAndOwnCMemory(Controller obj, SpatialObject owner) {
	    if ( obj == null ) {
	      return new HandleRef(null, IntPtr.Zero);
	    }
	    // Check if the object does not own its memory.
		if ( !obj.swigCMemOwn ) {
			// Ownership is taken back only when the native owner pointer matches the given owner,
			// so passing a different owner leaves the wrapper non-owning.
			if ( Intermediary.Controller_GetOwner( obj.swigCPtr ) == SpatialObject.GetCPtr( owner ).Handle ) {
				obj.OwnCMemory();	
			}
		}
	    return obj.swigCPtr;
	  }

		public string Name
		{
		    get {
		        return GetName();
		    }

		    set {
		        SetName( value );
		    }
		}
	
		[Browsable(false)]
		public bool HasOwner
		{
		    get {
		        return InternalHasOwner();
		    }
		}
		
		[Browsable(false)]
		public SpatialObject Owner
		{
		    get {
		        return GetOwner();
		    }
		}

		[Browsable(false)]
		public float Time
		{
		    get {
		        return GetTime();
		    }

		    set {
		        SetTime( value );
		    }
		}

	  public Controller( string name ) : this( Intermediary.new_Controller__SWIG_0( name ), true ) {
	  }

	  public Controller() : this( Intermediary.new_Controller__SWIG_1(), true ) {
	  }

	  /// <summary>
	  /// The clone is owned by the returned wrapper, and its native type id picks the wrapper
	  /// class, so a cloned MotionPath comes back as a MotionPath.
	  /// </summary>
	  public virtual Controller Clone() {
	    IntPtr cPtr = Intermediary.Controller_Clone(swigCPtr);
	    Controller ret = null;
          if ( cPtr != IntPtr.Zero )
          {
              switch( TypeId.GetControllerTypeId( cPtr ) ){
                case TypeId.Controller:
                  ret = GetProxy( cPtr, true );
                  break;
                case TypeId.TrsTransform:
                  ret = TrsTransform.GetProxy( cPtr, true );
                  break;
                case TypeId.MotionPath:
                  ret = MotionPath.GetProxy( cPtr, true );
                  break;
                case TypeId.AnimationController:
                  ret = Engine.Graphics.Animation.GetProxy( cPtr, true );
                  break;
                case TypeId.MotionMixer:
                  ret = MotionMixer.GetProxy( cPtr, true );
                  break;
				// An unlisted type id leaves the result null even though a native clone was made.
				default:
				  break;
              }
          }
          return ret;
	  }
	
	  private unsafe string GetName() {
	    // Copies the native null-terminated character string into a new managed string.
	    return new string((sbyte*)Intermediary.Controller_GetName(swigCPtr));
	  }
	
	  private void SetName(string name) {
	    Intermediary.Controller_SetName(swigCPtr, name);
	  }
	
	  private bool InternalHasOwner() {
	    bool ret = Intermediary.Controller_InternalHasOwner(swigCPtr);
	    return ret;
	  }
	
	  private SpatialObject GetOwner() {
	    IntPtr cPtr = Intermediary.Controller_GetOwner(swigCPtr);
	    SpatialObject ret = null;
        if ( cPtr != IntPtr.Zero )
        {
            // Owners are wrapped without ownership, so releasing the returned object never deletes
            // the owner; an unlisted type id gives null.
            switch( TypeId.GetSpatialObjectTypeId( cPtr ) ){
              case TypeId.SpatialObject:
                ret = SpatialObject.GetProxy( cPtr, false );
                break;
			  case TypeId.Projector:
                ret = Projector.GetProxy( cPtr, false );
                break;
              case TypeId.Camera:
                ret = Camera.GetProxy( cPtr, false );
                break;
              case TypeId.Light:
                ret = Light.GetProxy( cPtr, false );
                break;
              case TypeId.Joint:
                ret = Joint.GetProxy( cPtr, false );
                break;
              case TypeId.NullObject:
                ret = NullObject.GetProxy( cPtr, false );
                break;
              case TypeId.Aggregate:
                ret = Aggregate.GetProxy( cPtr, false );
                break;
              case TypeId.Scene:
                ret = Scene.GetProxy( cPtr, false );
                break;
              case TypeId.GeometricObject:
                ret = GeometricObject.GetProxy( cPtr, false );
                break;
              case TypeId.RiggedObject:
                ret = RiggedObject.GetProxy( cPtr, false );
                break;
              default:
                break;
            }
        }
        return ret;
	  }
	
	  private float GetTime() {
	    float ret = Intermediary.Controller_GetTime(swigCPtr);
	    return ret;
	  }
	
	  /// <summary>
	  /// Public setter with the same effect as assigning Time.
	  /// </summary>
	  public void SetTime(float time) {
	    Intermediary.Controller_SetTime(swigCPtr, time);
	  }	  
	}
}
