using System;
using System.IO;
using System.Threading;
using Engine.Audio;
using Xunit;

namespace ReefShot.Tests.Audio
{
    // Cutscene pages last as long as their narration (10 s when its length is unknown) and the end
    // credits close when the music stops: a sound keeps its length and playing state over time.
    public class SoundPlayerTests : IDisposable
    {
        readonly string path_ = Path.Combine(Path.GetTempPath(), "ReefShot.Tests." + Guid.NewGuid().ToString("N") + ".wav");

        public SoundPlayerTests()
        {
            // 400 samples of 16-bit mono at 8000 Hz: 0.05 s.
            using (var writer = new BinaryWriter(File.Create(path_)))
            {
                writer.Write("RIFF".ToCharArray());
                writer.Write(36 + 800);
                writer.Write("WAVEfmt ".ToCharArray());
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(8000);
                writer.Write(16000);
                writer.Write((short)2);
                writer.Write((short)16);
                writer.Write("data".ToCharArray());
                writer.Write(800);
                writer.Write(new byte[800]);
            }
        }

        public void Dispose()
        {
            File.Delete(path_);
        }

        [Fact]
        public void SoundStopsAtTheEndOfItsFileWhileAMissingOnePlaysOn()
        {
            using (var sound = new SoundPlayer("file://" + path_, 0f, true))
            using (var missing = new SoundPlayer("sounds\\missing.wav", 0f, true))
            {
                Assert.Equal(0.05f, sound.TimeLength, 3);
                Assert.Equal(400, sound.SampleLength);
                Assert.Equal(0f, missing.TimeLength);

                sound.Play();
                missing.Play();
                Assert.True(sound.Update());

                Thread.Sleep(100);
                Assert.False(sound.Update());
                Assert.False(sound.Playing);
                Assert.True(missing.Update());

                sound.Looping = true;
                sound.Play();
                Thread.Sleep(100);
                Assert.True(sound.Update());
                missing.Stop();
                Assert.False(missing.Playing);
            }
        }

        [Fact]
        public void AWorldsAudioEnvironmentTakesVoicesOfTheCurrentSoundSystem()
        {
            // The on-screen display adds its alert voice to the world's environment when a level loads.
            using (var system = new ALSoundSystem())
            using (var world = new global::Engine.ObjectSystem.GameWorld("reef"))
            {
                system.MakeCurrent();
                var alert = new Voice("sounds\\alert.wav");
                world.Environment.Voices.Add(alert);
                Assert.Equal(world.Environment, alert.Owner);
            }
        }
    }
}
