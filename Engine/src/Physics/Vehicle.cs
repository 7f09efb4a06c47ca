/*
 * Wraps a native vehicle body for managed code. Each Vehicle holds a handle to its native object
 * and sends every query and change through Intermediary calls, while its base RigidBody keeps the
 * ownership flag. Per-wheel settings live only on the native side. Wheel objects are index-bound
 * views that call back into their Vehicle, and the vehicle-wide properties read wheel 0 and write
 * through setters that take no wheel index. Factory methods and Clone wrap returned pointers as
 * owning wrappers, while non-owning wrappers go through a static cache keyed by pointer; Dispose
 * or finalization deletes the native object only for owning wrappers, and equality compares native
 * pointers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Engine.Physics
{
    using Math;
    using Graphics;

    /// <summary>
    /// Adds wheels, suspension, drive, braking and steering to RigidBody; every member reaches the
    /// native vehicle through swigCPtr rather than through managed state.
    /// </summary>
    public class Vehicle : RigidBody
    {
        /// <summary>
        /// Holds no wheel data itself: every property and method passes its fixed index to the
        /// matching Vehicle method, so reads reflect the current native values and writes go
        /// straight to the native vehicle.
        /// </summary>
        public sealed class Wheel // WARNING: This class is NOT persistent!
        {
            /// <summary>
            /// The vehicle whose native wheel settings this view reads and writes.
            /// </summary>
            Vehicle owner_;
            /// <summary>
            /// Zero-based wheel index fixed at construction; it is never rechecked against
            /// NumberOfWheels, so a view kept after the count shrinks still sends its old index.
            /// </summary>
            int index_;

            /// <summary>
            /// In the shown code only the Wheels property builds views, with indices from 0 up to
            /// the wheel count minus 1.
            /// </summary>
            internal Wheel(Vehicle owner, int index)
            {
                owner_ = owner;
                index_ = index;
            }

            /// <summary>
            /// TractionLimit and the other settable properties each map to an owner Get and Set
            /// pair called with this wheel's index.
            /// </summary>
            public float TractionLimit
            {
                get
                {
                    return owner_.GetWheelTractionLimit(index_);
                }
                set
                {
                    owner_.SetWheelTractionLimit(index_, value);
                }
            }
            public Vector3 Center
            {
                get
                {
                    return owner_.GetWheelCenter(index_);
                }
                set
                {
                    owner_.SetWheelCenter(index_, value);
                }
            }
            public float Radius
            {
                get
                {
                    return owner_.GetWheelRadius(index_);
                }
                set
                {
                    owner_.SetWheelRadius(index_, value);
                }
            }
            /// <summary>
            /// Browsable(false) hides this and the other marked members from property grids; the
            /// three pose values have no setter, so they can only be read here.
            /// </summary>
            [Browsable(false)]
            public AffineTransform Transformation
            {
                get
                {
                    return owner_.GetWheelTransformation(index_);
                }
            }
            [Browsable(false)]
            public Matrix3 Orientation
            {
                get
                {
                    return owner_.GetWheelOrientation(index_);
                }
            }
            [Browsable(false)]
            public Vector3 Position
            {
                get
                {
                    return owner_.GetWheelPosition(index_);
                }
            }
            /// <summary>
            /// Setting this is the same as calling Link with only the object; reading returns a
            /// non-owning wrapper of the linked object, or null when none is linked.
            /// </summary>
            [Browsable(false)]
            public SpatialObject LinkedObject
            {
                get
                {
                    return owner_.GetWheelLink(index_);
                }
                set
                {
                    owner_.LinkWheel(index_, value);
                }
            }

            public void Link(SpatialObject spatialObject)
            {
                owner_.LinkWheel(index_, spatialObject);
            }
            /// <summary>
            /// obtainCenter, and obtainRadius in the next overload, are passed unchanged to
            /// different native LinkWheel entry points.
            /// </summary>
            public void Link(SpatialObject spatialObject, bool obtainCenter)
            {
                owner_.LinkWheel(index_, spatialObject, obtainCenter);
            }
            public void Link(SpatialObject spatialObject, bool obtainCenter, bool obtainRadius)
            {
                owner_.LinkWheel(index_, spatialObject, obtainCenter, obtainRadius);
            }
            public void Unlink()
            {
                owner_.UnlinkWheel(index_);
            }

            /// <summary>
            /// The suspension settings stay visible in property grids, unlike the pose and drive
            /// members.
            /// </summary>
            public float SuspensionRestLength
            {
                get
                {
                    return owner_.GetSuspensionRestLength(index_);
                }
                set
                {
                    owner_.SetSuspensionRestLength(index_, value);
                }
            }
            public float SuspensionTravel
            {
                get
                {
                    return owner_.GetSuspensionTravel(index_);
                }
                set
                {
                    owner_.SetSuspensionTravel(index_, value);
                }
            }
            public float SuspensionSpringStiffness
            {
                get
                {
                    return owner_.GetSuspensionSpringStiffness(index_);
                }
                set
                {
                    owner_.SetSuspensionSpringStiffness(index_, value);
                }
            }
            public float SuspensionDamperCompression
            {
                get
                {
                    return owner_.GetSuspensionDamperCompression(index_);
                }
                set
                {
                    owner_.SetSuspensionDamperCompression(index_, value);
                }
            }
            public float SuspensionDamperRelaxation
            {
                get
                {
                    return owner_.GetSuspensionDamperRelaxation(index_);
                }
                set
                {
                    owner_.SetSuspensionDamperRelaxation(index_, value);
                }
            }
            /// <summary>
            /// Drive, brake and steering inputs are hidden from the designer grid like the pose
            /// values.
            /// </summary>
            [Browsable(false)]
            public float MotorForce
            {
                get
                {
                    return owner_.GetMotorForce(index_);
                }
                set
                {
                    owner_.SetMotorForce(index_, value);
                }
            }
            [Browsable(false)]
            public float BrakeForce
            {
                get
                {
                    return owner_.GetBrakeForce(index_);
                }
                set
                {
                    owner_.SetBrakeForce(index_, value);
                }
            }
            [Browsable(false)]
            public float SteeringAngle
            {
                get
                {
                    return owner_.GetSteeringAngle(index_);
                }
                set
                {
                    owner_.SetSteeringAngle(index_, value);
                }
            }
        }

        /// <summary>
        /// Cache of non-owning wrappers keyed by native pointer, created on first use by GetProxy,
        /// so repeated lookups of one native vehicle return one managed object; owning wrappers are
        /// never stored here.
        /// </summary>
        private static Dictionary<IntPtr, Vehicle> proxies;

        /// <summary>
        /// Native vehicle pointer; HandleRef keeps this wrapper reachable while a native call using
        /// it runs. Dispose resets it to zero.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// Cached Wheel views, rebuilt by Wheels whenever the native wheel count no longer matches
        /// the array length.
        /// </summary>
        private Vehicle.Wheel[] wheels_;

        /// <summary>
        /// Passes the upcast pointer and ownership flag to RigidBody and keeps the vehicle-typed
        /// pointer here; every public constructor except the shape-array one reaches the native
        /// object through this path.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Vehicle(IntPtr cPtr, bool cMemoryOwn)
            : base(Intermediary.Vehicle_SWIGUpcast(cPtr), cMemoryOwn)
        {
            this.swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// Lets other wrappers pass a vehicle to native calls; a null vehicle becomes a zero handle
        /// rather than throwing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static HandleRef GetCPtr(Vehicle obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        /// <summary>
        /// An explicit Dispose and finalization delete the native object only when this wrapper
        /// owns the memory.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // A zero handle means this wrapper was already disposed, so a second Dispose, or the
            // finalizer after Dispose, skips straight to the base call.
            if (this.swigCPtr.Handle != IntPtr.Zero)
            {
                if (this.swigCMemOwn)
                {
                    // Clearing the flag after Delete, together with zeroing the handle, keeps a
                    // repeated call from deleting the native vehicle twice.
                    Delete();
                    this.swigCMemOwn = false;
                }
                // The pointer is forgotten even when this wrapper never owned the native object,
                // so later calls pass a zero handle.
                this.swigCPtr = new HandleRef(null, IntPtr.Zero);
            }
            // Always hands on to RigidBody, passing false whatever disposing was.
            base.Dispose(false);
        }

        /// <summary>
        /// Two wrappers are equal when they point at the same native vehicle even if they are
        /// distinct managed objects, as with an owning wrapper and a cached non-owning one for the
        /// same pointer.
        /// </summary>
        public static bool operator ==(Vehicle lhs, Vehicle rhs)
        {
            if (ReferenceEquals(lhs, rhs)) return true;
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
            return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
        }

        public static bool operator !=(Vehicle lhs, Vehicle rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// A null or non-Vehicle argument becomes null through as, which compares unequal to this
        /// non-null instance.
        /// </summary>
        public override bool Equals(object other)
        {
            return this == other as Vehicle;
        }

        /// <summary>
        /// Hashes the native pointer, matching the pointer-based == so that equal wrappers give
        /// equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return swigCPtr.Handle.GetHashCode();
        }

        /// <summary>
        /// Maps a native pointer to a wrapper: zero gives null, an owning request always gets a
        /// fresh uncached wrapper, and a non-owning request reuses the cached wrapper for that
        /// pointer if there is one.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static Vehicle GetProxy(IntPtr cPtr, bool cMemoryOwn)
        {
            if (cPtr == IntPtr.Zero) return null;
            if (cMemoryOwn) return new Vehicle(cPtr, true);

            if (proxies == null) proxies = new Dictionary<IntPtr, Vehicle>();

            Vehicle result;
            if (!proxies.TryGetValue(cPtr, out result))
            {
                result = new Vehicle(cPtr, false);
                // Caps the cache by dropping every entry at once: with 1024 cached pointers, a new
                // 1025th pointer empties the dictionary and becomes its only entry. Dropped
                // wrappers still work, but a later lookup of their pointer builds a new wrapper.
                if (proxies.Count >= 1024) proxies.Clear();
                proxies.Add(cPtr, result);
            }

            return result;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override void InvalidateProxy(IntPtr cPtr)
        {
            // Removing the entry makes the next non-owning GetProxy for this pointer create a new
            // wrapper; a zero pointer or a cache not yet created is ignored.
            if (cPtr != IntPtr.Zero && proxies != null) proxies.Remove(cPtr);
        }

        /// <summary>
        /// Finalization takes the same path as Dispose with disposing false, so an owning wrapper
        /// that was never disposed still deletes its native vehicle.
        /// </summary>
        ~Vehicle()
        {
            Dispose(false);
        }

        /// <summary>
        /// Called from Dispose only while this wrapper owns the native object.
        /// </summary>
        internal override void Delete()
        {
            Intermediary.delete_Vehicle(swigCPtr);
        }

        /// <summary>
        /// Hands each shape's native pointer to the native constructor through
        /// GetCPtrAndDisownCMemory. A null shapes array throws at shapes.Length before any native
        /// call, and an empty one passes a zero count.
        /// </summary>
        public Vehicle(string name, int nWheels, params Shape[] shapes)
        {
            IntPtr[] shapePointers = new IntPtr[shapes.Length];
            for (int i = 0; i < shapes.Length; ++i) shapePointers[i] = Shape.GetCPtrAndDisownCMemory(shapes[i]).Handle;
            IntPtr cPtr = Intermediary.new_Vehicle__SWIG_4(name, nWheels, shapePointers, shapes.Length);
            // Set here directly because this constructor does not chain to the internal one.
            this.swigCMemOwn = true;
            this.swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// Same native constructor as the public shape-array one, but takes pointers already
        /// extracted and goes through the internal constructor.
        /// </summary>
        private Vehicle(string name, int nWheels, IntPtr[] shapes, int nShapes)
        : this(Intermediary.new_Vehicle__SWIG_4(name, nWheels, shapes, nShapes), true)
        { }

        /// <summary>
        /// A zero pointer from the native call gives null; otherwise the result is an owning
        /// wrapper, so disposing it deletes the native vehicle returned.
        /// </summary>
        public static Vehicle FromRigidBody(RigidBody body)
        {
            IntPtr cPtr = Intermediary.Vehicle_FromRigidBody__SWIG_0(RigidBody.GetCPtr(body));
            Vehicle ret = (cPtr == IntPtr.Zero) ? null : Vehicle.GetProxy(cPtr, true);
            return ret;
        }
        /// <summary>
        /// As above, with an explicit wheel count passed to the native call.
        /// </summary>
        public static Vehicle FromRigidBody(RigidBody body, int nWheels)
        {
            IntPtr cPtr = Intermediary.Vehicle_FromRigidBody__SWIG_1(RigidBody.GetCPtr(body), nWheels);
            Vehicle ret = (cPtr == IntPtr.Zero) ? null : Vehicle.GetProxy(cPtr, true);
            return ret; 
        }
        /// <summary>
        /// Builds from a Collider under the same null and ownership rules as FromRigidBody.
        /// </summary>
        public static Vehicle FromCollider(Collider collider)
        {
            IntPtr cPtr = Intermediary.Vehicle_FromCollider__SWIG_0(Collider.GetCPtr(collider));
            Vehicle ret = (cPtr == IntPtr.Zero) ? null : Vehicle.GetProxy(cPtr, true);
            return ret;
        }
        public static Vehicle FromCollider(Collider collider, int nWheels)
        {
            IntPtr cPtr = Intermediary.Vehicle_FromCollider__SWIG_1(Collider.GetCPtr(collider), nWheels);
            Vehicle ret = (cPtr == IntPtr.Zero) ? null : Vehicle.GetProxy(cPtr, true);
            return ret;
        }
        /// <summary>
        /// shapeType is passed as its integer value; the result follows the same null and ownership
        /// rules as FromRigidBody.
        /// </summary>
        public static Vehicle FromGeometryOf(NullObject arg0, int nWheels, Engine.Physics.ShapeType shapeType)
        {
            IntPtr cPtr = Intermediary.Vehicle_FromGeometryOf__SWIG_0(NullObject.GetCPtr(arg0), nWheels, ((int)shapeType));
            Vehicle ret = (cPtr == IntPtr.Zero) ? null : Vehicle.GetProxy(cPtr, true);
            return ret;
        }
        public static Vehicle FromGeometryOf(NullObject arg0, int nWheels, Engine.Physics.ShapeType shapeType, float surfaceLayerDepth)
        {
            IntPtr cPtr = Intermediary.Vehicle_FromGeometryOf__SWIG_1(NullObject.GetCPtr(arg0), nWheels, ((int)shapeType), surfaceLayerDepth);
            Vehicle ret = (cPtr == IntPtr.Zero) ? null : Vehicle.GetProxy(cPtr, true);
            return ret;
        }
        /// <summary>
        /// options goes to the native call by reference.
        /// </summary>
        public static Vehicle FromGeometryOf(NullObject arg0, int nWheels, Engine.Physics.ShapeType shapeType, float surfaceLayerDepth, Engine.Math.ConvexDecompositionOptions options)
        {
            IntPtr cPtr = Intermediary.Vehicle_FromGeometryOf__SWIG_2(NullObject.GetCPtr(arg0), nWheels, ((int)shapeType), surfaceLayerDepth, ref options);
            Vehicle ret = (cPtr == IntPtr.Zero) ? null : Vehicle.GetProxy(cPtr, true);
            return ret;
        }
        /// <summary>
        /// flags is passed as its integer value along with renderMask; the two overloads below add
        /// surfaceLayerDepth and options the same way as the ones above.
        /// </summary>
        public static Vehicle FromGeometryOf(NullObject arg0, Engine.Graphics.ObjectFlags flags, int renderMask, int nWheels, Engine.Physics.ShapeType shapeType)
        {
            IntPtr cPtr = Intermediary.Vehicle_FromGeometryOf__SWIG_3(NullObject.GetCPtr(arg0), ((int)flags), renderMask, nWheels, ((int)shapeType));
            Vehicle ret = (cPtr == IntPtr.Zero) ? null : Vehicle.GetProxy(cPtr, true);
            return ret;
        }
        public static Vehicle FromGeometryOf(NullObject arg0, Engine.Graphics.ObjectFlags flags, int renderMask, int nWheels, Engine.Physics.ShapeType shapeType, float surfaceLayerDepth)
        {
            IntPtr cPtr = Intermediary.Vehicle_FromGeometryOf__SWIG_4(NullObject.GetCPtr(arg0), ((int)flags), renderMask, nWheels, ((int)shapeType), surfaceLayerDepth);
            Vehicle ret = (cPtr == IntPtr.Zero) ? null : Vehicle.GetProxy(cPtr, true);
            return ret;
        }
        public static Vehicle FromGeometryOf(NullObject arg0, Engine.Graphics.ObjectFlags flags, int renderMask, int nWheels, Engine.Physics.ShapeType shapeType, float surfaceLayerDepth, Engine.Math.ConvexDecompositionOptions options)
        {
            IntPtr cPtr = Intermediary.Vehicle_FromGeometryOf__SWIG_5(NullObject.GetCPtr(arg0), ((int)flags), renderMask, nWheels, ((int)shapeType), surfaceLayerDepth, ref options);
            Vehicle ret = (cPtr == IntPtr.Zero) ? null : Vehicle.GetProxy(cPtr, true);
            return ret;
        }

        /// <summary>
        /// The copy comes back as an owning wrapper, outside the proxy cache; a zero pointer gives
        /// null.
        /// </summary>
        public override Collider Clone()
        {
            IntPtr cPtr = Intermediary.Vehicle_Clone(swigCPtr);
            Vehicle ret = (cPtr == IntPtr.Zero) ? null : Vehicle.GetProxy(cPtr, true);
            return ret;
        }

        public float DragCoefficient
        {
            get
            {
                return GetDragCoefficient();
            }
            set
            {
                SetDragCoefficient(value);
            }
        }
        private float GetDragCoefficient()
        {
            float returnValue = Intermediary.Vehicle_GetDragCoefficient(swigCPtr);
            return returnValue; 
        }
        private void SetDragCoefficient(float drag)
        {
            Intermediary.Vehicle_SetDragCoefficient(swigCPtr, drag);
        }

        /// <summary>
        /// Setting the count changes the native vehicle; the Wheels array is rebuilt on its next
        /// read to match.
        /// </summary>
        public int NumberOfWheels
        {
            get
            {
                return GetNumberOfWheels();
            }
            set
            {
                SetNumberOfWheels(value);
            }
        }
        private int GetNumberOfWheels()
        {
            int returnValue = Intermediary.Vehicle_GetNumberOfWheels(swigCPtr);
            return returnValue;
        }        
        private void SetNumberOfWheels(int nWheels)
        {
            Intermediary.Vehicle_SetNumberOfWheels(swigCPtr, nWheels);
        }
        
        internal float GetWheelTractionLimit(int wheel)
        {
            float returnValue = Intermediary.Vehicle_GetWheelTractionLimit(swigCPtr, wheel);
            return returnValue;
        }

        /// <summary>
        /// Reads report wheel 0 only, while writes call the overload without a wheel index, so if
        /// wheels hold different values the getter shows just wheel 0's. The vehicle-wide radius,
        /// suspension, motor, brake and steering properties below follow the same pattern.
        /// </summary>
        public float WheelTractionLimit
        {
            get
            {
                return GetWheelTractionLimit(0);
            }
            set
            {
                SetWheelTractionLimit(value);
            }
        }
        /// <summary>
        /// The index-taking setters serve Wheel; the index-free overload backs the vehicle-wide
        /// property.
        /// </summary>
        internal void SetWheelTractionLimit(int wheel, float limit)
        {
            Intermediary.Vehicle_SetWheelTractionLimit__SWIG_0(swigCPtr, wheel, limit);
        }
        internal void SetWheelTractionLimit(float limit)
        {
            Intermediary.Vehicle_SetWheelTractionLimit__SWIG_1(swigCPtr, limit);
        }

        internal Vector3 GetWheelCenter(int wheel)
        {
            return Intermediary.Vehicle_GetWheelCenter(swigCPtr, wheel);
        }
        internal void SetWheelCenter(int wheel, Vector3 point)
        {
            Intermediary.Vehicle_SetWheelCenter(swigCPtr, wheel, ref point);
        }

        internal float GetWheelRadius(int wheel)
        {
            float returnValue = Intermediary.Vehicle_GetWheelRadius(swigCPtr, wheel);
            return returnValue;
        }

        public float WheelRadius
        {
            get
            {
                return GetWheelRadius(0);
            }
            set
            {
                SetWheelRadius(value);
            }
        }
        internal void SetWheelRadius(int wheel, float radius)
        {
            Intermediary.Vehicle_SetWheelRadius__SWIG_0(swigCPtr, wheel, radius);
        }
        internal void SetWheelRadius(float radius)
        {
            Intermediary.Vehicle_SetWheelRadius__SWIG_1(swigCPtr, radius);
        }

        /// <summary>
        /// Pose queries have no setters; Wheel exposes them as read-only properties.
        /// </summary>
        internal AffineTransform GetWheelTransformation(int wheel)
        {
            return Intermediary.Vehicle_GetWheelTransformation(swigCPtr, wheel);
        }
        internal Matrix3 GetWheelOrientation(int wheel)
        {
            return Intermediary.Vehicle_GetWheelOrientation(swigCPtr, wheel);
        }
        internal Vector3 GetWheelPosition(int wheel)
        {
            return Intermediary.Vehicle_GetWheelPosition(swigCPtr, wheel);
        }
        /// <summary>
        /// Asks the native side for the type id of the linked object and wraps it with the matching
        /// class, from 1 for plain SpatialObject to 10 for RiggedObject; an id outside 1 to 10, or
        /// a zero pointer, gives null.
        /// </summary>
        internal SpatialObject GetWheelLink(int wheel)
        {
            IntPtr cPtr = Intermediary.Vehicle_GetWheelLink(swigCPtr, wheel);
            SpatialObject ret = null;
            if (cPtr != IntPtr.Zero) switch (TypeId.GetSpatialObjectTypeId(cPtr))
                {
                    // Every case builds a non-owning wrapper, so the returned object never deletes
                    // the linked native object when disposed or collected.
                    case 1: ret = SpatialObject.GetProxy(cPtr, false); break;
                    case 2: ret = Projector.GetProxy(cPtr, false); break;
                    case 3: ret = Camera.GetProxy(cPtr, false); break;
                    case 4: ret = Light.GetProxy(cPtr, false); break;
                    case 5: ret = Joint.GetProxy(cPtr, false); break;
                    case 6: ret = NullObject.GetProxy(cPtr, false); break;
                    case 7: ret = Aggregate.GetProxy(cPtr, false); break;
                    case 8: ret = Scene.GetProxy(cPtr, false); break;
                    case 9: ret = GeometricObject.GetProxy(cPtr, false); break;
                    case 10: ret = RiggedObject.GetProxy(cPtr, false); break;
                }
            return ret;
        }
        /// <summary>
        /// The shorter overloads below call separate native entry points rather than filling in
        /// defaults here.
        /// </summary>
        internal void LinkWheel(int wheel, SpatialObject spatialObject, bool obtainCenter, bool obtainRadius)
        {
            Intermediary.Vehicle_LinkWheel__SWIG_0(swigCPtr, wheel, SpatialObject.GetCPtr(spatialObject), obtainCenter, obtainRadius);
        }
        internal void LinkWheel(int wheel, SpatialObject spatialObject, bool obtainCenter)
        {
            Intermediary.Vehicle_LinkWheel__SWIG_1(swigCPtr, wheel, SpatialObject.GetCPtr(spatialObject), obtainCenter);
        }
        internal void LinkWheel(int wheel, SpatialObject spatialObject)
        {
            Intermediary.Vehicle_LinkWheel__SWIG_2(swigCPtr, wheel, SpatialObject.GetCPtr(spatialObject));
        }
        internal void UnlinkWheel(int wheel)
        {
            Intermediary.Vehicle_UnlinkWheel(swigCPtr, wheel);
        }

        internal float GetSuspensionRestLength(int wheel)
        {
            float returnValue = Intermediary.Vehicle_GetSuspensionRestLength(swigCPtr, wheel);
            return returnValue;
        }

        public float SuspensionRestLength
        {
            get
            {
                return GetSuspensionRestLength(0);
            }
            set
            {
                SetSuspensionRestLength(value);
            }
        }
        internal void SetSuspensionRestLength(int wheel, float length)
        {
            Intermediary.Vehicle_SetSuspensionRestLength__SWIG_0(swigCPtr, wheel, length);
        }
        internal void SetSuspensionRestLength(float length)
        {
            Intermediary.Vehicle_SetSuspensionRestLength__SWIG_1(swigCPtr, length);
        }

        internal float GetSuspensionTravel(int wheel)
        {
            float returnValue = Intermediary.Vehicle_GetSuspensionTravel(swigCPtr, wheel);
            return returnValue;
        }

        public float SuspensionTravel
        {
            get
            {
                return GetSuspensionTravel(0);
            }
            set
            {
                SetSuspensionTravel(value);
            }
        }
        internal void SetSuspensionTravel(int wheel, float travel)
        {
            Intermediary.Vehicle_SetSuspensionTravel__SWIG_0(swigCPtr, wheel, travel);
        }
        internal void SetSuspensionTravel(float travel)
        {
            Intermediary.Vehicle_SetSuspensionTravel__SWIG_1(swigCPtr, travel);
        }

        internal float GetSuspensionSpringStiffness(int wheel)
        {
            float returnValue = Intermediary.Vehicle_GetSuspensionSpringStiffness(swigCPtr, wheel);
            return returnValue;
        }

        public float SuspensionSpringStiffness
        {
            get
            {
                return GetSuspensionSpringStiffness(0);
            }
            set
            {
                SetSuspensionSpringStiffness(value);
            }
        }
        internal void SetSuspensionSpringStiffness(int wheel, float stiffness)
        {
            Intermediary.Vehicle_SetSuspensionSpringStiffness__SWIG_0(swigCPtr, wheel, stiffness);
        }
        internal void SetSuspensionSpringStiffness(float stiffness)
        {
            Intermediary.Vehicle_SetSuspensionSpringStiffness__SWIG_1(swigCPtr, stiffness);
        }

        internal float GetSuspensionDamperCompression(int wheel)
        {
            float returnValue = Intermediary.Vehicle_GetSuspensionDamperCompression(swigCPtr, wheel);
            return returnValue;
        }

        public float SuspensionDamperCompression
        {
            get
            {
                return GetSuspensionDamperCompression(0);
            }
            set
            {
                SetSuspensionDamperCompression(value);
            }
        }
        internal void SetSuspensionDamperCompression(int wheel, float compression)
        {
            Intermediary.Vehicle_SetSuspensionDamperCompression__SWIG_0(swigCPtr, wheel, compression);
        }
        internal void SetSuspensionDamperCompression(float compression)
        {
            Intermediary.Vehicle_SetSuspensionDamperCompression__SWIG_1(swigCPtr, compression);
        }

        internal float GetSuspensionDamperRelaxation(int wheel)
        {
            float returnValue = Intermediary.Vehicle_GetSuspensionDamperRelaxation(swigCPtr, wheel);
            return returnValue;
        }

        public float SuspensionDamperRelaxation
        {
            get
            {
                return GetSuspensionDamperRelaxation(0);
            }
            set
            {
                SetSuspensionDamperRelaxation(value);
            }
        }
        internal void SetSuspensionDamperRelaxation(int wheel, float relaxation)
        {
            Intermediary.Vehicle_SetSuspensionDamperRelaxation__SWIG_0(swigCPtr, wheel, relaxation);
        }
        internal void SetSuspensionDamperRelaxation(float relaxation)
        {
            Intermediary.Vehicle_SetSuspensionDamperRelaxation__SWIG_1(swigCPtr, relaxation);
        }

        internal float GetMotorForce(int wheel)
        {
            float returnValue = Intermediary.Vehicle_GetMotorForce(swigCPtr, wheel);
            return returnValue;
        }

        public float MotorForce
        {
            get
            {
                return GetMotorForce(0);
            }
            set
            {
                SetMotorForce(value);
            }
        }
        internal void SetMotorForce(int wheel, float force)
        {
            Intermediary.Vehicle_SetMotorForce__SWIG_0(swigCPtr, wheel, force);
        }
        internal void SetMotorForce(float force)
        {
            Intermediary.Vehicle_SetMotorForce__SWIG_1(swigCPtr, force);
        }

        internal float GetBrakeForce(int wheel)
        {
            float returnValue = Intermediary.Vehicle_GetBrakeForce(swigCPtr, wheel);
            return returnValue;
        }

        public float BrakeForce
        {
            get
            {
                return GetBrakeForce(0);
            }
            set
            {
                SetBrakeForce(value);
            }
        }
        internal void SetBrakeForce(int wheel, float force)
        {
            Intermediary.Vehicle_SetBrakeForce__SWIG_0(swigCPtr, wheel, force);
        }
        internal void SetBrakeForce(float force)
        {
            Intermediary.Vehicle_SetBrakeForce__SWIG_1(swigCPtr, force);
        }

        internal float GetSteeringAngle(int wheel)
        {
            float returnValue = Intermediary.Vehicle_GetSteeringAngle(swigCPtr, wheel);
            return returnValue;
        }

        public float SteeringAngle
        {
            get
            {
                return GetSteeringAngle(0);
            }
            set
            {
                SetSteeringAngle(value);
            }
        }
        internal void SetSteeringAngle(int wheel, float angle)
        {
            Intermediary.Vehicle_SetSteeringAngle__SWIG_0(swigCPtr, wheel, angle);
        }
        internal void SetSteeringAngle(float angle)
        {
            Intermediary.Vehicle_SetSteeringAngle__SWIG_1(swigCPtr, angle);
        }

        public void Reset()
        {
            Intermediary.Vehicle_Reset(swigCPtr);
        }

        /// <summary>
        /// Returns the same array instance while the native count is unchanged. With 4 wheels the
        /// first read builds views 0 to 3; after NumberOfWheels is set to 6 the next read builds a
        /// new array of 6, while views kept from the old array still forward indices 0 to 3.
        /// </summary>
        public Wheel[] Wheels
        {
            get
            {
                // The count is read from the native vehicle on every access, so changes made by
                // any caller are caught.
                int n = GetNumberOfWheels();

                if (wheels_ == null || wheels_.Length != n)
                {
                    wheels_ = new Wheel[n];
                    for (int i = 0; i < n; ++i) wheels_[i] = new Wheel(this, i);
                }

                return wheels_;
            }
        }

        /// <summary>
        /// These constructors chain to the internal constructor with ownership true, so the new
        /// wrapper deletes its native vehicle when disposed or finalized.
        /// </summary>
        public Vehicle(string name)
        : this(Intermediary.new_Vehicle__SWIG_0(name), true)
        { }
        public Vehicle()
        : this(Intermediary.new_Vehicle__SWIG_1(), true)
        { }
        public Vehicle(string name, int nWheels)
        : this(Intermediary.new_Vehicle__SWIG_2(name, nWheels), true)
        { }
        /// <summary>
        /// The single shape passes through GetCPtrAndDisownCMemory, like each shape in the array
        /// constructor.
        /// </summary>
        public Vehicle(string name, int nWheels, Shape DISOWN)
        : this(Intermediary.new_Vehicle__SWIG_3(name, nWheels, Engine.Physics.Shape.GetCPtrAndDisownCMemory(DISOWN)), true)
        { }
    }
}
