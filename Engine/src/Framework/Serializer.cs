/*
 * Converts object graphs to and from XML by reflection. Write emits strings and primitives as
 * text, arrays and lists as "Item" children, and other types marked with SerializableTypeAttribute
 * as one child element per readable property, adding a "type" attribute where the runtime type may
 * differ from the declared one. Read reverses this, resolving "type" names against a table of
 * exported types built from the configured assemblies and everything they reference. The Serialize
 * and Deserialize overloads set writer_ or reader_, types_ and objects_ for one call, switch the
 * thread culture to invariant, and clear all of it in finally, so Write and Read work only inside
 * such a call. Stream overloads also set stream_ so ReportProgress can turn the stream position
 * into a percentage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Xml;

using Engine.FileSystem;
using Engine.Math;

namespace Engine.Framework
{
	public sealed class Serializer
	{
		/// <summary>
		/// Signature used when looking up a public static Parse(string) on a value type; kept in
		/// one shared array so each lookup reuses it.
		/// </summary>
		private static readonly Type[] parseMethodParams_ = new Type[] { typeof( string ) };
		/// <summary>
		/// Maps a type name found in a "type" attribute to the name looked up in types_; Read
		/// applies it to plain names and to the element name of array types.
		/// </summary>
		private static Dictionary<string, string> typeRenameMap_;

		/// <summary>
		/// Non-null only while a Serialize call runs; Write throws InvalidOperationException
		/// otherwise.
		/// </summary>
		private XmlWriter writer_;
		/// <summary>
		/// Non-null only while a Deserialize call runs; Read throws InvalidOperationException
		/// otherwise.
		/// </summary>
		private XmlReader reader_;

		/// <summary>
		/// Stream whose Position and Length drive progress reporting; set by the Stream overloads
		/// and reset in their finally blocks.
		/// </summary>
		private Stream stream_;
		private ProgressDelegate progressCallback_;
		/// <summary>
		/// Last percentage passed to the callback, so the callback fires only when the whole-number
		/// percentage changes.
		/// </summary>
		private int progressPercentage_;

		private Type rootType_;
		private string rootName_;

		/// <summary>
		/// Assemblies whose exported types, and those of their referenced assemblies, form the
		/// types_ table; duplicates are harmless because GetExportedTypes visits each FullName
		/// once.
		/// </summary>
		private Assembly[] assemblies_;
		/// <summary>
		/// Full type name to Type, rebuilt at every Deserialize and null during Serialize.
		/// </summary>
		private Dictionary<string, Type> types_;

		/// <summary>
		/// Objects met during the current call; an object's index is its id. Write uses it to
		/// detect a second reference, Read resolves "id" attributes against it.
		/// </summary>
		private List<object> objects_;

		/// <summary>
		/// When true, an unknown type name logs a warning to standard error and its element is
		/// skipped as null; when false it throws SerializationException.
		/// </summary>
		private bool allowUnknownTypes_ = true;

		static Serializer()
		{
			typeRenameMap_ = new Dictionary<string, string>();
			typeRenameMap_.Add( "Engine.Framework.ModelBuildRules+SplitAnimation",
				"Engine.Framework.SplitAnimation" );
			typeRenameMap_.Add( "Engine.Framework.ModelBuildRules+SplitAnimationCollection",
				"Engine.Framework.ModelBuildRule+SplitAnimationCollection" );
		}

		public Serializer( Type type )
		{
			rootType_ = type;
			// Root element name comes from the short type name, with arrays renamed:
			// typeof(Foo[]).Name is "Foo[]", giving "FooArray".
			rootName_ = TypeNameToElementName( type.Name );
			// Default search set: the root type's assembly, this assembly, the caller's assembly
			// and the entry assembly.
			assemblies_ = new Assembly[] { type.Assembly, Assembly.GetExecutingAssembly(),
				Assembly.GetCallingAssembly(), Assembly.GetEntryAssembly() };
		}

		public Serializer( Type type, Assembly assembly )
		{
			rootType_ = type;
			rootName_ = TypeNameToElementName( type.Name );
			assemblies_ = new Assembly[] { type.Assembly, Assembly.GetExecutingAssembly(),
				Assembly.GetCallingAssembly(), Assembly.GetEntryAssembly(), assembly };
		}

		public Serializer( Type type, params Assembly[] assemblies )
		{
			rootType_ = type;
			rootName_ = TypeNameToElementName( type.Name );
			// Four fixed slots followed by the extra assemblies; a null params array leaves only
			// the four.
			assemblies_ = new Assembly[ ( assemblies != null ? assemblies.Length : 0 ) + 4 ];
			assemblies_[ 0 ] = type.Assembly;
			assemblies_[ 1 ] = Assembly.GetExecutingAssembly();
			assemblies_[ 2 ] = Assembly.GetCallingAssembly();
			assemblies_[ 3 ] = Assembly.GetEntryAssembly();
			if( assemblies != null )
				Array.Copy( assemblies, 0, assemblies_, 4, assemblies.Length );
		}

		public XmlWriter XmlWriter
		{
			get { return writer_; }
		}

		public XmlReader XmlReader
		{
			get { return reader_; }
		}

		public Type RootType
		{
			get { return rootType_; }
		}

		public string RootName
		{
			get { return rootName_; }
			// Deserialize rejects any root element whose name differs, so writer and reader must
			// agree on this value.
			set { rootName_ = value; }
		}

		public Assembly[] Assemblies
		{
			get { return assemblies_; }
		}

		public bool AllowUnknownTypes
		{
			get { return allowUnknownTypes_; }
			set { allowUnknownTypes_ = value; }
		}

		#region Serialization methods

		/// <summary>
		/// Writes obj's content into an element the caller has already opened; the caller also
		/// closes it. A null obj writes nothing, which leaves an empty element that Read turns back
		/// into null.
		/// </summary>
		public void Write( object obj )
		{
			if( writer_ == null )
				throw new InvalidOperationException();

			// ISerializable objects write themselves completely, with no type attribute and no
			// entry in objects_.
			if( obj is ISerializable )
			{
				( ( ISerializable )obj ).Serialize( this );
				return;
			}

			if( obj != null )
			{
				Type type = obj.GetType();

				if( type.IsClass )
				{
					// Class instances get a type attribute unless the class is sealed and derives
					// directly from object. A string gets none, but an array does, since its base
					// type is System.Array: a Foo[] writes type="Foo[]", which Read splits back
					// into Foo.
					if( !type.IsSealed ||
						type.BaseType != typeof( object ) )
					{
						writer_.WriteAttributeString( "type", type.FullName );
					}
				}

				bool serialize = false;

				if( type.IsValueType || type == typeof( string ) )
				{
					serialize = true;
				}
				else if( type.IsClass )
				{
					// List<object>.IndexOf compares with Equals, and any object already written
					// raises an exception, so the graph written must be a tree without repeats.
					int id = objects_.IndexOf( obj );
					if( id < 0 )
					{
						serialize = true;

						id = objects_.Count;
						objects_.Add( obj );

						// The count attribute lets Read allocate the array at its final length
						// before reading the items.
						if( type.IsArray )
							writer_.WriteAttributeString( "count", ( ( Array )obj ).Length.ToString() );
					}
					else
					{
						throw new SerializationException( string.Format(
							"Multiple references to {0}", type.FullName ) );
					}
				}

				if( serialize )
				{
					if( type == typeof( string ) )
					{
						string str = ( string )obj;

						// Both null and "" produce an empty element; length="0" is what lets Read
						// return "" rather than null.
						if( str.Length == 0 )
							writer_.WriteAttributeString( "length", str.Length.ToString() );

						writer_.WriteString( str );

						return;
					}

					// ToString runs under the invariant culture set by Serialize, matching the
					// culture Read parses with.
					if( type == typeof( Guid ) ||
						type.IsEnum || type == typeof( bool ) ||
						type == typeof( sbyte ) || type == typeof( byte ) ||
						type == typeof( short ) || type == typeof( ushort ) ||
						type == typeof( int ) || type == typeof( uint ) ||
						type == typeof( long ) || type == typeof( ulong ) ||
						type == typeof( float ) || type == typeof( double ) ||
						type == typeof( decimal ) || type == typeof( DateTime ) ||
						type == typeof( char ) )
					{
						writer_.WriteString( obj.ToString() );
						return;
					}

					// Any other value type with a public static Parse(string) is written via
					// ToString, and Read turns it back with that Parse.
					MethodInfo parseMethod = type.IsValueType ? type.GetMethod( "Parse",
						BindingFlags.Public | BindingFlags.Static, null, parseMethodParams_, null ) : null;
					if( type.IsValueType && parseMethod != null )
					{
						writer_.WriteString( obj.ToString() );
					}
					else if( type.IsArray )
					{
						Type elementType = type.GetElementType();

						// Each element goes into its own "Item" child; its type is written only
						// when Write adds a type attribute for it.
						foreach( object item in ( obj as Array ) )
						{
							writer_.WriteStartElement( "Item" );
							Write( item );
							// Null and empty strings close as an empty element; anything else
							// closes with a full end tag even when it has no content, so Read
							// still sees a non-empty element and creates an instance. For example,
							// an object whose properties are all skipped as defaults would
							// otherwise read back as null.
							if( item == null || ( item is string && ( ( string )item ).Length == 0 ) )
								writer_.WriteEndElement();
							else
								writer_.WriteFullEndElement();
						}
					}
					else if( type.IsClass && obj is IList )
					{
						PropertyInfo indexer = type.GetProperty( "Item",
							new Type[] { typeof( int ) } );
						Type elementType = indexer != null ? indexer.PropertyType : typeof( object );

						foreach( object item in ( obj as IList ) )
						{
							writer_.WriteStartElement( "Item" );
							Write( item );
							if( item == null || ( item is string && ( ( string )item ).Length == 0 ) )
								writer_.WriteEndElement();
							else
								writer_.WriteFullEndElement();
						}
					}
					else if( type.IsValueType || type.IsClass )
					{
						// A struct or class with no handling above needs
						// SerializableTypeAttribute, on itself or inherited, or serialization
						// stops with an exception.
						if( !IsSerializableType( type ) )
						{
							throw new SerializationException( string.Format(
								"Non-serializable type: {0}", type.FullName ) );
						}

						// Properties are written in the order reflection returns them; static
						// getters and indexers are filtered out by IsReadableProperty.
						foreach( PropertyInfo info in type.GetProperties() )
						{
							if( !IsSerializableProperty( info ) )
								continue;

							if( !IsReadableProperty( info ) )
								continue;

							// Properties equal to their DefaultValue, or whose ShouldSerializeX
							// returns false, are not written, so Read leaves them at whatever the
							// constructor set.
							if( !ShouldSerializeProperty( obj, info ) )
								continue;

							object value = info.GetValue( obj, null );

							writer_.WriteStartElement( info.Name );
							Write( value );
							if( value == null || ( value is string && ( ( string )value ).Length == 0 ) )
								writer_.WriteEndElement();
							else
								writer_.WriteFullEndElement();
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads without a target object, so a new instance is created where needed.
		/// </summary>
		public object Read( Type type )
		{
			return Read( type, null );
		}

		/// <summary>
		/// Reads the element the reader is positioned on into an instance of type or a subtype,
		/// filling obj in place when one is supplied. On return the reader rests on that element's
		/// end tag, or on the element itself when it is empty.
		/// </summary>
		public object Read( Type type, object obj )
		{
			if( reader_ == null )
				throw new InvalidOperationException();

			// Called once per element, so progress advances as the document is read.
			ReportProgress();

			Type actualType = null;
			Type elementType = null;

			int count = 0;

			// A type attribute overrides the declared type, which only has to be assignable from
			// it.
			string typeName = reader_.GetAttribute( "type" );
			string id = reader_.GetAttribute( "id" );

			if( typeName != null )
			{
				// For "Foo[]" the name "Foo" is renamed if mapped, looked up, and turned into the
				// array type by creating a zero-length array of it.
				if( typeName.EndsWith( "[]" ) )
				{
					string typeName2 = typeName.Substring( 0, typeName.Length - 2 );

					string renamedType;
					if( typeRenameMap_.TryGetValue( typeName2, out renamedType ) )
						typeName2 = renamedType;

					if( !types_.ContainsKey( typeName2 ) )
					{
						if( allowUnknownTypes_ )
							Console.Error.WriteLine( "[Warning] {0}: unknown type", typeName2 );
						else
							throw new SerializationException( string.Format( "{0}: unknown type", typeName2 ) );
						// An unknown type skips the whole subtree and yields null; list reading
						// drops the null, and a property receives it.
						SkipElement( reader_ );
						return null;
					}
					elementType = types_[ typeName2 ];
					actualType = Array.CreateInstance( elementType, 0 ).GetType();
				}
				else
				{
					string renamedType;
					if( typeRenameMap_.TryGetValue( typeName, out renamedType ) )
						typeName = renamedType;

					if( !types_.ContainsKey( typeName ) )
					{
						if( allowUnknownTypes_ )
							Console.Error.WriteLine( "[Warning] {0}: unknown type", typeName );
						else
							throw new SerializationException( string.Format( "{0}: unknown type", typeName ) );
						SkipElement( reader_ );
						return null;
					}
					actualType = types_[ typeName ];
				}

				// Rejects a named type that the declared property or element type cannot hold.
				if( !type.IsAssignableFrom( actualType ) )
					throw new SerializationException( string.Format( "Invalid object type: {0}", actualType.FullName ) );
			}
			else
			{
				typeName = type.FullName;
				actualType = type;

				if( type.IsArray )
					elementType = type.GetElementType();
			}

			// A supplied target must have exactly the resolved type, since it is filled in place
			// rather than replaced.
			if( obj != null && obj.GetType() != actualType )
				throw new SerializationException( string.Format( "Invalid object type: {0}", obj.GetType() ) );

			bool serialize = false;

			Type[] interfaces = actualType.GetInterfaces();
			// For non-array IList classes the element type comes from the int indexer: List<int>
			// gives int, and items without a type attribute are read as that type.
			if( !actualType.IsArray && actualType.IsClass && Array.IndexOf( interfaces, typeof( IList ) ) >= 0 )
			{
				PropertyInfo indexer = actualType.GetProperty( "Item", new Type[] { typeof( int ) } );
				elementType = indexer != null ? indexer.PropertyType : typeof( object );
			}

			bool appendId = false;
			if( actualType.IsValueType )
			{
				serialize = true;
			}
			else if( actualType.IsClass )
			{
				if( id != null )
				{
					// With three objects registered, id="1" reuses objects_[1] (unless a target
					// was given), id="3" marks a new object to register once it is created, and
					// id="5" throws.
					int objectId = int.Parse( id );
					if( objectId >= 0 && objectId < objects_.Count )
					{
						if( obj == null )
							obj = objects_[ objectId ];
					}
					else if( objectId == objects_.Count )
					{
						serialize = true;
						appendId = true;
					}
					else
						throw new SerializationException( string.Format( "Invalid id attribute value: {0}", id ) );
				}
				else
					serialize = true;
			}

			// A count attribute sizes a new array; a supplied array must already have exactly that
			// length.
			if( serialize && actualType.IsArray )
			{
				string count2 = reader_.GetAttribute( "count" );
				if( count2 != null )
				{
					count = int.Parse( count2 );
					if( obj != null && ( ( Array )obj ).Length != count )
						throw new SerializationException( string.Format( "Invalid element count: {0}", count2 ) );
				}
			}

			MethodInfo parseMethod;

			// ISerializable types take over reading only when no id attribute is present; an empty
			// element leaves obj as passed in, which is null if none was given.
			if( id == null && Array.IndexOf( interfaces, typeof( ISerializable ) ) >= 0 )
			{
				if( obj == null && !reader_.IsEmptyElement )
					obj = Activator.CreateInstance( actualType );

				if( appendId )
					objects_.Add( obj );

				if( !reader_.IsEmptyElement )
					( ( ISerializable )obj ).Deserialize( this );
			}
			else if( serialize )
			{
				if( actualType == typeof( string ) )
				{
					// An empty string element reads as null unless it carries length="0".
					if( reader_.IsEmptyElement )
					{
						obj = null;

						string length = reader_.GetAttribute( "length" );
						if( length != null )
						{
							int length2 = int.Parse( length );
							if( length2 == 0 )
								obj = string.Empty;
						}
					}
					else
						obj = reader_.ReadString();

					// A string is registered only when it is non-null.
					if( appendId && obj != null )
						objects_.Add( obj );
				}
				else if( actualType == typeof( Guid ) )
				{
					// Empty elements of Guid, enum, bool and numeric types yield their default
					// values.
					if( reader_.IsEmptyElement )
						obj = Guid.Empty;
					else
						obj = new Guid( reader_.ReadString() );
				}
				else if( actualType.IsEnum )
				{
					if( reader_.IsEmptyElement )
						obj = Activator.CreateInstance( actualType );
					else
						obj = Enum.Parse( actualType, reader_.ReadString() );
				}
				else if( actualType == typeof( bool ) )
				{
					if( reader_.IsEmptyElement )
						obj = false;
					else
					{
						string value = reader_.ReadString();
						bool result;
						// Accepts "True" or "False" in any case and also integers, where any
						// nonzero value is true: "2" reads as true and "0" as false.
						if( bool.TryParse( value, out result ) )
							obj = result;
						else
							obj = ( int.Parse( value ) == 0 ? false : true );
					}
				}
				else if( actualType == typeof( float ) )
				{
					if( reader_.IsEmptyElement )
						obj = 0.0f;
					else
						obj = Functions.ParseSingle( reader_.ReadString() );
				}
				else if( actualType == typeof( double ) )
				{
					if( reader_.IsEmptyElement )
						obj = 0.0;
					else
						obj = Functions.ParseDouble( reader_.ReadString() );
				}
				else if( actualType == typeof( sbyte ) || actualType == typeof( byte ) ||
					actualType == typeof( short ) || actualType == typeof( ushort ) ||
					actualType == typeof( int ) || actualType == typeof( uint ) ||
					actualType == typeof( long ) || actualType == typeof( ulong ) ||
					actualType == typeof( decimal ) || actualType == typeof( DateTime ) ||
					actualType == typeof( char ) )
				{

					// Convert.ChangeType uses the current culture, which Deserialize has set to
					// invariant.
					if( reader_.IsEmptyElement )
						obj = Activator.CreateInstance( actualType );
					else
						obj = Convert.ChangeType( reader_.ReadString(), actualType );
				}
				else
				{
					// Value types with a public static Parse(string) are read through it, the
					// counterpart of Write's ToString.
					parseMethod = actualType.IsValueType ? actualType.GetMethod( "Parse",
						BindingFlags.Public | BindingFlags.Static, null, parseMethodParams_, null ) : null;
					if( actualType.IsValueType && parseMethod != null )
					{
						if( reader_.IsEmptyElement )
							obj = Activator.CreateInstance( actualType );
						else
							obj = parseMethod.Invoke( null, new object[] { reader_.ReadString() } );
					}
					else if( actualType.IsArray )
					{
						// Without a count attribute the array is created with length zero.
						if( obj == null && !reader_.IsEmptyElement )
							obj = Array.CreateInstance( elementType, count );

						if( appendId )
							objects_.Add( obj );

						if( !reader_.IsEmptyElement )
						{
							int index = 0;
							// Consumes child elements until the parent's end tag. Each nested Read
							// leaves the reader on its child's end tag or empty element, so the
							// next reader_.Read moves on to the following sibling.
							while( reader_.Read() && reader_.NodeType !=
								XmlNodeType.EndElement )
							{
								if( reader_.NodeType == XmlNodeType.Element )
								{
									object item = Read( elementType, null );
									( obj as Array ).SetValue( item, index++ );
								}
							}
						}
					}
					else if( actualType.IsClass && Array.IndexOf( interfaces, typeof( IList ) ) >= 0 )
					{
						// A supplied list is cleared first, so a get-only list property ends up
						// holding just the stored items.
						if( obj == null && !reader_.IsEmptyElement )
							obj = Activator.CreateInstance( actualType );
						else if( obj != null )
							( obj as IList ).Clear();

						if( appendId && obj != null )
							objects_.Add( obj );

						if( !reader_.IsEmptyElement )
						{
							while( reader_.Read() && reader_.NodeType !=
								XmlNodeType.EndElement )
							{
								if( reader_.NodeType == XmlNodeType.Element )
								{
									object item = Read( elementType, null );
									// Null items, including elements skipped as unknown types, are
									// not added.
									if( item != null )
									{
										( obj as IList ).Add( item );
									}
								}
							}
						}
					}
					else if( actualType.IsValueType || actualType.IsClass )
					{
						if( !IsSerializableType( actualType ) )
						{
							throw new SerializationException( string.Format(
								"Non-serializable type: {0}", actualType.FullName ) );
						}

						if( obj == null )
						{
							// An empty element of a class type stays null, while value types are
							// always instantiated.
							if( !reader_.IsEmptyElement || actualType.IsValueType )
								obj = Activator.CreateInstance( actualType );
						}

						if( appendId && obj != null )
							objects_.Add( obj );

						if( !reader_.IsEmptyElement )
						{
							while( reader_.Read() && reader_.NodeType !=
								XmlNodeType.EndElement )
							{
								if( reader_.NodeType == XmlNodeType.Element )
								{
									string name = reader_.Name;
									// Child element names are matched to property names; unknown
									// or NonSerializableAttribute properties are skipped with
									// their subtree.
									PropertyInfo propertyInfo = actualType.GetProperty( name );

									if( propertyInfo != null && IsSerializableProperty( propertyInfo ) )
									{
										bool isReadable = IsReadableProperty( propertyInfo );
										bool isWritable = IsWritableProperty( propertyInfo );

										if( isReadable || isWritable )
										{
											object value = null;
											// A read-only property passes its current value so
											// Read fills it in place, for example a get-only list
											// is cleared and refilled. A writable property is read
											// fresh and assigned. Non-public accessors count,
											// because the Is*Property checks pass true to
											// GetGetMethod and GetSetMethod.
											if( isReadable && !isWritable )
												value = propertyInfo.GetValue( obj, null );
											value = Read( propertyInfo.PropertyType, value );
											if( isWritable )
												propertyInfo.SetValue( obj, value, null );
										}
										else
											SkipElement( reader_ );
									}
									else
										SkipElement( reader_ );
								}
							}
						}
					}
					else
					{
						// Reached only by types that are neither class nor value type, such as an
						// interface declared with no type attribute in the element.
						if( allowUnknownTypes_ )
							Console.Error.WriteLine( "[Warning] {0}: unknown type", actualType.FullName );
						else
							throw new SerializationException( string.Format( "{0}: unknown type", actualType.FullName ) );
						SkipElement( reader_ );
					}
				}
			}

			// Returns the object read, or null for an empty class element.
			return obj;
		}

		public void ReportProgress()
		{
			if( stream_ != null && progressCallback_ != null )
			{
				// Clamped to 0..100: at Position 2500 of Length 10000 this gives 25, and the
				// callback receives 0.25.
				int percentage = ( int )System.Math.Min( System.Math.Max( 100L * stream_.Position / stream_.Length, 0L ), 100L );
				if( percentage != progressPercentage_ )
				{
					progressPercentage_ = percentage;
					progressCallback_( 0.01f * percentage );
				}
			}
		}

		/// <summary>
		/// Writes the XML declaration and the root element named rootName_, then the content.
		/// Writer and culture are restored in finally even when Write throws, for example on a
		/// repeated reference.
		/// </summary>
		public void Serialize( XmlWriter writer, object obj )
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

			writer_ = writer;

			types_ = null;
			// types_ stays null because writing never resolves type names.
			objects_ = new List<object>();
			try
			{
				writer.WriteStartDocument();

				writer.WriteStartElement( rootName_ );

				Write( obj );

				// Same closing rule as in Write, so Read can tell a null root from an empty
				// instance.
				if( obj == null || ( obj is string && ( ( string )obj ).Length == 0 ) )
					writer.WriteEndElement();
				else
					writer.WriteFullEndElement();
			}
			finally
			{
				writer_ = null;

				types_ = null;
				objects_ = null;

				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		public void Serialize( TextWriter writer, object obj )
		{
			using( XmlTextWriter writer2 = new XmlTextWriter( writer ) )
			{
				// Indented output; SerializeToString uses no formatting instead.
				writer2.Formatting = Formatting.Indented;
				Serialize( writer2, obj );
			}
		}

		public void Serialize( Stream stream, object obj )
		{
			stream_ = stream;
			try
			{
				// The XML is written as UTF-8 to the stream.
				using( XmlTextWriter writer = new XmlTextWriter( stream, Encoding.UTF8 ) )
				{
					writer.Formatting = Formatting.Indented;
					Serialize( writer, obj );
				}
			}
			finally
			{
				stream_ = null;
			}
		}

		public void Serialize( string path, object obj )
		{
			using( Engine.FileSystem.BufferedFileStream stream = Engine.FileSystem.BufferedFileStream.Create( path ) )
			{
				Serialize( stream, obj );
			}
		}

		/// <summary>
		/// Produces compact single-line XML; Clone feeds this output straight back into
		/// DeserializeFromString.
		/// </summary>
		public string SerializeToString( object obj )
		{
			string text = null;
			using( StringWriter writer = new StringWriter() )
			{
				using( XmlTextWriter writer2 = new XmlTextWriter( writer ) )
				{
					writer2.Formatting = Formatting.None;
					Serialize( writer2, obj );
				}
				// Read after the inner writer is disposed, so all of its output has been flushed
				// into the StringWriter.
				text = writer.ToString();
			}

			return text;
		}

		public static void Serialize( string path, object obj, Type type )
		{
			// The static helpers use the default search assemblies, which is enough for writing
			// since it never looks up types.
			Serializer serializer = new Serializer( type );
			serializer.Serialize( path, obj );
		}

		public static void Serialize( Stream stream, object obj, Type type )
		{
			Serializer serializer = new Serializer( type );
			serializer.Serialize( stream, obj );
		}

		public static string SerializeToString( object obj, Type type )
		{
			Serializer serializer = new Serializer( type );
			return serializer.SerializeToString( obj );
		}

		/// <summary>
		/// Builds types_ from the assemblies on every call, reads up to the first element, requires
		/// it to be named rootName_, reads it as rootType_ and stops. Progress 0 and 1 are reported
		/// around the read when a stream and callback are set.
		/// </summary>
		public object Deserialize( XmlReader reader )
		{
			var cultureWas = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

			reader_ = reader;

			types_ = GetExportedTypes( assemblies_ );
			objects_ = new List<object>();

			object obj = null;
			try
			{
				if( stream_ != null && progressCallback_ != null )
					progressCallback_.Invoke( 0.0f );

				// Skips the declaration, comments and whitespace before the root element.
				while( reader.Read() && reader.NodeType != XmlNodeType.EndElement )
				{
					if( reader.NodeType == XmlNodeType.Element )
					{
						string name = reader.Name;
						if( name != rootName_ )
						{
							throw new SerializationException(
								"Invalid root element name: " + name );
						}

						obj = Read( rootType_ );

						break;
					}
				}

				if( stream_ != null && progressCallback_ != null )
					progressCallback_.Invoke( 1.0f );
			}
			finally
			{
				reader_ = null;

				types_ = null;
				objects_ = null;

				Thread.CurrentThread.CurrentCulture = cultureWas;
			}

			return obj;
		}

		public object Deserialize( TextReader reader )
		{
			using( XmlTextReader reader2 = new XmlTextReader( reader ) )
			{
				// With no resolver, external resources referenced by the document are not fetched.
				reader2.XmlResolver = null;
				return Deserialize( reader2 );
			}
		}

		public object Deserialize( Stream stream )
		{
			stream_ = stream;
			try
			{
				using( XmlTextReader reader = new XmlTextReader( stream ) )
				{
					reader.XmlResolver = null;
					return Deserialize( reader );
				}
			}
			finally
			{
				stream_ = null;
			}
		}

		public object Deserialize( Stream stream, ProgressDelegate progressCallback )
		{
			stream_ = stream;
			progressCallback_ = progressCallback;
			// Reset so the first percentage computed is compared against zero.
			progressPercentage_ = 0;
			try
			{
				using( XmlTextReader reader = new XmlTextReader( stream ) )
				{
					reader.XmlResolver = null;
					return Deserialize( reader );
				}
			}
			finally
			{
				stream_ = null;
				progressCallback_ = null;
				progressPercentage_ = 0;
			}
		}

		public object Deserialize( string path )
		{
			using( Engine.FileSystem.BufferedFileStream stream = Engine.FileSystem.BufferedFileStream.OpenRead( path ) )
			{
				return Deserialize( stream );
			}
		}

		public object Deserialize( string path, ProgressDelegate progressCallback )
		{
			using( Engine.FileSystem.BufferedFileStream stream = Engine.FileSystem.BufferedFileStream.OpenRead( path ) )
			{
				return Deserialize( stream, progressCallback );
			}
		}

		public object DeserializeFromString( string s )
		{
			using( StringReader reader = new StringReader( s ) )
			{
				using( XmlTextReader reader2 = new XmlTextReader( reader ) )
				{
					reader2.XmlResolver = null;
					return Deserialize( reader2 );
				}
			}
		}

		public static object Deserialize( string path, Type type )
		{
			// GetCallingAssembly here is the assembly that called this static method, and it is
			// added explicitly so its types can be resolved.
			Serializer serializer = new Serializer( type, Assembly.GetCallingAssembly() );
			return serializer.Deserialize( path );
		}

		public static object Deserialize( string path, Type type, Assembly assembly )
		{
			Serializer serializer = new Serializer( type, Assembly.GetCallingAssembly(), assembly );
			return serializer.Deserialize( path );
		}

		public static object Deserialize( string path, Type type, Assembly assembly,
			ProgressDelegate progressCallback )
		{
			Serializer serializer = new Serializer( type, Assembly.GetCallingAssembly(), assembly );
			return serializer.Deserialize( path, progressCallback );
		}

		public static object Deserialize( string path, Type type, Assembly[] assemblies )
		{
			// The calling assembly goes first, followed by any given assemblies; a null array
			// leaves just the caller.
			Assembly[] assemblies2 = new Assembly[ assemblies != null ?
				assemblies.Length + 1 : 1 ];
			assemblies2[ 0 ] = Assembly.GetCallingAssembly();
			if( assemblies != null )
				Array.Copy( assemblies, 0, assemblies2, 1, assemblies.Length );

			Serializer serializer = new Serializer( type, assemblies2 );
			return serializer.Deserialize( path );
		}

		public static object Deserialize( string path, Type type, Assembly[] assemblies,
			ProgressDelegate progressCallback )
		{
			Assembly[] assemblies2 = new Assembly[ assemblies != null ?
				assemblies.Length + 1 : 1 ];
			assemblies2[ 0 ] = Assembly.GetCallingAssembly();
			if( assemblies != null )
				Array.Copy( assemblies, 0, assemblies2, 1, assemblies.Length );

			Serializer serializer = new Serializer( type, assemblies2 );
			return serializer.Deserialize( path, progressCallback );
		}

		public static object Deserialize( Stream stream, Type type )
		{
			Serializer serializer = new Serializer( type, Assembly.GetCallingAssembly() );
			return serializer.Deserialize( stream );
		}

		public static object Deserialize( Stream stream, Type type, Assembly assembly )
		{
			Serializer serializer = new Serializer( type, Assembly.GetCallingAssembly(), assembly );
			return serializer.Deserialize( stream );
		}

		public static object Deserialize( Stream stream, Type type, Assembly assembly,
			ProgressDelegate progressCallback )
		{
			Serializer serializer = new Serializer( type, Assembly.GetCallingAssembly(), assembly );
			return serializer.Deserialize( stream, progressCallback );
		}

		public static object Deserialize( Stream stream, Type type, Assembly[] assemblies )
		{
			Assembly[] assemblies2 = new Assembly[ assemblies != null ?
				assemblies.Length + 1 : 1 ];
			assemblies2[ 0 ] = Assembly.GetCallingAssembly();
			if( assemblies != null )
				Array.Copy( assemblies, 0, assemblies2, 1, assemblies.Length );

			Serializer serializer = new Serializer( type, assemblies2 );
			return serializer.Deserialize( stream );
		}

		public static object Deserialize( Stream stream, Type type, Assembly[] assemblies,
			ProgressDelegate progressCallback )
		{
			Assembly[] assemblies2 = new Assembly[ assemblies != null ?
				assemblies.Length + 1 : 1 ];
			assemblies2[ 0 ] = Assembly.GetCallingAssembly();
			if( assemblies != null )
				Array.Copy( assemblies, 0, assemblies2, 1, assemblies.Length );

			Serializer serializer = new Serializer( type, assemblies2 );
			return serializer.Deserialize( stream, progressCallback );
		}

		public static object DeserializeFromString( string s, Type type )
		{
			Serializer serializer = new Serializer( type, Assembly.GetCallingAssembly() );
			return serializer.DeserializeFromString( s );
		}

		public static object DeserializeFromString( string s, Type type, Assembly assembly )
		{
			Serializer serializer = new Serializer( type, Assembly.GetCallingAssembly(), assembly );
			return serializer.DeserializeFromString( s );
		}

		public static object DeserializeFromString( string s, Type type, params Assembly[] assemblies )
		{
			Assembly[] assemblies2 = new Assembly[ assemblies != null ?
				assemblies.Length + 1 : 1 ];
			assemblies2[ 0 ] = Assembly.GetCallingAssembly();
			if( assemblies != null )
				Array.Copy( assemblies, 0, assemblies2, 1, assemblies.Length );

			Serializer serializer = new Serializer( type, assemblies2 );
			return serializer.DeserializeFromString( s );
		}

		/// <summary>
		/// Deep-copies by writing obj to XML and reading it back as its own runtime type. Anything
		/// not written, such as NonSerializableAttribute properties or values equal to their
		/// default, comes back as the constructor leaves it, and a shared reference in the graph
		/// makes the copy throw.
		/// </summary>
		public static object Clone( object obj )
		{
			if( obj == null )
				return obj;

			Type type = obj.GetType();

			string clipboardData = SerializeToString( obj, type );

			Serializer serializer = new Serializer( type, Assembly.GetCallingAssembly() );
			return serializer.DeserializeFromString( clipboardData );
		}

		public static object Clone( object obj, Assembly assembly )
		{
			if( obj == null )
				return obj;

			Type type = obj.GetType();

			string clipboardData = SerializeToString( obj, type );

			Serializer serializer = new Serializer( type, Assembly.GetCallingAssembly(), assembly );
			return serializer.DeserializeFromString( clipboardData );
		}

		public static object Clone( object obj, params Assembly[] assemblies )
		{
			if( obj == null )
				return obj;

			Assembly[] assemblies2 = new Assembly[ assemblies != null ?
				assemblies.Length + 1 : 1 ];
			assemblies2[ 0 ] = Assembly.GetCallingAssembly();
			if( assemblies != null )
				Array.Copy( assemblies, 0, assemblies2, 1, assemblies.Length );

			Type type = obj.GetType();

			string clipboardData = SerializeToString( obj, type );

			Serializer serializer = new Serializer( type, assemblies2 );
			return serializer.DeserializeFromString( clipboardData );
		}

		#endregion

		#region Private methods

		private static bool IsSerializableType( Type type )
		{
			// Inherited attributes count, so subclasses of a marked class are serializable as
			// well.
			return type.GetCustomAttributes( typeof(
				SerializableTypeAttribute ), true ).Length > 0;
		}

		private static bool IsSerializableProperty( PropertyInfo info )
		{
			return info.GetCustomAttributes( typeof(
				NonSerializableAttribute ), true ).Length == 0;
		}

		private static bool IsReadableProperty( PropertyInfo info )
		{
			// Non-public getters count; static getters and indexers, which take parameters, do
			// not.
			MethodInfo method = info.GetGetMethod( true );
			return method != null && !method.IsStatic &&
				method.GetParameters().Length == 0;
		}

		private static bool IsWritableProperty( PropertyInfo info )
		{
			// A property is writable only through a one-argument instance setter, which may be
			// non-public.
			MethodInfo method = info.GetSetMethod( true );
			return method != null && !method.IsStatic &&
				method.GetParameters().Length == 1;
		}

		private static bool ShouldSerializeProperty( object obj, PropertyInfo info )
		{
			// The DefaultValue check takes priority over any ShouldSerializeX method.
			object[] attributes = info.GetCustomAttributes(
				typeof( DefaultValueAttribute ), true );
			if( attributes.Length > 0 && info.CanRead )
			{
				object value = ( ( DefaultValueAttribute )attributes[ 0 ] ).Value;
				object value2 = info.GetValue( obj, null );

				// object.Equals on boxed values needs matching types: [DefaultValue(0)] on an int
				// property equal to 0 is skipped, but on a float property Int32 0 never equals
				// Single 0, so the value is written.
				return !object.Equals( value2, value );
			}
			else
			{
				// Looks for a parameterless ShouldSerializeName method; a missing method or one
				// not returning bool means the property is written.
				MethodInfo method = obj.GetType().GetMethod( "ShouldSerialize" + info.Name,
					BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance,
					null, Type.EmptyTypes, null );
				return method == null || method.ReturnType != typeof( bool ) ||
					( bool )method.Invoke( obj, null );
			}
		}

		private static bool IsValidExportedType( Type type )
		{
			// Abstract types, attributes and TypeConverters never enter the table, so a type
			// attribute naming one of them counts as unknown.
			return !( type.IsAbstract || type.IsSubclassOf( typeof( System.Attribute ) ) ||
				type.IsSubclassOf( typeof( System.ComponentModel.TypeConverter ) ) );
		}

		private static Dictionary<string, Type> GetExportedTypes( Assembly[] assemblies )
		{
			// Keyed by assembly FullName so each assembly is scanned once, even when it is reached
			// through several references.
			var types = new Dictionary<string, Type>();
			var visitedAssemblies = new Dictionary<string, bool>();

			foreach( Assembly assembly in assemblies )
			{
				if( !visitedAssemblies.ContainsKey( assembly.FullName ) )
				{
					visitedAssemblies.Add( assembly.FullName, true );
					GetExportedTypes( assembly, types, visitedAssemblies );
				}
			}

			return types;
		}

		private static void GetExportedTypes( Assembly assembly,
			Dictionary<string, Type> types, Dictionary<string, bool> visitedAssemblies )
		{
			// Only public types are collected, and when two assemblies export the same full name,
			// the first one registered wins.
			Type[] types2 = assembly.GetExportedTypes();

			foreach( Type type2 in types2 )
			{
				if( IsValidExportedType( type2 ) )
				{
					if( !types.ContainsKey( type2.FullName ) )
						types.Add( type2.FullName, type2 );
				}
			}

			// Walks referenced assemblies recursively, loading each one, except a fixed list of
			// framework and UI libraries that are neither loaded nor scanned.
			var assemblyNames = assembly.GetReferencedAssemblies();
			foreach( var assemblyName in assemblyNames )
			{
				if( !visitedAssemblies.ContainsKey( assemblyName.FullName ) &&
					!string.Equals( assemblyName.Name, "System.Data", StringComparison.OrdinalIgnoreCase ) &&
					!string.Equals( assemblyName.Name, "System.Xml", StringComparison.OrdinalIgnoreCase ) &&
					!string.Equals( assemblyName.Name, "System.Security", StringComparison.OrdinalIgnoreCase ) &&
					!string.Equals( assemblyName.Name, "System.Configuration", StringComparison.OrdinalIgnoreCase ) &&
					!string.Equals( assemblyName.Name, "System.Windows.Forms", StringComparison.OrdinalIgnoreCase ) &&
					!string.Equals( assemblyName.Name, "System.Drawing", StringComparison.OrdinalIgnoreCase ) &&
					!string.Equals( assemblyName.Name, "Accessibility", StringComparison.OrdinalIgnoreCase ) &&
					!string.Equals( assemblyName.Name, "WeifenLuo.WinFormsUI.Docking", StringComparison.OrdinalIgnoreCase ) &&
					!string.Equals( assemblyName.Name, "ICSharpCode.TextEditor", StringComparison.OrdinalIgnoreCase ) )
				{
					// Marked as visited before recursing, so cycles between assemblies end.
					visitedAssemblies.Add( assemblyName.FullName, true );
					var assembly2 = Assembly.Load( assemblyName );
					GetExportedTypes( assembly2, types, visitedAssemblies );
				}
			}
		}

		/// <summary>
		/// Maps a type name to an XML element name, since "[]" cannot appear in one.
		/// </summary>
		private static string TypeNameToElementName( string name )
		{
			if( name.EndsWith( "[]" ) )
				return name.Substring( 0, name.Length - 2 ) + "Array";

			return name;
		}

		/// <summary>
		/// Advances past the subtree of the current element, leaving the reader on its end tag. For
		/// an empty element, or a node that is not an element, it does nothing.
		/// </summary>
		private static void SkipElement( XmlReader reader )
		{
			if( reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement )
			{
				// Recurses on each child so nested elements are consumed whole, and their end tags
				// do not end this loop early.
				while( reader.Read() && reader.NodeType != XmlNodeType.EndElement )
				{
					SkipElement( reader );
				}
			}
		}

		#endregion
	}
}
