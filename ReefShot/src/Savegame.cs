// $Id$
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Engine.Framework;

namespace ReefShot
{
	/// <summary>
	/// The player's progress: the status of each level reached, stored per user in the
	/// application data folder (<see cref="Program.CompanyName"/>\<see cref="Program.ShortName"/>\savegame.xml)
	/// as &lt;Savegame&gt;&lt;Level name="..."&gt;Available&lt;/Level&gt;...&lt;/Savegame&gt;.
	/// </summary>
	public class Savegame
	{
		static Savegame instance_;

		Dictionary<string, LevelStatus> levels_ = new Dictionary<string, LevelStatus>();

		/// <summary>
		/// Gets the savegame last loaded, or null before the first load.
		/// </summary>
		public static Savegame Instance
		{
			get { return instance_; }
		}

		/// <summary>
		/// Gets the status of each level by level name.
		/// </summary>
		public Dictionary<string, LevelStatus> Levels
		{
			get { return levels_; }
		}

		static string FilePath
		{
			get
			{
				return Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ),
					Path.Combine( Program.CompanyName, Path.Combine( Program.ShortName, "savegame.xml" ) ) );
			}
		}

		/// <summary>
		/// Loads the stored savegame, or starts a new one (the first level of the Levels table
		/// available) when there is none or it cannot be read, and makes it the instance.
		/// </summary>
		public static Savegame LoadOrDefault()
		{
			Savegame savegame = new Savegame();
			try
			{
				if( File.Exists( FilePath ) )
				{
					XmlDocument document = new XmlDocument();
					document.XmlResolver = null;
					document.Load( FilePath );
					foreach( XmlElement element in document.DocumentElement.SelectNodes( "Level" ) )
					{
						savegame.levels_[element.GetAttribute( "name" )] =
							(LevelStatus)Enum.Parse( typeof( LevelStatus ), element.InnerText );
					}
					instance_ = savegame;
					return savegame;
				}
			}
			catch( SystemException e )
			{
				Console.Error.WriteLine( e.Message );
				savegame.levels_.Clear();
			}

			if( Project.Database.Tables.Contains( "Levels" ) && Project.Database.Tables["Levels"].Rows.Count > 0 )
			{
				savegame.levels_[(string)Project.Database.Tables["Levels"].Rows[0]["LevelName"]] = LevelStatus.Available;
			}
			instance_ = savegame;
			return savegame;
		}

		/// <summary>
		/// Deletes the stored savegame.
		/// </summary>
		public static void Delete()
		{
			if( File.Exists( FilePath ) )
			{
				File.Delete( FilePath );
			}
		}

		/// <summary>
		/// Writes the savegame to the per-user file.
		/// </summary>
		public void Save()
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement( "Savegame" );
			document.AppendChild( root );
			foreach( KeyValuePair<string, LevelStatus> level in levels_ )
			{
				XmlElement element = document.CreateElement( "Level" );
				element.SetAttribute( "name", level.Key );
				element.InnerText = level.Value.ToString();
				root.AppendChild( element );
			}
			Directory.CreateDirectory( Path.GetDirectoryName( FilePath ) );
			document.Save( FilePath );
		}
	}
}
