using System;

namespace Engine.FileSystem
{
	/// <summary>
	/// Marks a string property that holds the path of a heightfield file.
	/// </summary>
	[AttributeUsage( AttributeTargets.Property )]
	public sealed class HeightfieldPathAttribute : Attribute
	{
	}
}
