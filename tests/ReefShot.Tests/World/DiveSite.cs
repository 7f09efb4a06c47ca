using System;
using System.Data;
using Engine.Framework;
using Engine.Math;
using Engine.ObjectSystem;
using ReefShot.ObjectSystem;
using ReefShot.Tests.Graphics;

namespace ReefShot.Tests.World
{
    // A level as a world file lists it (jobs.md 3.1, 3.8): the level manager and perk manager on the
    // world, the diver "player" with its camera, diving physics, controls and still camera, and
    // photo subjects with a ScoredItem. It is built in code: GameWorld.Load's serializer looks types
    // up from the entry assembly too, which the test host has none of. The test plays the level
    // director: it enters the first point of interest and opens its first series of tasks.
    sealed class DiveSite : IDisposable
    {
        float time_;

        public readonly GameWorld World = new GameWorld("reef");
        public readonly LevelManager Level = new LevelManager();
        public readonly PerkManager Perks;
        public readonly DivingPhysics Physics = new DivingPhysics();
        public readonly StillCamera Camera = new StillCamera();
        public readonly GameObject Diver;

        /// <param name="poiTasks">PoiTasks rows of the world's database: prefab name and difficulty.</param>
        public DiveSite(params (string Prefab, int Difficulty)[] poiTasks) : this(null, poiTasks) { }

        /// <param name="perkPrices">The first row of the project's Perks table, in the order of
        /// PerkColumns; the perk manager reads it when it is made, as the world file is read.</param>
        public DiveSite(int[] perkPrices, params (string Prefab, int Difficulty)[] poiTasks)
        {
            // TakeShot renders through the current renderer, as the game's one GL renderer.
            GameRenderer.MakeCurrent();

            var table = new DataTable("PoiTasks");
            table.Columns.Add("PoiName", typeof(string));
            table.Columns.Add("Series", typeof(int));
            table.Columns.Add("PrefabName", typeof(string));
            table.Columns.Add("Difficulty", typeof(int));
            foreach (var task in poiTasks)
                table.Rows.Add("reef_wreck", 1, task.Prefab, task.Difficulty);
            World.Database.Tables.Add(table);

            Perks = perkPrices == null ? new PerkManager() : PricedPerkManager(perkPrices);
            World.Components.Add(Level);
            World.Components.Add(Perks);
            Diver = new GameObject("player", new PerspectiveCamera(), Physics, new PlayerControl(), Camera);
            World.GameObjects.Add(Diver);
        }

        static readonly string[] PerkColumns = { "AutofocusPrice", "AutofocusAmount", "FindFishPrice",
            "FindArtifactPrice", "FindSecretPrice", "ExtraPhotosPrice", "ExtraPhotosAmount", "ExtraAirPrice" };

        static PerkManager PricedPerkManager(int[] prices)
        {
            DataSet database = Project.Database;
            DataTable shipped = database.Tables.Contains("Perks") ? database.Tables["Perks"] : null;
            if (shipped != null)
                database.Tables.Remove(shipped);
            var table = new DataTable("Perks");
            foreach (string column in PerkColumns)
                table.Columns.Add(column, typeof(int));
            table.Rows.Add(Array.ConvertAll(prices, price => (object)price));
            database.Tables.Add(table);
            try
            {
                return new PerkManager();
            }
            finally
            {
                database.Tables.Remove(table);
                if (shipped != null)
                    database.Tables.Add(shipped);
            }
        }

        public GameObject AddSubject(string prefab, float x, float z)
        {
            var subject = new GameObject(prefab + World.GameObjects.Count,
                new ScoredItem { ScoredDistance = 9, ScoredBoxDimensions = new Vector3(0.5f, 0.5f, 0.5f) });
            subject.PrefabName = prefab;
            subject.Position = new Vector3(x, 0, z);
            World.GameObjects.Add(subject);
            return subject;
        }

        public void Start()
        {
            World.RaiseLoadEvent(new LoadEventArgs(false, false));
            Step(0.1f);
            if (Level.CanEnterNextPoi())
            {
                Level.EnterNextPoi();
                Level.ActivePoiTasks.AddRange(Level.PoiTasks[Level.CurrentPoiName][0]);
            }
        }

        public void Step(float timeStep)
        {
            time_ += timeStep;
            World.Update(time_, timeStep);
        }

        // The flash recharges for two seconds after a shot.
        public void WaitForFlash()
        {
            for (int i = 0; i < 21; i++)
                Step(0.1f);
        }

        public void Dispose()
        {
            World.Dispose();
        }
    }
}
