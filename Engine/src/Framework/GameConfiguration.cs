using System.ComponentModel;
namespace Engine.Framework
{
	/// <summary>
	/// Provides a system for configuring valid builds of games using the framework.
	/// </summary>
	[SerializableType]
	public class GameConfiguration : Configuration
	{
		private static readonly string fileName_ = "game.config";
		/// <summary>
		/// Gets the configuration file name.
		/// </summary>
		public static string FileName
		{
			get {
				return fileName_;
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance is read-only.
		/// </summary>
		/// <value><c>true</c> if this instance is read-only; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		[NonSerializable]
		public override bool IsReadOnly
		{
			get {
				// Read-only follows retail mode, so a shipped game cannot change its configuration
				// file.
				return Project.RetailMode;
			}
		}
		#region Load methods
		/// <summary>
		/// Loads the configuration of the project containing the currently running executable.
		/// </summary>
		public static GameConfiguration Load()
		{
			// Every load and save overload uses the same fixed file name, so a derived type reads
			// and writes the same file.
			return Load<GameConfiguration>(fileName_);
		}
		/// <summary>
		/// Loads the configuration of the project containing the currently running executable.
		/// </summary>
		/// <typeparam name="T">The type of the <see cref="GameConfiguration"/>
		/// to deserialize.</typeparam>
		public static T Load<T>() where T : GameConfiguration
		{
			return Load<T>(fileName_);
		}
		/// <summary>
		/// Loads the configuration of the project containing the currently running executable,
		/// or gets the default configuration if the file is missing or corrupted.
		/// </summary>
		public static GameConfiguration LoadOrDefault()
		{
			return LoadOrDefault<GameConfiguration>(fileName_);
		}
		/// <summary>
		/// Loads the configuration of the project containing the currently running executable,
		/// or gets the default configuration if the file is missing or corrupted.
		/// </summary>
		/// <typeparam name="T">The type of the <see cref="GameConfiguration"/>
		/// to deserialize.</typeparam>
		public static T LoadOrDefault<T>() where T : GameConfiguration, new()
		{
			return LoadOrDefault<T>(fileName_);
		}
		#endregion
		#region Save method
		/// <summary>
		/// Saves the configuration of the project containing the currently running executable.
		/// </summary>
		public virtual void Save()
		{
			Save(fileName_);
		}
		#endregion
	}
}
