/*
 * Builds a flat, single-cell grid mesh facing Z, sized by Extents, and keeps its first material in
 * step with the color, color map and double-sided settings. UpdateModel rebuilds the mesh and
 * reapplies those settings, so it runs in the constructor and whenever Extents changes. The
 * material setters write straight to the current mesh's first material, which UpdateModel
 * guarantees exists. When animated, OnUpdate drives Frame from the spatial object's time; frame
 * count, filtering and loop mode are kept as plain values in this class.
 */
using System;
using System.ComponentModel;
using Engine;
using Engine.Math;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Framework;
using Engine.FileSystem;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// An animated fixed viewpoint one-sided rectangle.
	/// </summary>
	public class Sprite : MeshRenderer
	{
		Vector2 extents_ = new Vector2( 1, 1 );
		Color3 color_ = Color3.White;
		string colorMapPath_;
		bool doubleSided_;

		int frameCount_ = 1;
		float frameRate_ = 30; // fps
		float frame_;
		bool frameFiltering_;
		LoopMode loopMode_;

		////////////
		// Public //
		////////////

		public Sprite()
		{
			this.Lighting = false;

			UpdateModel();
		}

		/// <summary>
		/// Hides the inherited ModelPath from the editor and from serialization, because the mesh
		/// here always comes from UpdateModel.
		/// </summary>
		[Browsable( false )]
		[NonSerializable()]
		public new string ModelPath
		{
			get { return base.ModelPath; }
			set { base.ModelPath = value; }
		}

		[Category( "Model" )]
		public Vector2 Extents
		{
			get { return extents_; }
			set
			{
				// Rebuilding only on a real change avoids recreating the grid when an equal value
				// is assigned.
				if( extents_ != value )
				{
					extents_ = value;
					UpdateModel();
				}
			}
		}

		[Category( "Material" )]
		public Color3 Color
		{
			get { return color_; }
			set
			{
				color_ = value;
				this.GeometricObject.Materials[ 0 ].DiffuseColor = color_;
			}
		}

		[Editor( "Gde.Controls.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
				 "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[ImagePath()]
		[Category( "Material" )]
		[DisplayName( "ColorMap" )]
		public string ColorMapPath
		{
			get { return colorMapPath_; }
			set
			{
				colorMapPath_ = value;
				this.GeometricObject.Materials[ 0 ].ColorMap = AssetBuilder.BuildTexture( colorMapPath_ );
			}
		}

		[Editor( "Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
				 "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Category( "Material" )]
		public bool DoubleSided
		{
			get { return doubleSided_; }
			set
			{
				doubleSided_ = value;
				this.GeometricObject.Materials[ 0 ].DoubleSided = doubleSided_;
			}
		}

		[Category( "Animation" )]
		public float Frame
		{
			get { return frame_; }
			// Negative values clamp to zero, so -2.5 becomes 0.
			set { frame_ = System.Math.Max( value, 0 ); }
		}

		[Category( "Animation" )]
		public int FrameCount
		{
			get { return frameCount_; }
			// At least one frame is kept, so 0 or any negative value becomes 1.
			set { frameCount_ = System.Math.Max( value, 1 ); }
		}

		[Category( "Animation" )]
		public float FrameRate
		{
			get { return frameRate_; }
			set { frameRate_ = value; }
		}

		[Editor( "Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
				 "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[Category( "Animation" )]
		public bool FractionalFrameFiltering
		{
			get { return frameFiltering_; }
			set { frameFiltering_ = value; }
		}

		[Category( "Animation" )]
		public LoopMode LoopMode
		{
			get { return loopMode_; }
			set { loopMode_ = value; }
		}

		///////////////
		// Protected //
		///////////////

		protected override void OnUpdate( UpdateEventArgs e )
		{
			base.OnUpdate( e );

			if( this.Animated )
			{
				// Frame is rate times elapsed time, e.g. 30 fps at 2.5 s gives frame 75; it is not
				// wrapped by FrameCount here.
				this.Frame = frameRate_ * this.SpatialObject.Time;
			}
		}

		/////////////
		// Private //
		/////////////

		void UpdateModel()
		{
			// Each call replaces the whole geometric object, so settings made on the old material
			// are lost unless they are reapplied below.
			this.GeometricObject = GeometricObject.CreateGrid( "Sprite.Model",
						Axis.Z, extents_, 1, 1, false, Color3.White );

			// Guarantees a material at index 0, which every material setter indexes directly.
			if( this.GeometricObject.Materials.Count == 0 )
				this.GeometricObject.Materials.Add( new Material( "Sprite.Material" ) );

			this.GeometricObject.Materials[ 0 ].DiffuseColor = color_;
			this.GeometricObject.Materials[ 0 ].DoubleSided = doubleSided_;

			// The color map is only built for a non-empty path; otherwise the new material keeps
			// its own default.
			if( colorMapPath_ != null && colorMapPath_.Length > 0 )
				this.GeometricObject.Materials[ 0 ].ColorMap = AssetBuilder.BuildTexture( colorMapPath_ );
		}
	}
}
