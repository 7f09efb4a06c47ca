/*
 * Holds a reference to a game object by its Guid and finds the object on demand in a game world
 * that it holds only weakly. Links come from implicit conversion, FromGuid, FromGameObject or
 * Parse, and a null object or an empty Guid gives a null link instead. Serialization writes only
 * the guid as an XML attribute. After deserializing, GameObject finds the object again on its next
 * read, but only once a live GameWorld has been set.
 */
using System;
using System.ComponentModel;
using Engine.Framework;

namespace Engine.ObjectSystem
{
	[TypeConverter( typeof( Engine.ObjectSystem.GameObjectLinkConverter ) )]
	[SerializableType]
	public sealed class GameObjectLink : ISerializable
	{
		private Guid guid_;
		private GameObject gameObject_;
		/// <summary>
		/// Held weakly so the link does not keep the world alive; once the world is collected,
		/// lookups stop and GameWorld returns null.
		/// </summary>
		private WeakReference gameWorld_;

		public GameObjectLink()
		{
		}

		private GameObjectLink( Guid guid )
		{
			guid_ = guid;
			gameObject_ = null;
			gameWorld_ = null;
		}

		private GameObjectLink( GameObject gameObject )
		{
			guid_ = ( gameObject != null ) ? gameObject.Guid : Guid.Empty;
			gameObject_ = gameObject;
			gameWorld_ = ( gameObject != null ) ? new WeakReference( gameObject.GameWorld ) : null;
		}

		public static implicit operator GameObject( GameObjectLink link )
		{
			if( link == null )
				return null;
			return link.GameObject;
		}
		public static implicit operator GameObjectLink( GameObject gameObject )
		{
			if( gameObject == null )
				return null;
			return new GameObjectLink( gameObject );
		}

		public static GameObjectLink FromGuid( Guid guid )
		{
			if( guid == Guid.Empty )
				return null;
			return new GameObjectLink( guid );
		}

		public static GameObjectLink FromGameObject( GameObject gameObject )
		{
			if( gameObject == null )
				return null;
			return new GameObjectLink( gameObject );
		}

		public override string ToString()
		{
			return guid_.ToString();
		}
		public static GameObjectLink Parse( string str )
		{
			// The Guid constructor throws on a malformed string; an all-empty Guid gives null, as
			// FromGuid does.
			Guid guid = new Guid( str );
			if( guid == Guid.Empty )
				return null;
			return new GameObjectLink( guid );
		}

		[Browsable( false )]
		public Guid Guid
		{
			get { return guid_; }
			set { guid_ = value; }
		}

		[NonSerializable]
		[Browsable( false )]
		public GameObject GameObject
		{
			get
			{
				if( gameObject_ == null )
				{
					// The lookup runs only while nothing is cached, the guid is set and the world
					// is still alive; a found object is cached for later reads.
					if( guid_ != Guid.Empty && gameWorld_ != null && gameWorld_.IsAlive )
						gameObject_ = ( (GameWorld)gameWorld_.Target ).GameObjects[ guid_ ];
				}
				// A disposed object stays cached but reads as null.
				if( gameObject_ == null || gameObject_.IsDisposed )
					return null;
				return gameObject_;
			}
			set
			{
				guid_ = value.Guid;
				gameObject_ = value;
			}
		}

		[Browsable( false )]
		[NonSerializable]
		public GameWorld GameWorld
		{
			get
			{
				if( gameWorld_ == null || !gameWorld_.IsAlive )
					return null;
				return (GameWorld)gameWorld_.Target;
			}
			set
			{
				gameWorld_ = new WeakReference( value );
			}
		}

		#region ISerializable Members

		void ISerializable.Serialize( Serializer serializer )
		{
			serializer.XmlWriter.WriteAttributeString( "guid", guid_.ToString() );
		}
		void ISerializable.Deserialize( Serializer serializer )
		{
			string s = serializer.XmlReader.GetAttribute( "guid" );
			guid_ = new Guid( s );
			// Clearing the cache makes the next GameObject read look up the new guid; the world
			// reference is kept as it was.
			gameObject_ = null;
		}

		#endregion
	}
}
