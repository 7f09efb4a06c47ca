using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO;
using Engine.Audio;
using Engine.Framework;
using Engine.Graphics;
using Engine.Input;
using Engine.Math;
using Engine.Physics;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// A collection container for game objects.
	/// </summary>
	public sealed class GameWorld : ComponentObject, ISerializable
	{
		#region Private members

		/// <summary>
		/// The scene associated with this game world.
		/// </summary>
		private Scene scene_;

		/// <summary>
		/// Cached copy of the current render event arguments.
		/// </summary>
		private RenderEventArgs renderEventArgs_;

		/// <summary>
		/// Allow render layer events.
		/// </summary>
		private bool allowRenderLayerEvent_;

		/// <summary>
		/// Currently in render layer callback.
		/// </summary>
		private bool inLayerCallback_;

		/// <summary>
		/// True to automatically update the camera's aspect ratio.
		/// </summary>
		private bool autoCameraAspectRatio_ = true;

		/// <summary>
		/// True to enable calling the animation methods.
		/// </summary>
		private bool animationEnabled_ = true;

		/// <summary>
		/// The dynamics world associated with this game world.
		/// </summary>
		private DynamicsWorld dynamicsWorld_;

		/// <summary>
		/// True to enable calling the simulation methods.
		/// </summary>
		private bool simulationEnabled_ = true;

		/// <summary>
		/// The physics ray caster interface.
		/// </summary>
		private GameWorldPhysicsRayCaster physicsRayCaster_;

		/// <summary>
		/// The audio enviroment associated with this game world.
		/// </summary>
		private Engine.Audio.Environment environment_;

		/// <summary>
		/// The backdrop for this game world.
		/// </summary>
		private Backdrop backdrop_;

		/// <summary>
		/// The ambient light for this game world.
		/// </summary>
		private AmbientLight ambientLight_;

		/// <summary>
		/// The heightfield renderer for this game world.
		/// </summary>
		private HeightfieldRenderer heightfieldRenderer_;

		/// <summary>
		/// The particle system renderer for this game world.
		/// </summary>
		private ParticleSystemRenderer particleSystemRenderer_;

		/// <summary>
		/// The collection of game objects.
		/// </summary>
		private GameObjectCollection gameObjects_;

		/// <summary>
		/// The collection of game object groups.
		/// </summary>
		private GameObjectGroupCollection gameObjectGroups_;

		/// <summary>
		/// The tables of this game world.
		/// </summary>
		private System.Data.DataSet database_;

		/// <summary>
		/// The proximity database for this game world.
		/// </summary>
		private GameWorldProximityDatabase proximityDatabase_;

		/// <summary>
		/// The current frame number.
		/// </summary>
		private long frameNumber_;

		/// <summary>
		/// The current game time.
		/// </summary>
		private float time_;

		/// <summary>
		/// The current tick number.
		/// </summary>
		private long tickNumber_;

		/// <summary>
		/// The current tick time.
		/// </summary>
		private double tickTime_;

		/// <summary>
		/// True if the game world is finished and should be removed from its container.
		/// </summary>
		private bool finished_;

		/// <summary>
		/// A tag that may contain information about how to finish.
		/// </summary>
		private object finishTag_;

		/// <summary>
		/// A timer for profiling the game world code.
		/// </summary>
		private Framework.Timer profilingTimer_;

		/// <summary>
		/// The accumulated time spent in FixedUpdate.
		/// </summary>
		private long fixedUpdateProfilingTime_ = 0;

		/// <summary>
		/// The debug drawer.
		/// </summary>
		private DebugDrawer debugDrawer_;

		#endregion

		#region Construction

		/// <summary>
		/// Create an empty game world.
		/// </summary>
		public GameWorld()
		{
		}

		/// <summary>
		/// Create a named game world with no game objects.
		/// </summary>
		public GameWorld(string name) :
			base(name)
		{
		}

		/// <summary>
		/// Create a named game world.
		/// </summary>
		public GameWorld(string name, params Component[] components) :
			base(name)
		{
			// Components are added one by one, so each add runs OnComponentAdded and fills the
			// matching field.
			foreach (var component in components) {
				Components.Add(component);
			}
		}

		/// <summary>
		/// Dispose this game world.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				// Dispose and remove all game objects
				if (gameObjects_ != null) {
					// Objects are removed from the end one at a time. Each removal runs the remove
					// handlers while the world still exists, and only then is the object disposed.
					while (gameObjects_.Count > 0) {
						var gameObject = gameObjects_[gameObjects_.Count - 1];
						gameObjects_.RemoveAt(gameObjects_.Count - 1);
						gameObject.Dispose();
					}

					// Clean up
					gameObjects_.CollectionChanging -= HandleGameObjectCollectionChange;
					gameObjects_.CollectionChanged -= HandleGameObjectCollectionChanged;
					gameObjects_ = null;
				}

				gameObjectGroups_ = null;
			}

			// The base is disposed between the two blocks: objects go first, while world services
			// still exist, and the dynamics world, audio, scene and debug drawer go after.
			base.Dispose(disposing);

			if (disposing) {
				if (proximityDatabase_ != null) {
					// The proximity database is only cleared, not disposed.
					proximityDatabase_.Clear();
					proximityDatabase_ = null;
				}
				
				if (environment_ != null) {
					environment_.Dispose();
					environment_ = null;
				}

				if (dynamicsWorld_ != null) {
					dynamicsWorld_.Dispose();
					dynamicsWorld_ = null;
				}

				if (scene_ != null) {
					scene_.Dispose();
					scene_ = null;
				}

				if (debugDrawer_ != null) {
					debugDrawer_.Dispose();
					debugDrawer_ = null;
				}

				renderEventArgs_ = null;
				physicsRayCaster_ = null;

				backdrop_ = null;
				ambientLight_ = null;
				heightfieldRenderer_ = null;
				particleSystemRenderer_ = null;

				finishTag_ = null;
				profilingTimer_ = null;

				// Clearing the event delegates drops references to subscribers, so a disposed
				// world does not keep them alive.
				GameObjectAdded = null;
				GameObjectRemoved = null;
			}
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Serialize an object.
		/// </summary>
		void ISerializable.Serialize(Serializer serializer)
		{
			var xmlWriter = serializer.XmlWriter;

			// Serialize attributes
			xmlWriter.WriteAttributeString("guid", Guid.ToString());

			// Serialize elements
			xmlWriter.WriteElementString("Name", Name);
			if (Tags != null) {
				xmlWriter.WriteStartElement("Tags");
				serializer.Write(Tags);
				xmlWriter.WriteFullEndElement();
			}
			if (ScriptPath != null) {
				xmlWriter.WriteElementString("ScriptPath", ScriptPath);
			}
			
			// The database comes before the components: a component reads it when it joins the
			// world (LevelManager's tasks).
			if (database_ != null && database_.Tables.Count > 0) {
				database_.WriteXml(xmlWriter, System.Data.XmlWriteMode.WriteSchema);
			}

			xmlWriter.WriteStartElement("Components");
			foreach (var component in Components) {
				// Script components are left out here. The script is written separately as
				// ScriptPath.
				if (component != null && !(component is Script)) {
					xmlWriter.WriteStartElement("Component");
					serializer.Write(component);
					xmlWriter.WriteFullEndElement();
				}
			}
			xmlWriter.WriteEndElement();

			xmlWriter.WriteStartElement("GameObjects");
			if (gameObjects_ != null) {
				foreach (var gameObject in gameObjects_) {
					// Volatile game objects are never saved, so they do not come back when the
					// world is reloaded.
					if (gameObject != null && !gameObject.Volatile) {
						xmlWriter.WriteStartElement("GameObject");
						serializer.Write(gameObject);
						xmlWriter.WriteFullEndElement();
					}
				}
			}
			xmlWriter.WriteEndElement();
		}

		/// <summary>
		/// Deserialize an object.
		/// </summary>
		void ISerializable.Deserialize(Serializer serializer)
		{
			var xmlReader = serializer.XmlReader;

			// Deserialize attributes
			string name = xmlReader.GetAttribute("name");
			if (name != null) {
				Name = name;
			}
			string guid = xmlReader.GetAttribute("guid");
			if (guid != null) {
				Guid = new System.Guid(guid);
			}

			// Deserialize elements
			bool skipRead = false;
			// skipRead avoids a second Read after Skip, which has already moved the reader to the
			// next node. Without it, the node following an unknown element would be lost.
			while (skipRead || xmlReader.Read()) {
				skipRead = false;
				// Reaching an end element means the end of this world's element has been reached
				// and reading stops.
				if (xmlReader.NodeType == System.Xml.XmlNodeType.EndElement) break;
				if (xmlReader.NodeType == System.Xml.XmlNodeType.Element) {
					switch (xmlReader.Name) {
						case "Name":
							Name = xmlReader.IsEmptyElement ? null : xmlReader.ReadString();
							break;
						case "Tags":
							Tags = xmlReader.IsEmptyElement ? null : (string[])serializer.Read(typeof(string[]));
							break;
						case "ScriptPath":
							ScriptPath = xmlReader.IsEmptyElement ? null : xmlReader.ReadString();
							break;
						case "Components":
							if (!xmlReader.IsEmptyElement) {
								// The inner loop stops at the closing Components tag, which
								// consumes it, so the outer loop goes on to the next sibling.
								while (xmlReader.Read()) {
									if (xmlReader.NodeType == System.Xml.XmlNodeType.EndElement) break;
									if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.Name == "Component") {
										var component = serializer.Read(typeof(Component));
										if (component != null) {
											Components.Add((Component)component);
										}
									}
								}
							}
							break;
						case "Database":
							// ReadXml leaves the reader on the node after the element.
							Database.ReadXml(xmlReader, System.Data.XmlReadMode.ReadSchema);
							skipRead = true;
							break;
						case "GameObjects":
							if (!xmlReader.IsEmptyElement) {
								while (xmlReader.Read()) {
									if (xmlReader.NodeType == System.Xml.XmlNodeType.EndElement) break;
									if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.Name == "GameObject") {
										var gameObject = serializer.Read(typeof(GameObject));
										if (gameObject != null) {
											// Objects are added through the GameObjects property,
											// which attaches them to this world and fires the add
											// events during deserialization.
											GameObjects.Add((GameObject)gameObject);
										}
									}
								}
							}
							break;
						default:
							xmlReader.Skip();
							skipRead = true;
							break;
					}
				}
			}
		}

		#endregion

		#region Static loading interface

		/// <summary>
		/// Load a game world from a file.
		/// </summary>
		public static GameWorld Load(string path)
		{
			return Load(path, true, false, null);
		}

		/// <summary>
		/// Load a game world from a file.
		/// </summary>
		public static GameWorld Load(string path, bool raiseLoadEvent)
		{
			return Load(path, raiseLoadEvent, false, null);
		}

		/// <summary>
		/// Load a game world from a file.
		/// </summary>
		public static GameWorld Load(string path, bool raiseLoadEvent, bool preloadResources)
		{
			return Load(path, raiseLoadEvent, preloadResources, null);
		}

		/// <summary>
		/// Load a game world from a file.
		/// </summary>
		public static GameWorld Load(string path, bool raiseLoadEvent, bool preloadResources, ProgressDelegate progressCallback)
		{
			// Deserialize the game world
			var adjustedProgressCallback = raiseLoadEvent && progressCallback != null ?
				delegate(float progress) { progressCallback(progress * 0.5f); } : progressCallback;
			var gameWorld = Serializer.Deserialize(path, typeof(GameWorld), Project.ReferencedAssemblies.ToArray(),
				adjustedProgressCallback) as GameWorld;

			// The world is loaded here but not started; the start event is raised by the first
			// Update.
			if (gameWorld != null && raiseLoadEvent) {
				gameWorld.RaiseLoadEvent(new LoadEventArgs(false, preloadResources,
					progressCallback == null ? progressCallback :
					delegate(float progress) { progressCallback(0.5f + progress * 0.5f); }));
			}

			return gameWorld;
		}

		/// <summary>
		/// Load a game world from a file.
		/// </summary>
		public static GameWorld Load(Stream stream)
		{
			return Load(stream, true, false, null);
		}

		/// <summary>
		/// Load a game world from a file.
		/// </summary>
		public static GameWorld Load(Stream stream, bool raiseLoadEvent)
		{
			return Load(stream, raiseLoadEvent, false, null);
		}

		/// <summary>
		/// Load a game world from a file.
		/// </summary>
		public static GameWorld Load(Stream stream, bool raiseLoadEvent, bool preloadResources)
		{
			return Load(stream, raiseLoadEvent, preloadResources, null);
		}

		/// <summary>
		/// Load a game world from a file.
		/// </summary>
		public static GameWorld Load(Stream stream, bool raiseLoadEvent, bool preloadResources, ProgressDelegate progressCallback)
		{
			// Deserialize the game world
			var adjustedProgressCallback = raiseLoadEvent && progressCallback != null ?
				delegate(float progress) { progressCallback(progress * 0.5f); } : progressCallback;
			var gameWorld = Serializer.Deserialize(stream, typeof(GameWorld), Project.ReferencedAssemblies.ToArray(),
				adjustedProgressCallback) as GameWorld;

			if (gameWorld != null && raiseLoadEvent) {
				gameWorld.RaiseLoadEvent(new LoadEventArgs(false, preloadResources,
					progressCallback == null ? progressCallback :
					delegate(float progress) { progressCallback(0.5f + progress * 0.5f); }));
			}

			return gameWorld;
		}

		/// <summary>
		/// Save a game world to a file.
		/// </summary>
		public void Save(string path)
		{
			// Serialize a game world
			Serializer.Serialize(path, this, typeof(GameWorld));
		}

		/// <summary>
		/// Save a game world to a file.
		/// </summary>
		public void Save(Stream stream)
		{
			// Serialize a game world
			Serializer.Serialize(stream, this, typeof(GameWorld));
		}

		#endregion

		#region Public interface

		/// <summary>
		/// An event that indicates a new game object has been added to this game world.
		/// </summary>
		public event GameObjectEventHandler GameObjectAdded;

		/// <summary>
		/// An event that indicates a game object has been removed from this game world.
		/// </summary>
		public event GameObjectEventHandler GameObjectRemoved;

		/// <summary>
		/// Return the collection of game objects.
		/// </summary>
		public GameObjectCollection GameObjects
		{
			get {
				if (gameObjects_ == null) {
					// The collection is created on first access, but after Dispose this throws
					// instead of silently making a new, detached collection.
					if (IsDisposed) throw new System.ObjectDisposedException("this");
					gameObjects_ = new GameObjectCollection();
					gameObjects_.CollectionChanging += HandleGameObjectCollectionChange;
					gameObjects_.CollectionChanged += HandleGameObjectCollectionChanged;
					// The group collection is created together with the object collection, so both
					// see the same adds and removes.
					gameObjectGroups_ = new GameObjectGroupCollection(gameObjects_);
				}
				return gameObjects_;
			}
		}

		/// <summary>
		/// return the game object group collection.
		/// </summary>
		[NonSerializable]
		public GameObjectGroupCollection GameObjectGroups
		{
			// GameObjects is read first so that gameObjectGroups_ has been created; the value
			// itself is not used.
			get { var temp = GameObjects; return gameObjectGroups_; }
		}

		/// <summary>
		/// Return the scene associated with this game world.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public Scene Scene
		{
			get {
				// Initialize the scene before performing its first use.
				if (scene_ == null) {
					// The scene is created on first access with one default camera and the layer
					// handler attached.
					scene_ = new Scene("GameWorld.Scene");
					scene_.RenderLayer += HandleSceneRenderLayer;
					scene_.Cameras.Add(new Camera("GameWorld.Camera"));
				}
				return scene_;
			}
		}

		/// <summary>
		/// Shortcut properties.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public Camera Camera
		{
			get {
				// Initialize the camera before performing its first use.
				if (Scene.ActiveCamera == null) {
					if (Scene.Cameras.Count == 0) {
						Scene.Cameras.Add(new Camera("GameWorld.Camera"));
					}
					else {
						Scene.ActiveCamera = Scene.Cameras[0];
					}
				}
				return Scene.ActiveCamera;
			}
		}

		/// <summary>
		/// True to automatically update the camera's aspect ratio.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public bool AutoCameraAspectRatio
		{
			get { return autoCameraAspectRatio_; }
			set { autoCameraAspectRatio_ = value; }
		}

		/// <summary>
		/// True to enable calling the animation methods.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public bool AnimationEnabled
		{
			get { return animationEnabled_; }
			set { animationEnabled_ = value; }
		}

		/// <summary>
		/// Return the backdrop for this game world.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public Backdrop Backdrop
		{
			get { return backdrop_; }
		}

		/// <summary>
		/// Return the ambient light for this game world.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public AmbientLight AmbientLight
		{
			get { return ambientLight_; }
		}

		/// <summary>
		/// Return the dynamics world associated with this game world.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public DynamicsWorld DynamicsWorld
		{
			get {
				// Initialize the dynamics world before performing its first use.
				if (dynamicsWorld_ == null) {
					// The dynamics world is created on first access. Gravity comes from the
					// project configuration only at creation, so later changes to the
					// configuration do not reach it.
					dynamicsWorld_ = new DynamicsWorld("GameWorld.DynamicsWorld");
					dynamicsWorld_.Collision += HandleDynamicsWorldCollision;
					dynamicsWorld_.Tick += HandleDynamicsWorldTick;
					dynamicsWorld_.Gravity = Project.Configuration.Gravity;
				}
				return dynamicsWorld_;
			}
		}

		/// <summary>
		/// True to enable calling the simulation methods.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public bool SimulationEnabled
		{
			get { return simulationEnabled_; }
			set { simulationEnabled_ = value; }
		}

		/// <summary>
		/// Return the physics ray caster interface.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public GameWorldPhysicsRayCaster PhysicsRayCaster
		{
			get { if (physicsRayCaster_ == null) physicsRayCaster_ = new GameWorldPhysicsRayCaster(this); return physicsRayCaster_; }
		}

		/// <summary>
		/// Return the audio environment associated with this game world.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public Engine.Audio.Environment Environment
		{
			get {
				if (environment_ == null) {
					// The audio environment is created with one listener and with air absorption
					// and speed of sound taken from the project configuration.
					environment_ = new Engine.Audio.Environment("GameWorld.Environment");
					environment_.Listeners.Add(new Engine.Audio.Listener("GameWorld.Listener"));
					environment_.AirAbsorptionGain = Project.Configuration.AirAbsorptionGain;
					environment_.SpeedOfSound = Project.Configuration.SpeedOfSound;
				}
				return environment_;
			}
		}

		/// <summary>
		/// Shortcut properties.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		[System.Obsolete("Use GameWorld.Environment")]
		public Engine.Audio.Environment AudioEnvironment
		{
			get { return Environment; }
		}

		/// <summary>
		/// Shortcut properties.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public Engine.Audio.Listener Listener
		{
			get {
				// If no listener is active, the first listener is returned, adding one if the list
				// was empty. The active listener is set only when the list already had one.
				if (Environment.ActiveListener == null) {
					if (Environment.Listeners.Count == 0) {
						Environment.Listeners.Add(new Engine.Audio.Listener("GameWorld.Listener"));
					}
					else {
						Environment.ActiveListener = Environment.Listeners[0];
					}
					return Environment.Listeners[0];
				}
				return Environment.ActiveListener;
			}
		}

		/// <summary>
		/// Return the particle system associated with this game world.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public ParticleSystemRenderer ParticleSystemRenderer
		{
			get { return particleSystemRenderer_; }
		}

		/// <summary>
		/// Shortcut property.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public Engine.Graphics.ParticleSystem ParticleSystem
		{
			get { return particleSystemRenderer_ != null ? particleSystemRenderer_.ParticleSystem : null; }
		}

		/// <summary>
		/// Return the heightfield renderer associated with this game world.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public HeightfieldRenderer HeightfieldRenderer
		{
			get { return heightfieldRenderer_; }
		}

		/// <summary>
		/// Shortcut property.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public Engine.Graphics.Terrain Terrain
		{
			get { return heightfieldRenderer_ != null ? heightfieldRenderer_.Terrain : null; }
		}

		/// <summary>
		/// Shortcut property.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public Engine.Graphics.Heightfield Heightfield
		{
			get { return heightfieldRenderer_ != null ? heightfieldRenderer_.Heightfield : null; }
		}

		/// <summary>
		/// Return the tables of the game world, saved with it. Created empty on first use.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public System.Data.DataSet Database
		{
			get {
				if (database_ == null) {
					database_ = new System.Data.DataSet("Database");
				}
				return database_;
			}
		}

		/// <summary>
		/// Return the proximity database.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public GameWorldProximityDatabase ProximityDatabase
		{
			get {
				// No database is built while the subdivision count is zero or less, so callers may
				// get null. Its bounds are fixed by ComputeBounds at the moment of first access.
				if (proximityDatabase_ == null && Project.Configuration.NumberOfProximityGridSubdivisions > 0) {
					proximityDatabase_ = new GameWorldProximityDatabase(this, Project.Configuration.NumberOfProximityGridSubdivisions);
				}
				return proximityDatabase_;
			}
		}

		/// <summary>
		/// True if the game world is finished and should be removed from its container.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public bool IsFinished
		{
			get { return finished_; }
		}

		/// <summary>
		/// Extra information about how the game world finished.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public object FinishTag
		{
			get { return finishTag_; }
			set { finishTag_ = value; }
		}

		/// <summary>
		/// Return the current game time in seconds.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public float Time
		{
			get { return time_; }
		}

		/// <summary>
		/// Mark the game world as finished. Will cause this object and all contained
		/// game objects to be removed from their paren container in the next update cycle.
		/// </summary>
		public void Finish()
		{
			// Finish only takes effect the first time. A later call does not replace the finish
			// tag.
			if (!finished_) {
				finished_ = true;
			}
		}

		/// <summary>
		/// Mark the game world as finished and provide extra information about how it finished.
		/// </summary>
		public void Finish(object finishTag)
		{
			if (!finished_) {
				finished_ = true;
				finishTag_ = finishTag;
			}
		}

		/// <summary>
		/// Call to update the game world every logic frame.
		/// </summary>
		public void Update(float time, float timeStep)
		{
			// A finished world is not updated at all. Removing it from its container is left to
			// whoever owns it.
			if (finished_) return;

			// Profile the basic update
			if (Debug.Category == -1 && profilingTimer_ == null) {
				profilingTimer_ = new Framework.Timer();
			}
			if (Debug.Category == -1) Framework.Debug.WriteLine("FrameRate: {0:0.0}", 1.0 / timeStep);

			// Raise the game world start event
			if (!IsStarted) RaiseStartEvent();

			// Activate the game world
			Environment.Activate();
			
			// Profile time of other activities
			if (Debug.Category == -1) profilingTimer_.GetDeltaTimeInMicroseconds();

			// Animation
			if (animationEnabled_) {
				// Animation is set to the new time before physics steps, so the simulation reads
				// poses for this frame.
				Scene.SetTime(time);
				if (Debug.Category == -1) Framework.Debug.WriteLine("Animation: {0:0.00} ms", profilingTimer_.GetDeltaTimeInMicroseconds() / 1000.0);
			}
			
			// Simulation
			if (simulationEnabled_) {
				// Fixed updates run inside DynamicsWorld.SetTime through the tick handler, so this
				// total must be reset before the call. For example, 5000 µs of simulation that
				// includes 3000 µs of fixed updates is logged as 2.00 ms of simulation and 3.00 ms
				// of FixedUpdate.
				fixedUpdateProfilingTime_ = 0;
				DynamicsWorld.SetTime(time);
				if (Debug.Category == -1) Framework.Debug.WriteLine("Simulation: {0:0.00} ms", (profilingTimer_.GetDeltaTimeInMicroseconds() - fixedUpdateProfilingTime_) / 1000.0);
				if (Debug.Category == -1) Framework.Debug.WriteLine("FixedUpdate: {0:0.00} ms", fixedUpdateProfilingTime_ / 1000.0);
			}

			// Increment time
			time_ = time;

			// Update the game world and game objects
			var updateEventArgs = new UpdateEventArgs(time, timeStep, frameNumber_);
			// Update runs on every object before any late update, so late update handlers see the
			// results of all updates in this frame.
			RaiseUpdateEvent(updateEventArgs);
			RaiseLateUpdateEvent(updateEventArgs);

			// Uppdate frame number
			frameNumber_++;

			// Show profiler info
			if (Debug.Category == -1) Framework.Debug.WriteLine("Update: {0:0.00} ms", profilingTimer_.GetDeltaTimeInMicroseconds() / 1000.0);
		}

		/// <summary>
		/// Call to paint the game world every render frame.
		/// </summary>
		public void Paint()
		{
			// Renderer.Current is used here, and default options are passed.
			Paint(Renderer.Current, RenderOptions.Default);
		}

		/// <summary>
		/// Call to paint the game world every render frame.
		/// </summary>
		public void Paint(Renderer renderer)
		{
			Paint(renderer, RenderOptions.Default);
		}

		/// <summary>
		/// Call to paint the game world every render frame.
		/// </summary>
		public void Paint(Renderer renderer, RenderOptions renderOptions)
		{
			// Profile the basic paint
			if (Debug.Category == -1 && profilingTimer_ == null) {
				profilingTimer_ = new Framework.Timer();
			}
			if (Debug.Category == -1) profilingTimer_.GetDeltaTimeInMicroseconds();

			// Update the camera's aspect ratio.
			if (autoCameraAspectRatio_) {
				// Camera is read through the property, which creates or picks an active camera, so
				// this line never sees a null camera.
				Camera.SetAspectRatio(renderer);
			}

			// Cache current render arguments
			renderEventArgs_ = new RenderEventArgs(renderer, Camera, RenderLayers.All, renderOptions);

			// Raise the pre-render event first
			RaisePreRenderEvent(renderEventArgs_);

			// Render the scene.
			allowRenderLayerEvent_ = true;
			Scene.Render(renderer, renderOptions);
			allowRenderLayerEvent_ = false;

			// Remove rendering event arguments
			renderEventArgs_ = null;

			// Show profiler info
			if (Debug.Category == -1) Framework.Debug.WriteLine("Paint: {0:0.00} ms", profilingTimer_.GetDeltaTimeInMicroseconds() / 1000.0);

			// Draw debug information
			if (
				Debug.DrawHelpers ||
				Debug.DrawBounds ||
				Debug.DrawColliders ||
				Debug.DrawConstraints ||
				Debug.DrawContactPoints ||
				Debug.DrawVelocities) {
				// The debug drawer is created only the first time some debug drawing is turned on,
				// and is reused after that.
				if (debugDrawer_ == null) {
					debugDrawer_ = new DebugDrawer();
				}
				debugDrawer_.Renderer = renderer;
				debugDrawer_.Projector = Camera;
				// Back-face culling is set only while the physics debug shapes are drawn, then put
				// back to the default before the helper event, so helper drawing uses the default
				// rasterizer state.
				debugDrawer_.RasterizerFlags = RasterizerFlags.CullBack;

				DynamicsWorld.Draw(
					debugDrawer_,
					Debug.DrawBounds,
					Debug.DrawColliders,
					Debug.DrawConstraints,
					Debug.DrawContactPoints,
					Debug.DrawVelocities);

				debugDrawer_.RasterizerFlags = RasterizerFlags.Default;

				if (Debug.DrawHelpers) {
					RaiseDrawHelperEvent(new DebugDrawEventArgs(debugDrawer_));
				}

				// Show profiler info
				if (Debug.Category == -1) Framework.Debug.WriteLine("DebugDraw: {0:0.00} ms", profilingTimer_.GetDeltaTimeInMicroseconds() / 1000.0);
			}
		}
		
		/// <summary>
		/// Call to indicate the game world is reshaping.
		/// </summary>
		public void Reshape()
		{
			// The reshape event passes through the world first, then its objects in priority
			// order.
			RaiseReshapeEvent();
		}

		/// <summary>
		/// Unload all scripts for this game world and all game subobjects.
		/// </summary>
		public void UnloadAllScripts()
		{
			// The world's own script is unloaded before the scripts of its objects.
			UnloadScript();
			foreach (var gameObject in GameObjects) {
				gameObject.UnloadScript();
			}
		}

		/// <summary>
		/// Return an axis-aligned bounding box that encompasses all of the objects inside this game world.
		/// </summary>
		public AxisAlignedBox ComputeBounds()
		{
			var bounds = AxisAlignedBox.Empty;

			// Extend by all game objects.
			foreach (var gameObject in GameObjects) {
				// Objects with empty local bounds are skipped so they do not pull the box toward
				// their origin.
				if (!gameObject.LocalBounds.IsEmpty) {
					bounds.ExtendBy(gameObject.AxisAlignedBoundingBox);
				}
			}

			// Extend by the terrain.
			if (Heightfield != null) {
				bounds.ExtendBy(Heightfield.Bounds);
			}

			// With no objects with bounds and no heightfield, this returns an empty box.
			return bounds;
		}

		#endregion

		#region Protected implementation

		/// <summary>
		/// Called when a component is added.
		/// </summary>
		protected override void OnComponentAdded(ComponentEventArgs e)
		{
			base.OnComponentAdded(e); 

			// Only the most recently added component of each of these types is kept. Removing any
			// component of that type clears the field, even if another one is still attached.
			if (e.Component is Backdrop) backdrop_ = (Backdrop)e.Component;
			else if (e.Component is AmbientLight) ambientLight_ = (AmbientLight)e.Component;
			else if (e.Component is HeightfieldRenderer) heightfieldRenderer_ = (HeightfieldRenderer)e.Component;
			else if (e.Component is ParticleSystemRenderer) particleSystemRenderer_ = (ParticleSystemRenderer)e.Component;
		}

		/// <summary>
		/// Called when a component is removed.
		/// </summary>
		protected override void OnComponentRemoved(ComponentEventArgs e)
		{
			base.OnComponentRemoved(e); 

			if (e.Component is Backdrop) backdrop_ = null;
			else if (e.Component is AmbientLight) ambientLight_ = null;
			else if (e.Component is HeightfieldRenderer) heightfieldRenderer_ = null;
			else if (e.Component is ParticleSystemRenderer) particleSystemRenderer_ = null;
		}

		/// <summary>
		/// Called when a game object is added to this game world.
		/// </summary>
		private void OnGameObjectAdded(GameObjectEventArgs e)
		{
			if (GameObjectAdded != null) GameObjectAdded(this, e);
		}

		/// <summary>
		/// Called when a game object is removed from the game world.
		/// </summary>
		private void OnGameObjectRemoved(GameObjectEventArgs e)
		{
			if (GameObjectRemoved != null) GameObjectRemoved(this, e);
		}

		/// <summary>
		/// Called when the game world is finished loading.
		/// </summary>
		protected override void OnLoad(LoadEventArgs e)
		{
			// This callback reports 0 to 1 for the load stage alone. Load scales it into the
			// second half of the overall range.
			if (e.ProgressCallback != null) e.ProgressCallback(0);

			base.OnLoad(e);

			if (e.ProgressCallback != null) {
				int lastPercent = 0;
				var gameObjects = GameObjects.OrderedByPriority;
				for (int i = 0, n = gameObjects.Length; i < n; i++) {
					// Percent is computed in whole numbers, so with 3 objects the callback gets
					// 0.33 and 0.66. The callback is called only when the percent changes, and the
					// final 1 is sent after the loop.
					int percent = 100 * i / gameObjects.Length;
					if (percent != lastPercent) {
						lastPercent = percent;
						e.ProgressCallback(0.01f * percent);
					}
					gameObjects[i].RaiseLoadEvent(e);
				}
			}
			else {
				foreach (var gameObject in GameObjects.OrderedByPriority) {
					gameObject.RaiseLoadEvent(e);
				}
			}
			
			// Optionally preload scene resources
			if (e.PreloadResources) {
				// Preloading uses the current renderer and is skipped when there is none.
				PreloadResources(Renderer.Current, Scene);
			}

			if (e.ProgressCallback != null) e.ProgressCallback(1);
		}

		/// <summary>
		/// Called when the game world is started.
		/// </summary>
		protected override void OnStart(StartEventArgs e)
		{
			// The audio environment is activated before any start handler runs, so objects can use
			// audio as they start.
			if (e.ProgressCallback != null) e.ProgressCallback(0);

			// Activate the game world
			Environment.Activate();

			base.OnStart(e);

			if (e.ProgressCallback != null) {
				int lastPercent = 0;
				var gameObjects = GameObjects.OrderedByPriority;
				for (int i = 0, n = gameObjects.Length; i < n; i++) {
					int percent = 100 * i / gameObjects.Length;
					if (percent != lastPercent) {
						lastPercent = percent;
						e.ProgressCallback(0.01f * percent);
					}
					gameObjects[i].RaiseStartEvent(e);
				}
			}
			else {
				foreach (var gameObject in GameObjects.OrderedByPriority) {
					gameObject.RaiseStartEvent(e);
				}
			}

			// Iterating the sorted snapshot lets objects be removed inside the loop. Each removal
			// only marks the snapshot for resorting and does not change the array being iterated.
			foreach (var gameObject in GameObjects.OrderedByPriority) {
				if (gameObject.IsFinished) {
					// Removal comes before Dispose, so remove handlers still see a live object and
					// its owner is cleared while it is valid.
					gameObjects_.Remove(gameObject);
					gameObject.Dispose();
				}
			}

			if (e.ProgressCallback != null) e.ProgressCallback(1);
		}

		/// <summary>
		/// Called periodically at fixed intervals, independent of render frame rate.
		/// </summary>
		protected override void OnFixedUpdate(UpdateEventArgs e)
		{
			base.OnFixedUpdate(e);

			// Fixed updates reach objects in priority order, like the other events.
			foreach (var gameObject in GameObjects.OrderedByPriority) {
				gameObject.RaiseFixedUpdateEvent(e);
			}
		}

		/// <summary>
		/// Called once every logic frame.
		/// </summary>
		protected override void OnUpdate(UpdateEventArgs e)
		{
			base.OnUpdate(e);

			foreach (var gameObject in GameObjects.OrderedByPriority) {
				// Objects added after the world has started are started lazily here, in the first
				// update that reaches them, and always before their first update.
				if (!gameObject.IsStarted) gameObject.RaiseStartEvent();
				gameObject.RaiseUpdateEvent(e);
			}

			// Finished objects are swept only after every object has updated, so an object that
			// finishes mid-loop still gets this frame's update.
			foreach (var gameObject in GameObjects.OrderedByPriority) {
				if (gameObject.IsFinished) {
					gameObjects_.Remove(gameObject);
					gameObject.Dispose();
				}
			}
		}

		/// <summary>
		/// Called after the Update event.
		/// </summary>
		protected override void OnLateUpdate(UpdateEventArgs e)
		{
			base.OnLateUpdate(e);

			foreach (var gameObject in GameObjects.OrderedByPriority) {
				gameObject.RaiseLateUpdateEvent(e);
			}

			// Objects that finish during late update are swept here, before the next frame starts.
			foreach (var gameObject in GameObjects.OrderedByPriority) {
				if (gameObject.IsFinished) {
					gameObjects_.Remove(gameObject);
					gameObject.Dispose();
				}
			}
		}

		/// <summary>
		/// Called once every render frame before being rendered.
		/// </summary>
		protected override void OnPreRender(RenderEventArgs e)
		{
			base.OnPreRender(e);

			// Pre-render runs on the world and its objects before the scene is drawn.
			foreach (var gameObject in GameObjects.OrderedByPriority) {
				gameObject.RaisePreRenderEvent(e);
			}
		}

		/// <summary>
		/// Called when an input button is pressed.
		/// </summary>
		protected override void OnButtonPressed(ButtonEventArgs e)
		{
			base.OnButtonPressed(e);

			foreach (var gameObject in GameObjects.OrderedByPriority) {
				gameObject.RaiseButtonPressedEvent(e);
			}
		}

		/// <summary>
		/// Called when an input button is released.
		/// </summary>
		protected override void OnButtonReleased(ButtonEventArgs e)
		{
			base.OnButtonReleased(e);

			foreach (var gameObject in GameObjects.OrderedByPriority) {
				gameObject.RaiseButtonReleasedEvent(e);
			}
		}

		/// <summary>
		/// Called when an input axis changes.
		/// </summary>
		protected override void OnAxisChanged(AxisEventArgs e)
		{
			base.OnAxisChanged(e);

			foreach (var gameObject in GameObjects.OrderedByPriority) {
				gameObject.RaiseAxisChangedEvent(e);
			}
		}

		/// <summary>
		/// Called to allow debugging information to be drawn.
		/// </summary>
		protected override void OnDrawHelper(DebugDrawEventArgs e)
		{
			base.OnDrawHelper(e);
			
			foreach (var gameObject in GameObjects.OrderedByPriority) {
				gameObject.RaiseDrawHelperEvent(e);
			}
		}

		/// <summary>
		/// Called when the game world is reshaping.
		/// </summary>
		protected override void OnReshape(System.EventArgs e)
		{
			base.OnReshape(e);
			
			foreach (var gameObject in GameObjects.OrderedByPriority) {
				gameObject.RaiseReshapeEvent();
			}
		}

		/// <summary>
		/// Raise the GameObjectAdded event.
		/// </summary>
		private void RaiseGameObjectAddedEvent(GameObjectEventArgs e)
		{
			// No add or remove events are raised once disposal has started.
			if (IsDisposed) return;

			OnGameObjectAdded(e);
		}

		/// <summary>
		/// Raise the GameObjectRemoved event.
		/// </summary>
		private void RaiseGameObjectRemovedEvent(GameObjectEventArgs e)
		{
			if (IsDisposed) return;

			OnGameObjectRemoved(e);
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Called when the collection of game objects is about to be changed.
		/// </summary>
		private void HandleGameObjectCollectionChange(object sender, CollectionChangeEventArgs e)
		{
			// The changing event fires before the collection is modified, so the object can still
			// see its old world.
			GameObject gameObject = (GameObject)e.Element;

			gameObject.RaiseGameWorldChangingEvent();
		}
		
		/// <summary>
		/// Called when the collection of game objects has changed.
		/// </summary>
		private void HandleGameObjectCollectionChanged(object sender, CollectionChangeEventArgs e)
		{
			GameObject gameObject = (GameObject)e.Element;

			// Update the container reference
			gameObject.Owner = e.Action == CollectionChangeAction.Add ? this : null;

			// Raise the game world events
			if (e.Action == CollectionChangeAction.Add) {
				RaiseGameObjectAddedEvent(new GameObjectEventArgs(gameObject));
			}
			else if (e.Action == CollectionChangeAction.Remove) {
				RaiseGameObjectRemovedEvent(new GameObjectEventArgs(gameObject));
			}

			gameObject.RaiseGameWorldChangedEvent();

			// Load game objects that are added at runtime
			if (IsLoaded && !gameObject.IsLoaded) {
				gameObject.RaiseLoadEvent(new LoadEventArgs(DesignMode, preloadResources_));
			}
		}

		/// <summary>
		/// Called when the scene is rendering a layer.
		/// </summary>
		private void HandleSceneRenderLayer(object sender, RenderLayerEventArgs e)
		{
			// Layer events are raised only while this world's Paint is inside Scene.Render, when
			// renderEventArgs_ is set. The in-callback flag stops a layer handler that renders
			// again from re-entering and recursing.
			if (allowRenderLayerEvent_ && !inLayerCallback_) {
				inLayerCallback_ = true;
				// Renderer, camera and options come from the values cached in Paint; only the
				// layer mask comes from the scene.
				RaiseRenderLayerEvent(new RenderEventArgs(
					renderEventArgs_.Renderer,
					renderEventArgs_.Camera,
					(RenderLayers)e.LayerMask, renderEventArgs_.RenderOptions));
				inLayerCallback_ = false;
			}
		}

		/// <summary>
		/// Called in response to collision detection.
		/// </summary>
		private void HandleDynamicsWorldCollision(object sender, Engine.Physics.CollisionEventArgs e)
		{
			// Translate collider names to game object names
			var colliderA = e.ColliderA;
			var colliderB = e.ColliderB;
			// Both lookups happen before either event is raised, so a handler that renames or
			// removes an object cannot change whom the second event is sent to.
			var gameObjectA = colliderA != null ? GameObjects.TryGetNamedItem(colliderA.Name) : null;
			var gameObjectB = colliderB != null ? GameObjects.TryGetNamedItem(colliderB.Name) : null;

			// Raise the collision event
			if (gameObjectA != null) {
				// A collider is matched to a game object by name only, so a collider whose name
				// matches no game object here gets no event. The other side of the collision may
				// then be null in the event arguments.
				gameObjectA.RaiseCollisionEvent(new CollisionEventArgs(gameObjectB, e.ContactPoints));
			}
			if (gameObjectB != null) {
				// The second object sees the contact from its own side, so each contact point is
				// swapped into a new array. The shared array passed to the first object is never
				// changed, and a null contact list stays null for both.
				ContactPoint[] swapContactPoints = e.ContactPoints != null ? new ContactPoint[e.ContactPoints.Length] : null;
				if (swapContactPoints != null) {
					for (int i = 0; i < swapContactPoints.Length; i++) {
						swapContactPoints[i] = e.ContactPoints[i].Swap();
					}
				}
				// The first object is passed as the other side even when it is null, so the second
				// object still hears about a collision with an unmapped collider.
				gameObjectB.RaiseCollisionEvent(new CollisionEventArgs(gameObjectA, swapContactPoints));
			}
		}

		/// <summary>
		/// Called in response to simulation tick event.
		/// </summary>
		private void HandleDynamicsWorldTick(object sender, TickEventArgs e)
		{
			long lastTime = 0;
			if (Debug.Category == -1 && profilingTimer_ != null) {
				lastTime = profilingTimer_.GetTimeInMicroseconds();
			}
			
			// Tick time is the running sum of physics steps and is kept as a double, separate from
			// the frame time in time_. For example, 100 ticks of 0.01 add up to about 1.0 without
			// losing precision to float rounding. It is cast to float only for the event
			// arguments.
			tickTime_ += e.TimeStep;
			RaiseFixedUpdateEvent(new UpdateEventArgs(
				(float)tickTime_, e.TimeStep, tickNumber_));
			// The tick number is passed to the event before it is incremented, so the first fixed
			// update sees tick 0.
			tickNumber_++;

			if (Debug.Category == -1 && profilingTimer_ != null) {
				// Only time spent inside fixed updates is added here. Update subtracts this total
				// from the simulation time so the two are reported separately.
				fixedUpdateProfilingTime_ += profilingTimer_.GetTimeInMicroseconds() - lastTime;
			}
		}

		/// <summary>
		/// Preload the resources needed for rendering a single frame.
		/// </summary>
		private static void PreloadResources(Renderer renderer, Scene scene)
		{
			if (renderer != null && scene != null) {
				// Both maps and both shader lists are uploaded so the first rendered frame does
				// not stall on loading them.
				renderer.UploadMap(scene.IlluminationMap);
				renderer.UploadMap(scene.EnvironmentMap);
				foreach (var shader in scene.PreProcessShaders) {
					renderer.UploadShader(shader);
				}
				foreach (var shader in scene.PostProcessShaders) {
					renderer.UploadShader(shader);
				}
			}
		}

		#endregion

		/// <summary>
		/// An empty object list that is reused.
		/// </summary>
		private static readonly List<GameObject> emptyGameObjectList_ = new List<GameObject>(0);

		/// <summary>
		/// An empty component list that is reused.
		/// </summary>
		private static readonly List<Component> emptyComponentList_ = new List<Component>(0);

		#region Classes

		/// <summary>
		/// A collection of game iobjects stored in a dictionary.
		/// </summary>
		[Browsable(false)]
		public class GameObjectCollection : Engine.Generics.UnorderedCollection<GameObject>
		{
			#region Private members

			/// <summary>
			/// Dictionary of game objects indexed by name.
			/// </summary>
			private Dictionary<string, GameObject> dictionary_ = new Dictionary<string, GameObject>();

			/// <summary>
			/// Dictionary of game objects indexed by unique key.
			/// </summary>
			private Dictionary<System.Guid, GameObject> guidDictionary_ = new Dictionary<System.Guid, GameObject>();

			/// <summary>
			/// A sorted version og all the game objects.
			/// </summary>
			private GameObject[] sortedObjects_;

			/// <summary>
			/// True to sort game objects.
			/// </summary>
			private bool sortObjects_ = true;

			#endregion

			#region Public interface

			/// <summary>
			/// Return the game object of a given name.
			/// </summary>
			public GameObject this[string name]
			{
				// The indexers throw KeyNotFoundException for a missing key. Use the Try methods
				// to get null instead.
				get { return dictionary_[name]; }
			}

			/// <summary>
			/// Return the game object of a globally unique key.
			/// </summary>
			public GameObject this[System.Guid guid]
			{
				get { return guidDictionary_[guid]; }
			}

			/// <summary>
			/// Return the list of game objects sorted by priority.
			/// </summary>
			[NonSerializable]
			[Browsable(false)]
			public GameObject[] OrderedByPriority
			{
				get {
					if (sortObjects_) {
						// The sorted array is rebuilt only after an add, a remove or a priority
						// change has set the flag. Until then every caller gets the same array
						// instance, so callers must not modify it.
						sortedObjects_ = ToArray();
						// Priorities are sorted in descending order, because the comparer
						// subtracts a from b. For example, priorities 1, 5 and 3 come out as 5, 3,
						// 1. The sort is not stable, so the order among equal priorities is not
						// fixed.
						System.Array.Sort(sortedObjects_, new GameObjectComparer());
						sortObjects_ = false;
					}
					return sortedObjects_;
				}
			}

			/// <summary>
			/// Return a collection of object names.
			/// </summary>
			[NonSerializable]
			[Browsable(false)]
			public ICollection<string> Names
			{
				// This returns a live view of the keys, which changes as objects are added,
				// removed or renamed.
				get { return dictionary_.Keys; }
			}

			/// <summary>
			/// Return a collection of object keys.
			/// </summary>
			[NonSerializable]
			[Browsable(false)]
			public ICollection<System.Guid> Guids
			{
				get { return guidDictionary_.Keys; }
			}

			/// <summary>
			/// [Method supported] Determine if an object with the given unique name exists in the collection.
			/// </summary>
			public bool ContainsNamedItem(string name)
			{
				return dictionary_.ContainsKey(name);
			}

			/// <summary>
			/// [Method supported] Determine if a game object with a globally unique key exists in the collection.
			/// </summary>
			public bool ContainsItemOfGuid(System.Guid guid)
			{
				return guidDictionary_.ContainsKey(guid);
			}

			/// <summary>
			/// [Method supported] Get an object with the given name from the collection. Returns null if none found.
			/// </summary>
			public GameObject TryGetNamedItem(string name)
			{
				GameObject obj; dictionary_.TryGetValue(name, out obj); return obj;
			}

			/// <summary>
			/// [Method supported] Get an object with the unique name from the collection. Returns null if none found.
			/// </summary>
			public GameObject TryGetItemOfGuid(System.Guid guid)
			{
				GameObject obj; guidDictionary_.TryGetValue(guid, out obj); return obj;
			}

			/// <summary>
			/// [Method supported] Try to get a game object containing a given tag.
			/// Returns null if none found.
			/// </summary>
			public GameObject FindWithTag(string tag)
			{
				// The Find methods return the first match in collection order, not in priority
				// order.
				foreach (var gameObject in this) {
					if (gameObject.Tags != null && System.Array.IndexOf(gameObject.Tags, tag) >= 0) {
						return gameObject;
					}
				}
				return null;
			}

			/// <summary>
			/// [Method supported] Try to get a game object containing a given component name.
			/// Returns null if none found.
			/// </summary>
			public GameObject FindByComponentName(string name)
			{
				foreach (var gameObject in this) {
					if (gameObject.Components.ContainsNamedItem(name)) {
						return gameObject;
					}
				}
				return null;
			}

			/// <summary>
			/// [Method supported] Try to get a game object containing a given component type.
			/// Returns null if none found.
			/// </summary>
			public GameObject FindByComponentType(System.Type type)
			{
				foreach (var gameObject in this) {
					if (gameObject.Components.ContainsItemOfType(type)) {
						return gameObject;
					}
				}
				return null;
			}

			/// <summary>
			/// [Method supported] Try to get a game object containing a given component type.
			/// Returns null if none found.
			/// </summary>
			public GameObject FindByComponentType<T>() where T : Component
			{
				foreach (var gameObject in this) {
					if (gameObject.Components.ContainsItemOfType<T>()) {
						return gameObject;
					}
				}
				return null;
			}

			/// <summary>
			/// [Method supported] Try to find a component holding a given component name.
			/// Returns null if none found.
			/// </summary>
			public Component FindComponentByName(string name)
			{
				foreach (var gameObject in this) {
					var comp = gameObject.Components.TryGetNamedItem(name);
					if (comp != null) {
						return comp;
					}
				}
				return null;
			}

			/// <summary>
			/// [Method supported] Try to find a component holding a given component type.
			/// Returns null if none found.
			/// </summary>
			public Component FindComponentByType(System.Type type)
			{
				foreach (var gameObject in this) {
					var comp = gameObject.Components.TryGetItemOfType(type);
					if (comp != null) {
						return comp;
					}
				}
				return null;
			}

			/// <summary>
			/// [Method supported] Try to find a component holding a given component type.
			/// Returns null if none found.
			/// </summary>
			public T FindComponentByType<T>() where T : Component
			{
				foreach (var gameObject in this) {
					var comp = gameObject.Components.TryGetItemOfType<T>();
					if (comp != null) {
						return comp;
					}
				}
				return null;
			}
			
			/// <summary>
			/// [Method supported] Enumerate all game objects holding a given tag.
			/// </summary>
			public IEnumerable<GameObject> FindAllWithTag(string tag)
			{
				// These run lazily. Adding or removing objects while enumerating invalidates the
				// enumerator.
				foreach (var go in this) {
					if (go.Tags != null && System.Array.IndexOf(go.Tags, tag) >= 0) {
						yield return go;
					}
				}
			}

			/// <summary>
			/// [Method supported] Enumerate all game objects holding a given component name.
			/// </summary>
			public IEnumerable<GameObject> FindAllByComponentName(string name)
			{
				foreach (var go in this) {
					if (go.Components.ContainsNamedItem(name)) {
						yield return go;
					}
				}
			}

			/// <summary>
			/// [Method supported] Enumerate all game objects holding a given component type.
			/// </summary>
			public IEnumerable<GameObject> FindAllByComponentType(System.Type type)
			{
				foreach (var go in this) {
					if (go.Components.ContainsItemOfType(type)) {
						yield return go;
					}
				}
			}

			/// <summary>
			/// [Method supported] Enumerate all game objects holding a given component type.
			/// </summary>
			public IEnumerable<GameObject> FindAllByComponentType<T>() where T : Component
			{
				foreach (var go in this) {
					if (go.Components.ContainsItemOfType<T>()) {
						yield return go;
					}
				}
			}

			/// <summary>
			/// [Method supported] Enuemrate all components holding a given component name.
			/// </summary>
			public IEnumerable<Component> FindAllComponentsByName(string name)
			{
				foreach (var go in this) {
					var c = go.Components.TryGetNamedItem(name);
					if (c != null) {
						yield return c;
					}
				}
			}

			/// <summary>
			/// [Method supported] Enuemrate all components holding a given component type.
			/// </summary>
			public IEnumerable<Component> FindAllComponentsByType(System.Type type)
			{
				foreach (var go in this) {
					var c = go.Components.TryGetItemOfType(type);
					if (c != null) {
						yield return c;
					}
				}
			}

			/// <summary>
			/// [Method supported] Enuemrate all components holding a given component type.
			/// </summary>
			public IEnumerable<Component> FindAllComponentsByType<T>() where T : Component
			{
				foreach (var go in this) {
					var c = go.Components.TryGetItemOfType<T>();
					if (c != null) {
						yield return c;
					}
				}
			}

			#endregion

			#region Implementation

			/// <summary>
			/// Called when a collection has changed.
			/// </summary>
			protected override void OnCollectionChanged(CollectionChangeEventArgs e)
			{
				base.OnCollectionChanged(e);

				if (e.Action == CollectionChangeAction.Add) {
					GameObject gameObject = (GameObject)e.Element;
					// Names and GUIDs must be unique within the collection. Adding a duplicate
					// makes Dictionary.Add throw after the base class has already recorded the
					// object.
					dictionary_.Add(gameObject.Name, gameObject);
					guidDictionary_.Add(gameObject.Guid, gameObject);
					gameObject.NameChanging += HandleGameObjectNameChanging;
					gameObject.NameChanged += HandleGameObjectNameChanged;
					gameObject.PriorityChanged += HandleGameObjectPriorityChanged;
				}
				else if (e.Action == CollectionChangeAction.Remove) {
					GameObject gameObject = (GameObject)e.Element;
					gameObject.NameChanged -= HandleGameObjectNameChanged;
					gameObject.NameChanging -= HandleGameObjectNameChanging;
					gameObject.PriorityChanged -= HandleGameObjectPriorityChanged;
					guidDictionary_.Remove(gameObject.Guid);
					// The object is removed from the maps by its current name and GUID, so both
					// stay in step with renames.
					dictionary_.Remove(gameObject.Name);
				}

				// Mark for resorting
				sortObjects_ = true;
			}

			/// <summary>
			/// Called when the name of a game object is changing.
			/// </summary>
			private void HandleGameObjectNameChanging(object sender, NameChangeEventArgs e)
			{
				// A rename is cancelled if the new name is already taken, which keeps names
				// unique. The check is skipped when another handler has already cancelled it.
				if (!e.Cancel && dictionary_.ContainsKey(e.Name)) {
					e.Cancel = true;
				}
			}

			/// <summary>
			/// Called when the name of a game object has changed.
			/// </summary>
			private void HandleGameObjectNameChanged(object sender, NameChangeEventArgs e)
			{
				GameObject obj = (GameObject)sender;
				// By the time this runs, the name check above has made sure the new name is free.
				dictionary_.Remove(e.OldName);
				dictionary_.Add(e.Name, obj);
			}

			/// <summary>
			/// Called when the priority of a game object has changed.
			/// </summary>
			private void HandleGameObjectPriorityChanged(object sender, System.EventArgs e)
			{
				// Mark for resorting
				sortObjects_ = true;
			}
			
			/// <summary>
			/// A simple comparer that sorts game objects by priority.
			/// </summary>
			private sealed class GameObjectComparer : IComparer<GameObject>
			{
				/// <summary>
				/// Return an integer indicating which game object is less than the other.
				/// </summary>
				public int Compare(GameObject a, GameObject b)
				{
					// A positive result when b has the higher priority puts higher priorities
					// first.
					return b.Priority - a.Priority;
				}
			}

			#endregion
		}

		/// <summary>
		/// A collection of game object groups instantiated for any iterable objects in the main GameObjectCollection.
		/// </summary>
		[Browsable(false)]
		public sealed class GameObjectGroupCollection : Engine.Generics.UnorderedCollection<GameObjectGroup>
		{
			#region Private members

			/// <summary>
			/// Dictionary of game objects indexed by group name.
			/// </summary>
			private Dictionary<string, GameObjectGroup> groupDictionary_ = new Dictionary<string, GameObjectGroup>();

			#endregion

			#region Construction

			/// <summary>
			/// Create a collection of game object groups to track the provided collection.
			/// </summary>
			public GameObjectGroupCollection(GameObjectCollection collection)
			{
				// Create a collection to track game object additions and removals.
				collection.CollectionChanged += HandleCollectionChanged;
			}

			#endregion

			#region Public interface

			/// <summary>
			/// Return the group of a given name.
			/// </summary>
			public GameObjectGroup this[string name]
			{
				get { return groupDictionary_[name]; }
			}

			/// <summary>
			/// True if the collection is read only.
			/// </summary>
			public override bool IsReadOnly
			{
				get { return true; }
			}

			/// <summary>
			/// Return a collection of group names.
			/// </summary>
			[NonSerializable]
			[Browsable(false)]
			public ICollection<string> Names
			{
				get { return groupDictionary_.Keys; }
			}

			/// <summary>
			/// [Method supported] Determine if a group with a given name exists in the collection.
			/// </summary>
			public bool ContainsNamedItem(string name)
			{
				// A null or empty group name means no group, so it is never found.
				if (name == null || name.Length <= 0) return false;
				return groupDictionary_.ContainsKey(name);
			}

			/// <summary>
			/// [Method supported] Get a group with the given name. Returns null if none found.
			/// </summary>
			public GameObjectGroup TryGetNamedItem(string name)
			{
				if (name != null && name.Length > 0) {
					GameObjectGroup group; groupDictionary_.TryGetValue(name, out group); return group;
				}
				return null;
			}

			/// <summary>
			/// Not supported for a read only collection.
			/// </summary>
			public override void Add(GameObjectGroup item)
			{
				// The group collection is changed only by tracking the object collection, so
				// direct changes are refused.
				throw new System.NotSupportedException();
			}

			/// <summary>
			/// Not supported for a read only collection.
			/// </summary>
			public override void AddRange(IEnumerable<GameObjectGroup> collection)
			{
				throw new System.NotSupportedException();
			}

			/// <summary>
			/// Not supported for a read only collection.
			/// </summary>
			public override bool Remove(GameObjectGroup item)
			{
				throw new System.NotSupportedException();
			}

			/// <summary>
			/// Not supported for a read only collection.
			/// </summary>
			public override void RemoveAt(int index)
			{
				throw new System.NotSupportedException();
			}

			/// <summary>
			/// Not supported for a read only collection.
			/// </summary>
			public override void Clear()
			{
				throw new System.NotSupportedException();
			}

			#endregion

			#region Implementation

			/// <summary>
			/// Called when the game object collection has changed.
			/// </summary>
			private void HandleCollectionChanged(object sender, CollectionChangeEventArgs e)
			{
				if (e.Action == CollectionChangeAction.Add) {
					// Update a group
					GameObject gameObject = (GameObject)e.Element;
					// An object with no group name is tracked for later renames but is in no
					// group.
					AddToGroup(gameObject, gameObject.GroupName);
					gameObject.GroupNameChanged += HandleGameObjectGroupNameChanged;
				}
				else if (e.Action == CollectionChangeAction.Remove) {
					// Update a group
					GameObject gameObject = (GameObject)e.Element;
					gameObject.GroupNameChanged -= HandleGameObjectGroupNameChanged;
					RemoveFromGroup(gameObject, gameObject.GroupName);
				}
			}

			/// <summary>
			/// Called when the name of a game object handled by a game object group has changed.
			/// </summary>
			private void HandleGameObjectGroupNameChanged(object sender, NameChangeEventArgs e)
			{
				GameObject gameObject = (GameObject)sender;
				// The old group is left first, so a group emptied by the rename is deleted before
				// the new group is added.
				RemoveFromGroup(gameObject, e.OldName);
				AddToGroup(gameObject, e.Name);
			}
			
			/// <summary>
			/// Add a game object to a group. Create the group if it doesn't already exist.
			/// </summary>
			private void AddToGroup(GameObject go, string name)
			{
				if (name != null && name.Length > 0) {
					GameObjectGroup group;
					if (!groupDictionary_.TryGetValue(name, out group)) {
						group = new GameObjectGroup(name);
						((ICollection<GameObjectGroup>)this).Add(group);
						groupDictionary_.Add(name, group);
					}
					((ICollection<GameObject>)group.GameObjects).Add(go);
				}
			}

			/// <summary>
			/// Remove a game object from a group.
			/// </summary>
			private void RemoveFromGroup(GameObject go, string name)
			{
				if (name != null && name.Length > 0) {
					GameObjectGroup group;
					if (groupDictionary_.TryGetValue(name, out group)) {
						((ICollection<GameObject>)group.GameObjects).Remove(go);
						// Groups exist only while they have members, so an empty group is removed
						// from both the map and the collection.
						if (group.GameObjects.Count == 0) {
							groupDictionary_.Remove(name);
							((ICollection<GameObjectGroup>)this).Remove(group);
						}
					}
				}
			}

			#endregion
		}

		/// <summary>
		/// A proximity database for locating game objects within ranges of a point.
		/// </summary>
		public sealed class GameWorldProximityDatabase : ProximityDatabase<GameObject>
		{
			#region Construction

			internal GameWorldProximityDatabase(GameWorld gameWorld, int nSubdivisions) :
				base(gameWorld.ComputeBounds(), nSubdivisions)
			{
			}

			#endregion

			#region Public interface

			/// <summary>
			/// Find the nearest neighbor within the given radius that has a component of
			/// a given type. Returns null if no such neighbors were found.
			/// </summary>
			public GameObject FindNearestNeighborWithinRadius(Vector3 location, float radius, System.Type componentType)
			{
				return FindNearestNeighborWithinRadius(location, radius, delegate(GameObject gameObject) {
					return gameObject.Components.ContainsItemOfType(componentType);
				});
			}

			/// <summary>
			/// Find the nearest neighbor within the given radius that has a component of
			/// a given type. Returns null if no such neighbors were found.
			/// </summary>
			public GameObject FindNearestNeighborWithinRadius(Vector3 location, float radius, GameObject ignoreObject, System.Type componentType)
			{
				return FindNearestNeighborWithinRadius(location, radius, delegate(GameObject gameObject) {
					// The ignored object is left out only through this filter. Objects with the
					// same component type or group are still matched.
					return gameObject.Components.ContainsItemOfType(componentType) && gameObject != ignoreObject;
				});
			}

			/// <summary>
			/// Find up to 'count' nearest neighbors within the given radius that have a component of a given type.
			/// Returns null if no such neighbors were found.
			/// </summary>
			public Engine.Generics.NearestNeighborCollection<GameObject> FindNearestNeighborsWithinRadius(Vector3 location, float radius, int count, System.Type componentType)
			{
				return FindNearestNeighborsWithinRadius(location, radius, count, delegate(GameObject gameObject) {
					return gameObject.Components.ContainsItemOfType(componentType);
				});
			}

			/// <summary>
			/// Find up to 'count' nearest neighbors within the given radius that have a component of a given type.
			/// Returns null if no such neighbors were found.
			/// </summary>
			public Engine.Generics.NearestNeighborCollection<GameObject> FindNearestNeighborsWithinRadius(Vector3 location, float radius, int count, GameObject ignoreObject, System.Type componentType)
			{
				return FindNearestNeighborsWithinRadius(location, radius, count, delegate(GameObject gameObject) {
					return gameObject.Components.ContainsItemOfType(componentType) && gameObject != ignoreObject;
				});
			}

			/// <summary>
			/// Find all neighbors within the given radius that have a component of a given type.
			/// Returns null if no such neighbors were found.
			/// </summary>
			public Engine.Generics.NearestNeighborCollection<GameObject> FindAllNeighborsWithinRadius(Vector3 location, float radius, System.Type componentType)
			{
				return FindAllNeighborsWithinRadius(location, radius, delegate(GameObject gameObject) {
					return gameObject.Components.ContainsItemOfType(componentType);
				});
			}

			/// <summary>
			/// Find all neighbors within the given radius that have a component of a given type.
			/// Returns null if no such neighbors were found.
			/// </summary>
			public Engine.Generics.NearestNeighborCollection<GameObject> FindAllNeighborsWithinRadius(Vector3 location, float radius, GameObject ignoreObject, System.Type componentType)
			{
				return FindAllNeighborsWithinRadius(location, radius, delegate(GameObject gameObject) {
					return gameObject.Components.ContainsItemOfType(componentType) && gameObject != ignoreObject;
				});
			}

			/// <summary>
			/// Find the nearest neighbor within the given radius that has a component of
			/// a given type. Returns null if no such neighbors were found.
			/// </summary>
			public GameObject FindNearestNeighborWithinRadius(Vector3 location, float radius, string groupName)
			{
				return FindNearestNeighborWithinRadius(location, radius, delegate(GameObject gameObject) {
					// A null group name matches objects with no group name.
					return gameObject.GroupName == groupName;
				});
			}

			/// <summary>
			/// Find the nearest neighbor within the given radius that has a component of
			/// a given type. Returns null if no such neighbors were found.
			/// </summary>
			public GameObject FindNearestNeighborWithinRadius(Vector3 location, float radius, GameObject ignoreObject, string groupName)
			{
				return FindNearestNeighborWithinRadius(location, radius, delegate(GameObject gameObject) {
					return gameObject.GroupName == groupName && gameObject != ignoreObject;
				});
			}

			/// <summary>
			/// Find up to 'count' nearest neighbors within the given radius that have a component of a given type.
			/// Returns null if no such neighbors were found.
			/// </summary>
			public Engine.Generics.NearestNeighborCollection<GameObject> FindNearestNeighborsWithinRadius(Vector3 location, float radius, int count, string groupName)
			{
				return FindNearestNeighborsWithinRadius(location, radius, count, delegate(GameObject gameObject) {
					return gameObject.GroupName == groupName;
				});
			}

			/// <summary>
			/// Find up to 'count' nearest neighbors within the given radius that have a component of a given type.
			/// Returns null if no such neighbors were found.
			/// </summary>
			public Engine.Generics.NearestNeighborCollection<GameObject> FindNearestNeighborsWithinRadius(Vector3 location, float radius, int count, GameObject ignoreObject, string groupName)
			{
				return FindNearestNeighborsWithinRadius(location, radius, count, delegate(GameObject gameObject) {
					return gameObject.GroupName == groupName && gameObject != ignoreObject;
				});
			}

			/// <summary>
			/// Find all neighbors within the given radius that have a component of a given type.
			/// Returns null if no such neighbors were found.
			/// </summary>
			public Engine.Generics.NearestNeighborCollection<GameObject> FindAllNeighborsWithinRadius(Vector3 location, float radius, string groupName)
			{
				return FindAllNeighborsWithinRadius(location, radius, delegate(GameObject gameObject) {
					return gameObject.GroupName == groupName;
				});
			}

			/// <summary>
			/// Find all neighbors within the given radius that have a component of a given type.
			/// Returns null if no such neighbors were found.
			/// </summary>
			public Engine.Generics.NearestNeighborCollection<GameObject> FindAllNeighborsWithinRadius(Vector3 location, float radius, GameObject ignoreObject, string groupName)
			{
				return FindAllNeighborsWithinRadius(location, radius, delegate(GameObject gameObject) {
					return gameObject.GroupName == groupName && gameObject != ignoreObject;
				});
			}

			#endregion
		}

		/// <summary>
		/// Physics ray caster object.
		/// </summary>
		public sealed class GameWorldPhysicsRayCaster
		{
			/// <summary>
			/// The game world that owns this physics ray caster object.
			/// </summary>
			private GameWorld gameWorld_;

			/// <summary>
			/// Create a new instance.
			/// </summary>
			internal GameWorldPhysicsRayCaster(GameWorld gameWorld)
			{
				// The ray caster holds a reference to the world and uses its DynamicsWorld,
				// creating it if needed.
				gameWorld_ = gameWorld;
			}

			/// <summary>
			/// [Physics ray caster method] Cast a ray from a point to another point.
			/// Returns the game object at the furtherst intersection along the ray or null if no game objects were
			/// intersected with.
			/// </summary>
			public GameObject Cast(Segment segment, out ContactPoint contactPoint)
			{
				// Perform the ray cast in the physics simulation.
				Collider collider = gameWorld_.DynamicsWorld.CastRay(segment, RayCastMode.ClosestHit,
					null, 16, 65535, out contactPoint);
				if (collider == null) return null;

				// Map the collider to a game object.
				return gameWorld_.GameObjects.TryGetNamedItem(collider.Name);
			}

			/// <summary>
			/// [Physics ray caster method] Cast a ray from a point to another point.
			/// Returns the game object at the furtherst intersection along the ray or null if no game objects were
			/// intersected with.
			/// </summary>
			public GameObject Cast(Vector3 from, Vector3 to, out ContactPoint contactPoint)
			{
				return Cast(new Segment(from, to), out contactPoint);
			}


			/// <summary>
			/// [Physics ray caster method] Cast a ray from a point to another point.
			/// Returns the game object at the furtherst intersection along the ray or null if no game objects were
			/// intersected with.
			/// </summary>
			public GameObject Cast(Segment segment, GameObject ignoreObject, out ContactPoint contactPoint)
			{
				// Perform the ray cast in the physics simulation.
				Collider collider = gameWorld_.DynamicsWorld.CastRay(segment, RayCastMode.ClosestHit,
					ignoreObject != null ? ignoreObject.Collider : null, 16, 65535, out contactPoint);
				if (collider == null) return null;

				// Map the collider to a game object.
				return gameWorld_.GameObjects.TryGetNamedItem(collider.Name);
			}

			/// <summary>
			/// [Physics ray caster method] Cast a ray from a point to another point.
			/// Returns the game object at the furtherst intersection along the ray or null if no game objects were
			/// intersected with.
			/// </summary>
			public GameObject Cast(Vector3 from, Vector3 to, GameObject ignoreObject, out ContactPoint contactPoint)
			{
				return Cast(new Segment(from, to), ignoreObject, out contactPoint);
			}

			/// <summary>
			/// [Physics ray caster method] Cast a ray from a point to another point.
			/// Returns the game object at the furtherst intersection along the ray or null if no game objects were
			/// intersected with.
			/// </summary>
			public GameObject Cast(Segment segment, CollisionCategories collisionCategory, CollisionCategories collisionMask, out ContactPoint contactPoint)
			{
				// Perform the ray cast in the physics simulation.
				Collider collider = gameWorld_.DynamicsWorld.CastRay(segment, RayCastMode.ClosestHit,
					null, (int)collisionCategory, (int)collisionMask, out contactPoint);
				if (collider == null) return null;

				// Map the collider to a game object.
				return gameWorld_.GameObjects.TryGetNamedItem(collider.Name);
			}

			/// <summary>
			/// [Physics ray caster method] Cast a ray from a point to another point.
			/// Returns the game object at the furtherst intersection along the ray or null if no game objects were
			/// intersected with.
			/// </summary>
			public GameObject Cast(Vector3 from, Vector3 to, CollisionCategories collisionCategory, CollisionCategories collisionMask, out ContactPoint contactPoint)
			{
				return Cast(new Segment(from, to), collisionCategory, collisionMask, out contactPoint);
			}


			/// <summary>
			/// [Physics ray caster method] Cast a ray from a point to another point.
			/// Returns the game object at the furtherst intersection along the ray or null if no game objects were
			/// intersected with.
			/// </summary>
			public GameObject Cast(Segment segment, GameObject ignoreObject, CollisionCategories collisionCategory, CollisionCategories collisionMask,out ContactPoint contactPoint)
			{
				// Perform the ray cast in the physics simulation.
				Collider collider = gameWorld_.DynamicsWorld.CastRay(segment, RayCastMode.ClosestHit,
					ignoreObject != null ? ignoreObject.Collider : null, (int)collisionCategory, (int)collisionMask, out contactPoint);
				if (collider == null) return null;

				// Map the collider to a game object.
				return gameWorld_.GameObjects.TryGetNamedItem(collider.Name);
			}

			/// <summary>
			/// [Physics ray caster method] Cast a ray from a point to another point.
			/// Returns the game object at the furtherst intersection along the ray or null if no game objects were
			/// intersected with.
			/// </summary>
			public GameObject Cast(Vector3 from, Vector3 to, GameObject ignoreObject, CollisionCategories collisionCategory, CollisionCategories collisionMask, out ContactPoint contactPoint)
			{
				return Cast(new Segment(from, to), ignoreObject, collisionCategory, collisionMask, out contactPoint);
			}
		}
		
		#endregion
	}
}
