using System.Collections.Generic;
using System.Reflection;

using Engine.Framework;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents the base class of the script components compiled from the
	/// <see cref="ComponentObject.ScriptPath"/> of a game object or game world.
	/// </summary>
	public abstract class Script : Component
	{
		/// <summary>
		/// Gets the assemblies scripts are compiled against and component types are looked up in;
		/// the same set as <see cref="Project.ReferencedAssemblies"/>.
		/// </summary>
		public static HashSet<Assembly> ReferencedAssemblies
		{
			get { return Project.ReferencedAssemblies; }
		}
	}
}
