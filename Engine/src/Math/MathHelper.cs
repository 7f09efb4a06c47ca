namespace Engine.Math
{
	/// <summary>
	/// Mathematical constants in single precision, for constant expressions.
	/// </summary>
	public static class MathHelper
	{
		/// <summary>
		/// The ratio of a circle's circumference to its diameter.
		/// </summary>
		public const float Pi = (float)System.Math.PI;
	}
}
