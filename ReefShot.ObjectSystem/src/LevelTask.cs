/*
 * Describes one photo goal as one or more prefab names plus a difficulty of at least 1; the task
 * is complete once it has as many photos as parts. Names are kept as a sorted copy so IsPartOf can
 * check by binary search whether one task's names all appear in another's.
 */
using System;
using Engine;
using Engine.Audio;
using Engine.Framework;
using Engine.Graphics;
using Engine.ObjectSystem;

namespace ReefShot.ObjectSystem
{
	// Definiert ein zu erreichende Photo
	public sealed class LevelTask
	{
		private string[] prefabNames_;
		private int difficulty_;
		private int photoCount_ = 0;
		private int nParts_;

		public LevelTask( string prefabName )
		{
			prefabNames_ = new string[] { prefabName };
			difficulty_ = 1;
			nParts_ = 1;
		}

		public LevelTask( string prefabName, int difficulty )
		{
			prefabNames_ = new string[] { prefabName };
			difficulty_ = Math.Max( difficulty, 1 );
			nParts_ = 1;
		}

		public LevelTask( string[] prefabNames )
		{
			// Works on a sorted copy, leaving the caller's array untouched; IsPartOf's binary
			// search depends on this order.
			prefabNames_ = (string[])prefabNames.Clone();
			Array.Sort( prefabNames_ );

			difficulty_ = 1;
			nParts_ = prefabNames.Length;
		}

		public LevelTask( string[] prefabNames, int difficulty )
		{
			prefabNames_ = (string[])prefabNames.Clone();
			Array.Sort( prefabNames_ );

			difficulty_ = Math.Max( difficulty, 1 );
			nParts_ = prefabNames.Length;
		}

		public string PrefabName
		{
			get
			{
				// Null for multi-part tasks, which keeps them out of direct photo matching.
				if ( prefabNames_.Length != 1 )
					return null;

				return prefabNames_[ 0 ];
			}
		}

		public string[] PrefabNames
		{
			get { return prefabNames_; }
		}

		public int Difficulty
		{
			get { return difficulty_; }
		}

		public int NumberOfParts
		{
			get { return nParts_; }
		}

		public int PhotoCount
		{
			get { return photoCount_; }
			set { photoCount_ = Math.Max( value, 0 ); }
		}

		public bool IsCompleted
		{
			// Example: a task with three names needs three photos; a single-name task completes at
			// its first.
			get { return photoCount_ >= nParts_; }
		}

		/// <summary>
		/// True when every one of this task's names appears in the other task and this difficulty
		/// is at least the other's. Example: ["a"] is part of ["a","b"], while ["c"] is not.
		/// </summary>
		public bool IsPartOf( LevelTask task )
		{
			// Keine gültigen Aufgaben
			if ( prefabNames_ == null || prefabNames_.Length <= 0 || task == null ||
				 task.PrefabNames == null || task.PrefabNames.Length <= 0 || difficulty_ < task.Difficulty )
			{
				return false;
			}

			// Gültige Aufgabeneigenschaften vergleichen
			int n = 0;
			foreach ( string prefab in prefabNames_ )
				if ( Array.BinarySearch<string>( task.PrefabNames, prefab ) >= 0 )
					n++;

			return n == prefabNames_.Length;
		}
	}

	// Helper class for event ShotTaken
	public sealed class ShotTakenEventArgs : EventArgs
	{
		private Map map_;

		private bool focused_;
		private bool perfectFocused_;

		private float time_;

		public ShotTakenEventArgs()
		{
		}

		public ShotTakenEventArgs( Map map, bool focused, bool perfectFocused, float time )
		{
			map_ = map;
			focused_ = focused;
			perfectFocused_ = perfectFocused;
			time_ = time;
		}

		public Map Map
		{
			get { return map_; }
		}

		public bool IsFocused
		{
			get { return focused_; }
		}

		public bool IsPerfectFocused
		{
			get { return perfectFocused_; }
		}

		public float Time
		{
			get { return time_; }
		}
	}

	// Helper class for PoiRemoved and PoiVisible
	public sealed class PoiEventArgs : EventArgs
	{
		private int index_;
		private string name_;
		private GameObject go_;

		public PoiEventArgs()
		{
		}

		public PoiEventArgs( int index, string name, GameObject go )
		{
			index_ = index;
			name_ = name;

			go_ = go;
		}

		public int Index
		{
			get { return index_; }
		}

		public string Name
		{
			get { return name_; }
		}

		public GameObject GameObject
		{
			get { return go_; }
		}

		/// <summary>
		/// Null when the event carries no game object.
		/// </summary>
		public Marker Marker
		{
			get
			{
				if ( go_ == null )
					return null;

				return go_.Marker;
			}
		}
	}
}
