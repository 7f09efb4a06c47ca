using System;

namespace Engine.Physics
{
	/// <summary>
	/// Collision categories, one bit each in a 16-bit mask.
	/// </summary>
	[Flags]
	public enum CollisionCategories : int
	{
		/// <summary>The default category (category 0).</summary>
		Default = 0x0001,

		/// <summary>Static scenery (category 1).</summary>
		Scenery = 0x0002,

		/// <summary>Category 1.</summary>
		Category1 = Scenery,

		/// <summary>Actors (category 2).</summary>
		Actor = 0x0004,

		/// <summary>Debris (category 3).</summary>
		Debris = 0x0008,

		/// <summary>Category 3.</summary>
		Category03 = Debris,

		/// <summary>Sensors (category 4).</summary>
		Sensor = 0x0010,

		/// <summary>Category 4.</summary>
		Category4 = Sensor,

		/// <summary>Characters (category 5).</summary>
		Character = 0x0020,

		/// <summary>Category 6.</summary>
		Category6 = 0x0040,

		/// <summary>The player (category 6).</summary>
		Player = Category6,

		/// <summary>Category 7.</summary>
		Category7 = 0x0080,

		/// <summary>Projectiles (category 7).</summary>
		Projectile = Category7,

		/// <summary>Category 8.</summary>
		Category8 = 0x0100,

		/// <summary>Category 9.</summary>
		Category9 = 0x0200,

		/// <summary>Category 10.</summary>
		Category10 = 0x0400,

		/// <summary>Category 11.</summary>
		Category11 = 0x0800,

		/// <summary>Category 12.</summary>
		Category12 = 0x1000,

		/// <summary>Category 13.</summary>
		Category13 = 0x2000,

		/// <summary>Category 14.</summary>
		Category14 = 0x4000,

		/// <summary>Category 15.</summary>
		Category15 = 0x8000,

		/// <summary>All 16 categories.</summary>
		All = 0xFFFF
	}
}
