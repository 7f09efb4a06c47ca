using System;
using System.Data;
using Engine.Framework;

namespace ReefShot
{
	/// <summary>
	/// Plays a cutscene whose pages are listed in the Cutscenes table of the project database
	/// (column Pages, page names separated by ';'), then finishes with the level to load, the
	/// type of the next state, or nothing.
	/// </summary>
	public class CutsceneState : GameState
	{
		private Cutscene cutscene_;
		private object nextTag_;

		/// <summary>
		/// Plays the named cutscene and then ends the game.
		/// </summary>
		public CutsceneState(string name)
		{
			cutscene_ = new Cutscene(GetPageNames(name));
		}

		/// <summary>
		/// Plays the cutscene of a level and then finishes with the level, so it is loaded.
		/// </summary>
		public CutsceneState(LevelInfo level)
			: this(level.CutsceneName)
		{
			nextTag_ = level;
		}

		/// <summary>
		/// Plays the named cutscene and then finishes with the type of the next state.
		/// </summary>
		public CutsceneState(string name, Type nextStateType)
			: this(name)
		{
			nextTag_ = nextStateType;
		}

		private static string[] GetPageNames(string name)
		{
			DataTable cutscenes = Project.Database.Tables["Cutscenes"];
			DataRow row = cutscenes != null ? cutscenes.Rows.Find(name) : null;
			// A cutscene missing from the table has no pages.
			if (row == null || row["Pages"] is DBNull)
				return new string[0];
			return ((string)row["Pages"]).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && cutscene_ != null)
			{
				cutscene_.Dispose();
				cutscene_ = null;
			}
			base.Dispose(disposing);
		}

		protected override void OnSuspended(EventArgs e)
		{
			base.OnSuspended(e);
			cutscene_.Suspend();
		}

		protected override void OnResume(EventArgs e)
		{
			cutscene_.Resume();
			base.OnResume(e);
		}

		protected override void OnUpdate(UpdateEventArgs e)
		{
			cutscene_.Update(e.Time, e.TimeStep);
			if (cutscene_.IsFinished)
				Finish(nextTag_);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			cutscene_.Paint(e.Renderer);
		}
	}
}
