using System.Linq;
using Engine.Math;
using Xunit;

namespace ReefShot.Tests.World
{
    // The diver breathes from the cylinder every frame (PlayerControl through DivingPhysics); the
    // level manager finishes the level as failed when the cylinder is empty.
    public class AirTests
    {
        [Fact]
        public void TheLevelFailsOnceWhenTheDiverRunsOutOfAir()
        {
            using (var site = new DiveSite())
            {
                // 2.2 litres of air at the surface last about four seconds at 25 m.
                site.Physics.CylinderVolume = 0.01f;
                site.Start();
                int failed = 0, succeeded = 0;
                site.Level.LevelFailed += (sender, e) => failed++;
                site.Level.LevelSucceeded += (sender, e) => succeeded++;

                for (int i = 0; i < 20; i++)
                    site.Step(0.5f);

                Assert.Equal(0f, site.Physics.AvailableCylinderPressure);
                Assert.Equal(1, failed);
                Assert.Equal(0, succeeded);
                Assert.True(site.Level.IsFinished);
                Assert.False(site.Level.IsSucceeded);
            }
        }

        // The air is drawn at the ambient pressure of the depth below the sea level (25 m here).
        [Theory]
        [InlineData(15f, false)]
        [InlineData(-15f, true)]
        public void AirRunsOutSoonerDeeper(float height, bool failed)
        {
            using (var site = new DiveSite())
            {
                site.Physics.CylinderVolume = 0.01f;
                site.Diver.Position = new Vector3(0, height, 0);
                site.Start();

                for (int i = 0; i < 8; i++)
                    site.Step(0.5f);

                Assert.Equal(failed, site.Level.IsFinished);
            }
        }
    }
}
