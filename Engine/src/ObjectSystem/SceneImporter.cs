/*
 * Loads a scene asset named by ScenePath and moves its cameras and objects into the owning game
 * world, reusing game objects that already exist under the same name. Import runs on load, when
 * the game world changes, and when any import setting changes while loaded outside design mode.
 * Before anything is moved, parent links inside the loaded scene are recorded; afterwards each
 * imported game object in the group named after the scene file is re-parented from those links,
 * and group members not produced by this import are removed and disposed. importedCameras_
 * remembers cameras added earlier so a re-import replaces them instead of duplicating them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Engine.FileSystem;
using Engine.Graphics;
using Engine.Math;

namespace Engine.ObjectSystem
{
	[GameWorldComponent]
	[Category( @"Graphics" )]
	public class SceneImporter : Component
	{
		private string scenePath_ = null;
		private bool importCameras_ = true;
		private bool importObjects_ = true;
		private List<Camera> importedCameras_ = new List<Camera>();

		public SceneImporter()
		{
		}
		public SceneImporter( string scenePath )
		{
			scenePath_ = scenePath;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				scenePath_ = null;
			}
			base.Dispose( disposing );
		}

		public override string ToString()
		{
			if ( scenePath_ != null )
				return scenePath_;
			return string.Empty;
		}

		[Category( @"Import" )]
		[DisplayName( @"Scene" )]
		[DefaultValue( ( string )null )]
		[Editor( @"Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", @"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[ScenePath()]
		public string ScenePath
		{
			get { return scenePath_; }
			set
			{
				if ( scenePath_ != value )
				{
					scenePath_ = value;
					// The new path is imported at once only when the component is loaded and not
					// in design mode; otherwise OnLoad performs the import later.
					if ( IsLoaded && !DesignMode )
					{
						Import();
					}
				}
			}
		}

		[Category( @"Import" )]
		[DefaultValue( true )]
		[Editor( @"Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", @"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool ImportCameras
		{
			get { return importCameras_; }
			set
			{
				if ( importCameras_ != value )
				{
					importCameras_ = value;
					if ( IsLoaded && !DesignMode )
					{
						Import();
					}
				}
			}
		}

		[Category( @"Import" )]
		[DefaultValue( true )]
		[Editor( @"Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", @"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool ImportObjects
		{
			get { return importObjects_; }
			set
			{
				if ( importObjects_ != value )
				{
					importObjects_ = value;
					if ( IsLoaded && !DesignMode )
					{
						Import();
					}
				}
			}
		}

		public void Import()
		{
			// Import does nothing when the path is null or empty, when both flags are off, or when
			// no game world is attached.
			if ( !string.IsNullOrEmpty( scenePath_ ) )
			{
				if ( importCameras_ || importObjects_ )
				{
					if ( this.GameWorld != null )
					{
						// The loaded scene is disposed when the block exits; its cameras and
						// objects are taken out of its lists before that.
						using ( Scene scene = Framework.AssetLoader.LoadScene( scenePath_ ) )
						{
							// The group name is the file name without its extension, e.g.
							// levels/town.scene gives town, and every imported object is put in
							// that group.
							string groupName = Path.GetFileNameWithoutExtension( scenePath_ );

							Dictionary<SpatialObject, SpatialObject> spatialObjectMap    = new Dictionary<SpatialObject, SpatialObject>();
							Dictionary<SpatialObject, GameObject   > gameObjectMap       = new Dictionary<SpatialObject, GameObject   >();
							Dictionary<GameObject   , bool         > importedGameObjects = new Dictionary<GameObject   , bool         >();

							// Parent links are recorded first, while the scene still lists every
							// object, and are used at the end to rebuild the hierarchy among game
							// objects.
							if ( importCameras_ )
							{
								foreach ( Camera camera in scene.Cameras )
								{
									if ( camera.Parent != null )
									{
										spatialObjectMap.Add( camera, camera.Parent );
									}
								}
							}
							
							if ( importObjects_ )
							{
								foreach ( NullObject nullObject in scene.Objects )
								{
									if ( nullObject.Parent != null )
									{
										spatialObjectMap.Add( nullObject, nullObject.Parent );
									}
								}
							}

							if ( importCameras_ )
							{
								RemoveImportedCameras();
								// IsActive is read before RemoveAt, and an active camera becomes
								// the world's active camera; if several are active, the last one
								// taken wins.
								while ( scene.Cameras.Count > 0 )
								{
									Camera camera = scene.Cameras[ 0 ];
									bool cameraIsActive = camera.IsActive;
									scene.Cameras.RemoveAt( 0 );

									this.GameWorld.Scene.Cameras.Add( camera );
									importedCameras_.Add( camera );
									if ( cameraIsActive )
									{
										this.GameWorld.Scene.ActiveCamera = camera;
									}
								}
							}

							if ( importObjects_ )
							{
								while ( scene.Objects.Count > 0 )
								{
									NullObject nullObject = scene.Objects[ 0 ];
									AffineTransform transform = nullObject.Transformation;
									scene.Objects.RemoveAt( 0 );

									// An existing game object with the same name is reused, so
									// re-importing updates objects in place rather than adding
									// copies.
									GameObject gameObject = this.GameWorld.GameObjects.TryGetNamedItem( nullObject.Name );
									if ( gameObject == null )
									{
										gameObject = new GameObject( nullObject.Name );
										this.GameWorld.GameObjects.Add( gameObject );
									}

									MeshRenderer meshRenderer = gameObject.MeshRenderer;
									if ( meshRenderer == null )
									{
										// A RiggedObject gets a RiggedMeshRenderer, but a renderer
										// the game object already has is kept whatever its kind.
										meshRenderer = nullObject is RiggedObject ? new RiggedMeshRenderer() : new MeshRenderer();
										gameObject.Components.Add( meshRenderer );
									}

									gameObject.GroupName = groupName;
									// The parent is cleared here and set again in the pass below,
									// so the hierarchy comes only from the scene's own links.
									gameObject.Parent = null;
									meshRenderer.ModelPath = null;
									meshRenderer.Model = nullObject;
									gameObject.LocalTransformation = transform;

									gameObjectMap.Add( nullObject, gameObject );
									// importedGameObjects acts as a set; Add throws if two scene
									// objects share a name and so resolve to the same game object.
									importedGameObjects.Add( gameObject, true );
								}
							}

							if ( this.GameWorld.GameObjectGroups.ContainsNamedItem( groupName ) )
							{
								// ToArray takes a snapshot because members are removed from the
								// world inside the loop.
								foreach ( GameObject gameObject in this.GameWorld.GameObjectGroups[ groupName ].GameObjects.ToArray() )
								{
									if ( importedGameObjects.ContainsKey( gameObject ) )
									{
										SpatialObject spatialObject = gameObject.SpatialObject;
										if ( spatialObject != null )
										{
											SpatialObject parentSpatialObject = null;
											// A parent is set only when the child's link was
											// recorded and that parent was itself imported as a
											// game object; otherwise the object stays at the root.
											if ( spatialObjectMap.TryGetValue( spatialObject, out parentSpatialObject ) )
											{
												GameObject parentGameObject = null;
												if ( gameObjectMap.TryGetValue( parentSpatialObject, out parentGameObject ) )
												{
													gameObject.Parent = parentGameObject;
												}
											}
										}
									}
									else
									{
										// Group members this import did not produce are removed
										// and disposed, e.g. objects left from an earlier import
										// of a scene that held more objects.
										this.GameWorld.GameObjects.Remove( gameObject );
										gameObject.Dispose();
									}
								}
							}
						}
					}
				}
			}
		}

		private void RemoveImportedCameras()
		{
			Scene scene = this.GameWorld.Scene;
			foreach ( Camera camera in importedCameras_ )
			{
				// Scanning backward keeps RemoveAt from shifting entries not yet visited, so every
				// occurrence of the camera is removed.
				for ( int i = scene.Cameras.Count - 1; i >= 0; --i )
				{
					if ( scene.Cameras[ i ] == camera )
					{
						scene.Cameras.RemoveAt( i );
					}
				}
			}
			importedCameras_.Clear();
		}

		protected override void OnGameWorldChanged( EventArgs e )
		{
			base.OnGameWorldChanged( e );
			if ( IsLoaded && !DesignMode )
			{
				Import();
			}
		}

		#region Load

		protected override void OnLoad( LoadEventArgs e )
		{
			base.OnLoad( e );

			// Here Import runs whatever DesignMode is, unlike the property setters and
			// OnGameWorldChanged.
			Import();
		}

		#endregion
	}
}
