// The script of the reef worlds (their ScriptPath), compiled when a world loads. It leads the diver
// through the points of interest of the world's PoiTasks table, opens a secret when the diver
// comes near it, and finishes the level when the last point of interest is done.
using System;
using Engine.ObjectSystem;
using ReefShot.ObjectSystem;

public class LevelScript : Script
{
	private LevelManager level_;
	private TutorialDisplay tutorial_;

	protected override void OnStart(EventArgs e)
	{
		base.OnStart(e);

		level_ = GameWorld.Components.OfType<LevelManager>();
		level_.AllActivePoiTasksCompleted += HandleAllActivePoiTasksCompleted;
		level_.AllActiveSecretTasksCompleted += delegate { level_.LeaveCurrentSecret(); };
		level_.PhotoTaken += HandlePhotoTaken;

		// The tutorial explains the camera until the first photo is taken.
		tutorial_ = GameWorld.Components.TryGetItemOfType<TutorialDisplay>();
		if (tutorial_ != null)
			tutorial_.DisplayInformation("tutorial_take_photo", "TakeShotButton");

		EnterNextPoi();
	}

	protected override void OnUpdate(Engine.Framework.UpdateEventArgs e)
	{
		base.OnUpdate(e);

		PlayerControl player = GameWorld.GameObjects.FindComponentByType<PlayerControl>();
		if (level_ == null || level_.IsFinished || level_.InSecret || player == null)
			return;
		foreach (string name in level_.AvailableSecretNames)
		{
			if (name != null && level_.CanEnterSecret(name) && player.IsInMarkerRange(name))
			{
				level_.EnterSecret(name);
				level_.ActiveSecretTasks.AddRange(level_.SecretTasks[name][0]);
				break;
			}
		}
	}

	private void EnterNextPoi()
	{
		if (!level_.CanEnterNextPoi())
			return;
		level_.EnterNextPoi();
		level_.ActivePoiTasks.AddRange(level_.PoiTasks[level_.CurrentPoiName][0]);
	}

	private void HandleAllActivePoiTasksCompleted(object sender, EventArgs e)
	{
		level_.LeaveCurrentPoi();
		if (level_.CanEnterNextPoi())
			EnterNextPoi();
		else if (!level_.IsFinished)
			level_.Finish(true);
	}

	private void HandlePhotoTaken(object sender, PhotoTakenEventArgs e)
	{
		if (tutorial_ != null && tutorial_.InformationVisible)
			tutorial_.ClearInformation();

		// A photographed fish swims off.
		foreach (GameObject gameObject in e.RatedObjects)
		{
			FishBehavior fish = gameObject.Components.TryGetItemOfType<FishBehavior>();
			if (fish != null)
				fish.EscapeAfterShot();
		}
	}
}
