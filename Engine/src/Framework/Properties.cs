/*
 * Keeps per-file settings for one directory in a single XML file. Its root <Properties> element
 * holds one <File name="..."> element per file, and each carries named property elements. Load or
 * ReadXml parses the file and indexes every named File element by its name attribute in a
 * dictionary that ignores case. The getters and setters then edit that in-memory document through
 * the index and XmlConverter, and Save or WriteXml writes it back. The document and the index
 * change together, and ClearXml resets both to an empty root. File names are cut to their last
 * path part before any lookup.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Engine.Framework
{
	/// <summary>
	/// Properties file IO.
	/// </summary>
	public class Properties
	{
		#region Fields
		/// <summary>
		/// Name of the settings file, joined to a directory path in the constructor, Exist and
		/// GetLastWriteTime.
		/// </summary>
		static readonly string propertiesFileName_ = ".properties";
		string directory_ = null;
		string propertiesFilePath_ = null;
		System.Xml.XmlDocument xmlDocument_ = null;
		/// <summary>
		/// Maps the name attribute of each indexed File element to that element, ignoring case, so
		/// "A.png" and "a.png" share one entry. Every method here that removes a File element from
		/// the document also removes its key.
		/// </summary>
		Dictionary<string, System.Xml.XmlElement> fileNodes_ = null;
		/// <summary>
		/// Set only by the constructor; when true, WriteXml throws instead of saving.
		/// </summary>
		bool readOnly_ = false;
		#endregion

		#region Constructor
		public Properties( string directory ) : this( directory, false ) { }

		public Properties( string directory, bool readOnly )
		{
			directory_ = directory;
			propertiesFilePath_ = System.IO.Path.Combine( directory, propertiesFileName_ );
			xmlDocument_ = new System.Xml.XmlDocument();	
			// A null resolver keeps Load from fetching external DTDs or entities that the file
			// refers to.
			xmlDocument_.XmlResolver = null;
			fileNodes_ = new Dictionary<string, XmlElement>( StringComparer.OrdinalIgnoreCase );
			readOnly_ = readOnly;

			// Starts from a valid empty document, so the setters work even if no file is ever
			// read.
			ClearXml();
		}

		/// <summary>
		/// Always returns an instance: it has an empty document when the file is missing and is
		/// filled by ReadXml otherwise.
		/// </summary>
		public static Properties Load( string directory )
		{
			Properties properties = new Properties( directory );
			if( Exist( directory ) )
			{
				properties.ReadXml();
			}
			return properties;
		}

		/// <summary>
		/// Returns null rather than an empty instance when no file exists, so callers must check; a
		/// returned instance refuses to save.
		/// </summary>
		public static Properties LoadReadOnly( string directory )
		{
			if( Exist( directory ) )
			{
				Properties properties = new Properties( directory, true );
				properties.ReadXml();
				return properties;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Save properties to file.
		/// </summary>
		public void Save()
		{
			WriteXml();
		}

		public static bool Exist( string directory )
		{
			return System.IO.File.Exists( System.IO.Path.Combine( directory, propertiesFileName_ ) );
		}

		public static DateTime GetLastWriteTime( string directory )
		{
			return System.IO.File.GetLastWriteTime( System.IO.Path.Combine( directory, propertiesFileName_ ) );
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the Directory.
		/// </summary>
		public string Directory
		{
			get { return directory_; }
		}

		/// <summary>
		/// Gets the LastWriteTime.
		/// </summary>
		public DateTime LastWriteTime
		{
			get { return System.IO.File.GetLastWriteTime( propertiesFilePath_ ); }
		}

		public System.Xml.XmlDocument XmlDocument
		{
			get { return xmlDocument_; }
		}

		/// <summary>
		/// Root element; after ClearXml or a failed read this is an empty &lt;Properties&gt;
		/// element.
		/// </summary>
		public System.Xml.XmlElement XmlDocumentElement
		{
			get { return xmlDocument_.DocumentElement; }
		}

		/// <summary>
		/// Whether property value is readonly or not.
		/// </summary>
		public bool ReadOnly
		{
			get { return this.readOnly_; }
		}
		#endregion

		#region Methods Read/Write Xml
		public void ReadXml()
		{
			// Resets first so that entries from an earlier read never survive into this one.
			ClearXml();
			try
			{
				xmlDocument_.RemoveAll();
				using( FileSystem.BufferedFileStream stream = FileSystem.BufferedFileStream.OpenRead( propertiesFilePath_ ) )
				{
					xmlDocument_.Load( stream );
				}
				//root--------------------------------------------------------------------------------------
				System.Xml.XmlElement root = xmlDocument_.DocumentElement;
				// A document with any other root name is thrown away and replaced by an empty one.
				if( ( root != null ) && ( root.Name == "Properties" ) )
				{
					foreach( XmlNode xmlNode in root.ChildNodes )
					{
						// Only element children named File count; comments, text and other
						// elements stay in the document but are not indexed.
						if( ( xmlNode as System.Xml.XmlElement != null ) && ( xmlNode.Name == "File" ) )
						{
							XmlAttribute attribute = xmlNode.Attributes[ "name" ];
							// File elements with no name, or an empty one, stay in the document
							// but cannot be reached by name.
							if( ( attribute != null ) && ( attribute.Value.Length > 0 ) )
							{
								// A second File with the same name, ignoring case, makes Add throw
								// ArgumentException, a SystemException, so the catch below drops
								// the whole document.
								fileNodes_.Add( attribute.Value, xmlNode as System.Xml.XmlElement );
							}
						}
					}
				}
				else
				{
					ClearXml();
				}
				//-----------------------------------------------------------------------------------------
			}
			catch( ApplicationException e )
			{
				// Errors such as a missing file or bad XML are only written to standard error. The
				// instance is left empty and the exception never reaches the caller.
				ClearXml();

				Console.Error.WriteLine( e.Message );
			}
			catch( SystemException e )
			{
				ClearXml();

				Console.Error.WriteLine( e.Message );
			}
		}

		public void WriteXml()
		{
			// The read-only check runs before any I/O and is the one failure here that reaches the
			// caller; save errors are only printed.
			if( readOnly_ )  throw new InvalidOperationException();

			try
			{
				this.xmlDocument_.Save( propertiesFilePath_ );
			}
			catch( ApplicationException e )
			{
				Console.Error.WriteLine( e.Message );
			}
			catch( SystemException e )
			{
				Console.Error.WriteLine( e.Message );
			}
		}

		private void ClearXml()
		{
			//xml
			xmlDocument_.RemoveAll();
			// Clearing the index along with the document leaves no key pointing at a detached
			// element.
			fileNodes_.Clear();

			XmlDeclaration declaration = xmlDocument_.CreateXmlDeclaration( "1.0", "utf-8", null );
			xmlDocument_.AppendChild( declaration );
			System.Xml.XmlElement rootElement = xmlDocument_.CreateElement( "Properties" );
			// Inserting after the declaration gives <?xml version="1.0"
			// encoding="utf-8"?><Properties/>.
			xmlDocument_.InsertAfter( rootElement, declaration );
		}
		#endregion

		#region Methods
		/// <summary>
		/// Is this file have any properties.
		/// </summary>
		public bool HasProperties( string fileName )
		{
			// Only the last path part is used, so "textures/stone.png" and "stone.png" look up the
			// same entry.
			string nameString = System.IO.Path.GetFileName( fileName );
			return fileNodes_.ContainsKey( nameString );
		}

		/// <summary>
		/// Gets properties of file.
		/// </summary>
		public System.Xml.XmlElement GetProperties( string fileName )
		{
			string nameString = System.IO.Path.GetFileName( fileName );
			XmlElement xmlNode = null;
			this.fileNodes_.TryGetValue( nameString, out xmlNode );
			return xmlNode;
		}

		/// <summary>
		/// Replaces any File element stored under the name with xmlNode and indexes xmlNode under
		/// that name. The key comes from fileName, not from the node's own name attribute. The node
		/// must be created by XmlDocument, because AppendChild rejects nodes from another document.
		/// </summary>
		public void SetProperties( string fileName, System.Xml.XmlElement xmlNode )
		{
			string nameString = System.IO.Path.GetFileName( fileName );
			XmlElement oldNode = null;
			if( fileNodes_.TryGetValue( nameString, out oldNode ) )
			{
				xmlDocument_.DocumentElement.RemoveChild( oldNode );
				fileNodes_.Remove( nameString );
			}

			xmlDocument_.DocumentElement.AppendChild( xmlNode );
			fileNodes_.Add( nameString, xmlNode );
		}

		public void ClearProperties( string fileName )
		{
			string nameString = System.IO.Path.GetFileName( fileName );
			XmlElement oldNode = null;
			if( fileNodes_.TryGetValue( nameString, out oldNode ) )
			{
				xmlDocument_.DocumentElement.RemoveChild( oldNode );
				fileNodes_.Remove( nameString );
			}
		}

		//Property
		/// <summary>
		/// Gets whether the file has a specified property.
		/// </summary>
		public bool HasProperty( XmlElement xmlNode, string propertyName )
		{
			// A null element gives false without reaching XmlConverter.
			return ( xmlNode != null ) && XmlConverter.ContainsNamedElement( xmlNode, propertyName );
		}

		/// <summary>
		/// Gets whether the file has a specified property.
		/// </summary>
		public bool HasProperty( string fileName, string propertyName )
		{
			string nameString = System.IO.Path.GetFileName( fileName );
			XmlElement xmlNode = null;
			// False when the file has no File element.
			return this.fileNodes_.TryGetValue( nameString, out xmlNode ) && XmlConverter.ContainsNamedElement( xmlNode, propertyName );
		}

		/// <summary>
		/// Gets a value of a specified property.
		/// </summary>
		public object GetProperty( XmlElement xmlNode, string propertyName, Type type )
		{
			if( xmlNode != null )
				return XmlConverter.GetNamedElementValue( xmlNode, propertyName, type );
			else
				return null;
		}

		/// <summary>
		/// Gets a value of a specified property.
		/// </summary>
		public object GetProperty( string fileName, string propertyName, Type type )
		{
			string nameString = System.IO.Path.GetFileName( fileName );
			XmlElement xmlNode = null;
			// A file without an entry gives null rather than an exception.
			if( fileNodes_.TryGetValue( nameString, out xmlNode ) )
			{
				return XmlConverter.GetNamedElementValue( xmlNode, propertyName, type );
			}
			return null;
		}

		/// <summary>
		/// Sets a value of a specified property.
		/// </summary>
		public void SetProperty( XmlElement xmlNode, string propertyName, object value )
		{
			XmlConverter.SetNamedElementValue( xmlNode, propertyName, value );
		}

		/// <summary>
		/// Sets a value of a specified property.
		/// </summary>
		public void SetProperty( string fileName, string propertyName, object value )
		{
			string nameString = System.IO.Path.GetFileName( fileName );
			XmlElement xmlNode;
			// The first time a property is set for an unknown file, a File element named after it
			// is created, added to the root and indexed. Setting therefore never fails for lack of
			// an entry.
			if( fileNodes_.TryGetValue( nameString, out xmlNode ) )
			{
				XmlConverter.SetNamedElementValue( xmlNode, propertyName, value );
			}
			else
			{
				xmlNode = xmlDocument_.CreateElement( "File" );
				XmlAttribute attribute = xmlDocument_.CreateAttribute( "name" );
				attribute.Value = nameString;
				xmlNode.Attributes.Append( attribute );
				xmlDocument_.DocumentElement.AppendChild( xmlNode );
				fileNodes_.Add( nameString, xmlNode );
				XmlConverter.SetNamedElementValue( xmlNode, propertyName, value );
			}
		}

		/// <summary>
		/// Clears a specified property.
		/// </summary>
		public void ClearProperty( XmlElement xmlNode, string propertyName )
		{
			XmlConverter.RemoveNamedElement( xmlNode, propertyName );
		}

		/// <summary>
		/// Clears a specified property.
		/// </summary>
		public void ClearProperty( string fileName, string propertyName )
		{
			string nameString = System.IO.Path.GetFileName( fileName );
			XmlElement xmlNode = null;
			// Unknown files are ignored.
			if( fileNodes_.TryGetValue( nameString, out xmlNode ) )
			{
				XmlConverter.RemoveNamedElement( xmlNode, propertyName );
			}
		}
		#endregion
	}
}
