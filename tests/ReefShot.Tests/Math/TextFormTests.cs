using System.ComponentModel;
using Engine.Math;
using Xunit;

namespace ReefShot.Tests.Math
{
    // Property defaults, configuration values and saved game objects read these types back from the
    // text they write: [DefaultValue(typeof(Vector2), "-0.0021 0.0013")] goes through the type's
    // converter, GameObject saves Position/Rotation with ToString and loads them with Parse, and
    // Capsule/Cylinder split their own text on the spaces their vectors write.
    public class TextFormTests
    {
        static T RoundTrip<T>(T value)
        {
            var converter = TypeDescriptor.GetConverter(typeof(T));
            return (T)converter.ConvertFromInvariantString(converter.ConvertToInvariantString(value));
        }

        [Fact]
        public void ValuesReadBackWhatTheyWrite()
        {
            Assert.Equal(new Vector2(-0.0021f, 0.0013f), TypeDescriptor.GetConverter(typeof(Vector2)).ConvertFromInvariantString("-0.0021 0.0013"));
            Assert.Equal(Vector3.Zero, TypeDescriptor.GetConverter(typeof(Vector3)).ConvertFromInvariantString("0 0 0"));

            var v = new Vector3(1.5f, -2.25f, 1e-3f);
            Assert.Equal(v, RoundTrip(v));
            Assert.Equal(v, Vector3.Parse(v.ToString()));
            var m = new Matrix3(0.5f, -1, 2, 0, 0.25f, 3, 1, 1, -0.125f);
            Assert.Equal(m, RoundTrip(m));
            var p = new Matrix4(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16);
            Assert.Equal(p, RoundTrip(p));
            var r = RoundTrip(new Rational(16, 10));
            Assert.Equal(16, r.Numerator);
            Assert.Equal(10, r.Denominator);

            var e = new Euler(0.5f, -1.25f, 3, EulerOrder.ZXY);
            var one = new Vector3(1, 1, 1);
            Assert.Equal(Matrix3.ScalingRotation(one, e), Matrix3.ScalingRotation(one, Euler.Parse(e.ToString())));

            var capsule = new Capsule(new Vector3(1, 2, 3), new Vector3(0, 1, 0), 4, 0.5f);
            Assert.Equal(capsule, Capsule.Parse(capsule.ToString()));
        }

        [Fact]
        public void MalformedTextIsRefused()
        {
            Assert.Throws<System.FormatException>(() => Vector3.Parse("1 2"));
            Assert.Throws<System.FormatException>(() => Rational.Parse("16:9"));
        }
    }
}
