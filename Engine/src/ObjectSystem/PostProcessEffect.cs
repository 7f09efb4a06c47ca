using System;
using System.ComponentModel;
using Engine.Graphics;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Post-process shader effect.
	/// </summary>
	[Category( "Graphics" )]
	public class PostProcessEffect : Component
	{
		string shaderPath_;
		string shaderTechniqueName_;
		Graphics.Shader shader_;

		/// <summary>
		/// The shader is in the scene's post-process list exactly when GameWorld and the shader are
		/// non-null and visible_ is true; every member below keeps this.
		/// </summary>
		RenderLayers layerMask_ = RenderLayers.FX;
		bool visible_ = true;

		/// <summary>
		/// Releases the unmanaged resources used by the Component and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( shader_ != null )
				{
					// Removed only when visible, because only then was it added.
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

		/// <summary>
		/// Gets or sets shader path.
		/// </summary>
		/// <value>Shader path. If value is <b>null</b> or <b>String.Empty</b> shader wont be applied. The default value is <b>null</b>.</value>
		/// <seealso cref="Engine.FileSystem.ShaderPathAttribute"/>
		[FileSystem.ShaderPath]
		[Category( "Material" )]
		[DefaultValue( null )]
		[DisplayName( "Shader" )]
		[Editor( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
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
						if( GameWorld != null && visible_ )
							GameWorld.Scene.PostProcessShaders.Remove( shader_ );
						shader_.Dispose();
						shader_ = null;
					}

					shaderPath_ = value;
					if( !string.IsNullOrEmpty( shaderPath_ ) )
					{
						shader_ = new Shader( shaderPath_ );
						// Technique and mask are kept in fields and copied onto each new shader,
						// so they survive a path change.
						shader_.TechniqueName = shaderTechniqueName_;
						shader_.LayerMask = (int)layerMask_;

						if( GameWorld != null && visible_ )
							GameWorld.Scene.PostProcessShaders.Add( shader_ );
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets shader technique name.
		/// </summary>
		/// <value>Technique name.</value>
		[Category( "Material" )]
		[DefaultValue( null )]
		[DisplayName( "ShaderTechnique" )]
		public string ShaderTechniqueName
		{
			get { return shaderTechniqueName_; }
			set
			{
				shaderTechniqueName_ = value;
				if( shader_ != null )
					shader_.TechniqueName = shaderTechniqueName_;
			}
		}

		/// <summary>
		/// Gets the shader.
		/// </summary>
		/// <value>The shader. The default value is <b>null</b>.</value>
		[Browsable( false )]
		[Framework.NonSerializable]
		public Graphics.Shader Shader
		{
			get { return shader_; }
		}

		/// <summary>
		/// Gets or sets layer mask.
		/// </summary>
		/// <value>Mask.</value>
		[Category( "Appearance" )]
		[DefaultValue( RenderLayers.FX )]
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

		/// <summary>
		/// Gets or sets a value indicating whether this object is visible.
		/// </summary>
		/// <value><b>true</b> if visible; otherwise, <b>false</b>. The default value is <b>true</b>.</value>
		[Category( "Appearance" )]
		[DefaultValue( true )]
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool Visible
		{
			get { return visible_; }
			set
			{
				if( visible_ != value )
				{
					// Removal uses the old visible_ and addition the new one; this order keeps the
					// scene list in step with the flag.
					if( GameWorld != null && shader_ != null && visible_ )
						GameWorld.Scene.PostProcessShaders.Remove( shader_ );

					visible_ = value;

					if( GameWorld != null && shader_ != null && visible_ )
						GameWorld.Scene.PostProcessShaders.Add( shader_ );
				}
			}
		}

		/// <summary>
		/// Makes this object visible.
		/// </summary>
		public void Show()
		{
			// Goes through Visible so scene list membership is updated.
			Visible = true;
		}

		/// <summary>
		/// Hide this object.
		/// </summary>
		public void Hide()
		{
			Visible = false;
		}

		/// <summary>
		/// Called when the value of the <see cref="P:Engine.ObjectSystem.Component.GameWorld"/> property is about to be changed.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnGameWorldChanging( EventArgs e )
		{
			//remove from previous scene
			if( GameWorld != null && shader_ != null && visible_ )
				GameWorld.Scene.PostProcessShaders.Remove( shader_ );

			// The removal above runs before the base call while GameWorld still refers to the old
			// world.
			base.OnGameWorldChanging( e );
		}

		/// <summary>
		/// Called when the value of the <see cref="P:Engine.ObjectSystem.Component.GameWorld"/> property was changed.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnGameWorldChanged( EventArgs e )
		{
			// After the base call GameWorld refers to the new world, which receives the shader.
			base.OnGameWorldChanged( e );

			//add to new scene
			if( GameWorld != null && shader_ != null && visible_ )
				GameWorld.Scene.PostProcessShaders.Add( shader_ );
		}
	}
}
