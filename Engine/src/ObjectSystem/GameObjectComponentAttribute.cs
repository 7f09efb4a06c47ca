/*
 * Marks a class as a game object component; it carries no data.
 */
using System;

namespace Engine.ObjectSystem
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class GameObjectComponentAttribute : Attribute
	{
		public GameObjectComponentAttribute()
		{
		}
	}
}
