namespace Engine.ObjectSystem
{
	/// <summary>
	/// A component that renders a trail particle.
	/// </summary>
	[System.ComponentModel.Category( "Graphics" )]
	[GameObjectComponent]
	public class TrailRenderer : Component
	{

		#region Fields

		Graphics.GeometricObject geomObject_;
		Graphics.Material material_;
		Graphics.Trail trail_;

		// Shape
		float fadeInDuration_;
		float fadeOutDuration_ = 1;
		float width_ = 1;
		float minVertexDistance_ = 1;

		// Source
		string spatialObjectName_;
		Graphics.SpatialObject spatialObject_;
		Math.Vector3 offset_;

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
		Imaging.BlendMode blendMode_ = Imaging.BlendMode.Over;
		string colorMapPath_;
		string shaderPath_;
		string shaderTechniqueName_;
		#endregion

		#region Methods

		///	<summary>
		///	Constructor.
		///	</summary>
		public TrailRenderer()
		{
			// Push every field default into the trail, material and geometric object so they match
			// the properties before any setter runs. Property setters only forward later changes
			// and never re-sync the rest.
			trail_ = new Graphics.Trail( "Engine.ObjectSystem.TrailRenderer.Trail" );
			trail_.FadeInDuration = fadeInDuration_;
			trail_.FadeOutDuration = fadeOutDuration_;
			trail_.Width = width_;
			trail_.MinVertexDistance = minVertexDistance_;
			trail_.Enabled = visible_;

			material_ = new Graphics.Material( "Engine.ObjectSystem.TrailRenderer.Material" );
			material_.BlendMode = blendMode_;

			geomObject_ = new Graphics.GeometricObject( "Engine.ObjectSystem.TrailRenderer.GeometricObject" );
			geomObject_.Position = offset_;
			// Lighting and tracing are switched off here and no property exposes them, so they
			// stay off for the life of the component.
			geomObject_.Lighting = false;
			geomObject_.Traceable = false;
			geomObject_.Visible = visible_;
			geomObject_.Dissolve = dissolve_;
			geomObject_.RenderCategory = (int)renderCategory_;
			geomObject_.LayerMask = (int)layerMask_;
			geomObject_.DepthTest = depthTest_;
			geomObject_.AffectedByFog = affectedByFog_;
			// The material and the trail modifier become part of the geometric object. Adding that
			// one object to the scene is enough to draw the trail.
			geomObject_.Materials.Add( material_ );
			geomObject_.Modifiers.Add( trail_ );
		}

		///	<summary>
		///	Releases used resources.
		///	</summary>
		///	<param name="disposing">Specifies whether the method is called from user code (true) or from the runtime (false).</param>
		protected override void Dispose( bool disposing )
		{
			// Only the geometric object is disposed. The name, the spatial object and the paths
			// are just cleared so they no longer hold references.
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

		///	<summary>
		///	The geometric object.
		///	</summary>
		[Framework.NonSerializable()]
		[System.ComponentModel.Browsable( false )]
		public Graphics.GeometricObject GeometricObject
		{
			get
			{
				return geomObject_;
			}
		}

		///	<summary>
		///	The material.
		///	</summary>
		[Framework.NonSerializable()]
		[System.ComponentModel.Browsable( false )]
		public Graphics.Material Material
		{
			get
			{
				return material_;
			}
		}

		///	<summary>
		///	The trail modifier.
		///	</summary>
		[Framework.NonSerializable()]
		[System.ComponentModel.Browsable( false )]
		public Graphics.Trail Trail
		{
			get
			{
				return trail_;
			}
		}

		#region Shape

		/// <summary>
		/// Gets or sets how long it takes for the trail to reach its maximum intensity.
		/// </summary>
		[System.ComponentModel.Category( "Shape" )]
		public float FadeInDuration
		{
			get
			{
				return fadeInDuration_;
			}
			set
			{
				// Negative values are clamped to 0, so a fade-in duration of 0 makes the trail
				// appear at full intensity at once.
				fadeInDuration_ = System.Math.Max( value, 0 );

				trail_.FadeInDuration = fadeInDuration_;
			}
		}

		/// <summary>
		/// Gets or sets how long it takes for the trail to decay completly.
		/// </summary>
		[System.ComponentModel.Category( "Shape" )]
		public float FadeOutDuration
		{
			get
			{
				return fadeOutDuration_;
			}
			set
			{
				// Negative values are clamped to 0. The clamped value is what the getter returns
				// afterwards, so -2 reads back as 0.
				fadeOutDuration_ = System.Math.Max( value, 0 );

				trail_.FadeOutDuration = fadeOutDuration_;
			}
		}

		/// <summary>
		/// Gets or sets the trail width.
		/// </summary>
		[System.ComponentModel.Category( "Shape" )]
		public float TrailWidth
		{
			get
			{
				return width_;
			}
			set
			{
				// A negative width is clamped to 0, which draws no visible trail.
				width_ = System.Math.Max( value, 0 );

				trail_.Width = width_;
			}
		}

		/// <summary>
		/// Gets or sets the minimal distance between subsequent trail vertices.
		/// </summary>
		[System.ComponentModel.Category( "Shape" )]
		public float MinVertexDistance
		{
			get
			{
				return minVertexDistance_;
			}
			set
			{
				// Clamped to 0, so a negative value means vertices are not thinned out by distance
				// at all.
				minVertexDistance_ = System.Math.Max( value, 0 );

				trail_.MinVertexDistance = minVertexDistance_;
			}
		}

		#endregion

		#region Source

		/// <summary>
		/// Gets or sets the name of the spatial object which is tracked by the trail.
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
				// The name is resolved again right away, because the cached spatial object, the
				// parent and the transformation all depend on it.
				spatialObjectName_ = value;

				UpdateSpatialObject();

				UpdateParent();
				UpdateTransformation();
			}
		}

		///	<summary>
		///	The position offset.
		///	</summary>
		[System.ComponentModel.Category( "Source" )]
		public Math.Vector3 Offset
		{
			get
			{
				return offset_;
			}
			set
			{
				// A stored offset has no effect until the transformation is rebuilt, so the setter
				// does that at once.
				offset_ = value;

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
				// The effective visibility also depends on AutoVisible and the game object, so the
				// flag is combined rather than copied straight to the geometric object.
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
				// The stored value is the component's own dissolve. The value applied to the
				// geometric object may be higher when AutoDissolve combines it with the game
				// object's.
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

				// The enum is cast to int because the geometric object stores categories and
				// layers as plain integers. Flag combinations pass through unchanged.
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

		/// <summary>
		/// Gets or sets the blend mode.
		/// </summary>
		[System.ComponentModel.Category( "Material" )]
		[System.ComponentModel.DefaultValue( Imaging.BlendMode.Over )]
		public Imaging.BlendMode BlendMode
		{
			get
			{
				return blendMode_;
			}
			set
			{
				blendMode_ = value;

				material_.BlendMode = blendMode_;
			}
		}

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

				// Assigning the path replaces the material's shader. The stored technique name is
				// applied again so the result does not depend on whether the path or the technique
				// was set first.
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

				// Without a shader the name is only stored. ShaderPath applies it once a shader
				// exists.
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
		/// Resets the modifier to its initial state.
		/// </summary>
		public void Reset()
		{
			// This clears the trail's history only. Visibility, shape settings and the
			// transformation are left as they are.
			trail_.Reset();
		}

		///	<summary>
		///	Raises the <see cref="Component.GameWorldChanging"/> event.
		///	</summary>
		///	<param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnGameWorldChanging( System.EventArgs e )
		{
			base.OnGameWorldChanging( e );

			// Remove object from old game world
			if( GameWorld != null )
			{
				GameWorld.Scene.Objects.Remove( geomObject_ );
			}
		}

		///	<summary>
		///	Raises the <see cref="Component.GameWorldChanged"/> event.
		///	</summary>
		///	<param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnGameWorldChanged( System.EventArgs e )
		{
			// Insert object to new game world
			if( GameWorld != null )
			{
				// The parent is set only after the object is in the new scene. With no world,
				// UpdateParent clears it.
				GameWorld.Scene.Objects.Add( geomObject_ );
			}

			UpdateParent();
			UpdateTransformation();

			// The base event is raised last, so handlers see the object already inserted, parented
			// and placed.
			base.OnGameWorldChanged( e );
		}

		///	<summary>
		///	Raises the <see cref="Component.GameObjectChanged"/> event.
		///	</summary>
		///	<param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnGameObjectChanged( System.EventArgs e )
		{
			base.OnGameObjectChanged( e );

			// The named sub-object is looked up on the game object, so a new game object needs a
			// fresh lookup. That lookup must happen before the parent and transformation are
			// rebuilt, because they use it.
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

		///	<summary>
		///	Raises the <see cref="Component.GameObjectSpatialObjectChanged"/> event.
		///	</summary>
		///	<param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnGameObjectSpatialObjectChanged( System.EventArgs e )
		{
			base.OnGameObjectSpatialObjectChanged( e );

			// The game object's spatial object decides both the parent and whether the offset is
			// local or world-relative, so all three are refreshed in this order.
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

		///	<summary>
		///	Raises the <see cref="Component.Load"/> event.
		///	</summary>
		///	<param name="e">An System.EventArgs that contains the event data.</param>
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

		///	<summary>
		///	Raises the <see cref="Component.LateUpdate"/> event.
		///	</summary>
		///	<param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnLateUpdate( Framework.UpdateEventArgs e )
		{
			base.OnLateUpdate( e );

			// Visibility and dissolve are polled every frame while the automatic modes are on,
			// because the game object's values can change without notifying this component.
			if( autoVisible_ )
			{
				UpdateVisibility();
			}

			if( autoDissolve_ )
			{
				UpdateDissolve();
			}

			// If the game object has a spatial object and no named sub-object is tracked, the
			// parent already moves the trail. The transformation only needs updating per frame
			// when it copies a world transformation.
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
			// when the game object has no spatial component.
			spatialObject_ = ( ( !string.IsNullOrEmpty( spatialObjectName_ ) ) && ( GameObject != null ) && ( GameObject.SpatialComponent != null ) ) ? GameObject.SpatialComponent.FindAggregatedObjectByName( spatialObjectName_ ) : null;
		}

		///	<summary>
		///	Updates the parent.
		///	</summary>
		void UpdateParent()
		{
			// Parented only while the component is both in a world and on a game object. If the
			// game object has no spatial object, the parent is null as well.
			geomObject_.Parent = ( ( GameWorld != null ) && ( GameObject != null ) ) ? GameObject.SpatialObject : null;
		}

		///	<summary>
		///	Updates the transformation matrix.
		///	</summary>
		void UpdateTransformation()
		{
			// With a spatial object as parent, the offset is a local translation relative to that
			// parent. A named sub-object does not change the transformation in this branch.
			if( ( GameObject == null ) || ( GameObject.SpatialObject != null ) )
			{
				geomObject_.Transformation = Math.AffineTransform.Translation( offset_ );
			}
			else
			{
				// Without a parent, the trail copies a world transformation: the named
				// sub-object's if one was found, otherwise the game object's.
				Math.AffineTransform at = ( spatialObject_ != null ) ? spatialObject_.WorldTransformation : GameObject.Transformation;
				// The combination is skipped for a zero offset and the world transformation is
				// used directly.
				geomObject_.Transformation = ( offset_ != Math.Vector3.Zero ) ? Math.AffineTransform.Concat( Math.AffineTransform.Translation( offset_ ), at ) : at;
			}
		}

		/// <summary>
		/// Updates the visibility.
		/// </summary>
		void UpdateVisibility()
		{
			// The previous enabled state is captured before it is overwritten, so a change from
			// enabled to disabled can be detected.
			bool visible = trail_.Enabled;

			bool enabled = visible_;
			// AutoVisible can only hide the trail, never show it. Visible false always wins.
			// Without a game object or model, the own flag alone decides.
			if( autoVisible_ && ( GameObject != null ) && ( GameObject.Model != null ) )
			{
				enabled = enabled && GameObject.Model.Visible;
			}
			// This check is gated by AutoDissolve, not AutoVisible. A hidden named null object
			// hides the trail.
			if( autoDissolve_ && spatialObject_ is Graphics.NullObject )
			{
				enabled = enabled && ( spatialObject_ as Graphics.NullObject ).Visible;
			}

			geomObject_.Visible = enabled;
			trail_.Enabled = enabled;
			// The trail is reset only on the change from enabled to disabled, so it starts empty
			// when it is enabled again. Staying disabled does not reset it repeatedly.
			if( visible && !enabled )
			{
				trail_.Reset();
			}
		}

		/// <summary>
		/// Updates the dissolve amount applied to the sub component.
		/// </summary>
		void UpdateDissolve()
		{
			float dissolve = dissolve_;

			// The dissolves combine as 1 - (1 - own) * (1 - other). For example, own 0.5 and game
			// object 0.2 give 1 - 0.5 * 0.8 = 0.6. A value of 0 on either side leaves the other
			// unchanged, and 1 on either side gives 1.
			if( autoDissolve_ && ( GameObject != null ) && ( GameObject.GeometricObject != null ) )
			{
				dissolve = 1.0f - ( 1.0f - dissolve_ ) * ( 1.0f - GameObject.GeometricObject.Dissolve );
			}

			// When the named sub-object is a geometric object, its dissolve replaces the game
			// object's in the formula instead of being combined with both.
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
