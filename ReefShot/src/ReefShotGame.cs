using System;

using Engine.Audio;
using Engine.Framework;
using Engine.Graphics;
using Engine.Input;
using Engine.ObjectSystem;

namespace ReefShot {
	public class ReefShotGame : Engine.Framework.Game {
		private const int demoLevelLimit_ = 2;

		private bool demoMode_;
		private LevelInfo[] levels_;
		private LevelInfo currentLevel_;
		private Savegame savegame_;

		/// <summary>
		/// Initializes a new instance of the <see cref="ReefShotGame"/> class.
		/// </summary>
		/// <param name="windowHandle">The handle to the window for the window the game will render to.</param>
		/// <param name="options">The configuration for the game window.</param>
		/// <param name="demoMode">If <c>true</c>, enter demo mode, where only certain features are enabled.</param>
		public ReefShotGame(IntPtr windowHandle, ReefShotOptions options, bool demoMode) {
			//Set demo mode
			demoMode_ = demoMode;

			//Command line switches
			if (CommandLine.Contains("demo")) {
				demoMode_ = true;
			}
			if (CommandLine.Contains("reset")) {
				// Reset deletes saved progress and options before the savegame is loaded below, so
				// the game starts from defaults.
				Savegame.Delete();
				ReefShotOptions.Delete();
			}

			//Configuration
			Options = options;

			//Input
			InputHandler = new InputHandler(windowHandle, windowHandle);

			//Graphics
			Renderer = new GLRenderer(windowHandle, Engine.Imaging.PixelFormat.R8G8B8,
				DepthStencilFormat.Depth24Stencil8, (int)options.AntialiasingMode, (GLFeatureFlags)0x500300);

			//Sound
			if (!CommandLine.Contains("noaudio")) {
				try {
					//On Windows force using wrap oal dll
					if (CommandLine.Contains("wrapoal")) {
						ALSoundSystem.LoadLibrary("wrap_oal.dll");
					}
					SoundSystem = new ALSoundSystem();
				}
				catch (ApplicationException) {
				}
			}

			//Script assemblies
			Engine.ObjectSystem.Script.ReferencedAssemblies.Add(typeof(ReefShot.ObjectSystem.StillCamera).Assembly);

			//Load Savegame
			savegame_ = Savegame.LoadOrDefault();

			//Game states
			if (CommandLine.Contains("version")) {
				TitlePage.VersionInfo = true;
			}
			
			// Start-state selection from the first argument is allowed only outside retail mode.
			if (!Engine.Framework.Project.RetailMode &&
				CommandLine.Count > 0) {
				//Special titles are reserved
				string name = CommandLine.GetValue<string>(0);
				if (name == "title") {
					GameState = new ReefShotMenuState(typeof(TitlePage));
				}
				else if (name == "map") {
					GameState = new ReefShotMenuState(typeof(MapPage));
				}
				else if (name == "briefing") {
					GameState = new ReefShotMenuState(typeof(Briefing));
				}
				else if (name == "outro") {
					GameState = new EndCreditsState();
				}

				//If this matches a cutscene, load that
				else if (Engine.Framework.Project.Database.Tables.Contains("Cutscenes") &&
						Engine.Framework.Project.Database.Tables["Cutscenes"].Rows.Find(name) != null) {
					GameState = new CutsceneState(name);
				}

				//Try to load world/location
				else {
					//Add extension if it couldn't find a file
					string path = name;
					// A bare name like "reef" becomes "worlds\reef.world".
					if (!System.IO.Path.HasExtension(path)) {
						path = path + ".world";
					}
					if (System.IO.Path.GetDirectoryName(path).Length == 0) {//Add default directory
						path = System.IO.Path.Combine("worlds", path);
					}

					GameState = new ReefShotWorldState(path);
				}
			}

			// With no arguments, or in retail mode, the main menu is the start state.
			if (GameState == null) {//No command-line arguments imply that we want the main menu page
				GameState = new ReefShotMenuState();
			}
		}

		/// <summary>
		/// Gets the current instance of the <see cref="ReefShotGame"/> class.
		/// </summary>
		public static ReefShotGame Current {
			get { return Engine.Framework.Game.Instance as ReefShotGame; }
		}

		/// <summary>
		/// Gets whether the game is in demo mode.
		/// </summary>
		public bool DemoMode {
			get { return demoMode_; }
		}

		/// <summary>
		/// Gets the levels.
		/// </summary>
		public LevelInfo[] Levels
		{
			get {
				if (levels_ == null) {
					if (Engine.Framework.Project.Database.Tables.Contains("Levels")) {
						System.Data.DataTable levels = Engine.Framework.Project.Database.Tables["Levels"];
						// Demo mode caps the list at 2 levels. The list is built once and cached,
						// so the mode must be set before first use.
						int count = demoMode_ ? System.Math.Min(demoLevelLimit_, levels.Rows.Count) : levels.Rows.Count;
						levels_ = new LevelInfo[count];
						for (int i = 0; i < count; i++) { //For every level, create a LevelInfo object
							System.Data.DataRow row = levels.Rows[i];
							levels_[i] = new LevelInfo(row["LevelName"] as string, row["CutsceneName"] as string);
						}
					}
					else {
						levels_ = new LevelInfo[0];
					}
				}
				return levels_;
			}
		}

		public LevelInfo CurrentLevel {
			get { return currentLevel_; }
		}

		public LevelInfo LatestAvailableLevel {
			get {
				// Scans from the end, so the last unlocked level wins. Returns null when every
				// level is locked or none exist.
				for (int i = Levels.Length - 1; i >= 0; i--) {
					if (Levels[i].LevelStatus != LevelStatus.Unavailable) {
						return Levels[i];
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the savegame.
		/// </summary>
		public Savegame Savegame {
			get { return savegame_; }
		}

		/// <summary>
		/// Marks all levels as completed.
		/// </summary>
		public void UnlockAllLevels() {
			bool update = false;
			foreach (LevelInfo levelInfo in Levels) {
				if (!Savegame.Levels.ContainsKey(levelInfo.LevelName) ||
						Savegame.Levels[levelInfo.LevelName] != LevelStatus.Completed) {
					Savegame.Levels[levelInfo.LevelName] = LevelStatus.Completed;
					update = true;
				}
			}
			if (update) {
				Savegame.Save();
			}
		}

		/// <summary>
		/// Raises the <see cref="Game.GameStateFinished"/> event.
		/// </summary>
		/// <param name="e">A <see cref="FinishEventArgs"/> object that contains the event data.</param>
		protected override void OnGameStateFinished(FinishEventArgs e) {
			//Finish tag object must be set, because it will determine what happens next

			//Select different levels by returning LevelInfo object
			if (e.FinishTag is LevelInfo) {
				currentLevel_ = (LevelInfo)e.FinishTag;
				// A level with a cutscene plays the cutscene first; when that cutscene finishes
				// with the same LevelInfo, the world loads.
				if (GameState is CutsceneState || string.IsNullOrEmpty(currentLevel_.CutsceneName)) {
					GameState = new ReefShotWorldState(currentLevel_);
				}
				else {
					GameState = new CutsceneState(currentLevel_);
				}
			}

				//Mission briefing logic
			else if (e.FinishTag is WorldFinishStatus) { //Continue game flow
				WorldFinishStatus status = (WorldFinishStatus)e.FinishTag;

				//Update savegame
				LevelInfo nextLevel = null;
				if (status == WorldFinishStatus.Complete &&
						currentLevel_ != null) {
					//Find next level, even if not playing technically or not "allowed"
					nextLevel = FindNextLevel(currentLevel_);

					//Store level as completed
					UpdateSavegameForCompletedLevel(currentLevel_, nextLevel);
				}

				//Mission replay logic
				if (status == WorldFinishStatus.Replay) { //Start level again
					if (currentLevel_ != null) {
						GameState = new ReefShotWorldState(currentLevel_);
					}
					else { //Debug/command-line
						// Without a current level, the running state is assumed to be a world
						// state started from the command line.
						GameState = new ReefShotWorldState(((GameWorldState)GameState).Path);
					}
				}

					//Mission and game complete (all levels beaten)
				else if (currentLevel_ != null) {
					// A completed last level has no next one, which ends the game.
					if (status == WorldFinishStatus.Complete && nextLevel == null) {
						if (demoMode_) { //Go to demo end page
							GameState = new ReefShotMenuState(typeof(DemoEndPage));
						}
						else { //Go to epilogue/end credits
							GameState = new CutsceneState("epilogue", typeof(EndCreditsState));
						}
					}

						//Next level - go to map
					else { //Show notepage (map)
						GameState = new ReefShotMenuState(typeof(MapPage));

						// After a completion the map points to the next level, otherwise to the
						// level just left.
						LevelInfo levelInfo = (status == WorldFinishStatus.Complete) ?
							nextLevel : currentLevel_;
						if (levelInfo != null) {
							((MainMenu)((ReefShotMenuState)GameState).Menu).
								MapPage.LevelHint = levelInfo;
						}
					}
					// The level is cleared so a later finish without a level tag is not tied to
					// it.
					currentLevel_ = null;
				}

					//Closed from command-line
				else { //Go to main menu or something
					base.OnGameStateFinished(e);
				}
			}

				//Menu back button or null tag
			else {
				currentLevel_ = null;
				base.OnGameStateFinished(e);
			}
		}

		/// <summary>
		/// Finds the next level after the current level.
		/// </summary>
		/// <param name="currentLevel">The current level.</param>
		/// <returns>The next level.</returns>
		private LevelInfo FindNextLevel(LevelInfo currentLevel) {
			if (currentLevel != null) {
				LevelInfo[] levels = Levels;
				// The last level has no successor, so the loop stops one short and null is
				// returned.
				for (int i = 0; i < levels.Length - 1; i++) {
					if (levels[i] == currentLevel) {
						return levels[i + 1];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Updates the savegame for completed level.
		/// </summary>
		/// <param name="currentLevel">The current level.</param>
		/// <param name="nextLevel">The next level.</param>
		private void UpdateSavegameForCompletedLevel(LevelInfo currentLevel, LevelInfo nextLevel) {
			//Add current level
			bool update = false;
			if (currentLevel != null) {
				Savegame.Levels[currentLevel.LevelName] = LevelStatus.Completed;
				update = true;
			}

			//Add next level
			if (nextLevel != null) {
				if (!Savegame.Levels.ContainsKey(nextLevel.LevelName) ||
						Savegame.Levels[nextLevel.LevelName] == LevelStatus.Unavailable) {
					Savegame.Levels[nextLevel.LevelName] = LevelStatus.Available;
					update = true;
				}
			}

			//Save
			if (update) {
				Savegame.Save();
			}
		}
	}
}
