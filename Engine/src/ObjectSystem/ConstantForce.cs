/*
 * Declares a component with no members of its own, categorized under Physics.
 */
using System.ComponentModel;
using Engine.Math;

namespace Engine.ObjectSystem
{
	[GameObjectComponent]
	[Category( @"Physics" )]
	public class ConstantForce : Component
	{
	}
}
