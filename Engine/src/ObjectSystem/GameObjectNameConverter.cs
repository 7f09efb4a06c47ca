using System.Collections.Generic;
using System.ComponentModel;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Property-grid converter that offers the names of the owning game world's objects as a
	/// drop-down, led by an empty choice.
	/// </summary>
	public class GameObjectNameConverter : StringCollectionConverter
	{
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			GameWorld world = null;
			if( context.Instance is Component )
				world = ( (Component)context.Instance ).GameWorld;
			else if( context.Instance is GameObject )
				world = ( (GameObject)context.Instance ).GameWorld;

			List<string> values = new List<string>();
			values.Add( string.Empty );
			if( world != null )
				values.AddRange( world.GameObjects.Names );
			return new StandardValuesCollection( values.ToArray() );
		}
	}
}
