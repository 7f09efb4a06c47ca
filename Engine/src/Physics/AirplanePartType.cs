namespace Engine.Physics
{
	/// <summary>
	/// Identifies a part of an airplane; the value is the part's index in <see cref="Airplane.Parts"/>.
	/// </summary>
	public enum AirplanePartType : int
	{
		/// <summary>Outboard left wing.</summary>
		OutboardLeftWing = 0,

		/// <summary>Inboard left wing.</summary>
		InboardLeftWing = 1,

		/// <summary>Inboard right wing.</summary>
		InboardRightWing = 2,

		/// <summary>Outboard right wing.</summary>
		OutboardRightWing = 3,

		/// <summary>Left elevator.</summary>
		LeftElevator = 4,

		/// <summary>Right elevator.</summary>
		RightElevator = 5,

		/// <summary>Tail rudder.</summary>
		TailRudder = 6,

		/// <summary>Fuselage.</summary>
		Fuselage = 7,

		/// <summary>The number of parts.</summary>
		Count = 8
	}
}
