using Xunit;
using ReefShot.ObjectSystem;

namespace ReefShot.Tests.World
{
    // Perks are bought with the level's score at the prices of the project's Perks table.
    public class PerkTests
    {
        //                                   autofocus  fish artifact secret  photos    air
        static readonly int[] Prices = { 2, 1, 0, 0, 0, 5, 6, 3 };

        [Fact]
        public void APerkIsBoughtOnlyWithEnoughPoints()
        {
            using (var site = new DiveSite(Prices))
            {
                site.Start();
                site.Level.Score = 4;
                site.Physics.AvailableCylinderPressure = 50f;

                site.Perks.UseExtraPhotos();
                Assert.Equal(4, site.Level.Score);
                Assert.Equal(36, site.Camera.PhotoCount);

                site.Perks.UseExtraAir();
                Assert.Equal(1, site.Level.Score);
                Assert.Equal(220f, site.Physics.AvailableCylinderPressure);

                site.Physics.AvailableCylinderPressure = 50f;
                site.Perks.UseExtraAir();
                Assert.Equal(1, site.Level.Score);
                Assert.Equal(50f, site.Physics.AvailableCylinderPressure);

                site.Level.Score = 11;
                site.Perks.UseExtraPhotos();
                Assert.Equal(6, site.Level.Score);
                Assert.Equal(42, site.Camera.PhotoCount);
            }
        }

        // Autofocus switches the still camera from manual focus to auto for a number of shots; it
        // is not sold while in use, nor when the table gives it no shots.
        [Theory]
        [InlineData(1, true)]
        [InlineData(0, false)]
        public void AutofocusIsSoldForManualFocusWithItsAmountOfShots(int amount, bool sold)
        {
            using (var site = new DiveSite(new[] { 2, amount, 0, 0, 0, 5, 6, 3 }))
            {
                site.Start();
                site.Level.Score = 10;

                site.Perks.UseAutofocus();
                site.Perks.UseAutofocus();

                Assert.Equal(sold ? 8 : 10, site.Level.Score);
                Assert.Equal(sold ? FocusMode.Auto : FocusMode.Manual, site.Camera.FocusMode);
            }
        }
    }
}
