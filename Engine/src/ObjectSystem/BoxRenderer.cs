/*
 * Makes a mesh renderer draw a box sized by Dimensions, and hides the inherited model path from
 * the editor and from serialization.
 */
using System;
using System.ComponentModel;
using Engine.FileSystem;
using Engine.Framework;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Math;

namespace Engine.ObjectSystem
{
	public class BoxRenderer : MeshRenderer
	{
		Vector3 dimensions_;

		public BoxRenderer()
		{
		}

		#region Properties

		[NonSerializable]
		[Browsable( false )]
		public new String ModelPath
		{
			get
			{
				return base.ModelPath;
			}
			set
			{
				base.ModelPath = value;
			}
		}

		[Category( "Geometry" )]
		public Vector3 Dimensions
		{
			get
			{
				return dimensions_;
			}
			set
			{
				// Only a changed size rebuilds the box geometry. No box exists until Dimensions is
				// first set to something other than its default.
				if( dimensions_ != value )
				{
					dimensions_ = value;
					UpdateModel();
				}
			}
		}

		#endregion
		#region Methods

		private void UpdateModel()
		{
			GeometricObject = GeometricObject.CreateBox( "BoxRenderer.Model", dimensions_, Color3.White );
		}

		#endregion
	}
}
