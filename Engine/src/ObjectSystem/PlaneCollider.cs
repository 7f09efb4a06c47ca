using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents a plane collider.
	/// </summary>
	public class PlaneCollider : CollisionComponent
	{
		/// <summary>
		/// By default the plane is the Y axis through the origin.
		/// </summary>
		Math.Axis axis_ = Math.Axis.Y;
		float offset_;
		bool fitToModel_;
		float surfaceLayerDepth_;

		/// <summary>
		/// Gets or sets the axis of the plane.
		/// </summary>
		[Category("Geometry")]
		public Math.Axis Axis
		{
			get { return axis_; }
			set
			{
				// Setting the same value again does not rebuild; every real change replaces
				// Collider with a new instance.
				if( axis_ != value )
				{
					axis_ = value;
					UpdateCollider();
				}
			}
		}

		/// <summary>
		/// Gets or sets the offset from the origin.
		/// </summary>
		[Category("Geometry")]
		public float Offset
		{
			get { return offset_; }
			set
			{
				if( offset_ != value )
				{
					offset_ = value;
					UpdateCollider();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether to fit automatically to the model bounds.
		/// </summary>
		[Category( "Geometry" )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool FitToModel
		{
			get { return fitToModel_; }
			set
			{
				if( fitToModel_ != value )
				{
					fitToModel_ = value;
					UpdateCollider();
				}
			}
		}

		/// <summary>
		/// Gets or sets the depth of the surface layer.
		/// </summary>
		[Category( "Geometry" )]
		public float SurfaceLayerDepth
		{
			get { return surfaceLayerDepth_; }
			set
			{
				if( surfaceLayerDepth_ != value )
				{
					surfaceLayerDepth_ = value;
					UpdateCollider();
				}
			}
		}

		/// <summary>
		/// Raises the OnGameObjectChanged event.
		/// </summary>
		/// <param name="e">The arguments for the event.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = StringHelper.Methods.Events)]
		protected override void OnGameObjectChanged( EventArgs e )
		{
			base.OnGameObjectChanged( e );

			// Only a fitted collider is rebuilt here; a manual plane is rebuilt only when a
			// geometry property is set.
			if( fitToModel_ )
				UpdateCollider();
		}

		/// <summary>
		/// Raises the OnGameObjectModelChanged event.
		/// </summary>
		/// <param name="e">The arguments for the event.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = StringHelper.Methods.Events)]
		protected override void OnGameObjectModelChanged( EventArgs e )
		{
			base.OnGameObjectModelChanged( e );

			if( fitToModel_ )
				UpdateCollider();
		}

		/// <summary>
		/// Updates the collider.
		/// </summary>
		/// <remarks>
		/// Updates the geometry and other properties depending on the geometry,
		/// including the surface layer.
		/// </remarks>
		void UpdateCollider()
		{
			// While fitting, Axis and Offset are ignored. Otherwise the plane distance is Offset
			// plus SurfaceLayerDepth, so an offset of 2 with a depth of 0.5 places the plane at
			// 2.5 along the axis.
			if( fitToModel_ )
			{
				// Without a game object, or with only the null model, there is nothing to fit, so
				// the collider is removed.
				if( GameObject != null && GameObject.Model != Engine.Graphics.NullObject.Instance )
					Collider = Physics.Collider.FromGeometryOf( GameObject.Model, Physics.ShapeType.Plane, surfaceLayerDepth_ );
				else
					Collider = null;
			}
			else
			{
				// create a new shape
				var shape = new Physics.Shape( new Math.Plane( Math.Vector3.FromAxis( axis_ ), offset_ + surfaceLayerDepth_ ) );

				// create a new collider
				Collider = new Physics.Collider( GameObject != null ? GameObject.Name : null, shape );
			}
		}
	}
}
