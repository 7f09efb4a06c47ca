/*
 * Wraps a native listener handle so managed code can read and set its name, transformation and
 * velocity and reach its owning environment and sound system. A wrapper either owns the native
 * memory and deletes it on dispose or finalization, or borrows it. Borrowing wrappers come from a
 * static cache keyed by pointer, so repeated lookups of one pointer return one instance. Ownership
 * moves through OwnCMemory and DisownCMemory, which also turn finalization on and off and take the
 * wrapper out of the cache when it becomes the owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Engine.Framework;
using Engine.Math;

namespace Engine.Audio {
    /// <summary>
    /// Managed proxy for a native listener: the place and motion sounds are heard from. An
    /// environment owns the listeners added to it.
    /// </summary>
    public class Listener : IDisposable {
        /// <summary>
        /// Holds only borrowing wrappers, keyed by native pointer; GetProxy creates it on first
        /// use.
        /// </summary>
        private static Dictionary<IntPtr, Listener> proxies;
        private HandleRef swigCPtr;
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool swigCMemOwn;

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Listener(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
            // A borrowing wrapper never deletes native memory, so it has nothing for the finalizer
            // to do.
            if (!swigCMemOwn) {
                GC.SuppressFinalize(this);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static HandleRef GetCPtr(Listener obj) {
            return ((object)obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OwnCMemory() {
            if (!swigCMemOwn) {
                // An owning wrapper must leave the cache, which holds only borrowed pointers, and
                // its finalizer is turned back on so the listener is deleted if Dispose is never
                // called.
                InvalidateProxy(swigCPtr.Handle);
                swigCMemOwn = true;
                GC.ReRegisterForFinalize(this);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void DisownCMemory() {
            if (swigCMemOwn) {
                swigCMemOwn = false;
                GC.SuppressFinalize(this);
            }
        }

        public void Dispose() {
            // Ownership and handle are read first because Dispose(true) deletes the listener,
            // clears the flag and zeroes the handle.
            bool ownedMemory = swigCMemOwn;
            IntPtr handle = swigCPtr.Handle;
            Dispose(true);
            if (ownedMemory) {
                GC.SuppressFinalize(this);
                return;
            }
            // A borrowing wrapper leaves the cache so a later GetProxy for the same pointer builds
            // a new wrapper instead of returning this disposed one.
            InvalidateProxy(handle);
        }

        protected virtual void Dispose(bool disposing) {
            // With the handle zeroed after the first pass, a second dispose, or the finalizer
            // after Dispose, does nothing.
            if (swigCPtr.Handle != IntPtr.Zero) {
                if (swigCMemOwn) {
                    Delete();
                    swigCMemOwn = false;
                }
                swigCPtr = new HandleRef(null, IntPtr.Zero);
            }
        }

        public static bool operator ==(Listener lhs, Listener rhs) {
            if ((object)lhs == (object)rhs) {
                return true;
            }
            if ((object)lhs == null || (object)rhs == null) {
                return false;
            }
            // Two distinct wrappers of one native listener, such as an owning one and a cached
            // one, compare equal because only the handles are compared.
            return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
        }

        public static bool operator !=(Listener lhs, Listener rhs) {
            return !(lhs == rhs);
        }

        public override bool Equals(object other) {
            return this == other as Listener;
        }

        public override int GetHashCode() {
            return swigCPtr.Handle.GetHashCode();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static Listener GetProxy(IntPtr cPtr, bool cMemoryOwn) {
            if (cPtr == IntPtr.Zero) {
                return null;
            }
            // An owning wrapper is made fresh on each call and is never cached.
            if (cMemoryOwn) {
                return new Listener(cPtr, true);
            }
            if (proxies == null) {
                proxies = new Dictionary<IntPtr, Listener>();
            }
            Listener proxy;
            if (!proxies.TryGetValue(cPtr, out proxy)) {
                proxy = new Listener(cPtr, false);
                // Bounds the cache: at 1024 entries it is emptied before the new wrapper is added,
                // leaving one entry, so later lookups of earlier pointers build new wrappers.
                if (proxies.Count >= 1024) {
                    proxies.Clear();
                }
                proxies.Add(cPtr, proxy);
            }
            return proxy;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void InvalidateProxy(IntPtr cPtr) {
            if (cPtr != IntPtr.Zero && proxies != null) {
                proxies.Remove(cPtr);
            }
        }

        ~Listener() {
            Dispose(false);
        }

        internal virtual void Delete() {
            Intermediary.delete_Listener(swigCPtr);
        }

        /// <summary>
        /// The environment takes the listener's memory unless the listener already has an owner.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static HandleRef GetCPtrAndDisownCMemory(Listener obj) {
            if ((object)obj == null) {
                return new HandleRef(null, IntPtr.Zero);
            }
            // DisownCMemory also stops finalization, so after this the wrapper no longer deletes
            // the listener; a listener that already has an owner keeps its flag as it was.
            if (obj.swigCMemOwn && !obj.HasOwner) {
                obj.DisownCMemory();
            }
            return obj.swigCPtr;
        }

        /// <summary>
        /// The wrapper owns the listener again only when its native owner is the given environment.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static HandleRef GetCPtrAndOwnCMemory(Listener obj, Environment owner) {
            if ((object)obj == null) {
                return new HandleRef(null, IntPtr.Zero);
            }
            // A listener whose native owner is another environment, or none, stays borrowed;
            // OwnCMemory also takes the wrapper out of the cache.
            if (!obj.swigCMemOwn && Intermediary.Listener_GetOwner(obj.swigCPtr) == Environment.GetCPtr(owner).Handle) {
                obj.OwnCMemory();
            }
            return obj.swigCPtr;
        }

        /// <summary>
        /// The new native listener belongs to this wrapper, so disposing it deletes the listener
        /// unless ownership was given up first.
        /// </summary>
        public Listener(string name) : this(Intermediary.new_Listener(name), true) {
        }

        public string Name {
            get { return Marshal.PtrToStringAnsi(Intermediary.Listener_GetName(swigCPtr)); }
            set { Intermediary.Listener_SetName(swigCPtr, value); }
        }

        [Browsable(false)]
        public bool HasOwner {
            get { return Intermediary.Listener_InternalHasOwner(swigCPtr); }
        }

        /// <summary>
        /// The environment that owns the listener, or null.
        /// </summary>
        [Browsable(false)]
        public Environment Owner {
            get {
                IntPtr cPtr = Intermediary.Listener_GetOwner(swigCPtr);
                // Asks for a borrowing wrapper of the environment, shared through that class's
                // cache.
                return (cPtr == IntPtr.Zero) ? null : Environment.GetProxy(cPtr, false);
            }
        }

        /// <summary>
        /// The sound system the listener belongs to; the wrapper class follows the native type id.
        /// </summary>
        [Browsable(false)]
        public SoundSystem SoundSystem {
            get {
                IntPtr cPtr = Intermediary.Listener_GetSoundSystem(swigCPtr);
                if (cPtr == IntPtr.Zero) {
                    return null;
                }
                // Picks the wrapper class from the native type id: 1 gives a SoundSystem, 2 an
                // ALSoundSystem, and any other id gives null, as does a zero pointer.
                switch (TypeId.GetSoundSystemTypeId(cPtr)) {
                    case 1: return SoundSystem.GetProxy(cPtr, false);
                    case 2: return ALSoundSystem.GetProxy(cPtr, false);
                }
                return null;
            }
        }

        [Browsable(false)]
        public AffineTransform Transformation {
            get { return Intermediary.Listener_GetTransformation(swigCPtr); }
            set { Intermediary.Listener_SetTransformation(swigCPtr, ref value); }
        }

        [Browsable(false)]
        public Vector3 Velocity {
            get { return Intermediary.Listener_GetVelocity(swigCPtr); }
            set { Intermediary.Listener_SetVelocity(swigCPtr, ref value); }
        }
    }
}
