/*
 * Renders a sphere mesh that is built in code rather than loaded from a model file. Changing
 * Radius or SubdivisionLevel rebuilds the geometry from both current values. The inherited
 * ModelPath is hidden from browsing and marked non-serializable.
 */
using System;
using System.ComponentModel;

using Engine.Framework;
using Engine.Graphics;
using Engine.ObjectSystem;

namespace Engine.ObjectSystem
{
	public class SphereRenderer : MeshRenderer
	{
		float	radius_;
		/// <summary>
		/// The radius starts at 0 and no mesh is built until a property actually changes.
		/// </summary>
		int		level_	= 4;

		public SphereRenderer()
		{
		}

		[Browsable(false), NonSerializable]
		public new string ModelPath
		{
			get { return base.ModelPath; }
			set { base.ModelPath = value; }
		}

		[Category("Geometry")]
		public float Radius
		{
			get
			{
				return radius_;
			}
			set
			{
				if (radius_ != value)
				{
					radius_ = value;
					UpdateModel();
				}
			}
		}

		[Category("Geometry")]
		public int SubdivisionLevel
		{
			get
			{
				return level_;
			}
			set
			{
				// Values below 1 are clamped, so setting 0 stores 1, and the mesh is rebuilt only
				// if the clamped value differs.
				if (level_ != System.Math.Max(value, 1))
				{
					level_ = System.Math.Max(value, 1);
					UpdateModel();
				}
			}
		}

		/// <summary>
		/// Each call replaces the whole GeometricObject with a new white sphere.
		/// </summary>
		void UpdateModel()
		{
			GeometricObject = GeometricObject.CreateSphere("SphereRenderer.Model",
				radius_, level_, Imaging.Color3.White);
		}
	}
}
