using System.Linq;
using Engine.Math;
using Xunit;

namespace ReefShot.Tests.Math
{
    // DecorationRenderer places objects from a seeded Engine.Math.Random, so a seed must give the
    // same layout every time; FishBehavior picks a waypoint index with Functions.Random(0, n - 1).
    public class RandomTests
    {
        [Fact]
        public void SameSeedGivesSameValuesInRange()
        {
            var a = new Random(1234);
            var b = new Random(1234);
            for (int i = 0; i < 1000; ++i)
            {
                float x = a.GetNext(-2f, 3f);
                Assert.Equal(x, b.GetNext(-2f, 3f));
                Assert.InRange(x, -2f, 3f);
                float open = a.GetNextSingleRightOpen();
                Assert.Equal(open, b.GetNextSingleRightOpen());
                Assert.True(open >= 0f && open < 1f);
            }
            Assert.NotEqual(new Random(1).GetNextSingle(), new Random(2).GetNextSingle());
        }

        [Fact]
        public void IntegerRangeIncludesBothEnds()
        {
            var drawn = Enumerable.Range(0, 600).Select(i => Functions.Random(0, 2)).Distinct().OrderBy(i => i).ToArray();
            Assert.Equal(new[] { 0, 1, 2 }, drawn);
        }
    }
}
