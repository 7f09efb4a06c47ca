namespace Engine.Math
{
	/// <summary>
	/// The order in which Euler angles are applied; ZXY applies the Z angle first, then X,
	/// then Y (the order of roll, pitch and yaw).
	/// </summary>
	public enum EulerOrder
	{
		ZXY
	}
}
