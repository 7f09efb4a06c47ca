/*
 * Drives a motion-blur post-process shader and keeps it in the scene's post-process list only
 * while there is a game world, a loaded shader and the component is visible. Every setter and
 * game-world event first removes the shader under the old state, changes that state, then adds it
 * under the new state. Each update sends the frame time step to the shader. Before each render it
 * sends the view-projection matrix stored from the previous frame, then stores the camera's
 * current one for the next frame.
 */
using System;
using System.ComponentModel;
using Engine.Physics;
using Engine.Graphics;
using Engine.Math;
using Engine.Framework;
using Engine.FileSystem;

namespace Engine.ObjectSystem
{
    /// <summary>
    /// Post-processing effect that blurs the image according to camera motion.
    /// </summary>
    [Category( "Effects" )]
	[GameWorldComponent()]
    public class CameraMotionBlur : Component
    {
        /// <summary>
        /// Null or empty means no shader exists; the ShaderPath setter builds the shader from this
        /// path.
        /// </summary>
        private string shaderPath_ = null;
        private string shaderTechniqueName_ = null;
        /// <summary>
        /// Copied into the shader as an int both at creation and whenever LayerMask changes.
        /// </summary>
        private RenderLayers layerMask_ = RenderLayers.PostFX;

        /// <summary>
        /// Owned by this component: created in the ShaderPath setter and disposed there on a path
        /// change or in Dispose.
        /// </summary>
        private Shader shader_;
        /// <summary>
        /// Kept at zero or above by the Strength setter, and held here so a shader created later
        /// still receives it.
        /// </summary>
        private float strength_;
        private bool visible_;
        /// <summary>
        /// Previous frame's view-projection matrix; Matrix4.Zero marks that no previous frame
        /// exists yet.
        /// </summary>
        private Matrix4 viewProjectionMatrix_;

        public CameraMotionBlur()
        {
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( shader_ != null )
                {
                    // Same condition as the matching Add, so the shader is removed only when it
                    // was registered.
                    if( GameWorld != null && visible_ )
                        GameWorld.Scene.PostProcessShaders.Remove( shader_ );
                    shader_.Dispose();
                    shader_ = null;
                }

                shaderPath_ = null;
                shaderTechniqueName_ = null;
            }

            base.Dispose( disposing );
        }

        [Editor( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        [Category( "Material" )]
        [DisplayName( "Shader" )]
        [ShaderPath]
        [DefaultValue( (string)null )]
        public string ShaderPath
        {
            get { return shaderPath_; }
            set
            {
                // Assigning the same path does nothing, so the shader is not reloaded.
                if( shaderPath_ != value )
                {
                    if( shader_ != null )
                    {
                        // The old shader is taken out of the scene before disposal, so the scene
                        // never keeps a disposed shader.
                        if( GameWorld != null && visible_ )
                            GameWorld.Scene.PostProcessShaders.Remove( shader_ );
                        shader_.Dispose();
                        shader_ = null;
                    }

                    shaderPath_ = value;

                    if( !string.IsNullOrEmpty( shaderPath_ ) )
                    {
                        shader_ = new Shader( shaderPath_ );
                        // Technique, layer mask and strength may have been set before any shader
                        // existed, so they are applied to each new shader here.
                        shader_.TechniqueName = shaderTechniqueName_;
                        shader_.LayerMask = (int)layerMask_;

                        shader_.SetParameterSingle( "Strength", strength_ );

                        if( GameWorld != null && visible_ )
                            GameWorld.Scene.PostProcessShaders.Add( shader_ );
                    }
                }
            }
        }

        [Category( "Material" )]
        [DisplayName( "ShaderTechnique" )]
        [DefaultValue( (string)null )]
        public string ShaderTechniqueName
        {
            get { return shaderTechniqueName_; }
            set
            {
                // Stored even when there is no shader, so the ShaderPath setter can apply it
                // later.
                shaderTechniqueName_ = value;
                if( shader_ != null )
                    shader_.TechniqueName = shaderTechniqueName_;
            }
        }

        [NonSerializable]
        [Browsable( false )]
        public Shader Shader
        {
            get { return shader_; }
        }

        [Category( "Appearance" )]
        [DefaultValue( RenderLayers.PostFX )]
        public RenderLayers LayerMask
        {
            get { return layerMask_; }
            set
            {
                layerMask_ = value;
                if( shader_ != null )
                    shader_.LayerMask = (int)layerMask_;
            }
        }

        [Category( "Appearance" )]
        [Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        [DefaultValue( 0.0f )]
        [TypeConverter( typeof( PercentageConverter ) )]
        [Percentage]
        public float Strength
        {
            get { return strength_; }
            set
            {
                // Negative input is clamped to 0. For example, -0.5 is stored as 0, and setting -1
                // while already at 0 changes nothing and sends no parameter.
                if( strength_ != System.Math.Max( value, 0 ) )
                {
                    strength_ = System.Math.Max( value, 0 );
                    if( shader_ != null )
                        shader_.SetParameterSingle( "Strength", strength_ );
                }
            }
        }

        [Category( "Appearance" )]
        [DefaultValue( false )]
        [Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        public bool Visible
        {
            get { return visible_; }
            set
            {
                if( visible_ != value )
                {
                    // Removal uses the old visibility and addition uses the new one, so a hidden
                    // shader is never removed and a shown one is added once per change.
                    if( GameWorld != null && shader_ != null && visible_ )
                        GameWorld.Scene.PostProcessShaders.Remove( shader_ );

                    visible_ = value;

                    if( GameWorld != null && shader_ != null && visible_ )
                        GameWorld.Scene.PostProcessShaders.Add( shader_ );
                }
            }
        }

        public void Show()
        {
            Visible = true;
        }

        public void Hide()
        {
            Visible = false;
        }

        //---------------------------------------------------------------------------
        protected override void OnGameWorldChanging( EventArgs e )
        {
            // Clearing the matrix makes the first render in the new world use the current matrix
            // as the previous one, so no blur comes from the old world's camera.
            viewProjectionMatrix_ = Matrix4.Zero;

            // Removes the shader from the current world's scene before the base handler runs.
            if( GameWorld != null && shader_ != null && visible_ )
                GameWorld.Scene.PostProcessShaders.Remove( shader_ );

            base.OnGameWorldChanging( e );
        }

        //---------------------------------------------------------------------------
        protected override void OnGameWorldChanged( EventArgs e )
        {
            base.OnGameWorldChanged( e );

            // Runs after the base handler, so GameWorld here is the world just entered.
            if( GameWorld != null && shader_ != null && visible_ )
                GameWorld.Scene.PostProcessShaders.Add( shader_ );
        }

        //---------------------------------------------------------------------------
        protected override void OnUpdate( UpdateEventArgs e )
        {
            base.OnUpdate( e );

            if( shader_ != null )
                shader_.SetParameterSingle( "TimeStep", e.TimeStep );
        }

        //---------------------------------------------------------------------------
        protected override void OnPreRender( RenderEventArgs e )
        {
            base.OnPreRender( e );

            if( shader_ != null )
            {
                //update shader parameters
                shader_.SetParameterMatrix4( "PrevViewProjection", ( viewProjectionMatrix_ != Matrix4.Zero ) ? viewProjectionMatrix_ : e.Camera.ViewProjectionMatrix );
                // Order matters: the shader gets the old matrix before it is overwritten. On the
                // first frame the stored value is zero, so previous and current are equal and the
                // result shows no motion.
                viewProjectionMatrix_ = e.Camera.ViewProjectionMatrix;
            }
        }
    }
}
