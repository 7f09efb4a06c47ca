/*
 * Tracks a diver's progress through a level of points of interest (PoIs) and secrets, and turns
 * camera shots into task progress, score and events. When the component joins a world,
 * OnGameWorldChanged clears all progress and rebuilds the task lists from the world database's
 * GlobalTasks, PoiTasks and SecretTasks tables, creating any that are absent. OnLoad prints
 * console warnings for level setup that differs from what the checks expect. OnStart hooks the
 * still camera, and HandleShotTaken then rates the photographed ScoredItems, matches them against
 * the active tasks, and raises the progress events. PoIs are visited in array order and secrets by
 * name, and neither can be entered while an active task list is non-empty. OnUpdate ends the level
 * as failed when cylinder pressure runs out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using Engine;
using Engine.Framework;
using Engine.Generics;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Input;
using Engine.Math;
using Engine.ObjectSystem;
using Math = System.Math;

namespace ReefShot.ObjectSystem
{
	/// <summary>
	/// Level manager
	/// </summary>
	[GameWorldComponent()]
	public class LevelManager : Engine.ObjectSystem.Component
	{
		#region Private Fields

		/// <summary>
		/// PoI names, in the order the poiTasks_ dictionary enumerated its keys when loaded;
		/// currentPoiIndex_ and nextPoiIndex_ index into this array.
		/// </summary>
		private string[] poiNames_ = new string[0];
		/// <summary>
		/// Index of the PoI the player is inside, or -1 when outside every PoI; InPoi and all
		/// Current* PoI properties derive from it.
		/// </summary>
		private int currentPoiIndex_ = -1;
		/// <summary>
		/// Index of the PoI that may be entered next. It is 0 after a world change, -1 while inside
		/// a PoI, and current + 1 after leaving one, so it reaches poiNames_.Length once the last
		/// PoI is left.
		/// </summary>
		private int nextPoiIndex_;

		/// <summary>
		/// All secret names, parallel to availableSecretNames_: both are copied from the same
		/// dictionary keys, so index i names the same secret in each array.
		/// </summary>
		private string[] secretNames_ = new string[0];
		/// <summary>
		/// Same secrets as secretNames_, but LeaveCurrentSecret sets a secret's slot to null, so
		/// each secret can be entered only once; AvailableSecretNames skips the nulls.
		/// </summary>
		private string[] availableSecretNames_ = new string[0];
		/// <summary>
		/// Index, valid in both secret arrays, of the secret currently entered, or -1 when none.
		/// </summary>
		private int currentSecretIndex_ = -1;

		/// <summary>
		/// Global tasks, one per GlobalTasks row; HandleShotTaken adds a photo to every incomplete
		/// one whose prefab names include the photographed task's prefab.
		/// </summary>
		private List<LevelTask> globalTasks_ = new List<LevelTask>();
		/// <summary>
		/// Maps a PoI name to its series of tasks; the outer list index is the table's 1-based
		/// Series value minus one.
		/// </summary>
		private Dictionary<string, List<List<LevelTask>>> poiTasks_ = new Dictionary<string, List<List<LevelTask>>>();
		/// <summary>
		/// Tasks being scored for the current PoI. LeaveCurrentPoi clears it, and while it is
		/// non-empty neither the next PoI nor a secret can be entered.
		/// </summary>
		private List<LevelTask> activePoiTasks_ = new List<LevelTask>();
		private Dictionary<string, List<List<LevelTask>>> secretTasks_ = new Dictionary<string, List<List<LevelTask>>>();
		/// <summary>
		/// Tasks being scored for the current secret; while any of them is incomplete, ActiveTasks
		/// returns this list instead of the PoI list.
		/// </summary>
		private List<LevelTask> activeSecretTasks_ = new List<LevelTask>();

		/// <summary>
		/// HandleShotTaken adds photo ratings here directly; other writers go through Score, which
		/// raises ScoreChanged with the difference.
		/// </summary>
		private int score_;
		/// <summary>
		/// Set only by Finish; once true, a second Finish call throws.
		/// </summary>
		private bool finished_ = false;
		private bool succeeded_ = false;

		private Vector3 center_ = new Vector3(0.0f, 0.0f, 0.0f);
		/// <summary>
		/// Full extent of the level box around center_; Bounds additionally caps the box at
		/// seaLevel_.
		/// </summary>
		private Vector3 dimensions_ = new Vector3(300.0f, 50.0f, 300.0f);
		private float seaLevel_ = 25.0f;

		#endregion

		#region Private Types

		/// <summary>
		/// Binds a candidate task to the photographed object that matched it and that object's
		/// rating, so the matches can be ranked in a priority queue while HandleShotTaken still
		/// knows which object to deactivate.
		/// </summary>
		private struct TaskResult
		{
			#region Private Fields

			private LevelTask levelTask_;
			private GameObject gameObject_;
			private int rating_;

			#endregion

			#region Constructors

			public TaskResult(LevelTask levelTask, GameObject gameObject, int rating)
			{
				this.levelTask_ = levelTask;
				this.gameObject_ = gameObject;
				this.rating_ = rating;
			}

			#endregion

			#region Public Properties

			public LevelTask LevelTask
			{
				get { return this.levelTask_; }
			}

			public GameObject GameObject
			{
				get { return this.gameObject_; }
			}

			public int Rating
			{
				get { return this.rating_; }
			}

			#endregion
		}

		#endregion

		#region Public Events

		/// <summary>
		/// The field-targeted NonSerialized attribute applies to each event's generated delegate
		/// field, so subscribed handlers are left out when the component is serialized.
		/// </summary>
		[field: NonSerialized()]
		public event PhotoTakenEventHandler PhotoTaken;

		[field: NonSerialized()]
		public event ScoreChangedEventHandler ScoreChanged;

		[field: NonSerialized()]
		public event PoiEventHandler PoiEntered;

		[field: NonSerialized()]
		public event PoiEventHandler PoiLeaved;

		[field: NonSerialized()]
		public event PoiEventHandler SecretEntered;

		[field: NonSerialized()]
		public event PoiEventHandler SecretLeaved;

		[field: NonSerialized()]
		public event TaskEventHandler GlobalTaskCompleted;

		/// <summary>
		/// Raised from HandleShotTaken when a photo completes a task that is not in the active
		/// secret list.
		/// </summary>
		[field: NonSerialized()]
		public event TaskEventHandler PoiTaskCompleted;

		/// <summary>
		/// Raised right after PoiTaskCompleted once no task in the active PoI list remains
		/// incomplete.
		/// </summary>
		[field: NonSerialized()]
		public event EventHandler AllActivePoiTasksCompleted;

		[field: NonSerialized()]
		public event TaskEventHandler SecretTaskCompleted;

		[field: NonSerialized()]
		public event EventHandler AllActiveSecretTasksCompleted;

		/// <summary>
		/// LevelSucceeded and LevelFailed are raised only from Finish, and only one of them, once
		/// per level.
		/// </summary>
		[field: NonSerialized()]
		public event EventHandler LevelSucceeded;

		[field: NonSerialized()]
		public event EventHandler LevelFailed;

		#endregion

		#region Public Properties

		/// <summary>
		/// Returns the live array, not a copy, so writes by a caller change the manager's own list.
		/// </summary>
		[NonSerializable()]
		[Browsable(false)]
		public string[] PoiNames
		{
			get { return this.poiNames_; }
		}

		[Browsable(false)]
		[NonSerializable()]
		public bool InPoi
		{
			get { return (this.currentPoiIndex_ >= 0); }
		}

		[Browsable(false)]
		[NonSerializable()]
		public int CurrentPoiIndex
		{
			get { return this.currentPoiIndex_; }
		}

		[Browsable(false)]
		[NonSerializable()]
		public string CurrentPoiName
		{
			get
			{
				// Returns null instead of throwing when outside a PoI or when the index is out of
				// range; CurrentPoiObject and CurrentPoiMarker pass that null on.
				if ((this.poiNames_ == null) ||
					(this.currentPoiIndex_ < 0) ||
					(this.currentPoiIndex_ >= this.poiNames_.Length))
				{
					return null;
				}
				return this.poiNames_[this.currentPoiIndex_];
			}
		}

		[Browsable(false)]
		[NonSerializable()]
		public GameObject CurrentPoiObject
		{
			get
			{
				string name = this.CurrentPoiName;
				if ((this.GameWorld == null) ||
					string.IsNullOrEmpty(name))
				{
					return null;
				}
				// The PoI name doubles as the name of the game object that represents it in the
				// world.
				return this.GameWorld.GameObjects.TryGetNamedItem(name);
			}
		}

		[Browsable(false)]
		[NonSerializable()]
		public Marker CurrentPoiMarker
		{
			get
			{
				GameObject gameObject = this.CurrentPoiObject;
				if (gameObject == null)
				{
					return null;
				}
				return gameObject.Marker;
			}
		}

		[NonSerializable()]
		[Browsable(false)]
		public int NextPoiIndex
		{
			get { return this.nextPoiIndex_; }
		}

		[Browsable(false)]
		[NonSerializable()]
		public string NextPoiName
		{
			get
			{
				// Null while inside a PoI (index -1) and after the last PoI has been left (index
				// equal to the array length).
				if ((this.poiNames_ == null) ||
					(this.nextPoiIndex_ < 0) ||
					(this.nextPoiIndex_ >= this.poiNames_.Length))
				{
					return null;
				}
				return this.poiNames_[this.nextPoiIndex_];
			}
		}

		[Browsable(false)]
		[NonSerializable()]
		public GameObject NextPoiObject
		{
			get
			{
				string name = this.NextPoiName;
				if ((this.GameWorld == null) ||
					string.IsNullOrEmpty(name))
				{
					return null;
				}
				return this.GameWorld.GameObjects.TryGetNamedItem(name);
			}
		}

		[NonSerializable()]
		[Browsable(false)]
		public Marker NextPoiMarker
		{
			get
			{
				GameObject gameObject = this.NextPoiObject;
				if (gameObject == null)
				{
					return null;
				}
				return gameObject.Marker;
			}
		}

		[NonSerializable()]
		[Browsable(false)]
		public string[] SecretNames
		{
			get { return this.secretNames_; }
		}

		[NonSerializable()]
		[Browsable(false)]
		public IEnumerable<string> AvailableSecretNames
		{
			// Drops the null slots that LeaveCurrentSecret leaves, so only secrets not yet visited
			// are listed.
			get { return FilteredEnumerator<string>.Filter(this.availableSecretNames_, delegate(string name) { return (name != null); }); }
		}

		[Browsable(false)]
		[NonSerializable()]
		public bool InSecret
		{
			get { return (this.currentSecretIndex_ >= 0); }
		}

		[NonSerializable()]
		[Browsable(false)]
		public int CurrentSecretIndex
		{
			get { return this.currentSecretIndex_; }
		}

		[Browsable(false)]
		[NonSerializable()]
		public string CurrentSecretName
		{
			get
			{
				if ((this.secretNames_ == null) ||
					(this.currentSecretIndex_ < 0) ||
					(this.currentSecretIndex_ >= this.secretNames_.Length))
				{
					return null;
				}
				return this.secretNames_[this.currentSecretIndex_];
			}
		}

		[Browsable(false)]
		[NonSerializable()]
		public GameObject CurrentSecretObject
		{
			get
			{
				string name = this.CurrentSecretName;
				if ((this.GameWorld == null) ||
					string.IsNullOrEmpty(name))
				{
					return null;
				}
				return this.GameWorld.GameObjects.TryGetNamedItem(name);
			}
		}

		[NonSerializable()]
		[Browsable(false)]
		public Marker CurrentSecretMarker
		{
			get
			{
				GameObject gameObject = this.CurrentSecretObject;
				if (gameObject == null)
				{
					return null;
				}

				return gameObject.Marker;
			}
		}

		[Browsable(false)]
		[NonSerializable()]
		public List<LevelTask> GlobalTasks
		{
			get { return this.globalTasks_; }
		}

		[Browsable(false)]
		[NonSerializable()]
		public Dictionary<string, List<List<LevelTask>>> PoiTasks
		{
			get { return this.poiTasks_; }
		}

		[NonSerializable()]
		[Browsable(false)]
		public List<LevelTask> ActivePoiTasks
		{
			get { return this.activePoiTasks_; }
		}

		[Browsable(false)]
		[NonSerializable()]
		public IEnumerable<LevelTask> IncompleteActivePoiTasks
		{
			// A task is incomplete while its PhotoCount is below its NumberOfParts.
			get { return FilteredEnumerator<LevelTask>.Filter(this.activePoiTasks_, delegate(LevelTask task) { return !task.IsCompleted; }); }
		}

		[Browsable(false)]
		[NonSerializable()]
		public int NumberOfIncompleteActivePoiTasks
		{
			get
			{
				// Counts rather than filters, because HandleShotTaken only needs to know whether
				// the count has dropped to zero after a completion.
				int count = 0;
				foreach (LevelTask task in this.activePoiTasks_)
				{
					if (!task.IsCompleted)
					{
						count++;
					}
				}
				return count;
			}
		}

		[NonSerializable()]
		[Browsable(false)]
		public Dictionary<string, List<List<LevelTask>>> SecretTasks
		{
			get { return this.secretTasks_; }
		}

		[NonSerializable()]
		[Browsable(false)]
		public List<LevelTask> ActiveSecretTasks
		{
			get { return this.activeSecretTasks_; }
		}

		[NonSerializable()]
		[Browsable(false)]
		public IEnumerable<LevelTask> IncompleteActiveSecretTasks
		{
			get { return FilteredEnumerator<LevelTask>.Filter(this.activeSecretTasks_, delegate(LevelTask task) { return !task.IsCompleted; }); }
		}

		[NonSerializable()]
		[Browsable(false)]
		public int NumberOfIncompleteActiveSecretTasks
		{
			get
			{
				int count = 0;
				foreach (LevelTask task in this.activeSecretTasks_)
				{
					if (!task.IsCompleted)
					{
						count++;
					}
				}
				return count;
			}
		}

		[NonSerializable()]
		[Browsable(false)]
		public IEnumerable<LevelTask> ActiveTasks
		{
			get
			{
				// Picks the list to score against. For example, secret tasks [complete,
				// incomplete] return the whole secret list, including the complete one; an empty
				// or fully complete secret list falls back to the PoI list.
				foreach (LevelTask task in this.activeSecretTasks_)
				{
					if (!task.IsCompleted)
					{
						return this.activeSecretTasks_;
					}
				}
				return this.activePoiTasks_;
			}
		}

		[Browsable(false)]
		[NonSerializable()]
		public IEnumerable<LevelTask> IncompleteActiveTasks
		{
			// Filters whichever list ActiveTasks chose, so it never mixes PoI and secret tasks.
			get { return FilteredEnumerator<LevelTask>.Filter(this.ActiveTasks, delegate(LevelTask task) { return !task.IsCompleted; }); }
		}

		[Category("Area")]
		public Vector3 Center
		{
			get { return this.center_; }
			set { this.center_ = value; }
		}

		[Category("Area")]
		public Vector3 Dimensions
		{
			get { return this.dimensions_; }
			set { this.dimensions_ = value; }
		}

		[Browsable(false)]
		[NonSerializable()]
		public AxisAlignedBox Bounds
		{
			get
			{
				// Example with the defaults: center (0,0,0) and dimensions (300,50,300) give min
				// (-150,-25,-150) and max (150,25,150). Both Y values are then capped at seaLevel_
				// 25, so a sea level of 10 would lower the top of the box to 10.
				Vector3 min = this.center_ - this.dimensions_ * 0.5f;
				Vector3 max = this.center_ + this.dimensions_ * 0.5f;
				return new AxisAlignedBox(new Vector3(min.X, Math.Min(min.Y, this.seaLevel_), min.Z), new Vector3(max.X, Math.Min(max.Y, this.seaLevel_), max.Z));
			}
		}

		[ReadOnly(true)]
		[DefaultValue(25.0f)]
		[Category("Area")]
		public float SeaLevel
		{
			get { return this.seaLevel_; }
			set { this.seaLevel_ = value; }
		}

		[Browsable(false)]
		[NonSerializable()]
		public GameObject PlayerObject
		{
			// The player is taken to be the first game object found with a PlayerControl
			// component.
			get { return this.GameWorld.GameObjects.FindByComponentType<PlayerControl>(); }
		}

		[NonSerializable()]
		[Browsable(false)]
		public int Score
		{
			get { return this.score_; }
			set
			{
				// No event when the value is unchanged. Setting 150 over 120 raises ScoreChanged
				// with +30, and lowering the score raises it with a negative delta.
				if (this.score_ != value)
				{
					int points = value - this.score_;
					this.score_ = value;
					this.RaiseScoreChangedEvent(new ScoreChangedEventArgs(points));
				}
			}
		}

		[NonSerializable()]
		[Browsable(false)]
		public bool IsFinished
		{
			get { return this.finished_; }
		}

		[NonSerializable()]
		[Browsable(false)]
		public bool IsSucceeded
		{
			get { return this.succeeded_; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Applies the same checks as EnterNextPoi but returns false where that method throws. With
		/// three PoIs, after leaving index 2 the next index is 3, which fails the upper bound.
		/// </summary>
		public bool CanEnterNextPoi()
		{
			if ((this.currentPoiIndex_ >= 0) ||
				(this.nextPoiIndex_ < 0) ||
				(this.nextPoiIndex_ >= (this.poiNames_ != null ? this.poiNames_.Length : 0)))
			{
				return false;
			}
			if ((this.activePoiTasks_.Count > 0) ||
				(this.activeSecretTasks_.Count > 0))
			{
				return false;
			}
			return true;
		}

		public void EnterNextPoi()
		{
			// Same preconditions as CanEnterNextPoi; callers are expected to check that first.
			if ((this.currentPoiIndex_ >= 0) ||
				(this.nextPoiIndex_ < 0) ||
				(this.nextPoiIndex_ >= (this.poiNames_ != null ? this.poiNames_.Length : 0)))
			{
				throw new InvalidOperationException();
			}
			if ((this.activePoiTasks_.Count > 0) ||
				(this.activeSecretTasks_.Count > 0))
			{
				throw new InvalidOperationException();
			}
			// Setting nextPoiIndex_ to -1 means no next PoI is offered while inside one. The event
			// arguments are read after the index moves, so they describe the PoI just entered.
			this.currentPoiIndex_ = this.nextPoiIndex_;
			this.nextPoiIndex_ = -1;
			this.RaisePoiEnteredEvent(new PoiEventArgs(this.CurrentPoiIndex, this.CurrentPoiName, this.CurrentPoiObject));
		}

		public void LeaveCurrentPoi()
		{
			if (this.currentPoiIndex_ < 0)
			{
				throw new InvalidOperationException();
			}
			// Captured before currentPoiIndex_ is reset, because the Current* getters return null
			// once it is -1 and the PoiLeaved arguments must describe the PoI being left.
			int index = this.CurrentPoiIndex;
			string name = this.CurrentPoiName;
			GameObject gameObject = this.CurrentPoiObject;
			// Dropping the PoI's tasks re-allows entering the next PoI or a secret, since both
			// checks require empty active lists.
			this.activePoiTasks_.Clear();
			// Advances past the PoI just left, so PoIs are visited strictly in array order;
			// leaving index 1 offers index 2 next.
			this.nextPoiIndex_ = this.currentPoiIndex_ + 1;
			this.currentPoiIndex_ = -1;
			this.RaisePoiLeavedEvent(new PoiEventArgs(index, name, gameObject));
		}

		public bool CanEnterSecret(string name)
		{
			if (this.currentSecretIndex_ >= 0)
			{
				return false;
			}
			if (this.activeSecretTasks_.Count > 0)
			{
				return false;
			}
			// Array.IndexOf searches only names not yet nulled out, and the index it finds is also
			// valid for secretNames_, because both arrays were filled in the same order.
			int secretIndex = (this.availableSecretNames_ != null ? Array.IndexOf(this.availableSecretNames_, name) : -1);
			if (secretIndex < 0)
			{
				return false;
			}
			return true;
		}

		public void EnterSecret(string name)
		{
			if (this.currentSecretIndex_ >= 0)
			{
				throw new InvalidOperationException();
			}
			if (this.activeSecretTasks_.Count > 0)
			{
				throw new InvalidOperationException();
			}
			int secretIndex = (this.availableSecretNames_ != null ? Array.IndexOf(this.availableSecretNames_, name) : -1);
			if (secretIndex < 0)
			{
				// Thrown both for a name that is not a secret and for a secret that was already
				// visited, since visited secrets are nulled in availableSecretNames_.
				throw new ArgumentException("name");
			}
			this.currentSecretIndex_ = secretIndex;
			this.RaiseSecretEnteredEvent(new PoiEventArgs(this.CurrentSecretIndex, this.CurrentSecretName, this.CurrentSecretObject));
		}

		public void LeaveCurrentSecret()
		{
			if (this.currentSecretIndex_ < 0)
			{
				throw new InvalidOperationException();
			}
			int index = this.CurrentSecretIndex;
			string name = this.CurrentSecretName;
			GameObject gameObject = this.CurrentSecretObject;
			this.activeSecretTasks_.Clear();
			// Marks the secret as used so that CanEnterSecret and EnterSecret reject it from now
			// on; secretNames_ keeps the name for CurrentSecretName-style lookups.
			this.availableSecretNames_[this.currentSecretIndex_] = null;
			this.currentSecretIndex_ = -1;
			this.RaiseSecretLeavedEvent(new PoiEventArgs(index, name, gameObject));
		}

		/// <summary>
		/// One-shot end of the level; a second call throws, which is why OnUpdate checks finished_
		/// before calling it.
		/// </summary>
		public void Finish(bool success)
		{
			if (this.finished_)
			{
				throw new InvalidOperationException();
			}
			// Both flags are set before the event is raised, so handlers already see IsFinished
			// and IsSucceeded with their final values.
			this.finished_ = true;
			this.succeeded_ = success;
			if (this.succeeded_)
			{
				this.RaiseLevelSucceededEvent();
			}
			else
			{
				this.RaiseLevelFailedEvent();
			}
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Resets every piece of progress before loading. Moving the component to another world
		/// restarts from the first PoI, and detaching it (GameWorld null) leaves empty names and
		/// task lists.
		/// </summary>
		protected override void OnGameWorldChanged(EventArgs e)
		{
			// Pass on to base...
			base.OnGameWorldChanged(e);

			// Initialize..
			this.poiNames_ = new string[0];
			this.currentPoiIndex_ = -1;
			// The first PoI becomes enterable immediately after the world changes.
			this.nextPoiIndex_ = 0;

			this.secretNames_ = new string[0];
			this.availableSecretNames_ = new string[0];
			this.currentSecretIndex_ = -1;

			this.globalTasks_.Clear();
			this.poiTasks_.Clear();
			this.activePoiTasks_.Clear();
			this.secretTasks_.Clear();
			this.activeSecretTasks_.Clear();

			// Load task database...
			if (this.GameWorld != null)
			{
				// Creates any missing table with its expected columns, so the reads below always
				// find one and the world's database gains the expected schema.
				if (!this.GameWorld.Database.Tables.Contains("GlobalTasks"))
				{
					DataTable table = new DataTable("GlobalTasks");
					table.Columns.Add(new DataColumn("PrefabName", typeof(string)));
					this.GameWorld.Database.Tables.Add(table);
				}
				if (!this.GameWorld.Database.Tables.Contains("PoiTasks"))
				{
					DataTable table = new DataTable("PoiTasks");
					table.Columns.Add(new DataColumn("PoiName", typeof(string)));
					table.Columns.Add(new DataColumn("Series", typeof(int)));
					table.Columns.Add(new DataColumn("PrefabName", typeof(string)));
					table.Columns.Add(new DataColumn("Difficulty", typeof(int)));
					this.GameWorld.Database.Tables.Add(table);
				}
				if (!this.GameWorld.Database.Tables.Contains("SecretTasks"))
				{
					DataTable table = new DataTable("SecretTasks");
					table.Columns.Add(new DataColumn("SecretName", typeof(string)));
					table.Columns.Add(new DataColumn("Series", typeof(int)));
					table.Columns.Add(new DataColumn("PrefabName", typeof(string)));
					this.GameWorld.Database.Tables.Add(table);
				}
				// After the creation above this condition always holds; an empty table simply
				// yields no tasks.
				if (this.GameWorld.Database.Tables.Contains("GlobalTasks"))
				{
					DataTable table = this.GameWorld.Database.Tables["GlobalTasks"];
					for (int i = 0; i < table.Rows.Count; i++)
					{
						DataRow row = table.Rows[i];
						string prefabName = (row["PrefabName"] as string);
						if (!string.IsNullOrEmpty(prefabName))
						{
							// One global task per non-empty row: the cell is parsed by Converter
							// into several prefab names, each of which becomes a part that needs
							// its own photo.
							string[] prefabNames = Converter.InvariantStringToStringTable(prefabName);
							this.globalTasks_.Add(new LevelTask(prefabNames));
						}
					}
				}
				if (this.GameWorld.Database.Tables.Contains("PoiTasks"))
				{
					DataTable table = this.GameWorld.Database.Tables["PoiTasks"];
					for (int i = 0; i < table.Rows.Count; i++)
					{
						DataRow row = table.Rows[i];
						string poiName = (row["PoiName"] as string);
						// Series is 1-based in the table and stored 0-based. A missing or non-int
						// cell (DBNull included) gives -1, which skips the task but still
						// registers the PoI name below.
						int series = (row["Series"] is int ? ((int)row["Series"]) - 1 : -1);
						string prefabName = (row["PrefabName"] as string);
						// A missing Difficulty becomes 0 here, and LevelTask then raises it to its
						// minimum of 1.
						int difficulty = (row["Difficulty"] is int ? ((int)row["Difficulty"]) : 0);
						if (!string.IsNullOrEmpty(poiName))
						{
							if (!this.poiTasks_.ContainsKey(poiName))
							{
								this.poiTasks_.Add(poiName, new List<List<LevelTask>>());
							}
							if (series >= 0)
							{
								List<List<LevelTask>> seriesList = this.poiTasks_[poiName];
								// Pads the series list up to the needed index. Example: a PoI
								// whose rows use Series 3 and 1 gets three lists, with the middle
								// one empty unless a Series 2 row exists.
								while (seriesList.Count < series + 1)
								{
									seriesList.Add(new List<LevelTask>());
								}
								if (!string.IsNullOrEmpty(prefabName))
								{
									// Rows with a name and a series but no prefab still create
									// their series slot, just without a task in it.
									seriesList[series].Add(new LevelTask(prefabName, difficulty));
								}
							}
						}
					}
					// Filled after all rows are read, so every PoI named in any row is listed,
					// even one with no valid task.
					this.poiNames_ = new string[this.poiTasks_.Keys.Count];
					this.poiTasks_.Keys.CopyTo(this.poiNames_, 0);
				}
				if (this.GameWorld.Database.Tables.Contains("SecretTasks"))
				{
					DataTable table = this.GameWorld.Database.Tables["SecretTasks"];
					for (int i = 0; i < table.Rows.Count; i++)
					{
						DataRow row = table.Rows[i];
						string secretName = (row["SecretName"] as string);
						int series = (row["Series"] is int ? ((int)row["Series"]) - 1 : -1);
						string prefabName = (row["PrefabName"] as string);
						if (!string.IsNullOrEmpty(secretName))
						{
							if (!this.secretTasks_.ContainsKey(secretName))
							{
								this.secretTasks_.Add(secretName, new List<List<LevelTask>>());
							}
							if (series >= 0)
							{
								List<List<LevelTask>> seriesList = this.secretTasks_[secretName];
								while (seriesList.Count < series + 1)
								{
									seriesList.Add(new List<LevelTask>());
								}
								if (!string.IsNullOrEmpty(prefabName))
								{
									// Secret tasks take no difficulty column, so each one gets the
									// LevelTask default difficulty of 1.
									seriesList[series].Add(new LevelTask(prefabName));
								}
							}
						}
					}
					// Both arrays are copied from the same unchanged key collection, which keeps
					// their indices aligned for EnterSecret and LeaveCurrentSecret.
					this.secretNames_ = new string[this.secretTasks_.Keys.Count];
					this.availableSecretNames_ = new string[this.secretTasks_.Keys.Count];
					this.secretTasks_.Keys.CopyTo(this.secretNames_, 0);
					this.secretTasks_.Keys.CopyTo(this.availableSecretNames_, 0);
				}
			}
		}

		/// <summary>
		/// The checks only print warnings and change no state. CheckMarkers and CheckTasks read the
		/// names and task lists that OnGameWorldChanged builds, so they report against whatever
		/// that method last loaded.
		/// </summary>
		protected override void OnLoad(LoadEventArgs e)
		{
			// Pass on to base...
			base.OnLoad(e);

			// Check level...
			this.CheckComponents();
			this.CheckObjects();
			this.CheckMarkers();
			this.CheckTasks();
		}

		protected override void OnStart(EventArgs e)
		{
			// Pass on to base...
			base.OnStart(e);

			// Add event handlers...
			StillCamera stillCamera = this.GameWorld.GameObjects.FindComponentByType<StillCamera>();
			if (stillCamera != null)
			{
				stillCamera.ShotTaken += this.HandleShotTaken;
			}
		}

		protected override void OnUpdate(UpdateEventArgs e)
		{
			// Pass on to base...
			base.OnUpdate(e);

			// Check status...
			DivingPhysics physics = this.GameWorld.GameObjects.FindComponentByType<DivingPhysics>();
			// Runs out of air means a failed level. The finished_ guard stops Finish, which would
			// throw, from being called again on every later frame.
			if ((physics != null) &&
				(physics.AvailableCylinderPressure <= 0.0f) &&
				!this.finished_)
			{
				this.Finish(false);
			}

			// Check keyboard...
			if (Project.AllowDebugKeys &&
				InputHandler.IsKeyDown(KeyCode.F8) &&
				!this.finished_)
			{
				// Debug shortcut that ends the level as succeeded; it is guarded against an
				// already finished level just like the failure check.
				this.Finish(true);
			}
			if (Project.AllowDebugKeys &&
				InputHandler.IsKeyDown(KeyCode.F5))
			{
				// Debug score gain scaled by frame time, with at least 1 point per frame. A time
				// step of 0.016 gives round(1.6) = 2 points, and 0.004 gives round(0.4) = 0,
				// raised to 1.
				this.Score += Math.Max((int)Math.Round(100.0f * e.TimeStep), 1);
			}
		}

		protected override void OnDrawHelper(RenderEventArgs e)
		{
			// Pass on to base...
			base.OnDrawHelper(e);

			// Check bounds...
			if (this.dimensions_.Magnitude > 0.0f)
			{
				// Draws a translucent filled box plus its outline for the Bounds area as an editor
				// helper, and only when the level has non-zero dimensions.
				Color4 fillColor = new Color4(0.5f, 0.5f, 0.9f, 0.15f);
				Color4 strokeColor = new Color4(0.5f, 0.5f, 0.9f, 0.3f);
				AxisAlignedBox bounds = this.Bounds;
				e.Renderer.DrawBox(bounds.Minimum, bounds.Maximum, e.Camera, false, fillColor);
				e.Renderer.DrawBoxOutline(bounds.Minimum, bounds.Maximum, e.Camera, strokeColor);
			}
		}

		/// <summary>
		/// For each shot this rates every active ScoredItem, matches the rated objects to
		/// incomplete single-prefab tasks in ActiveTasks, and picks at most one task. It then
		/// counts the photo toward that task and toward matching global tasks, adds the rating to
		/// the score, and raises the events.
		/// </summary>
		private void HandleShotTaken(object sender, ShotTakenEventArgs e)
		{
			// Rate focused targets...
			StillCamera camera = (StillCamera)sender;
			int focusRating = 0;
			LevelTask levelTask = null;
			List<GameObject> gameObjects = new List<GameObject>();
			List<int> ratings = new List<int>();
			// An unfocused shot skips rating and matching entirely, so levelTask stays null and
			// only PhotoTaken fires, with a rating of 0.
			if (e.IsFocused)
			{
				foreach (GameObject gameObject in this.GameWorld.GameObjects.FindAllByComponentType(typeof(ScoredItem)))
				{
					ScoredItem scoredItem = (ScoredItem)gameObject.Components[typeof(ScoredItem)];
					if (scoredItem.Active)
					{
						// Only positive ratings keep an object in gameObjects; ratings holds the
						// rating at the same index.
						int rating = scoredItem.GetRating(camera, e.IsPerfectFocused);
						if (rating > 0)
						{
							gameObjects.Add(gameObject);
							ratings.Add(rating);
						}
					}
				}
				// Multi-part tasks have a null PrefabName and are skipped in the matching below,
				// so only single-prefab tasks can be matched directly by a photo.
				PriorityQueue<TaskResult> taskResults = new PriorityQueue<TaskResult>();
				foreach (LevelTask task in this.ActiveTasks)
				{
					if (!task.IsCompleted && (task.PrefabName != null))
					{
						for (int i = 0; i < gameObjects.Count; i++)
						{
							GameObject gameObject = gameObjects[i];
							if (gameObject.PrefabName == task.PrefabName)
							{
								int rating = ratings[i];
								// Priority is the rating plus difficulty/6, with difficulty
								// clamped to 0..5. Difficulty is at least 1, so the fraction lies
								// between 1/6 and 5/6; it separates matches with equal ratings but
								// cannot bring a lower rating level with a higher one. Example:
								// rating 2 at difficulty 3 gives 2.5.
								taskResults.Enqueue(new TaskResult(task, gameObject, rating), ((float)rating) + (Functions.Clamp(task.Difficulty, 0, 5) / 6.0f));
							}
						}
					}
				}
				if (!taskResults.IsEmpty)
				{
					// The rating of the entry the queue yields first becomes the threshold that
					// the other entries' difficulties are tested against.
					focusRating = taskResults.Peek.Rating;
				}
				while (!taskResults.IsEmpty)
				{
					TaskResult taskResult = taskResults.Dequeue();
					// Takes the first dequeued result whose difficulty does not exceed the
					// threshold, and that result's own rating becomes the score. Example:
					// threshold 2; a task with difficulty 3 is skipped, the next with difficulty 1
					// and rating 1 is chosen, so focusRating ends at 1.
					if (focusRating >= taskResult.LevelTask.Difficulty)
					{
						focusRating = taskResult.Rating;
						levelTask = taskResult.LevelTask;
						// Objects without fish behavior are deactivated after scoring, so the same
						// static item can't be photographed for points again; fish stay active.
						if (!taskResult.GameObject.Components.ContainsItemOfType(typeof(FishBehavior)))
						{
							ScoredItem scoredItem = (ScoredItem)taskResult.GameObject.Components[typeof(ScoredItem)];
							scoredItem.Deactivate();
						}
						break;
					}
				}
			}

			// Check level task...
			LevelTask globalTask = null;
			if (levelTask != null)
			{
				// Single-prefab tasks have one part, so this one increment completes the task.
				levelTask.PhotoCount += 1;
				// Every incomplete global task that contains this task's prefab, at no higher
				// difficulty, gains a photo; globalTask ends as the last such task and is the only
				// one reported.
				foreach (LevelTask task in this.globalTasks_)
				{
					if (!task.IsCompleted &&
						levelTask.IsPartOf(task))
					{
						globalTask = task;
						globalTask.PhotoCount += 1;
					}
				}
			}

			// Update score...
			if (levelTask != null)
			{
				// Added directly rather than through Score, so no ScoreChanged event fires here;
				// the event is raised separately below, and only when the rating is positive.
				this.score_ += focusRating;
			}

			// Fire events...
			this.RaisePhotoTakenEvent(new PhotoTakenEventArgs(gameObjects, focusRating, e.IsPerfectFocused, levelTask, globalTask, e.Time));
			// PhotoTaken has already been raised for every shot, even unfocused ones, carrying all
			// positively rated objects. The events below report only the matched task.
			if ((levelTask != null) &&
				(focusRating > 0))
			{
				this.RaiseScoreChangedEvent(new ScoreChangedEventArgs(focusRating));
			}
			if ((globalTask != null) &&
				globalTask.IsCompleted)
			{
				this.RaiseGlobalTaskCompletedEvent(new TaskEventArgs(globalTask));
			}
			if ((levelTask != null) &&
				levelTask.IsCompleted)
			{
				// Membership in the active secret list decides whether completion is reported as a
				// secret task; any other completed task is reported as a PoI task.
				if (this.activeSecretTasks_.Contains(levelTask))
				{
					this.RaiseSecretTaskCompletedEvent(new TaskEventArgs(levelTask));
					if (this.NumberOfIncompleteActiveSecretTasks == 0)
					{
						this.RaiseAllActiveSecretTasksCompletedEvent();
					}
				}
				else
				{
					this.RaisePoiTaskCompletedEvent(new TaskEventArgs(levelTask));
					if (this.NumberOfIncompleteActivePoiTasks == 0)
					{
						this.RaiseAllActivePoiTasksCompletedEvent();
					}
				}
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Each Raise helper invokes its event only when handlers are attached, so raising an event
		/// with no subscribers does nothing.
		/// </summary>
		private void RaisePhotoTakenEvent(PhotoTakenEventArgs e)
		{
			if (this.PhotoTaken != null)
			{
				this.PhotoTaken(this, e);
			}
		}

		private void RaiseScoreChangedEvent(ScoreChangedEventArgs e)
		{
			if (this.ScoreChanged != null)
			{
				this.ScoreChanged(this, e);
			}
		}

		private void RaisePoiEnteredEvent(PoiEventArgs e)
		{
			if (this.PoiEntered != null)
			{
				this.PoiEntered(this, e);
			}
		}

		private void RaisePoiLeavedEvent(PoiEventArgs e)
		{
			if (this.PoiLeaved != null)
			{
				this.PoiLeaved(this, e);
			}
		}

		private void RaiseSecretEnteredEvent(PoiEventArgs e)
		{
			if (this.SecretEntered != null)
			{
				this.SecretEntered(this, e);
			}
		}

		private void RaiseSecretLeavedEvent(PoiEventArgs e)
		{
			if (this.SecretLeaved != null)
			{
				this.SecretLeaved(this, e);
			}
		}

		private void RaiseGlobalTaskCompletedEvent(TaskEventArgs e)
		{
			if (this.GlobalTaskCompleted != null)
			{
				this.GlobalTaskCompleted(this, e);
			}
		}

		private void RaisePoiTaskCompletedEvent(TaskEventArgs e)
		{
			if (this.PoiTaskCompleted != null)
			{
				this.PoiTaskCompleted(this, e);
			}
		}

		private void RaiseAllActivePoiTasksCompletedEvent()
		{
			if (this.AllActivePoiTasksCompleted != null)
			{
				this.AllActivePoiTasksCompleted(this, EventArgs.Empty);
			}
		}

		private void RaiseSecretTaskCompletedEvent(TaskEventArgs e)
		{
			if (this.SecretTaskCompleted != null)
			{
				this.SecretTaskCompleted(this, e);
			}
		}

		private void RaiseAllActiveSecretTasksCompletedEvent()
		{
			if (this.AllActiveSecretTasksCompleted != null)
			{
				this.AllActiveSecretTasksCompleted(this, EventArgs.Empty);
			}
		}

		private void RaiseLevelSucceededEvent()
		{
			if (this.LevelSucceeded != null)
			{
				this.LevelSucceeded(this, EventArgs.Empty);
			}
		}

		private void RaiseLevelFailedEvent()
		{
			if (this.LevelFailed != null)
			{
				this.LevelFailed(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Prints a warning for each required world component that is absent and for settings that
		/// differ from the values the checks expect. It never throws and changes nothing.
		/// </summary>
		private void CheckComponents()
		{
			if (this.GameWorld != null)
			{
				if (!this.GameWorld.Components.ContainsItemOfType(typeof(AmbientLight)))
				{
					Console.WriteLine("WARNING! Missing AmbientLight component");
				}
				if (!this.GameWorld.Components.ContainsItemOfType(typeof(OnScreenDisplay)))
				{
					Console.WriteLine("WARNING! Missing OnScreenDisplay component");
				}
				if (!this.GameWorld.Components.ContainsItemOfType(typeof(PerkManager)))
				{
					Console.WriteLine("WARNING! Missing PerkManager component");
				}
				if (!this.GameWorld.Components.ContainsItemOfType(typeof(PlanktonEmitter)))
				{
					Console.WriteLine("WARNING! Missing PlanktonEmitter component");
				}
				if (this.GameWorld.Components.ContainsItemOfType(typeof(Backdrop)))
				{
					Backdrop backdrop = this.GameWorld.Components.OfType<Backdrop>();
					if (string.IsNullOrEmpty(backdrop.ShaderPath))
					{
						Console.WriteLine("WARNING! Backdrop.Shader is empty");
					}
				}
				else
				{
					Console.WriteLine("WARNING! Missing Backdrop component");
				}
				if (this.GameWorld.Components.ContainsItemOfType(typeof(ExponentialFog)))
				{
					ExponentialFog fog = this.GameWorld.Components.OfType<ExponentialFog>();
					// Exact float comparisons, so a density typed as something like 0.0400001 is
					// still reported.
					if (fog.Density != 0.04f)
					{
						Console.WriteLine("WARNING! ExponentialFog.Density is not 0.04");
					}
					if (!fog.ExponentSquared)
					{
						Console.WriteLine("WARNING! ExponentialFog.ExponentSquared is not checked");
					}
				}
				else
				{
					Console.WriteLine("WARNING! Missing ExponentialFog component");
				}
				if (this.GameWorld.Components.ContainsItemOfType(typeof(ParticleSystemRenderer)))
				{
					ParticleSystemRenderer pointsRenderer = this.GameWorld.Components.OfType<ParticleSystemRenderer>();
					if (string.IsNullOrEmpty(pointsRenderer.ShaderPath))
					{
						Console.WriteLine("WARNING! ParticleSystemRenderer.Shader is empty");
					}
					if (pointsRenderer.UpperTransition != 10.0f)
					{
						Console.WriteLine("WARNING! ParticleSystemRenderer.UpperTransition is not 10");
					}
					if (pointsRenderer.MaxVisibility != 35.0f)
					{
						Console.WriteLine("WARNING! ParticleSystemRenderer.MaxVisibility is not 35");
					}
				}
				else
				{
					Console.WriteLine("WARNING! Missing ParticleSystemRenderer component");
				}
				if (this.GameWorld.Components.ContainsItemOfType(typeof(BackgroundMusic)))
				{
					BackgroundMusic backgroundMusic = this.GameWorld.Components.OfType<BackgroundMusic>();
					if (string.IsNullOrEmpty(backgroundMusic.MusicPath))
					{
						Console.WriteLine("WARNING! BackgroundMusic.Music is empty");
					}
					if (!backgroundMusic.Playing)
					{
						Console.WriteLine("WARNING! BackgroundMusic.Playing is not checked");
					}
					if (!backgroundMusic.Looping)
					{
						Console.WriteLine("WARNING! BackgroundMusic.Looping is not checked");
					}
				}
				else
				{
					Console.WriteLine("WARNING! Missing BackgroundMusic component");
				}
				// AbyssMusic is optional: its settings are checked when present, but no warning is
				// printed when it is missing.
				if (this.GameWorld.Components.ContainsItemOfType(typeof(AbyssMusic)))
				{
					AbyssMusic abyssMusic = this.GameWorld.Components.OfType<AbyssMusic>();
					if (string.IsNullOrEmpty(abyssMusic.MusicPath))
					{
						Console.WriteLine("WARNING! AbyssMusic.Music is empty");
					}
					if (!abyssMusic.Looping)
					{
						Console.WriteLine("WARNING! AbyssMusic.Looping is not checked");
					}
				}
				if (this.GameWorld.Components.ContainsItemOfType(typeof(AmbientSound)))
				{
					AmbientSound ambientSound = this.GameWorld.Components.OfType<AmbientSound>();
					if (string.IsNullOrEmpty(ambientSound.AudioPath))
					{
						Console.WriteLine("WARNING! AmbientSound.Audio is empty");
					}
					if (!ambientSound.Playing)
					{
						Console.WriteLine("WARNING! AmbientSound.Playing is not checked");
					}
				}
				else
				{
					Console.WriteLine("WARNING! Missing AmbientSound component");
				}
			}
		}

		/// <summary>
		/// Checks each game object against the rules for its role (seafloor, scored item, fish,
		/// player, sun, lights, water surface), printing one console line per violation.
		/// </summary>
		private void CheckObjects()
		{
			if (this.GameWorld != null)
			{
				if (this.GameWorld.GameObjects.FindByComponentType(typeof(PlayerControl)) == null)
				{
					Console.WriteLine("WARNING! Missing object with PlayerControl component");
				}
				if (this.GameWorld.GameObjects.FindByComponentType(typeof(DivingPhysics)) == null)
				{
					Console.WriteLine("WARNING! Missing object with DivingPhysics component");
				}
				if (this.GameWorld.GameObjects.FindByComponentType(typeof(StillCamera)) == null)
				{
					Console.WriteLine("WARNING! Missing object with StillCamera component");
				}
				if (this.GameWorld.GameObjects.FindByComponentType(typeof(SeafloorRenderer)) == null)
				{
					Console.WriteLine("WARNING! Missing object with SeafloorRenderer component");
				}
				foreach (GameObject gameObject in this.GameWorld.GameObjects)
				{
					if (gameObject.MeshRenderer != null)
					{
						if (gameObject.MeshRenderer is SeafloorRenderer)
						{
							if (!string.IsNullOrEmpty(gameObject.GroupName))
							{
								Console.WriteLine("WARNING! {0}.GroupName should be empty", gameObject.Name);
							}
							// A seafloor model is expected to be an aggregate of at least 14
							// blocks; a missing aggregate or fewer children is reported, but only
							// when the model has a path.
							if ((gameObject.Aggregate == null) ||
								(gameObject.Aggregate.Objects.Count < 14))
							{
								if (gameObject.MeshRenderer.ModelPath != null)
								{
									Console.WriteLine("WARNING! {0} has too few blocks", gameObject.MeshRenderer.ModelPath);
								}
							}
							if ((gameObject.Position.X != 0.0f) ||
								(gameObject.Position.Z != 0.0f))
							{
								Console.WriteLine("WARNING! {0} has non-centered position", gameObject.Name);
							}
							if (gameObject.Scale != new Vector3(1.0f, 1.0f, 1.0f))
							{
								Console.WriteLine("WARNING! {0} has non-identity scale", gameObject.Name);
							}
							if (!gameObject.Components.ContainsItemOfType(typeof(MeshCollider)))
							{
								Console.WriteLine("WARNING! {0}: Missing MeshCollider component", gameObject.Name);
							}
							this.CheckShaders(gameObject.MeshRenderer.Model, gameObject.MeshRenderer.ModelPath, "shaders\\Seafloor.cgfx");
						}
						else
						{
							// Non-seafloor models loaded as aggregates are reported, except for
							// compound renderers and models whose path contains "Ship".
							if ((gameObject.Aggregate != null) &&
								!(gameObject.MeshRenderer is CompoundRenderer) &&
								(gameObject.MeshRenderer.ModelPath != null) &&
								!gameObject.MeshRenderer.ModelPath.Contains("Ship"))
							{
								Console.WriteLine("WARNING! {0} is not GeometricObject", gameObject.MeshRenderer.ModelPath);
							}
							// Picks the allowed shaders by role: water surfaces get a single
							// shader, fish may use the matte or the shiny shader, and other
							// objects use the matte shader or its multi-map variant.
							if (gameObject.Components.ContainsItemOfType<UnderwaterSurface>())
							{
								// Check shader without bump mapping...
								this.CheckShaders(gameObject.MeshRenderer.Model, gameObject.MeshRenderer.ModelPath, "shaders\\UnderwaterSurface.cgfx");
							}
							else if (gameObject.Components.ContainsItemOfType<FishBehavior>())
							{
								// Check shader without shininess...
								this.CheckShaders(gameObject.MeshRenderer.Model, gameObject.MeshRenderer.ModelPath, "shaders\\MatteUnderwater.cgfx", null, "shaders\\ShinyUnderwater.cgfx");
							}
							else
							{
								// Check shader without bump or environment mapping...
								this.CheckShaders(gameObject.MeshRenderer.Model, gameObject.MeshRenderer.ModelPath, "shaders\\MatteUnderwater.cgfx", "shaders\\MatteUnderwaterMulti.cgfx", null);
							}
						}
					}
					// Applies to any object with a collision component, seafloor included, so a
					// scaled seafloor can be reported twice.
					if ((gameObject.CollisionComponent != null) &&
						(gameObject.Scale != new Vector3(1.0f, 1.0f, 1.0f)))
					{
						Console.WriteLine("WARNING! {0} has non-identity scale", gameObject.Name);
					}
					if (gameObject.Components.ContainsItemOfType(typeof(ScoredItem)))
					{
						if (string.IsNullOrEmpty(gameObject.PrefabName))
						{
							Console.WriteLine("WARNING! {0}.PrefabName is empty", gameObject.Name);
						}
						else
						{
							string prefabName = gameObject.PrefabName;
							// Prefab names are expected to be lowercase; the loop stops at the
							// first uppercase letter, so each object is reported at most once.
							for (int i = 0; i < prefabName.Length; i++)
							{
								char c = prefabName[i];
								if (char.IsUpper(c))
								{
									Console.WriteLine("WARNING! {0}.PrefabName has uppercase letter", gameObject.Name);
									break;
								}
							}
						}
						ScoredItem scoredItem = gameObject.Components.OfType<ScoredItem>();
						if (scoredItem.ScoredDistance <= 0.0f)
						{
							Console.WriteLine("WARNING! {0}.ScoredItem.ScoredDistance is zero", gameObject.Name);
						}
						if (scoredItem.ScoredAngle <= 0.0f)
						{
							Console.WriteLine("WARNING! {0}.ScoredItem.ScoredAngle is zero", gameObject.Name);
						}
						if (scoredItem.ScoredBoxDimensions.Magnitude == 0.0f)
						{
							Console.WriteLine("WARNING! {0}.ScoredItem.ScoredBox is empty", gameObject.Name);
						}
					}
					if (gameObject.Components.ContainsItemOfType(typeof(FishBehavior)))
					{
						if (!gameObject.Components.ContainsItemOfType(typeof(FishLocomotion)))
						{
							Console.WriteLine("WARNING! {0}: Missing FishLocomotion component", gameObject.Name);
						}
					}
					if (gameObject.Components.ContainsItemOfType(typeof(FishLocomotion)))
					{
						FishLocomotion fishLocomotion = (FishLocomotion)gameObject.Components[typeof(FishLocomotion)];
						if (fishLocomotion.ReferenceSpeed > fishLocomotion.MaxSpeed)
						{
							Console.WriteLine("WARNING! {0}.FishLocomotion.ReferenceSpeed is greater than MaxSpeed", gameObject.Name);
						}
					}
					if (gameObject.Components.ContainsItemOfType(typeof(FishBehavior)) ||
						gameObject.Components.ContainsItemOfType(typeof(FishLocomotion)))
					{
						if (!gameObject.Components.ContainsItemOfType(typeof(MeshRenderer)))
						{
							Console.WriteLine("WARNING! {0}: Missing MeshRenderer component", gameObject.Name);
						}
						if (!gameObject.Components.ContainsItemOfType(typeof(ScoredItem)))
						{
							Console.WriteLine("WARNING! {0}: Missing ScoredItem component", gameObject.Name);
						}
					}
					// Any one of the three player components triggers the full player checks, so a
					// partly assembled player is reported for each component it lacks.
					if (gameObject.Components.ContainsItemOfType(typeof(PlayerControl)) ||
						gameObject.Components.ContainsItemOfType(typeof(DivingPhysics)) ||
						gameObject.Components.ContainsItemOfType(typeof(StillCamera)))
					{
						if (!gameObject.Components.ContainsItemOfType(typeof(PlayerControl)))
						{
							Console.WriteLine("WARNING! {0}: Missing PlayerControl component", gameObject.Name);
						}
						if (!gameObject.Components.ContainsItemOfType(typeof(DivingPhysics)))
						{
							Console.WriteLine("WARNING! {0}: Missing DivingPhysics component", gameObject.Name);
						}
						if (!gameObject.Components.ContainsItemOfType(typeof(PerspectiveCamera)))
						{
							Console.WriteLine("WARNING! {0}: Missing PerspectiveCamera component", gameObject.Name);
						}
						else if (((PerspectiveCamera)gameObject.Components[typeof(PerspectiveCamera)]).NearClipPlane > 0.2f)
						{
							Console.WriteLine("WARNING! {0}.PerspectiveCamera.NearClipPlane is greater than 0.2", gameObject.Name);
						}
						if (!gameObject.Components.ContainsItemOfType(typeof(StillCamera)))
						{
							Console.WriteLine("WARNING! {0}: Missing StillCamera component", gameObject.Name);
						}
						if (!gameObject.Components.ContainsItemOfType(typeof(Flashlight)))
						{
							Console.WriteLine("WARNING! {0}: Missing Flashlight component", gameObject.Name);
						}
						if (!gameObject.Components.ContainsItemOfType(typeof(SphericalObstacle)))
						{
							Console.WriteLine("WARNING! {0}: Missing SphericalObstacle component", gameObject.Name);
						}
						else if (((SphericalObstacle)gameObject.Components[typeof(SphericalObstacle)]).Radius <= 0.0f)
						{
							Console.WriteLine("WARNING! {0}.SphericalObstacle.Radius is zero", gameObject.Name);
						}
						if (gameObject.Components.ContainsItemOfType(typeof(PerspectiveCamera)) &&
							!((PerspectiveCamera)gameObject.Components[typeof(PerspectiveCamera)]).Active)
						{
							Console.WriteLine("WARNING! {0}.PerspectiveCamera.Active is not checked", gameObject.Name);
						}
						if (gameObject.Name != "player")
						{
							Console.WriteLine("WARNING! {0}.Name should be 'player'", gameObject.Name);
						}
						if (!string.IsNullOrEmpty(gameObject.GroupName))
						{
							Console.WriteLine("WARNING! {0}.GroupName should be empty", gameObject.Name);
						}
					}
					if (gameObject.Components.ContainsItemOfType(typeof(PerspectiveCamera)))
					{
						PerspectiveCamera perspectiveCamera = gameObject.Components.OfType<PerspectiveCamera>();
						// Together with the earlier player check that warns above 0.2, every
						// camera on a player object must have a near clip plane of exactly 0.2.
						if (perspectiveCamera.NearClipPlane < 0.2f)
						{
							Console.WriteLine("WARNING! {0}.PerspectiveCamera.NearClipPlane is less than 0.2", gameObject.Name);
						}
						if (perspectiveCamera.FarClipPlane != 60.0f)
						{
							Console.WriteLine("WARNING! {0}.PerspectiveCamera.FarClipPlane is not 60", gameObject.Name);
						}
						if (!Functions.ApproxEquals(perspectiveCamera.VerticalFieldOfView, Functions.Radians(45.0f)))
						{
							Console.WriteLine("WARNING! {0}.PerspectiveCamera.VerticalFieldOfView is not 45", gameObject.Name);
						}
					}
					if (gameObject.Components.ContainsItemOfType(typeof(DirectionalLight)))
					{
						if (gameObject.Name != "sun")
						{
							Console.WriteLine("WARNING! {0}.Name should be 'sun'", gameObject.Name);
						}
						if (!string.IsNullOrEmpty(gameObject.GroupName))
						{
							Console.WriteLine("WARNING! {0}.GroupName should be empty", gameObject.Name);
						}
						// The sun must point straight down: pitch near 90 degrees, compared
						// approximately, with yaw and roll exactly zero.
						if (!Functions.ApproxEquals(gameObject.Rotation.Pitch, Functions.Radians(90.0f)) ||
							(gameObject.Rotation.Yaw != 0.0f) ||
							(gameObject.Rotation.Roll != 0.0f))
						{
							Console.WriteLine("WARNING! {0}.Rotation should be (90 0 0)", gameObject.Name);
						}
					}
					// Point lights and spotlights in the scene are always reported as invalid.
					if (gameObject.Components.ContainsItemOfType(typeof(PointLight)) ||
						gameObject.Components.ContainsItemOfType(typeof(Spotlight)))
					{
						Console.WriteLine("WARNING! {0}: Invalid light", gameObject.Name);
					}
					if (gameObject.Components.ContainsItemOfType(typeof(UnderwaterSurface)))
					{
						if ((gameObject.Position.X != 0.0f) ||
							(gameObject.Position.Z != 0.0f))
						{
							Console.WriteLine("WARNING! {0} has non-centered position", gameObject.Name);
						}
						// Exact comparison with seaLevel_, so the surface height must match the
						// configured sea level precisely.
						if (gameObject.Position.Y != this.seaLevel_)
						{
							Console.WriteLine("WARNING! {0} is not at sea level", gameObject.Name);
						}
						if (gameObject.Scale != new Vector3(1.0f, 1.0f, 1.0f))
						{
							Console.WriteLine("WARNING! {0} has non-identity scale", gameObject.Name);
						}
						if (!gameObject.Components.ContainsItemOfType(typeof(GridRenderer)))
						{
							Console.WriteLine("WARNING! {0}: Missing GridRenderer component", gameObject.Name);
						}
						UnderwaterSurface underwaterSurface = gameObject.Components.OfType<UnderwaterSurface>();
						if (string.IsNullOrEmpty(underwaterSurface.ShaderPath))
						{
							Console.WriteLine("WARNING! {0}.UnderwaterSurface.Shader is empty", gameObject.Name);
						}
						if (string.IsNullOrEmpty(underwaterSurface.EnvironmentMapPath))
						{
							Console.WriteLine("WARNING! {0}.UnderwaterSurface.EnvironmentMap is empty", gameObject.Name);
						}
						if (string.IsNullOrEmpty(underwaterSurface.NormalMapPath))
						{
							Console.WriteLine("WARNING! {0}.UnderwaterSurface.NormalMap is empty", gameObject.Name);
						}
					}
				}
			}
		}

		private void CheckShaders(NullObject obj, string modelPath, string shaderPath)
		{
			this.CheckShaders(obj, modelPath, shaderPath, null, null);
		}

		/// <summary>
		/// Walks a model, descending recursively into aggregates, and checks every material's
		/// shader name against the allowed paths. Null optional paths disable their rule, and other
		/// object types are ignored.
		/// </summary>
		private void CheckShaders(NullObject obj, string modelPath, string shaderPath, string multiShaderPath, string shinyShaderPath)
		{
			if (obj is GeometricObject)
			{
				foreach (Material material in ((GeometricObject)obj).Materials)
				{
					string shaderName = ((material.Shader != null) ? material.Shader.Name : null);
					if (shaderName != null)
					{
						// Separators are normalized to backslashes before the case-insensitive,
						// culture-invariant compare, so "shaders/Seafloor.cgfx" matches
						// "shaders\\Seafloor.cgfx".
						shaderName = shaderName.Replace('/', '\\');
					}
					if (shaderName == null)
					{
						Console.WriteLine("WARNING! {0} has no shader", (!string.IsNullOrEmpty(modelPath) ? modelPath : obj.Name));
					}
					else if ((multiShaderPath != null) &&
						(material.ColorMaps.Count > 1))
					{
						// A material with more than one color map must use the multi shader, but
						// only when a multi path is given; with a null multi path such materials
						// fall through to the rules below.
						if (string.Compare(shaderName, multiShaderPath, true, CultureInfo.InvariantCulture) != 0)
						{
							Console.WriteLine("WARNING! {0} has invalid shader", (!string.IsNullOrEmpty(modelPath) ? modelPath : obj.Name));
						}
					}
					else
					{
						// A material with visible specular color (luminance above 0) may use
						// either the base or the shiny shader; continue moves on to the next
						// material once either one matches.
						if ((shinyShaderPath != null) &&
							(material.SpecularColor.Luminance > 0.0f))
						{
							if ((string.Compare(shaderName, shaderPath, true, CultureInfo.InvariantCulture) == 0) ||
								(string.Compare(shaderName, shinyShaderPath, true, CultureInfo.InvariantCulture) == 0))
							{
								continue;
							}
							Console.WriteLine("WARNING! {0} has invalid shader", (!string.IsNullOrEmpty(modelPath) ? modelPath : obj.Name));
						}
						else if (string.Compare(shaderName, shaderPath, true, CultureInfo.InvariantCulture) != 0)
						{
							Console.WriteLine("WARNING! {0} has invalid shader", (!string.IsNullOrEmpty(modelPath) ? modelPath : obj.Name));
						}
					}
				}
			}
			else if (obj is Aggregate)
			{
				// Aggregates carry no materials of their own, so only their children are checked,
				// with the same paths.
				foreach (NullObject child in ((Aggregate)obj).Objects)
				{
					this.CheckShaders(child, modelPath, shaderPath, multiShaderPath, shinyShaderPath);
				}
			}
		}

		/// <summary>
		/// Checks that each PoI and secret name resolves to a game object of the right kind. PoIs
		/// need a Marker; secrets need a Marker or a ScoredItem.
		/// </summary>
		private void CheckMarkers()
		{
			if (this.GameWorld != null)
			{
				Dictionary<string, bool> markerNames = new Dictionary<string, bool>();
				if (this.poiNames_ != null)
				{
					foreach (string name in this.poiNames_)
					{
						// Secrets are written after PoIs, so a name used for both is held to the
						// looser secret rule.
						markerNames[name] = false;
					}
				}
				if (this.secretNames_ != null)
				{
					foreach (string name in this.secretNames_)
					{
						markerNames[name] = true;
					}
				}
				foreach (KeyValuePair<string, bool> markerName in markerNames)
				{
					GameObject gameObject = this.GameWorld.GameObjects.TryGetNamedItem(markerName.Key);
					if (gameObject == null)
					{
						Console.WriteLine("WARNING! {0}: Object not found", markerName.Key);
					}
					else if (markerName.Value)
					{
						if ((gameObject.Marker == null) &&
							!gameObject.Components.ContainsItemOfType<ScoredItem>())
						{
							Console.WriteLine("WARNING! {0}: Missing Marker or ScoredItem component", markerName.Key);
						}
					}
					else
					{
						if (gameObject.Marker == null)
						{
							Console.WriteLine("WARNING! {0}: Missing Marker component", markerName.Key);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gathers every prefab name used by any task, then reports those that no ScoredItem in the
		/// world carries.
		/// </summary>
		private void CheckTasks()
		{
			if (this.GameWorld != null)
			{
				Dictionary<string, bool> prefabNames = new Dictionary<string, bool>();
				foreach (LevelTask task in this.globalTasks_)
				{
					if (task.PrefabNames != null)
					{
						foreach (string prefabName in task.PrefabNames)
						{
							prefabNames[prefabName] = false;
						}
					}
				}
				foreach (List<List<LevelTask>> poiTasks in this.poiTasks_.Values)
				{
					foreach (List<LevelTask> tasks in poiTasks)
					{
						foreach (LevelTask task in tasks)
						{
							if (task.PrefabNames != null)
							{
								foreach (string prefabName in task.PrefabNames)
								{
									prefabNames[prefabName] = false;
								}
							}
						}
					}
				}
				foreach (LevelTask task in this.activePoiTasks_)
				{
					if (task.PrefabNames != null)
					{
						foreach (string prefabName in task.PrefabNames)
						{
							prefabNames[prefabName] = false;
						}
					}
				}
				foreach (LevelTask task in this.activeSecretTasks_)
				{
					if (task.PrefabNames != null)
					{
						foreach (string prefabName in task.PrefabNames)
						{
							prefabNames[prefabName] = false;
						}
					}
				}
				foreach (GameObject gameObject in this.GameWorld.GameObjects)
				{
					if (gameObject.Components.ContainsItemOfType(typeof(ScoredItem)) &&
						!string.IsNullOrEmpty(gameObject.PrefabName))
					{
						// Marks a name as found. Names that appear only on objects are also added
						// as true, so they are never reported.
						prefabNames[gameObject.PrefabName] = true;
					}
				}
				foreach (KeyValuePair<string, bool> prefabName in prefabNames)
				{
					if (!prefabName.Value)
					{
						Console.WriteLine("WARNING! {0}: Task item not found", prefabName.Key);
					}
				}
			}
		}

		#endregion
	}
}
