/*
 * Mesh renderer that draws a flat grid on the Z axis sized by Extents, with lighting turned off
 * and the inherited model path hidden from the property browser and from serialization. While
 * Animated is true, each update derives the frame position from the frame rate and the spatial
 * object's time. Frame count, filtering and play mode are only stored here.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Engine.Graphics;
using Engine.Math;
namespace Engine.ObjectSystem
{
	///<summary></summary>
	[Category("Graphics")]
	public class SpriteRenderer : MeshRenderer
	{
		private Vector2 extents_;
		private float frameRate_ = 30f;
		private float frame_;
		private bool frameFiltering_ = false;
		private Graphics.AnimationPlayMode playMode_;
		/// <summary>
		/// Kept at least 1 by its setter.
		/// </summary>
		private int frameCount_ = 1;


        ///<summary></summary>
		public SpriteRenderer()
		{
			// Turns off the inherited Lighting setting.
			Lighting = false;
        }


        ///<summary></summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }


        ///<summary></summary>
        [Framework.NonSerializable]
        [Browsable(false)]
        public new string ModelPath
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


        ///<summary></summary>
        [Category("Geometry")]
        public Vector2 Extents
        {
            get
            {
                return extents_;
            }
            set
            {
                // The grid is rebuilt only when the extents actually change, so assigning the
                // default zero extents builds no grid.
                if(extents_ != value)
                {
                    extents_ = value;
                    UpdateModel();
                }
            }
        }


        ///<summary></summary>
        [Category("Animation")]
        public float Frame
        {
            get
            {
                return frame_;
            }
            set
            {
                // Negative frames clamp to 0; the value is not wrapped by FrameCount here.
                frame_ = System.Math.Max(value, 0f);
            }
        }


        ///<summary></summary>
        [Category("Animation")]
        public int FrameCount
        {
            get
            {
                return frameCount_;
            }
            set
            {
                frameCount_ = System.Math.Max(value, 1);
            }
        }


        ///<summary></summary>
        [Category("Animation")]
        public float FrameRate
        {
            get
            {
				return frameRate_;
            }
            set
            {
				frameRate_ = value;
            }
        }


        ///<summary></summary>
        [Category("Animation")]
		[Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool FractionalFrameFiltering
        {
            get
            {
				return frameFiltering_;
            }
            set
            {
				frameFiltering_ = value;
            }
        }


        ///<summary></summary>
        [Category("Animation")]
        public Graphics.AnimationPlayMode PlayMode
        {
            get
            {
				return playMode_;
            }
            set
            {
                playMode_ = value;
            }
        }


        ///<summary></summary>
        protected override void OnUpdate(Framework.UpdateEventArgs e)
        {
			base.OnUpdate(e);
			
			if(Animated)
			{
				// Frame is absolute time times rate rather than a per-update increment; for
				// example, 30 frames per second at time 2.5 gives frame 75.
				Frame = (frameRate_ * SpatialObject.Time);
			}
		}


        ///<summary></summary>
        private void UpdateModel()
        {
            // Replaces the geometric object with a new single-cell grid on each call.
            this.GeometricObject = GeometricObject.CreateGrid("SpriteRenderer.Model", Engine.Math.Axis.Z, extents_, 1, 1, false, Engine.Imaging.Color3.White);
        }
	}
}
