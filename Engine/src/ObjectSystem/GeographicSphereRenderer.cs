/*
 * Draws a sphere mesh built from a radius, a slice count and a stack count, and hides the
 * inherited ModelPath from the property browser and from serialization. Each setter that changes a
 * value rebuilds GeometricObject through UpdateModel. The constructor builds nothing, so there is
 * no mesh until a setter first changes a value.
 */
using System;
using System.ComponentModel;
using Engine.Math;
using Engine.Graphics;
using Engine.Framework;

namespace Engine.ObjectSystem
{
	public class GeographicSphereRenderer : MeshRenderer
	{
		private float radius_;
		private int slices_ = 20;
		private int stacks_ = 10;

		public GeographicSphereRenderer()
		{

		}

		[NonSerializable]
		[Browsable( false )]
		new public string ModelPath
		{
			get { return base.ModelPath; }
			set { base.ModelPath = value; }
		}

		[Category( "Geometry" )]
		public float Radius
		{
			get { return radius_; }
			set
			{
				if( radius_ != value )
				{
					radius_ = value;
					UpdateModel();
				}
			}
		}

		[Category( "Geometry" )]
		public int Slices
		{
			get { return slices_; }
			set
			{
				// The value is clamped to at least 3 before the comparison, so setting 1 while
				// slices_ is already 3 does not rebuild the mesh.
				if( slices_ != System.Math.Max( value, 3 ) )
				{
					slices_ = System.Math.Max( value, 3 );
					UpdateModel();
				}
			}
		}

		[Category( "Geometry" )]
		public int Stacks
		{
			get { return stacks_; }
			set
			{
				// The value is clamped to at least 2, so assigning 0 or 1 stores 2.
				if( stacks_ != System.Math.Max( value, 2 ) )
				{
					stacks_ = System.Math.Max( value, 2 );
					UpdateModel();
				}
			}
		}

		private void UpdateModel()
		{
			GeometricObject = GeometricObject.CreateSphere( "GeographicSphereRenderer.Model",
				radius_, slices_, stacks_, Imaging.Color3.White );
		}
	}
}
