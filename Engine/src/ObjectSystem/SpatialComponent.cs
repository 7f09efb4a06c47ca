using System;

using Engine.Framework;
using Engine.Graphics;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Provides the base class from which all spatial components derive.
	/// </summary>
	/// <remarks>
	/// This class is <b>abstract</b>. That is, no objects of this class can be
	/// allocated directly. You must derive from this class to create new classes.
	/// </remarks>
	[System.ComponentModel.Category("Graphics")]
	[GameObjectComponent()]
	public abstract class SpatialComponent : Component
	{
		/// <summary>
		/// Cache of the spatial object; the three animation fields below mirror its settings so
		/// that values set while no object is bound survive and are pushed onto the next object
		/// assigned.
		/// </summary>
		private SpatialObject spatialObject_ = null;

		private bool animated_ = false;
		private float timeOffset_ = (float)0.0;
		private float timeScaleFactor_ = (float)1.0;

		/// <summary>
		/// Occurs when the <i>SpatialObject</i> property value changes.
		/// </summary>
		public event EventHandler SpatialObjectChanged = null;

		/// <summary>
		/// Releases all resources used by this <b>SpatialComponent</b>.
		/// </summary>
		/// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only the reference is dropped here; disposing the object itself is left to the
				// derived class that owns it.
				spatialObject_ = null;
				SpatialObjectChanged = null;
			}
			base.Dispose(disposing);
		}

		#region Properties

		/// <summary>
		/// Gets the component's spatial object. This value can be <b>null</b>.
		/// </summary>
		[NonSerializable()]
		[System.ComponentModel.Browsable(false)]
		public SpatialObject SpatialObject
		{
			get { return spatialObject_; }
			protected set
			{
				// Assigning null only clears the reference; the cached animation settings stay as
				// they are and are reapplied to the next non-null object.
				spatialObject_ = value;
				if (spatialObject_ != null)
				{
					// The name follows the game object's name; with no game object yet, the object
					// keeps its own name until OnGameObjectChanged syncs it.
					if (GameObject != null)
						spatialObject_.Name = GameObject.Name;
					spatialObject_.Animated = animated_;
					spatialObject_.TimeOffset = timeOffset_;
					spatialObject_.TimeScaleFactor = timeScaleFactor_;
				}
			}
		}

		/// <summary>
		/// Gets or sets whether to animate the component. Not all component type support animation.
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.ComponentModel.Category("Animation")]
		public bool Animated
		{
			get
			{
				// The bound object wins over the cached value, so a change made directly on the
				// object is copied back here and kept if the object is later replaced.
				if (spatialObject_ != null)
					animated_ = spatialObject_.Animated;
				return animated_;
			}
			set
			{
				animated_ = value;
				if (spatialObject_ != null)
					spatialObject_.Animated = animated_;
			}
		}

		/// <summary>
		/// Gets or sets the offset of the timer inside the loaded animation given in seconds.
		/// Almost all animations are defined inside a timeframe starting a 0.0 and ending
		/// at the first second, second etc. By setting this value to 12.5 the timefram shifts
		/// to the 12.5 and 13.5 second etc. Applying this value will shift the current animation.
		/// </summary>
		[System.ComponentModel.Category("Animation")]
		[System.ComponentModel.DefaultValue(0.0f)]
		public float TimeOffset
		{
			get
			{
				// Same read-back rule as Animated: the live object's offset refreshes the cache
				// before returning.
				if (spatialObject_ != null)
					timeOffset_ = spatialObject_.TimeOffset;
				return timeOffset_;
			}
			set
			{
				timeOffset_  = value;
				if (spatialObject_ != null)
					spatialObject_.TimeOffset = timeOffset_;
			}
		}

		/// <summary>
		/// Gets or sets the time scale factor that governs the speed of the time progression
		/// during an animation. It is - obviously - a constant factor that applies all the time.
		/// For example a factor of <i>2.0</i> means that the animation plays doube as fast,
		/// a factor of <i>0.5</i> means playback at half speed.
		/// </summary>
		[System.ComponentModel.Category("Animation")]
		[System.ComponentModel.DefaultValue(1.0f)]
		public float TimeScaleFactor
		{
			get
			{
				// Same read-back rule: the live object's factor refreshes the cache, so 2.0 set on
				// the object is what the next object will receive.
				if (spatialObject_ != null)
					timeScaleFactor_ = spatialObject_.TimeScaleFactor;
				return timeScaleFactor_;
			}
			set
			{
				timeScaleFactor_ = value;
				if (spatialObject_ != null)
					spatialObject_.TimeScaleFactor = timeScaleFactor_;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns a <b>SpatialObject</b> that is part (joint, edge, null object, light, camera) of this
		/// object's <i>SpatialObject</i> and whose name matches the parameter <i>name</i>.
		/// If no such aggregated object is found, the return value is <b>null</b>.
		/// </summary>
		public SpatialObject FindAggregatedObjectByName(string name)
		{
			// Only joints of a rigged object, or null objects, lights and cameras of an aggregate,
			// are searched; any other type of object, or no object, yields null. The first match
			// wins when names repeat.
			if (spatialObject_ is RiggedObject)
			{
				RiggedObject rObject = (RiggedObject)spatialObject_;
				foreach (Joint joint in rObject.Joints)
				{
					if (joint.Name == name)
						return joint;
				}
			}
			else if (spatialObject_ is Aggregate)
			{
				Aggregate aggregate = (Aggregate)spatialObject_;
				foreach (NullObject obj in aggregate.Objects)
				{
					if (obj.Name == name)
						return obj;
				}
				foreach (Light light in aggregate.Lights)
				{
					if (light.Name == name)
						return light;
				}
				foreach (Camera camera in aggregate.Cameras)
				{
					if (camera.Name == name)
						return camera;
				}
			}
			return null;
		}

		/// <summary>
		/// Raises the <see cref="Engine.ObjectSystem.Component.GameObjectChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnGameObjectChanged(EventArgs e)
		{
			base.OnGameObjectChanged(e);
			// Renames the bound object when the component moves to another game object, since the
			// setter only syncs at assignment time.
			if (spatialObject_ != null && GameObject != null)
				spatialObject_.Name = GameObject.Name;
		}

		/// <summary>
		/// Raises the <see cref="Engine.ObjectSystem.Component.GameObjectNameChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="NameChangeEventArgs"/> that contains the event data.</param>
		protected override void OnGameObjectNameChanged(NameChangeEventArgs e)
		{
			base.OnGameObjectNameChanged(e);
			if (spatialObject_ != null && GameObject != null)
				spatialObject_.Name = GameObject.Name;
		}

		/// <summary>
		/// Raises the <see cref="SpatialObjectChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
		protected virtual void OnSpatialObjectChanged(EventArgs e)
		{
			if (SpatialObjectChanged != null)
				SpatialObjectChanged(this, e);
		}

		/// <summary>
		/// Raises the <see cref="SpatialObjectChanged"/> event.
		/// </summary>
		protected void RaiseSpatialObjectChangedEvent()
		{
			// Suppressed while disposing so that clearing the model in Dispose notifies no
			// handlers.
			if (!IsDisposed && !Disposing)
				OnSpatialObjectChanged(EventArgs.Empty);
		}

		#endregion
	}
}
