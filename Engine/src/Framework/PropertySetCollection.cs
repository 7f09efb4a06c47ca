using System;
using System.Xml;

namespace Engine.Framework
{
	/// <summary>
	/// An XML document that holds one element per <see cref="PropertySet"/>: each is a child of
	/// the document element and names its set's key in its <c>key</c> attribute.
	/// </summary>
	public class PropertySetCollection
	{
		private XmlDocument xmlDocument_;

		/// <summary>
		/// Wraps the given document; a document without a document element gets one on the first
		/// <see cref="Add"/>.
		/// </summary>
		public PropertySetCollection( XmlDocument xmlDocument )
		{
			if ( xmlDocument == null )
				throw new ArgumentNullException( "xmlDocument" );
			xmlDocument_ = xmlDocument;
		}

		/// <summary>
		/// Gets the underlying XML document.
		/// </summary>
		public XmlDocument XmlDocument
		{
			get { return xmlDocument_; }
		}

		/// <summary>
		/// Returns the element of the set with the given key, or null. Keys are compared ignoring
		/// case, since they are file names of a Windows project.
		/// </summary>
		public XmlElement GetElement( string key )
		{
			XmlElement root = xmlDocument_.DocumentElement;
			if ( root != null )
			{
				foreach ( XmlNode node in root.ChildNodes )
				{
					XmlElement element = node as XmlElement;
					if ( element != null && string.Equals( element.GetAttribute( "key" ), key, StringComparison.OrdinalIgnoreCase ) )
						return element;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds an element for the set with the given key and returns it.
		/// </summary>
		public XmlElement Add( string key )
		{
			XmlElement root = xmlDocument_.DocumentElement;
			if ( root == null )
				root = (XmlElement)xmlDocument_.AppendChild( xmlDocument_.CreateElement( "PropertySets" ) );
			XmlElement element = xmlDocument_.CreateElement( "PropertySet" );
			element.SetAttribute( "key", key );
			return (XmlElement)root.AppendChild( element );
		}
	}
}
