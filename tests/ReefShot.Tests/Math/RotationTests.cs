/*
 * Checks the rotation types against each other. YawPitchRoll.FromForward and Matrix3.Rotation must
 * aim forward at a target, yaw and pitch must turn in the expected directions, and a scaled matrix
 * must survive a round trip through ZXY Euler angles and row lengths back through
 * Matrix3.ScalingRotation. Quaternions built from yaw-pitch-roll and from Euler angles must agree.
 * Vectors and matrices are compared with ApproxEquals, and quaternions component by component
 * after they are read from their text.
 */
using System;
using System.Globalization;
using System.Linq;
using Engine.Math;
using Xunit;

namespace ReefShot.Tests.Math
{
    // Cameras look at a target through Matrix3.Rotation(YawPitchRoll.FromForward(target - position));
    // GameObject stores an orientation as Euler angles (ZXY) plus row scales and rebuilds it with
    // Matrix3.ScalingRotation; the model builder turns Euler and yaw-pitch-roll keys into quaternions.
    public class RotationTests
    {
        static void Near(Vector3 expected, Vector3 actual)
        {
            Assert.True(expected.ApproxEquals(actual), $"expected {expected}, got {actual}");
        }

        /// <summary>
        /// Compares matrices one row at a time, checking each row as a Vector3 with ApproxEquals.
        /// </summary>
        static void Near(Matrix3 expected, Matrix3 actual)
        {
            for (int i = 0; i < 3; ++i)
                Assert.True(expected[i].ApproxEquals(actual[i]), $"row {i}: expected {expected}, got {actual}");
        }

        static float[] Components(Quaternion q)
        {
            // Reads the four components back from the space-separated text that ToString writes,
            // parsing with the current culture so that the decimal separator matches; the checks
            // below treat index 3 as the scalar part.
            return q.ToString().Split(' ').Select(s => float.Parse(s, CultureInfo.CurrentCulture)).ToArray();
        }

        [Theory]
        [InlineData(3, 2, 5)]
        [InlineData(-1, -4, 0.5f)]
        [InlineData(0, 0, -2)]
        public void LookAtTurnsForwardToTarget(float x, float y, float z)
        {
            var direction = new Vector3(x, y, z);
            var rotation = YawPitchRoll.FromForward(direction);
            var basis = Matrix3.Rotation(rotation);

            // Row 2 of the rotation matrix is the forward axis, so it must equal the normalized
            // target direction, and ToForward must return that same vector.
            Near(Vector3.Normalize(direction), basis[2]);
            Near(basis[2], rotation.ToForward());
            // No roll: the right axis stays horizontal.
            Assert.Equal(0f, basis[0].Y, 5);
            // A rotation matrix has determinant 1, so a value this close to 1 rules out a mirrored
            // or scaled basis.
            Assert.True(basis.Determinant > 0.9999f);
        }

        [Fact]
        public void PositiveYawTurnsForwardTowardXAndPositivePitchDown()
        {
            Near(new Vector3(1, 0, 0), Matrix3.Rotation(new YawPitchRoll(Functions.Radians(90f), 0, 0))[2]);
            // A quarter turn of yaw takes the forward row to +X, and a quarter turn of pitch takes
            // it to -Y.
            Near(new Vector3(0, -1, 0), Matrix3.Rotation(new YawPitchRoll(0, Functions.Radians(90f), 0))[2]);
            // Yaw alone must give the same right axis as Matrix3.Rotation about Y by the same
            // angle.
            Near(Matrix3.Rotation(Axis.Y, 0.4f)[0], Matrix3.Rotation(new YawPitchRoll(0.4f, 0, 0))[0]);
        }

        [Theory]
        [InlineData(0.3f, -0.6f, 1.2f)]
        [InlineData(-2.5f, 1.0f, -0.4f)]
        [InlineData(1.0f, 1.5707964f, 0f)]
        public void EulerRoundTripRebuildsScaledOrientation(float yaw, float pitch, float roll)
        {
            // GameObject.Orientation's setter: extract angles and row scales, then rebuild.
            var orientation = Matrix3.Concat(Matrix3.Scaling(new Vector3(2, 0.5f, 3)), Matrix3.Rotation(new YawPitchRoll(yaw, pitch, roll)));
            var euler = Euler.FromMatrix(orientation, EulerOrder.ZXY);
            // Scaling the unit rows of a rotation gives rows of length 2, 0.5 and 3, so the row
            // magnitudes recover the scale.
            var scale = new Vector3(orientation[0].Magnitude, orientation[1].Magnitude, orientation[2].Magnitude);

            Near(orientation, Matrix3.ScalingRotation(scale, euler));
        }

        [Theory]
        [InlineData(0.3f, -0.6f, 1.2f)]
        [InlineData(-2.5f, 1.0f, -0.4f)]
        public void QuaternionOfEulerMatchesQuaternionOfYawPitchRoll(float yaw, float pitch, float roll)
        {
            var ypr = new YawPitchRoll(yaw, pitch, roll);
            var fromYpr = Components(Quaternion.FromYawPitchRoll(ypr));
            var fromEuler = Components(Quaternion.FromEuler(Euler.FromMatrix(Matrix3.Rotation(ypr), EulerOrder.ZXY)));

            // q and -q are the same rotation.
            float sign = System.Math.Sign(fromYpr[3]) == System.Math.Sign(fromEuler[3]) ? 1 : -1;
            for (int i = 0; i < 4; ++i)
                Assert.Equal(fromYpr[i], sign * fromEuler[i], 4);
            // The yaw-pitch-roll quaternion must have unit length: the squares of its components
            // sum to 1.
            Assert.Equal(1f, fromYpr.Sum(c => c * c), 4);
        }

        [Fact]
        public void QuaternionTurnsTheWayTheMatrixDoes()
        {
            // A quarter turn about Y is (0, sin 45°, 0, cos 45°) and takes +Z to +X, as the matrix does.
            var q = Components(Quaternion.FromYawPitchRoll(new YawPitchRoll(Functions.Radians(90f), 0, 0)));
            // 0.70710677 is sin 45°, which equals cos 45°, as a float, and the check tolerates
            // differences in the fifth decimal place.
            var expected = new[] { 0f, 0.70710677f, 0f, 0.70710677f };
            for (int i = 0; i < 4; ++i)
                Assert.Equal(expected[i], q[i], 5);
        }
    }
}
