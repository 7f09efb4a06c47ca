using System;

namespace Engine.FileSystem
{
	/// <summary>
	/// Marks a string property that holds the path of a shader file.
	/// </summary>
	[AttributeUsage( AttributeTargets.Property )]
	public sealed class ShaderPathAttribute : Attribute
	{
	}
}
