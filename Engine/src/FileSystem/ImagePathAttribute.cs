using System;

namespace Engine.FileSystem
{
	/// <summary>
	/// Marks a string property that holds the path of an image file.
	/// </summary>
	[AttributeUsage( AttributeTargets.Property )]
	public sealed class ImagePathAttribute : Attribute
	{
	}
}
