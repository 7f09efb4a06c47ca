/*
 * Holds a named set of game objects in a lazily created collection that outside code can only
 * read. The group's bounding box is the union of its members' boxes.
 */
using System;
using System.Collections.Generic;
using Engine.Math;
using Engine.Physics;

namespace Engine.ObjectSystem
{
	public sealed class GameObjectGroup
	{
		string name;
		GameObjectCollection gameObjects;

		internal GameObjectGroup( string name )
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}

		public GameObjectCollection GameObjects
		{
			get
			{
				if( gameObjects == null )
					gameObjects = new GameObjectCollection();
				return gameObjects;
			}
		}

		/// <summary>
		/// Starts from AxisAlignedBox.Empty and extends it by each member's box, so an empty group
		/// returns Empty.
		/// </summary>
		public AxisAlignedBox ComputeAxisAlignedBoundingBox()
		{
			AxisAlignedBox result = AxisAlignedBox.Empty;

			foreach( GameObject item in GameObjects )
				result.ExtendBy( item.AxisAlignedBoundingBox );

			return result;
		}

		[System.ComponentModel.Browsable( false )]
		public sealed class GameObjectCollection : GameWorld.GameObjectCollection
		{
			public override bool IsReadOnly
			{
				get { return true; }
			}

			public override void Add( GameObject item )
			{
				throw new NotSupportedException();
			}

			public override void AddRange( IEnumerable<GameObject> collection )
			{
				throw new NotSupportedException();
			}

			public override bool Remove( GameObject item )
			{
				throw new NotSupportedException();
			}

			public override void RemoveAt( int index )
			{
				throw new NotSupportedException();
			}

			public override void Clear()
			{
				throw new NotSupportedException();
			}
		}
	}
}
