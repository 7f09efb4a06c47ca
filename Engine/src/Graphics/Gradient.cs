/*
 * Wraps a native gradient made of a color curve and an opacity curve, using the same
 * handle-and-ownership proxy scheme as EmitterGroup. Owning proxies delete the native object on
 * Dispose or finalization, and non-owning ones are cached per pointer. The public constructors and
 * Clone produce owning proxies, while the curve getters return non-owning FCurve proxies.
 * Assigning a curve first checks that no other owner holds it, then passes its native memory to
 * the gradient. ToImage renders natively and wraps the result in a proxy of the matching image
 * type.
 */
namespace Engine.Graphics
{
    using Engine.Framework;
    using Engine.Imaging;

    [System.ComponentModel.Editor("Gde.Editors.GradientEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class Gradient : System.IDisposable {
        /// <summary>
        /// Per-pointer cache of non-owning proxies; owning proxies are never added.
        /// </summary>
        private static System.Collections.Generic.Dictionary<System.IntPtr, Gradient> proxies;
        private System.Runtime.InteropServices.HandleRef swigCPtr;

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal bool swigCMemOwn;

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal Gradient(System.IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
            // Non-owning proxies free nothing, so the finalizer is cancelled at once.
            if (!swigCMemOwn)
                System.GC.SuppressFinalize(this);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal static System.Runtime.InteropServices.HandleRef GetCPtr(Gradient obj)
        {
            // A null gradient maps to a zero handle.
            if ((object)obj != null)
                return obj.swigCPtr;
            return new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal void OwnCMemory()
        {
            if (!swigCMemOwn)
            {
                // The cached entry is dropped first so GetProxy stops returning this now-owning
                // instance for the pointer.
                InvalidateProxy(swigCPtr.Handle);
                swigCMemOwn = true;
                System.GC.ReRegisterForFinalize(this);
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal void DisownCMemory()
        {
            if (swigCMemOwn)
            {
                swigCMemOwn = false;
                System.GC.SuppressFinalize(this);
            }
        }

        public void Dispose()
        {
            // Captured before Dispose(true) clears them. Owned proxies only need their finalizer
            // cancelled; non-owned ones are removed from the cache.
            bool ownedMemory = swigCMemOwn;
            System.IntPtr handle = swigCPtr.Handle;
            Dispose(true);
            if (ownedMemory)
            {
                System.GC.SuppressFinalize(this);
                return;
            }
            InvalidateProxy(handle);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A zero handle means already disposed, so repeated calls do nothing.
            if (swigCPtr.Handle != System.IntPtr.Zero)
            {
                if (swigCMemOwn)
                {
                    // Deletes only owned memory and clears the flag so deletion cannot happen
                    // twice.
                    Delete();
                    swigCMemOwn = false;
                }
                swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
            }
        }

        [NonSerializable]
        [System.ComponentModel.Browsable(false)]
        public bool IsDisposed
        {
            get
            {
                return swigCPtr.Handle == System.IntPtr.Zero;
            }
        }

        public static bool operator ==(Gradient lhs, Gradient rhs)
        {
            // Equality is by native pointer, so distinct proxies of one gradient compare equal,
            // and any two disposed proxies do too.
            if ((object)lhs == (object)rhs)
                return true;
            if ((object)lhs == null || (object)rhs == null)
                return false;
            return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
        }

        public static bool operator !=(Gradient lhs, Gradient rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object other)
        {
            return this == other as Gradient;
        }

        public override int GetHashCode()
        {
            // The hash tracks the handle and changes to that of IntPtr.Zero after disposal.
            return swigCPtr.Handle.GetHashCode();
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal static Gradient GetProxy(System.IntPtr cPtr, bool cMemoryOwn)
        {
            if (cPtr == System.IntPtr.Zero)
                return null;
            // Owning requests always get a fresh, uncached proxy.
            if (cMemoryOwn)
                return new Gradient(cPtr, true);
            if (proxies == null)
                proxies = new System.Collections.Generic.Dictionary<System.IntPtr, Gradient>();
            Gradient proxy;
            if (!proxies.TryGetValue(cPtr, out proxy))
            {
                proxy = new Gradient(cPtr, false);
                // At 1024 cached entries the whole cache is cleared before adding; existing
                // proxies stay valid and still compare equal by handle.
                if (proxies.Count >= 1024)
                    proxies.Clear();
                proxies.Add(cPtr, proxy);
            }
            return proxy;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal virtual void InvalidateProxy(System.IntPtr cPtr)
        {
            if (cPtr != System.IntPtr.Zero && proxies != null)
                proxies.Remove(cPtr);
        }

        ~Gradient()
        {
            Dispose(false);
        }

        internal virtual void Delete()
        {
            Intermediary.delete_Gradient(swigCPtr);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal static System.Runtime.InteropServices.HandleRef GetCPtrAndDisownCMemory(Gradient obj)
        {
            // A null gradient yields a zero handle.
            if ((object)obj == null)
                return new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
            // An already non-owning proxy passes its pointer unchanged. Otherwise ownership is
            // dropped first so this proxy will not delete memory the receiver now holds; the
            // handle stays valid either way.
            if (!obj.swigCMemOwn)
                return obj.swigCPtr;
            obj.DisownCMemory();
            return obj.swigCPtr;
        }

        public string Name
        {
            get
            {
                return GetName();
            }
            set
            {
                SetName(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool HasOwner
        {
            get
            {
                // Asks the native side whether some other object already owns this gradient.
                return InternalHasOwner();
            }
        }

        public FCurve ColorCurve
        {
            get
            {
                return GetColorCurve();
            }
            set
            {
                // A curve owned elsewhere throws InvalidOperationException. Reassigning the
                // current curve passes because proxies compare equal by handle, and null is passed
                // through as a zero handle.
                if ((value != null) && (value.HasOwner) && (value != GetColorCurve()))
                    throw new System.InvalidOperationException();
                SetColorCurve(value);
            }
        }

        public FCurve OpacityCurve
        {
            get
            {
                return GetOpacityCurve();
            }
            set
            {
                // Same ownership check as ColorCurve, against the current opacity curve.
                if ((value != null) && (value.HasOwner) && (value != GetOpacityCurve()))
                    throw new System.InvalidOperationException();
                SetOpacityCurve(value);
            }
        }

        /// <summary>
        /// Creates a new native gradient that this proxy owns.
        /// </summary>
        public Gradient(string name)
            : this(Intermediary.new_Gradient__SWIG_0(name), true)
        {
        }

        public Gradient()
            : this(Intermediary.new_Gradient__SWIG_1(), true)
        {
        }

        public Engine.Imaging.Image ToImage(int width, int height)
        {
            // The native call returns a new image whose runtime type tag selects the proxy class,
            // always as owning. An unrecognised tag leaves the result null.
            System.IntPtr cPtr = Intermediary.Gradient_ToImage__SWIG_0(swigCPtr, width, height);
            Engine.Imaging.Image ret = null;
            if (cPtr != System.IntPtr.Zero)
            {
                switch (Engine.Imaging.TypeId.GetImageTypeId(cPtr))
                {
                    case Engine.Imaging.TypeId.Image:
                        ret = Engine.Imaging.Image.GetProxy(cPtr, true);
                        break;
                    case Engine.Imaging.TypeId.ImageLayer:
                        ret = Engine.Imaging.ImageLayer.GetProxy(cPtr, true);
                        break;
                    case Engine.Imaging.TypeId.SubImage:
                        ret = Engine.Imaging.SubImage.GetProxy(cPtr, true);
                        break;
                }
            }
            // A native error recorded during the call is rethrown here, after the result has been
            // wrapped.
            if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
            return ret;
        }

        public Engine.Imaging.Image ToImage(int width)
        {
            // Same wrapping and error handling as the two-argument overload, with only a width
            // passed to native.
            System.IntPtr cPtr = Intermediary.Gradient_ToImage__SWIG_1(swigCPtr, width);
            Engine.Imaging.Image ret = null;
            if (cPtr != System.IntPtr.Zero)
            {
                switch (Engine.Imaging.TypeId.GetImageTypeId(cPtr))
                {
                    case Engine.Imaging.TypeId.Image:
                        ret = Engine.Imaging.Image.GetProxy(cPtr, true);
                        break;
                    case Engine.Imaging.TypeId.ImageLayer:
                        ret = Engine.Imaging.ImageLayer.GetProxy(cPtr, true);
                        break;
                    case Engine.Imaging.TypeId.SubImage:
                        ret = Engine.Imaging.SubImage.GetProxy(cPtr, true);
                        break;
                }
            }
            if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
            return ret;
        }

        public Engine.Imaging.Image ToImage()
        {
            // Same wrapping and error handling, with no size passed to native.
            System.IntPtr cPtr = Intermediary.Gradient_ToImage__SWIG_2(swigCPtr);
            Engine.Imaging.Image ret = null;
            if (cPtr != System.IntPtr.Zero)
            {
                switch (Engine.Imaging.TypeId.GetImageTypeId(cPtr))
                {
                    case Engine.Imaging.TypeId.Image:
                        ret = Engine.Imaging.Image.GetProxy(cPtr, true);
                        break;
                    case Engine.Imaging.TypeId.ImageLayer:
                        ret = Engine.Imaging.ImageLayer.GetProxy(cPtr, true);
                        break;
                    case Engine.Imaging.TypeId.SubImage:
                        ret = Engine.Imaging.SubImage.GetProxy(cPtr, true);
                        break;
                }
            }
            if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
            return ret;
        }

        public Gradient Clone()
        {
            System.IntPtr cPtr = Intermediary.Gradient_Clone(swigCPtr);
            // The clone is a new native gradient owned by the returned proxy, so it bypasses the
            // cache.
            Gradient ret = (cPtr == System.IntPtr.Zero) ? null : GetProxy(cPtr, true);
            return ret;
        }

        private string GetName()
        {
            // The native character pointer is copied into a managed string as ANSI text.
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Intermediary.Gradient_GetName(swigCPtr));
        }

        private void SetName(string name)
        {
            // The managed string is marshalled into the native call.
            Intermediary.Gradient_SetName(swigCPtr, name);
        }

        private bool InternalHasOwner()
        {
            return Intermediary.Gradient_InternalHasOwner(swigCPtr);
        }

        private FCurve GetColorCurve()
        {
            System.IntPtr cPtr = Intermediary.Gradient_GetColorCurve(swigCPtr);
            // Curves are returned as non-owning proxies, so the gradient keeps responsibility for
            // them; a zero pointer becomes null.
            return (cPtr == System.IntPtr.Zero) ? null : FCurve.GetProxy(cPtr, false);
        }

        private void SetColorCurve(FCurve DISOWN)
        {
            // The curve's proxy gives up ownership before its pointer reaches native, so disposing
            // that proxy later will not delete the curve.
            Intermediary.Gradient_SetColorCurve(swigCPtr, FCurve.GetCPtrAndDisownCMemory(DISOWN));
        }

        private FCurve GetOpacityCurve()
        {
            System.IntPtr cPtr = Intermediary.Gradient_GetOpacityCurve(swigCPtr);
            // Same non-owning rule as GetColorCurve.
            return (cPtr == System.IntPtr.Zero) ? null : FCurve.GetProxy(cPtr, false);
        }

        private void SetOpacityCurve(FCurve DISOWN)
        {
            // Same ownership hand-off as SetColorCurve.
            Intermediary.Gradient_SetOpacityCurve(swigCPtr, FCurve.GetCPtrAndDisownCMemory(DISOWN));
        }

        internal bool IsOwnerOf(FCurve curve)
        {
            // Native check whether this gradient owns the given curve; a null curve maps to a zero
            // handle.
            return Intermediary.Gradient_IsOwnerOf(swigCPtr, FCurve.GetCPtr(curve));
        }

        public Engine.Imaging.Color4 Interpolate(float value)
        {
            // The Color4 comes back by value straight from the native call for the given input.
            return Intermediary.Gradient_Interpolate(swigCPtr, value);
        }
    }
}
