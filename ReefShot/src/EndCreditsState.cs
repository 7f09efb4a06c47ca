/*
 * Runs the end credits as a game state: it creates them with itself, passes them its suspend,
 * resume, update and paint calls, and disposes them with itself. Once they finish, it finishes
 * with a menu state that opens on the title page.
 */
using System;
using Engine.Framework;

namespace ReefShot
{
	/// <summary>
	/// Shows the end credits, then the title page.
	/// </summary>
	public class EndCreditsState : GameState
	{
		private EndCredits endCredits_ = new EndCredits();

		protected override void Dispose(bool disposing)
		{
			if (disposing && endCredits_ != null)
			{
				endCredits_.Dispose();
				// Clearing the field makes a second disposing call skip this block.
				endCredits_ = null;
			}
			base.Dispose(disposing);
		}

		protected override void OnSuspended(EventArgs e)
		{
			base.OnSuspended(e);
			endCredits_.Suspend();
		}

		protected override void OnResume(EventArgs e)
		{
			endCredits_.Resume();
			base.OnResume(e);
		}

		protected override void OnUpdate(UpdateEventArgs e)
		{
			endCredits_.Update(e.Time, e.TimeStep);
			// This is checked right after each update, so the state finishes on the same update in
			// which the credits end.
			if (endCredits_.IsFinished)
				Finish(new ReefShotMenuState(typeof(TitlePage)));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			endCredits_.Paint(e.Renderer);
		}
	}
}
