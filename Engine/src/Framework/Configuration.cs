#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO;
using System.Xml;

using Engine.FileSystem;

#endregion

namespace Engine.Framework
{
	/// <summary>
	/// A base class for a class whom represents configuration settings.
	/// </summary>
	public class Configuration
	{
		#region Fields

		/// <summary>
		/// Includes the leading period, so callers append it directly to a file name.
		/// </summary>
		private static readonly string extension_ = ".config";
		private XmlDocument xmlDocument_;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the default file extension for Configuration files including the
		/// period: ".config".
		/// </summary>
		public static string DefaultExtension
		{
			get { return extension_; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the configuration is
		/// readonly.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public virtual bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Configuration"/>
		/// contains raw XML data that was unable to load into the instance.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public bool IsRawXml
		{
			get { return (xmlDocument_ != null); }
		}

		/// <summary>
		/// Gets the raw xml document containing configuration data.
		/// </summary>
		[NonSerializable]
		[Browsable(false)]
		public XmlDocument XmlDocument
		{
			get { return xmlDocument_; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns true if the specified file path represents a configuration
		/// saved as raw xml.
		/// </summary>
		/// <param name="path">The path to a configuration on disk.</param>
		/// <returns>
		/// true if the specified file is a configuration saved in raw xml;
		/// otherwise false.
		/// </returns>
		public static bool IsRawXmlDocument(string path)
		{
			try
			{
				using(BufferedFileStream stream = BufferedFileStream.OpenRead(path))
				{
					return IsRawXmlDocument(stream);
				}
			}
			catch(SystemException)
			{
				return false;
			}
		}
		/// <summary>
		/// Returns true if the specified stream represents a configuration
		/// saved as raw xml.
		/// </summary>
		/// <param name="stream">The stream to load a configuration from.</param>
		/// <returns>
		/// true if the specified file is a configuration saved in raw xml;
		/// otherwise false.
		/// </returns>
		public static bool IsRawXmlDocument(Stream stream)
		{
			try
			{
				XmlDocument document = new XmlDocument();
				// A null resolver stops the document from fetching external DTDs or entities
				// during Load.
				document.XmlResolver = null;
				document.Load(stream);

				XmlElement element = document.DocumentElement;
				// Raw XML means a root element without a "type" attribute. Unreadable or non-XML
				// input gives false, not an exception.
				return (element != null) && (element.Attributes["type"] == null);
			}
			catch(SystemException)
			{
				return false;
			}
		}

		/// <summary>
		/// Determines if the raw xml within this configuration contains the
		/// specified name.
		/// </summary>
		/// <param name="name">The name to search for.</param>
		/// <returns>True if raw xml exists with the given name; otherwise false.</returns>
		public bool Contains(string name)
		{
			if(xmlDocument_ == null)
			{
				return false;
			}

			return XmlConverter.ContainsNamedElement(xmlDocument_.DocumentElement, name);
		}

		/// <summary>
		/// Reads configuration data from the raw xml of this configuration.
		/// </summary>
		/// <typeparam name="T">The configuration type.</typeparam>
		/// <param name="name">The name of the configuration element.</param>
		public T GetValue<T>(string name)
		{
			if(xmlDocument_ == null)
			{
				return default(T);
			}

			// Returns default(T) when no raw XML has been loaded or set, so value types give zero
			// or false rather than throwing.
			return (T)XmlConverter.GetNamedElementValue(xmlDocument_.DocumentElement, name, typeof(T));
		}
		/// <summary>
		/// Reads configuration data from the raw xml of this configuration.
		/// </summary>
		/// <typeparam name="T">The configuration type.</typeparam>
		/// <param name="name">The name of the configuration element.</param>
		/// <param name="defaultValue">The value to return if the specified configuration is not present.</param>
		public T GetValueOrDefault<T>(string name, T defaultValue)
		{
			if(xmlDocument_ == null)
			{
				return defaultValue;
			}

			object value = XmlConverter.GetNamedElementValue(xmlDocument_.DocumentElement, name, typeof(T));

			// A null result from the converter, such as for a missing element, falls back to
			// defaultValue. A non-null value of the wrong type still fails in the cast.
			if(value == null)
			{
				return defaultValue;
			}

			return (T)value;
		}

		/// <summary>
		/// Sets configuration data in the raw xml of this configuration.
		/// </summary>
		/// <typeparam name="T">The configuration type.</typeparam>
		/// <param name="name">The name of the configuration element.</param>
		/// <param name="value">The configuration value.</param>
		public void SetValue<T>(string name, T value)
		{
			if(IsReadOnly)
			{
				throw new InvalidOperationException();
			}

			// The first SetValue creates an empty document, so IsRawXml becomes true from then on.
			if(xmlDocument_ == null)
			{
				xmlDocument_ = new XmlDocument();
				ClearXml();
			}

			XmlConverter.SetNamedElementValue(
				xmlDocument_.DocumentElement, name, value);
		}

		/// <summary>
		/// Removes a configuration element from the raw xml.
		/// </summary>
		/// <param name="name">The name of the element to remove.</param>
		public void Remove(string name)
		{
			if(IsReadOnly)
			{
				throw new InvalidOperationException();
			}

			// Removing from a configuration with no raw XML does nothing and does not create a
			// document.
			if(xmlDocument_ == null)
			{
				return;
			}

			XmlConverter.RemoveNamedElement(xmlDocument_.DocumentElement, name);
		}

		/// <summary>
		/// Loads a configuration from an file and invokes the
		/// <see cref="OnLoad"/> method before returning the
		/// value.
		/// </summary>
		/// <typeparam name="T">
		/// The input and output configuration type.
		/// </typeparam>
		/// <param name="path">
		/// The path to a file on disk containing a configuration to load.
		/// </param>
		/// <returns>
		/// The fully loaded configuration from the specified target
		/// <paramref name="path"/>.
		/// </returns>
		protected static T Load<T>(string path) where T : Configuration
		{
			return Load<T>(path, true);
		}
		/// <summary>
		/// Loads a configuration from an file and invokes the
		/// <see cref="OnLoad"/> method before returning the value
		/// if <paramref name="raiseLoadEvent"/> is true.
		/// </summary>
		/// <typeparam name="T">
		/// The input and output configuration type.
		/// </typeparam>
		/// <param name="path">
		/// The path to a file on disk containing a configuration to load.
		/// </param>
		/// <param name="raiseLoadEvent">
		/// True to raise a <see cref="Load"/> event after the configuration
		/// has been loaded; otherwise false.
		/// </param>
		/// <returns>
		/// The fully loaded configuration from the specified target
		/// <paramref name="path"/>.
		/// </returns>
		protected static T Load<T>(string path, bool raiseLoadEvent)
			where T : Configuration
		{
			// Deserializes against the Configuration base type using the project's referenced
			// assemblies. If the stored type is not T, the cast throws InvalidCastException.
			T instance = (T)Serializer.Deserialize(
				path, typeof(Configuration),
				Framework.Project.ReferencedAssemblies.ToArray());
			// OnLoad runs only for a non-null result and only when requested.
			if(instance != null)
			{
				if(raiseLoadEvent)
				{
					instance.RaiseLoadEvent();
				}
			}

			return instance;
		}
		/// <summary>
		/// Loads a configuration from a <see cref="Stream"/> and
		/// invokes the <see cref="OnLoad"/> method before
		/// returning the value.
		/// </summary>
		/// <typeparam name="T">
		/// The input and output configuration type.
		/// </typeparam>
		/// <param name="stream">
		/// The <see cref="Stream"/> to load the configuration from.
		/// </param>
		/// <returns>
		/// The fully loaded configuration from the specified
		/// <see cref="Stream"/>.
		/// </returns>
		protected static T Load<T>(Stream stream) where T : Configuration
		{
			return Load<T>(stream, true);
		}
		/// <summary>
		/// Loads a configuration from a <see cref="Stream"/> and
		/// invokes the <see cref="OnLoad"/> method before
		/// returning the value if <paramref name="raiseLoadEvent"/>
		/// is true.
		/// </summary>
		/// <typeparam name="T">
		/// The input and output configuration type.
		/// </typeparam>
		/// <param name="stream">
		/// The <see cref="Stream"/> to load the configuration from.
		/// </param>
		/// <param name="raiseLoadEvent">
		/// True to raise a <see cref="Load"/> event after the configuration
		/// has been loaded; otherwise false.
		/// </param>
		/// <returns>
		/// The fully loaded configuration from the specified
		/// <see cref="Stream"/>.
		/// </returns>
		protected static T Load<T>(Stream stream, bool raiseLoadEvent) where T : Configuration
		{
			T instance = (T)Serializer.Deserialize(stream, typeof(Configuration),
				Framework.Project.ReferencedAssemblies.ToArray());
			if(instance != null)
			{
				if(raiseLoadEvent)
				{
					instance.RaiseLoadEvent();
				}
			}
			return instance;
		}

		/// <summary>
		/// Loads a configuration from an file and invokes the
		/// <see cref="OnLoad"/> method before returning the
		/// value.
		/// </summary>
		/// <typeparam name="T">
		/// The input and output configuration type.
		/// </typeparam>
		/// <param name="path">
		/// The path to a file on disk containing a configuration to load.
		/// </param>
		/// <returns>
		/// The fully loaded configuration from the specified target
		/// <paramref name="path"/>.
		/// </returns>
		protected static T LoadOrDefault<T>(string path) where T : Configuration, new()
		{
			return LoadOrDefault<T>(path, true);
		}
		/// <summary>
		/// Loads a configuration from an file and invokes the
		/// <see cref="OnLoad"/> method before returning the value
		/// if <paramref name="raiseLoadEvent"/> is true.
		/// </summary>
		/// <typeparam name="T">
		/// The input and output configuration type.
		/// </typeparam>
		/// <param name="path">
		/// The path to a file on disk containing a configuration to load.
		/// </param>
		/// <param name="raiseLoadEvent">
		/// True to raise a <see cref="Load"/> event after the configuration
		/// has been loaded; otherwise false.
		/// </param>
		/// <returns>
		/// The fully loaded configuration from the specified target
		/// <paramref name="path"/>; otherwise a default instance if an error
		/// occurred while deserializing to <typeparamref name="T"/>.
		/// </returns>
		protected static T LoadOrDefault<T>(string path, bool raiseLoadEvent)
			where T : Configuration, new()
		{
			try
			{
				return Load<T>(path, raiseLoadEvent);
			}
			catch(SystemException)
			{
				// Any SystemException, including a missing file, bad XML or a failed cast, yields
				// a fresh instance. OnLoad is not raised on that instance.
				return new T();
			}
		}
		/// <summary>
		/// Loads a configuration from a <see cref="Stream"/> and
		/// invokes the <see cref="OnLoad"/> method before
		/// returning the value.
		/// </summary>
		/// <typeparam name="T">
		/// The input and output configuration type.
		/// </typeparam>
		/// <param name="stream">
		/// The <see cref="Stream"/> to load the configuration from.
		/// </param>
		/// <returns>
		/// The fully loaded configuration from the specified
		/// <see cref="Stream"/>; otherwise a default instance if an error
		/// occurred while deserializing to <typeparamref name="T"/>.
		/// </returns>
		protected static T LoadOrDefault<T>(Stream stream)
			where T : Configuration, new()
		{
			return LoadOrDefault<T>(stream, true);
		}
		/// <summary>
		/// Loads a configuration from a <see cref="Stream"/> and
		/// invokes the <see cref="OnLoad"/> method before
		/// returning the value if <paramref name="raiseLoadEvent"/>
		/// is true.
		/// </summary>
		/// <typeparam name="T">
		/// The input and output configuration type.
		/// </typeparam>
		/// <param name="stream">
		/// The <see cref="Stream"/> to load the configuration from.
		/// </param>
		/// <param name="raiseLoadEvent">
		/// True to raise a <see cref="Load"/> event after the configuration
		/// has been loaded; otherwise false.
		/// </param>
		/// <returns>
		/// The fully loaded configuration from the specified
		/// <see cref="Stream"/>; otherwise a default instance if an error
		/// occurred while deserializing to <typeparamref name="T"/>.
		/// </returns>
		protected static T LoadOrDefault<T>(Stream stream, bool raiseLoadEvent)
			where T : Configuration, new()
		{
			try
			{
				return Load<T>(stream, raiseLoadEvent);
			}
			catch(SystemException)
			{
				return new T();
			}
		}

		/// <summary>
		/// Saves the serializable contents of this configuration
		/// to a file.
		/// </summary>
		/// <param name="path">
		/// The path to a file on disk to save the configuration to.
		/// </param>
		protected void Save(string path)
		{
			Serializer.Serialize(path, this, typeof(Configuration));
		}
		/// <summary>
		/// Saves the serializable contents of the configuration
		/// to a <see cref="Stream"/>.
		/// </summary>
		/// <param name="stream">
		/// The <see cref="Stream"/> to save the configuration to.
		/// </param>
		protected void Save(Stream stream)
		{
			Serializer.Serialize(stream, this, typeof(Configuration));
		}

		/// <summary>
		/// Loads xml data from the specified <paramref name="path"/> into this
		/// configuration.
		/// </summary>
		/// <param name="path">
		/// The path to a file containing xml serialized configuration data.
		/// </param>
		protected void ReadXml(string path)
		{
			using(BufferedFileStream stream = BufferedFileStream.OpenRead(path))
			{
				ReadXml(stream);
			}
		}
		/// <summary>
		/// Loads xml data from the specified <see cref="Stream"/> into this
		/// configuration.
		/// </summary>
		/// <param name="stream">
		/// A <see cref="Stream"/> containing xml serialized configuration
		/// data.
		/// </param>
		protected void ReadXml(Stream stream)
		{
			// Creates the document with only a declaration and an empty Configuration root, so the
			// empty-root branch below loads the file as is.
			if(xmlDocument_ == null)
			{
				xmlDocument_ = new XmlDocument();
				ClearXml();
			}

			// An empty root means nothing has been merged yet, so the stream replaces the document
			// entirely. Otherwise the stream is merged into the existing content.
			if(xmlDocument_.DocumentElement.ChildNodes.Count == 0)
			{
				// No initial contents, just load the document as is
				try
				{
					xmlDocument_.RemoveAll();
					xmlDocument_.XmlResolver = null;
					xmlDocument_.Load(stream);
										
					XmlElement documentElement = xmlDocument_.DocumentElement;
					if(documentElement == null)
					{
						// A file without a root element, such as one holding only a declaration,
						// is reset to the standard empty layout.
						ClearXml();
					}
				}
				catch(Exception)
				{
					// Restores the empty layout before rethrowing, so a failed load never leaves a
					// half-loaded or rootless document behind.
					ClearXml();
					throw;
				}
			}
			else
			{
				// Read the new xml data from file
				XmlDocument document = new XmlDocument();
				document.XmlResolver = null;
				document.Load(stream);

				XmlElement documentElement = document.DocumentElement;
				if(documentElement != null)
				{
					// Collect the names from the file
					Dictionary<string, bool> elementNames = new Dictionary<string, bool>();
					// Only the direct child element names of the new file's root are collected.
					// Duplicate names collapse into one key.
					foreach(XmlNode node in documentElement.ChildNodes)
					{
						if(node is XmlElement)
						{
							elementNames[node.Name] = true;
						}
					}

					// Forceably remove child elements in our document that match
					// the names present in the new file
					documentElement = xmlDocument_.DocumentElement;
					{
						// ChildNodes updates as nodes are removed, so the index is stepped back to
						// avoid skipping the node that moves into the removed slot.
						for(int i = 0; i < documentElement.ChildNodes.Count; i++)
						{
							XmlNode node = documentElement.ChildNodes[i];

							if(node is XmlElement && elementNames.ContainsKey(node.Name))
							{
								documentElement.RemoveChild(node);
								i--;
							}
						}

						// Replace removed elements with all data from the new file
						foreach(XmlNode child in document.DocumentElement.ChildNodes)
						{
							XmlNode element = xmlDocument_.ImportNode(child, true);
							xmlDocument_.DocumentElement.AppendChild(element);
						}
					}
				}
			}
		}

		/// <summary>
		/// Saves the serialized configuration xml data to a file.
		/// </summary>
		/// <param name="path">
		/// The path to a file to save the serialized configuration
		/// xml data to.
		/// </param>
		protected void WriteXml(string path)
		{
			using(BufferedFileStream stream = BufferedFileStream.Create(path))
			{
				WriteXml(stream);
			}
		}
		/// <summary>
		/// Saves the serialized configuration xml data to a
		/// <see cref="Stream"/>.
		/// </summary>
		/// <param name="stream">
		/// The <see cref="Stream"/> to save the serialized configuration
		/// xml data to.
		/// </param>
		protected void WriteXml(Stream stream)
		{
			// Writing with no raw XML produces a document containing only the declaration and an
			// empty Configuration root.
			if(xmlDocument_ == null)
			{
				xmlDocument_ = new XmlDocument();
				ClearXml();
			}

			xmlDocument_.Save(stream);
		}

		/// <summary>
		/// Clears raw xml document data.
		/// </summary>
		private void ClearXml()
		{
			// Order matters: the declaration must come first, then the single root element after
			// it, or the document is not well formed.
			xmlDocument_.RemoveAll();

			// Insert the document declaration
			XmlDeclaration xmlDeclaration = xmlDocument_.CreateXmlDeclaration(
				"1.0", "utf-8", null);
			xmlDocument_.AppendChild(xmlDeclaration);

			// Create a root node
			XmlElement xmlRootNode = xmlDocument_.CreateElement(
				"Configuration");
			xmlDocument_.InsertAfter(xmlRootNode, xmlDeclaration);
		}

		/// <summary>
		/// Called after the configuration has been loaded from file.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> containing event data.</param>
		protected virtual void OnLoad(EventArgs e)
		{
		}
		/// <summary>
		/// Invokes the <see cref="OnLoad"/> method.
		/// </summary>
		protected void RaiseLoadEvent()
		{
			OnLoad(EventArgs.Empty);
		}

		#endregion
	}
}
