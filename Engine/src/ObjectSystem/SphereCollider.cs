using System;
using System.ComponentModel;

using Engine.Framework;
using Engine.Imaging;
using Engine.Math;
using Engine.Physics;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents a <see cref="CollisionComponent"/> whose collider is a sphere.
	/// </summary>
	public class SphereCollider : CollisionComponent
	{
		#region Instance Fields

		private Vector3 center_;
		private float radius_;
		private bool fitToModel_;
		private float surfaceLayerDepth_;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the center position of the sphere.
		/// </summary>
		/// <value>
		/// The center position of the sphere, expressed relative to the position of the owning game object.
		/// The default value is <see cref="Vector3.Zero"/>.
		/// </value>
		[Category( "Geometry" )]
		public Vector3 Center
		{
			get { return center_; }
			set
			{
				if ( center_ != value )
				{
					center_ = value;
					UpdateCollider();
				}
			}
		}

		/// <summary>
		/// Gets or sets the radius of the sphere.
		/// </summary>
		/// <value>
		/// <para>The radius of the sphere.</para>
		/// <para>The default value is 0.</para>
		/// </value>
		/// <remarks>
		/// <para>The radius of the created collider is the sum of this value and
		/// the <see cref="SurfaceLayerDepth"/> property.</para>
		/// </remarks>
		[Category( "Geometry" )]
		public float Radius
		{
			get { return radius_; }
			set
			{
				// Negative values are stored as 0, so setting -3 and then 0 counts as no change
				// and does not rebuild the collider.
				if ( radius_ != System.Math.Max( value, 0f ) )
				{
					radius_ = System.Math.Max( value, 0f );
					UpdateCollider();
				}
			}
		}

		/// <summary>
		/// Gets or sets the diameter of the sphere.
		/// </summary>
		/// <value>The dimater of the sphere.</value>
		[Browsable( false )]
		[NonSerializable()]
		public float Diameter
		{
			get { return Radius * 2.0f; }
			// Goes through Radius so the same clamping and rebuild apply; for example a diameter
			// of 4 gives a radius of 2.
			set { Radius = value * 0.5f; }
		}

		/// <summary>
		/// Gets or sets whether to automatically fit the sphere to the <see cref="GameObject"/>
		/// owning the component.
		/// </summary>
		/// <value>
		/// <para>True to automatically create a sphere that encapsulates the game object's model;
		/// otherwise, false to manually position and size the sphere.</para>
		/// <para>The default value is false.</para>
		/// </value>
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Category( "Geometry" )]
		public bool FitToModel
		{
			get { return fitToModel_; }
			set
			{
				if ( fitToModel_ != value )
				{
					fitToModel_ = value;
					UpdateCollider();
				}
			}
		}

		/// <summary>
		/// Gets or sets the depth of the surface layer.
		/// The default value is 0.0.
		/// </summary>
		/// <value>
		/// <para>The depth of the surface layer.</para>
		/// <para>The default value is 0.0.</para>
		/// </value>
		[Category( "Geometry" )]
		public float SurfaceLayerDepth
		{
			get { return surfaceLayerDepth_; }
			set
			{
				if ( surfaceLayerDepth_ != value )
				{
					surfaceLayerDepth_ = value;
					UpdateCollider();
				}
			}
		}

		#endregion

		#region Component Overrides

		protected override void OnGameObjectChanged( EventArgs e )
		{
			base.OnGameObjectChanged( e );
			// When fitting to the model, the collider depends on the owning object and its model,
			// so it is rebuilt whenever either one changes.
			if ( fitToModel_ )
				UpdateCollider();
		}

		protected override void OnGameObjectModelChanged( EventArgs e )
		{
			base.OnGameObjectModelChanged( e );
			if ( fitToModel_ )
				UpdateCollider();
		}

		protected override void OnDrawHelper( DebugDrawEventArgs e )
		{
			// Translucent green, so the collider can be seen without hiding the model.
			Color4 sphereColor = new Color4( 0.5f, 0.9f, 0.5f, 0.25f );

			base.OnDrawHelper( e );

			// Only a sphere that was sized by hand is drawn, because a fitted sphere's size comes
			// from the model and is not held in these fields.
			if ( GameObject != null && !fitToModel_ && ( radius_ + surfaceLayerDepth_ ) > 0 )
				e.DebugDrawer.DrawSphere( GameObject.Orientation, Vector3.Transform( center_,
					GameObject.Transformation ), radius_ + surfaceLayerDepth_, 18, 9, sphereColor );
		}

		#endregion

		/// <summary>
		/// Rebuilds the collider from the current settings; a sphere whose total size is zero or
		/// less yields no collider.
		/// </summary>
		private void UpdateCollider()
		{
			if ( fitToModel_ )
			{
				// Until a model is present a fitted collider cannot be built, and any earlier one
				// is cleared.
				if ( GameObject != null && GameObject.Model != null )
					Collider = Collider.FromGeometryOf( GameObject.Model, ShapeType.Sphere, surfaceLayerDepth_ );
				else
					Collider = null;
			}
			else
			{
				// The surface layer is added to the radius, for example radius 2 with depth 0.5
				// gives a sphere of 2.5; a negative depth can bring the total down to nothing.
				if ( ( radius_ + surfaceLayerDepth_ ) > 0 )
				{
					Shape shape = new Shape( new Sphere( center_, radius_ + surfaceLayerDepth_ ) );
					Collider = new Collider( ( GameObject != null ) ? GameObject.Name : null, shape );
				}
				else
					Collider = null;
			}
		}
	}
}
