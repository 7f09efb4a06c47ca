namespace Engine.ObjectSystem
{
	/// <summary>
	/// A component that renders a lens flare.
	/// </summary>
	[System.ComponentModel.Category( "Graphics" )]
	[GameObjectComponent]
	public class LensFlareRenderer : Component
	{

		#region Fields

		// Floating fields
		Graphics.GeometricObject geomObject_;
		Graphics.Material material_;
		Graphics.LensFlare lensFlare_;

		// Source
		string spatialObjectName_;
		Graphics.SpatialObject spatialObject_;

		// Appearance
		bool visible_ = true;
		bool autoVisible_ = true;
		float dissolve_;
		bool autoDissolve_ = true;
		Graphics.RenderCategories renderCategory_ = Graphics.RenderCategories.Default;
		Graphics.RenderLayers layerMask_ = Graphics.RenderLayers.FX;
		bool depthTest_ = true;
		bool affectedByFog_ = true;

		// Material
		string colorMapPath_;
		string shaderPath_;
		string shaderTechniqueName_;
		#endregion

		#region Methods

		/// <summary>
		/// Constructor.
		/// </summary>
		public LensFlareRenderer()
		{
			lensFlare_ = new Graphics.LensFlare( "Engine.ObjectSystem.LensFlareRenderer.LensFlare" );
			lensFlare_.Enabled = visible_;

			material_ = new Graphics.Material( "Engine.ObjectSystem.LensFlareRenderer.Material" );
			// The lens flare always blends additively. Unlike the trail renderer, there is no
			// property to change the blend mode.
			material_.BlendMode = Imaging.BlendMode.Add;

			geomObject_ = new Graphics.GeometricObject( "Engine.ObjectSystem.LensFlareRenderer.GeometricObject" );
			// Lighting and tracing are switched off, and no property exposes them. No position or
			// transformation is set here.
			geomObject_.Lighting = false;
			geomObject_.Traceable = false;
			geomObject_.Visible = visible_;
			geomObject_.Dissolve = dissolve_;
			geomObject_.RenderCategory = (int)renderCategory_;
			geomObject_.LayerMask = (int)layerMask_;
			geomObject_.DepthTest = depthTest_;
			geomObject_.AffectedByFog = affectedByFog_;
			geomObject_.Materials.Add( material_ );
			// The material and the lens flare modifier belong to the geometric object. Adding it
			// to the scene draws the flare.
			geomObject_.Modifiers.Add( lensFlare_ );
		}

		/// <summary>
		/// Releases used resources.
		/// </summary>
		/// <param name="disposing">Specifies whether the method is called from user code (true) or from the runtime (false).</param>
		protected override void Dispose( bool disposing )
		{
			// Only the geometric object is disposed. The name, the spatial object and the paths
			// are only cleared.
			if( disposing )
			{
				// Dispose fields
				if( geomObject_ != null )
				{
					if( GameWorld != null )
						GameWorld.Scene.Objects.Remove( geomObject_ );
					geomObject_.Dispose();
					geomObject_ = null;
				}

				spatialObjectName_ = null;
				spatialObject_ = null;
				colorMapPath_ = null;
				shaderPath_ = null;
				shaderTechniqueName_ = null;
			}

			base.Dispose( disposing );
		}
		#endregion

		#region Properties

		/// <summary>
		/// The geometric object.
		/// </summary>
		[Framework.NonSerializable()]
		[System.ComponentModel.Browsable( false )]
		public Graphics.GeometricObject GeometricObject
		{
			get
			{
				return geomObject_;
			}
		}

		/// <summary>
		/// The material.
		/// </summary>
		[Framework.NonSerializable()]
		[System.ComponentModel.Browsable( false )]
		public Graphics.Material Material
		{
			get
			{
				return material_;
			}
		}

		/// <summary>
		/// The LensFlare modifier.
		/// </summary>
		[Framework.NonSerializable()]
		[System.ComponentModel.Browsable( false )]
		public Graphics.LensFlare LensFlare
		{
			get
			{
				return lensFlare_;
			}
		}

		#region Source

		/// <summary>
		/// Gets or sets the name of the spatial object which is tracked by the lens flare.
		/// </summary>
		[System.ComponentModel.Category( "Source" )]
		[System.ComponentModel.DisplayName( "SpatialObject" )]
		[System.ComponentModel.TypeConverter( typeof( SpatialObjectNameConverter ) )]
		public string SpatialObjectName
		{
			get
			{
				return spatialObjectName_;
			}
			set
			{
				// The name is resolved immediately because visibility, dissolve, the parent and
				// the transformation all read the cached spatial object.
				spatialObjectName_ = value;

				UpdateSpatialObject();

				UpdateParent();
				UpdateTransformation();
			}
		}
		#endregion

		#region Appearance

		/// <summary>
		/// Gets or sets whether the class is visible. <see cref="AutoVisible"/>
		/// </summary>
		[System.ComponentModel.Category( "Appearance" )]
		[System.ComponentModel.DefaultValue( true )]
		[System.ComponentModel.Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool Visible
		{
			get
			{
				return visible_;
			}
			set
			{
				// The effective visibility is combined with AutoVisible and the tracked objects,
				// so the flag alone may not show the flare.
				visible_ = value;

				UpdateVisibility();
			}
		}

		/// <summary>
		/// Gets or sets whether the visibility of the class is updated automatically to match the visibility of the game object. <see cref="Visible"/>
		/// </summary>
		[System.ComponentModel.Category( "Appearance" )]
		[System.ComponentModel.DefaultValue( true )]
		[System.ComponentModel.Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool AutoVisible
		{
			get
			{
				return autoVisible_;
			}
			set
			{
				autoVisible_ = value;

				UpdateVisibility();
			}
		}

		/// <summary>
		/// Gets or sets the dissolve amount.
		/// </summary>
		[System.ComponentModel.Category( "Appearance" )]
		[System.ComponentModel.DefaultValue( 0.0f )]
		[System.ComponentModel.Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[System.ComponentModel.TypeConverter( typeof( PercentageConverter ) )]
		[Percentage()]
		public float Dissolve
		{
			get
			{
				return dissolve_;
			}
			set
			{
				// The stored value is the component's own dissolve. With AutoDissolve, the applied
				// value is combined with the game object's and can be higher.
				dissolve_ = value;

				UpdateDissolve();
			}
		}

		/// <summary>
		/// Gets or sets whether the dissolve amount is updated automatically to match the dissolve amount of the game object. <see cref="Dissolve"/>
		/// </summary>
		[System.ComponentModel.Category( "Appearance" )]
		[System.ComponentModel.DefaultValue( true )]
		[System.ComponentModel.Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool AutoDissolve
		{
			get
			{
				return autoDissolve_;
			}
			set
			{
				autoDissolve_ = value;

				UpdateDissolve();
			}
		}

		/// <summary>
		/// Gets or sets the render category(ies).
		/// </summary>
		[System.ComponentModel.Category( "Appearance" )]
		[System.ComponentModel.DefaultValue( Graphics.RenderCategories.Default )]
		[System.ComponentModel.Editor( "Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public Graphics.RenderCategories RenderCategory
		{
			get
			{
				return renderCategory_;
			}
			set
			{
				renderCategory_ = value;

				// Stored as an int on the geometric object. Flag combinations pass through
				// unchanged.
				geomObject_.RenderCategory = (int)renderCategory_;
			}
		}

		/// <summary>
		/// Gets or sets the render layer(s).
		/// </summary>
		[System.ComponentModel.Category( "Appearance" )]
		[System.ComponentModel.DefaultValue( Graphics.RenderLayers.FX )]
		public Graphics.RenderLayers LayerMask
		{
			get
			{
				return layerMask_;
			}
			set
			{
				layerMask_ = value;

				geomObject_.LayerMask = (int)layerMask_;
			}
		}

		/// <summary>
		/// Gets or sets whether the depth test is enabled.
		/// </summary>
		[System.ComponentModel.Category( "Appearance" )]
		[System.ComponentModel.DefaultValue( true )]
		[System.ComponentModel.Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool DepthTest
		{
			get
			{
				return depthTest_;
			}
			set
			{
				depthTest_ = value;

				geomObject_.DepthTest = depthTest_;
			}
		}

		/// <summary>
		/// Gets or sets whether the object is affected by fog.
		/// </summary>
		[System.ComponentModel.Category( "Appearance" )]
		[System.ComponentModel.DefaultValue( true )]
		[System.ComponentModel.Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool AffectedByFog
		{
			get
			{
				return affectedByFog_;
			}
			set
			{
				affectedByFog_ = value;

				geomObject_.AffectedByFog = affectedByFog_;
			}
		}
		#endregion

		#region Material

		///	<summary>
		///	The path of the image used as color map.
		///	</summary>
		[System.ComponentModel.Category( "Material" )]
		[System.ComponentModel.DefaultValue( null )]
		[System.ComponentModel.DisplayName( "ColorMap" )]
		[System.ComponentModel.Editor( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[FileSystem.ImagePath()]
		public string ColorMapPath
		{
			get
			{
				return colorMapPath_;
			}
			set
			{
				colorMapPath_ = value;

				// The texture is rebuilt on every assignment, including a null or repeated path.
				material_.ColorMap = Framework.AssetBuilder.BuildTexture( colorMapPath_ );
			}
		}

		/// <summary>
		/// The path of the shader effect.
		/// </summary>
		[System.ComponentModel.Category( "Material" )]
		[System.ComponentModel.DisplayName( "Shader" )]
		[System.ComponentModel.DefaultValue( null )]
		[System.ComponentModel.Editor( "Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[FileSystem.ShaderPath()]
		public string ShaderPath
		{
			get
			{
				return shaderPath_;
			}
			set
			{
				shaderPath_ = value;

				// The stored technique name is reapplied to the new shader, so the order in which
				// path and technique are set does not matter.
				material_.Shader = shaderPath_;

				if( material_.Shader != null )
				{
					material_.Shader.TechniqueName = shaderTechniqueName_;
				}
			}
		}

		/// <summary>
		/// The name of the shader technique.
		/// </summary>
		[System.ComponentModel.Category( "Material" )]
		[System.ComponentModel.DefaultValue( null )]
		[System.ComponentModel.DisplayName( "ShaderTechnique" )]
		public string ShaderTechniqueName
		{
			get
			{
				return shaderTechniqueName_;
			}
			set
			{
				shaderTechniqueName_ = value;

				// Without a shader the name is only stored until ShaderPath creates one.
				if( material_.Shader != null )
				{
					material_.Shader.TechniqueName = shaderTechniqueName_;
				}
			}
		}

		///	<summary>
		///	The shader used by the material.
		///	</summary>
		[Framework.NonSerializable()]
		[System.ComponentModel.Browsable( false )]
		public Graphics.Shader Shader
		{
			get
			{
				return material_.Shader;
			}
		}
		#endregion

		#endregion

		#region Methods

		/// <summary>
		/// Sets the <see cref="Visible"/> property to true.
		/// </summary>
		public void Show()
		{
			Visible = true;
		}

		/// <summary>
		/// Sets the <see cref="Visible"/> property to false.
		/// </summary>
		public void Hide()
		{
			Visible = false;
		}

		/// <summary>
		/// Raises the <see cref="Component.GameWorldChanging"/> event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnGameWorldChanging( System.EventArgs e )
		{
			base.OnGameWorldChanging( e );

			// Remove object from old game world
			if( GameWorld != null )
			{
				GameWorld.Scene.Objects.Remove( geomObject_ );
			}
		}

		/// <summary>
		/// Raises the <see cref="Component.GameWorldChanged"/> event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnGameWorldChanged( System.EventArgs e )
		{
			// Insert object to new game world
			if( GameWorld != null )
			{
				// The object is inserted before parenting, and the base event is raised last so
				// handlers see the final state.
				GameWorld.Scene.Objects.Add( geomObject_ );
			}

			UpdateParent();
			UpdateTransformation();

			base.OnGameWorldChanged( e );
		}

		/// <summary>
		/// Raises the <see cref="Component.GameObjectChanged"/> event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnGameObjectChanged( System.EventArgs e )
		{
			base.OnGameObjectChanged( e );

			// The named sub-object is looked up again for the new game object before the parent is
			// rebuilt.
			UpdateSpatialObject();
			UpdateParent();
			UpdateTransformation();

			if( autoVisible_ )
			{
				UpdateVisibility();
			}

			if( autoDissolve_ )
			{
				UpdateDissolve();
			}
		}

		/// <summary>
		/// Raises the <see cref="Component.GameObjectSpatialObjectChanged"/> event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnGameObjectSpatialObjectChanged( System.EventArgs e )
		{
			base.OnGameObjectSpatialObjectChanged( e );

			// A new spatial object on the game object changes both the parent and which
			// sub-objects can be found by name.
			UpdateSpatialObject();
			UpdateParent();
			UpdateTransformation();

			if( autoVisible_ )
			{
				UpdateVisibility();
			}

			if( autoDissolve_ )
			{
				UpdateDissolve();
			}
		}

		/// <summary>
		/// Raises the <see cref="Component.Load"/> event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnLoad( LoadEventArgs e )
		{
			// Raise base event
			base.OnLoad( e );

			// Preload resources
			if( e.PreloadResources && Graphics.Renderer.Current != null )
			{
				Graphics.Renderer.Current.UploadMap( material_.ColorMap );
				Graphics.Renderer.Current.UploadShader( material_.Shader );
			}
		}

		/// <summary>
		/// Raises the <see cref="Component.LateUpdate"/> event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnLateUpdate( Framework.UpdateEventArgs e )
		{
			base.OnLateUpdate( e );

			// The game object's visibility and dissolve are polled every frame while the automatic
			// modes are on.
			if( autoVisible_ )
			{
				UpdateVisibility();
			}

			if( autoDissolve_ )
			{
				UpdateDissolve();
			}

			if( spatialObject_ != null || ( GameObject != null && GameObject.SpatialObject == null ) )
			{
				UpdateTransformation();
			}
		}

		#region Object

		/// <summary>
		/// Updates the spatial object.
		/// </summary>
		void UpdateSpatialObject()
		{
			// Resolves to null when the name is null or empty, when there is no game object, or
			// when it has no spatial component.
			spatialObject_ = ( ( !string.IsNullOrEmpty( spatialObjectName_ ) ) && ( GameObject != null ) && ( GameObject.SpatialComponent != null ) ) ? GameObject.SpatialComponent.FindAggregatedObjectByName( spatialObjectName_ ) : null;
		}

		/// <summary>
		/// Updates the parent.
		/// </summary>
		void UpdateParent()
		{
			// Parented to the game object's spatial object only while in a world and attached.
			// Otherwise the parent is null.
			geomObject_.Parent = ( ( GameWorld != null ) && ( GameObject != null ) ) ? GameObject.SpatialObject : null;
		}

		/// <summary>
		/// Updates the transformation matrix.
		/// </summary>
		void UpdateTransformation()
		{
		}

		/// <summary>
		/// Updates the visibility.
		/// </summary>
		void UpdateVisibility()
		{
			bool enabled = visible_;
			// AutoVisible can only hide the flare. Visible false always hides it, and without a
			// game object or model the own flag alone decides.
			if( autoVisible_ && ( GameObject != null ) && ( GameObject.Model != null ) )
			{
				enabled = enabled && GameObject.Model.Visible;
			}
			// This is gated by AutoDissolve: a hidden named null object hides the flare.
			if( autoDissolve_ && spatialObject_ is Graphics.NullObject )
			{
				enabled = enabled && ( spatialObject_ as Graphics.NullObject ).Visible;
			}

			geomObject_.Visible = enabled;
			// The modifier is disabled together with the geometric object. Unlike the trail
			// renderer, no reset happens on hiding.
			lensFlare_.Enabled = enabled;
		}

		/// <summary>
		/// Updates the dissolve amount applied to the sub component.
		/// </summary>
		void UpdateDissolve()
		{
			float dissolve = dissolve_;

			// The dissolves combine as 1 - (1 - own) * (1 - other). For example, own 0.5 and game
			// object 0.2 give 0.6. A value of 1 on either side gives 1.
			if( autoDissolve_ && ( GameObject != null ) && ( GameObject.GeometricObject != null ) )
			{
				dissolve = 1.0f - ( 1.0f - dissolve_ ) * ( 1.0f - GameObject.GeometricObject.Dissolve );
			}

			// A named geometric sub-object's dissolve replaces the game object's in the formula
			// rather than adding to it.
			if( autoDissolve_ && spatialObject_ is Graphics.GeometricObject )
			{
				dissolve = 1.0f - ( 1.0f - dissolve_ ) * ( 1.0f - ( spatialObject_ as Graphics.GeometricObject ).Dissolve );
			}

			geomObject_.Dissolve = dissolve;
		}
		#endregion
		#endregion
	}
}
