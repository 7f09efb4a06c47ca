using Engine.Audio;
using Engine.Framework;
using Xunit;

namespace ReefShot.Tests.Framework
{
    // The options page changes the player's options while the game runs; the game passes the
    // gains on to its sound system (ReefShotGame hands its options to Game.Options).
    public class GameOptionsTests
    {
        [Fact]
        public void TheGameAppliesAndFollowsTheOptionsGains()
        {
            using (var game = new Game())
            {
                game.SoundSystem = new ALSoundSystem();
                var options = new GameOptions();
                options.SoundGain = 0.5f;
                options.SpeechGain = 0.75f;

                game.Options = options;
                Assert.Equal(0.5f, game.SoundSystem.GetGain(0));
                Assert.Equal(0.75f, game.SoundSystem.GetGain(1));

                options.MusicGain = 0.25f;
                Assert.Equal(0.25f, game.SoundSystem.GetGain(2));

                // Without options the project's gains apply again, and the old options are no
                // longer followed.
                game.Options = null;
                options.MusicGain = 0.1f;
                Assert.Equal(Project.Configuration.MusicGain, game.SoundSystem.GetGain(2));
            }
        }
    }
}
