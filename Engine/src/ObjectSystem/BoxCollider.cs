/*
 * Keeps the component's Collider in step with five geometry settings. Each setter that changes a
 * value rebuilds the collider through UpdateCollider, and while FitToModel is on, changes to the
 * game object or its model rebuild it too. UpdateCollider either derives a shape from the model's
 * geometry or builds an axis-aligned box from Center and half of Dimensions, grown by
 * SurfaceLayerDepth on every axis. Debug drawing shows only that hand-set box, in the object's
 * space.
 */
using System;
using System.ComponentModel;
using Engine.Imaging;
using Engine.Math;
using Engine.Physics;

namespace Engine.ObjectSystem
{
	public class BoxCollider : CollisionComponent
	{
		Vector3 center_ = Vector3.Zero;
		Vector3 dimensions_ = Vector3.Zero;
		bool fitToModel_ = false;
		bool bestFit_ = false;
		float surfaceLayerDepth_ = 0.0f;

		#region Properties

		[Category("Geometry")]
		public Vector3 Center
		{
			get { return center_; }
			set
			{
				// Assigning an equal value skips the rebuild, so repeated sets cost nothing.
				if (center_ != value)
				{
					center_ = value;
					UpdateCollider();
				}
			}
		}

		[Category("Geometry")]
		public Vector3 Dimensions
		{
			get { return dimensions_; }
			set
			{
				if (dimensions_ != value)
				{
					dimensions_ = value;
					UpdateCollider();
				}
			}
		}

		[Category("Geometry")]
		[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool FitToModel
		{
			get { return fitToModel_; }
			set
			{
				if (fitToModel_ != value)
				{
					fitToModel_ = value;
					UpdateCollider();
				}
			}
		}

		[Category("Geometry")]
		[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool BestFit
		{
			get { return bestFit_; }
			set
			{
				if (bestFit_ != value)
				{
					bestFit_ = value;
					UpdateCollider();
				}
			}
		}

		[Category("Geometry")]
		public float SurfaceLayerDepth
		{
			get { return surfaceLayerDepth_; }
			set
			{
				if (surfaceLayerDepth_ != value)
				{
					surfaceLayerDepth_ = value;
					UpdateCollider();
				}
			}
		}

		#endregion Properties


		#region Object Management

		protected override void OnGameObjectChanged(EventArgs e)
		{
			base.OnGameObjectChanged(e);

			// The hand-set box does not depend on the object, so only model fitting needs a
			// rebuild here.
			if (fitToModel_)
			{
				UpdateCollider();
			}
		}

		protected override void OnGameObjectModelChanged(EventArgs e)
		{
			base.OnGameObjectModelChanged(e);

			if (fitToModel_)
			{
				UpdateCollider();
			}
		}

		#endregion Object Management


		#region Debug Drawing

		protected override void OnDrawHelper(DebugDrawEventArgs e)
		{
			base.OnDrawHelper(e);

			// Drawing is skipped when fitting to the model or when the box has zero extent, the
			// same case in which UpdateCollider clears the collider.
			if (GameObject != null && !fitToModel_ && (dimensions_ * 0.5f + new Vector3(surfaceLayerDepth_, surfaceLayerDepth_, surfaceLayerDepth_)).Magnitude > 0)
			{
				Color4 color = new Color4(0.5f, 0.9f, 0.5f, 0.25f);
				// The box is built in local space with an identity basis and then moved by the
				// object's transformation.
				Box box = new Box(center_, Matrix3.Identity, dimensions_ * 0.5f + new Vector3(surfaceLayerDepth_, surfaceLayerDepth_, surfaceLayerDepth_));
				box.Transform(GameObject.Transformation);
				e.DebugDrawer.DrawBox(box.Basis, box.Center, box.HalfDimensions, color);
			}
		}

		#endregion Debug Drawing


		#region Private Methods

		private void UpdateCollider()
		{
			if (fitToModel_)
			{
				if (GameObject != null && GameObject.Model != null)
				{
					// BestFit picks a convex polyhedron instead of a box.
					Collider = Collider.FromGeometryOf(GameObject.Model, bestFit_ ? ShapeType.ConvexPolyhedron : ShapeType.Box, surfaceLayerDepth_);
				}
				else
				{
					// Fitting with no object or model leaves no collider until one of the change
					// handlers above rebuilds it.
					Collider = null;
				}
			}
			else if ((dimensions_ * 0.5f + new Vector3(surfaceLayerDepth_, surfaceLayerDepth_, surfaceLayerDepth_)).Magnitude > 0)
			{
				// Example: Center (0,0,0), Dimensions (2,4,6) and depth 0.1 give corners
				// (-1.1,-2.1,-3.1) and (1.1,2.1,3.1).
				Shape shape = new Shape(new AxisAlignedBox(center_ - (dimensions_ * 0.5f + new Vector3(surfaceLayerDepth_, surfaceLayerDepth_, surfaceLayerDepth_)), center_ + dimensions_ * 0.5f + new Vector3(surfaceLayerDepth_, surfaceLayerDepth_, surfaceLayerDepth_)));
				Collider = new Collider(GameObject != null ? GameObject.Name : null, shape);
			}
			else
			{
				Collider = null;
			}
		}

		#endregion Private Methods
	}
}
