using System;
using System.ComponentModel;

using Engine.FileSystem;
using Engine.Framework;
using Engine.Generics;
using Engine.Graphics;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents the visual appearance of a game object. This component supports 3D animations.
	/// </summary>
	[GameObjectComponent()]
	public class MeshRenderer : SpatialComponent
	{
		#region Type MeshMaterialCollection

		/// <summary>
		/// Represents a collection of <see cref="MeshMaterial"/> objects.
		/// </summary>
		[System.ComponentModel.Editor("Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeConverter(typeof(ExpandableListConverter))]
		public sealed class MeshMaterialCollection : OrderedCollection<MeshMaterial>
		{
			/// <summary>
			/// Initializes a new <b>MeshMaterialCollection</b>.
			/// </summary>
			public MeshMaterialCollection()
			{
			}
		}
		#endregion

		/// <summary>
		/// Settings below are cached so they can be applied to every model that is assigned later,
		/// through ApplyProperties.
		/// </summary>
		private string modelPath_ = null;
		private NullObject model_ = null;
		private bool visible_ = true;
		private float dissolve_ = (float)0.0;
		private RenderCategories renderCategory_ = RenderCategories.Default;
		private RenderLayers layerMask_ = RenderLayers.Auto;
		private bool depthTest_ = true;
		private DepthMask depthMask_ = DepthMask.Auto;
		private bool affectedByFog_ = true;
		private bool lighting_ = true;
		private string shaderPath_;
		private MeshMaterialCollection materials_ = null;

		// Materials are only accessible by the MaterialMixer,
		// that is created on demand.
		private MaterialMixer materialMixer_ = null;

		/// <summary>
		/// Occurs when the <i>Model</i> property value changes.
		/// </summary>
		public event EventHandler ModelChanged = null;

		/// <summary>
		/// Initializes a new <b>MeshRenderer</b>.
		/// </summary>
		public MeshRenderer()
		{
		}

		/// <summary>
		/// Initializes a new <b>MeshRenderer</b> with the specified model path.
		/// </summary>
		/// <param name="modelPath">Path to a direcotry containing a model file.</param>
		public MeshRenderer(string modelPath)
		{
			// Going through the property loads the model right away when the path is non-empty.
			ModelPath = modelPath;
		}

		/// <summary>
		/// Initializes a new <b>MeshRenderer</b> with the specified <b>NullObject</b>.
		/// </summary>
		/// <param name="model">The <b>NullObject</b> to use for rendering.</param>
		public MeshRenderer(NullObject model)
		{
			// Throws if the model already has an owner.
			Model = model;
		}

		/// <summary>
		/// Releases all resources used by this <b>Component</b>.
		/// </summary>
		/// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (materials_ != null)
				{
					// Unhooked before the collection is dropped so it holds no reference back to
					// this component.
					materials_.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler(HandleMeshMaterialCollectionChanged);
					materials_ = null;
				}
				// The old model is removed from the scene and disposed; the events this raises are
				// suppressed by the Disposing check.
				Model = null;		// Setting this property to null will dispose the bound resource.
				modelPath_ = null;
				materialMixer_ = null;
				ModelChanged = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns a string representation of this object.
		/// </summary>
		public override string ToString()
		{
			if (modelPath_ != null)
				return modelPath_;
			return string.Empty;
		}

		#region Properties

		/// <summary>
		/// Gets or sets the path to a direcotry containing a model file.
		/// </summary>
		[System.ComponentModel.DefaultValue((string)null)]
		[System.ComponentModel.Editor("Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[ModelPath()]
		[System.ComponentModel.Category("Model")]
		[System.ComponentModel.DisplayName("Model")]
		public string ModelPath
		{
			get { return modelPath_; }
			set
			{
				// Captured before the overwrite: clearing a path that was already null or empty
				// leaves the model untouched, so a model assigned directly is not discarded when
				// an empty path is set.
				bool modelPathWasEmpty = string.IsNullOrEmpty(modelPath_);
				modelPath_ = value;
				if (modelPath_ != null && modelPath_.Length > 0)
				{
					// Replaces, and thereby disposes, any current model, even when the path is
					// unchanged.
					Model = AssetLoader.LoadModel(modelPath_);
				}
				else if (!modelPathWasEmpty)
				{
					Model = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the visual model of this object.
		/// </summary>
		[NonSerializable()]
		[System.ComponentModel.Browsable(false)]
		public Engine.Graphics.NullObject Model
		{
			get { return model_; }
			set
			{
				// Model_ owned by this component?
				if (model_ != value)
				{
					// Trying to set a new model that is already hooked up to another instance?
					if (value != null && value.HasOwner)
						throw new InvalidOperationException();

					// Remove old model.
					if (model_ != null)
					{
						// The old model leaves the scene before it is disposed, so the scene never
						// holds a disposed object.
						if (GameWorld != null)
							GameWorld.Scene.Objects.Remove(model_);
						// This component owns the model: replacing it always disposes the previous
						// one.
						model_.Dispose();
						model_ = null;									// Make sure the property is reset in case disposing
																		// the model causes an exception.
					}
					
					// Use the new model.
					model_ = value;
					// Pushes the name and cached animation settings onto the new model through the
					// base setter.
					SpatialObject = value;
					// Reapplies cached appearance settings, so settings made before a model
					// existed take effect now.
					ApplyProperties();

					// Associate materials with model.
					if (materials_ != null)
					{
						// Every material is rebound to the new model, or to null when the model
						// was cleared.
						foreach (MeshMaterial material in materials_)
							material.Model = model_;
					}

					// Reset the material mixer;
					// it will be recreated as needed.
					materialMixer_ = null;

					// Add new model to GameWorld
					if (model_ != null && GameWorld != null)
						GameWorld.Scene.Objects.Add(model_);

					// Raise events.
					RaiseSpatialObjectChangedEvent();
					// Own events fire first, then the game object's, so the game object's
					// listeners see the component already updated.
					RaiseModelChangedEvent();
					if (GameObject != null)
					{
						GameObject.RaiseSpatialObjectChangedEvent();
						GameObject.RaiseModelChangedEvent();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the visual geometric model of this object.
		/// </summary>
		[NonSerializable()]
		[System.ComponentModel.Browsable(false)]
		public GeometricObject GeometricObject
		{
			// Null when the model is not a GeometricObject; the typed setters all route through
			// Model.
			get { return model_ as GeometricObject; }
			set { Model = value; }
		}

		/// <summary>
		/// Gets or sets the visual animated model of this object.
		/// </summary>
		[NonSerializable()]
		[System.ComponentModel.Browsable(false)]
		public RiggedObject RiggedObject
		{
			get { return model_ as RiggedObject; }
			set { Model = value; }
		}

		/// <summary>
		/// Gets or sets the visual aggregate model of this object.
		/// </summary>
		[NonSerializable()]
		[System.ComponentModel.Browsable(false)]
		public Aggregate Aggregate
		{
			get { return model_ as Aggregate; }
			set { Model = value; }
		}

		/// <summary>
		/// Gets a collection of <see cref="MeshMaterial"/> objects that describe
		/// the materials of this <see cref="MeshRenderer"/> instance.
		/// </summary>
		[System.ComponentModel.Category("Material")]
		public MeshMaterialCollection Materials
		{
			get
			{
				// Created lazily so that a component without materials serializes none, per
				// ShouldSerializeMaterials.
				if (materials_ == null)
				{
					// Refuses to recreate the collection after dispose, because Dispose unhooked
					// and dropped it.
					if (IsDisposed)
						throw new ObjectDisposedException("this");

					materials_ = new MeshMaterialCollection();
					materials_.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(HandleMeshMaterialCollectionChanged);
				}
				return materials_;
			}
		}

		/// <summary>
		/// Returns a value indicating whether the property <i>Materials</i> should be serialized.
		/// </summary>
		/// <returns>Returns <b>true</b> if this property should be persisted.</returns>
		protected bool ShouldSerializeMaterials()
		{
			return materials_ != null && materials_.Count > 0;
		}

		/// <summary>
		/// Gets the <see cref="MaterialMixer"/> that can be used to
		/// manipulate the material properties of this object and its subobjects at runtime.
		/// </summary>
		[NonSerializable()]
		[System.ComponentModel.Browsable(false)]
		public MaterialMixer MaterialMixer
		{
			get
			{
				// Built on first use for the current model and reset whenever Model changes, so it
				// never refers to a replaced model.
				if (materialMixer_ == null)
					materialMixer_ = new MaterialMixer(model_);
				return materialMixer_;
			}
		}

		/// <summary>
		/// Gets or sets whether the object is visible.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool Visible
		{
			get
			{
				// Read back from the model so that visibility changed directly on it is not lost
				// when the model is replaced.
				if (model_ != null)
					visible_ = model_.Visible;
				return visible_;
			}
			set
			{
				visible_ = value;
				if (model_ != null)
					model_.Visible = visible_;
			}
		}

		/// <summary>
		/// Gets or sets the current dissolve value. Dissolving is an optical
		/// blending effect that becomes visible only for low dissolve values.
		/// The dissolve value does neither affect the alpha value of the
		/// materials used by this mesh nor disables its culling.
		/// </summary>
		[System.ComponentModel.DefaultValue((float)0)]
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.ComponentModel.TypeConverter(typeof(PercentageConverter))]
		[Percentage()]
		public float Dissolve
		{
			get { return dissolve_; }
			set
			{
				dissolve_ = value;
				// Applied to geometric objects only, recursing through aggregates; with no model
				// the value is just cached.
				UpdateDissolve(model_);
			}
		}

		/// <summary>
		/// Gets or sets the object's render category flags. This value defines
		/// which render passes own this object's category and will render it.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(RenderCategories.Default)]
		[System.ComponentModel.Editor("Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public RenderCategories RenderCategory
		{
			get { return renderCategory_; }
			set
			{
				renderCategory_ = value;
				UpdateRenderCategory(model_);
			}
		}

		/// <summary>
		/// Gets or sets the game object's layer mask.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(RenderLayers.Auto)]
		public RenderLayers LayerMask
		{
			get { return layerMask_; }
			set
			{
				layerMask_ = value;
				UpdateLayerMask(model_);
			}
		}

		/// <summary>
		/// Gets or sets whether depth testing is to be performed for this object.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool DepthTest
		{
			get { return depthTest_; }
			set
			{
				depthTest_ = value;
				UpdateDepthTest(model_);
			}
		}

		/// <summary>
		/// Gets or sets the depth mask mode used for this object.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(DepthMask.Auto)]
		public DepthMask DepthMask
		{
			get { return depthMask_; }
			set
			{
				depthMask_ = value;
				UpdateDepthMask(model_);
			}
		}

		/// <summary>
		/// Gets or sets whether this object is affected by fog.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool AffectedByFog
		{
			get { return affectedByFog_; }
			set
			{
				affectedByFog_ = value;
				UpdateAffectedByFog(model_);
			}
		}

		/// <summary>
		/// Gets or sets whether lighting is enabled.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public bool Lighting
		{
			get { return lighting_; }
			set
			{
				lighting_ = value;
				UpdateLighting(model_);
			}
		}

		/// <summary>
		/// Gets or sets the path of a shader given to every material of the model; null keeps
		/// the model's own shaders.
		/// </summary>
		[FileSystem.ShaderPath]
		[System.ComponentModel.DefaultValue((string)null)]
		[System.ComponentModel.Category("Appearance")]
		public string ShaderPath
		{
			get { return shaderPath_; }
			set
			{
				shaderPath_ = value;
				UpdateShader(model_);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Shows the object or subobject. Only applies to objects that return <b>true</b>
		/// for <b>IsHideable</b>.
		/// </summary>
		public void Show()
		{
			Visible = true;
		}

		/// <summary>
		/// Hides the object or subobject. Only applies to objects that return <b>true</b>
		/// for <b>IsHideable</b>.
		/// </summary>
		public void Hide()
		{
			Visible = false;
		}

		/// <summary>
		/// Gets the first shader used by this object or <b>null</b> if no shader is used.
		/// </summary>
		/// <returns>Returns a shader or <b>null</b>.</returns>
		[System.ComponentModel.Browsable(false)]
		public Shader GetShader()
		{
			// Depth-first search: within an aggregate, the first child in order that has any
			// shader wins.
			return FindFirstShader(Model);
		}

		/// <summary>
		/// Raises the <see cref="Engine.ObjectSystem.Component.GameWorldChanging"/> event.
		/// </summary>
		protected override void OnGameWorldChanging(EventArgs e)
		{
			// Runs before the world changes, while GameWorld still refers to the old world.
			base.OnGameWorldChanging(e);

			// Remove model from old game world object.
			if (Model != null && GameWorld != null)
				GameWorld.Scene.Objects.Remove(Model);
		}

		/// <summary>
		/// Raises the <see cref="Engine.ObjectSystem.Component.GameWorldChanged"/> event.
		/// </summary>
		protected override void OnGameWorldChanged(EventArgs e)
		{
			// Add model to new game world object.
			if (Model != null && GameWorld != null)
				GameWorld.Scene.Objects.Add(Model);

			// The model is added to the new world before base listeners run, so they already find
			// it in the scene.
			base.OnGameWorldChanged(e);
		}

		/// <summary>
		/// Raises the <see cref="Engine.ObjectSystem.Component.Load"/> event.
		/// </summary>
		/// <param name="e">A <see cref="Engine.ObjectSystem.LoadEventArgs"/> that contains the event data.</param>
		protected override void OnLoad(LoadEventArgs e)
		{
			base.OnLoad(e);

			// Preload resources
			//
			if (e.PreloadResources)
				PreloadResources();
		}

		/// <summary>
		/// Raises the <see cref="ModelChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
		protected virtual void OnModelChanged(EventArgs e)
		{
			if (ModelChanged != null)
				ModelChanged(this, e);
		}

		/// <summary>
		/// Preloads all resources used by this object and uploads them to the graphics card.
		/// </summary>
		protected void PreloadResources()
		{
			PreloadResources(Renderer.Current, Model);
		}

		/// <summary>
		/// Does nothing without a current renderer. Rigged objects and other non-geometric,
		/// non-aggregate types are skipped.
		/// </summary>
		private static void PreloadResources(Engine.Graphics.Renderer renderer, NullObject obj)
		{
			if (renderer != null)
			{
				if (obj is GeometricObject)
				{
					foreach (Material material in ((GeometricObject)obj).Materials)
					{
						foreach (Map map in material.ColorMaps)
							renderer.UploadMap(map);
						// Uploads every map slot; any empty map is passed through to the renderer
						// as it is.
						renderer.UploadMap(material.EmissiveMap);
						renderer.UploadMap(material.SpecularMap);
						renderer.UploadMap(material.ReflectionMap);
						renderer.UploadMap(material.NormalMap);
						renderer.UploadShader(material.Shader);
					}
				}
				else if (obj is Aggregate)
				{
					foreach (NullObject child in ((Aggregate)obj).Objects)
						PreloadResources(renderer, child);
				}
			}
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Visibility goes to the model itself, while the other settings go down to each geometric
		/// child.
		/// </summary>
		private void ApplyProperties()
		{
			if (model_ != null)
			{
				// Update all model properties.
				//
				model_.Visible = visible_;
				UpdateRenderCategory(model_);
				UpdateLayerMask(model_);
				UpdateDepthTest(model_);
				UpdateDepthMask(model_);
				UpdateAffectedByFog(model_);
				UpdateLighting(model_);
				UpdateDissolve(model_);
				UpdateShader(model_);
			}
		}

		private void UpdateRenderCategory(NullObject obj)
		{
			// Unlike the other updates, render category is also set on aggregates and
			// non-geometric objects, not only on geometric leaves.
			if (obj != null)
				obj.RenderCategory = (int)renderCategory_;

			// Update recursivelly.
			if (obj is Aggregate)
			{
				foreach (NullObject child in ((Aggregate)obj).Objects)
					UpdateRenderCategory(child);
			}
		}

		private void UpdateLayerMask(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				((GeometricObject)obj).LayerMask = (int)layerMask_;
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject child in ((Aggregate)obj).Objects)
					UpdateLayerMask(child);
			}
		}

		private void UpdateDepthTest(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				((GeometricObject)obj).DepthTest = depthTest_;
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject child in ((Aggregate)obj).Objects)
					UpdateDepthTest(child);
			}
		}

		private void UpdateDepthMask(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				((GeometricObject)obj).DepthMask = depthMask_;
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject child in ((Aggregate)obj).Objects)
					UpdateDepthMask(child);
			}
		}

		private void UpdateAffectedByFog(NullObject obj)
		{
			if (obj is GeometricObject)
			{								
				((GeometricObject)obj).AffectedByFog = affectedByFog_;
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject child in ((Aggregate)obj).Objects)
					UpdateAffectedByFog(child);
			}
		}

		private void UpdateLighting(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				((GeometricObject)obj).Lighting = lighting_;
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject child in ((Aggregate)obj).Objects)
					UpdateLighting(child);
			}
		}

		private void UpdateShader(NullObject obj)
		{
			if (obj is GeometricObject && !string.IsNullOrEmpty(shaderPath_))
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
					material.Shader = new Shader(shaderPath_);
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject child in ((Aggregate)obj).Objects)
					UpdateShader(child);
			}
		}

		private void UpdateDissolve(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				((GeometricObject)obj).Dissolve = dissolve_;
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject child in ((Aggregate)obj).Objects)
					UpdateDissolve(child);
			}
		}

		private Shader FindFirstShader(NullObject obj)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					Shader shader = material.Shader;
					if (shader != null)
						return shader;
				}
			}
			else if (obj is Aggregate)
			{
				foreach (NullObject child in ((Aggregate)obj).Objects)
				{
					Shader shader = FindFirstShader(child);
					if (shader != null)
						return shader;
				}
			}
			return null;
		}

		// A material of the material collection has changed.
		//
		private void HandleMeshMaterialCollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
		{
			// Assumes every element is a MeshMaterial; an Add binds it to the current model, which
			// can be null.
			MeshMaterial material = (MeshMaterial)e.Element;
			if (e.Action == System.ComponentModel.CollectionChangeAction.Add)
			{
				material.Model = model_;
			}
			if (e.Action == System.ComponentModel.CollectionChangeAction.Remove)
			{
				// Detaches a removed material from the model.
				material.Model = null;
			}
		}

		private void RaiseModelChangedEvent()
		{
			if (!IsDisposed && !Disposing)
				OnModelChanged(EventArgs.Empty);
		}

		#endregion
	}
}
