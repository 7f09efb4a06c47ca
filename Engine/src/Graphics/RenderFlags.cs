using System;

namespace Engine.Graphics
{
	/// <summary>
	/// Renderer features enabled for a rendering pass.
	/// </summary>
	[Flags]
	public enum RenderFlags : int
	{
		/// <summary>No feature.</summary>
		None = 0,

		/// <summary>The winding of polygons follows mirroring transformations.</summary>
		AutoFaceWinding = 0x00001,

		/// <summary>User clip planes may be sheared.</summary>
		ClipPlaneShearing = 0x00002,

		/// <summary>Layered rendering.</summary>
		LayeredRendering = 0x00004,

		/// <summary>The preprocess function runs.</summary>
		EnablePreProcess = 0x00008,

		/// <summary>The postprocess function runs.</summary>
		EnablePostProcess = 0x00010,

		/// <summary>World transformation, colorization and dissolving.</summary>
		EnableModifiers = 0x00020,

		/// <summary>Fog.</summary>
		EnableFog = 0x00040,

		/// <summary>Lighting.</summary>
		EnableLighting = 0x00080,

		/// <summary>The ambient lighting term.</summary>
		EnableAmbientTerm = 0x00100,

		/// <summary>The diffuse lighting term.</summary>
		EnableDiffuseTerm = 0x00200,

		/// <summary>The specular lighting term.</summary>
		EnableSpecularTerm = 0x00400,

		/// <summary>The emissive lighting term.</summary>
		EnableEmissiveTerm = 0x00800,

		/// <summary>Texturing.</summary>
		EnableTexturing = 0x01000,

		/// <summary>Shaders.</summary>
		EnableShaders = 0x02000,

		/// <summary>Shadow mapping.</summary>
		EnableShadowMapping = 0x04000,

		/// <summary>Normal mapping.</summary>
		EnableNormalMapping = 0x08000,

		/// <summary>Shadow casters are rendered with thickness.</summary>
		EnableShadowCasterModeTickness = 0x10000,

		/// <summary>Helper objects are drawn.</summary>
		Helpers = 0x20000,

		/// <summary>Every feature except clip plane shearing, layered rendering and shadow caster thickness.</summary>
		Default = AutoFaceWinding | EnablePreProcess | EnablePostProcess | EnableModifiers | EnableFog | EnableLighting | EnableAmbientTerm | EnableDiffuseTerm | EnableSpecularTerm | EnableEmissiveTerm | EnableTexturing | EnableShaders | EnableShadowMapping | EnableNormalMapping | Helpers
	}
}
