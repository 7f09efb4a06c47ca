/*
 * Marks a class, at most once, as a game world component, with no data.
 */
using System;

namespace Engine.ObjectSystem
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class GameWorldComponentAttribute : Attribute
	{
		public GameWorldComponentAttribute()
		{
		}
	}
}
