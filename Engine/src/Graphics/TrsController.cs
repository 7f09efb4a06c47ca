/*
 * Wraps a native transform controller with translation, rotation and scale, held through a
 * P/Invoke handle, and exposes each part as a property whose getter and setter call straight into
 * GraphicsPINVOKE. Wrappers come from the public constructors, which own the native object, or
 * from GetProxy, which keeps one wrapper per native pointer in a static dictionary so repeated
 * lookups return the same instance. Equality and hashing follow the native pointer rather than the
 * C# reference. Dispose drops the wrapper from that dictionary and deletes the native object when
 * it owns it. Clone picks the wrapper class from the clone's native type name.
 */
namespace Engine.Graphics
{
    using Engine.Math;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    public class TrsController : Controller {
        /// <summary>
        /// Pointer to the native object as this class addresses it; the base class keeps its own
        /// upcast form. Dispose sets it to zero.
        /// </summary>
        private HandleRef swigCPtr;

        /// <summary>
        /// The base receives the pointer converted by TrsController_SWIGUpcast, while this class
        /// stores the unconverted one for its own native calls; cMemoryOwn decides whether Dispose
        /// deletes the native object.
        /// </summary>
        internal TrsController(IntPtr cPtr, bool cMemoryOwn) : base(GraphicsPINVOKE.TrsController_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(TrsController obj) {
            // A null wrapper maps to a zero handle, so the native function is handed a null
            // pointer instead of the call throwing here.
            return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        /// <summary>
        /// Two distinct wrappers around the same native pointer compare equal; reference identity
        /// is only a shortcut that also covers both being null.
        /// </summary>
        public static bool operator ==(TrsController lhs, TrsController rhs) {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }

            return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
        }

        public static bool operator !=(TrsController lhs, TrsController rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object other) 
        {
            // The as cast turns any argument that is not a TrsController into null, which is then
            // unequal to this non-null instance.
            return (this == (other as TrsController));
        }

        public override int GetHashCode() 
        {
            // Hashes the pointer so wrappers that are == also share a hash code, keeping
            // dictionaries and sets consistent with equality.
            return swigCPtr.Handle.GetHashCode();
        }

        /// <summary>
        /// Returns null for a zero pointer. Otherwise it returns the cached wrapper for that
        /// pointer if there is one, and that wrapper keeps the ownership it was created with
        /// whatever cMemoryOwn says.
        /// </summary>
        internal static TrsController GetProxy(IntPtr cPtr, bool cMemoryOwn) {
            if (cPtr == IntPtr.Zero) {
                return null;
            }
            if (proxies == null) {
                // Created on the first lookup, with its capacity preset to maxProxies.
                proxies = new Dictionary<IntPtr, TrsController>(maxProxies);
            }
            TrsController v;
            if (proxies.TryGetValue(cPtr, out v)) {
                return v;
            } else {
                TrsController v2 = new TrsController(cPtr, cMemoryOwn);

                // The cache is emptied all at once rather than trimmed: with a limit of N, adding
                // the (N+1)th distinct pointer clears all N entries and leaves only the new one.
                // Evicted wrappers still work, and a later lookup of their pointer builds a new
                // wrapper that compares == to the old one.
                if (proxies.Count >= maxProxies) {
                    proxies.Clear();
                }

                proxies.Add(cPtr, v2);
                return v2;
            }
        }
        private static Dictionary<IntPtr, TrsController> proxies;

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~TrsController() {
            Dispose();
        }

        /// <summary>
        /// Every wrapper leaves the cache; only an owning one deletes the native object. A
        /// non-owning wrapper just forgets its pointer. After the handle is zeroed, later calls
        /// skip straight to the base dispose.
        /// </summary>
        public override void Dispose() {
            if (swigCPtr.Handle != IntPtr.Zero) {
                if (proxies != null) {
                    proxies.Remove(swigCPtr.Handle);
                }

                if (swigCMemOwn) {
                    swigCMemOwn = false;
                    GraphicsPINVOKE.delete_TrsController(swigCPtr);
                }
                swigCPtr = new HandleRef(null, IntPtr.Zero);
            }

            GC.SuppressFinalize(this);
            base.Dispose();
        }

        public Vector3 Translation {
            get {
                return GetTranslation();
            }
            set {
                SetTranslation(value);
            }
        }

        /// <summary>
        /// RefreshProperties.All makes a property grid reread every property after this one
        /// changes, since the other rotation properties are read back from the native object.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public Quaternion RotationQuaternion {
            get {
                return GetRotationQuaternion();
            }
            set {
                SetRotationQuaternion(value);
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public Euler RotationEuler {
            get {
                return GetRotationEuler();
            }
            set {
                SetRotationEuler(value);
            }
        }

        /// <summary>
        /// Hidden from property grids; the order can still be set in code.
        /// </summary>
        [Browsable(false)]
        public EulerOrder EulerOrder {
            get {
                return GetEulerOrder();
            }
            set {
                SetEulerOrder(value);
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public YawPitchRoll RotationYawPitchRoll {
            get {
                return GetRotationYawPitchRoll();
            }
            set {
                SetRotationYawPitchRoll(value);
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public Vector3 Target {
    		get {
                return GetTarget();
            }
            set {
                SetTarget(value);
            }
        }

        /// <summary>
        /// DegreeConverter controls how a property grid shows and parses this value; the stored
        /// float is passed to and from native code unchanged.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [TypeConverter(typeof(DegreeConverter))]
        public float Roll {
            get {
                return GetRoll();
            }
            set {
                SetRoll(value);
            }
        }

        /// <summary>
        /// ReadOnly only affects property grids; the setter still writes through to the native
        /// object from code.
        /// </summary>
        [ReadOnly(true)]
        public RotationType RotationType {
    		get {
                return GetRotationType();
            }
            set {
                SetRotationType(value);
            }
        }

        /// <summary>
        /// No setter; the matrix is fetched from the native object on every read.
        /// </summary>
        [Browsable(false)]
        public Matrix3 RotationMatrix {
            get {
                return GetRotationMatrix();
            }
        }

        public Vector3 Scale {
            get {
                return GetScale();
            }
            set {
                SetScale(value);
            }
        }

        [Browsable(false)]
        public AffineTransform Transformation {
            get {
                return GetTransformation();
            }
        }

        /// <summary>
        /// Both public constructors create a native object that this wrapper owns and deletes on
        /// Dispose.
        /// </summary>
        public TrsController(string name) : this(GraphicsPINVOKE.new_TrsController__SWIG_0(name), true) {
        }

        public TrsController() : this(GraphicsPINVOKE.new_TrsController__SWIG_1(), true) {
        }

        /// <summary>
        /// Returns null if the native clone call gives a zero pointer or if the clone's type name
        /// matches neither case below.
        /// </summary>
        public override Controller Clone() {
            IntPtr cPtr = GraphicsPINVOKE.TrsController_Clone(swigCPtr);
            TrsController ret = null;
            if (cPtr != IntPtr.Zero) {
                // The native type name decides which wrapper class is built, so a clone of a
                // MotionPath comes back as a MotionPath proxy; either wrapper owns the new native
                // object.
                switch (CoreTypeId.GetTrsControllerTypeName(cPtr)) {
                    case "class TrsController":
                        ret = GetProxy(cPtr, true);
                        break;
                    case "class MotionPath":
                        ret = MotionPath.GetProxy(cPtr, true);
                        break;
                }
            }
            return ret;
        }

        private Vector3 GetTranslation() {
            return GraphicsPINVOKE.TrsController_GetTranslation(swigCPtr);
        }

        private void SetTranslation(Vector3 translation) {
            GraphicsPINVOKE.TrsController_SetTranslation__SWIG_0(swigCPtr, ref translation);
        }

        /// <summary>
        /// Component overloads pass the floats straight to native code without building a Vector3
        /// first.
        /// </summary>
        private void SetTranslation(float x, float y, float z) {
            GraphicsPINVOKE.TrsController_SetTranslation__SWIG_1(swigCPtr, x, y, z);
        }

        private Quaternion GetRotationQuaternion() {
            return GraphicsPINVOKE.TrsController_GetRotationQuaternion(swigCPtr);
        }

        private void SetRotationQuaternion(Quaternion rotation) {
            GraphicsPINVOKE.TrsController_SetRotationQuaternion__SWIG_0(swigCPtr, ref rotation);
        }

        private void SetRotationQuaternion(float a, float b, float c, float d) {
            GraphicsPINVOKE.TrsController_SetRotationQuaternion__SWIG_1(swigCPtr, a, b, c, d);
        }

        private Euler GetRotationEuler() {
            return GraphicsPINVOKE.TrsController_GetRotationEuler(swigCPtr);
        }

        private void SetRotationEuler(Euler euler) {
            GraphicsPINVOKE.TrsController_SetRotationEuler__SWIG_0(swigCPtr, ref euler);
        }

        private void SetRotationEuler(float x, float y, float z) {
            GraphicsPINVOKE.TrsController_SetRotationEuler__SWIG_1(swigCPtr, x, y, z);
        }

        private void SetRotationEuler(float x, float y, float z, EulerOrder order) {
            // The order crosses the native boundary as its int value, and GetEulerOrder casts the
            // returned int back to EulerOrder.
            GraphicsPINVOKE.TrsController_SetRotationEuler__SWIG_2(swigCPtr, x, y, z, (int)order);
        }

        private EulerOrder GetEulerOrder() {
            return (EulerOrder)GraphicsPINVOKE.TrsController_GetEulerOrder(swigCPtr);
        }

        private void SetEulerOrder(EulerOrder order) {
            GraphicsPINVOKE.TrsController_SetEulerOrder(swigCPtr, (int)order);
        }

        private YawPitchRoll GetRotationYawPitchRoll() {
            return GraphicsPINVOKE.TrsController_GetRotationYawPitchRoll(swigCPtr);
        }

        private void SetRotationYawPitchRoll(YawPitchRoll rotation) {
            GraphicsPINVOKE.TrsController_SetRotationYawPitchRoll__SWIG_0(swigCPtr, ref rotation);
        }

        private void SetRotationYawPitchRoll(float yaw, float pitch, float roll) {
            GraphicsPINVOKE.TrsController_SetRotationYawPitchRoll__SWIG_1(swigCPtr, yaw, pitch, roll);
        }

        private Vector3 GetTarget() {
            return GraphicsPINVOKE.TrsController_GetTarget(swigCPtr);
        }

        private void SetTarget(Vector3 target) {
            GraphicsPINVOKE.TrsController_SetTarget__SWIG_0(swigCPtr, ref target);
        }

        private void SetTarget(float x, float y, float z) {
            GraphicsPINVOKE.TrsController_SetTarget__SWIG_1(swigCPtr, x, y, z);
        }

        private float GetRoll() {
            // Read straight from the native object; the float is passed through with no
            // conversion.
            float ret = GraphicsPINVOKE.TrsController_GetRoll(swigCPtr);
            return ret;
        }

        private void SetRoll(float roll) {
            GraphicsPINVOKE.TrsController_SetRoll(swigCPtr, roll);
        }

        private RotationType GetRotationType() {
            // The native side returns an int, which is cast to RotationType here; SetRotationType
            // sends the same int form back.
            return (RotationType)GraphicsPINVOKE.TrsController_GetRotationType(swigCPtr);
        }

        private void SetRotationType(RotationType type) {
            GraphicsPINVOKE.TrsController_SetRotationType(swigCPtr, (int)type);
        }

        private Matrix3 GetRotationMatrix() {
            return GraphicsPINVOKE.TrsController_GetRotationMatrix(swigCPtr);
        }

        private Vector3 GetScale() {
            return GraphicsPINVOKE.TrsController_GetScale(swigCPtr);
        }

        private void SetScale(Vector3 scale) {
            GraphicsPINVOKE.TrsController_SetScale__SWIG_0(swigCPtr, ref scale);
        }

        /// <summary>
        /// Single-float overload that calls a native setter separate from the three-component one.
        /// </summary>
        private void SetScale(float scale) {
            GraphicsPINVOKE.TrsController_SetScale__SWIG_1(swigCPtr, scale);
        }

        private void SetScale(float x, float y, float z) {
            GraphicsPINVOKE.TrsController_SetScale__SWIG_2(swigCPtr, x, y, z);
        }

        private AffineTransform GetTransformation() {
            // Read only; there is no matching setter in this class.
            return GraphicsPINVOKE.TrsController_GetTransformation(swigCPtr);
        }
    }
}
