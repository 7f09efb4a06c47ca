/*
 * Wraps a native particle system in a managed proxy, where every property and operation passes the
 * handle in swigCPtr to an Intermediary call, so the managed object holds no particle state of its
 * own. Owning proxies are always new instances; they come from the constructors, from Clone, and
 * from GetProxy when it is asked to own. Non-owning proxies from GetProxy are cached by native
 * pointer, so repeated lookups return the same instance. The nested EmitterCollection and
 * EmitterGroupCollection hold no items; they query the owner on each call, so they track the
 * native lists. Save and Load go through Serializer, and the ISerializable methods below write and
 * read one XML element per setting and then the emitters.
 */
namespace Engine.Graphics
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using Engine.Framework;
	using Engine.Math;
	using System;
	using System.IO;
	using System.Runtime.InteropServices;

	/// <remarks>
	/// Leaf class.
	/// </remarks>
	[SerializableType]
	public class ParticleSystem : Modifier, ISerializable
	{
		#region SWIG proxy
		#region __swig proxy cache handling

		/// <summary>
		/// Cache of non-owning proxies, keyed by native pointer and shared by all instances.
		/// GetProxy creates it on first use and InvalidateProxy removes entries from it. Owning
		/// proxies are never stored here.
		/// </summary>
		private static Dictionary< System.IntPtr, ParticleSystem > proxies;

		#endregion

		/// <summary>
		/// Native handle for this object. The HandleRef also keeps this proxy reachable while a
		/// native call runs. Dispose sets it to zero, and from then on GetCPtr returns that zero
		/// handle.
		/// </summary>
		private HandleRef swigCPtr;

		/// <summary>
		/// The base class receives the pointer converted by ParticleSystem_SWIGUpcast, while this
		/// class keeps the original pointer for its own Intermediary calls. cMemoryOwn is passed on
		/// to the base.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute( global::System.ComponentModel.EditorBrowsableState.Never )]
		internal ParticleSystem( System.IntPtr cPtr, bool cMemoryOwn )
			: base( Intermediary.ParticleSystem_SWIGUpcast( cPtr ), cMemoryOwn )
		{
			swigCPtr = new HandleRef( this, cPtr );
		}

		/// <summary>
		/// Returns a zero handle for null, so callers can pass a missing system straight into a
		/// native call.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute( global::System.ComponentModel.EditorBrowsableState.Never )]
		internal static HandleRef GetCPtr( ParticleSystem obj )
		{
			return ( obj == null ) ? new HandleRef( null, System.IntPtr.Zero ) : obj.swigCPtr;
		}

		/// <summary>
		/// Deletes the native object only when this proxy owns it. It then zeroes the handle, so a
		/// later call skips the delete, for example the finalizer running after an explicit
		/// Dispose. Clearing swigCMemOwn right after Delete also means the object cannot be deleted
		/// a second time through this path.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( swigCPtr.Handle != System.IntPtr.Zero )
			{
				if( swigCMemOwn )
				{
					Delete();
					swigCMemOwn = false;
				}
				swigCPtr = new HandleRef( null, System.IntPtr.Zero );
			}
			base.Dispose( false );
		}

		/// <summary>
		/// Two proxies are equal when they wrap the same native pointer, so a cached proxy and an
		/// owning proxy for one object compare equal. The casts to object stop these null checks
		/// from calling this operator again.
		/// </summary>
		public static bool operator ==( ParticleSystem lhs, ParticleSystem rhs )
		{
			if( ( object )lhs == ( object )rhs )
			{
				return true;
			}
			if( ( object )lhs == null || ( object )rhs == null )
			{
				return false;
			}
			return lhs.swigCPtr.Handle == rhs.swigCPtr.Handle;
		}

		public static bool operator !=( ParticleSystem lhs, ParticleSystem rhs )
		{
			return !( lhs == rhs );
		}

		/// <summary>
		/// Any argument that is not a ParticleSystem becomes null through the as cast, so the
		/// result is false.
		/// </summary>
		public override bool Equals( object other )
		{
			return this == other as ParticleSystem;
		}

		/// <summary>
		/// Hashes the native pointer to match the equality rule, so proxies of one object get the
		/// same hash.
		/// </summary>
		public override int GetHashCode()
		{
			return swigCPtr.Handle.GetHashCode();
		}

		/// <summary>
		/// Maps a native pointer to a proxy. Zero gives null, a request to own always builds a new
		/// uncached proxy, and a non-owning request reuses the cached proxy for that pointer.
		/// Example: with 1024 entries cached, a new pointer first clears the whole cache and is
		/// then added, leaving one entry. Later lookups of the dropped pointers build new proxies,
		/// which still compare equal to the old ones through the handle.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute( global::System.ComponentModel.EditorBrowsableState.Never )]
		internal static ParticleSystem GetProxy( System.IntPtr cPtr, bool cMemoryOwn )
		{
			if( cPtr == System.IntPtr.Zero )
			{
				return null;
			}
			if( cMemoryOwn )
			{
				return new ParticleSystem( cPtr, true );
			}
			if( proxies == null )
			{
				proxies = new Dictionary< System.IntPtr, ParticleSystem >();
			}
			ParticleSystem proxy;
			if( !proxies.TryGetValue( cPtr, out proxy ) )
			{
				proxy = new ParticleSystem( cPtr, false );
				if( proxies.Count >= 1024 )
				{
					proxies.Clear();
				}
				proxies.Add( cPtr, proxy );
			}
			return proxy;
		}

		/// <summary>
		/// Removes the cached proxy for this pointer, so a later GetProxy for it builds a new one.
		/// A zero pointer or an empty cache does nothing.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute( global::System.ComponentModel.EditorBrowsableState.Never )]
		internal override void InvalidateProxy( System.IntPtr cPtr )
		{
			if( cPtr != System.IntPtr.Zero && proxies != null )
			{
				proxies.Remove( cPtr );
			}
		}

		/// <summary>
		/// If no explicit Dispose happened, collection still deletes an owned native object through
		/// the same Dispose path.
		/// </summary>
		~ParticleSystem()
		{
			Dispose( false );
		}

		internal override void Delete()
		{
			Intermediary.delete_ParticleSystem( swigCPtr );
		}
		#endregion

		#region EmitterGroups

		/// <summary>
		/// Created on first access and then kept. The view holds only its owner, which is why it is
		/// marked NonSerializable.
		/// </summary>
		[NonSerializable]
		public EmitterGroupCollection EmitterGroups
		{
			get
			{
				if( groups_ == null )
				{
					groups_ = new EmitterGroupCollection( this );
				}
				return groups_;
			}
		}

		private EmitterGroupCollection groups_;

		#endregion

		#region Emitters

		/// <summary>
		/// Created lazily and reads the native list on every call. Its contents are written as
		/// Emitter elements by ISerializable.Serialize.
		/// </summary>
		public EmitterCollection Emitters
		{
			get
			{
				if( emitters_ == null )
				{
					emitters_ = new EmitterCollection( this );
				}
				return emitters_;
			}
		}

		private EmitterCollection emitters_;

		#endregion

		#region Simulation

		/// <summary>
		/// ReadOnly affects editing in a property grid only. The setter still forwards to native
		/// code, and Deserialize uses it to restore the value.
		/// </summary>
		[Category( "Simulation" ), ReadOnly( true )]
		public Vector3	Gravity
		{
			get
			{
				return GetGravity();
			}
			set
			{
				SetGravity( value );
			}
		}

		[Category( "Simulation" )]
		public Vector3	GlobalForce
		{
			get
			{
				return GetGlobalForce();
			}
			set
			{
				SetGlobalForce( value );
			}
		}

		/// <summary>
		/// Hidden from the editor and never written by Serialize; of the two timing values, only
		/// SimulationRate is saved.
		/// </summary>
		[NonSerializable, Browsable( false )]
		public double	SimulationPeriod
		{
			get
			{
				return GetSimulationPeriod();
			}
			set
			{
				SetSimulationPeriod( value );
			}
		}

		/// <summary>
		/// Like Gravity, this shows as read-only in the editor but can be set from code and is
		/// restored by Deserialize.
		/// </summary>
		[Category( "Simulation" ), ReadOnly( true )]
		public double	SimulationRate
		{
			get
			{
				return GetSimulationRate();
			}
			set
			{
				SetSimulationRate( value );
			}
		}

		#endregion

		#region Appearance

		/// <summary>
		/// These four bounds are set one at a time here and by Deserialize, while
		/// SetVisibilityRange sets all of them in a single native call.
		/// </summary>
		[Category( "Appearance" )]
		public float MinVisibility
		{
			get
			{
				return GetMinVisibility();
			}
			set
			{
				SetMinVisibility( value );
			}
		}

		[Category( "Appearance" )]
		public float LowerTransition
		{
			get
			{
				return GetLowerTransition();
			}
			set
			{
				SetLowerTransition( value );
			}
		}

		[Category( "Appearance" )]
		public float UpperTransition
		{
			get
			{
				return GetUpperTransition();
			}
			set
			{
				SetUpperTransition( value );
			}
		}

		[Category( "Appearance" )]
		public float MaxVisibility
		{
			get
			{
				return GetMaxVisibility();
			}
			set
			{
				SetMaxVisibility( value );
			}
		}

		/// <summary>
		/// RenderCategory and LayerMask are hidden from the editor, but Serialize writes them and
		/// Deserialize reads them back as integers.
		/// </summary>
		[Browsable( false )]
		public int RenderCategory
		{
			get
			{
				return GetRenderCategory();
			}
			set
			{
				SetRenderCategory( value );
			}
		}

		[Browsable( false )]
		public int LayerMask
		{
			get
			{
				return GetLayerMask();
			}
			set
			{
				SetLayerMask( value );
			}
		}

		#endregion

		#region Material

		/// <summary>
		/// Both material getters request proxies with ownership false. Neither material is saved.
		/// </summary>
		[Browsable( false ), NonSerializable]
		public Material	Material
		{
			get
			{
				return GetMaterial();
			}
		}

		[Browsable( false ), NonSerializable]
		public Material MutableMaterial
		{
			get
			{
				return GetMutableMaterial();
			}
		}

		[Category( "Material" )]
		public Map ColorMap
		{
			get
			{
				return GetColorMap();
			}
			set
			{
				// Throws when the new map already has an owner, unless it is the map already
				// assigned; that check uses Map's inequality operator against GetColorMap. Null
				// skips the check and is forwarded as is.
				if( value != null && ( value.HasOwner && value != GetColorMap() ) )
				{
					throw new InvalidOperationException();
				}
				SetColorMap( value );
			}
		}

		[Category( "Material" )]
		public Shader Shader
		{
			get
			{
				return GetShader();
			}
			set
			{
				// Applies the same ownership check as ColorMap, but to shaders.
				if( value != null && ( value.HasOwner && value != GetShader() ) )
				{
					throw new InvalidOperationException();
				}
				SetShader( value );
			}
		}

		#endregion

		#region Object/Particle count

		/// <summary>
		/// Both counts are read from the native system on every get, and neither is saved.
		/// </summary>
		[Browsable( false ), NonSerializable]
		public int ObjectCount
		{
			get
			{
				return GetObjectCount();
			}
		}

		[Browsable( false ), NonSerializable]
		public int ParticleCount
		{
			get
			{
				return GetParticleCount();
			}
		}

		#endregion

		#region Serializable Members

		/// <summary>
		/// Returns null when the deserialized object is not a ParticleSystem, because of the as
		/// cast.
		/// </summary>
		public static ParticleSystem Load( string path )
		{
			return Serializer.Deserialize( path, typeof( ParticleSystem ) ) as ParticleSystem;
		}

		public static ParticleSystem Load( Stream stream )
		{
			return Serializer.Deserialize( stream, typeof( ParticleSystem ) ) as ParticleSystem;
		}

		public void Save( string path )
		{
			Serializer.Serialize( path, this, typeof( ParticleSystem ) );
		}

		public void Save( Stream stream )
		{
			Serializer.Serialize( stream, this, typeof( ParticleSystem ) );
		}

		/// <summary>
		/// Writes one element per setting in a fixed order, each holding the value's ToString text,
		/// which Deserialize reads back with the matching Parse method.
		/// </summary>
		void ISerializable.Serialize( Serializer serializer )
		{
			var writer = serializer.XmlWriter;

			writer.WriteElementString( "Name", Name );

			writer.WriteElementString( "Gravity", Gravity.ToString() );
			writer.WriteElementString( "GlobalForce", GlobalForce.ToString() );

			writer.WriteElementString( "SimulationRate", SimulationRate.ToString() );

			writer.WriteElementString( "MinVisibility", MinVisibility.ToString() );
			writer.WriteElementString( "LowerTransition", LowerTransition.ToString() );
			writer.WriteElementString( "UpperTransition", UpperTransition.ToString() );
			writer.WriteElementString( "MaxVisibility", MaxVisibility.ToString() );

			writer.WriteElementString( "RenderCategory", RenderCategory.ToString() );
			writer.WriteElementString( "LayerMask", LayerMask.ToString() );

			// Only the name of a color map or shader is saved, and the element is left out when
			// none is set. In that case Deserialize leaves the current value as it is.
			if( ColorMap != null )
			{
				writer.WriteElementString( "ColorMap", ColorMap.Name );
			}

			if( Shader != null )
			{
				writer.WriteElementString( "Shader", Shader.Name );
			}

			// Each emitter is wrapped in its own Emitter element. WriteFullEndElement writes a
			// separate end tag even when nothing was written inside it.
			writer.WriteStartElement( "Emitters" );
			foreach( Emitter emitter in Emitters )
			{
				writer.WriteStartElement( "Emitter" );
				serializer.Write( emitter );
				writer.WriteFullEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads child elements until the end tag of the enclosing element and handles each by
		/// name. Elements may come in any order, and a setting whose element is missing keeps its
		/// current value.
		/// </summary>
		void ISerializable.Deserialize( Serializer serializer )
		{
			var reader = serializer.XmlReader;

			// Set after reader.Skip, because Skip already leaves the reader on the next node;
			// another Read would pass over that node without looking at it.
			bool skipRead = false;

			while( skipRead || reader.Read() )
			{
				// Known elements are read with ReadString, which leaves the reader on that child's
				// end tag, and the next Read moves past it. The first end element reached here is
				// therefore the end of the enclosing element.
				if( reader.NodeType == System.Xml.XmlNodeType.EndElement )
				{
					break;
				}
				else
				{
					skipRead = false;

					if( reader.NodeType == System.Xml.XmlNodeType.Element )
					{
						switch( reader.Name )
						{
						case "Name":
							// An empty Name element sets null rather than an empty string.
							Name = ( reader.IsEmptyElement ) ? null : reader.ReadString();
							break;

						case "Gravity":
							Gravity = Vector3.Parse( reader.ReadString() );
							break;
						case "GlobalForce":
							GlobalForce = Vector3.Parse( reader.ReadString() );
							break;

						case "SimulationRate":
							// double.Parse, float.Parse and int.Parse throw FormatException on bad
							// text. The load stops there, and properties set earlier keep their
							// new values.
							SimulationRate = double.Parse( reader.ReadString() );
							break;

						case "MinVisibility":
							MinVisibility = float.Parse( reader.ReadString() );
							break;
						case "LowerTransition":
							LowerTransition = float.Parse( reader.ReadString() );
							break;
						case "UpperTransition":
							UpperTransition = float.Parse( reader.ReadString() );
							break;
						case "MaxVisibility":
							MaxVisibility = float.Parse( reader.ReadString() );
							break;

						case "RenderCategory":
							RenderCategory = int.Parse( reader.ReadString() );
							break;
						case "LayerMask":
							LayerMask = int.Parse( reader.ReadString() );
							break;

						case "ColorMap":
							// The stored name is turned back into a Map by Map's explicit
							// conversion from string. It is then assigned through ColorMap, so
							// that setter's ownership check applies.
							ColorMap = ( reader.IsEmptyElement ) ? null : ( Map )reader.ReadString();
							break;

						case "Shader":
							Shader = ( reader.IsEmptyElement ) ? null : ( Shader )reader.ReadString();
							break;

						case "Emitters":
							// An empty Emitters element has no children, and reading on here would
							// consume nodes that come after it.
							if( !reader.IsEmptyElement )
							{
								while( reader.Read() && reader.NodeType != System.Xml.XmlNodeType.EndElement )
								{
									if( reader.NodeType == System.Xml.XmlNodeType.Element )
									{
										if( reader.Name == "Emitter" )
										{
											// Each Emitter element is passed to serializer.Read,
											// and a null result is skipped. Emitters that load are
											// appended after any the system already holds, because
											// the list is not cleared first. Emitters.Add throws
											// if an emitter already has an owner.
											var emitter = serializer.Read( typeof( Emitter ) );
											if( emitter != null )
											{
												Emitters.Add( ( Emitter )emitter );
											}
										}
									}
								}
							}
							break;

						default:
							// Skips the unknown element whole, including its children, and moves
							// to the node after it.
							reader.Skip();
							skipRead = true;
							break;
						}
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// Creates a new native system with this name and wraps it as an owning proxy.
		/// </summary>
		public ParticleSystem(string name) : this(Intermediary.new_ParticleSystem__SWIG_0(name), true) {
  }

  /// <summary>
  /// Creates a native system with no name argument, also wrapped as an owning proxy.
  /// </summary>
  public ParticleSystem() : this(Intermediary.new_ParticleSystem__SWIG_1(), true) {
  }

  /// <summary>
  /// The native copy is wrapped as an owning proxy, which GetProxy never caches. A zero pointer
  /// gives null.
  /// </summary>
  public virtual ParticleSystem Clone() {
    System.IntPtr cPtr = Intermediary.ParticleSystem_Clone(swigCPtr);
    ParticleSystem ret = (cPtr == System.IntPtr.Zero) ? null : ParticleSystem.GetProxy(cPtr, true);
    return ret;
  }

  private int GetEmitterCount() {
    int ret = Intermediary.ParticleSystem_GetEmitterCount(swigCPtr);
    return ret;
  }

  private int GetIndexOfEmitter(Emitter emitter) {
    int ret = Intermediary.ParticleSystem_GetIndexOfEmitter(swigCPtr, Emitter.GetCPtr(emitter));
    return ret;
  }

  /// <summary>
  /// Emitters are fetched by index as non-owning proxies. EmitterCollection checks the index range
  /// before calling this.
  /// </summary>
  private Emitter GetEmitter(int index) {
    System.IntPtr cPtr = Intermediary.ParticleSystem_GetEmitter__SWIG_0(swigCPtr, index);
    Emitter ret = (cPtr == System.IntPtr.Zero) ? null : Emitter.GetProxy(cPtr, false);
    return ret;
  }

  private Emitter GetEmitter(string name) {
    System.IntPtr cPtr = Intermediary.ParticleSystem_GetEmitter__SWIG_1(swigCPtr, name);
    Emitter ret = (cPtr == System.IntPtr.Zero) ? null : Emitter.GetProxy(cPtr, false);
    return ret;
  }

  /// <summary>
  /// The handle is taken through Emitter.GetCPtrAndDisownCMemory. EmitterCollection.Add rejects
  /// null and emitters that already have an owner before this is called.
  /// </summary>
  private void AddEmitter(Emitter DISOWN) {
    Intermediary.ParticleSystem_AddEmitter(swigCPtr, Emitter.GetCPtrAndDisownCMemory(DISOWN));
  }

  /// <summary>
  /// The handle goes through Emitter.GetCPtrAndOwnCMemory, with this system passed along. The bool
  /// comes straight from the native call.
  /// </summary>
  private bool RemoveEmitter(Emitter OWN) {
    bool ret = Intermediary.ParticleSystem_RemoveEmitter(swigCPtr, Emitter.GetCPtrAndOwnCMemory(OWN, this));
    return ret;
  }

  private void RemoveEmitterAt(int index) {
    Intermediary.ParticleSystem_RemoveEmitterAt(swigCPtr, index);
  }

  private void ClearEmitters() {
    Intermediary.ParticleSystem_ClearEmitters(swigCPtr);
  }

  private int GetEmitterGroupCount() {
    int ret = Intermediary.ParticleSystem_GetEmitterGroupCount(swigCPtr);
    return ret;
  }

  private int GetIndexOfEmitterGroup(EmitterGroup group) {
    int ret = Intermediary.ParticleSystem_GetIndexOfEmitterGroup(swigCPtr, EmitterGroup.GetCPtr(group));
    return ret;
  }

  /// <summary>
  /// Groups are fetched as non-owning proxies, just as emitters are.
  /// </summary>
  private EmitterGroup GetEmitterGroup(int index) {
    System.IntPtr cPtr = Intermediary.ParticleSystem_GetEmitterGroup__SWIG_0(swigCPtr, index);
    EmitterGroup ret = (cPtr == System.IntPtr.Zero) ? null : EmitterGroup.GetProxy(cPtr, false);
    return ret;
  }

  private EmitterGroup GetEmitterGroup(string name) {
    System.IntPtr cPtr = Intermediary.ParticleSystem_GetEmitterGroup__SWIG_1(swigCPtr, name);
    EmitterGroup ret = (cPtr == System.IntPtr.Zero) ? null : EmitterGroup.GetProxy(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Structs are passed by ref to the native call, but since the parameters are already copies, the
  /// caller's transform is never changed. The overloads differ only in which of spatial object,
  /// transform, velocity, delay and timespan they supply.
  /// </summary>
  public bool Emit(string name, AffineTransform transformation) {
    bool ret = Intermediary.ParticleSystem_Emit__SWIG_0(swigCPtr, name, ref transformation);
    return ret;
  }

  public bool Emit(string name, AffineTransform transformation, float delay) {
    bool ret = Intermediary.ParticleSystem_Emit__SWIG_1(swigCPtr, name, ref transformation, delay);
    return ret;
  }

  public bool Emit(string name, AffineTransform transformation, float delay, float timespan) {
    bool ret = Intermediary.ParticleSystem_Emit__SWIG_2(swigCPtr, name, ref transformation, delay, timespan);
    return ret;
  }

  /// <summary>
  /// The velocity is also a copy passed by ref, so the caller's vector stays unchanged.
  /// </summary>
  public bool Emit(string name, AffineTransform transformation, Vector3 velocity) {
    bool ret = Intermediary.ParticleSystem_Emit__SWIG_3(swigCPtr, name, ref transformation, ref velocity);
    return ret;
  }

  public bool Emit(string name, AffineTransform transformation, Vector3 velocity, float delay) {
    bool ret = Intermediary.ParticleSystem_Emit__SWIG_4(swigCPtr, name, ref transformation, ref velocity, delay);
    return ret;
  }

  public bool Emit(string name, AffineTransform transformation, Vector3 velocity, float delay, float timespan) {
    bool ret = Intermediary.ParticleSystem_Emit__SWIG_5(swigCPtr, name, ref transformation, ref velocity, delay, timespan);
    return ret;
  }

  public bool Emit(string name, SpatialObject spatialObject) {
    bool ret = Intermediary.ParticleSystem_Emit__SWIG_6(swigCPtr, name, SpatialObject.GetCPtr(spatialObject));
    return ret;
  }

  public bool Emit(string name, SpatialObject spatialObject, float delay) {
    bool ret = Intermediary.ParticleSystem_Emit__SWIG_7(swigCPtr, name, SpatialObject.GetCPtr(spatialObject), delay);
    return ret;
  }

  public bool Emit(string name, SpatialObject spatialObject, float delay, float timespan) {
    bool ret = Intermediary.ParticleSystem_Emit__SWIG_8(swigCPtr, name, SpatialObject.GetCPtr(spatialObject), delay, timespan);
    return ret;
  }

  public bool Emit(string name, SpatialObject spatialObject, AffineTransform transformation) {
    bool ret = Intermediary.ParticleSystem_Emit__SWIG_9(swigCPtr, name, SpatialObject.GetCPtr(spatialObject), ref transformation);
    return ret;
  }

  public bool Emit(string name, SpatialObject spatialObject, AffineTransform transformation, float delay) {
    bool ret = Intermediary.ParticleSystem_Emit__SWIG_10(swigCPtr, name, SpatialObject.GetCPtr(spatialObject), ref transformation, delay);
    return ret;
  }

  public bool Emit(string name, SpatialObject spatialObject, AffineTransform transformation, float delay, float timespan) {
    bool ret = Intermediary.ParticleSystem_Emit__SWIG_11(swigCPtr, name, SpatialObject.GetCPtr(spatialObject), ref transformation, delay, timespan);
    return ret;
  }

  /// <summary>
  /// Forwards directly to native code and has no managed bookkeeping.
  /// </summary>
  public void ClearAutoEmitters() {
    Intermediary.ParticleSystem_ClearAutoEmitters(swigCPtr);
  }

  private Vector3 GetGravity() {
    return Intermediary.ParticleSystem_GetGravity(swigCPtr);
  }

  private void SetGravity(Vector3 gravity) {
    Intermediary.ParticleSystem_SetGravity(swigCPtr, ref gravity);
  }

  private Vector3 GetGlobalForce() {
    return Intermediary.ParticleSystem_GetGlobalForce(swigCPtr);
  }

  private void SetGlobalForce(Vector3 globalForce) {
    Intermediary.ParticleSystem_SetGlobalForce(swigCPtr, ref globalForce);
  }

  private double GetSimulationPeriod() {
    double ret = Intermediary.ParticleSystem_GetSimulationPeriod(swigCPtr);
    return ret;
  }

  private void SetSimulationPeriod(double period) {
    Intermediary.ParticleSystem_SetSimulationPeriod(swigCPtr, period);
  }

  private double GetSimulationRate() {
    double ret = Intermediary.ParticleSystem_GetSimulationRate(swigCPtr);
    return ret;
  }

  private void SetSimulationRate(double rate) {
    Intermediary.ParticleSystem_SetSimulationRate(swigCPtr, rate);
  }

  private float GetMinVisibility() {
    float ret = Intermediary.ParticleSystem_GetMinVisibility(swigCPtr);
    return ret;
  }

  private void SetMinVisibility(float minVisible) {
    Intermediary.ParticleSystem_SetMinVisibility(swigCPtr, minVisible);
  }

  private float GetLowerTransition() {
    float ret = Intermediary.ParticleSystem_GetLowerTransition(swigCPtr);
    return ret;
  }

  private void SetLowerTransition(float lowerTransition) {
    Intermediary.ParticleSystem_SetLowerTransition(swigCPtr, lowerTransition);
  }

  private float GetUpperTransition() {
    float ret = Intermediary.ParticleSystem_GetUpperTransition(swigCPtr);
    return ret;
  }

  private void SetUpperTransition(float upperTransition) {
    Intermediary.ParticleSystem_SetUpperTransition(swigCPtr, upperTransition);
  }

  private float GetMaxVisibility() {
    float ret = Intermediary.ParticleSystem_GetMaxVisibility(swigCPtr);
    return ret;
  }

  private void SetMaxVisibility(float maxVisible) {
    Intermediary.ParticleSystem_SetMaxVisibility(swigCPtr, maxVisible);
  }

  /// <summary>
  /// Sets all four visibility bounds in one native call instead of four separate property writes.
  /// </summary>
  public void SetVisibilityRange(float minVisible, float lowerTransition, float upperTransition, float maxVisible) {
    Intermediary.ParticleSystem_SetVisibilityRange(swigCPtr, minVisible, lowerTransition, upperTransition, maxVisible);
  }

  private int GetRenderCategory() {
    int ret = Intermediary.ParticleSystem_GetRenderCategory(swigCPtr);
    return ret;
  }

  private void SetRenderCategory(int bits) {
    Intermediary.ParticleSystem_SetRenderCategory(swigCPtr, bits);
  }

  private int GetLayerMask() {
    int ret = Intermediary.ParticleSystem_GetLayerMask(swigCPtr);
    return ret;
  }

  private void SetLayerMask(int mask) {
    Intermediary.ParticleSystem_SetLayerMask(swigCPtr, mask);
  }

  private Material GetMaterial() {
    System.IntPtr cPtr = Intermediary.ParticleSystem_GetMaterial(swigCPtr);
    Material ret = (cPtr == System.IntPtr.Zero) ? null : Material.GetProxy(cPtr, false);
    return ret;
  }

  private Material GetMutableMaterial() {
    System.IntPtr cPtr = Intermediary.ParticleSystem_GetMutableMaterial(swigCPtr);
    Material ret = (cPtr == System.IntPtr.Zero) ? null : Material.GetProxy(cPtr, false);
    return ret;
  }

  /// <summary>
  /// The native type id picks the managed proxy class, so the result has the right derived type.
  /// Example: id 2 gives a RenderBuffer proxy, id 3 a RenderTargetMap proxy and id 1 a plain Map.
  /// Any other id, like a zero pointer, returns null.
  /// </summary>
  private Map GetColorMap() {
    System.IntPtr cPtr = Intermediary.ParticleSystem_GetColorMap(swigCPtr);
    Map ret = null;
    
    if (cPtr != System.IntPtr.Zero) {
      switch (TypeId.GetMapTypeId(cPtr)) {
        case 1:
          ret = Map.GetProxy(cPtr, false);
          break;
        case 2:
          ret = RenderBuffer.GetProxy(cPtr, false);
          break;
        case 3:
          ret = RenderTargetMap.GetProxy(cPtr, false);
          break;
      }
    }
    return ret;
  }

  /// <summary>
  /// Called by the ColorMap setter once its ownership check has passed. The handle is taken through
  /// Map.GetCPtrAndDisownCMemory.
  /// </summary>
  private void SetColorMap(Map DISOWN) {
    Intermediary.ParticleSystem_SetColorMap__SWIG_0(swigCPtr, Map.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void SetColorMap(string name) {
    Intermediary.ParticleSystem_SetColorMap__SWIG_1(swigCPtr, name);
  }

  private Shader GetShader() {
    System.IntPtr cPtr = Intermediary.ParticleSystem_GetShader(swigCPtr);
    Shader ret = (cPtr == System.IntPtr.Zero) ? null : Shader.GetProxy(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Called by the Shader setter. The handle is taken through Shader.GetCPtrAndDisownCMemory.
  /// </summary>
  private void SetShader(Shader DISOWN) {
    Intermediary.ParticleSystem_SetShader__SWIG_0(swigCPtr, Shader.GetCPtrAndDisownCMemory(DISOWN));
  }

  private void SetShader(string name) {
    Intermediary.ParticleSystem_SetShader__SWIG_1(swigCPtr, name);
  }

  private int GetObjectCount() {
    int ret = Intermediary.ParticleSystem_GetObjectCount(swigCPtr);
    return ret;
  }

  private int GetParticleCount() {
    int ret = Intermediary.ParticleSystem_GetParticleCount(swigCPtr);
    return ret;
  }

		#region EmitterGroupCollection

		/// <summary>
		/// Read-only view over the owner's emitter groups. Counts, lookups and copies query the
		/// native system on every call, and Add, Clear and Remove throw NotSupportedException.
		/// </summary>
		[Editor( "Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Browsable( false )]
		public sealed class EmitterGroupCollection : ICollection< EmitterGroup >, System.Collections.ICollection
		{
			private ParticleSystem owner_;

			internal EmitterGroupCollection( ParticleSystem owner )
			{
				owner_ = owner;
			}

			/// <summary>
			/// The count is read once when enumeration starts, and each step then fetches one group
			/// by index.
			/// </summary>
			IEnumerator< EmitterGroup > IEnumerable< EmitterGroup >.GetEnumerator()
			{
				for( int index = 0, count = owner_.GetEmitterGroupCount(); index < count; ++index )
				{
					yield return owner_.GetEmitterGroup( index );
				}
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return ( ( IEnumerable< EmitterGroup > )this ).GetEnumerator();
			}

			public bool IsEmpty
			{
				get
				{
					return owner_.GetEmitterGroupCount() == 0;
				}
			}

			public int Count
			{
				get
				{
					return owner_.GetEmitterGroupCount();
				}
			}

			bool System.Collections.ICollection.IsSynchronized
			{
				get
				{
					return false;
				}
			}

			object System.Collections.ICollection.SyncRoot
			{
				get
				{
					return this;
				}
			}

			public bool IsReadOnly
			{
				get
				{
					return true;
				}
			}

			void ICollection< EmitterGroup >.Add( EmitterGroup item )
			{
				throw new NotSupportedException();
			}

			void ICollection< EmitterGroup >.Clear()
			{
				throw new NotSupportedException();
			}

			bool ICollection< EmitterGroup >.Remove( EmitterGroup item )
			{
				throw new NotSupportedException();
			}

			public bool Contains( EmitterGroup item )
			{
				return owner_.GetIndexOfEmitterGroup( item ) >= 0;
			}

			public bool ContainsNamedItem( string name )
			{
				return owner_.GetEmitterGroup( name ) != null;
			}

			/// <summary>
			/// Checks that there is room before copying anything. Example: a 5-element array with
			/// arrayIndex 3 and 3 groups gives 3 + 3 = 6 &gt; 5, so it throws and the array is left
			/// unchanged.
			/// </summary>
			public void CopyTo( EmitterGroup[] array, int arrayIndex )
			{
				int count = owner_.GetEmitterGroupCount();
				if( array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length )
				{
					throw new ArgumentOutOfRangeException( "arrayIndex" );
				}
				for( int index = 0; index < count; index++ )
				{
					array[ arrayIndex + index ] = owner_.GetEmitterGroup( index );
				}
			}

			/// <summary>
			/// Uses Array.SetValue, so an array whose element type cannot hold an EmitterGroup
			/// throws from SetValue.
			/// </summary>
			void System.Collections.ICollection.CopyTo( Array array, int arrayIndex )
			{
				int count = owner_.GetEmitterGroupCount();
				if( array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length )
				{
					throw new ArgumentOutOfRangeException( "arrayIndex" );
				}
				for( int index = 0; index < count; index++ )
				{
					array.SetValue( owner_.GetEmitterGroup( index ), arrayIndex + index );
				}
			}

			public int IndexOf( EmitterGroup item )
			{
				return owner_.GetIndexOfEmitterGroup( item );
			}

			public EmitterGroup this[ int index ]
			{
				get
				{
					// Checks the index against the live count. With 2 groups, index 2 or -1 throws
					// before any native call.
					if( index < 0 || index >= owner_.GetEmitterGroupCount() )
					{
						throw new ArgumentOutOfRangeException( "index" );
					}
					return owner_.GetEmitterGroup( index );
				}
			}

			/// <summary>
			/// A missing name throws ArgumentException, whereas TryGetNamedItem returns null
			/// instead.
			/// </summary>
			public EmitterGroup this[ string name ]
			{
				get
				{
					EmitterGroup group = owner_.GetEmitterGroup( name );
					if( group == null )
					{
						throw new ArgumentException( "Invalid key", "name" );
					}
					return group;
				}
			}

			public EmitterGroup TryGetNamedItem( string name )
			{
				return owner_.GetEmitterGroup( name );
			}

			/// <summary>
			/// Copies the current groups into a new array, which later changes to the system do not
			/// affect.
			/// </summary>
			public EmitterGroup[] ToArray()
			{
				int count = owner_.GetEmitterGroupCount();
				EmitterGroup[] result = new EmitterGroup[ count ];
				for( int index = 0; index < count; index++ )
				{
					result[ index ] = owner_.GetEmitterGroup( index );
				}
				return result;
			}
		}

		#endregion

		#region EmitterCollection

		/// <summary>
		/// Editable view over the owner's emitters, where every change goes straight to the native
		/// list. Like the group view, it reads counts and items from the owner on each call.
		/// </summary>
		[Editor( "Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Browsable( false )]
		public sealed class EmitterCollection : ICollection< Emitter >, System.Collections.ICollection
		{
			private ParticleSystem owner_;

			internal EmitterCollection( ParticleSystem owner )
			{
				owner_ = owner;
			}

			IEnumerator< Emitter > IEnumerable< Emitter >.GetEnumerator()
			{
				// The count is read once when enumeration starts. Adding or removing emitters
				// mid-loop is not picked up by this loop.
				for( int index = 0, count = owner_.GetEmitterCount(); index < count; ++index )
				{
					yield return owner_.GetEmitter( index );
				}
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return ( ( IEnumerable< Emitter > )this ).GetEnumerator();
			}

			public bool IsEmpty
			{
				get
				{
					return owner_.GetEmitterCount() == 0;
				}
			}

			public int Count
			{
				get
				{
					return owner_.GetEmitterCount();
				}
			}

			bool System.Collections.ICollection.IsSynchronized
			{
				get
				{
					return false;
				}
			}

			object System.Collections.ICollection.SyncRoot
			{
				get
				{
					return this;
				}
			}

			public bool IsReadOnly
			{
				get
				{
					return false;
				}
			}

			/// <summary>
			/// Rejects null and any emitter that already has an owner with
			/// InvalidOperationException before the handle reaches native code.
			/// </summary>
			public void Add( Emitter item )
			{
				if( item == null || item.HasOwner )
				{
					throw new InvalidOperationException();
				}
				owner_.AddEmitter( item );
			}

			/// <summary>
			/// Adds emitters one at a time. If one is rejected, those before it stay added and the
			/// rest are not tried.
			/// </summary>
			public void AddRange( IEnumerable< Emitter > collection )
			{
				foreach( Emitter emitter in collection )
				{
					Add( emitter );
				}
			}

			public void Clear()
			{
				owner_.ClearEmitters();
			}

			public bool Contains( Emitter item )
			{
				return owner_.GetIndexOfEmitter( item ) >= 0;
			}

			public bool ContainsNamedItem( string name )
			{
				return owner_.GetEmitter( name ) != null;
			}

			public void CopyTo( Emitter[] array, int arrayIndex )
			{
				// The same room check as the group view applies: arrayIndex plus the live count
				// must fit within the array length.
				int count = owner_.GetEmitterCount();
				if( array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length )
				{
					throw new ArgumentOutOfRangeException( "arrayIndex" );
				}
				for( int index = 0; index < count; index++ )
				{
					array[ arrayIndex + index ] = owner_.GetEmitter( index );
				}
			}

			void System.Collections.ICollection.CopyTo( Array array, int arrayIndex )
			{
				int count = owner_.GetEmitterCount();
				if( array.Rank != 1 || arrayIndex < 0 || arrayIndex + count > array.Length )
				{
					throw new ArgumentOutOfRangeException( "arrayIndex" );
				}
				for( int index = 0; index < count; index++ )
				{
					array.SetValue( owner_.GetEmitter( index ), arrayIndex + index );
				}
			}

			public bool Remove( Emitter item )
			{
				return owner_.RemoveEmitter( item );
			}

			/// <summary>
			/// Checks the index against the live count before calling native code. With 2 emitters,
			/// index 2 throws.
			/// </summary>
			public void RemoveAt( int index )
			{
				if( index < 0 || index >= owner_.GetEmitterCount() )
				{
					throw new ArgumentOutOfRangeException( "index" );
				}
				owner_.RemoveEmitterAt( index );
			}

			public int IndexOf( Emitter item )
			{
				return owner_.GetIndexOfEmitter( item );
			}

			public Emitter this[ int index ]
			{
				get
				{
					if( index < 0 || index >= owner_.GetEmitterCount() )
					{
						throw new ArgumentOutOfRangeException( "index" );
					}
					return owner_.GetEmitter( index );
				}
			}

			/// <summary>
			/// A missing name throws ArgumentException, whereas TryGetNamedItem returns null.
			/// </summary>
			public Emitter this[ string name ]
			{
				get
				{
					Emitter emitter = owner_.GetEmitter( name );
					if( emitter == null )
					{
						throw new ArgumentException( "Invalid key", "name" );
					}
					return emitter;
				}
			}

			public Emitter TryGetNamedItem( string name )
			{
				return owner_.GetEmitter( name );
			}

			/// <summary>
			/// Takes a snapshot array sized from the count at the moment of the call.
			/// </summary>
			public Emitter[] ToArray()
			{
				int count = owner_.GetEmitterCount();
				Emitter[] result = new Emitter[ count ];
				for( int index = 0; index < count; index++ )
				{
					result[ index ] = owner_.GetEmitter( index );
				}
				return result;
			}
		}

		#endregion
	}
}
