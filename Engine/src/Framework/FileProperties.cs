/*
 * Exposes one file's entries in a shared Properties store. Every lookup and write is keyed by the
 * file's name alone, not its full path, and the full path is kept only for reporting.
 */
using System.IO;
using System.Xml;

namespace Engine.Framework
{
	public class FileProperties
	{
		private Properties properties_;
		private string fileName_;
		private string path_;

		public FileProperties(Properties properties, string path)
		{
			properties_ = properties;
			fileName_ = System.IO.Path.GetFileName(path);
			path_ = path;
		}

		[System.ComponentModel.Browsable(false)]
		public Properties Properties
		{
			get
			{
				return properties_;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public string FileName
		{
			get
			{
				return fileName_;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public string Path
		{
			get
			{
				return path_;
			}
		}

		public XmlElement GetXmlElement()
		{
			return properties_.GetProperties(fileName_);
		}

		public T Get<T>(string name)
		{
			// If the store yields null, this cast throws when T is a non-nullable value type.
			return (T)properties_.GetProperty(fileName_, name, typeof(T));
		}

		public void Set<T>(string name, T value)
		{
			properties_.SetProperty(fileName_, name, value);
		}
	}
}
