namespace Engine.Graphics {
	using Engine.Framework;
	using Engine.Imaging;
	using Engine.Math;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	/// <summary>
	/// <para>
	/// Représente une courbe d'animation.
	/// </para>
	/// </summary>
	/// <remarks>
	/// <para>
	/// Une courbe est paramétrée par une ou plusieurs composantes qui partagent des clés
	/// communes.
	/// </para>
	/// </remarks>
	public  class FCurve : IDisposable {
		#region Statics & Constants
		/// <summary>
		/// Cache of wrappers that do not own their native curve, keyed by native pointer. Repeated
		/// lookups of the same pointer return the same wrapper instead of a new one each time.
		/// Owning wrappers are never stored here, so a wrapper whose disposal deletes the native
		/// curve is never handed out to a second caller through the cache.
		/// </summary>
		private static  Dictionary<IntPtr, FCurve> proxies;
		#endregion
		#region Fields
		/// <summary>
		/// HandleRef keeps this wrapper reachable until each native call using it returns, so the
		/// finalizer cannot delete the native curve in the middle of a call. A zero handle marks
		/// the wrapper as disposed.
		/// </summary>
		private  HandleRef swigCPtr;
		/// <summary>
		/// True while this wrapper must delete the native curve. Finalizer registration follows
		/// this flag: it is suppressed when the flag goes false and registered again when it goes
		/// true.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool swigCMemOwn;
		private  List<Key> keyList_;
		private  KeyCollection keys_;
		#endregion
		#region Constructors
		/// <summary>
		/// Wraps an existing native pointer. cMemoryOwn says whether this wrapper deletes the
		/// native curve when disposed or finalized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal FCurve(IntPtr cPtr, bool cMemoryOwn) {
			this.swigCMemOwn = cMemoryOwn;
			this.swigCPtr = new  HandleRef(this, cPtr);
			// A non-owning wrapper skips finalization from the start, so the GC never queues it
			// and never deletes a native curve held by someone else.
			if (!this.swigCMemOwn) {
				GC.SuppressFinalize(this);
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// A null curve gives a zero handle, which native calls receive as a null pointer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static  HandleRef GetCPtr(FCurve obj) {
			return (obj == null) ? new  HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}
		/// <summary>
		/// Makes this wrapper responsible for deleting the native curve. It does nothing if the
		/// wrapper already owns it, so the finalizer is never registered twice.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void OwnCMemory() {
			if (!this.swigCMemOwn) {
				// Before taking ownership, the wrapper drops out of the proxy cache. Otherwise a
				// later GetProxy for this pointer could return a wrapper that now deletes the
				// native curve when disposed or finalized.
				InvalidateProxy(this.swigCPtr.Handle);
				this.swigCMemOwn = true;
				// A non-owning wrapper had its finalizer suppressed in the constructor or in
				// DisownCMemory. It has to be registered again so an owning wrapper that is never
				// disposed still frees the native curve.
				GC.ReRegisterForFinalize(this);
			}
		}
		/// <summary>
		/// Hands deletion of the native curve to some other holder. The finalizer is suppressed so
		/// a later collection of this wrapper cannot delete memory it no longer owns.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void DisownCMemory() {
			if (this.swigCMemOwn) {
				this.swigCMemOwn = false;
				GC.SuppressFinalize(this);
			}
		}
		/// <summary>
		/// Ownership and handle are read before Dispose(true) because that call clears both. The
		/// branch below depends on the state before disposal.
		/// </summary>
		public void Dispose() {
			var ownProxy = this.swigCMemOwn;
			var handle = this.swigCPtr.Handle;
			Dispose(true);

			// Suppression du finalizer.
			if (ownProxy) {
				// Once an owning wrapper has released the native curve, finalization would do
				// nothing, so it is skipped.
				GC.SuppressFinalize(this);
			}

			// Invalidation du proxy.
			else {
				// A non-owning wrapper may still sit in the proxy cache under the old pointer.
				// Removing it stops GetProxy from returning this disposed wrapper for that pointer
				// later.
				InvalidateProxy(handle);
			}
		}
		/// <summary>
		/// Releases the native side once. After the handle is zeroed, later calls, including the
		/// finalizer's, find nothing to do.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (this.swigCPtr.Handle != IntPtr.Zero) {
				if (this.swigCMemOwn) {
					this.Delete();
					this.swigCMemOwn = false;
				}
				// The handle is zeroed in both branches. IsDisposed turns true and a second
				// Dispose returns at once instead of touching the native curve again.
				this.swigCPtr = new HandleRef(null, IntPtr.Zero);
			}
		}
		/// <summary>
		/// <para>
		/// Obtient une valeur indiquant si cet objet a été supprimé.
		/// </para>
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public bool IsDisposed {
			// Dispose zeroes the handle, so a disposed curve reads as disposed here. Other members
			// still pass the zero handle to native calls.
			get {
				return this.swigCPtr.Handle == IntPtr.Zero;
			}
		}
		/// <summary>
		/// Two wrappers are equal when they are the same object or wrap the same native pointer.
		/// This matters because GetProxy can return different wrappers for one pointer after a
		/// cache purge or when ownership is requested.
		/// </summary>
		public  static bool operator==(FCurve lhs, FCurve rhs) {
			// Reference comparison through object keeps this check from calling the overloaded
			// operator again, and it also covers two nulls.
			if (((object)lhs) == ((object)rhs)) {
				return true;
			}
			// Exactly one side is null here, which makes them unequal.
			if (((object)lhs) == null || ((object)rhs) == null) {
				return false;
			}
			return (lhs.swigCPtr.Handle == rhs.swigCPtr.Handle);
		}
		public  static bool operator!=(FCurve lhs, FCurve rhs) {
			return !(lhs == rhs);
		}
		/// <summary>
		/// A non-FCurve argument becomes null through the as cast. It then compares unequal, since
		/// this instance is never null.
		/// </summary>
		public override bool Equals(object other) {
			return this == other as FCurve;
		}
		/// <summary>
		/// Hashes the native handle, matching operator==, so equal wrappers land in the same hash
		/// bucket.
		/// </summary>
		public override int GetHashCode() {
			return swigCPtr.Handle.GetHashCode();
		}
		/// <summary>
		/// Maps a native pointer to a wrapper. A zero pointer gives null. An owning request always
		/// builds a fresh wrapper that stays out of the cache. A non-owning request goes through
		/// the cache, which is created on first use, so one native curve seen many times does not
		/// pile up wrappers.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static FCurve GetProxy(IntPtr cPtr, bool cMemoryOwn) {
			if (cPtr == IntPtr.Zero) {
				return null;
			}
			if (cMemoryOwn) {
				return new  FCurve(cPtr, true);
			}
			if (proxies == null) {
				proxies = new Dictionary<IntPtr, FCurve>();
			}
			FCurve proxy;
			if (!proxies.TryGetValue(cPtr, out proxy)) {
				proxy = new FCurve(cPtr, false);
				// The cache is emptied all at once when it reaches 1024 entries, bounding its size
				// without tracking usage. Wrappers handed out before the purge keep working, but
				// the next lookup of the same pointer builds a new wrapper. Because equality and
				// hashing go by native handle, the old and new wrappers still compare equal.
				if (proxies.Count >= 1024) {
					proxies.Clear();
				}
				// Add runs only after TryGetValue missed and after any purge, so this key cannot
				// already be present and Add never throws on a duplicate here.
				proxies.Add(cPtr, proxy);
			}
			return proxy;
		}
		/// <summary>
		/// Virtual, so a derived wrapper can take part in dropping cached proxies. A zero pointer,
		/// or a cache that was never created, leaves nothing to remove.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal virtual void InvalidateProxy(IntPtr cPtr) {
			if (cPtr != IntPtr.Zero && proxies != null) {
				proxies.Remove(cPtr);
			}
		}
		/// <summary>
		/// Runs only while the finalizer is registered, which the code above keeps in step with
		/// ownership. With disposing false, the native curve is deleted only when this wrapper owns
		/// it.
		/// </summary>
		~FCurve() {
			this.Dispose(false);
		}
		#endregion
		#region Shadows
		/// <summary>
		/// Deletes the native curve. Dispose decides when this runs and clears the ownership flag
		/// afterwards.
		/// </summary>
		internal virtual void Delete() {
  Intermediary.delete_FCurve(swigCPtr);
		}
		/// <summary>
		/// Returns the pointer for passing to native code that takes the curve. A null curve gives
		/// a zero handle. Ownership is given up only when this wrapper owns the curve and the curve
		/// reports no owner. In that case the wrapper stops deleting it and drops its finalizer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static  HandleRef GetCPtrAndDisownCMemory(FCurve obj)
		{
			if (obj == null) return new HandleRef(null, IntPtr.Zero);
			// A wrapper that already does not own the curve has nothing to give up.
			if (obj.swigCMemOwn == false) return obj.swigCPtr;
			// When the native side reports an owner for the curve, ownership is left as it stands.
			if (obj.HasOwner == true) return obj.swigCPtr;
			obj.DisownCMemory();
			return obj.swigCPtr;
		}
		/// <summary>
		/// Returns the pointer and, when owner reports owning the curve, has this wrapper take over
		/// deleting it. owner is dereferenced whenever obj is not null, so it must not be null in
		/// that case.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static  HandleRef GetCPtrAndOwnCMemory(FCurve obj, MotionPath owner)
		{
			if (obj == null) return new HandleRef(null, IntPtr.Zero);
			if (obj.swigCMemOwn == true) return obj.swigCPtr;
			// If owner does not report owning the curve, ownership stays as it is.
			if (owner.IsOwnerOf(obj) == false) return obj.swigCPtr;
			obj.OwnCMemory();
			return obj.swigCPtr;
		}
		#endregion
		#region Members
		/// <summary>
		/// <para>
		/// Convertit cet objet en chaîne.
		/// </para>
		/// <para>
		/// <b>Returns:</b> La chaîne représentant cet objet.
		/// </para>
		/// </summary>
		public  override string ToString() {
			// The string form is the name of the curve's channel.
			return Channel.ToString();
		}
		/// <summary>
		/// <para>
		/// Obtient ou défini le canal influencé par la courbe.
		/// </para>
		/// </summary>
		public FCurveChannel Channel {
			get {
				return GetChannel();
			}
			set {
				SetChannel(value);
			}
		}
		/// <summary>
		/// <para>
		/// Obtient le nombre de dimensions des clés de la courbe.
		/// </para>
		/// </summary>
		public int NumberOfDimensions {
			get {
				return GetNumberOfDimensions();
			}
		}
		/// <summary>
		/// <para>
		/// Obtient une valeur indiquant si cet objet est possédé par un autre.
		/// </para>
		/// </summary>
		[Browsable(false)]
		public bool HasOwner {
			get {
				return InternalHasOwner();
			}
		}
		/// <summary>
		/// <para>
		/// Obtient la clé à l'indice spécifié.
		/// </para>
		/// <para>
		/// <b>Returns:</b> Clé.
		/// </para>
		/// </summary>
		/// <param name="index">
		/// <para>
		/// Indice.
		/// </para>
		/// </param>
		private Key GetKey(int index) {
			// Returns the cached Key wrapper for an index, creating wrappers up to and including
			// that index on demand. The native key count is not checked here. Callers bound the
			// index first, and a negative index fails in the List indexer.
			if (keyList_ == null) {
				// Initial capacity is the current key count, at least 4. For example, 10 keys give
				// capacity 10 and 0 keys give 4. The list still grows past that as needed.
				keyList_ = new List<Key>(System.Math.Max(GetKeyCount(), 4));
			}
			// Fills every gap up to the index, so each wrapper's index matches its slot. For
			// example, GetKey(2) on an empty list creates wrappers for 0, 1 and 2. The list never
			// shrinks, even when keys are removed or cleared.
			while (keyList_.Count < (index + 1)) {
				keyList_.Add(new Key(this, keyList_.Count));
			}
			// The same Key instance is returned on every call for a given index. A Key names a
			// position, not a particular native key, so after a removal it reads whatever key has
			// moved into that position.
			return keyList_[index];
		}
		/// <summary>
		/// <para>
		/// Obtient les clés.
		/// </para>
		/// </summary>
		[Expandable(false)]
		public KeyCollection Keys {
			// Created once and reused. The collection keeps no state of its own and reads
			// everything from the curve.
			get {
				if (keys_ == null) {
					keys_ = new KeyCollection(this);
				}
				return keys_;
			}
		}
		/// <summary>
		/// <para>
		/// Obtient les attributs des clés.
		/// </para>
		/// </summary>
		public KeyAttributes KeyAttributes {
			get {
				return GetKeyAttributes();
			}
		}
		/// <summary>
		/// <para>
		/// Obtient ou défini la manière dont la courbe est extrapolée pour les instants
		/// inférieurs au premier.
		/// </para>
		/// </summary>
		public FCurveExtrapolation ExtrapolationBeforeStart {
			get {
				return GetExtrapolationBeforeStart();
			}
			set {
				SetExtrapolationBeforeStart(value);
			}
		}
		/// <summary>
		/// <para>
		/// Obtient ou défini la manière dont la courbe est extrapolée pour les instants
		/// supérieurs au dernier.
		/// </para>
		/// </summary>
		public FCurveExtrapolation ExtrapolationAfterEnd {
			get {
				return GetExtrapolationAfterEnd();
			}
			set {
				SetExtrapolationAfterEnd(value);
			}
		}
		/// <summary>
		/// <para>
		/// Initialise une nouvelle instance de la classe FCurve.
		/// </para>
		/// </summary>
		public FCurve() 
			: this(Intermediary.new_FCurve__SWIG_0(), true) {
		}
		/// <summary>
		/// <para>
		/// Initialise une nouvelle instance de la classe FCurve.
		/// </para>
		/// </summary>
		/// <param name="channel">
		/// <para>
		/// Canal.
		/// </para>
		/// </param>
		public FCurve(FCurveChannel channel) 
			: this(Intermediary.new_FCurve__SWIG_1((int)channel), true) {
		}
		/// <summary>
		/// <para>
		/// Charge une courbe à partir du chemin spécifié.
		/// </para>
		/// <para>
		/// <b>Returns:</b> Résultat du chargement.
		/// </para>
		/// </summary>
		/// <param name="path">
		/// <para>
		/// Chemin.
		/// </para>
		/// </param>
		public  static FCurve Load(string path) {
			// A zero native pointer gives null. Otherwise the result is an owning wrapper, never a
			// cached one.
			IntPtr cPtr = Intermediary.FCurve_Load(path);
			FCurve ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			// The pending native exception is checked only after any returned pointer has been
			// wrapped. A curve returned along with an error is still owned by a wrapper, so the
			// finalizer frees it once that wrapper is dropped.
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
			return ret;
		}
		/// <summary>
		/// <para>
		/// Importe une courbe à partir du chemin spécifié.
		/// </para>
		/// <para>
		/// <b>Returns:</b> Résultat de l'importation.
		/// </para>
		/// </summary>
		/// <param name="path">
		/// <para>
		/// Chemin.
		/// </para>
		/// </param>
		public  static FCurve Import(string path) {
			// Same rules as Load: null for a zero pointer, an owning wrapper otherwise, and the
			// pending native exception checked after wrapping.
			IntPtr cPtr = Intermediary.FCurve_Import(path);
			FCurve ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
			return ret;
		}
		/// <summary>
		/// <para>
		/// Enregistre cette courbe dans un fichier.
		/// </para>
		/// </summary>
		/// <param name="path">
		/// <para>
		/// Chemin.
		/// </para>
		/// </param>
		public  void Save(string path) {
			Intermediary.FCurve_Save(swigCPtr, path);
			// Errors raised by the native side during the save are queued, then rethrown here as a
			// managed exception.
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		/// <summary>
		/// <para>
		/// Clone cet objet.
		/// </para>
		/// <para>
		/// <b>Returns:</b> Clone de l'objet.
		/// </para>
		/// </summary>
		public  FCurve Clone() {
			// The clone is a separate native curve owned by the new wrapper. Unlike Load and
			// Import, no pending native exception is checked after this call.
			IntPtr cPtr = Intermediary.FCurve_Clone(swigCPtr);
			FCurve ret = (cPtr == IntPtr.Zero) ? null : GetProxy(cPtr, true);return ret;
		}
		private FCurveChannel GetChannel() {
			// The native channel arrives as an int and is cast to the enum. The enum's values must
			// match the native ones.
			return (FCurveChannel)Intermediary.FCurve_GetChannel(swigCPtr);
		}
		private void SetChannel(FCurveChannel channel) {
			Intermediary.FCurve_SetChannel(swigCPtr, (int)channel);
		}
		private int GetNumberOfDimensions() {
			int ret = Intermediary.FCurve_GetNumberOfDimensions(swigCPtr);
			return ret;
		}
		private bool InternalHasOwner() {
			bool ret = Intermediary.FCurve_InternalHasOwner(swigCPtr);
			return ret;
		}
		private KeyAttributes GetKeyAttributes() {
			return (KeyAttributes)Intermediary.FCurve_GetKeyAttributes(swigCPtr);
		}
		private float GetTime(int index) {
			float ret = Intermediary.FCurve_GetTime(swigCPtr, index);
			return ret;
		}
		private float GetValue(int index) {
			float ret = Intermediary.FCurve_GetValue(swigCPtr, index);
			return ret;
		}
		private Color3 GetValueColor3(int index) {
			Color3 ret = Intermediary.FCurve_GetValueColor3(swigCPtr, index);
			return ret;
		}
		private Color4 GetValueColor4(int index) {
			Color4 ret = Intermediary.FCurve_GetValueColor4(swigCPtr, index);
			return ret;
		}
		private Vector2 GetValueVector2(int index) {
			Vector2 ret = Intermediary.FCurve_GetValueVector2(swigCPtr, index);
			return ret;
		}
		private Vector3 GetValueVector3(int index) {
			Vector3 ret = Intermediary.FCurve_GetValueVector3(swigCPtr, index);
			return ret;
		}
		private Vector4 GetValueVector4(int index) {
			Vector4 ret = Intermediary.FCurve_GetValueVector4(swigCPtr, index);
			return ret;
		}
		private Quaternion GetValueQuaternion(int index) {
			Quaternion ret = Intermediary.FCurve_GetValueQuaternion(swigCPtr, index);
			return ret;
		}
		/// <summary>
		/// Euler reads take an explicit rotation order, which is passed to the native side as an
		/// int.
		/// </summary>
		private Euler GetValueEuler(int index, EulerOrder order) {
			Euler ret = Intermediary.FCurve_GetValueEuler(swigCPtr, index, (int)order);
			return ret;
		}
		private YawPitchRoll GetValueYawPitchRoll(int index) {
			YawPitchRoll ret = Intermediary.FCurve_GetValueYawPitchRoll(swigCPtr, index);
			return ret;
		}
		private void SetValue(int index, float value) {
			Intermediary.FCurve_SetValue(swigCPtr, index, value);
		}
		private void SetValueColor3(int index, Color3 value) {
			// The ref points at the parameter copy, so the caller's value is what is written but
			// not what is referenced.
			Intermediary.FCurve_SetValueColor3(swigCPtr, index, ref value);
		}
		private void SetValueColor4(int index, Color4 value) {
			Intermediary.FCurve_SetValueColor4(swigCPtr, index, ref value);
		}
		private void SetValueVector2(int index, Vector2 value) {
			Intermediary.FCurve_SetValueVector2(swigCPtr, index, ref value);
		}
		private void SetValueVector3(int index, Vector3 value) {
			Intermediary.FCurve_SetValueVector3(swigCPtr, index, ref value);
		}
		private void SetValueVector4(int index, Vector4 value) {
			Intermediary.FCurve_SetValueVector4(swigCPtr, index, ref value);
		}
		private void SetValueQuaternion(int index, Quaternion value) {
			Intermediary.FCurve_SetValueQuaternion(swigCPtr, index, ref value);
		}
		/// <summary>
		/// Euler writes take no order argument. Only reads choose an order.
		/// </summary>
		private void SetValueEuler(int index, Euler value) {
			Intermediary.FCurve_SetValueEuler(swigCPtr, index, ref value);
		}
		private void SetValueYawPitchRoll(int index, YawPitchRoll value) {
			Intermediary.FCurve_SetValueYawPitchRoll(swigCPtr, index, ref value);
		}
		private FCurveInterpolation GetInterpolation(int index) {
			return (FCurveInterpolation)Intermediary.FCurve_GetInterpolation(swigCPtr, index);
		}
		private void SetInterpolation(int index, FCurveInterpolation interpolation) {
			Intermediary.FCurve_SetInterpolation__SWIG_0(swigCPtr, index, (int)interpolation);
		}
		/// <summary>
		/// <para>
		/// Défini l'interpolation de toutes les clés de cette courbe.
		/// </para>
		/// </summary>
		/// <param name="interpolation">
		/// <para>
		/// Interpolation de courbe.
		/// </para>
		/// </param>
		public  void SetInterpolation(FCurveInterpolation interpolation) {
			// Sets the interpolation of every key in one native call, unlike the per-index setter
			// above.
			Intermediary.FCurve_SetInterpolation__SWIG_1(swigCPtr, (int)interpolation);
		}
		private float GetTension(int index) {
			float ret = Intermediary.FCurve_GetTension(swigCPtr, index);
			return ret;
		}
		private void SetTension(int index, float value) {
			Intermediary.FCurve_SetTension(swigCPtr, index, value);
		}
		private float GetContinuity(int index) {
			float ret = Intermediary.FCurve_GetContinuity(swigCPtr, index);
			return ret;
		}
		private void SetContinuity(int index, float value) {
			Intermediary.FCurve_SetContinuity(swigCPtr, index, value);
		}
		private float GetBias(int index) {
			float ret = Intermediary.FCurve_GetBias(swigCPtr, index);
			return ret;
		}
		private void SetBias(int index, float value) {
			Intermediary.FCurve_SetBias(swigCPtr, index, value);
		}
		private float GetIncomingTime(int index) {
			float ret = Intermediary.FCurve_GetIncomingTime(swigCPtr, index);
			return ret;
		}
		private void SetIncomingTime(int index, float time) {
			Intermediary.FCurve_SetIncomingTime(swigCPtr, index, time);
		}
		private float GetIncomingValue(int index) {
			float ret = Intermediary.FCurve_GetIncomingValue(swigCPtr, index);
			return ret;
		}
		private Color3 GetIncomingValueColor3(int index) {
			Color3 ret = Intermediary.FCurve_GetIncomingValueColor3(swigCPtr, index);
			return ret;
		}
		private Color4 GetIncomingValueColor4(int index) {
			Color4 ret = Intermediary.FCurve_GetIncomingValueColor4(swigCPtr, index);
			return ret;
		}
		private Vector2 GetIncomingValueVector2(int index) {
			Vector2 ret = Intermediary.FCurve_GetIncomingValueVector2(swigCPtr, index);
			return ret;
		}
		private Vector3 GetIncomingValueVector3(int index) {
			Vector3 ret = Intermediary.FCurve_GetIncomingValueVector3(swigCPtr, index);
			return ret;
		}
		private Vector4 GetIncomingValueVector4(int index) {
			Vector4 ret = Intermediary.FCurve_GetIncomingValueVector4(swigCPtr, index);
			return ret;
		}
		private Quaternion GetIncomingValueQuaternion(int index) {
			Quaternion ret = Intermediary.FCurve_GetIncomingValueQuaternion(swigCPtr, index);
			return ret;
		}
		private Euler GetIncomingValueEuler(int index, EulerOrder order) {
			Euler ret = Intermediary.FCurve_GetIncomingValueEuler(swigCPtr, index, (int)order);
			return ret;
		}
		private YawPitchRoll GetIncomingValueYawPitchRoll(int index) {
			YawPitchRoll ret = Intermediary.FCurve_GetIncomingValueYawPitchRoll(swigCPtr, index);
			return ret;
		}
		private void SetIncomingValue(int index, float value) {
			Intermediary.FCurve_SetIncomingValue(swigCPtr, index, value);
		}
		private void SetIncomingValueColor3(int index, Color3 value) {
			Intermediary.FCurve_SetIncomingValueColor3(swigCPtr, index, ref value);
		}
		private void SetIncomingValueColor4(int index, Color4 value) {
			Intermediary.FCurve_SetIncomingValueColor4(swigCPtr, index, ref value);
		}
		private void SetIncomingValueVector2(int index, Vector2 value) {
			Intermediary.FCurve_SetIncomingValueVector2(swigCPtr, index, ref value);
		}
		private void SetIncomingValueVector3(int index, Vector3 value) {
			Intermediary.FCurve_SetIncomingValueVector3(swigCPtr, index, ref value);
		}
		private void SetIncomingValueVector4(int index, Vector4 value) {
			Intermediary.FCurve_SetIncomingValueVector4(swigCPtr, index, ref value);
		}
		private void SetIncomingValueQuaternion(int index, Quaternion value) {
			Intermediary.FCurve_SetIncomingValueQuaternion(swigCPtr, index, ref value);
		}
		private void SetIncomingValueEuler(int index, Euler value) {
			Intermediary.FCurve_SetIncomingValueEuler(swigCPtr, index, ref value);
		}
		private void SetIncomingValueYawPitchRoll(int index, YawPitchRoll value) {
			Intermediary.FCurve_SetIncomingValueYawPitchRoll(swigCPtr, index, ref value);
		}
		private float GetOutgoingTime(int index) {
			float ret = Intermediary.FCurve_GetOutgoingTime(swigCPtr, index);
			return ret;
		}
		private void SetOutgoingTime(int index, float time) {
			Intermediary.FCurve_SetOutgoingTime(swigCPtr, index, time);
		}
		private float GetOutgoingValue(int index) {
			float ret = Intermediary.FCurve_GetOutgoingValue(swigCPtr, index);
			return ret;
		}
		private Color3 GetOutgoingValueColor3(int index) {
			Color3 ret = Intermediary.FCurve_GetOutgoingValueColor3(swigCPtr, index);
			return ret;
		}
		private Color4 GetOutgoingValueColor4(int index) {
			Color4 ret = Intermediary.FCurve_GetOutgoingValueColor4(swigCPtr, index);
			return ret;
		}
		private Vector2 GetOutgoingValueVector2(int index) {
			Vector2 ret = Intermediary.FCurve_GetOutgoingValueVector2(swigCPtr, index);
			return ret;
		}
		private Vector3 GetOutgoingValueVector3(int index) {
			Vector3 ret = Intermediary.FCurve_GetOutgoingValueVector3(swigCPtr, index);
			return ret;
		}
		private Vector4 GetOutgoingValueVector4(int index) {
			Vector4 ret = Intermediary.FCurve_GetOutgoingValueVector4(swigCPtr, index);
			return ret;
		}
		private Quaternion GetOutgoingValueQuaternion(int index) {
			Quaternion ret = Intermediary.FCurve_GetOutgoingValueQuaternion(swigCPtr, index);
			return ret;
		}
		private Euler GetOutgoingValueEuler(int index, EulerOrder order) {
			Euler ret = Intermediary.FCurve_GetOutgoingValueEuler(swigCPtr, index, (int)order);
			return ret;
		}
		private YawPitchRoll GetOutgoingValueYawPitchRoll(int index) {
			YawPitchRoll ret = Intermediary.FCurve_GetOutgoingValueYawPitchRoll(swigCPtr, index);
			return ret;
		}
		private void SetOutgoingValue(int index, float value) {
			Intermediary.FCurve_SetOutgoingValue(swigCPtr, index, value);
		}
		private void SetOutgoingValueColor3(int index, Color3 value) {
			Intermediary.FCurve_SetOutgoingValueColor3(swigCPtr, index, ref value);
		}
		private void SetOutgoingValueColor4(int index, Color4 value) {
			Intermediary.FCurve_SetOutgoingValueColor4(swigCPtr, index, ref value);
		}
		private void SetOutgoingValueVector2(int index, Vector2 value) {
			Intermediary.FCurve_SetOutgoingValueVector2(swigCPtr, index, ref value);
		}
		private void SetOutgoingValueVector3(int index, Vector3 value) {
			Intermediary.FCurve_SetOutgoingValueVector3(swigCPtr, index, ref value);
		}
		private void SetOutgoingValueVector4(int index, Vector4 value) {
			Intermediary.FCurve_SetOutgoingValueVector4(swigCPtr, index, ref value);
		}
		private void SetOutgoingValueQuaternion(int index, Quaternion value) {
			Intermediary.FCurve_SetOutgoingValueQuaternion(swigCPtr, index, ref value);
		}
		private void SetOutgoingValueEuler(int index, Euler value) {
			Intermediary.FCurve_SetOutgoingValueEuler(swigCPtr, index, ref value);
		}
		private void SetOutgoingValueYawPitchRoll(int index, YawPitchRoll value) {
			Intermediary.FCurve_SetOutgoingValueYawPitchRoll(swigCPtr, index, ref value);
		}
		private int GetKeyCount() {
			int ret = Intermediary.FCurve_GetKeyCount(swigCPtr);
			return ret;
		}
		private void AddKey(float time, float value, FCurveInterpolation interpolation) {
			Intermediary.FCurve_AddKey__SWIG_0(swigCPtr, time, value, (int)interpolation);
			// Native errors from adding a key are queued during the call and rethrown here. Every
			// AddKey overload ends with the same check, so a rejected key surfaces as a managed
			// exception.
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, float value, FCurveInterpolation interpolation, float incoming, float outgoing) {
			Intermediary.FCurve_AddKey__SWIG_1(swigCPtr, time, value, (int)interpolation, incoming, outgoing);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, float value, FCurveInterpolation interpolation, float incomingTime, float incomingValue, float outgoingTime, float outgoingValue) {
			Intermediary.FCurve_AddKey__SWIG_2(swigCPtr, time, value, (int)interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, float value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
			Intermediary.FCurve_AddKey__SWIG_3(swigCPtr, time, value, (int)interpolation, tension, continuity, bias);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		/// <summary>
		/// Struct values are passed by reference to the native side. The reference points at this
		/// method's parameter, so the caller's variable is not the one passed.
		/// </summary>
		private void AddKey(float time, Color3 value, FCurveInterpolation interpolation) {
			Intermediary.FCurve_AddKey__SWIG_4(swigCPtr, time, ref value, (int)interpolation);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Color3 value, FCurveInterpolation interpolation, Color3 incoming, Color3 outgoing) {
			Intermediary.FCurve_AddKey__SWIG_5(swigCPtr, time, ref value, (int)interpolation, ref incoming, ref outgoing);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Color3 value, FCurveInterpolation interpolation, float incomingTime, Color3 incomingValue, float outgoingTime, Color3 outgoingValue) {
			Intermediary.FCurve_AddKey__SWIG_6(swigCPtr, time, ref value, (int)interpolation, incomingTime, ref incomingValue, outgoingTime, ref outgoingValue);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Color3 value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
			Intermediary.FCurve_AddKey__SWIG_7(swigCPtr, time, ref value, (int)interpolation, tension, continuity, bias);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Color4 value, FCurveInterpolation interpolation) {
			Intermediary.FCurve_AddKey__SWIG_8(swigCPtr, time, ref value, (int)interpolation);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Color4 value, FCurveInterpolation interpolation, Color4 incoming, Color4 outgoing) {
			Intermediary.FCurve_AddKey__SWIG_9(swigCPtr, time, ref value, (int)interpolation, ref incoming, ref outgoing);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Color4 value, FCurveInterpolation interpolation, float incomingTime, Color4 incomingValue, float outgoingTime, Color4 outgoingValue) {
			Intermediary.FCurve_AddKey__SWIG_10(swigCPtr, time, ref value, (int)interpolation, incomingTime, ref incomingValue, outgoingTime, ref outgoingValue);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Color4 value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
			Intermediary.FCurve_AddKey__SWIG_11(swigCPtr, time, ref value, (int)interpolation, tension, continuity, bias);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Vector2 value, FCurveInterpolation interpolation) {
			Intermediary.FCurve_AddKey__SWIG_12(swigCPtr, time, ref value, (int)interpolation);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Vector2 value, FCurveInterpolation interpolation, Vector2 incoming, Vector2 outgoing) {
			Intermediary.FCurve_AddKey__SWIG_13(swigCPtr, time, ref value, (int)interpolation, ref incoming, ref outgoing);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Vector2 value, FCurveInterpolation interpolation, float incomingTime, Vector2 incomingValue, float outgoingTime, Vector2 outgoingValue) {
			Intermediary.FCurve_AddKey__SWIG_14(swigCPtr, time, ref value, (int)interpolation, incomingTime, ref incomingValue, outgoingTime, ref outgoingValue);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Vector2 value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
			Intermediary.FCurve_AddKey__SWIG_15(swigCPtr, time, ref value, (int)interpolation, tension, continuity, bias);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Vector3 value, FCurveInterpolation interpolation) {
			Intermediary.FCurve_AddKey__SWIG_16(swigCPtr, time, ref value, (int)interpolation);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Vector3 value, FCurveInterpolation interpolation, Vector3 incoming, Vector3 outgoing) {
			Intermediary.FCurve_AddKey__SWIG_17(swigCPtr, time, ref value, (int)interpolation, ref incoming, ref outgoing);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Vector3 value, FCurveInterpolation interpolation, float incomingTime, Vector3 incomingValue, float outgoingTime, Vector3 outgoingValue) {
			Intermediary.FCurve_AddKey__SWIG_18(swigCPtr, time, ref value, (int)interpolation, incomingTime, ref incomingValue, outgoingTime, ref outgoingValue);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Vector3 value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
			Intermediary.FCurve_AddKey__SWIG_19(swigCPtr, time, ref value, (int)interpolation, tension, continuity, bias);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Vector4 value, FCurveInterpolation interpolation) {
			Intermediary.FCurve_AddKey__SWIG_20(swigCPtr, time, ref value, (int)interpolation);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Vector4 value, FCurveInterpolation interpolation, Vector4 incoming, Vector4 outgoing) {
			Intermediary.FCurve_AddKey__SWIG_21(swigCPtr, time, ref value, (int)interpolation, ref incoming, ref outgoing);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Vector4 value, FCurveInterpolation interpolation, float incomingTime, Vector4 incomingValue, float outgoingTime, Vector4 outgoingValue) {
			Intermediary.FCurve_AddKey__SWIG_22(swigCPtr, time, ref value, (int)interpolation, incomingTime, ref incomingValue, outgoingTime, ref outgoingValue);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Vector4 value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
			Intermediary.FCurve_AddKey__SWIG_23(swigCPtr, time, ref value, (int)interpolation, tension, continuity, bias);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Quaternion value, FCurveInterpolation interpolation) {
			Intermediary.FCurve_AddKey__SWIG_24(swigCPtr, time, ref value, (int)interpolation);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Quaternion value, FCurveInterpolation interpolation, Quaternion incoming, Quaternion outgoing) {
			Intermediary.FCurve_AddKey__SWIG_25(swigCPtr, time, ref value, (int)interpolation, ref incoming, ref outgoing);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Quaternion value, FCurveInterpolation interpolation, float incomingTime, Quaternion incomingValue, float outgoingTime, Quaternion outgoingValue) {
			Intermediary.FCurve_AddKey__SWIG_26(swigCPtr, time, ref value, (int)interpolation, incomingTime, ref incomingValue, outgoingTime, ref outgoingValue);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Quaternion value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
			Intermediary.FCurve_AddKey__SWIG_27(swigCPtr, time, ref value, (int)interpolation, tension, continuity, bias);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Euler value, FCurveInterpolation interpolation) {
			Intermediary.FCurve_AddKey__SWIG_28(swigCPtr, time, ref value, (int)interpolation);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Euler value, FCurveInterpolation interpolation, Euler incoming, Euler outgoing) {
			Intermediary.FCurve_AddKey__SWIG_29(swigCPtr, time, ref value, (int)interpolation, ref incoming, ref outgoing);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Euler value, FCurveInterpolation interpolation, float incomingTime, Euler incomingValue, float outgoingTime, Euler outgoingValue) {
			Intermediary.FCurve_AddKey__SWIG_30(swigCPtr, time, ref value, (int)interpolation, incomingTime, ref incomingValue, outgoingTime, ref outgoingValue);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, Euler value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
			Intermediary.FCurve_AddKey__SWIG_31(swigCPtr, time, ref value, (int)interpolation, tension, continuity, bias);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, YawPitchRoll value, FCurveInterpolation interpolation) {
			Intermediary.FCurve_AddKey__SWIG_32(swigCPtr, time, ref value, (int)interpolation);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, YawPitchRoll value, FCurveInterpolation interpolation, YawPitchRoll incoming, YawPitchRoll outgoing) {
			Intermediary.FCurve_AddKey__SWIG_33(swigCPtr, time, ref value, (int)interpolation, ref incoming, ref outgoing);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, YawPitchRoll value, FCurveInterpolation interpolation, float incomingTime, YawPitchRoll incomingValue, float outgoingTime, YawPitchRoll outgoingValue) {
			Intermediary.FCurve_AddKey__SWIG_34(swigCPtr, time, ref value, (int)interpolation, incomingTime, ref incomingValue, outgoingTime, ref outgoingValue);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private void AddKey(float time, YawPitchRoll value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
			Intermediary.FCurve_AddKey__SWIG_35(swigCPtr, time, ref value, (int)interpolation, tension, continuity, bias);
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		/// <summary>
		/// No bounds check here. RemoveAt and Remove check the index against the native count
		/// first.
		/// </summary>
		private void RemoveKeyAt(int index) {
			Intermediary.FCurve_RemoveKeyAt(swigCPtr, index);
		}
		/// <summary>
		/// The cached Key wrappers are left in place. Their positions become valid again as new
		/// keys are added.
		/// </summary>
		private void ClearKeys() {
			Intermediary.FCurve_ClearKeys(swigCPtr);
		}
		/// <summary>
		/// <para>
		/// Applique une translation sur les instants et valeurs des clés.
		/// </para>
		/// </summary>
		/// <param name="timeOffset">
		/// <para>
		/// Décalage temporel.
		/// </para>
		/// </param>
		/// <param name="valueOffset">
		/// <para>
		/// Décalage des valeurs.
		/// </para>
		/// </param>
		public  void TranslateKeys(float timeOffset, float valueOffset) {
			Intermediary.FCurve_TranslateKeys(swigCPtr, timeOffset, valueOffset);
		}
		/// <summary>
		/// <para>
		/// Appliques des homotéties sur les instants et valeurs des clés.
		/// </para>
		/// </summary>
		/// <param name="timeFactor">
		/// <para>
		/// Facteur multiplicatif du temps.
		/// </para>
		/// </param>
		/// <param name="valueFactor">
		/// <para>
		/// Facteur multiplicatif des valeurs..
		/// </para>
		/// </param>
		public  void ScaleKeys(float timeFactor, float valueFactor) {
			Intermediary.FCurve_ScaleKeys__SWIG_0(swigCPtr, timeFactor, valueFactor);
		}
		/// <summary>
		/// <para>
		/// Appliques des homotéties sur les instants et valeurs des clés.
		/// </para>
		/// </summary>
		/// <param name="timeFactor">
		/// <para>
		/// Facteur multiplicatif du temps.
		/// </para>
		/// </param>
		/// <param name="timeOrigin">
		/// <para>
		/// Origine de l'homotétie du temps.
		/// </para>
		/// </param>
		/// <param name="valueFactor">
		/// <para>
		/// Facteur multiplicatif des valeurs.
		/// </para>
		/// </param>
		/// <param name="valueOrigin">
		/// <para>
		/// Origine de l'homotétie des valeurs.
		/// </para>
		/// </param>
		public  void ScaleKeys(float timeFactor, float timeOrigin, float valueFactor, float valueOrigin) {
			Intermediary.FCurve_ScaleKeys__SWIG_1(swigCPtr, timeFactor, timeOrigin, valueFactor, valueOrigin);
		}
		/// <summary>
		/// <para>
		/// Essaie de trouver une représentation équivalente à cette courbe en utilisant le moins
		/// de clés possible.
		/// </para>
		/// <para>
		/// <b>Returns:</b> true si la courbe a été simplifiée, false sinon.
		/// </para>
		/// </summary>
		public  bool ReduceKeys() {
			bool ret = Intermediary.FCurve_ReduceKeys__SWIG_0(swigCPtr);
			return ret;
		}
		/// <summary>
		/// <para>
		/// Essaie de trouver une représentation équivalente à cette courbe en utilisant le moins
		/// de clés possible.
		/// </para>
		/// <para>
		/// <b>Returns:</b> true si la courbe a été simplifiée, false sinon.
		/// </para>
		/// </summary>
		/// <param name="tolerance">
		/// <para>
		/// Tolérance.
		/// </para>
		/// </param>
		public  bool ReduceKeys(float tolerance) {
			bool ret = Intermediary.FCurve_ReduceKeys__SWIG_1(swigCPtr, tolerance);
			return ret;
		}
		/// <summary>
		/// <para>
		/// Essaie de trouver une représentation équivalente à cette courbe en utilisant le moins
		/// de clés possible.
		/// </para>
		/// <para>
		/// <b>Returns:</b> true si la courbe a été simplifiée, false sinon.
		/// </para>
		/// </summary>
		/// <param name="tolerance">
		/// <para>
		/// Tolérance.
		/// </para>
		/// </param>
		/// <param name="trimStart">
		/// <para>
		/// A true pour inclure la première clé.
		/// </para>
		/// </param>
		/// <param name="trimEnd">
		/// <para>
		/// A true pour inclure la deuxième clé.
		/// </para>
		/// </param>
		public  bool ReduceKeys(float tolerance, bool trimStart, bool trimEnd) {
			bool ret = Intermediary.FCurve_ReduceKeys__SWIG_2(swigCPtr, tolerance, trimStart, trimEnd);
			return ret;
		}
		/// <summary>
		/// <para>
		/// Ajuste les bornes de la courbe.
		/// </para>
		/// </summary>
		/// <param name="minTime">
		/// <para>
		/// Borne inférieure.
		/// </para>
		/// </param>
		/// <param name="maxTime">
		/// <para>
		/// Borne supérieure.
		/// </para>
		/// </param>
		public  void Trim(float minTime, float maxTime) {
			Intermediary.FCurve_Trim(swigCPtr, minTime, maxTime);
		}
		/// <summary>
		/// <para>
		/// Ajoute les composantes de la courbe <i>curve</i>.
		/// </para>
		/// </summary>
		/// <param name="curve">
		/// <para>
		/// Courbe.
		/// </para>
		/// </param>
		public  void AppendComponents(FCurve curve) {
			// A null curve is passed to the native side as a zero handle. Native errors are then
			// rethrown by the check below.
			Intermediary.FCurve_AppendComponents(swigCPtr, FCurve.GetCPtr(curve));
			if (Intermediary.SWIGPendingException.Pending) throw Intermediary.SWIGPendingException.Retrieve();
		}
		private FCurveExtrapolation GetExtrapolationBeforeStart() {
			return (FCurveExtrapolation)Intermediary.FCurve_GetExtrapolationBeforeStart(swigCPtr);
		}
		private FCurveExtrapolation GetExtrapolationAfterEnd() {
			return (FCurveExtrapolation)Intermediary.FCurve_GetExtrapolationAfterEnd(swigCPtr);
		}
		private void SetExtrapolationBeforeStart(FCurveExtrapolation extrapolation) {
			Intermediary.FCurve_SetExtrapolationBeforeStart(swigCPtr, (int)extrapolation);
		}
		private void SetExtrapolationAfterEnd(FCurveExtrapolation extrapolation) {
			Intermediary.FCurve_SetExtrapolationAfterEnd(swigCPtr, (int)extrapolation);
		}
		/// <summary>
		/// <para>
		/// Défini la manière dont la courbe est extrapolée.
		/// </para>
		/// </summary>
		/// <param name="extrapolation">
		/// <para>
		/// Extrapolation.
		/// </para>
		/// </param>
		public  void SetExtrapolation(FCurveExtrapolation extrapolation) {
			Intermediary.FCurve_SetExtrapolation__SWIG_0(swigCPtr, (int)extrapolation);
		}
		/// <summary>
		/// <para>
		/// Défini la manière dont la courbe est extrapolée.
		/// </para>
		/// </summary>
		/// <param name="extrapolationBefore">
		/// <para>
		/// Extrapolation avant la première clé.
		/// </para>
		/// </param>
		/// <param name="extrapolationAfter">
		/// <para>
		/// Extrapolation après la dernière clé.
		/// </para>
		/// </param>
		public  void SetExtrapolation(FCurveExtrapolation extrapolationBefore, FCurveExtrapolation extrapolationAfter) {
			Intermediary.FCurve_SetExtrapolation__SWIG_1(swigCPtr, (int)extrapolationBefore, (int)extrapolationAfter);
		}
		/// <summary>
		/// <para>
		/// Interpole cette courbe.
		/// </para>
		/// <para>
		/// <b>Returns:</b> Résultat de l'interpolation.
		/// </para>
		/// </summary>
		/// <param name="time">
		/// <para>
		/// Instant.
		/// </para>
		/// </param>
		public  float Interpolate(float time) {
			// Evaluates the curve at a time. For times before the first key or after the last, the
			// result depends on the extrapolation settings.
			float ret = Intermediary.FCurve_Interpolate(swigCPtr, time);
			return ret;
		}
		/// <summary>
		/// <para>
		/// Interpole cette courbe.
		/// </para>
		/// <para>
		/// <b>Returns:</b> Résultat de l'interpolation.
		/// </para>
		/// </summary>
		/// <param name="time">
		/// <para>
		/// Instant.
		/// </para>
		/// </param>
		public  Color3 InterpolateColor3(float time) {
			Color3 ret = Intermediary.FCurve_InterpolateColor3(swigCPtr, time);
			return ret;
		}
		/// <summary>
		/// <para>
		/// Interpole cette courbe.
		/// </para>
		/// <para>
		/// <b>Returns:</b> Résultat de l'interpolation.
		/// </para>
		/// </summary>
		/// <param name="time">
		/// <para>
		/// Instant.
		/// </para>
		/// </param>
		public  Color4 InterpolateColor4(float time) {
			Color4 ret = Intermediary.FCurve_InterpolateColor4(swigCPtr, time);
			return ret;
		}
		/// <summary>
		/// <para>
		/// Interpole cette courbe.
		/// </para>
		/// <para>
		/// <b>Returns:</b> Résultat de l'interpolation.
		/// </para>
		/// </summary>
		/// <param name="time">
		/// <para>
		/// Instant.
		/// </para>
		/// </param>
		public  Vector2 InterpolateVector2(float time) {
			Vector2 ret = Intermediary.FCurve_InterpolateVector2(swigCPtr, time);
			return ret;
		}
		/// <summary>
		/// <para>
		/// Interpole cette courbe.
		/// </para>
		/// <para>
		/// <b>Returns:</b> Résultat de l'interpolation.
		/// </para>
		/// </summary>
		/// <param name="time">
		/// <para>
		/// Instant.
		/// </para>
		/// </param>
		public  Vector3 InterpolateVector3(float time) {
			Vector3 ret = Intermediary.FCurve_InterpolateVector3(swigCPtr, time);
			return ret;
		}
		/// <summary>
		/// <para>
		/// Interpole cette courbe.
		/// </para>
		/// <para>
		/// <b>Returns:</b> Résultat de l'interpolation.
		/// </para>
		/// </summary>
		/// <param name="time">
		/// <para>
		/// Instant.
		/// </para>
		/// </param>
		public  Vector4 InterpolateVector4(float time) {
			Vector4 ret = Intermediary.FCurve_InterpolateVector4(swigCPtr, time);
			return ret;
		}
		/// <summary>
		/// <para>
		/// Interpole cette courbe.
		/// </para>
		/// <para>
		/// <b>Returns:</b> Résultat de l'interpolation.
		/// </para>
		/// </summary>
		/// <param name="time">
		/// <para>
		/// Instant.
		/// </para>
		/// </param>
		public  Quaternion InterpolateQuaternion(float time) {
			Quaternion ret = Intermediary.FCurve_InterpolateQuaternion(swigCPtr, time);
			return ret;
		}
		/// <summary>
		/// <para>
		/// Interpole cette courbe.
		/// </para>
		/// <para>
		/// <b>Returns:</b> Résultat de l'interpolation.
		/// </para>
		/// </summary>
		/// <param name="time">
		/// <para>
		/// Instant.
		/// </para>
		/// </param>
		public  Euler InterpolateEuler(float time, EulerOrder order) {
			// Euler evaluation needs the rotation order in which the angles are returned.
			Euler ret = Intermediary.FCurve_InterpolateEuler(swigCPtr, time, (int)order);
			return ret;
		}
		/// <summary>
		/// <para>
		/// Interpole cette courbe.
		/// </para>
		/// <para>
		/// <b>Returns:</b> Résultat de l'interpolation.
		/// </para>
		/// </summary>
		/// <param name="time">
		/// <para>
		/// Instant.
		/// </para>
		/// </param>
		public  YawPitchRoll InterpolateYawPitchRoll(float time) {
			YawPitchRoll ret = Intermediary.FCurve_InterpolateYawPitchRoll(swigCPtr, time);
			return ret;
		}
		#endregion
		#region Structures
		/// <summary>
		/// <para>
		/// Représente une clé de la courbe.
		/// </para>
		/// </summary>
		public sealed class Key {
			#region Fields
			/// <summary>
			/// A Key holds only its curve and a position. Every property reads or writes the native
			/// curve on each access and keeps no copy of the key's data.
			/// </summary>
			internal FCurve owner_;
			internal int index_;
			#endregion
			#region Constructors
			/// <summary>
			/// Built only through GetKey, so each position in a curve has one shared Key instance.
			/// </summary>
			internal Key(FCurve owner, int index) {
				owner_ = owner;
				index_ = index;
			}
			#endregion
			#region Members
			/// <summary>
			/// <para>
			/// Obtient l'instant de la clé.
			/// </para>
			/// </summary>
			public float Time {
				// Time has no setter. A key's time is fixed here once the key is added.
				get {
					return owner_.GetTime(index_);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur de la clé.
			/// </para>
			/// </summary>
			public float Value {
				get {
					return owner_.GetValue(index_);
				}
				set {
					owner_.SetValue(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur de la clé.
			/// </para>
			/// </summary>
			public Color3 ValueColor3 {
				get {
					return owner_.GetValueColor3(index_);
				}
				set {
					owner_.SetValueColor3(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur de la clé.
			/// </para>
			/// </summary>
			public Color4 ValueColor4 {
				get {
					return owner_.GetValueColor4(index_);
				}
				set {
					owner_.SetValueColor4(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur de la clé.
			/// </para>
			/// </summary>
			public Vector2 ValueVector2 {
				get {
					return owner_.GetValueVector2(index_);
				}
				set {
					owner_.SetValueVector2(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur de la clé.
			/// </para>
			/// </summary>
			public Vector3 ValueVector3 {
				get {
					return owner_.GetValueVector3(index_);
				}
				set {
					owner_.SetValueVector3(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur de la clé.
			/// </para>
			/// </summary>
			public Vector4 ValueVector4 {
				get {
					return owner_.GetValueVector4(index_);
				}
				set {
					owner_.SetValueVector4(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur de la clé.
			/// </para>
			/// </summary>
			public Quaternion ValueQuaternion {
				get {
					return owner_.GetValueQuaternion(index_);
				}
				set {
					owner_.SetValueQuaternion(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient la valeur de la clé.
			/// </para>
			/// </summary>
			public Euler GetValueEuler(EulerOrder order) {
				// Euler values need an order to read. Writing goes through SetValueEuler, which
				// takes none.
				return owner_.GetValueEuler(index_, order);
			}
			/// <summary>
			/// <para>
			/// Défini la valeur de la clé.
			/// </para>
			/// </summary>
			public void SetValueEuler(Euler value) {
				owner_.SetValueEuler(index_, value);
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur de la clé.
			/// </para>
			/// </summary>
			public YawPitchRoll ValueYawPitchRoll {
				get {
					return owner_.GetValueYawPitchRoll(index_);
				}
				set {
					owner_.SetValueYawPitchRoll(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la manière dont la courbe est interpolée entre cette clé et la suivante.
			/// </para>
			/// </summary>
			public FCurveInterpolation Interpolation {
				get {
					return owner_.GetInterpolation(index_);
				}
				set {
					owner_.SetInterpolation(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la tension de cette clé.
			/// </para>
			/// </summary>
			public float Tension {
				get {
					return owner_.GetTension(index_);
				}
				set {
					owner_.SetTension(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini l'uniformité de cette clé.
			/// </para>
			/// </summary>
			public float Continuity {
				get {
					return owner_.GetContinuity(index_);
				}
				set {
					owner_.SetContinuity(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la différence d'expansion au niveau de cette clé.
			/// </para>
			/// </summary>
			public float Bias {
				get {
					return owner_.GetBias(index_);
				}
				set {
					owner_.SetBias(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini l'instant tangent en entrée à cette clé.
			/// </para>
			/// </summary>
			public float IncomingTime {
				get {
					return owner_.GetIncomingTime(index_);
				}
				set {
					owner_.SetIncomingTime(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en entrée à cette clé.
			/// </para>
			/// </summary>
			public float IncomingValue {
				get {
					return owner_.GetIncomingValue(index_);
				}
				set {
					owner_.SetIncomingValue(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en entrée à cette clé.
			/// </para>
			/// </summary>
			public Color3 IncomingValueColor3 {
				get {
					return owner_.GetIncomingValueColor3(index_);
				}
				set {
					owner_.SetIncomingValueColor3(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en entrée à cette clé.
			/// </para>
			/// </summary>
			public Color4 IncomingValueColor4 {
				get {
					return owner_.GetIncomingValueColor4(index_);
				}
				set {
					owner_.SetIncomingValueColor4(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en entrée à cette clé.
			/// </para>
			/// </summary>
			public Vector2 IncomingValueVector2 {
				get {
					return owner_.GetIncomingValueVector2(index_);
				}
				set {
					owner_.SetIncomingValueVector2(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en entrée à cette clé.
			/// </para>
			/// </summary>
			public Vector3 IncomingValueVector3 {
				get {
					return owner_.GetIncomingValueVector3(index_);
				}
				set {
					owner_.SetIncomingValueVector3(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en entrée à cette clé.
			/// </para>
			/// </summary>
			public Vector4 IncomingValueVector4 {
				get {
					return owner_.GetIncomingValueVector4(index_);
				}
				set {
					owner_.SetIncomingValueVector4(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en entrée à cette clé.
			/// </para>
			/// </summary>
			public Quaternion IncomingValueQuaternion {
				get {
					return owner_.GetIncomingValueQuaternion(index_);
				}
				set {
					owner_.SetIncomingValueQuaternion(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient la valeur tangente en entrée à cette clé.
			/// </para>
			/// </summary>
			public Euler GetIncomingValueEuler(EulerOrder order) {
				return owner_.GetIncomingValueEuler(index_, order);
			}
			/// <summary>
			/// <para>
			/// Défini la valeur tangente en entrée à cette clé.
			/// </para>
			/// </summary>
			public void SetIncomingValueEuler(Euler value) {
				owner_.SetIncomingValueEuler(index_, value);
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en entrée à cette clé.
			/// </para>
			/// </summary>
			public YawPitchRoll IncomingValueYawPitchRoll {
				get {
					return owner_.GetIncomingValueYawPitchRoll(index_);
				}
				set {
					owner_.SetIncomingValueYawPitchRoll(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini l'instant tangent en sortie à cette clé.
			/// </para>
			/// </summary>
			public float OutgoingTime {
				get {
					return owner_.GetOutgoingTime(index_);
				}
				set {
					owner_.SetOutgoingTime(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en sortie à cette clé.
			/// </para>
			/// </summary>
			public float OutgoingValue {
				get {
					return owner_.GetOutgoingValue(index_);
				}
				set {
					owner_.SetOutgoingValue(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en sortie à cette clé.
			/// </para>
			/// </summary>
			public Color3 OutgoingValueColor3 {
				get {
					return owner_.GetOutgoingValueColor3(index_);
				}
				set {
					owner_.SetOutgoingValueColor3(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en sortie à cette clé.
			/// </para>
			/// </summary>
			public Color4 OutgoingValueColor4 {
				get {
					return owner_.GetOutgoingValueColor4(index_);
				}
				set {
					owner_.SetOutgoingValueColor4(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en sortie à cette clé.
			/// </para>
			/// </summary>
			public Vector2 OutgoingValueVector2 {
				get {
					return owner_.GetOutgoingValueVector2(index_);
				}
				set {
					owner_.SetOutgoingValueVector2(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en sortie à cette clé.
			/// </para>
			/// </summary>
			public Vector3 OutgoingValueVector3 {
				get {
					return owner_.GetOutgoingValueVector3(index_);
				}
				set {
					owner_.SetOutgoingValueVector3(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en sortie à cette clé.
			/// </para>
			/// </summary>
			public Vector4 OutgoingValueVector4 {
				get {
					return owner_.GetOutgoingValueVector4(index_);
				}
				set {
					owner_.SetOutgoingValueVector4(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en sortie à cette clé.
			/// </para>
			/// </summary>
			public Quaternion OutgoingValueQuaternion {
				get {
					return owner_.GetOutgoingValueQuaternion(index_);
				}
				set {
					owner_.SetOutgoingValueQuaternion(index_, value);
				}
			}
			/// <summary>
			/// <para>
			/// Obtient la valeur tangente en sortie à cette clé.
			/// </para>
			/// </summary>
			public Euler GetOutgoingValueEuler(EulerOrder order) {
				return owner_.GetOutgoingValueEuler(index_, order);
			}
			/// <summary>
			/// <para>
			/// Défini la valeur tangente en sortie à cette clé.
			/// </para>
			/// </summary>
			public void SetOutgoingValueEuler(Euler value) {
				owner_.SetOutgoingValueEuler(index_, value);
			}
			/// <summary>
			/// <para>
			/// Obtient ou défini la valeur tangente en sortie à cette clé.
			/// </para>
			/// </summary>
			public YawPitchRoll OutgoingValueYawPitchRoll {
				get {
					return owner_.GetOutgoingValueYawPitchRoll(index_);
				}
				set {
					owner_.SetOutgoingValueYawPitchRoll(index_, value);
				}
			}
			#endregion
		}
		/// <summary>
		/// <para>
		/// Représente la collection des clés d'une courbe.
		/// </para>
		/// </summary>
		[Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public sealed class KeyCollection : System.Collections.Generic.ICollection<Key>, System.Collections.ICollection {
			#region Fields
			/// <summary>
			/// The collection is a live view of this curve. Count and every key are read from the
			/// native side on each access.
			/// </summary>
			private  FCurve owner_;
			#endregion
			#region Constructors
			internal KeyCollection(FCurve owner) {
				owner_ = owner;
			}
			#endregion
			#region Members
			/// <summary>
			/// The key count is read once, when enumeration starts. Each step then fetches the key
			/// at that position from the native curve.
			/// </summary>
			System.Collections.Generic.IEnumerator<Key> System.Collections.Generic.IEnumerable<Key>.GetEnumerator() {
				var count = owner_.GetKeyCount();
				for (var i = 0; i < count; i++) {
					yield return owner_.GetKey(i);
				}
			}
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
				return ((System.Collections.Generic.IEnumerable<Key>)this).GetEnumerator();
			}
			/// <summary>
			/// <para>
			/// Obtient une valeur indiquant si la collection ne contient aucun élément.
			/// </para>
			/// </summary>
			public bool IsEmpty {
				get {
					return owner_.GetKeyCount() == 0;
				}
			}
			/// <summary>
			/// <para>
			/// Obtient le nombre d'éléments dans la colleciton.
			/// </para>
			/// </summary>
			public int Count {
				get {
					return owner_.GetKeyCount();
				}
			}
			/// <summary>
			/// No synchronization is done, and SyncRoot only satisfies the interface.
			/// </summary>
			bool System.Collections.ICollection.IsSynchronized {
				get {
					return false;
				}
			}
			object System.Collections.ICollection.SyncRoot {
				get {
					return this;
				}
			}
			/// <summary>
			/// <para>
			/// Obtient une valeur indiquant si la collection est en lecture seule.
			/// </para>
			/// </summary>
			public bool IsReadOnly {
				// Reports writable because keys can be added through the typed Add overloads and
				// removed. Only the generic ICollection Add is refused.
				get {
					return false;
				}
			}
			/// <summary>
			/// A Key cannot be added as an object, since it only names a position in an existing
			/// curve. New keys go through the typed Add overloads.
			/// </summary>
			void System.Collections.Generic.ICollection<Key>.Add(Key item) {
				throw new NotSupportedException();
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			public void Add(float time, float value, FCurveInterpolation interpolation) {
				// Adds a scalar key through the owning curve. Any native failure is rethrown there
				// as a managed exception.
				owner_.AddKey(time, value, interpolation);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incoming">
			/// <para>
			/// Tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoing">
			/// <para>
			/// Tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, float value, FCurveInterpolation interpolation, float incoming, float outgoing) {
				owner_.AddKey(time, value, interpolation, incoming, outgoing);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incomingTime">
			/// <para>
			/// Instant tangent en entrée.
			/// </para>
			/// </param>
			/// <param name="incomingValue">
			/// <para>
			/// Valeur tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoingTime">
			/// <para>
			/// Instant tangent en sortie.
			/// </para>
			/// </param>
			/// <param name="outgoingValue">
			/// <para>
			/// Valeur tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, float value, FCurveInterpolation interpolation, float incomingTime, float incomingValue, float outgoingTime, float outgoingValue) {
				owner_.AddKey(time, value, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="tension">
			/// <para>
			/// Tension.
			/// </para>
			/// </param>
			/// <param name="continuity">
			/// <para>
			/// Uniformité.
			/// </para>
			/// </param>
			/// <param name="bias">
			/// <para>
			/// Différence d'expansion.
			/// </para>
			/// </param>
			public void Add(float time, float value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
				owner_.AddKey(time, value, interpolation, tension, continuity, bias);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			public void Add(float time, Color3 value, FCurveInterpolation interpolation) {
				owner_.AddKey(time, value, interpolation);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incoming">
			/// <para>
			/// Tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoing">
			/// <para>
			/// Tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, Color3 value, FCurveInterpolation interpolation, Color3 incoming, Color3 outgoing) {
				owner_.AddKey(time, value, interpolation, incoming, outgoing);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incomingTime">
			/// <para>
			/// Instant tangent en entrée.
			/// </para>
			/// </param>
			/// <param name="incomingValue">
			/// <para>
			/// Valeur tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoingTime">
			/// <para>
			/// Instant tangent en sortie.
			/// </para>
			/// </param>
			/// <param name="outgoingValue">
			/// <para>
			/// Valeur tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, Color3 value, FCurveInterpolation interpolation, float incomingTime, Color3 incomingValue, float outgoingTime, Color3 outgoingValue) {
				owner_.AddKey(time, value, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="tension">
			/// <para>
			/// Tension.
			/// </para>
			/// </param>
			/// <param name="continuity">
			/// <para>
			/// Uniformité.
			/// </para>
			/// </param>
			/// <param name="bias">
			/// <para>
			/// Différence d'expansion.
			/// </para>
			/// </param>
			public void Add(float time, Color3 value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
				owner_.AddKey(time, value, interpolation, tension, continuity, bias);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			public void Add(float time, Color4 value, FCurveInterpolation interpolation) {
				owner_.AddKey(time, value, interpolation);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incoming">
			/// <para>
			/// Tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoing">
			/// <para>
			/// Tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, Color4 value, FCurveInterpolation interpolation, Color4 incoming, Color4 outgoing) {
				owner_.AddKey(time, value, interpolation, incoming, outgoing);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incomingTime">
			/// <para>
			/// Instant tangent en entrée.
			/// </para>
			/// </param>
			/// <param name="incomingValue">
			/// <para>
			/// Valeur tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoingTime">
			/// <para>
			/// Instant tangent en sortie.
			/// </para>
			/// </param>
			/// <param name="outgoingValue">
			/// <para>
			/// Valeur tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, Color4 value, FCurveInterpolation interpolation, float incomingTime, Color4 incomingValue, float outgoingTime, Color4 outgoingValue) {
				owner_.AddKey(time, value, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="tension">
			/// <para>
			/// Tension.
			/// </para>
			/// </param>
			/// <param name="continuity">
			/// <para>
			/// Uniformité.
			/// </para>
			/// </param>
			/// <param name="bias">
			/// <para>
			/// Différence d'expansion.
			/// </para>
			/// </param>
			public void Add(float time, Color4 value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
				owner_.AddKey(time, value, interpolation, tension, continuity, bias);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			public void Add(float time, Vector2 value, FCurveInterpolation interpolation) {
				owner_.AddKey(time, value, interpolation);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incoming">
			/// <para>
			/// Tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoing">
			/// <para>
			/// Tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, Vector2 value, FCurveInterpolation interpolation, Vector2 incoming, Vector2 outgoing) {
				owner_.AddKey(time, value, interpolation, incoming, outgoing);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incomingTime">
			/// <para>
			/// Instant tangent en entrée.
			/// </para>
			/// </param>
			/// <param name="incomingValue">
			/// <para>
			/// Valeur tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoingTime">
			/// <para>
			/// Instant tangent en sortie.
			/// </para>
			/// </param>
			/// <param name="outgoingValue">
			/// <para>
			/// Valeur tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, Vector2 value, FCurveInterpolation interpolation, float incomingTime, Vector2 incomingValue, float outgoingTime, Vector2 outgoingValue) {
				owner_.AddKey(time, value, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="tension">
			/// <para>
			/// Tension.
			/// </para>
			/// </param>
			/// <param name="continuity">
			/// <para>
			/// Uniformité.
			/// </para>
			/// </param>
			/// <param name="bias">
			/// <para>
			/// Différence d'expansion.
			/// </para>
			/// </param>
			public void Add(float time, Vector2 value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
				owner_.AddKey(time, value, interpolation, tension, continuity, bias);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			public void Add(float time, Vector3 value, FCurveInterpolation interpolation) {
				owner_.AddKey(time, value, interpolation);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incoming">
			/// <para>
			/// Tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoing">
			/// <para>
			/// Tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, Vector3 value, FCurveInterpolation interpolation, Vector3 incoming, Vector3 outgoing) {
				owner_.AddKey(time, value, interpolation, incoming, outgoing);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incomingTime">
			/// <para>
			/// Instant tangent en entrée.
			/// </para>
			/// </param>
			/// <param name="incomingValue">
			/// <para>
			/// Valeur tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoingTime">
			/// <para>
			/// Instant tangent en sortie.
			/// </para>
			/// </param>
			/// <param name="outgoingValue">
			/// <para>
			/// Valeur tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, Vector3 value, FCurveInterpolation interpolation, float incomingTime, Vector3 incomingValue, float outgoingTime, Vector3 outgoingValue) {
				owner_.AddKey(time, value, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="tension">
			/// <para>
			/// Tension.
			/// </para>
			/// </param>
			/// <param name="continuity">
			/// <para>
			/// Uniformité.
			/// </para>
			/// </param>
			/// <param name="bias">
			/// <para>
			/// Différence d'expansion.
			/// </para>
			/// </param>
			public void Add(float time, Vector3 value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
				owner_.AddKey(time, value, interpolation, tension, continuity, bias);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			public void Add(float time, Vector4 value, FCurveInterpolation interpolation) {
				owner_.AddKey(time, value, interpolation);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incoming">
			/// <para>
			/// Tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoing">
			/// <para>
			/// Tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, Vector4 value, FCurveInterpolation interpolation, Vector4 incoming, Vector4 outgoing) {
				owner_.AddKey(time, value, interpolation, incoming, outgoing);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incomingTime">
			/// <para>
			/// Instant tangent en entrée.
			/// </para>
			/// </param>
			/// <param name="incomingValue">
			/// <para>
			/// Valeur tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoingTime">
			/// <para>
			/// Instant tangent en sortie.
			/// </para>
			/// </param>
			/// <param name="outgoingValue">
			/// <para>
			/// Valeur tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, Vector4 value, FCurveInterpolation interpolation, float incomingTime, Vector4 incomingValue, float outgoingTime, Vector4 outgoingValue) {
				owner_.AddKey(time, value, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="tension">
			/// <para>
			/// Tension.
			/// </para>
			/// </param>
			/// <param name="continuity">
			/// <para>
			/// Uniformité.
			/// </para>
			/// </param>
			/// <param name="bias">
			/// <para>
			/// Différence d'expansion.
			/// </para>
			/// </param>
			public void Add(float time, Vector4 value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
				owner_.AddKey(time, value, interpolation, tension, continuity, bias);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			public void Add(float time, Quaternion value, FCurveInterpolation interpolation) {
				owner_.AddKey(time, value, interpolation);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incoming">
			/// <para>
			/// Tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoing">
			/// <para>
			/// Tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, Quaternion value, FCurveInterpolation interpolation, Quaternion incoming, Quaternion outgoing) {
				owner_.AddKey(time, value, interpolation, incoming, outgoing);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incomingTime">
			/// <para>
			/// Instant tangent en entrée.
			/// </para>
			/// </param>
			/// <param name="incomingValue">
			/// <para>
			/// Valeur tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoingTime">
			/// <para>
			/// Instant tangent en sortie.
			/// </para>
			/// </param>
			/// <param name="outgoingValue">
			/// <para>
			/// Valeur tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, Quaternion value, FCurveInterpolation interpolation, float incomingTime, Quaternion incomingValue, float outgoingTime, Quaternion outgoingValue) {
				owner_.AddKey(time, value, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="tension">
			/// <para>
			/// Tension.
			/// </para>
			/// </param>
			/// <param name="continuity">
			/// <para>
			/// Uniformité.
			/// </para>
			/// </param>
			/// <param name="bias">
			/// <para>
			/// Différence d'expansion.
			/// </para>
			/// </param>
			public void Add(float time, Quaternion value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
				owner_.AddKey(time, value, interpolation, tension, continuity, bias);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			public void Add(float time, Euler value, FCurveInterpolation interpolation) {
				owner_.AddKey(time, value, interpolation);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incoming">
			/// <para>
			/// Tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoing">
			/// <para>
			/// Tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, Euler value, FCurveInterpolation interpolation, Euler incoming, Euler outgoing) {
				owner_.AddKey(time, value, interpolation, incoming, outgoing);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incomingTime">
			/// <para>
			/// Instant tangent en entrée.
			/// </para>
			/// </param>
			/// <param name="incomingValue">
			/// <para>
			/// Valeur tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoingTime">
			/// <para>
			/// Instant tangent en sortie.
			/// </para>
			/// </param>
			/// <param name="outgoingValue">
			/// <para>
			/// Valeur tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, Euler value, FCurveInterpolation interpolation, float incomingTime, Euler incomingValue, float outgoingTime, Euler outgoingValue) {
				owner_.AddKey(time, value, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="tension">
			/// <para>
			/// Tension.
			/// </para>
			/// </param>
			/// <param name="continuity">
			/// <para>
			/// Uniformité.
			/// </para>
			/// </param>
			/// <param name="bias">
			/// <para>
			/// Différence d'expansion.
			/// </para>
			/// </param>
			public void Add(float time, Euler value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
				owner_.AddKey(time, value, interpolation, tension, continuity, bias);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			public void Add(float time, YawPitchRoll value, FCurveInterpolation interpolation) {
				owner_.AddKey(time, value, interpolation);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incoming">
			/// <para>
			/// Tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoing">
			/// <para>
			/// Tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, YawPitchRoll value, FCurveInterpolation interpolation, YawPitchRoll incoming, YawPitchRoll outgoing) {
				owner_.AddKey(time, value, interpolation, incoming, outgoing);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="incomingTime">
			/// <para>
			/// Instant tangent en entrée.
			/// </para>
			/// </param>
			/// <param name="incomingValue">
			/// <para>
			/// Valeur tangente en entrée.
			/// </para>
			/// </param>
			/// <param name="outgoingTime">
			/// <para>
			/// Instant tangent en sortie.
			/// </para>
			/// </param>
			/// <param name="outgoingValue">
			/// <para>
			/// Valeur tangente en sortie.
			/// </para>
			/// </param>
			public void Add(float time, YawPitchRoll value, FCurveInterpolation interpolation, float incomingTime, YawPitchRoll incomingValue, float outgoingTime, YawPitchRoll outgoingValue) {
				owner_.AddKey(time, value, interpolation, incomingTime, incomingValue, outgoingTime, outgoingValue);
			}
			/// <summary>
			/// <para>
			/// Ajoute une clé à la collection.
			/// </para>
			/// </summary>
			/// <param name="time">
			/// <para>
			/// Instant.
			/// </para>
			/// </param>
			/// <param name="value">
			/// <para>
			/// Valeur.
			/// </para>
			/// </param>
			/// <param name="interpolation">
			/// <para>
			/// Interpolation.
			/// </para>
			/// </param>
			/// <param name="tension">
			/// <para>
			/// Tension.
			/// </para>
			/// </param>
			/// <param name="continuity">
			/// <para>
			/// Uniformité.
			/// </para>
			/// </param>
			/// <param name="bias">
			/// <para>
			/// Différence d'expansion.
			/// </para>
			/// </param>
			public void Add(float time, YawPitchRoll value, FCurveInterpolation interpolation, float tension, float continuity, float bias) {
				owner_.AddKey(time, value, interpolation, tension, continuity, bias);
			}
			/// <summary>
			/// <para>
			/// Supprime les clés de la collection.
			/// </para>
			/// </summary>
			public void Clear() {
				// Only the native keys are cleared. Cached Key wrappers stay in keyList_ and are
				// reused if keys are added again at the same positions.
				owner_.ClearKeys();
			}
			/// <summary>
			/// <para>
			/// Détermine si la collection contient une clé spécifique.
			/// </para>
			/// <para>
			/// <b>Returns:</b> true si la clé est trouvée dans la collection, false sinon.
			/// </para>
			/// </summary>
			/// <param name="item">
			/// <para>
			/// Clé.
			/// </para>
			/// </param>
			public bool Contains(Key item) {
				// Matches a key by curve reference and position only. Any Key from this curve
				// whose index is below the current count is reported as contained, whatever native
				// key sits at that position now.
				return item != null && item.owner_ == owner_ && item.index_ < owner_.GetKeyCount();
			}
			/// <summary>
			/// <para>
			/// Copie les clés de cet objet dans la collection spécifiée.
			/// </para>
			/// </summary>
			/// <param name="array">
			/// <para>
			/// Tableau.
			/// </para>
			/// </param>
			/// <param name="arrayIndex">
			/// <para>
			/// Décalage.
			/// </para>
			/// </param>
			public void CopyTo(Key[] array, int arrayIndex) {
				// Copies the shared cached Key instances, not snapshots. The copied entries read
				// the live curve when accessed.
				var count = owner_.GetKeyCount();
				// Only single-dimension arrays are accepted, and all keys must fit from arrayIndex
				// on. For example, 3 keys into an array of length 5 fit at arrayIndex 2 (2 + 3 =
				// 5) but not at 3 (3 + 3 = 6 > 5).
				if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) {
					throw new ArgumentOutOfRangeException("arrayIndex");
				}
				for (var i = 0; i < count; i++) {
					array[arrayIndex + i] = owner_.GetKey(i);
				}
			}
			void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
				// Same bounds rule as the typed CopyTo above.
				var count = owner_.GetKeyCount();
				if (array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length) {
					throw new ArgumentOutOfRangeException("arrayIndex");
				}
				for (var i = 0; i < count; i++) {
					// Array.SetValue throws InvalidCastException when the array's element type
					// cannot hold a Key.
					array.SetValue(owner_.GetKey(i), arrayIndex + i);
				}
			}
			/// <summary>
			/// <para>
			/// Supprime la première instance de la clé spécifiée de la collection.
			/// </para>
			/// <para>
			/// <b>Returns:</b> true si la clé a été trouvée, false sinon.
			/// </para>
			/// </summary>
			/// <param name="item">
			/// <para>
			/// Clé.
			/// </para>
			/// </param>
			public bool Remove(Key item) {
				// A key is accepted by curve reference and position alone, the same test as
				// Contains. A Key object taken before an earlier removal therefore removes
				// whatever key now sits at its position.
				if (item != null && item.owner_ == owner_ && item.index_ < owner_.GetKeyCount()) {
					// After this call, later keys move down one position in the native curve. The
					// cached Key objects for those positions keep their indexes, so each now
					// refers to the key that followed it.
					owner_.RemoveKeyAt(item.index_);
					return true;
				}
				return false;
			}
			/// <summary>
			/// <para>
			/// Supprime une clé à l'indice spécifié.
			/// </para>
			/// </summary>
			/// <param name="index">
			/// <para>
			/// Indice.
			/// </para>
			/// </param>
			public void RemoveAt(int index) {
				// Checked here because RemoveKeyAt itself does no bounds check.
				if (index < 0 || index >= owner_.GetKeyCount()) {
					throw new ArgumentOutOfRangeException("index");
				}
				owner_.RemoveKeyAt(index);
			}
			/// <summary>
			/// <para>
			/// Obtient la clé à l'indice spécifié.
			/// </para>
			/// <para>
			/// <b>Returns:</b> Clé.
			/// </para>
			/// </summary>
			/// <param name="index">
			/// <para>
			/// Indice.
			/// </para>
			/// </param>
			public Key this[int index] {
				get {
					// Checked here because GetKey grows its cache to any index it is given without
					// comparing it to the native count.
					if (index < 0 || index >= owner_.GetKeyCount()) {
						throw new ArgumentOutOfRangeException("index");
					}
					return owner_.GetKey(index);
				}
			}
			/// <summary>
			/// <para>
			/// Convertit les clés en tableau.
			/// </para>
			/// <para>
			/// <b>Returns:</b> Clés.
			/// </para>
			/// </summary>
			public Key[] ToArray() {
				// The count is read once. The array holds the shared cached Key instances, so
				// entries read the live curve and can change meaning after removals.
				var count = owner_.GetKeyCount();
				var array = new Key[count];
				for (var i = 0; i < count; i++) {
					array[i] = owner_.GetKey(i);
				}
				return array;
			}
			#endregion
		}
		#endregion
	}
}
