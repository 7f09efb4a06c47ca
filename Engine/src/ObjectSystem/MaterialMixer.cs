/*
 * Pushes material settings onto every Material of a model: a GeometricObject has its own Materials
 * set, an Aggregate has each child object handled recursively, and any other object, or null, is
 * left untouched. Each setting exists as a public static method taking the model and as an
 * instance method that applies it to the model stored in a MaterialMixer. Texture paths go through
 * AssetBuilder.BuildTexture once at the public entry, and a private *Built helper then spreads
 * that one result, so the recursion never rebuilds a texture per child. Technique names only reach
 * materials that already have a Shader.
 */
using Engine.Graphics;
using Engine.Imaging;
using Engine.Framework;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Binds one model so a series of material changes can be applied to it without passing it each
	/// time.
	/// </summary>
	public class MaterialMixer
	{
		/// <summary>
		/// Set only by the constructor and never replaced; it may be null, in which case every
		/// instance setter does nothing.
		/// </summary>
		NullObject model_;

		///////////////////////////////////////////////

		public MaterialMixer( NullObject model )
		{
			model_ = model;
		}

		/// <summary>
		/// Browsable(false) keeps the wrapped model out of property grids, and NonSerializable tags
		/// it for the engine's serializer.
		/// </summary>
		[NonSerializable]
		[System.ComponentModel.Browsable( false )]
		public NullObject Model
		{
			get { return model_; }
		}

		public void SetEmissiveColor( Color3 emissiveColor )
		{
			// No null check is needed here: the static overload's type tests are false for null,
			// so it simply returns.
			SetEmissiveColor( model_, emissiveColor );
		}

		public void SetEmissiveMap( string emissiveMapPath )
		{
			// Texture setters check for null themselves because they call the *Built helper
			// directly and would otherwise build a texture that is never assigned.
			if( model_ != null )
				SetEmissiveMapBuilt( model_, AssetBuilder.BuildTexture( emissiveMapPath ) );
		}

		public void SetAmbientColor( Color3 ambientColor )
		{
			SetAmbientColor( model_, ambientColor );
		}

		public void SetDiffuseColor( Color3 diffuseColor )
		{
			SetDiffuseColor( model_, diffuseColor );
		}

		public void SetLockAmbientToDiffuse( bool lockAmbientToDiffuse )
		{
			SetLockAmbientToDiffuse( model_, lockAmbientToDiffuse );
		}

		public void SetColorMap( string colorMapPath )
		{
			if( model_ != null )
				SetColorMapBuilt( model_, AssetBuilder.BuildTexture( colorMapPath ) );
		}

		public void SetColorMaps( params string[] colorMapPaths )
		{
			if( model_ != null )
			{
				// A null path array stays null rather than becoming empty; either way each
				// material's ColorMaps ends up cleared with nothing added.
				string[] colorMapPathsBuiltTemp = colorMapPaths != null ? new string[ colorMapPaths.Length ] : null;
				if( colorMapPathsBuiltTemp != null )
					for( int n = 0; n < colorMapPathsBuiltTemp.Length; n++ )
						colorMapPathsBuiltTemp[ n ] = AssetBuilder.BuildTexture( colorMapPaths[ n ] );

				// Entries for which BuildTexture returned null are passed on and dropped later,
				// per material.
				SetColorMapsBuilt( model_, colorMapPathsBuiltTemp );
			}
		}

		public void SetSpecularColor( Color3 specularColor )
		{
			SetSpecularColor( model_, specularColor );
		}

		public void SetShininess( float shininess )
		{
			SetShininess( model_, shininess );
		}

		public void SetSpecularMap( string specularMapPath )
		{
			if( model_ != null )
				SetSpecularMapBuilt( model_, AssetBuilder.BuildTexture( specularMapPath ) );
		}

		public void SetReflectivity( float reflectivity )
		{
			SetReflectivity( model_, reflectivity );
		}

		public void SetReflectionMap( string reflectionMapPath )
		{
			if( model_ != null )
				SetReflectionMapBuilt( model_, AssetBuilder.BuildTexture( reflectionMapPath ) );
		}

		public void SetRefractiveIndex( float refractiveIndex )
		{
			SetRefractiveIndex( model_, refractiveIndex );
		}

		public void SetFresnelPower( float fresnelPower )
		{
			SetFresnelPower( model_, fresnelPower );
		}

		public void SetNormalMap( string normalMapPath )
		{
			// Normal maps are the only textures built with the extra true argument to
			// AssetBuilder.BuildTexture.
			if( model_ != null )
				SetNormalMapBuilt( model_, AssetBuilder.BuildTexture( normalMapPath, true ) );
		}

		public void SetVertexColor( VertexColor vertexColor )
		{
			SetVertexColor( model_, vertexColor );
		}

		public void SetOpacity( float opacity )
		{
			SetOpacity( model_, opacity );
		}

		public void SetBlendMode( BlendMode blendMode )
		{
			SetBlendMode( model_, blendMode );
		}

		public void SetAlphaThreshold( float alphaThreshold )
		{
			SetAlphaThreshold( model_, alphaThreshold );
		}

		public void SetAlphaToCoverage( bool AlphaToCoverage )
		{
			SetAlphaToCoverage( model_, AlphaToCoverage );
		}

		public void SetDoubleSided( bool doubleSided )
		{
			SetDoubleSided( model_, doubleSided );
		}

		/// <summary>
		/// Assigns the shader.
		/// </summary>
		/// <param name="shaderPath">The shader file path.</param>

		public void SetShader( string shaderPath )
		{
			// Unlike the texture setters, the shader path is assigned without passing through
			// AssetBuilder.
			SetShader( model_, shaderPath );
		}

		/// <summary>
		/// Sets the shader technique.
		/// </summary>
		/// <param name="techniqueName">Name of the technique.</param>

		public void SetShaderTechniqueName( string techniqueName )
		{
			// Materials whose Shader is null are skipped, so on a fresh model SetShader has to be
			// called before this for the name to take effect.
			SetShaderTechniqueName( model_, techniqueName );
		}

		///////////////////////////////////////////////

		public static void SetEmissiveColor( NullObject model, Color3 emissiveColor )
		{
			// GeometricObject is tested before Aggregate; a model that is neither, including null
			// because 'is' is false for null, is skipped without error.
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.EmissiveColor = emissiveColor;
			}
			else if( model is Aggregate )
			{
				// Recursing into each child lets nested aggregates of any depth reach every
				// GeometricObject at their leaves.
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetEmissiveColor( m, emissiveColor );
			}
		}

		public static void SetEmissiveMap( NullObject model, string emissiveMapPath )
		{
			// Builds the texture once here, then hands the resulting path to the recursive helper
			// so all children share it.
			if( model != null )
				SetEmissiveMapBuilt( model, AssetBuilder.BuildTexture( emissiveMapPath ) );
		}

		/// <summary>
		/// Private so that it only ever receives an already built path; it assigns that same string
		/// to every material it reaches.
		/// </summary>
		static void SetEmissiveMapBuilt( NullObject model, string emissiveMapPath )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.EmissiveMap = emissiveMapPath;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetEmissiveMapBuilt( m, emissiveMapPath );
			}
		}

		public static void SetAmbientColor( NullObject model, Color3 ambientColor )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.AmbientColor = ambientColor;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetAmbientColor( m, ambientColor );
			}
		}

		public static void SetDiffuseColor( NullObject model, Color3 diffuseColor )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.DiffuseColor = diffuseColor;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetDiffuseColor( m, diffuseColor );
			}
		}

		public static void SetLockAmbientToDiffuse( NullObject model, bool lockAmbientToDiffuse )
		{
			if( model is GeometricObject )
			{
				// Only the flag is set here; how ambient then follows diffuse is up to Material.
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.LockAmbientToDiffuse = lockAmbientToDiffuse;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetLockAmbientToDiffuse( m, lockAmbientToDiffuse );
			}
		}

		public static void SetColorMap( NullObject model, string colorMapPath )
		{
			if( model != null )
				SetColorMapBuilt( model, AssetBuilder.BuildTexture( colorMapPath ) );
		}

		static void SetColorMapBuilt( NullObject model, string colorMapPath )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.ColorMap = colorMapPath;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetColorMapBuilt( m, colorMapPath );
			}
		}

		public static void SetColorMaps( NullObject model, string[] colorMapPaths )
		{
			if( model != null )
			{
				// Every path is built once up front, exactly as in the instance overload, so one
				// built array serves the whole tree.
				string[] colorMapPathsBuiltTemp = colorMapPaths != null ? new string[ colorMapPaths.Length ] : null;
				if( colorMapPathsBuiltTemp != null )
					for( int n = 0; n < colorMapPathsBuiltTemp.Length; n++ )
						colorMapPathsBuiltTemp[ n ] = AssetBuilder.BuildTexture( colorMapPaths[ n ] );

				SetColorMapsBuilt( model, colorMapPathsBuiltTemp );
			}
		}

		/// <summary>
		/// Replaces rather than merges: each material's ColorMaps list is emptied first, so a null
		/// or empty array removes all of its color maps.
		/// </summary>
		static void SetColorMapsBuilt( NullObject model, string[] colorMapPaths )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
				{
					material.ColorMaps.Clear();
					if( colorMapPaths != null )
					{
						foreach( string s in colorMapPaths )
						{
							// Null entries are skipped, so the list can be shorter than the input;
							// e.g. built paths {a, null, b} leave ColorMaps as {a, b}.
							if( s != null )
								material.ColorMaps.Add( s );
						}
					}
				}
			}
			else if( model is Aggregate )
			{
				// The same array instance goes to every child, with no per-child copy or rebuild.
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetColorMapsBuilt( m, colorMapPaths );
			}
		}

		public static void SetSpecularColor( NullObject model, Color3 specularColor )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.SpecularColor = specularColor;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetSpecularColor( m, specularColor );
			}
		}

		public static void SetShininess( NullObject model, float shininess )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.Shininess = shininess;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetShininess( m, shininess );
			}
		}

		public static void SetSpecularMap( NullObject model, string specularMapPath )
		{
			// Builds once before recursing, like the other map setters.
			if( model != null )
				SetSpecularMapBuilt( model, AssetBuilder.BuildTexture( specularMapPath ) );
		}

		static void SetSpecularMapBuilt( NullObject model, string specularMapPath )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.SpecularMap = specularMapPath;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetSpecularMapBuilt( m, specularMapPath );
			}
		}

		public static void SetReflectivity( NullObject model, float reflectivity )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.Reflectivity = reflectivity;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetReflectivity( m, reflectivity );
			}
		}

		public static void SetReflectionMap( NullObject model, string reflectionMapPath )
		{
			if( model != null )
				SetReflectionMapBuilt( model, AssetBuilder.BuildTexture( reflectionMapPath ) );
		}

		static void SetReflectionMapBuilt( NullObject model, string reflectionMapPath )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.ReflectionMap = reflectionMapPath;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetReflectionMapBuilt( m, reflectionMapPath );
			}
		}

		public static void SetRefractiveIndex( NullObject model, float refractiveIndex )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.RefractiveIndex = refractiveIndex;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetRefractiveIndex( m, refractiveIndex );
			}
		}

		public static void SetFresnelPower( NullObject model, float fresnelPower )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.FresnelPower = fresnelPower;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetFresnelPower( m, fresnelPower );
			}
		}

		public static void SetNormalMap( NullObject model, string normalMapPath )
		{
			// Same build step as the instance SetNormalMap, including the extra true argument.
			if( model != null )
				SetNormalMapBuilt( model, AssetBuilder.BuildTexture( normalMapPath, true ) );
		}

		static void SetNormalMapBuilt( NullObject model, string normalMapPath )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.NormalMap = normalMapPath;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetNormalMapBuilt( m, normalMapPath );
			}
		}

		public static void SetVertexColor( NullObject model, VertexColor vertexColor )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.VertexColor = vertexColor;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetVertexColor( m, vertexColor );
			}
		}

		public static void SetOpacity( NullObject model, float opacity )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.Opacity = opacity;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetOpacity( m, opacity );
			}
		}

		public static void SetBlendMode( NullObject model, BlendMode blendMode )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.BlendMode = blendMode;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetBlendMode( m, blendMode );
			}
		}

		public static void SetAlphaThreshold( NullObject model, float alphaThreshold )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.AlphaThreshold = alphaThreshold;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetAlphaThreshold( m, alphaThreshold );
			}
		}

		public static void SetAlphaToCoverage( NullObject model, bool alphaToCoverage )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.AlphaToCoverage = alphaToCoverage;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetAlphaToCoverage( m, alphaToCoverage );
			}
		}

		public static void SetDoubleSided( NullObject model, bool doubleSided )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.DoubleSided = doubleSided;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetDoubleSided( m, doubleSided );
			}
		}

		/// <summary>
		/// Assigns the shader.
		/// </summary>
		/// <param name="shaderPath">The shader file path.</param>

		public static void SetShader( NullObject model, string shaderPath )
		{
			if( model is GeometricObject )
			{
				// The same value is assigned to every material reached, replacing whatever each
				// had before.
				foreach( Material material in ( (GeometricObject)model ).Materials )
					material.Shader = shaderPath;
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetShader( m, shaderPath );
			}
		}

		/// <summary>
		/// Sets the shader technique.
		/// </summary>
		/// <param name="techniqueName">Name of the technique.</param>

		public static void SetShaderTechniqueName( NullObject model, string techniqueName )
		{
			if( model is GeometricObject )
			{
				foreach( Material material in ( (GeometricObject)model ).Materials )
				{
					// A null Shader is skipped instead of dereferenced, so those materials are
					// left as they are.
					if( material.Shader != null )
						material.Shader.TechniqueName = techniqueName;
				}
			}
			else if( model is Aggregate )
			{
				foreach( NullObject m in ( (Aggregate)model ).Objects )
					SetShaderTechniqueName( m, techniqueName );
			}
		}
	}
}
