using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using Engine.Math;
using Engine.ObjectSystem;
using Microsoft.CSharp;
using ReefShot.ObjectSystem;
using ReefShot.Tests.Graphics;

namespace ReefShot.Tests.World
{
    // A level world as the game loads it (ReefShotWorldState): GameWorld.Load of the shipped
    // worlds\<name>.world, which compiles and attaches the level script, then the world's updates.
    sealed class ShippedLevel : IDisposable
    {
        float time_;

        public GameWorld World;
        public LevelManager Level;
        public GameObject Diver;
        public StillCamera Camera;
        // What the world printed while it loaded (LevelManager's checks).
        public readonly string LoadOutput;

        public ShippedLevel(string name)
        {
            GiveTheDomainAnEntryAssembly();
            // The game adds its world components' assembly for scripts and the world reader.
            Script.ReferencedAssemblies.Add(typeof(LevelManager).Assembly);
            // The on-screen display, the tutorial and the camera need the game's one renderer.
            GameRenderer.MakeCurrent();

            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Play(GameWorld.Load("worlds\\" + name + ".world"));
            }
            finally
            {
                Console.SetOut(console);
            }
            LoadOutput = output.ToString();
        }

        // A level the game has loaded (ReefShotWorldState).
        public ShippedLevel(GameWorld world)
        {
            Play(world);
        }

        void Play(GameWorld world)
        {
            World = world;
            Level = World.Components.OfType<LevelManager>();
            Diver = World.GameObjects.TryGetNamedItem("player");
            Camera = Diver.Components.OfType<StillCamera>();
            // The first update starts the world's components and its script.
            Step(0.1f);
        }

        // GameWorld.Load's serializer looks component types up in the entry assembly too, as in the
        // game; the test host has none, so this domain is given one: a program that does nothing.
        public static void GiveTheDomainAnEntryAssembly()
        {
            if (Assembly.GetEntryAssembly() != null)
                return;
            var parameters = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(Path.GetTempPath(), "ReefShot.Tests.Entry.exe") };
            using (var compiler = new CSharpCodeProvider())
                compiler.CompileAssemblyFromSource(parameters, "static class Entry { static void Main() { } }");
            AppDomain.CurrentDomain.ExecuteAssembly(parameters.OutputAssembly);
        }

        public GameObject this[string name]
        {
            get { return World.GameObjects.TryGetNamedItem(name); }
        }

        public void Step(float timeStep)
        {
            time_ += timeStep;
            World.Update(time_, timeStep);
        }

        // Places the diver a few metres in front of a subject, looking at it, takes the photo and
        // lets the flash recharge.
        public void Photograph(GameObject subject)
        {
            Diver.Position = subject.Position - new Vector3(0, 0, 4);
            Shoot();
            for (int i = 0; i < 21; i++)
                Step(0.1f);
        }

        // Focuses (manual focus is sharp a quarter second into the sweep) and takes the photo.
        public void Shoot()
        {
            Camera.StartFocusing();
            for (int i = 0; i < 5; i++)
                Step(0.05f);
            Camera.TakeShot();
        }

        public void Dispose()
        {
            World.Dispose();
        }
    }
}
