using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Engine.Generics;

namespace Engine.Framework
{
	/// <summary>
	/// Defines the current project's properties and behavior.
	/// </summary>
	public static class Project
	{
		#region Constructors

		/// <summary>
		/// Culture fields start from the installed UI culture; setting LanguageCode clears them so
		/// they are rebuilt from the new code on next access.
		/// </summary>
		static Project()
		{
			languageCode_ = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
			neutralCulture_ = CultureInfo.InstalledUICulture.Parent;
			specificCulture_ = CultureInfo.InstalledUICulture;
		}

		#endregion

		#region Methods and Properties

		/// <summary>
		/// Created empty on first access and never reset here; callers add to the shared set.
		/// </summary>
		public static HashSet<Assembly> ReferencedAssemblies
		{
			get
			{
				if (referencedAssemblies_ == null)
					referencedAssemblies_ = new HashSet<Assembly>();

				return referencedAssemblies_;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating if the project must be or must not be 
		/// compiled in retail mode. Retail mode only means the project does not
		/// include debugging utilities.
		/// </summary>
		public static bool RetailMode
		{
			get { return retailMode_; }
			set { retailMode_ = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating if keyboard bindings to keys such as PrintScreen
		/// and Delete should be enabled. Certain key bindings to such
		/// debug keys such as PrintScreen and Delete are available that serve various debug
		/// functions, like manually taking a screenshot or switching to the debug player.
		/// You must disable AllowDebugKeys or remove their bindings in the configuration file
		/// before distributing the project.
		/// </summary>
		public static bool AllowDebugKeys
		{
			get { return Debug.AllowKeys; }
			set { Debug.AllowKeys = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating if log output should be displayed during gameplay.
		/// You must disable DisplayDebugLogs before distributing the project.
		/// </summary>
		public static bool DisplayDebugLogs
		{
			get { return Debug.DisplayLogs; }
			set { Debug.DisplayLogs = value; }
		}

		/// <summary>
		/// Gets a shared instance of the project configuration object.
		/// </summary>
		public static ProjectConfiguration Configuration
		{
			get
			{
				if (configuration_ == null)
					LoadConfiguration();

				return configuration_;
			}
		}

		/// <summary>
		/// Gets the language code or the default language code if the language code
		/// is not supported.
		/// </summary>
		public static string LanguageCode
		{
			get
			{
				// Falls back to DefaultLanguageCode when the stored code is neither the default
				// nor listed in LanguageCodes. A null LanguageCodes list allows only the default.
				return languageCode_ == Configuration.DefaultLanguageCode ||
					Configuration.LanguageCodes != null &&
					Array.IndexOf(Configuration.LanguageCodes, languageCode_) != -1 ?
					languageCode_ : Configuration.DefaultLanguageCode;
			}

			set
			{
				// Clearing the cached cultures and string table only on a real change keeps them
				// lazily reloaded for the new language and avoids needless reloads.
				if (languageCode_ != value)
				{
					languageCode_ = value;
					neutralCulture_ = null;
					specificCulture_ = null;
					stringTable_ = null;
				}
			}
		}

		/// <summary>
		/// Gets the language code suffix that should be appended to files using the LanguageCode
		/// field. This method does not check to see if LanguageCode is valid and should not be used
		/// when searching for a file; use the AppendLanguageCodeSuffix(string) method.
		/// </summary>
		public static string LanguageCodeSuffix
		{
			get
			{
				string languageCode = LanguageCode;
				// The default language gets no suffix, so its files keep their plain names; any
				// other code yields e.g. ".fr".
				if (languageCode == Configuration.DefaultLanguageCode)
					return String.Empty;
				else
					return '.' + languageCode;
			}
		}

		/// <summary>
		/// Gets the project culture's framework (neutral) name in a human-readable format.
		/// This method is used primarily by the System.Resources.ResourceManager so that
		/// it can load the correct localized resource.
		/// </summary>
		public static CultureInfo NeutralCulture
		{
			get
			{
				if (neutralCulture_ == null)
				{
					try
					{
						string languageCode = LanguageCode;
						// An empty or null code maps to the invariant culture instead of asking
						// GetCultureInfo for it.
						neutralCulture_ = (languageCode == null || languageCode.Length == 0 ?
							CultureInfo.InvariantCulture :
							CultureInfo.GetCultureInfo(languageCode));
					}
					catch (ArgumentException)
					{
						neutralCulture_ = CultureInfo.InvariantCulture;
					}
				}

				return neutralCulture_;
			}
		}

		/// <summary>
		/// Gets the project culture's specific (region) name in a human-readable format.
		/// This method is used primarily by the System.Resources.ResourceManager so that
		/// it can load the correct localized resource.
		/// </summary>
		public static CultureInfo SpecificCulture
		{
			get
			{
				if (specificCulture_ == null)
				{
					try
					{
						string languageCode = LanguageCode;
						specificCulture_ = (languageCode == null || languageCode.Length == 0 ?
							CultureInfo.InvariantCulture :
							CultureInfo.CreateSpecificCulture(languageCode));
					}
					catch (ArgumentException)
					{
						specificCulture_ = CultureInfo.InvariantCulture;
					}
				}

				return specificCulture_;
			}
		}

		/// <summary>
		/// Gets the project's string table.
		/// </summary>
		public static StringTable StringTable
		{
			get
			{
				if (stringTable_ == null)
					LoadStringTable();

				return stringTable_;
			}
		}

		/// <summary>
		/// Gets the project's database: the tables of the database file (a DataSet in XML with
		/// its schema), or no tables if the file cannot be read.
		/// </summary>
		public static System.Data.DataSet Database
		{
			get
			{
				if (database_ == null)
				{
					try
					{
						var database = new System.Data.DataSet();
						using (var stream = Engine.FileSystem.BufferedFileStream.OpenRead(databaseFileName_))
							database.ReadXml(stream, System.Data.XmlReadMode.ReadSchema);
						database_ = database;
					}
					catch (SystemException e)
					{
						Console.Error.WriteLine(e.Message);
						database_ = new System.Data.DataSet();
					}
				}

				return database_;
			}
		}

		/// <summary>
		/// Loads a shared project configuration.
		/// </summary>
		public static void LoadConfiguration()
		{
			try
			{
				// A null result from Load is treated the same as a failed load, so Configuration
				// never returns null after this runs.
				configuration_ = ProjectConfiguration.Load();
				if (configuration_ == null) configuration_ = new ProjectConfiguration();
			}
			catch (IOException) { configuration_ = new ProjectConfiguration(); }
			catch (UnauthorizedAccessException) { configuration_ = new ProjectConfiguration(); }
			catch (ApplicationException e)
			{
				Console.Error.WriteLine(e.Message);
				configuration_ = new ProjectConfiguration();
			}
			catch (SystemException e)
			{
				Console.Error.WriteLine(e.Message);
				configuration_ = new ProjectConfiguration();
			}
		}

		/// <summary>
		/// Loads the project's string table.
		/// </summary>
		public static void LoadStringTable()
		{
			try
			{
				// Loads the file for the current language, e.g. "strings.txt" becomes
				// "strings.fr.txt"; any failure yields an empty table.
				stringTable_ = StringTable.Load(AppendLanguageCodeSuffix(StringTable.DefaultFileName));
			}
			catch (IOException) { stringTable_ = new StringTable(); }
			catch (UnauthorizedAccessException) { stringTable_ = new StringTable(); }
			catch (ApplicationException e)
			{
				Console.Error.WriteLine(e.Message);
				stringTable_ = new StringTable();
			}
			catch (SystemException e)
			{
				Console.Error.WriteLine(e.Message);
				stringTable_ = new StringTable();
			}

			// Preload the string used to initialize default font objects.
			Imaging.Font.PreloadString = new string(stringTable_.GetAllCharacters(Configuration.SpecialCharacters));
		}

		/// <summary>
		/// Adds the correct language code suffix to a file path containing
		/// an extension.
		/// </summary>
		public static string AppendLanguageCodeSuffix(string path)
		{
			if (String.IsNullOrEmpty(path)) return path;

			string suffix = LanguageCodeSuffix;
			if (String.IsNullOrEmpty(suffix)) return path;

			// With no extension the suffix is appended at the end: "readme" becomes "readme.fr".
			string ext = Path.GetExtension(path);
			return path.Substring(0, path.Length - ext.Length) + suffix + ext;
		}

		/// <summary>
		/// Adds a language code suffix to a file path containing
		/// an extension.
		/// </summary>
		public static string AppendLanguageCodeSuffix(string path, string languageCode)
		{
			// Unlike the overload above, this one takes the code as given and does not check it
			// against the supported list.
			if (String.IsNullOrEmpty(path) || String.IsNullOrEmpty(languageCode))
				return path;

			string languageCodeSuffix = (languageCode == Configuration.DefaultLanguageCode ?
				String.Empty : '.' + languageCode);

			if (String.IsNullOrEmpty(languageCodeSuffix))
				return path;

			string ext = Path.GetExtension(path);
			return path.Substring(0, path.Length - ext.Length) + languageCodeSuffix + ext;
		}

		#endregion

		#region Fields

		private static HashSet<Assembly> referencedAssemblies_;
		private static bool retailMode_;
		private static ProjectConfiguration configuration_;
		private static string languageCode_;
		private static CultureInfo neutralCulture_;
		private static CultureInfo specificCulture_;
		private static StringTable stringTable_;
		private static readonly string databaseFileName_ = "database.xml";
		private static System.Data.DataSet database_;

		#endregion
	}
}
