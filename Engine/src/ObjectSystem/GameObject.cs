using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO;
using System.Xml;
using Engine.Framework;
using Engine.Graphics;
using Engine.Math;
using Engine.Physics;

namespace Engine.ObjectSystem
{
    /// <summary>
    /// A 3D object in a game world. A game object may have multiple components such as a spatial, collision,
    /// controller, or geometrical component.
    /// </summary>
    public sealed class GameObject : ComponentObject, ISerializable
    {
        #region Field

        private string prefabPath_;

        private string prefabName_;

        private string group_;
        private int groupNameChange_;

        private GameWorld gameWorld_;

        private int priority_;

        private bool volatile_;

        private Guid parentGuid_ = Guid.Empty;
        private GameObject parent_;

        private AffineTransform transform_ = AffineTransform.Identity;

        private AffineTransform localTransform_ = AffineTransform.Identity;
        private Euler localRotation_ = new Euler(0, 0, 0, EulerOrder.ZXY);
        private Vector3 localScale_ = new Vector3(1, 1, 1);

        private Vector3 prevPosition_;
        private Vector3 velocity_;

        private bool autoVelocity_ = true;

        private SpatialComponent spatialComponent_;

        private CollisionComponent collisionComponent_;

        private SteeringBehavior steeringBehavior_;

        private Locomotion locomotion_;

        private Obstacle obstacle_;

        private SoundSource soundSource_;

        private Marker marker_;

        private GameObjectProximitySensor proximitySensor_;

        private GameObjectParticleEmitter particleEmitter_;

        private GameObjectAudioPlayer audioPlayer_;

        private bool pickable_ = true;

        private bool finished_;

        #endregion

        #region Name Change Event

        /// <summary>
        /// Event that is raised just before the group name is changed.
        /// This event is exposed by <see cref="P:Engine.ObjectSystem.GameObject.GroupName"/> through an event-forwarding.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Renaming a group automatically changes object group memberships. An object group is a set of
        /// named game objects. To reference game objects in scripts and other game objects by name, you would
        /// usually use an <see cref="T:Engine.ObjectSystem.GameObjectGroup"/> rather than the <see cref="T:Engine.ObjectSystem.GameWorld"/>
        /// directly. As such, the renaming of an object group causes the object name to be unregistered
        /// from the old group and registered to the new group.
        /// </para>
        /// <para>
        /// A group <see cref="P:Engine.ObjectSystem.NameChangeEventArgs.Value"/> with a value of <c>null</c>
        /// is allowed and considered a valid group name, indicating that this object does not belong to any group.
        /// </para>
        /// </remarks>
        public event NameChangeEventHandler GroupNameChanging;

        /// <summary>
        /// Event that is raised just after the group name has been changed.
        /// This event is exposed by <see cref="P:Engine.ObjectSystem.GameObject.GroupName"/> through an event-forwarding.
        /// </summary>
        public event NameChangeEventHandler GroupNameChanged;

        private void OnGroupNameChanging(NameChangeEventArgs e)
        {
            if (GroupNameChanging != null)
                GroupNameChanging(this, e);
        }

        private void OnGroupNameChanged(NameChangeEventArgs e)
        {
            if (GroupNameChanged != null)
                GroupNameChanged(this, e);
        }

        private void RaiseGroupNameChangingEvent(NameChangeEventArgs e)
        {
            if (!IsDisposed)
            {
                // The counter rises on Changing and falls on Changed, so only the outermost rename
                // raises the events. A value of 1 means no rename was already in progress.
                ++groupNameChange_;

                if (groupNameChange_ == 1)
                    OnGroupNameChanging(e);
            }
        }

        private void RaiseGroupNameChangedEvent(NameChangeEventArgs e)
        {
            if (!IsDisposed)
            {
                if (groupNameChange_ == 1)
                    OnGroupNameChanged(e);

                // This undoes the increment from RaiseGroupNameChangingEvent. Both run only while
                // not disposed, so the counter stays balanced in that state.
                --groupNameChange_;
            }
        }

        #endregion

        #region GW Change Event

        private void OnGameWorldChanging(System.EventArgs e)
        {
            // Components are notified first. The sensor is then taken out of the old world's
            // database while GameWorld still refers to that world.
            foreach (Component component in this.Components)
                component.RaiseGameWorldChangingEvent();
            if (proximitySensor_ != null)
            {
                if (this.GameWorld != null && this.GameWorld.ProximityDatabase != null)
                    this.GameWorld.ProximityDatabase.Remove(proximitySensor_);
                proximitySensor_ = null;
            }
        }

        private void OnGameWorldChanged(System.EventArgs e)
        {
            // A sensor is created only for worlds that have a proximity database. It is re-added
            // on every change of world, since OnGameWorldChanging drops it.
            if (this.GameWorld != null && this.GameWorld.ProximityDatabase != null)
            {
                if (proximitySensor_ == null)
                    proximitySensor_ = new GameObjectProximitySensor(this);
                this.GameWorld.ProximityDatabase.Add(proximitySensor_);
            }
            foreach (Component component in this.Components)
                component.RaiseGameWorldChangedEvent();
            // A parent guid that could not be resolved before may resolve in the new world, so the
            // spatial parent link is refreshed.
            UpdateParent();
        }

        internal void RaiseGameWorldChangingEvent()
        {
            if (!IsDisposed)
                OnGameWorldChanging(System.EventArgs.Empty);
        }

        internal void RaiseGameWorldChangedEvent()
        {
            if (!IsDisposed)
                OnGameWorldChanged(System.EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Event that is raised whenever the priority of the game object changes.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Game objects update in a specific order, with objects of higher priority updating earlier in a timestep than
        /// objects of lower priority. If all objects are of the same priority, then they update in the order
        /// that they were constructed, with older objects updating first and newer objects updating last.
        /// </para>
        /// </remarks>
        public event System.EventHandler PriorityChanged;

        private void OnPriorityChanged(System.EventArgs e)
        {
            if (PriorityChanged != null)
                PriorityChanged(this, e);
        }

        private void RaisePriorityChangedEvent()
        {
            if (!IsDisposed)
                OnPriorityChanged(System.EventArgs.Empty);
        }

        #region Component Events

        /// <summary>
        /// Called when a component is added. Upon addition, the component has already been attached
        /// to this object. Keeps the shortcut references to well-known components up to date and calls
        /// the <b>OnComponentAdded</b> method of the base class.
        /// </summary>
        /// <param name="e">Event data. The added component is in the <see cref="P:Engine.ObjectSystem.ComponentEventArgs.Component"/> property.</param>
        protected override void OnComponentAdded(ComponentEventArgs e)
        {
            // Only the first matching type is cached, so a component that derives from more than
            // one of these types fills only the first shortcut. The chain is mirrored in
            // OnComponentRemoved.
            if (e.Component is SpatialComponent)
                spatialComponent_ = (SpatialComponent)e.Component;
            else if (e.Component is CollisionComponent)
                collisionComponent_ = (CollisionComponent)e.Component;
            else if (e.Component is SteeringBehavior)
                steeringBehavior_ = (SteeringBehavior)e.Component;
            else if (e.Component is Locomotion)
                locomotion_ = (Locomotion)e.Component;
            else if (e.Component is Obstacle)
                obstacle_ = (Obstacle)e.Component;
            else if (e.Component is SoundSource)
                soundSource_ = (SoundSource)e.Component;
            else if (e.Component is Marker)
                marker_ = (Marker)e.Component;

            // The shortcuts are set before the base call, so handlers raised by the base already
            // see them. The change events follow afterwards, so they see the component as
            // attached.
            base.OnComponentAdded(e);

            // The events are raised only when the component carries content. An empty spatial
            // component, renderer or collision component changes nothing that listeners observe.
            if (e.Component is SpatialComponent && ((SpatialComponent)e.Component).SpatialObject != null)
            {
                RaiseSpatialObjectChangedEvent();
            }
            if (e.Component is MeshRenderer && ((MeshRenderer)e.Component).Model != null)
            {
                RaiseModelChangedEvent();
            }
            if (e.Component is CollisionComponent && ((CollisionComponent)e.Component).Collider != null)
            {
                RaiseColliderChangedEvent();
            }
        }

        /// <summary>
        /// Called when a component is removed. Upon removal, the component has already been detached
        /// from this object. Clears the shortcut references to well-known components and calls
        /// the <b>OnComponentRemoved</b> method of the base class.
        /// </summary>
        /// <param name="e">Event data. The removed component is in the <see cref="P:Engine.ObjectSystem.ComponentEventArgs.Component"/> property.</param>
        protected override void OnComponentRemoved(ComponentEventArgs e)
        {
            // Removing a component of a type clears its shortcut even if another instance of that
            // type remains attached.
            if (e.Component is SpatialComponent)
                spatialComponent_ = null;
            else if (e.Component is CollisionComponent)
                collisionComponent_ = null;
            else if (e.Component is SteeringBehavior)
                steeringBehavior_ = null;
            else if (e.Component is Locomotion)
                locomotion_ = null;
            else if (e.Component is Obstacle)
                obstacle_ = null;
            else if (e.Component is SoundSource)
                soundSource_ = null;
            else if (e.Component is Marker)
                marker_ = null;

            base.OnComponentRemoved(e);

            if (e.Component is SpatialComponent && ((SpatialComponent)e.Component).SpatialObject != null)
            {
                RaiseSpatialObjectChangedEvent();
            }
            if (e.Component is MeshRenderer && ((MeshRenderer)e.Component).Model != null)
            {
                RaiseModelChangedEvent();
            }
            if (e.Component is CollisionComponent && ((CollisionComponent)e.Component).Collider != null)
            {
                RaiseColliderChangedEvent();
            }
        }

        #endregion

        #region Other Events

        /// <summary>
        /// Event that is raised when the spatial object is changed.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This event is raised when one or more spatial components with non-null spatial objects are added or removed.
        /// </para>
        /// </remarks>
        public event System.EventHandler SpatialObjectChanged;

        private void OnSpatialObjectChanged(System.EventArgs e)
        {
            // UpdateParent runs first, so SpatialObject.Parent is already final when the relative
            // transform below is computed.
            UpdateParent();
            if (SpatialObject != null)
            {
                // A newly attached spatial object takes on the object's current cached world
                // transform. It is expressed relative to the spatial parent when there is one.
                SpatialObject.Transformation = SpatialObject.Parent != null
                    ? AffineTransform.Concat(transform_, SpatialObject.Parent.InverseWorldTransformation)
                    : transform_;
            }
            if (Collider != null)
            {
                // The collider is relinked because the spatial object it follows has just changed,
                // or become null.
                Collider.Link(SpatialObject, false);
            }
            foreach (Component component in this.Components)
                component.RaiseGameObjectSpatialObjectChangedEvent();
            if (SpatialObjectChanged != null)
                SpatialObjectChanged(this, e);
        }

        internal void RaiseSpatialObjectChangedEvent()
        {
            if (!IsDisposed)
                OnSpatialObjectChanged(System.EventArgs.Empty);
        }

        /// <summary>
        /// Event that is raised when the model is changed.
        /// </summary>
        /// <remarks>
        /// This event is raised when a mesh renderer with a non-null model is added or removed.
        /// </remarks>
        public event System.EventHandler ModelChanged;

        private void OnModelChanged(System.EventArgs e)
        {
            if (Model != null)
            {
                Model.Pickable = pickable_;
            }
            foreach (Component component in this.Components)
                component.RaiseGameObjectModelChangedEvent();
            if (ModelChanged != null)
                ModelChanged(this, e);
        }

        internal void RaiseModelChangedEvent()
        {
            if (!IsDisposed)
                OnModelChanged(System.EventArgs.Empty);
        }

        /// <summary>
        /// Event that is raised when the collider is changed.
        /// </summary>
        /// <remarks>
        /// This event is raised when a collision component with a non-null collider is added or removed.
        /// </remarks>
        public event System.EventHandler ColliderChanged;

        private void OnColliderChanged(System.EventArgs e)
        {
            if (Collider != null)
            {
                // A newly attached collider is placed at the cached world transform before it is
                // linked to the spatial object.
                Collider.Transformation = transform_;
                Collider.Link(SpatialObject, false);
            }
            foreach (Component component in this.Components)
                component.RaiseGameObjectColliderChangedEvent();
            if (ColliderChanged != null)
                ColliderChanged(this, e);
        }

        internal void RaiseColliderChangedEvent()
        {
            if (!IsDisposed)
                OnColliderChanged(System.EventArgs.Empty);
        }

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Engine.ObjectSystem.GameObject"/> class. 
        /// </summary>
        public GameObject()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Engine.ObjectSystem.GameObject"/> class with a name.
        /// </summary>
        /// <param name="name">Name of the object.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="name"/> is null.</exception>
        public GameObject(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Engine.ObjectSystem.GameObject"/> class with a name
        /// and attaches components upon construction.
        /// </summary>
        /// <param name="name">Name of the object.</param>
        /// <param name="components">Array of components to attach to the object.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="name"/> is null, or
        /// not all <paramref name="components"/> are components.</exception>
        public GameObject(string name, params Component[] components)
            : base(name)
        {
            // A null array here throws when enumerated. Each component goes through
            // Components.Add, so the added events and shortcuts apply.
            foreach (Component component in components)
                Components.Add(component);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Releases the resources (other than memory) used by the object.
        /// You should usually invoke the <b>SafeDispose</b> method rather than calling Dispose directly.
        /// </summary>
        /// <param name="disposing">If true, managed resources should be disposed; otherwise, only unmanaged resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Assigning null goes through the world's collection, so the object is removed
                // from its world and the changing events run before the references are cleared.
                this.GameWorld = null;
                prefabPath_ = null;
                prefabName_ = null;
                group_ = null;
                parent_ = null;
                spatialComponent_ = null;
                collisionComponent_ = null;
                steeringBehavior_ = null;
                locomotion_ = null;
                obstacle_ = null;
                soundSource_ = null;
                marker_ = null;
                proximitySensor_ = null;
                particleEmitter_ = null;
                audioPlayer_ = null;
                GroupNameChanging = null;
                GroupNameChanged = null;
                SpatialObjectChanged = null;
                ModelChanged = null;
                ColliderChanged = null;
                PriorityChanged = null;
                Collision = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Prefab

        /// <summary>
        /// Gets or sets path of the prefab that this object was built from. Set this to null if this object is unrelated to a prefab.
        /// Set this to a path ending with <b>.prefab</b> to associate this object with a prefab that is serialized in an XML file.
        /// Set this to a path ending with <b>.map</b> to associate this object with a compiled prefab.
        /// </summary>
        /// <remarks>
        /// <para>
        /// If a prefab path is set, then the object became a clone of the prefab when instantiated, and
        /// will continue to synchronize with the prefab until <see cref="P:Engine.ObjectSystem.GameObject.PrefabName"/>
        /// or <b>PrefabPath</b> is assigned null. When an object synchronizes with its prefab,
        /// the object may overwrite user-defined settings if the prefab is modified.
        /// </para>
        /// <para>
        /// The engine editor will call <see cref="M:Engine.ObjectSystem.GameWorld.SyncytothePrefabs"/> when the game world is
        /// created in the editor given that <see cref="P:Engine.ObjectSystem.GameWorld.IsEditable"/> property is true.
        /// </para>
        /// </remarks>
        [Browsable(false)]
        public string PrefabPath
        {
            get { return prefabPath_; }
            set
            {
                prefabPath_ = value;
                // The name is derived from the path without its extension. For example,
                // "fx/Smoke.prefab" gives "Smoke". Null or empty values pass through unchanged.
                prefabName_ = string.IsNullOrEmpty(value) ? value : Path.GetFileNameWithoutExtension(value);
            }
        }

        /// <summary>
        /// Gets or sets name of the prefab that this object was built from. Set this to null if this object is unrelated to a prefab.
        /// <see cref="P:Engine.ObjectSystem.GameObject.PrefabPath"/> is a more general property than <b>PrefabName</b>.
        /// If <b>PrefabPath</b> and <b>PrefabName</b> are both set to a non-null value, then <b>PrefabPath</b> is referenced when
        /// the prefab must be loaded.
        /// </summary>
        /// <remarks>
        /// <para>
        /// If a prefab path is set, then the object became a clone of the prefab when instantiated, and
        /// will continue to synchronize with the prefab until <b>PrefabName</b>or <see cref="P:Engine.ObjectSystem.GameObject.PrefabPath"/>
        /// is assigned null. When an object synchronizes with its prefab,
        /// the object may overwrite user-defined settings if the prefab is modified.
        /// </para>
        /// <para>
        /// The engine editor will call <see cref="M:Engine.ObjectSystem.GameWorld.SyncytothePrefabs"/> when the game world is
        /// created in the editor given that <see cref="P:Engine.ObjectSystem.GameWorld.IsEditable"/> property is true.
        /// </para>
        /// </remarks>
        [Category("Basic")]
        [DisplayName("Prefab")]
        public string PrefabName
        {
            get { return prefabName_; }
            set
            {
                // Setting a name on its own clears the path, so a later load will not use a stale
                // path.
                prefabPath_ = null;
                prefabName_ = value;
            }
        }

        #endregion

        #region Group

        /// <summary>
        /// Gets the group of the object, or null when the object does not belong to any group.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public GameObjectGroup Group
        {
            get
            {
                // The group exists only while the object is in a world. A name without a world
                // yields null even if the group name is set.
                return group_ != null && gameWorld_ != null
                    ? gameWorld_.GameObjectGroups[group_]
                    : null;
            }
        }

        /// <summary>
        /// Gets or sets the name of the group the object belongs to.  An object may be assigned to a group to facilitate
        /// grouping of objects when synchronizing the game world with its prefabs.
        /// This property can be a name of a group that is not registered in the <see cref="T:Engine.ObjectSystem.GameObjectGroup"/>
        /// of the owning <see cref="T:Engine.ObjectSystem.GameWorld"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Renaming a group automatically changes object group memberships. An object group is a set of
        /// named game objects. To reference game objects in scripts and other game objects by name, you would
        /// usually use an <see cref="T:Engine.ObjectSystem.GameObjectGroup"/> rather than the <see cref="T:Engine.ObjectSystem.GameWorld"/>
        /// directly. As such, renaming an object group causes the object name to be unregistered
        /// from the old group and registered to the new group.
        /// </para>
        /// </remarks>
        [DisplayName("Group")]
        [TypeConverter(typeof(GameObjectGroupConverter))]
        [Category("Basic")]
        public string GroupName
        {
            get { return group_; }
            set
            {
                if (group_ != value)
                {
                    // A handler of GroupNameChanging or GroupNameChanged that sets GroupName again
                    // would re-enter here while the counter is above zero, so nested renames throw
                    // instead of recursing.
                    if (groupNameChange_ > 0) // reject recursive renames
                        throw new InvalidOperationException();

                    NameChangeEventArgs e = new NameChangeEventArgs(value, group_);
                    RaiseGroupNameChangingEvent(e);
                    if (!e.Cancel)
                    {
                        group_ = value;
                        RaiseGroupNameChangedEvent(e);
                    }
                    else if (!IsDisposed)
                    {
                        // RaiseGroupNameChangedEvent is not reached on cancel, so the counter is
                        // brought back here; otherwise every later rename would throw.
                        --groupNameChange_;
                    }
                }
            }
        }

        #endregion

        #region Game World

        /// <summary>
        /// Gets or sets the owner of this object. The owner is null when the object hasn't been attached to any
        /// game world. In general, you should use <see cref="P:Engine.ObjectSystem.GameObject.GameWorld"/> instead since
        /// the object owner property is primarily used by <see cref="T:Engine.ObjectSystem.GameWorld"/> when
        /// attaching or detaching objects to/from the game world.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.GameWorld"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.HasOwner"/>
        [Browsable(false)]
        [NonSerializable]
        public GameWorld Owner
        {
            get { return gameWorld_; }
            internal set { gameWorld_ = value; }
        }

        /// <summary>
        /// Gets whether the object has an owner; this is the case when <see cref="P:Engine.ObjectSystem.GameObject.GameWorld"/> is not null.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.GameWorld"/>
        [Browsable(false)]
        [NonSerializable]
        public bool HasOwner
        {
            get { return gameWorld_ != null; }
        }

        /// <summary>
        /// Gets the <see cref="T:Engine.ObjectSystem.GameWorld"/> that owns this object. 
        /// You can assign this property to a game world to attach this object to another game world.
        /// Assigning the property to null will sever connection of this object to any game world.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public GameWorld GameWorld
        {
            get { return gameWorld_; }
            set
            {
                // The world's collection does the attaching. This property only forwards, so the
                // ownership field is set through Owner by the GameWorld itself.
                if (gameWorld_ != value)
                {
                    if (gameWorld_ != null)
                        gameWorld_.GameObjects.Remove(this);
                    if (value != null)
                        value.GameObjects.Add(this);
                }
            }
        }

        /// <summary>
        /// Gets the collection of game objects in the game world that belongs to the same <see cref="P:Engine.ObjectSystem.GameObject.GroupName"/>.
        /// If <see cref="P:Engine.ObjectSystem.GameObject.GroupName"/> is null, this collection will be the
        /// <see cref="P:Engine.ObjectSystem.GameWorld.GameObjects"/> collection of the owning <see cref="T:Engine.ObjectSystem.GameWorld"/>.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.GroupName"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Group"/>
        [Browsable(false)]
        [NonSerializable]
        public GameWorld.GameObjectCollection Siblings
        {
            get
            {
                return this.Group == null
                    ? this.GameWorld == null
                        ? null
                        : this.GameWorld.GameObjects
                    : this.Group.GameObjects;
            }
        }

        #endregion

        #region Priority

        /// <summary>
        /// Gets or sets the priority of the object in updating. Objects of highest priority update first, followed by lower and lower priorities.
        /// If objects have the same priority, those constructed later update later. This property only takes effect if the object belongs to a
        /// <see cref="T:Engine.ObjectSystem.GameWorld"/>.
        /// </summary>
        [DefaultValue(0)]
        [Category("Basic")]
        public int Priority
        {
            get { return priority_; }
            set
            {
                if (priority_ != value)
                {
                    priority_ = value;
                    RaisePriorityChangedEvent();
                }
            }
        }

        #endregion

        #region Volatile

        /// <summary>
        /// Gets or sets whether or not the game object is volatile. A game object is volatile when it is not serialized to its game world.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public bool Volatile
        {
            get { return volatile_; }
            set { volatile_ = value; }
        }

        #endregion

        #region Spatial

        /// <summary>
        /// Returns the spatial component of the object.
        /// A spatial component controls spatial position and orientation of an object. If one
        /// doesn't exist for the object, this property returns null.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.SpatialObject"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Position"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Orientation"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Transformation"/>
        [Browsable(false)]
        [NonSerializable]
        public SpatialComponent SpatialComponent
        {
            get { return spatialComponent_; }
        }

        /// <summary>
        /// Returns the mesh renderer component of the object.
        /// A mesh renderer controls geometric meshes. It also allows for grouping of related geometric meshes.
        /// If one doesn't exist for the object, this property returns null.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Model"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.GeometricObject"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Aggregate"/>
        [Browsable(false)]
        [NonSerializable]
        public MeshRenderer MeshRenderer
        {
            get { return spatialComponent_ as MeshRenderer; }
        }

        /// <summary>
        /// Returns the rigged mesh renderer component of the object.
        /// A rigged mesh renderer controls skeletal animations. It also allows for grouping of related geometric meshes.
        /// If one doesn't exist for the object, this property returns null.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Model"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.RiggedObject"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Aggregate"/>
        [Browsable(false)]
        [NonSerializable]
        public RiggedMeshRenderer RiggedMeshRenderer
        {
            get { return spatialComponent_ as RiggedMeshRenderer; }
        }

        /// <summary>
        /// Returns the spatial object assigned to <see cref="P:Engine.ObjectSystem.GameObject.SpatialComponent"/>.
        /// <c>null</c> is returned when <b>SpatialComponent</b> is null.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public SpatialObject SpatialObject
        {
            get { return spatialComponent_ != null ? spatialComponent_.SpatialObject : null; }
        }

        /// <summary>
        /// Gets the null object assigned to <see cref="P:Engine.ObjectSystem.GameObject.MeshRenderer"/>.
        /// <c>null</c> is returned <see cref="P:Engine.ObjectSystem.GameObject.MeshRenderer"/> is null.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public NullObject Model
        {
            get { return MeshRenderer != null ? MeshRenderer.Model : null; }
        }

        /// <summary>
        /// Gets the geometric object assigned to <see cref="P:Engine.ObjectSystem.GameObject.MeshRenderer"/>.
        /// <c>null</c> is returned if <see cref="P:Engine.ObjectSystem.GameObject.MeshRenderer"/> is null or
        /// the mesh renderer is not attached to a geometric object.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public GeometricObject GeometricObject
        {
            get { return MeshRenderer != null ? MeshRenderer.GeometricObject : null; }
        }

        /// <summary>
        /// Gets the rigged object assigned to <see cref="P:Engine.ObjectSystem.GameObject.MeshRenderer"/>.
        /// <c>null</c> is returned if <see cref="P:Engine.ObjectSystem.GameObject.MeshRenderer"/> is null or
        /// the mesh renderer is not attached to a rigged object.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public RiggedObject RiggedObject
        {
            get { return MeshRenderer != null ? MeshRenderer.RiggedObject : null; }
        }

        /// <summary>
        /// Gets the aggregate assigned to <see cref="P:Engine.ObjectSystem.GameObject.MeshRenderer"/>.
        /// <c>null</c> is returned if <see cref="P:Engine.ObjectSystem.GameObject.MeshRenderer"/> is null or
        /// the mesh renderer is not attached to an aggregate.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public Aggregate Aggregate
        {
            get { return MeshRenderer != null ? MeshRenderer.Aggregate : null; }
        }

        #endregion

        #region Collision

        /// <summary>
        /// Returns the collision component of the object.
        /// A collision component controls collision detection with other objects of similar type.
        /// If one doesn't exist for the object, this property returns null.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Collider"/>
        [Browsable(false)]
        [NonSerializable]
        public CollisionComponent CollisionComponent
        {
            get { return collisionComponent_; }
        }

        /// <summary>
        /// Gets the collider assigned to <see cref="P:Engine.ObjectSystem.GameObject.CollisionComponent"/>.
        /// <c>null</c> is returned if <see cref="P:Engine.ObjectSystem.GameObject.CollisionComponent"/> is null or
        /// the collision component is not attached to a collider.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public Collider Collider
        {
            get { return CollisionComponent != null ? CollisionComponent.Collider : null; }
        }

        #endregion

        #region Controllers

        /// <summary>
        /// Gets the instance of <see cref="T:Engine.ObjectSystem.SteeringBehavior"/> currently
        /// attached to this object, if any such an instance has ever been attached to this object.
        /// <c>null</c> is returned if a component of this type has never been attached to this object. In spite
        /// of being referenced by this property, the steering behavior instance returned is still a
        /// regular component and may be found in the components collection of 
        /// this <see cref="T:Engine.ObjectSystem.GameObject"/>.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public SteeringBehavior SteeringBehavior
        {
            get { return steeringBehavior_; }
        }

        /// <summary>
        /// Gets the instance of <see cref="T:Engine.ObjectSystem.Locomotion"/> currently
        /// attached to this object, if any such an instance has ever been attached to this object.
        /// <c>null</c> is returned if a component of this type has never been attached to this object. In spite
        /// of being referenced by this property, the locomotion instance returned is still a
        /// regular component and may be found in the components collection of 
        /// this <see cref="T:Engine.ObjectSystem.GameObject"/>.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public Locomotion Locomotion
        {
            get { return locomotion_; }
        }

        /// <summary>
        /// Gets the instance of <see cref="T:Engine.ObjectSystem.Obstacle"/> currently
        /// attached to this object, if any such an instance has ever been attached to this object.
        /// <c>null</c> is returned if a component of this type has never been attached to this object. In spite
        /// of being referenced by this property, the obstacle instance returned is still a
        /// regular component and may be found in the components collection of 
        /// this <see cref="T:Engine.ObjectSystem.GameObject"/>.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public Obstacle Obstacle
        {
            get { return obstacle_; }
        }

        #endregion

        #region Audio

        /// <summary>
        /// Gets the instance of <see cref="T:Engine.Audio.SoundSource"/> currently attached to
        /// this object, if any such an instance has ever been attached to this object.
        /// <c>null</c> is returned if a component of this type has never been attached to this object. In spite
        /// of being referenced by this property, the sound source instance returned is still a
        /// regular component and may be found in the aspect collection of 
        /// this <see cref="T:Engine.ObjectSystem.GameObject"/>.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public SoundSource SoundSource
        {
            get { return soundSource_; }
        }

        #endregion

        #region Atmosphere

        /// <summary>
        /// Gets the instance of <see cref="T:Engine.ObjectSystem.Marker"/> currently attached
        /// to the object, if any such an instance has ever been attached to this object.
        /// <c>null</c> is returned if a component of this type has never been attached to this object. In spite
        /// of being referenced by this property, the marker instance returned is still a
        /// regular component and may be found in the aspect collection of 
        /// this <see cref="T:Engine.ObjectSystem.GameObject"/>.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public Marker Marker
        {
            get { return marker_; }
        }

        #endregion

        #region Proximity Database

        /// <summary>
        /// Gets the proximity sensor through which proximity queries may be executed on this game object.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public GameObjectProximitySensor ProximitySensor
        {
            get { return proximitySensor_; }
        }

        #endregion

        #region Particle System

        /// <summary>
        /// Gets particle emitter associated with this game object.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public GameObjectParticleEmitter ParticleEmitter
        {
            get
            {
                // The emitter is created on first use and then reused. Dispose clears it.
                if (particleEmitter_ == null)
                    particleEmitter_ = new GameObjectParticleEmitter(this);
                return particleEmitter_;
            }
        }

        #endregion

        #region Audio Engine

        /// <summary>
        /// Gets audio player associated with this game object.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public GameObjectAudioPlayer AudioPlayer
        {
            get
            {
                if (audioPlayer_ == null)
                    audioPlayer_ = new GameObjectAudioPlayer(this);
                return audioPlayer_;
            }
        }

        #endregion

        #region Transformation

        /// <summary>
        /// Returns the parent object used in object relative transformations.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalPosition"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalRotation"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalScale"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalTransformation"/>
        [NonSerializable]
        [Browsable(false)]
        public GameObject Parent
        {
            get
            {
                // The parent is resolved lazily from the guid. This lets a guid loaded before the
                // parent exists, or before the object joins a world, bind later.
                if (parent_ == null && parentGuid_ != Guid.Empty && this.GameWorld != null)
                    parent_ = this.GameWorld.GameObjects.TryGetItemOfGuid(parentGuid_);
                // A disposed parent reads as null, but parent_ keeps the stale reference until it
                // is next assigned.
                if (parent_ == null || parent_.IsDisposed)
                    return null;
                return parent_;
            }
            set
            {
                parent_ = value;
                parentGuid_ = value != null ? value.Guid : Guid.Empty;
                UpdateParent();
            }
        }

        /// <summary>
        /// Gets or sets the name of parent used in object relative transformations.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalPosition"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalRotation"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalScale"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalTransformation"/>
        [NonSerializable]
        [Category("Transformation")]
        [DisplayName("Parent")]
        [TypeConverter(typeof(GameObjectNameConverter))]
        public string ParentName
        {
            get
            {
                GameObject parent = Parent;
                if (parent == null)
                    return null;
                return parent.Name;
            }
            set
            {
                // An unknown name, or no game world, clears the parent and its guid rather than
                // keeping the old parent.
                parent_ = value != null && this.GameWorld != null ? this.GameWorld.GameObjects.TryGetNamedItem(value) : null;
                parentGuid_ = parent_ != null ? parent_.Guid : Guid.Empty;
                UpdateParent();
            }
        }

        /// <summary>
        /// Gets or sets the guid of parent used in object relative transformations.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalPosition"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalRotation"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalScale"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalTransformation"/>
        [DefaultValue(typeof(Guid), "00000000-0000-0000-0000-000000000000")]
        [Browsable(false)]
        public Guid ParentGuid
        {
            get { return parentGuid_; }
            set
            {
                // The cached reference is dropped so that the next Parent read looks up the new
                // guid.
                parent_ = null;
                parentGuid_ = value;
                UpdateParent();
            }
        }

        /// <summary>
        /// Gets or sets the position of the object in world space.
        /// Setting this property will also set the position in the collider or spatial object if these exist.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalPosition"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalRotation"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalScale"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalTransformation"/>
        [NonSerializable]
        [Browsable(false)]
        public Vector3 Position
        {
            get
            {
                // Dynamically determine overriding position.
                if (this.Collider != null)
                    transform_.Origin = Collider.Position;
                else if (this.SpatialObject != null)
                    transform_.Origin = SpatialObject.WorldPosition;
                else if (Parent != null)
                    transform_.Origin = Vector3.Transform(localTransform_.Origin, Parent.Transformation);

                return transform_.Origin;
            }
            set
            {
                transform_.Origin = value;
                if (Collider != null)
                {
                    Collider.Position = transform_.Origin;
                }
                else if (SpatialObject != null)
                {
                    // SpatialObject.Position is relative to its own parent, so the world origin is
                    // first taken into the parent's space through the inverse world transform.
                    SpatialObject.Position = SpatialObject.Parent != null
                        ? Vector3.Transform(transform_.Origin, SpatialObject.Parent.InverseWorldTransformation)
                        : transform_.Origin;
                }
            }
        }

        /// <summary>
        /// Gets or sets the complete orientation of the object, which is the composite matrix of the rotation and scaling.
        /// </summary>
        [NonSerializable]
        [Browsable(false)]
        public Matrix3 Orientation
        {
            get
            {
                // Dynamically determine overriding orientation.
                if (this.Collider != null)
                    transform_.Basis = Collider.Orientation;
                else if (this.SpatialObject != null)
                    transform_.Basis = SpatialObject.WorldOrientation;
                else if (Parent != null)
                    transform_.Basis = Matrix3.Concat(localTransform_.Basis, Parent.Orientation);

                return transform_.Basis;
            }
            set
            {
                transform_.Basis = value;
                if (Collider != null)
                {
                    Collider.Orientation = transform_.Basis;
                }
                else if (SpatialObject != null)
                {
                    SpatialObject.Orientation = SpatialObject.Parent != null
                        ? Matrix3.Concat(transform_.Basis, SpatialObject.Parent.InverseWorldTransformation.Basis)
                        : transform_.Basis;
                }
            }
        }

        /// <summary>
        /// Gets the side vector of the object in world coordinates. The side vector is always normalized.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Orientation"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Up"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Forward"/>
        [Obsolete("Use GameObject.Right")]
        [NonSerializable]
        [Browsable(false)]
        public Vector3 Side
        {
            get { return Vector3.Normalize(Orientation[0]); }
        }

        [NonSerializable]
        [Browsable(false)]
        public Vector3 Right
        {
            get { return Vector3.Normalize(Orientation[0]); }
        }

        /// <summary>
        /// Gets the up vector of the object in world coordinates. The up vector is always normalized.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Orientation"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Side"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Forward"/>
        [NonSerializable]
        [Browsable(false)]
        public Vector3 Up
        {
            get { return Vector3.Normalize(Orientation[1]); }
        }

        /// <summary>
        /// Gets the forward vector of the object in world coordinates. The forward vector is always normalized.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Orientation"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Side"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Up"/>
        [Browsable(false)]
        [NonSerializable]
        public Vector3 Forward
        {
            get { return Vector3.Normalize(Orientation[2]); }
        }

        /// <summary>
        /// Computes the approximate object scale in world coordinates by
        /// extracting the magnitudes of the axes in the orientation.
        /// </summary>
        /// <returns>Approximation of the scale.</returns>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.Orientation"/>
        [NonSerializable]
        [Browsable(false)]
        public Vector3 ApproxScale
        {
            get
            {
                Matrix3 b = Orientation;
                // Each scale component is the length of one basis axis, so shear or non-orthogonal
                // bases give only an approximation.
                return new Vector3(b[0].Magnitude, b[1].Magnitude, b[2].Magnitude);
            }
        }

        /// <summary>
        /// Gets or sets the complete transformation from relative object space to world space. This property combines
        /// the object rotation, scale, and position into a single matrix. This property
        /// does not take into account the bounding box of the object.
        /// </summary>
        [NonSerializable]
        [Browsable(false)]
        public AffineTransform Transformation
        {
            get
            {
                // Dynamically determine overriding transformation.
                if (this.Collider != null)
                    transform_ = Collider.Transformation;
                else if (this.SpatialObject != null)
                    transform_ = SpatialObject.WorldTransformation;
                else if (Parent != null)
                    transform_ = AffineTransform.Concat(localTransform_, Parent.Transformation);

                return transform_;
            }
            set
            {
                transform_ = value;
                if (Collider != null)
                {
                    Collider.Transformation = transform_;
                }
                else if (SpatialObject != null)
                {
                    // The world transform is made relative to the spatial parent. This is the same
                    // conversion OnSpatialObjectChanged uses when a spatial component arrives.
                    SpatialObject.Transformation = SpatialObject.Parent != null
                        ? AffineTransform.Concat(transform_, SpatialObject.Parent.InverseWorldTransformation)
                        : transform_;
                }
            }
        }

        /// <summary>
        /// Gets or sets the position of the object relative to its parent. If parent is null, then the world serves as the parent.
        /// Setting this property will also set the position in the collider and/or spatial object if these exist.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalPosition"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalRotation"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalScale"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalTransformation"/>
        [Category("Transformation")]
        [DisplayName("Position")]
        public Vector3 LocalPosition
        {
            get { return localTransform_.Origin; }
            set
            {
                localTransform_.Origin = value;
                if (Collider != null)
                {
                    Collider.Position = localTransform_.Origin;
                }
                else if (SpatialObject != null)
                {
                    SpatialObject.Position = localTransform_.Origin;
                }
                else
                {
                    // Only the bare case keeps transform_ in step here. With a collider or spatial
                    // object, the Position getter reads the world value back from them instead.
                    transform_.Origin = Parent != null
                        ? Vector3.Transform(localTransform_.Origin, Parent.Transformation)
                        : localTransform_.Origin;
                }
            }
        }

        /// <summary>
        /// Gets or sets the local rotation angles, which are the euler rotation angles relative to its parent. If parent is null, then the world serves as the parent.
        /// Setting this property will also set the rotation in the collider and/or spatial object if these exist.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalPosition"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalRotation"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalScale"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalTransformation"/>
        [DisplayName("Rotation")]
        [Category("Transformation")]
        public Euler LocalRotation
        {
            get { return localRotation_; }
            set
            {
                localRotation_ = value;
                // The basis is always rebuilt from both scale and rotation, so setting one never
                // discards the other.
                localTransform_.Basis = Matrix3.ScalingRotation(localScale_, localRotation_);
                if (Collider != null)
                {
                    Collider.Orientation = localTransform_.Basis;
                }
                else if (SpatialObject != null)
                {
                    SpatialObject.Orientation = localTransform_.Basis;
                }
                else
                {
                    transform_.Basis = Parent != null
                        ? Matrix3.Concat(localTransform_.Basis, Parent.Orientation)
                        : localTransform_.Basis;
                }
            }
        }

        /// <summary>
        /// Gets or sets the local scale, which is composed of the scaling factors along the primary axes relative
        /// to parent object. If parent is null, then the world serves as the parent.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalPosition"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalRotation"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalScale"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalTransformation"/>
        [DisplayName("Scale")]
        [Category("Transformation")]
        public Vector3 LocalScale
        {
            get { return localScale_; }
            set
            {
                localScale_ = value;
                localTransform_.Basis = Matrix3.ScalingRotation(localScale_, localRotation_);
                if (Collider != null)
                {
                    Collider.Orientation = localTransform_.Basis;
                }
                else if (SpatialObject != null)
                {
                    SpatialObject.Orientation = localTransform_.Basis;
                }
                else
                {
                    transform_.Basis = Parent != null
                        ? Matrix3.Concat(localTransform_.Basis, Parent.Orientation)
                        : localTransform_.Basis;
                }
            }
        }

        /// <summary>
        /// Gets or sets the local rotation as yaw, pitch and roll; the same rotation as
        /// <see cref="P:Engine.ObjectSystem.GameObject.LocalRotation"/>.
        /// </summary>
        [NonSerializable]
        [Browsable(false)]
        public YawPitchRoll Rotation
        {
            get { return new YawPitchRoll(localRotation_.y_, localRotation_.x_, localRotation_.z_); }
            set { LocalRotation = new Euler(value.Pitch, value.Yaw, value.Roll, EulerOrder.ZXY); }
        }

        /// <summary>
        /// Gets the local scale; the same as <see cref="P:Engine.ObjectSystem.GameObject.LocalScale"/>.
        /// </summary>
        [NonSerializable]
        [Browsable(false)]
        public Vector3 Scale
        {
            get { return localScale_; }
        }

        /// <summary>
        /// Gets or sets the local orientation, which is the basis vectors that represent the
        /// scale and rotation relative to parent object. If parent is null, then the world serves as the parent.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalPosition"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalRotation"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalScale"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalTransformation"/>
        [NonSerializable]
        [Browsable(false)]
        public Matrix3 LocalOrientation
        {
            get { return localTransform_.Basis; }
            set
            {
                // Rotation and scale are recovered from the matrix so that LocalRotation,
                // LocalScale and the basis agree. For example, a basis with column lengths 2, 1, 1
                // gives a scale of (2, 1, 1).
                localRotation_ = Euler.FromMatrix(value, EulerOrder.ZXY);
                localScale_ = new Vector3(value[0].Magnitude, value[1].Magnitude, value[2].Magnitude);
                localTransform_.Basis = value;
                if (Collider != null)
                {
                    Collider.Orientation = localTransform_.Basis;
                }
                else if (SpatialObject != null)
                {
                    SpatialObject.Orientation = localTransform_.Basis;
                }
                else
                {
                    transform_.Basis = Parent != null
                        ? Matrix3.Concat(localTransform_.Basis, Parent.Orientation)
                        : localTransform_.Basis;
                }
            }
        }

        /// <summary>
        /// Gets or sets the local transformation from the parent's object space to the object's space.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalPosition"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalRotation"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalScale"/>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.LocalOrientation"/>
        [NonSerializable]
        [Browsable(false)]
        public AffineTransform LocalTransformation
        {
            get { return localTransform_; }
            set
            {
                Matrix3 b = value.Basis;
                // This extraction follows the same ZXY order as the default localRotation_, so
                // Serialize writes rotations in a form that Deserialize reads back consistently.
                localRotation_ = Euler.FromMatrix(b, EulerOrder.ZXY);
                localScale_ = new Vector3(b[0].Magnitude, b[1].Magnitude, b[2].Magnitude);
                localTransform_ = value;
                if (Collider != null)
                {
                    Collider.Transformation = localTransform_;
                }
                else if (SpatialObject != null)
                {
                    SpatialObject.Transformation = localTransform_;
                }
                else
                {
                    transform_ = Parent != null
                        ? AffineTransform.Concat(localTransform_, Parent.Transformation)
                        : localTransform_;
                }
            }
        }

        #endregion

        #region Basic Dynamics

        /// <summary>
        /// Gets the radius of a sphere centered at the origin of the object that bounds all objects assigned as model and/or collider.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public float Radius
        {
            get
            {
                if (locomotion_ != null)
                {
                    return locomotion_.Radius;
                }
                else
                {
                    AxisAlignedBox box = LocalBounds;
                    if (!box.IsEmpty)
                    {
                        Vector3 minimum = box.Minimum;
                        // The radius is the larger distance of the two box corners from the
                        // origin. For example, corners (-1, 0, 0) and (3, 4, 0) give 5.
                        return System.Math.Max(minimum.Magnitude, box.Maximum.Magnitude);
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the velocity of the object in world space. This is the computed velocity from the previous to current position.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public Vector3 Velocity
        {
            get
            {
                if (locomotion_ != null)
                {
                    // When locomotion is attached, its velocity overrides both the automatic and
                    // the assigned values.
                    velocity_ = locomotion_.Velocity;
                }
                return velocity_;
            }
            set
            {
                velocity_ = value;
                // Once a velocity is assigned, automatic computation in OnUpdate stops for good,
                // because nothing sets autoVelocity_ back.
                autoVelocity_ = false;
            }
        }

        /// <summary>
        /// Returns the speed of the object in world space. This is the computed speed from the previous to current position.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public float Speed
        {
            get
            {
                if (locomotion_ != null)
                {
                    return locomotion_.Speed;
                }
                else
                {
                    return velocity_.Magnitude;
                }
            }
        }

        #endregion

        #region Bounds

        /// <summary>
        /// Returns the minimal bounding box in a local coordinate system bounding the object. The box's center corresponds to the origin of the 
        /// spatial object, so if you transform this object, you'll get the world bounding box that bounds the spatial object itself. Empty
        /// bounding box is returned if the object has no geometric object assigned or attached to it.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public AxisAlignedBox LocalBounds
        {
            get
            {
                // With a model and no collider, the model's own bounds are used directly.
                // Otherwise, the non-empty bounds of the model and the collider are merged.
                if (Model != null && Collider == null)
                {
                    return Model.Bounds;
                }
                else
                {
                    AxisAlignedBox box = AxisAlignedBox.Empty;
                    if (Model != null)
                    {
                        AxisAlignedBox b = Model.Bounds;
                        if (!b.IsEmpty)
                        {
                            box = b;
                        }
                    }
                    if (Collider != null)
                    {
                        AxisAlignedBox b = Collider.Bounds;
                        if (!b.IsEmpty)
                        {
                            if (!box.IsEmpty)
                            {
                                box.ExtendBy(b);
                            }
                            else
                            {
                                box = b;
                            }
                        }
                    }
                    return box;
                }
            }
        }

        /// <summary>
        /// Returns the minimal world space bounding box that bounds the object. 
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public Box BoundingBox
        {
            get
            {
                if (Model != null && Collider == null)
                {
                    return Model.WorldBoundingBox;
                }
                else
                {
                    AxisAlignedBox b = LocalBounds;
                    if (!b.IsEmpty)
                    {
                        return Box.FromAxisAlignedBox(b, Transformation);
                    }
                    else
                    {
                        // With no bounds, an all-zero box is returned instead of an empty one.
                        return new Box(Vector3.Zero, Matrix3.Zero, Vector3.Zero);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the minimal world space axis aligned box that bounds the object. Empty bounding box is returned if the object has
        /// no geometric object assigned or attached to it.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public AxisAlignedBox AxisAlignedBoundingBox
        {
            get
            {
                if (Model != null && Collider == null)
                {
                    return Model.WorldAxisAlignedBoundingBox;
                }
                else
                {
                    AxisAlignedBox b = LocalBounds;
                    if (!b.IsEmpty)
                    {
                        return AxisAlignedBox.Transform(b, Transformation);
                    }
                    else
                    {
                        return b;
                    }
                }
            }
        }

        #endregion

        #region Pickable

        /// <summary>
        /// Gets or sets whether or not the object is pickable by a pick query. Objects that are not pickable can not be directly selected by a mouse.
        /// This is a light-weight implementation that changes any constituent geometric objects that define the merged bounding box of the object.
        /// </summary>
        [DefaultValue(true)]
        [Browsable(false)]
        public bool Pickable
        {
            get { return pickable_; }
            set
            {
                pickable_ = value;
                if (Model != null)
                {
                    Model.Pickable = pickable_;
                }
            }
        }

        #endregion

        #region Finish

        /// <summary>
        /// Gets whether or not the <see cref="M:Engine.ObjectSystem.GameObject.Finish"/> method was invoked.
        /// </summary>
        /// <seealso cref="M:Engine.ObjectSystem.GameObject.Finish"/>
        [NonSerializable]
        [Browsable(false)]
        public bool IsFinished
        {
            get { return finished_; }
        }

        /// <summary>
        /// Sets the object as finished. Superseded by <see cref="M:Engine.ObjectSystem.GameObject.Finish"/>.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.IsFinished"/>
        [Obsolete("Use Finish()")]
        public void PendingDispose()
        {
            finished_ = true;
        }

        /// <summary>
        /// Sets the object as finished. Once the object is finished, it cannot be recovered. Special finish logic can be implemented by scripts attached to the object.
        /// </summary>
        /// <seealso cref="P:Engine.ObjectSystem.GameObject.IsFinished"/>
        public void Finish()
        {
            finished_ = true;
        }

        #endregion

        #region Load and Save

        /// <summary>
        /// Loads and initializes a game object from a prefab (.prefab) or compiled prefab (.map) file, which was created by the engine editor.
        /// Include name of the prefab in a relative path starting from the content project directory; a GUID will be assigned to the object after loading.
        /// </summary>
        /// <param name="path">Path to a prefab file (.prefab or .map).</param>
        /// <returns>Initialized game object.</returns>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="path"/> is null.</exception>
        public static GameObject Load(string path)
        {
            return Load(path, true, false);
        }

        /// <summary>
        /// Loads and initializes a game object from a prefab (.prefab) or compiled prefab (.map) file, which was created by the engine editor.
        /// Include name of the prefab in a relative path starting from the content project directory; a GUID will be assigned to the object after loading.
        /// </summary>
        /// <param name="path">Path to a prefab file (.prefab or .map).</param>
        /// <param name="raiseLoadEvent">Whether or not to raise the load events.</param>
        /// <returns>Initialized game object.</returns>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="path"/> is null.</exception>
        public static GameObject Load(string path, bool raiseLoadEvent)
        {
            return Load(path, raiseLoadEvent, false);
        }

        /// <summary>
        /// Loads and initializes a game object from a prefab (.prefab) or compiled prefab (.map) file, which was created by the engine editor.
        /// Include name of the prefab in a relative path starting from the content project directory; a GUID will be assigned to the object after loading.
        /// </summary>
        /// <param name="path">Path to a prefab file (.prefab or .map).</param>
        /// <param name="raiseLoadEvent">Whether or not to raise the load events.</param>
        /// <param name="preloadResources">When true, all assets associated with the object are preloaded. If false, then asset loading will be deferred until needed.</param>
        /// <returns>Initialized game object.</returns>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="path"/> is null.</exception>
        public static GameObject Load(string path, bool raiseLoadEvent, bool preloadResources)
        {
            GameObject result = Serializer.Deserialize(path, typeof(GameObject), Project.ReferencedAssemblies.ToArray()) as GameObject;
            if (result != null)
            {
                // The guid read from the file is replaced, so repeated loads of the same prefab
                // never share an identity.
                result.NewGuid();
                // The fresh guid is appended to the name so that objects loaded from the same
                // prefab get distinct names, for example "Crate_" followed by the guid.
                result.Name = result.Name + '_' + result.Guid.ToString();
                result.PrefabPath = path;
                if (raiseLoadEvent)
                {
                    result.RaiseLoadEvent(new LoadEventArgs(false, preloadResources));
                }
            }
            return result;
        }

        /// <summary>
        /// Loads and initializes a game object from a serialized game object stream, which was created by the engine editor.
        /// A GUID will be assigned to the object after loading.
        /// </summary>
        /// <param name="stream">Stream to load from.</param>
        /// <returns>Initialized game object.</returns>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="stream"/> is null.</exception>
        public static GameObject Load(Stream stream)
        {
            return Load(stream, true, false);
        }

        /// <summary>
        /// Loads and initializes a game object from a serialized game object stream, which was created by the engine editor.
        /// A GUID will be assigned to the object after loading.
        /// </summary>
        /// <param name="stream">Stream to load from.</param>
        /// <param name="raiseLoadEvent">Whether or not to raise the load events.</param>
        /// <returns>Initialized game object.</returns>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="stream"/> is null.</exception>
        public static GameObject Load(Stream stream, bool raiseLoadEvent)
        {
            return Load(stream, raiseLoadEvent, false);
        }

        /// <summary>
        /// Loads and initializes a game object from a serialized game object stream, which was created by the engine editor.
        /// A GUID will be assigned to the object after loading.
        /// </summary>
        /// <param name="stream">Stream to load from.</param>
        /// <param name="raiseLoadEvent">Whether or not to raise the load events.</param>
        /// <param name="preloadResources">When true, all assets associated with the object are preloaded. If false, then asset loading will be deferred until needed.</param>
        /// <returns>Initialized game object.</returns>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="stream"/> is null.</exception>
        public static GameObject Load(Stream stream, bool raiseLoadEvent, bool preloadResources)
        {
            GameObject result = Serializer.Deserialize(stream, typeof(GameObject), Project.ReferencedAssemblies.ToArray()) as GameObject;
            if (result != null)
            {
                result.NewGuid();
                result.Name = result.Name + '_' + result.Guid.ToString();
                if (raiseLoadEvent)
                {
                    result.RaiseLoadEvent(new LoadEventArgs(false, preloadResources));
                }
            }
            return result;
        }

        /// <summary>
        /// Saves the game object to a serialized object file.
        /// The file can be loaded in an engine editor.
        /// </summary>
        /// <param name="path">Path to the serialized object file.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="path"/> is null.</exception>
        public void Save(string path)
        {
            Serializer.Serialize(path, this, typeof(GameObject));
        }

        /// <summary>
        /// Saves the game object to a serialized object stream.
        /// </summary>
        /// <param name="stream">Stream to save to.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="stream"/> is null.</exception>
        public void Save(Stream stream)
        {
            Serializer.Serialize(stream, this, typeof(GameObject));
        }

        #endregion

        #region Serialization

        void ISerializable.Serialize(Serializer serializer)
        {
            XmlWriter writer = serializer.XmlWriter;
            writer.WriteAttributeString("guid", Guid.ToString());
            writer.WriteElementString("Name", Name);
            if (PrefabPath != null)
                writer.WriteElementString("PrefabPath", PrefabPath);
            else if (PrefabName != null)
                writer.WriteElementString("PrefabName", PrefabName);
            if (Tags != null)
            {
                writer.WriteStartElement("Tags");
                serializer.Write(Tags);
                writer.WriteFullEndElement();
            }
            if (ScriptPath != null)
                writer.WriteElementString("ScriptPath", ScriptPath);
            if (GroupName != null)
                writer.WriteElementString("GroupName", GroupName);
            if (Priority != 0)
                writer.WriteElementString("Priority", Priority.ToString());
            if (ParentGuid != Guid.Empty)
                writer.WriteElementString("ParentGuid", ParentGuid.ToString());
            // Local values are written instead of world values. On load, the parent guid resolves
            // them against the parent again.
            writer.WriteElementString("Position", LocalPosition.ToString());
            writer.WriteElementString("Rotation", LocalRotation.ToString());
            // Scale is written only when it differs from the unit default, and Pickable only when
            // it is false. Readers must fall back to those defaults.
            if (LocalScale != new Vector3(1, 1, 1))
                writer.WriteElementString("Scale", LocalScale.ToString());

            writer.WriteStartElement("Components");
            foreach (Component component in this.Components)
            {
                // Script components are left out of the saved component list.
                if (component != null && !(component is Script))
                {
                    writer.WriteStartElement("Component");
                    serializer.Write(component);
                    writer.WriteFullEndElement();
                }
            }
            writer.WriteEndElement();

            if (!Pickable)
                writer.WriteElementString("Pickable", Pickable.ToString());
        }

        void ISerializable.Deserialize(Serializer serializer)
        {
            XmlReader reader = serializer.XmlReader;
            string name = reader.GetAttribute("name");
            // A name attribute is accepted here, though Serialize writes the name as an element.
            // When both are present, the element is read later and wins.
            if (name != null)
                Name = name;
            string guid = reader.GetAttribute("guid");
            if (guid != null)
                Guid = new Guid(guid);

            bool skipped = false;
            // The reader can already sit on the next node after Skip, so a further Read would
            // swallow a sibling element; the skipped flag bypasses Read exactly once. The loop
            // ends at this object's own end element.
            while ((skipped || reader.Read()) && reader.NodeType != XmlNodeType.EndElement)
            {
                skipped = false;
                if (reader.NodeType != XmlNodeType.Element)
                    continue;

                switch (reader.Name)
                {
                    case "Name":
                        Name = reader.IsEmptyElement ? null : reader.ReadString();
                        break;
                    case "PrefabPath":
                        PrefabPath = reader.IsEmptyElement ? null : reader.ReadString();
                        break;
                    case "PrefabName":
                        PrefabName = reader.IsEmptyElement ? null : reader.ReadString();
                        break;
                    case "Tags":
                        Tags = reader.IsEmptyElement ? null : (string[])serializer.Read(typeof(string[]));
                        break;
                    case "ScriptPath":
                        ScriptPath = reader.IsEmptyElement ? null : reader.ReadString();
                        break;
                    case "GroupName":
                        GroupName = reader.IsEmptyElement ? null : reader.ReadString();
                        break;
                    case "Priority":
                        // An empty or malformed value makes Parse throw, and that exception ends
                        // deserialization.
                        Priority = int.Parse(reader.ReadString());
                        break;
                    case "ParentGuid":
                        ParentGuid = new Guid(reader.ReadString());
                        break;
                    case "Position":
                        LocalPosition = Vector3.Parse(reader.ReadString());
                        break;
                    case "Rotation":
                        LocalRotation = Euler.Parse(reader.ReadString());
                        break;
                    case "Scale":
                        LocalScale = Vector3.Parse(reader.ReadString());
                        break;
                    case "Components":
                        if (!reader.IsEmptyElement)
                        {
                            while (reader.Read() && reader.NodeType != XmlNodeType.EndElement)
                            {
                                if (reader.NodeType == XmlNodeType.Element && reader.Name == "Component")
                                {
                                    object component = serializer.Read(typeof(Component));
                                    if (component != null)
                                        Components.Add((Component)component);
                                }
                            }
                        }
                        break;
                    case "Pickable":
                        Pickable = bool.Parse(reader.ReadString());
                        break;
                    default:
                        // Skip moves past the whole unknown element, including its children, and
                        // leaves the reader on the following node.
                        reader.Skip();
                        skipped = true;
                        break;
                }
            }
        }

        #endregion

        #region Cloning

        /// <summary>
        /// Produces a clone of this object. Only serializable fields and properties are copied into this object.
        /// </summary>
        /// <returns>Clone of this object.</returns>
        public GameObject Clone()
        {
            string text = Engine.Framework.Serializer.SerializeToString(this, typeof(GameObject));
            // The clone is a round trip through XML, so only what ISerializable.Serialize writes
            // survives. Scripts, volatile state and velocity are not copied.
            GameObject result = (GameObject)new Engine.Framework.Serializer(typeof(GameObject), Project.ReferencedAssemblies.ToArray()).DeserializeFromString(text);
            result.NewGuid();
            result.Name = result.Name + '_' + result.Guid.ToString();
            return result;
        }

        /// <summary>
        /// Creates a new globally unique identifier (GUID) for the object, overwriting any previous GUIDs. GUIDs are useful for
        /// establishing unique relationships between the object and user-defined data.
        /// </summary>
        /// <exception cref="T:System.InvalidOperationException"><see cref="P:Engine.ObjectSystem.GameObject.HasOwner"/> is true.</exception>
        public override void NewGuid()
        {
            // A new guid is refused while the object is owned, since the world indexes its objects
            // by guid.
            if (gameWorld_ != null)
                throw new InvalidOperationException();

            if (this.gameWorld_ == null)
                base.NewGuid();
        }

        #endregion

        #region Prediction

        /// <summary>
        /// Predicts the future position of the object based upon its previous and current positions.
        /// Takes velocity into account. Locomotion overrides this implementation when attached to the object.
        /// </summary>
        public Vector3 PredictFuturePosition(float predictionTime)
        {
            if (locomotion_ != null)
                return locomotion_.PredictFuturePosition(predictionTime);
            return this.Position + this.Velocity * predictionTime;
        }

        #endregion

        #region OnNameChanged

        protected override void OnNameChanged(NameChangeEventArgs e)
        {
            foreach (Component component in this.Components)
                component.RaiseGameObjectNameChangedEvent(e);

            base.OnNameChanged(e);
        }

        #endregion

        #region OnLoad

        protected override void OnLoad(LoadEventArgs e)
        {
            base.OnLoad(e);
            this.UpdateParent();
        }

        #endregion

        #region OnUpdate

        protected override void OnUpdate(UpdateEventArgs e)
        {
            base.OnUpdate(e);

            Vector3 position = this.Position;

            // proximity sensor behavior
            if (proximitySensor_ != null)
                if (position != prevPosition_)
                    proximitySensor_.Location = position;

            // velocity computation
            if (autoVelocity_)
                velocity_ = e.TimeStep > 0 ? (position - prevPosition_) / e.TimeStep : Vector3.Zero;
            // This is stored even when velocity is set manually, so a finite difference computed
            // later starts from a fresh position.
            prevPosition_ = position;
        }

        #endregion

        #region OnCollision and Collision Event

        public event CollisionEventHandler Collision;

        private void OnCollision(CollisionEventArgs e)
        {
            foreach (Component component in this.Components)
                component.RaiseCollisionEvent(e);
            if (Collision != null)
            {
                Collision(this, e);
            }
        }

        internal void RaiseCollisionEvent(CollisionEventArgs e)
        {
            // Collisions are dropped once the object is finished, as well as during and after
            // disposal.
            if (!IsDisposed && !Disposing && !IsFinished)
                OnCollision(e);
        }

        #endregion

        #region Engine Version 1.1

        #region Helper Utilities

        private void UpdateParent()
        {
            // The spatial parent is linked only when the spatial object is already owned, since
            // unowned spatial objects are skipped until a later call.
            if (this.SpatialObject != null && this.SpatialObject.HasOwner)
            {
                GameObject parent = Parent;
                SpatialObject parentSpatialObject = parent != null ? parent.SpatialObject : null;
                this.SpatialObject.Parent = parentSpatialObject;
            }
        }

        #endregion

        #region Proximity Sensor

        /// <summary>
        /// Represents a proximity sensor for game objects. A proximity sensor can be attached to a game world
        /// to provide efficient proximity queries between objects. It is a wrapper to a proximity token
        /// with the proximity location synchronized to the position of the game object.
        /// </summary>
        public sealed class GameObjectProximitySensor : ProximitySensor<GameObject>
        {
            internal GameObjectProximitySensor(GameObject gameObject)
                : base(gameObject, gameObject.Position)
            {
            }

            /// <summary>
            /// Returns the nearest game object of the type within the radius of this game object,
            /// or null if there is none. This game object is excluded.
            /// </summary>
            public GameObject FindNearestNeighborWithinRadius(float radius, Type componentType)
            {
                return this.FindNearestNeighborWithinRadius(radius,
                    delegate(GameObject gameObject)
                    {
                        // The sensor's own object is excluded so that a query never returns the
                        // caller itself.
                        return gameObject.Components.ContainsItemOfType(componentType) && gameObject != this.Value;
                    });
            }

            /// <summary>
            /// Returns the given number of nearest game objects of the type within the
            /// radius of this game object. This game object is excluded.
            /// </summary>
            public Generics.NearestNeighborCollection<GameObject> FindNearestNeighborsWithinRadius(float radius, int count, Type componentType)
            {
                return this.FindNearestNeighborsWithinRadius(radius, count,
                    delegate(GameObject gameObject)
                    {
                        return gameObject.Components.ContainsItemOfType(componentType) && gameObject != this.Value;
                    });
            }

            /// <summary>
            /// Returns all game objects of the type within the radius of this game object.
            /// This game object is excluded.
            /// </summary>
            public Generics.NearestNeighborCollection<GameObject> FindAllNeighborsWithinRadius(float radius, Type componentType)
            {
                return this.FindAllNeighborsWithinRadius(radius,
                    delegate(GameObject gameObject)
                    {
                        return gameObject.Components.ContainsItemOfType(componentType) && gameObject != this.Value;
                    });
            }

            /// <summary>
            /// Returns the nearest game object with the group within the radius of this game object,
            /// or null if there is none. This game object is excluded.
            /// </summary>
            public GameObject FindNearestNeighborWithinRadius(float radius, string groupName)
            {
                return this.FindNearestNeighborWithinRadius(radius,
                    delegate(GameObject gameObject)
                    {
                        return gameObject.GroupName == groupName && gameObject != this.Value;
                    });
            }

            /// <summary>
            /// Returns the given number of nearest game objects with the group within the
            /// radius of this game object. This game object is excluded.
            /// </summary>
            public Generics.NearestNeighborCollection<GameObject> FindNearestNeighborsWithinRadius(float radius, int count, string groupName)
            {
                return this.FindNearestNeighborsWithinRadius(radius, count,
                    delegate(GameObject gameObject)
                    {
                        return gameObject.GroupName == groupName && gameObject != this.Value;
                    });
            }

            /// <summary>
            /// Returns all game objects with the group within the radius of this game object.
            /// This game object is excluded.
            /// </summary>
            public Generics.NearestNeighborCollection<GameObject> FindAllNeighborsWithinRadius(float radius, string groupName)
            {
                return this.FindAllNeighborsWithinRadius(radius,
                    delegate(GameObject gameObject)
                    {
                        return gameObject.GroupName == groupName && gameObject != this.Value;
                    });
            }
        }

        #endregion

        #region Particle Emitter

        /// <summary>
        /// Represents a particle emitter associated with a game object. Any particle emissions that
        /// specify the spatial object to attach to consider the spatial object of the game object.
        /// Effectively, particles are spawned in the same relative space of the host object.
        /// </summary>
        public sealed class GameObjectParticleEmitter
        {
            private GameObject gameObject_;

            internal GameObjectParticleEmitter(GameObject gameObject)
            {
                this.gameObject_ = gameObject;
            }

            /// <summary>
            /// Starts emitting a prefab with the given name. The prefab serves to define the particle effect.
            /// The prefab is emitted in the same space as the host object.
            /// </summary>
            /// <param name="name">Name of the particle effect, same as the name of the prefab.</param>
            public void Emit(string name)
            {
                if (gameObject_.GameWorld != null && gameObject_.GameWorld.ParticleSystem != null)
                {
                    if (gameObject_.SpatialObject != null)
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, gameObject_.SpatialObject);
                    }
                    else
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, gameObject_.Transformation);
                    }
                }
            }

            /// <summary>
            /// Starts emitting a prefab with the given name and a delay after which the emission begins.
            /// The prefab serves to define the particle effect.
            /// The prefab is emitted in the same space as the host object.
            /// </summary>
            /// <param name="name">Name of the particle effect, same as the name of the prefab.</param>
            /// <param name="delay">Time delay in seconds until the prefab is emitted.</param>
            public void Emit(string name, float delay)
            {
                if (gameObject_.GameWorld != null && gameObject_.GameWorld.ParticleSystem != null)
                {
                    if (gameObject_.SpatialObject != null)
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, gameObject_.SpatialObject, delay);
                    }
                    else
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, gameObject_.Transformation, delay);
                    }
                }
            }

            /// <summary>
            /// Starts emitting a prefab with the given name and a delay after which the emission begins.
            /// The prefab serves to define the particle effect.
            /// The prefab is emitted in the same space as the host object.
            /// </summary>
            /// <param name="name">Name of the particle effect, same as the name of the prefab.</param>
            /// <param name="delay">Time delay in seconds until the prefab is emitted.</param>
            /// <param name="timespan">Duration in seconds for which the prefab is emitted.</param>
            public void Emit(string name, float delay, float timespan)
            {
                if (gameObject_.GameWorld != null && gameObject_.GameWorld.ParticleSystem != null)
                {
                    if (gameObject_.SpatialObject != null)
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, gameObject_.SpatialObject, delay, timespan);
                    }
                    else
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, gameObject_.Transformation, delay, timespan);
                    }
                }
            }

            /// <summary>
            /// Starts emitting a prefab with the given name in the same space as the named spatial object
            /// in the host object. The prefab serves to define the particle effect.
            /// </summary>
            /// <param name="name">Name of the particle effect, same as the name of the prefab.</param>
            /// <param name="spatialObjectName">Name of a spatial object to spawn the prefab in.</param>
            public void Emit(string name, string spatialObjectName)
            {
                if (gameObject_.GameWorld != null && gameObject_.GameWorld.ParticleSystem != null)
                {
                    SpatialObject spatialObject = this.FindSpatialObject(spatialObjectName);
                    if (spatialObject != null)
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, spatialObject);
                    }
                    else
                    {
                        // A named spatial object that cannot be found falls back to the object's
                        // world transform.
                        gameObject_.GameWorld.ParticleSystem.Emit(name, gameObject_.Transformation);
                    }
                }
            }

            /// <summary>
            /// Starts emitting a prefab and a delay after which the emission begins,
            /// with the given name in the same space as the named spatial object
            /// in the host object. The prefab serves to define the particle effect.
            /// </summary>
            /// <param name="name">Name of the particle effect, same as the name of the prefab.</param>
            /// <param name="spatialObjectName">Name of a spatial object to spawn the prefab in.</param>
            /// <param name="delay">Time delay in seconds until the prefab is emitted.</param>
            public void Emit(string name, string spatialObjectName, float delay)
            {
                if (gameObject_.GameWorld != null && gameObject_.GameWorld.ParticleSystem != null)
                {
                    SpatialObject spatialObject = this.FindSpatialObject(spatialObjectName);
                    if (spatialObject != null)
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, spatialObject, delay);
                    }
                    else
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, gameObject_.Transformation, delay);
                    }
                }
            }

            /// <summary>
            /// Starts emitting a prefab with the given name and a delay after which the emission begins,
            /// in the same space as the named spatial object
            /// in the host object. The prefab serves to define the particle effect.
            /// </summary>
            /// <param name="name">Name of the particle effect, same as the name of the prefab.</param>
            /// <param name="spatialObjectName">Name of a spatial object to spawn the prefab in.</param>
            /// <param name="delay">Time delay in seconds until the prefab is emitted.</param>
            /// <param name="timespan">Duration in seconds for which the prefab is emitted.</param>
            public void Emit(string name, string spatialObjectName, float delay, float timespan)
            {
                if (gameObject_.GameWorld != null && gameObject_.GameWorld.ParticleSystem != null)
                {
                    SpatialObject spatialObject = this.FindSpatialObject(spatialObjectName);
                    if (spatialObject != null)
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, spatialObject, delay, timespan);
                    }
                    else
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, gameObject_.Transformation, delay, timespan);
                    }
                }
            }

            /// <summary>
            /// Starts emitting a prefab with the given name in the same space as the host object,
            /// then transforms the particle emission in this space by a relative transformation.
            /// The prefab serves to define the particle effect.
            /// </summary>
            /// <param name="name">Name of the particle effect, same as the name of the prefab.</param>
            /// <param name="transform">Transformation relative to the host object.</param>
            public void Emit(string name, AffineTransform transform)
            {
                if (gameObject_.GameWorld != null && gameObject_.GameWorld.ParticleSystem != null)
                {
                    if (gameObject_.SpatialObject != null)
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, gameObject_.SpatialObject, transform);
                    }
                    else
                    {
                        // The relative transform is applied first, followed by the object's world
                        // transform, so the offset lies in the object's space.
                        gameObject_.GameWorld.ParticleSystem.Emit(name, AffineTransform.Concat(transform, gameObject_.Transformation));
                    }
                }
            }

            /// <summary>
            /// Starts emitting a prefab with the given name and a delay after which the emission begins,
            /// in the same space as the host object,
            /// then transforms the particle emission in this space by a relative transformation.
            /// The prefab serves to define the particle effect.
            /// </summary>
            /// <param name="name">Name of the particle effect, same as the name of the prefab.</param>
            /// <param name="transform">Transformation relative to the host object.</param>
            /// <param name="delay">Time delay in seconds until the prefab is emitted.</param>
            public void Emit(string name, AffineTransform transform, float delay)
            {
                if (gameObject_.GameWorld != null && gameObject_.GameWorld.ParticleSystem != null)
                {
                    if (gameObject_.SpatialObject != null)
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, gameObject_.SpatialObject, transform, delay);
                    }
                    else
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, AffineTransform.Concat(transform, gameObject_.Transformation), delay);
                    }
                }
            }

            /// <summary>
            /// Starts emitting a prefab with the given name and a delay after which the emission begins,
            /// in the same space as the host object,
            /// then transforms the particle emission in this space by a relative transformation.
            /// The prefab serves to define the particle effect.
            /// </summary>
            /// <param name="name">Name of the particle effect, same as the name of the prefab.</param>
            /// <param name="transform">Transformation relative to the host object.</param>
            /// <param name="delay">Time delay in seconds until the prefab is emitted.</param>
            /// <param name="timespan">Duration in seconds for which the prefab is emitted.</param>
            public void Emit(string name, AffineTransform transform, float delay, float timespan)
            {
                if (gameObject_.GameWorld != null && gameObject_.GameWorld.ParticleSystem != null)
                {
                    if (gameObject_.SpatialObject != null)
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, gameObject_.SpatialObject, transform, delay, timespan);
                    }
                    else
                    {
                        gameObject_.GameWorld.ParticleSystem.Emit(name, AffineTransform.Concat(transform, gameObject_.Transformation), delay, timespan);
                    }
                }
            }

            private SpatialObject FindSpatialObject(string name)
            {
                SpatialObject result = null;
                // An empty name, a missing component or a failed lookup falls back to the object's
                // own spatial object, which may itself be null.
                if (!string.IsNullOrEmpty(name) && gameObject_.SpatialComponent != null)
                    result = gameObject_.SpatialComponent.FindAggregatedObjectByName(name);
                if (result == null)
                    result = gameObject_.SpatialObject;
                return result;
            }
        }

        #endregion

        #region Audio Player

        /// <summary>
        /// Represents an audio player associated with a game object. A sound is to be spatial when played through an
        /// audio player, treated as a point emission source collocated to the game object transformation.
        /// </summary>
        public sealed class GameObjectAudioPlayer
        {
            private GameObject gameObject_;

            internal GameObjectAudioPlayer(GameObject gameObject)
            {
                this.gameObject_ = gameObject;
            }

            /// <summary>
            /// Attempts to play a sound at the point emission source defined by the position of this game object.
            /// The sound is attenuated according to the distance to the just played source with the given distance,
            /// after which the attenuation becomes full. The priority of this sound is considered when sampling occurs.
            /// The sound must be open already.
            /// </summary>
            /// <param name="path">Path to the sound.</param>
            /// <param name="attenuationDistance">Attenuation distance for attenuating sounds.</param>
            public void Play(string path, float attenuationDistance)
            {
                // Nothing is played while the object has no world. Position is read at call time,
                // so the sound does not follow later movement.
                if (gameObject_.GameWorld != null)
                    gameObject_.GameWorld.Environment.Play(path, gameObject_.Position, attenuationDistance, 0);
            }

            /// <summary>
            /// Attempts to play a sound at the point emission source defined by the position of this game object.
            /// The sound is attenuated according to the distance to the just played source with the given distance,
            /// after which the attenuation becomes full. The given gain is applied. The priority of this sound is
            /// considered when sampling occurs.
            /// The sound must be open already.
            /// </summary>
            /// <param name="path">Path to the sound.</param>
            /// <param name="attenuationDistance">Attenuation distance for attenuating sounds.</param>
            /// <param name="gain">Gain by which to multiply the source volume.</param>
            public void Play(string path, float attenuationDistance, float gain)
            {
                if (gameObject_.GameWorld != null)
                    gameObject_.GameWorld.Environment.Play(path, gameObject_.Position, attenuationDistance, 0, gain);
            }

            /// <summary>
            /// Attempts to play a sound at the point emission source defined by the position of this game object.
            /// The sound is attenuated according to the distance to the just played source with the given distance,
            /// after which the attenuation becomes full. The given gain is applied. The priority of this sound is
            /// considered when sampling occurs.
            /// The sound must be open already.
            /// </summary>
            /// <param name="path">Path to the sound.</param>
            /// <param name="attenuationDistance">Attenuation distance for attenuating sounds.</param>
            /// <param name="gain">Gain by which to multiply the source volume.</param>
            /// <param name="priority">Relative priority of the sound source, considered when sampling occurs.</param>
            public void Play(string path, float attenuationDistance, float gain, float priority)
            {
                if (gameObject_.GameWorld != null)
                    gameObject_.GameWorld.Environment.Play(path, gameObject_.Position, attenuationDistance, 0, gain, priority);
            }
        }

        #endregion
        #endregion

    }
}
