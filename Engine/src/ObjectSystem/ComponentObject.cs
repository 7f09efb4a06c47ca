using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using Engine.Framework;
using Engine.Generics;
using Engine.Input;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents the base class of the objects that hold components: game objects and game
	/// worlds. The object passes its lifecycle events on to its components.
	/// </summary>
	[SerializableType]
	public abstract class ComponentObject : ComponentBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance without a name.
		/// </summary>
		protected ComponentObject()
		{
			components_ = new ComponentCollection(this);
			guid_ = Guid.NewGuid();
		}

		/// <summary>
		/// Initializes a new instance with a name.
		/// </summary>
		/// <exception cref="ArgumentNullException"><paramref name="name"/> is null.</exception>
		protected ComponentObject(string name)
			: this()
		{
			if (name == null)
				throw new ArgumentNullException("name");
			name_ = name;
		}

		#endregion

		#region Properties (public)

		/// <summary>
		/// Gets or sets the name. A rename can be cancelled by a handler of NameChanging.
		/// </summary>
		[Category("Basic")]
		public string Name
		{
			get { return name_; }
			set
			{
				if (name_ == value)
					return;
				NameChangeEventArgs e = new NameChangeEventArgs(value, name_);
				if (NameChanging != null)
					NameChanging(this, e);
				if (!e.Cancel)
				{
					name_ = value;
					OnNameChanged(e);
				}
			}
		}

		/// <summary>
		/// Gets or sets the globally unique identifier.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public Guid Guid
		{
			get { return guid_; }
			set { guid_ = value; }
		}

		/// <summary>
		/// Gets or sets the tags, or null.
		/// </summary>
		[Category("Basic")]
		public string[] Tags
		{
			get { return tags_; }
			set { tags_ = value; }
		}

		/// <summary>
		/// Gets or sets the path of the script that is compiled and attached as a component
		/// when the object loads.
		/// </summary>
		[Category("Basic")]
		public string ScriptPath
		{
			get { return scriptPath_; }
			set
			{
				if (scriptPath_ == value)
					return;
				scriptPath_ = value;
				if (IsLoaded)
				{
					UnloadScript();
					LoadScript();
				}
			}
		}

		/// <summary>
		/// Gets the script component loaded from <see cref="ScriptPath"/>, or null.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public Script Script
		{
			get { return script_; }
		}

		/// <summary>
		/// Gets the components of this object.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public ComponentCollection Components
		{
			get { return components_; }
		}

		#endregion

		#region Methods (public)

		/// <summary>
		/// Gives the object a new globally unique identifier.
		/// </summary>
		public virtual void NewGuid()
		{
			guid_ = Guid.NewGuid();
		}

		/// <summary>
		/// Detaches and disposes the script component, if any.
		/// </summary>
		public void UnloadScript()
		{
			if (script_ != null)
			{
				Script script = script_;
				script_ = null;
				components_.Remove(script);
				script.Dispose();
			}
		}

		#endregion

		#region Methods (protected)

		/// <summary>
		/// Removes and disposes the components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				script_ = null;
				while (components_.Count > 0)
				{
					Component component = components_[components_.Count - 1];
					components_.RemoveAt(components_.Count - 1);
					component.Dispose();
				}
				NameChanging = null;
				NameChanged = null;
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Event handlers (protected)

		/// <summary>
		/// Called after a component has been attached.
		/// </summary>
		protected virtual void OnComponentAdded(ComponentEventArgs e) { }

		/// <summary>
		/// Called after a component has been detached.
		/// </summary>
		protected virtual void OnComponentRemoved(ComponentEventArgs e) { }

		/// <summary>
		/// Called after a rename; raises NameChanged.
		/// </summary>
		protected virtual void OnNameChanged(NameChangeEventArgs e)
		{
			if (NameChanged != null)
				NameChanged(this, e);
		}

		/// <summary>
		/// Loads the script, then the components.
		/// </summary>
		protected override void OnLoad(LoadEventArgs e)
		{
			preloadResources_ = e.PreloadResources;
			LoadScript();
			foreach (Component component in components_.ToArray())
			{
				if (!component.IsLoaded)
					component.RaiseLoadEvent(e);
			}
		}

		protected override void OnStart(StartEventArgs e)
		{
			foreach (Component component in components_.ToArray())
			{
				if (!component.IsStarted)
					component.RaiseStartEvent(e);
			}
		}

		protected override void OnFixedUpdate(UpdateEventArgs e)
		{
			foreach (Component component in components_.ToArray())
				component.RaiseFixedUpdateEvent(e);
		}

		/// <summary>
		/// Updates the components; a component attached after the start is started first.
		/// </summary>
		protected override void OnUpdate(UpdateEventArgs e)
		{
			foreach (Component component in components_.ToArray())
			{
				if (!component.IsStarted)
					component.RaiseStartEvent();
				component.RaiseUpdateEvent(e);
			}
		}

		protected override void OnLateUpdate(UpdateEventArgs e)
		{
			foreach (Component component in components_.ToArray())
				component.RaiseLateUpdateEvent(e);
		}

		protected override void OnPreRender(RenderEventArgs e)
		{
			foreach (Component component in components_.ToArray())
				component.RaisePreRenderEvent(e);
		}

		protected override void OnRenderLayer(RenderEventArgs e)
		{
			foreach (Component component in components_.ToArray())
				component.RaiseRenderLayerEvent(e);
		}

		protected override void OnDrawHelper(DebugDrawEventArgs e)
		{
			foreach (Component component in components_.ToArray())
				component.RaiseDrawHelperEvent(e);
		}

		protected override void OnReshape(EventArgs e)
		{
			foreach (Component component in components_.ToArray())
				component.RaiseReshapeEvent();
		}

		protected override void OnButtonPressed(ButtonEventArgs e)
		{
			foreach (Component component in components_.ToArray())
				component.RaiseButtonPressedEvent(e);
		}

		protected override void OnButtonReleased(ButtonEventArgs e)
		{
			foreach (Component component in components_.ToArray())
				component.RaiseButtonReleasedEvent(e);
		}

		protected override void OnAxisChanged(AxisEventArgs e)
		{
			foreach (Component component in components_.ToArray())
				component.RaiseAxisChangedEvent(e);
		}

		#endregion

		#region Events (public)

		/// <summary>
		/// Occurs before a rename; setting Cancel keeps the old name.
		/// </summary>
		public event NameChangeEventHandler NameChanging;

		/// <summary>
		/// Occurs after a rename.
		/// </summary>
		public event NameChangeEventHandler NameChanged;

		#endregion

		#region Implementation

		/// <summary>
		/// Compiles the script of <see cref="ScriptPath"/> and attaches it. The script class is
		/// named after the script file.
		/// </summary>
		private void LoadScript()
		{
			if (script_ != null || string.IsNullOrEmpty(scriptPath_))
				return;
			Assembly assembly = AssetLoader.LoadScriptAssembly(scriptPath_);
			if (assembly == null)
				return;
			Type type = assembly.GetType(AssemblyBuilder.GetFullClassName(scriptPath_), true);
			script_ = (Script)Activator.CreateInstance(type);
			components_.Add(script_);
		}

		/// <summary>
		/// Attaches a component: a component that joins a world sees its world change around the
		/// change of owner. It is loaded when the owner is already loaded.
		/// </summary>
		private void HandleComponentAdded(Component component)
		{
			bool inWorld = IsInWorld;
			if (inWorld)
				component.RaiseGameWorldChangingEvent();
			component.SetOwner(this);
			if (inWorld)
				component.RaiseGameWorldChangedEvent();
			OnComponentAdded(new ComponentEventArgs(component));
			if (IsLoaded && !component.IsLoaded)
				component.RaiseLoadEvent(new LoadEventArgs(DesignMode, preloadResources_));
		}

		private void HandleComponentRemoved(Component component)
		{
			bool inWorld = IsInWorld;
			if (inWorld)
				component.RaiseGameWorldChangingEvent();
			component.SetOwner(null);
			if (inWorld)
				component.RaiseGameWorldChangedEvent();
			OnComponentRemoved(new ComponentEventArgs(component));
		}

		/// <summary>
		/// Gets whether the components of this object belong to a game world.
		/// </summary>
		private bool IsInWorld
		{
			get { return this is GameWorld || (this is GameObject && ((GameObject)this).GameWorld != null); }
		}

		#endregion

		#region Fields

		/// <summary>
		/// The preload flag of the last load, passed on to components attached later.
		/// </summary>
		internal bool preloadResources_;

		private readonly ComponentCollection components_;
		private string name_;
		private Guid guid_;
		private string[] tags_;
		private string scriptPath_;
		private Script script_;

		#endregion

		#region Classes

		/// <summary>
		/// The components of an object, in the order they were attached. A component is found by
		/// its type, a type it derives from, or its type name.
		/// </summary>
		public sealed class ComponentCollection : OrderedCollection<Component>
		{
			internal ComponentCollection(ComponentObject owner)
			{
				owner_ = owner;
			}

			/// <summary>
			/// Gets the first component of a type.
			/// </summary>
			/// <exception cref="KeyNotFoundException">No component is of the type.</exception>
			public Component this[Type type]
			{
				get
				{
					Component component = TryGetItemOfType(type);
					if (component == null)
						throw new KeyNotFoundException(type.Name);
					return component;
				}
			}

			/// <summary>
			/// Gets the first component of a type.
			/// </summary>
			/// <exception cref="KeyNotFoundException">No component is of the type.</exception>
			public T OfType<T>() where T : Component
			{
				return (T)this[typeof(T)];
			}

			public Component TryGetItemOfType(Type type)
			{
				return Find(type.IsInstanceOfType);
			}

			public T TryGetItemOfType<T>() where T : Component
			{
				return (T)TryGetItemOfType(typeof(T));
			}

			public bool ContainsItemOfType(Type type)
			{
				return TryGetItemOfType(type) != null;
			}

			public bool ContainsItemOfType<T>() where T : Component
			{
				return TryGetItemOfType(typeof(T)) != null;
			}

			public Component TryGetNamedItem(string name)
			{
				return Find(component => component.GetType().Name == name);
			}

			public bool ContainsNamedItem(string name)
			{
				return TryGetNamedItem(name) != null;
			}

			/// <summary>
			/// Refuses a component that is attached elsewhere or disposed.
			/// </summary>
			protected override void OnCollectionChanging(CollectionChangeEventArgs e)
			{
				if (e.Action == CollectionChangeAction.Add)
				{
					Component component = (Component)e.Element;
					if (component.Owner != null || component.IsDisposed)
						throw new InvalidOperationException();
				}
				base.OnCollectionChanging(e);
			}

			protected override void OnCollectionChanged(CollectionChangeEventArgs e)
			{
				Component component = (Component)e.Element;
				if (e.Action == CollectionChangeAction.Add)
					owner_.HandleComponentAdded(component);
				else if (component.Owner == owner_ && !Contains(component))
					owner_.HandleComponentRemoved(component);
				base.OnCollectionChanged(e);
			}

			private readonly ComponentObject owner_;
		}

		#endregion
	}
}
