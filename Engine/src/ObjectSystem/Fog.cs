/*
 * Abstract world-level fog component that stores a fog color, mid grey by default, and calls the
 * overridable OnColorChanged hook when that color changes.
 */
using System;
using System.ComponentModel;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Math;
namespace Engine.ObjectSystem
{
	///<summary></summary>
	[GameWorldComponent]
	[Category("Graphics")]
	public abstract class Fog : Component
	{
        private Engine.Imaging.Color3 color_ = new Engine.Imaging.Color3(.5f, .5f, .5f);


		///<summary></summary>
		protected Fog()
		{
		}


        ///<summary></summary>
        [Category("Color")]
        public Engine.Imaging.Color3 Color
        {
            get
            {
                return color_;
            }
            set
            {
                // Equal assignments are ignored, so OnColorChanged runs only on an actual change.
                if(color_ != value)
                {
                    color_ = value;
                    OnColorChanged(EventArgs.Empty);
                }
            }
        }


        ///<summary></summary>
        protected virtual void OnColorChanged(EventArgs e)
        {
        }
	}
}
