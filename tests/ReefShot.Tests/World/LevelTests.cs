/*
 * Plays the shipped reef levels. ShippedLevel loads a world by name or wraps a running one and
 * offers lookup of objects by name, Step, Shoot and Photograph. The tests check that the level
 * data is consistent, that photos credit tasks and move the diver from one point of interest to
 * the next until the level ends, that secrets open by distance, that a photographed fish flees,
 * and that F toggles the flashlight. The tests that run the whole game go through ReefShotGame's
 * states, and because the progress they record lands in Savegame they delete it before and after.
 */
using System.Linq;
using System.Windows.Forms;
using Engine.Framework;
using Engine.Input;
using Engine.Math;
using Engine.ObjectSystem;
using ReefShot.ObjectSystem;
using ReefShot.Tests.Input;
using Xunit;

namespace ReefShot.Tests.World
{
    // The shipped levels (data/worlds) with their task tables and the level script: the script
    // leads the diver through the points of interest, opens the secret nearby and ends the level.
    public class LevelTests
    {
        /// <summary>
        /// Runs once for each shipped level name.
        /// </summary>
        [Theory]
        [InlineData("reef1")]
        [InlineData("reef2")]
        public void ALevelHoldsWhatTheLevelManagerChecksAndItsTasksName(string name)
        {
            using (var level = new ShippedLevel(name))
            {
                // The load's output must report nothing as "Missing".
                Assert.DoesNotContain("Missing", level.LoadOutput);
                Assert.NotEmpty(level.Level.PoiNames);
                // Each point of interest and secret must name an object that carries a Marker,
                // plus a string table key of the form "<level>_<marker>", such as "reef1_garden".
                foreach (string marker in level.Level.PoiNames.Concat(level.Level.SecretNames))
                {
                    Assert.NotNull(level[marker].Marker);
                    Assert.True(Project.StringTable.ContainsKey(name + "_" + marker), marker);
                }
                // PoiTasks and SecretTasks map names to lists of series and each series to tasks,
                // so two SelectMany calls flatten them into every task's prefab name.
                var prefabs = level.Level.PoiTasks.Values.Concat(level.Level.SecretTasks.Values)
                    .SelectMany(series => series).SelectMany(tasks => tasks).Select(task => task.PrefabName);
                // Each task needs at least one object of its prefab with a ScoredItem, or it could
                // never be photographed.
                foreach (string prefab in prefabs)
                    Assert.Contains(level.World.GameObjects, o => o.PrefabName == prefab && o.Components.ContainsItemOfType<ScoredItem>());
                Assert.NotNull(level.World.Components.OfType<PlanktonEmitter>().Emitter);
            }
        }

        [Fact]
        public void TheFirstReefShowsTheTutorialUntilTheFirstPhoto()
        {
            using (var level = new ShippedLevel("reef1"))
            {
                var tutorial = level.World.Components.OfType<TutorialDisplay>();
                Assert.True(tutorial.InformationVisible);

                // Taking the first photo hides the tutorial information.
                level.Photograph(level["coral1"]);

                Assert.False(tutorial.InformationVisible);
            }
        }

        [Fact]
        public void TheDiveStartsInTheFirstPointOfInterestWithItsTasksOnTheDisplay()
        {
            using (var level = new ShippedLevel("reef1"))
            {
                var display = level.World.Components.OfType<OnScreenDisplay>();

                // The dive opens on "garden", and its first series holds the coral and the
                // clownfish.
                Assert.Equal("garden", level.Level.CurrentPoiName);
                Assert.Equal("The coral garden", Project.StringTable.GetValue(display.CurrentPoiNameId));
                Assert.Equal(new[] { "coral", "clownfish" }, level.Level.IncompleteActiveTasks.Select(task => task.PrefabName));
            }
        }

        [Fact]
        public void AFocusedPhotoOfATaskSubjectCreditsItsTaskAndTheRating()
        {
            using (var level = new ShippedLevel("reef1"))
            {
                // The handler keeps the last PhotoTaken arguments so the test can inspect the
                // credited task and its rating.
                PhotoTakenEventArgs photo = null;
                level.Level.PhotoTaken += (sender, e) => photo = e;

                level.Photograph(level["coral1"]);

                Assert.Equal("coral", photo.Task.PrefabName);
                Assert.True(photo.Task.IsCompleted);
                // After this single photo, the score equals that photo's rating.
                Assert.Equal(photo.Rating, level.Level.Score);
                Assert.Equal(new[] { "clownfish" }, level.Level.IncompleteActiveTasks.Select(task => task.PrefabName));
            }
        }

        // Through the game: Dive on the map, the prologue, the briefing; the points of interest in
        // turn; the level's end shows the debriefing, whose Continue records the reef as completed
        // and the next as available.
        [Fact]
        public void FinishingTheLastPointOfInterestEndsTheDiveAndUnlocksTheNextReef()
        {
            // The game loads its worlds through GameWorld.Load, whose serializer also looks up
            // types in the entry assembly.
            ShippedLevel.GiveTheDomainAnEntryAssembly();
            // Starting without a savegame means reef1 is the only level not yet completed; the
            // delete after the block keeps this test's progress away from later tests.
            Savegame.Delete();
            using (var form = new Form())
            using (var game = new ReefShotGame(form.Handle, ReefShotOptions.Instance, false))
            {
                game.RaiseLoadEvent();
                LevelInfo reef1 = game.Levels[0];
                // Finishing the menu state with reef1 leads to the prologue cutscene, and
                // finishing that leads to the world state of the dive.
                game.GameState.Finish(reef1);
                game.Update();
                Assert.IsType<CutsceneState>(game.GameState);
                game.GameState.Finish(reef1);
                game.Update();
                var state = Dive(game);

                // Wraps the world the game loaded, so Photograph acts on the running dive.
                var level = new ShippedLevel(state.GameWorld);
                int globalTasks = 0;
                level.Level.GlobalTaskCompleted += (sender, e) => globalTasks++;
                level.Photograph(level["coral1"]);
                level.Photograph(level["clownfish1"]);
                // Photographing both garden tasks moves the diver on to the wreck and its single
                // task.
                Assert.Equal("wreck", level.Level.CurrentPoiName);
                Assert.Equal(new[] { "starfish" }, level.Level.IncompleteActiveTasks.Select(task => task.PrefabName));
                Assert.False(level.Level.IsFinished);

                level.Photograph(level["starfish1"]);
                Assert.True(level.Level.IsSucceeded);
                // The coral and the starfish together make the global task.
                Assert.Equal(1, globalTasks);
                // Success opens the debriefing page in the world state's menu.
                Assert.IsType<Debriefing>(state.Menu.ActivePage);
                // What the debriefing's Continue does.
                state.GameWorld.Finish(WorldFinishStatus.Complete);
                game.Update();

                Assert.IsType<MapPage>(((ReefShotMenuState)game.GameState).Menu.ActivePage);
                Assert.Equal(LevelStatus.Completed, Savegame.Instance.Levels["reef1"]);
                Assert.Equal(LevelStatus.Available, Savegame.Instance.Levels["reef2"]);
            }
            Savegame.Delete();
        }

        // The briefing loads the level's world; its Continue closes the briefing and the dive begins.
        static ReefShotWorldState Dive(ReefShotGame game)
        {
            // The world is loaded while the briefing is shown, so the loop paints and updates
            // until GameWorld is set.
            var state = (ReefShotWorldState)game.GameState;
            while (state.GameWorld == null)
            {
                game.Paint();
                game.Update();
            }
            // Clearing the active page closes the briefing, so the dive's input and updates are no
            // longer held by the menu.
            state.Menu.ActivePage = null;
            return state;
        }

        // A cutscene missing from the database has no pages (CutsceneState); it ends instead of
        // holding the game.
        [Fact]
        public void ACutsceneWithoutPagesEnds()
        {
            using (var form = new Form())
            using (var game = new ReefShotGame(form.Handle, ReefShotOptions.Instance, false))
            {
                game.RaiseLoadEvent();
                // An empty list of pages is enough for the cutscene to finish once time passes: at
                // 0 s and then at 100 s.
                using (var cutscene = new Cutscene(new string[0]))
                {
                    cutscene.Update(0f, 0f);
                    cutscene.Update(100f, 100f);
                    Assert.True(cutscene.IsFinished);
                }
            }
        }

        // The debriefing's Continue after the last reef ends the game: the epilogue, which leads
        // to the end credits, or in demo mode the demo end page.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CompletingTheLastReefEndsTheGame(bool demoMode)
        {
            ShippedLevel.GiveTheDomainAnEntryAssembly();
            Savegame.Delete();
            using (var form = new Form())
            using (var game = new ReefShotGame(form.Handle, ReefShotOptions.Instance, demoMode))
            {
                game.RaiseLoadEvent();
                // The test expects the last level to lead straight to the world state, since Dive
                // casts GameState to ReefShotWorldState without a cutscene in between.
                game.GameState.Finish(game.Levels.Last());
                game.Update();
                var state = Dive(game);

                state.GameWorld.Finish(WorldFinishStatus.Complete);
                game.Update();

                // reef2 is the last entry in game.Levels here, so completing it ends the game
                // instead of unlocking another reef.
                Assert.Equal(LevelStatus.Completed, Savegame.Instance.Levels["reef2"]);
                if (demoMode)
                    Assert.IsType<DemoEndPage>(((ReefShotMenuState)game.GameState).Menu.ActivePage);
                else
                    Assert.IsType<CutsceneState>(game.GameState);
            }
            Savegame.Delete();
        }

        [Fact]
        public void NearTheSecretItsTasksOpenAndItClosesWhenTheyAreDone()
        {
            using (var level = new ShippedLevel("reef1"))
            {
                // At 10 m from the cave marker the diver is outside the secret; at the marker
                // itself the secret opens, and its shell task replaces the active tasks.
                level.Diver.Position = level["cave"].Position + new Vector3(0, 0, 10);
                level.Step(0.1f);
                Assert.False(level.Level.InSecret);

                level.Diver.Position = level["cave"].Position;
                level.Step(0.1f);
                Assert.Equal("cave", level.Level.CurrentSecretName);
                Assert.Equal(new[] { "shell" }, level.Level.IncompleteActiveTasks.Select(task => task.PrefabName));

                // Once the secret's only task is done, the secret closes, is no longer available,
                // and the diver is back in the garden.
                level.Photograph(level["shell1"]);

                Assert.False(level.Level.InSecret);
                Assert.Empty(level.Level.AvailableSecretNames);
                Assert.Equal("garden", level.Level.CurrentPoiName);
            }
        }

        [Fact]
        public void APhotographedFishSwimsOff()
        {
            using (var level = new ShippedLevel("reef1"))
            {
                GameObject fish = level["clownfish1"];
                // The diver is placed 8 m from the fish along −Z, so a shot from there is aimed at
                // it.
                level.Diver.Position = fish.Position - new Vector3(0, 0, 8);
                level.Shoot();
                // The fish flees from the point 6 m in front of the camera.
                Vector3 fleePoint = level.Diver.Position + level.Diver.Forward * 6;
                Vector3 start = fish.Position;

                for (int i = 0; i < 30; i++)
                    level.Step(0.1f);

                // At its top speed (0.6 m/s) straight away from it; wandering covers half as much.
                float away = Vector3.Dot(fish.Position - start, Vector3.Normalize(start - fleePoint));
                Assert.True(away > 1.2f, away.ToString());
            }
        }

        [Fact]
        public void FTurnsTheDiversFlashlightOffAndOn()
        {
            using (var level = new ShippedLevel("reef1"))
            using (var window = new Window())
            using (var input = new InputHandler(window.Handle, window.Handle))
            {
                // The handler is made current and gets the project's key bindings, so F maps to
                // the flashlight button.
                input.MakeCurrent();
                input.LoadBindings(Project.Configuration.XmlDocument.DocumentElement);
                // GameWorldState hands the bound buttons to the world.
                input.ButtonReleased += (sender, e) => level.World.RaiseButtonReleasedEvent(e);
                var flashlight = level.Diver.Components.OfType<Flashlight>();
                Assert.True(flashlight.TurnedOn);

                // F is pressed and released on the window, and Capture then reads the keys and
                // raises ButtonReleased, which turns the light off; the second press turns it back
                // on.
                window.Key(Keys.F, true);
                window.Key(Keys.F, false);
                input.Capture();
                Assert.False(flashlight.TurnedOn);

                window.Key(Keys.F, true);
                window.Key(Keys.F, false);
                input.Capture();
                Assert.True(flashlight.TurnedOn);
            }
        }
    }
}
