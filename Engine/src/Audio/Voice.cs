/*
 * Wraps a native voice behind a managed class; every property and method passes the stored handle
 * to a static Intermediary call and returns the result. Each wrapper records whether it owns the
 * native memory. Owning wrappers delete the native voice when disposed or finalized. Non-owning
 * wrappers are cached by pointer in one shared dictionary, so repeated lookups of the same pointer
 * reuse one instance. OwnCMemory and DisownCMemory move ownership and keep the finalizer
 * registration and that cache in step, and equality and hashing follow the native pointer rather
 * than the managed reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Engine.Framework;
using Engine.Math;

namespace Engine.Audio {
    /// <summary>
    /// <para>
    /// A voice is used to play sound in a sound environment.
    /// </para>
    /// <para>
    /// Each voice can be played at most once at a time.
    /// </para>
    /// </summary>
    public class Voice : IDisposable {
        /// <summary>
        /// Cache of non-owning wrappers keyed by native pointer, shared by all voices and created
        /// on first use in GetProxy; owning wrappers are never stored here.
        /// </summary>
        private static Dictionary<IntPtr, Voice> proxies;
        /// <summary>
        /// Native handle passed to every Intermediary call; it becomes zero after Dispose, which is
        /// what IsDisposed and the dispose guard test.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// True when this wrapper is responsible for deleting the native voice; Dispose, the
        /// finalizer and the two GetCPtrAnd… helpers all branch on it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool swigCMemOwn;

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Voice(IntPtr cPtr, bool cMemoryOwn) {
            // Non-owning wrappers drop their finalizer at once, so garbage collection of the
            // wrapper never deletes a native voice someone else owns.
            swigCMemOwn = cMemoryOwn;
            // HandleRef ties the pointer to this wrapper so the wrapper stays reachable for the
            // duration of each interop call that receives it.
            swigCPtr = new HandleRef(this, cPtr);
            if (!swigCMemOwn) {
                GC.SuppressFinalize(this);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static HandleRef GetCPtr(Voice obj) {
            // A null voice yields a zero handle, so native calls receive a null pointer instead of
            // the method throwing.
            if ((object)obj != null) {
                return obj.swigCPtr;
            }
            return new HandleRef(null, IntPtr.Zero);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OwnCMemory() {
            // Calling this on a wrapper that already owns its memory changes nothing.
            if (!swigCMemOwn) {
                // Taking ownership removes the wrapper from the non-owning cache, so a later
                // GetProxy for the same pointer builds a separate non-owning wrapper instead of
                // handing out one that will delete the native voice.
                InvalidateProxy(swigCPtr.Handle);
                swigCMemOwn = true;
                // Re-enables the finalizer that the constructor or DisownCMemory suppressed, so an
                // undisposed owning wrapper still deletes the native voice when collected.
                GC.ReRegisterForFinalize(this);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void DisownCMemory() {
            // Giving up ownership also stops finalization; the wrapper stays usable but will no
            // longer delete the native voice.
            if (swigCMemOwn) {
                swigCMemOwn = false;
                GC.SuppressFinalize(this);
            }
        }

        public void Dispose() {
            // Ownership and handle are captured first because Dispose(true) clears both fields,
            // and the branches below need the values from before that call.
            bool ownedMemory = swigCMemOwn;
            IntPtr handle = swigCPtr.Handle;
            Dispose(true);
            // An owning wrapper has just deleted the native voice, so its finalizer is turned off
            // to avoid a second Dispose pass.
            if (ownedMemory) {
                GC.SuppressFinalize(this);
                return;
            }
            // A non-owning wrapper only drops itself from the cache, so later lookups of that
            // pointer get a fresh wrapper instead of this disposed one whose handle is zero.
            InvalidateProxy(handle);
        }

        /// <summary>
        /// The disposing flag is not used; explicit disposal and finalization take the same path,
        /// and any call after the first does nothing because the handle is already zero.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (swigCPtr.Handle != IntPtr.Zero) {
                // An explicit Dispose and the finalizer delete the native voice only when the
                // wrapper owns it.
                if (swigCMemOwn) {
                    Delete();
                    swigCMemOwn = false;
                }
                // The handle is zeroed whether or not the native voice was deleted, so a disposed
                // non-owning wrapper also reports IsDisposed even though its native voice still
                // exists.
                swigCPtr = new HandleRef(null, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Gets whether this voice has been disposed.
        /// </summary>
        [NonSerializable]
        [Browsable(false)]
        public bool IsDisposed {
            get {
                return swigCPtr.Handle == IntPtr.Zero;
            }
        }

        /// <summary>
        /// Two distinct wrappers around the same native pointer compare equal, such as an owning
        /// wrapper and a cached non-owning one; after Dispose every wrapper has a zero handle, so
        /// disposed voices compare equal to each other.
        /// </summary>
        public static bool operator ==(Voice lhs, Voice rhs) {
            if ((object)lhs == (object)rhs) {
                return true;
            }
            // Casting to object avoids calling this operator recursively when checking for null.
            if ((object)lhs == null || (object)rhs == null) {
                return false;
            }
            return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
        }

        public static bool operator !=(Voice lhs, Voice rhs) {
            return !(lhs == rhs);
        }

        public override bool Equals(object other) {
            // A non-Voice argument becomes null through the as cast and compares unequal unless
            // this side is also null, which cannot happen for an instance call.
            return this == other as Voice;
        }

        public override int GetHashCode() {
            // Hashes the pointer so that voices equal under the operator above produce the same
            // hash code.
            return swigCPtr.Handle.GetHashCode();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static Voice GetProxy(IntPtr cPtr, bool cMemoryOwn) {
            // A zero pointer maps to null, which lets the native getters return null for a missing
            // voice.
            if (cPtr == IntPtr.Zero) {
                return null;
            }
            // Owning wrappers are always new instances and stay out of the cache, so each owner
            // deletes the native voice through its own wrapper only.
            if (cMemoryOwn) {
                return new Voice(cPtr, true);
            }
            if (proxies == null) {
                proxies = new Dictionary<IntPtr, Voice>();
            }
            Voice proxy;
            if (!proxies.TryGetValue(cPtr, out proxy)) {
                proxy = new Voice(cPtr, false);
                // When the cache already holds 1024 wrappers, adding a new pointer first empties
                // it, leaving one entry. Wrappers handed out earlier stay valid, but a later
                // lookup of their pointer builds a new, equal wrapper.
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

        /// <summary>
        /// Runs only for wrappers that still own their memory, because every path that drops
        /// ownership also suppresses finalization.
        /// </summary>
        ~Voice() {
            Dispose(false);
        }

        /// <summary>
        /// Frees the native voice through the handle; Dispose calls this only while the wrapper
        /// owns the memory and the handle is non-zero.
        /// </summary>
        internal virtual void Delete() {
            Intermediary.delete_Voice(swigCPtr);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static HandleRef GetCPtrAndDisownCMemory(Voice obj) {
            if ((object)obj == null) {
                return new HandleRef(null, IntPtr.Zero);
            }
            if (!obj.swigCMemOwn) {
                return obj.swigCPtr;
            }
            // A voice that already has a native owner keeps its managed ownership flag, so this
            // path does not change who deletes it.
            if (obj.HasOwner) {
                return obj.swigCPtr;
            }
            obj.DisownCMemory();
            return obj.swigCPtr;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static HandleRef GetCPtrAndOwnCMemory(Voice obj, Environment owner) {
            if ((object)obj == null) {
                return new HandleRef(null, IntPtr.Zero);
            }
            if (obj.swigCMemOwn) {
                return obj.swigCPtr;
            }
            // Compares raw native pointers, so the check uses the environment's actual handle
            // rather than wrapper identity.
            if (Intermediary.Voice_GetOwner(obj.swigCPtr) != Environment.GetCPtr(owner).Handle) {
                return obj.swigCPtr;
            }
            obj.OwnCMemory();
            return obj.swigCPtr;
        }

        /// <summary>
        /// Each read crosses into native code and builds a new managed string.
        /// </summary>
        public string Name {
            get {
                return GetName();
            }
        }

        [Browsable(false)]
        public SoundSystem SoundSystem {
            get {
                return GetSoundSystem();
            }
        }

        [Browsable(false)]
        public bool HasOwner {
            // Queried from the native voice on each read rather than derived from the managed
            // ownership flag; GetCPtrAndDisownCMemory relies on this native answer.
            get {
                return HasOwner_();
            }
        }

        [Browsable(false)]
        public Environment Owner {
            get {
                return GetOwner();
            }
        }

        [Browsable(false)]
        public bool IsActive {
            get {
                return IsActive_();
            }
        }

        public bool Positional {
            get {
                return IsPositional();
            }
            set {
                SetPositional(value);
            }
        }

        public float Gain {
            get {
                return GetGain();
            }
            set {
                SetGain(value);
            }
        }

        public int Category {
            get {
                return GetCategory();
            }
            set {
                SetCategory(value);
            }
        }

        public Filter Filter {
            get {
                return GetFilter();
            }
            set {
                // Rejects only a non-null filter that differs from the current one and belongs to
                // another sound system. Null, or the filter already set, is always passed through
                // to SetFilter.
                if (value != null && value != GetFilter() && value.SoundSystem != GetSoundSystem()) {
                    throw new InvalidOperationException();
                }
                SetFilter(value);
            }
        }

        public float RolloffFactor {
            get {
                return GetRolloffFactor();
            }
            set {
                SetRolloffFactor(value);
            }
        }

        public float AirAbsorptionFactor {
            get {
                return GetAirAbsorptionFactor();
            }
            set {
                SetAirAbsorptionFactor(value);
            }
        }

        public float AttenuationDistance {
            get {
                return GetAttenuationDistance();
            }
            set {
                SetAttenuationDistance(value);
            }
        }

        public float CutoffDistance {
            get {
                return GetCutoffDistance();
            }
            set {
                SetCutoffDistance(value);
            }
        }

        /// <summary>
        /// Static: the native call takes no voice handle, so this value is shared by every voice
        /// rather than stored per instance.
        /// </summary>
        public static float CutoffGain {
            get {
                return GetCutoffGain();
            }
            set {
                SetCutoffGain(value);
            }
        }

        public Vector3 Position {
            get {
                return GetPosition();
            }
            set {
                SetPosition(value);
            }
        }

        public Matrix3 Orientation {
            get {
                return GetOrientation();
            }
            set {
                SetOrientation(value);
            }
        }

        [Browsable(false)]
        public AffineTransform Transformation {
            get {
                return GetTransformation();
            }
            set {
                SetTransformation(value);
            }
        }

        public Vector3 Velocity {
            get {
                return GetVelocity();
            }
            set {
                SetVelocity(value);
            }
        }

        [FullAngle]
        [TypeConverter(typeof(DegreeConverter))]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public float ConeInnerAngle {
            get {
                return GetConeInnerAngle();
            }
            set {
                SetConeInnerAngle(value);
            }
        }

        [TypeConverter(typeof(DegreeConverter))]
        [FullAngle]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public float ConeOuterAngle {
            get {
                return GetConeOuterAngle();
            }
            set {
                SetConeOuterAngle(value);
            }
        }

        public float ConeOuterGain {
            get {
                return GetConeOuterGain();
            }
            set {
                SetConeOuterGain(value);
            }
        }

        public float ConeOuterGainHF {
            get {
                return GetConeOuterGainHF();
            }
            set {
                SetConeOuterGainHF(value);
            }
        }

        public float Priority {
            get {
                return GetPriority();
            }
            set {
                SetPriority(value);
            }
        }

        public bool Looping {
            get {
                return GetLooping();
            }
            set {
                SetLooping(value);
            }
        }

        [Browsable(false)]
        public bool Playing {
            get {
                return IsPlaying();
            }
            set {
                if (value) {
                    Play();
                    return;
                }
                Stop();
            }
        }

        [Browsable(false)]
        public int SamplePosition {
            get {
                return GetSamplePosition();
            }
        }

        [Browsable(false)]
        public float TimePosition {
            get {
                return GetTimePosition();
            }
        }

        public int SampleLength {
            get {
                return GetSampleLength();
            }
        }

        [Browsable(false)]
        public float TimeLength {
            get {
                return GetTimeLength();
            }
        }

        /// <summary>
        /// Creates a new voice.
        /// </summary>
        /// <param name="name">The (unique) name of this voice.</param>
        /// <param name="positional">Whether this voice is a positional voice or not.</param>
        public Voice(string name, bool positional): this(Intermediary.new_Voice__SWIG_0(name, positional), true) {
        }

        /// <summary>
        /// Creates a new voice.
        /// </summary>
        /// <param name="name">The (unique) name of this voice.</param>
        public Voice(string name): this(Intermediary.new_Voice__SWIG_1(name), true) {
        }

        /// <summary>
        /// Creates a copy of this voice.
        /// </summary>
        /// <returns>The new copy of this voice.</returns>
        public Voice Clone() {
            // The copy is wrapped as owning, so the caller must dispose it or leave it to the
            // finalizer, which then deletes the native copy.
            IntPtr tmp = Intermediary.Voice_Clone(swigCPtr);
            return tmp == IntPtr.Zero ? null : Voice.GetProxy(tmp, true);
        }

        #region Get(), Set()

        private unsafe string GetName() {
            // Copies the null-terminated native character data into a new managed string on each
            // call.
            return new string((sbyte*)(void*)Intermediary.Voice_GetName(swigCPtr));
        }
        private SoundSystem GetSoundSystem() {
            // The native sound system is wrapped without ownership, so disposing or collecting the
            // returned object never deletes it.
            IntPtr ptr = Intermediary.Voice_GetSoundSystem(swigCPtr);
            SoundSystem tmp = null;
            if (ptr != IntPtr.Zero) {
                // The native type id picks the managed wrapper class; an id other than the two
                // handled leaves the result null even when the pointer is non-zero.
                switch (TypeId.GetSoundSystemTypeId(ptr)) {
                    case 1: tmp = SoundSystem.GetProxy(ptr, false); break;
                    case 2: tmp = ALSoundSystem.GetProxy(ptr, false); break;
                }
            }
            return tmp;
        }
        private bool HasOwner_() {
            bool tmp = Intermediary.Voice_HasOwner_(swigCPtr);
            return tmp;
        }
        private Environment GetOwner() {
            // Returns a non-owning, cached wrapper around the owning environment, or null when the
            // native voice has no owner.
            IntPtr tmp = Intermediary.Voice_GetOwner(swigCPtr);
            return tmp == IntPtr.Zero ? null : Environment.GetProxy(tmp, false);
        }
        private bool IsActive_() {
            bool tmp = Intermediary.Voice_IsActive_(swigCPtr);
            return tmp;
        }
        private bool IsPositional() {
            bool tmp = Intermediary.Voice_IsPositional(swigCPtr);
            return tmp;
        }
        private void SetPositional(bool positional) {
            Intermediary.Voice_SetPositional(swigCPtr, positional);
        }
        private float GetGain() {
            float tmp = Intermediary.Voice_GetGain(swigCPtr);
            return tmp;
        }
        private void SetGain(float gain) {
            Intermediary.Voice_SetGain(swigCPtr, gain);
        }
        private int GetCategory() {
            int tmp = Intermediary.Voice_GetCategory(swigCPtr);
            return tmp;
        }
        private void SetCategory(int category) {
            Intermediary.Voice_SetCategory(swigCPtr, category);
        }
        private Filter GetFilter() {
            // Follows the same pattern as GetSoundSystem: a non-owning wrapper chosen by type id,
            // and null for a zero pointer or an id that is not mapped.
            IntPtr ptr = Intermediary.Voice_GetFilter(swigCPtr);
            Filter tmp = null;
            if (ptr != IntPtr.Zero) {
                switch (TypeId.GetFilterTypeId(ptr)) {
                    case 1: tmp = Filter.GetProxy(ptr, false); break;
                    case 2: tmp = LowPassFilter.GetProxy(ptr, false); break;
                }
            }
            return tmp;
        }
        private void SetFilter(Filter filter) {
            // Passes only the filter's handle; the voice wrapper keeps no managed reference to the
            // filter object.
            Intermediary.Voice_SetFilter(swigCPtr, Filter.GetCPtr(filter));
        }
        private float GetRolloffFactor() {
            float tmp = Intermediary.Voice_GetRolloffFactor(swigCPtr);
            return tmp;
        }
        private void SetRolloffFactor(float factor) {
            Intermediary.Voice_SetRolloffFactor(swigCPtr, factor);
        }
        private float GetAirAbsorptionFactor() {
            float tmp = Intermediary.Voice_GetAirAbsorptionFactor(swigCPtr);
            return tmp;
        }
        private void SetAirAbsorptionFactor(float factor) {
            Intermediary.Voice_SetAirAbsorptionFactor(swigCPtr, factor);
        }
        private float GetAttenuationDistance() {
            float tmp = Intermediary.Voice_GetAttenuationDistance(swigCPtr);
            return tmp;
        }
        private void SetAttenuationDistance(float distance) {
            Intermediary.Voice_SetAttenuationDistance(swigCPtr, distance);
        }
        private float GetCutoffDistance() {
            float tmp = Intermediary.Voice_GetCutoffDistance(swigCPtr);
            return tmp;
        }
        private void SetCutoffDistance(float distance) {
            Intermediary.Voice_SetCutoffDistance(swigCPtr, distance);
        }
        /// <summary>
        /// Sets the distance properties of the voice.
        /// </summary>
        /// <param name="attenuationDistance">The attenuation distance of the voice.</param>
        /// <param name="cutoffDistance">The cutoff distance of the voice.</param>
        public void SetDistances(float attenuationDistance, float cutoffDistance) {
            // Sets both distances in a single native call rather than through the two separate
            // property setters.
            Intermediary.Voice_SetDistances(swigCPtr, attenuationDistance, cutoffDistance);
        }
        private static float GetCutoffGain() {
            // Neither accessor passes a voice handle, which is why both are static.
            float tmp = Intermediary.Voice_GetCutoffGain();
            return tmp;
        }
        private static void SetCutoffGain(float gain) {
            Intermediary.Voice_SetCutoffGain(gain);
        }
        private Vector3 GetPosition() {
            return Intermediary.Voice_GetPosition(swigCPtr);
        }
        private void SetPosition(Vector3 position) {
            // The parameter is a local copy, so passing it by ref lets the native call read it
            // without any effect on the caller's variable; the other struct setters below follow
            // the same pattern.
            Intermediary.Voice_SetPosition(swigCPtr, ref position);
        }
        private Matrix3 GetOrientation() {
            return Intermediary.Voice_GetOrientation(swigCPtr);
        }
        private void SetOrientation(Matrix3 orientation) {
            Intermediary.Voice_SetOrientation(swigCPtr, ref orientation);
        }
        private AffineTransform GetTransformation() {
            return Intermediary.Voice_GetTransformation(swigCPtr);
        }
        private void SetTransformation(AffineTransform transformation) {
            Intermediary.Voice_SetTransformation(swigCPtr, ref transformation);
        }
        private Vector3 GetVelocity() {
            return Intermediary.Voice_GetVelocity(swigCPtr);
        }
        private void SetVelocity(Vector3 velocity) {
            Intermediary.Voice_SetVelocity(swigCPtr, ref velocity);
        }
        private float GetConeInnerAngle() {
            float tmp = Intermediary.Voice_GetConeInnerAngle(swigCPtr);
            return tmp;
        }
        private void SetConeInnerAngle(float angle) {
            Intermediary.Voice_SetConeInnerAngle(swigCPtr, angle);
        }
        private float GetConeOuterAngle() {
            float tmp = Intermediary.Voice_GetConeOuterAngle(swigCPtr);
            return tmp;
        }
        private void SetConeOuterAngle(float angle) {
            Intermediary.Voice_SetConeOuterAngle(swigCPtr, angle);
        }
        /// <summary>
        /// Sets the inner and outer angle of this voice.
        /// </summary>
        /// <param name="innerAngle">The inner angle of this voice.</param>
        /// <param name="outerAngle">The outer angle of this voice.</param>
        public void SetConeAngles(float innerAngle, float outerAngle) {
            // Sets both cone angles in a single native call rather than through the ConeInnerAngle
            // and ConeOuterAngle setters.
            Intermediary.Voice_SetConeAngles(swigCPtr, innerAngle, outerAngle);
        }
        private float GetConeOuterGain() {
            float tmp = Intermediary.Voice_GetConeOuterGain(swigCPtr);
            return tmp;
        }
        private void SetConeOuterGain(float gain) {
            Intermediary.Voice_SetConeOuterGain(swigCPtr, gain);
        }
        private float GetConeOuterGainHF() {
            float tmp = Intermediary.Voice_GetConeOuterGainHF(swigCPtr);
            return tmp;
        }
        private void SetConeOuterGainHF(float gain) {
            Intermediary.Voice_SetConeOuterGainHF(swigCPtr, gain);
        }
        private float GetPriority() {
            float tmp = Intermediary.Voice_GetPriority(swigCPtr);
            return tmp;
        }
        private void SetPriority(float priority) {
            Intermediary.Voice_SetPriority(swigCPtr, priority);
        }
        private bool GetLooping() {
            bool tmp = Intermediary.Voice_GetLooping(swigCPtr);
            return tmp;
        }
        private void SetLooping(bool looping) {
            Intermediary.Voice_SetLooping(swigCPtr, looping);
        }
        private bool IsPlaying() {
            bool tmp = Intermediary.Voice_IsPlaying(swigCPtr);
            return tmp;
        }
        /// <summary>
        /// Starts/unpauses playing.
        /// </summary>
        public void Play() {
            // Resumes from the current position when paused, per the summary above; the Playing
            // setter forwards here when assigned true.
            Intermediary.Voice_Play(swigCPtr);
        }
        /// <summary>
        /// Stops playing (or, if it's paused, will set the position to zero).
        /// </summary>
        public void Stop() {
            Intermediary.Voice_Stop(swigCPtr);
        }
        private int GetSamplePosition() {
            int tmp = Intermediary.Voice_GetSamplePosition(swigCPtr);
            return tmp;
        }
        private float GetTimePosition() {
            float tmp = Intermediary.Voice_GetTimePosition(swigCPtr);
            return tmp;
        }
        private int GetSampleLength() {
            int tmp = Intermediary.Voice_GetSampleLength(swigCPtr);
            return tmp;
        }
        private float GetTimeLength() {
            float tmp = Intermediary.Voice_GetTimeLength(swigCPtr);
            return tmp;
        }
        #endregion

        public float Pitch {
            get {
                // Pitch calls its native accessors directly instead of going through private
                // Get/Set helpers like the other properties, but it still reads and writes the
                // native voice on every access.
                float tmp = Intermediary.Voice_Pitch_get(swigCPtr);
                return tmp;
            }
            set {
                Intermediary.Voice_Pitch_set(swigCPtr, value);
            }
        }
    }
}
