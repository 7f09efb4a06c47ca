/*
 * Wraps a native audio environment behind a managed handle and forwards every property read and
 * write to the Intermediary layer through the pointer in swigCPtr. A wrapper is either an owner,
 * which deletes the native object when disposed or finalized, or a non-owning view from GetProxy;
 * views are cached per pointer so repeated lookups of one native object usually return the same
 * managed instance. Voices and listeners are exposed as lazily created collection views that store
 * no items: each count, index or lookup calls back into the environment's private accessors, which
 * query native code every time. Adds and removes pass the item's pointer through its wrapper's
 * GetCPtrAndDisownCMemory and GetCPtrAndOwnCMemory helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Engine.Framework;

namespace Engine.Audio
{
    public class Environment : IDisposable
    {
        /// <summary>
        /// Cache of non-owning wrappers keyed by native pointer, created on first use and shared by
        /// every Environment; only GetProxy adds to it, and only for non-owning requests, so owning
        /// wrappers are never stored here.
        /// </summary>
        static Dictionary<IntPtr, Environment> proxies;

        /// <summary>
        /// Native pointer paired with this wrapper; the HandleRef keeps the wrapper reachable for
        /// the length of each interop call. It is set to IntPtr.Zero once Dispose(bool) runs, which
        /// is what IsDisposed reports.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;
        /// <summary>
        /// True while this wrapper is responsible for deleting the native object; finalization is
        /// kept registered only while this is true.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool swigCMemOwn;

        /// <summary>
        /// Non-owning wrappers have their finalizer suppressed at once, so collecting such a view
        /// never reaches Dispose(false) and never deletes the native object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Environment(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
            if(!swigCMemOwn)
                global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A null wrapper yields a zero handle, so callers can pass null through to native code
        /// without a separate check.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(Environment obj) {
            return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        /// <summary>
        /// Takes over deletion of the native object. The pointer is dropped from the proxy cache
        /// first, so later non-owning lookups build a fresh view instead of returning this
        /// now-owning wrapper, and the finalizer is re-registered because the constructor or
        /// DisownCMemory suppressed it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OwnCMemory() {
            if(!swigCMemOwn) {
                InvalidateProxy(swigCPtr.Handle);
                swigCMemOwn = true;
                global::System.GC.ReRegisterForFinalize(this);
            }
        }

        /// <summary>
        /// Gives up deletion; suppressing the finalizer stops garbage collection from deleting a
        /// native object this wrapper no longer owns.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void DisownCMemory() {
            if(swigCMemOwn) {
                swigCMemOwn = false;
                global::System.GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Ownership and pointer are read before Dispose(true) clears them. An owner then only
        /// needs its finalizer suppressed; a view is removed from the cache under its old pointer
        /// so a later GetProxy for that address won't hand back this disposed wrapper.
        /// </summary>
        public void Dispose() {
            var owned = swigCMemOwn;
            var p = swigCPtr.Handle;
            Dispose(true);
            if(owned)
                global::System.GC.SuppressFinalize(this);
            else
                InvalidateProxy(p);
        }

        protected virtual void Dispose(bool disposing) {
            // A zero handle means disposal already ran, so repeated Dispose calls do nothing.
            if(swigCPtr.Handle != IntPtr.Zero) {
                // The native object is deleted only when this wrapper owns it, whether through an
                // explicit Dispose or the finalizer.
                if(swigCMemOwn) {
                    Delete();
                    swigCMemOwn = false;
                }
                // Zeroing the handle is what IsDisposed reads; afterwards == treats any two
                // disposed wrappers as equal, since both hold a zero pointer.
                swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
            }
        }

        [Browsable(false)]
        [NonSerializable]
        public bool IsDisposed {
            get { return swigCPtr.Handle == IntPtr.Zero; }
        }

        /// <summary>
        /// Equality means the same native object: two distinct wrappers around one pointer, such as
        /// an owner and a cached view, compare equal. The casts to object avoid recursing into this
        /// operator.
        /// </summary>
        public static bool operator ==(Environment lhs, Environment rhs) {
            if((object)lhs == (object)rhs)
                return true;
            if((object)lhs == null || (object)rhs == null)
                return false;
            return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
        }
        public static bool operator !=(Environment lhs, Environment rhs) { return !(lhs == rhs); }
        public override bool Equals(object other) { return this == (other as Environment); }
        /// <summary>
        /// Hashes the pointer to agree with ==; because Dispose(bool) zeroes the pointer, the hash
        /// of a wrapper changes once it is disposed.
        /// </summary>
        public override int GetHashCode() { return swigCPtr.Handle.GetHashCode(); }

        /// <summary>
        /// A zero pointer gives null, and an owning request always gets a new, uncached wrapper.
        /// Non-owning requests reuse the cached wrapper for that pointer and create one on a miss.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static Environment GetProxy(IntPtr cPtr, bool cMemoryOwn) {
            if(cPtr == IntPtr.Zero)
                return null;
            if(cMemoryOwn)
                return new Environment(cPtr, true);
            if(proxies == null)
                proxies = new Dictionary<IntPtr, Environment>();
            Environment proxy;
            if(!proxies.TryGetValue(cPtr, out proxy)) {
                proxy = new Environment(cPtr, false);
                // When the cache already holds 1024 entries all of them are dropped before adding;
                // the 1025th distinct pointer empties the cache and becomes its only entry.
                // Dropped views stay usable, and a later lookup simply makes a new wrapper that
                // compares equal by pointer.
                if(proxies.Count >= 1024) // max limit for proxy caching
                    proxies.Clear();
                proxies.Add(cPtr, proxy);
            }
            return proxy;
        }

        /// <summary>
        /// Skips a zero pointer and does nothing if no cache has been created yet.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void InvalidateProxy(IntPtr cPtr) {
            if(cPtr != IntPtr.Zero && proxies != null)
                proxies.Remove(cPtr);
        }

        /// <summary>
        /// Reached only while finalization is registered, which the class keeps in step with
        /// swigCMemOwn; the false argument marks a call from the finalizer rather than from
        /// Dispose.
        /// </summary>
        ~Environment() { Dispose(false); }

        /// <summary>
        /// Within this class it is called only from Dispose(bool), and only when this wrapper owns
        /// the native object.
        /// </summary>
        internal virtual void Delete() { Intermediary.delete_Environment(swigCPtr); }

        // Name
        public string Name {
            get { return GetName(); }
            set { SetName(value); }
        }

        // SoundSystem
        [Browsable(false)]
        public SoundSystem SoundSystem {
            get { return GetSoundSystem(); }
        }

        // IsActive
        [Browsable(false)]
        public bool IsActive {
            get { return IsActive_(); }
        }

        // Voices
        private VoiceCollection voices_;
        /// <summary>
        /// Created on first access and reused; the collection holds just a back-reference, so every
        /// query on it reads live native state.
        /// </summary>
        public VoiceCollection Voices {
            get {
                if(voices_ == null)
                    voices_ = new VoiceCollection(this);
                return voices_;
            }
        }

        // Listeners
        private ListenerCollection listeners_;
        /// <summary>
        /// Same lazy, reused view as Voices, backed by the listener accessors.
        /// </summary>
        public ListenerCollection Listeners {
            get {
                if(listeners_ == null)
                    listeners_ = new ListenerCollection(this);
                return listeners_;
            }
        }

        // ActiveListener
        [Browsable(false)]
        public Listener ActiveListener {
            get { return GetActiveListener(); }
            // Null and the listener that is already active skip the check; any other listener
            // whose Owner is not this environment raises InvalidOperationException before native
            // code is reached.
            set {
                if(value != null && value != GetActiveListener() && value.Owner != this)
                    throw new InvalidOperationException();
                SetActiveListener(value);
            }
        }

        // Filter
        public Filter Filter {
            get { return GetFilter(); }
            // A different filter must report the same SoundSystem as this environment, otherwise
            // InvalidOperationException is thrown; null and re-setting the current filter bypass
            // that check.
            set {
                if(value != null && value != GetFilter() && value.SoundSystem != GetSoundSystem())
                    throw new InvalidOperationException();
                SetFilter(value);
            }
        }

        // RolloffModel
        public RolloffModel RolloffModel {
            get { return GetRolloffModel(); }
            set { SetRolloffModel(value); }
        }

        // RolloffFactor
        public float RolloffFactor {
            get { return GetRolloffFactor(); }
            set { SetRolloffFactor(value); }
        }

        // AirAbsorptionGain
        public float AirAbsorptionGain {
            get { return GetAirAbsorptionGain(); }
            set { SetAirAbsorptionGain(value); }
        }

        // AirAbsorptionFactor
        public float AirAbsorptionFactor {
            get { return GetAirAbsorptionFactor(); }
            set { SetAirAbsorptionFactor(value); }
        }

        // SpeedOfSound
        public float SpeedOfSound {
            get { return GetSpeedOfSound(); }
            set { SetSpeedOfSound(value); }
        }

        // DopplerFactor
        public float DopplerFactor {
            get { return GetDopplerFactor(); }
            set { SetDopplerFactor(value); }
        }

        /// <summary>
        /// Both public constructors create a new native environment and wrap it as owner, so it is
        /// deleted when this wrapper is disposed or finalized.
        /// </summary>
        public Environment(string name) : this(Intermediary.new_Environment__SWIG_0(name), true) {}

        public Environment() : this(Intermediary.new_Environment__SWIG_1(), true) {}

        /// <summary>
        /// The native copy is wrapped as an owning, uncached wrapper, so deleting it falls to the
        /// caller's Dispose or to the finalizer; a zero pointer from native code gives null.
        /// </summary>
        public Environment Clone() {
            IntPtr cPtr = Intermediary.Environment_Clone(swigCPtr);
            Environment ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
            return ret;
        }

        /// <summary>
        /// Reads bytes from the native pointer up to the terminating zero and copies them into a
        /// new managed string.
        /// </summary>
        unsafe private string GetName() {
            return new string((sbyte*)(void*)Intermediary.Environment_GetName(swigCPtr));
        }

        private void SetName(string name) {
            Intermediary.Environment_SetName(swigCPtr, name);
        }

        /// <summary>
        /// The native type id chooses the wrapper class: 1 builds a SoundSystem view, 2 an
        /// ALSoundSystem view. Any other id leaves the result null even for a non-zero pointer.
        /// </summary>
        private SoundSystem GetSoundSystem() {
            IntPtr cPtr = Intermediary.Environment_GetSoundSystem(swigCPtr);
            SoundSystem ret = null;
            if (cPtr != IntPtr.Zero) {
                switch (TypeId.GetSoundSystemTypeId(cPtr)) {
                case 1: ret = Engine.Audio.SoundSystem.GetProxy(cPtr, false); break;
                case 2: ret = ALSoundSystem.GetProxy(cPtr, false); break;
                }
            }
            return ret;
        }

        private bool IsActive_() {
            bool ret = Intermediary.Environment_IsActive_(swigCPtr);
            return ret;
        }

        public void Activate() {
            Intermediary.Environment_Activate(swigCPtr);
        }

        private int GetVoiceCount() {
            int ret = Intermediary.Environment_GetVoiceCount(swigCPtr);
            return ret;
        }

        private int GetIndexOfVoice(Voice voice) {
            int ret = Intermediary.Environment_GetIndexOfVoice(swigCPtr, Voice.GetCPtr(voice));
            return ret;
        }

        /// <summary>
        /// Voices come back as non-owning views from the shared cache, so dropping the returned
        /// wrapper never deletes the native voice.
        /// </summary>
        private Voice GetVoice(int index) {
            IntPtr cPtr = Intermediary.Environment_GetVoice(swigCPtr, index);
            Voice ret = (cPtr == IntPtr.Zero) ? null : Voice.GetProxy(cPtr, false);
            return ret;
        }

        private Voice FindVoice(string name) {
            IntPtr cPtr = Intermediary.Environment_FindVoice(swigCPtr, name);
            Voice ret = (cPtr == IntPtr.Zero) ? null : Voice.GetProxy(cPtr, false);
            return ret;
        }

        /// <summary>
        /// The pointer comes from Voice.GetCPtrAndDisownCMemory rather than GetCPtr;
        /// VoiceCollection.Add performs its checks before this is reached.
        /// </summary>
        private void AddVoice(Voice DISOWN) {
            Intermediary.Environment_AddVoice(swigCPtr, Voice.GetCPtrAndDisownCMemory(DISOWN));
        }

        /// <summary>
        /// Voice.GetCPtrAndOwnCMemory receives this environment and is evaluated before the native
        /// remove, so it runs even when the native call then returns false.
        /// </summary>
        private bool RemoveVoice(Voice OWN) {
            bool ret = Intermediary.Environment_RemoveVoice(swigCPtr, Voice.GetCPtrAndOwnCMemory(OWN, this));
            return ret;
        }

        private void RemoveVoiceAt(int index) {
            Intermediary.Environment_RemoveVoiceAt(swigCPtr, index);
        }

        private void ClearVoices() {
            Intermediary.Environment_ClearVoices(swigCPtr);
        }

        /// <summary>
        /// Each overload maps to its own native entry point; gain and priority that a caller omits
        /// are not filled in on the managed side.
        /// </summary>
        public void Play(string name, float gain, float priority) {
            Intermediary.Environment_Play__SWIG_0(swigCPtr, name, gain, priority);
        }

        public void Play(string name, float gain) {
            Intermediary.Environment_Play__SWIG_1(swigCPtr, name, gain);
        }

        public void Play(string name) {
            Intermediary.Environment_Play__SWIG_2(swigCPtr, name);
        }

        /// <summary>
        /// position is passed by ref, which refers to this method's own parameter rather than the
        /// caller's variable.
        /// </summary>
        public void Play(string name, Engine.Math.Vector3 position, float attenuationDistance, float cutoffDistance, float gain, float priority) {
            Intermediary.Environment_Play__SWIG_3(swigCPtr, name, ref position, attenuationDistance, cutoffDistance, gain, priority);
        }

        public void Play(string name, Engine.Math.Vector3 position, float attenuationDistance, float cutoffDistance, float gain) {
            Intermediary.Environment_Play__SWIG_4(swigCPtr, name, ref position, attenuationDistance, cutoffDistance, gain);
        }

        public void Play(string name, Engine.Math.Vector3 position, float attenuationDistance, float cutoffDistance) {
            Intermediary.Environment_Play__SWIG_5(swigCPtr, name, ref position, attenuationDistance, cutoffDistance);
        }

        public void Play(string name, Engine.Math.Vector3 position, float attenuationDistance) {
            Intermediary.Environment_Play__SWIG_6(swigCPtr, name, ref position, attenuationDistance);
        }

        public void ClearAutoVoices() {
            Intermediary.Environment_ClearAutoVoices(swigCPtr);
        }

        private int GetListenerCount() {
            int ret = Intermediary.Environment_GetListenerCount(swigCPtr);
            return ret;
        }

        private int GetIndexOfListener(Listener listener) {
            int ret = Intermediary.Environment_GetIndexOfListener(swigCPtr, Listener.GetCPtr(listener));
            return ret;
        }

        private Listener GetListener(int index) {
            IntPtr cPtr = Intermediary.Environment_GetListener(swigCPtr, index);
            Listener ret = (cPtr == IntPtr.Zero) ? null : Listener.GetProxy(cPtr, false);
            return ret;
        }

        private Listener FindListener(string name) {
            IntPtr cPtr = Intermediary.Environment_FindListener(swigCPtr, name);
            Listener ret = (cPtr == IntPtr.Zero) ? null : Listener.GetProxy(cPtr, false);
            return ret;
        }

        private void AddListener(Listener DISOWN) {
            Intermediary.Environment_AddListener(swigCPtr, Listener.GetCPtrAndDisownCMemory(DISOWN));
        }

        private bool RemoveListener(Listener OWN) {
            bool ret = Intermediary.Environment_RemoveListener(swigCPtr, Listener.GetCPtrAndOwnCMemory(OWN, this));
            return ret;
        }

        private void RemoveListenerAt(int index) {
            Intermediary.Environment_RemoveListenerAt(swigCPtr, index);
        }

        private void ClearListeners() {
            Intermediary.Environment_ClearListeners(swigCPtr);
        }

        /// <summary>
        /// Returns a cached non-owning view, or null when no listener is active.
        /// </summary>
        private Listener GetActiveListener() {
            IntPtr cPtr = Intermediary.Environment_GetActiveListener(swigCPtr);
            Listener ret = (cPtr == IntPtr.Zero) ? null : Listener.GetProxy(cPtr, false);
            return ret;
        }

        private void SetActiveListener(Listener listener) {
            Intermediary.Environment_SetActiveListener(swigCPtr, Listener.GetCPtr(listener));
        }

        /// <summary>
        /// Same type-id dispatch as GetSoundSystem: 1 gives a Filter view, 2 a LowPassFilter view,
        /// any other id null.
        /// </summary>
        private Filter GetFilter() {
            IntPtr cPtr = Intermediary.Environment_GetFilter(swigCPtr);
            Filter ret = null;
            if (cPtr != IntPtr.Zero) {
                switch (TypeId.GetFilterTypeId(cPtr)) {
                case 1: ret = Engine.Audio.Filter.GetProxy(cPtr, false); break;
                case 2: ret = LowPassFilter.GetProxy(cPtr, false); break;
                }
            }
            return ret;
        }

        private void SetFilter(Filter filter) {
            Intermediary.Environment_SetFilter(swigCPtr, Engine.Audio.Filter.GetCPtr(filter));
        }

        /// <summary>
        /// The native int is cast straight to RolloffModel with no check that it names a defined
        /// member.
        /// </summary>
        private RolloffModel GetRolloffModel() {
            return (RolloffModel)Intermediary.Environment_GetRolloffModel(swigCPtr);
        }

        private void SetRolloffModel(RolloffModel model) {
            Intermediary.Environment_SetRolloffModel(swigCPtr, (int)model);
        }

        private float GetRolloffFactor() {
            float ret = Intermediary.Environment_GetRolloffFactor(swigCPtr);
            return ret;
        }

        private void SetRolloffFactor(float factor) {
            Intermediary.Environment_SetRolloffFactor(swigCPtr, factor);
        }

        private float GetAirAbsorptionGain() {
            float ret = Intermediary.Environment_GetAirAbsorptionGain(swigCPtr);
            return ret;
        }

        private void SetAirAbsorptionGain(float gain) {
            Intermediary.Environment_SetAirAbsorptionGain(swigCPtr, gain);
        }

        private float GetAirAbsorptionFactor() {
            float ret = Intermediary.Environment_GetAirAbsorptionFactor(swigCPtr);
            return ret;
        }

        private void SetAirAbsorptionFactor(float factor) {
            Intermediary.Environment_SetAirAbsorptionFactor(swigCPtr, factor);
        }

        private float GetSpeedOfSound() {
            float ret = Intermediary.Environment_GetSpeedOfSound(swigCPtr);
            return ret;
        }

        private void SetSpeedOfSound(float speed) {
            Intermediary.Environment_SetSpeedOfSound(swigCPtr, speed);
        }

        private float GetDopplerFactor() {
            float ret = Intermediary.Environment_GetDopplerFactor(swigCPtr);
            return ret;
        }

        private void SetDopplerFactor(float factor) {
            Intermediary.Environment_SetDopplerFactor(swigCPtr, factor);
        }

        [Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
            , "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public sealed class VoiceCollection : ICollection<Voice>, ICollection
        {
            /// <summary>
            /// Environment whose native voice list this view reads; the collection keeps no copy of
            /// its own.
            /// </summary>
            Environment owner_;

            internal VoiceCollection(Environment owner) {
                this.owner_ = owner;
            }

            /// <summary>
            /// The count is read once at the start and each voice is fetched by index as the loop
            /// advances, with no check for changes made during enumeration.
            /// </summary>
            IEnumerator<Voice> IEnumerable<Voice>.GetEnumerator() {
                for(int i = 0, c = owner_.GetVoiceCount(); i < c; ++i) yield return owner_.GetVoice(i);
            }
            IEnumerator IEnumerable.GetEnumerator() {
                return ((IEnumerable<Voice>)this).GetEnumerator();
            }

            public bool IsEmpty { get { return owner_.GetVoiceCount() == 0; } }
            public int Count { get { return owner_.GetVoiceCount(); } }
            bool ICollection.IsSynchronized { get { return false; } }
            object ICollection.SyncRoot { get { return this; } }
            public bool IsReadOnly { get { return false; } }
            public Voice FindByName(string name) { return owner_.FindVoice(name); }

            /// <summary>
            /// Null, a voice that already has an owner, and a voice from another sound system are
            /// all rejected with InvalidOperationException before native code runs.
            /// </summary>
            public void Add(Voice item) {
                if(item == null || item.HasOwner || item.SoundSystem != owner_.SoundSystem)
                    throw new InvalidOperationException();
                owner_.AddVoice(item);
            }
            /// <summary>
            /// Adds items one at a time, so an item that fails the checks throws after the earlier
            /// ones are already in the environment.
            /// </summary>
            public void AddRange(IEnumerable<Voice> collection) {
                foreach(var item in collection) Add(item);
            }
            public void Clear() { owner_.ClearVoices(); }
            /// <summary>
            /// Treats any negative native index as absent.
            /// </summary>
            public bool Contains(Voice item) { return owner_.GetIndexOfVoice(item) >= 0; }

            /// <summary>
            /// Bounds are checked against the count read up front: 3 voices into a 5-element array
            /// fit at arrayIndex 0 to 2, while arrayIndex 3 gives 3 + 3 = 6 &gt; 5 and throws.
            /// </summary>
            public void CopyTo(Voice[] array, int arrayIndex) {
                int c = owner_.GetVoiceCount();
                if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + c > array.Length)
                    throw new ArgumentOutOfRangeException("arrayIndex");
                for(int i = 0; i < c; ++i)
                    array[arrayIndex + i] = owner_.GetVoice(i);
            }
            /// <summary>
            /// Same bounds rule as the typed overload; SetValue throws if the array's element type
            /// can't hold a Voice.
            /// </summary>
            void ICollection.CopyTo(Array array, int arrayIndex) {
                int c = owner_.GetVoiceCount();
                if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + c > array.Length)
                    throw new ArgumentOutOfRangeException("arrayIndex");
                for(int i = 0; i < c; ++i)
                    array.SetValue(owner_.GetVoice(i), arrayIndex + i);
            }

            /// <summary>
            /// Returns whatever the native remove reports; unlike Add there is no managed check on
            /// the item.
            /// </summary>
            public bool Remove(Voice item) { return owner_.RemoveVoice(item); }

            /// <summary>
            /// The index is checked against the live count before reaching native code; with 2
            /// voices, index 2 throws.
            /// </summary>
            public void RemoveAt(int index) {
                if(index < 0 || index >= owner_.GetVoiceCount())
                    throw new ArgumentOutOfRangeException("index");
                owner_.RemoveVoiceAt(index);
            }

            public int IndexOf(Voice item) { return owner_.GetIndexOfVoice(item); }

            /// <summary>
            /// Read-only indexer with the same bounds check; the collection offers no setter.
            /// </summary>
            public Voice this[int index] {
                get {
                    if(index < 0 || index >= owner_.GetVoiceCount())
                        throw new ArgumentOutOfRangeException("index");
                    return owner_.GetVoice(index);
                }
            }

            /// <summary>
            /// Snapshot of the wrappers at call time; later native changes are not reflected in the
            /// returned array.
            /// </summary>
            public Voice[] ToArray() {
                int c = owner_.GetVoiceCount();
                var toReturn = new Voice[c];
                for(int i = 0; i < c; ++i)
                    toReturn[i] = owner_.GetVoice(i);
                return toReturn;
            }
        }

        /// <summary>
        /// Mirrors VoiceCollection member for member, backed by the environment's listener
        /// accessors instead of the voice ones.
        /// </summary>
        [Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11"
            , "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public sealed class ListenerCollection : ICollection<Listener>, ICollection
        {
            Environment owner_;

            internal ListenerCollection(Environment owner) {
                this.owner_ = owner;
            }

            IEnumerator<Listener> IEnumerable<Listener>.GetEnumerator() {
                // As for voices, the count is read once and each listener is fetched by index as
                // the loop advances.
                for(int i = 0, c = owner_.GetListenerCount(); i < c; ++i) yield return owner_.GetListener(i);
            }
            IEnumerator IEnumerable.GetEnumerator() {
                return ((IEnumerable<Listener>)this).GetEnumerator();
            }

            public bool IsEmpty { get { return owner_.GetListenerCount() == 0; } }
            public int Count { get { return owner_.GetListenerCount(); } }
            bool ICollection.IsSynchronized { get { return false; } }
            object ICollection.SyncRoot { get { return this; } }
            public bool IsReadOnly { get { return false; } }
            public Listener FindByName(string name) { return owner_.FindListener(name); }

            /// <summary>
            /// Rejects null, a listener that already has an owner, and one from another sound
            /// system with InvalidOperationException.
            /// </summary>
            public void Add(Listener item) {
                if(item == null || item.HasOwner || item.SoundSystem != owner_.SoundSystem)
                    throw new InvalidOperationException();
                owner_.AddListener(item);
            }
            /// <summary>
            /// One Add per item, so a failing listener leaves the earlier ones added.
            /// </summary>
            public void AddRange(IEnumerable<Listener> collection) {
                foreach(var item in collection) Add(item);
            }
            public void Clear() { owner_.ClearListeners(); }
            public bool Contains(Listener item) { return owner_.GetIndexOfListener(item) >= 0; }

            /// <summary>
            /// 2 listeners fit a 4-element array at arrayIndex 0 to 2; arrayIndex 3 gives 3 + 2 = 5
            /// &gt; 4 and throws.
            /// </summary>
            public void CopyTo(Listener[] array, int arrayIndex) {
                int c = owner_.GetListenerCount();
                if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + c > array.Length)
                    throw new ArgumentOutOfRangeException("arrayIndex");
                for(int i = 0; i < c; ++i)
                    array[arrayIndex + i] = owner_.GetListener(i);
            }
            void ICollection.CopyTo(Array array, int arrayIndex) {
                int c = owner_.GetListenerCount();
                if(array.Rank != 1 || arrayIndex < 0 || arrayIndex + c > array.Length)
                    throw new ArgumentOutOfRangeException("arrayIndex");
                for(int i = 0; i < c; ++i)
                    array.SetValue(owner_.GetListener(i), arrayIndex + i);
            }

            /// <summary>
            /// Passes the item straight to RemoveListener with no managed check.
            /// </summary>
            public bool Remove(Listener item) { return owner_.RemoveListener(item); }

            /// <summary>
            /// Validated against the live listener count before the native call.
            /// </summary>
            public void RemoveAt(int index) {
                if(index < 0 || index >= owner_.GetListenerCount())
                    throw new ArgumentOutOfRangeException("index");
                owner_.RemoveListenerAt(index);
            }

            public int IndexOf(Listener item) { return owner_.GetIndexOfListener(item); }

            public Listener this[int index] {
                get {
                    if(index < 0 || index >= owner_.GetListenerCount())
                        throw new ArgumentOutOfRangeException("index");
                    return owner_.GetListener(index);
                }
            }

            /// <summary>
            /// Copies the current listener wrappers into a new array sized by the count read at the
            /// start.
            /// </summary>
            public Listener[] ToArray() {
                int c = owner_.GetListenerCount();
                var toReturn = new Listener[c];
                for(int i = 0; i < c; ++i)
                    toReturn[i] = owner_.GetListener(i);
                return toReturn;
            }
        }
    }
}
