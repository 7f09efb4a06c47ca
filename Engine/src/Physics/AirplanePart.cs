/*
 * Exposes one airplane part as an object with editable properties but keeps no part data itself.
 * Each instance stores only its owning Airplane and the part's index. Every getter, setter and
 * method forwards to a matching owner method with that index, so reads show the owner's current
 * values and writes go straight into it.
 */
#region Using directives

using System;
using System.ComponentModel;
using Engine.Math;

using TypeConverter = System.ComponentModel.TypeConverter;

#endregion

namespace Engine.Physics
{
	/// <summary>
	/// Wrapper for the airplane part, filling the need for object orientation.
	/// </summary>
	public class AirplanePart
	{
		#region Fields

		/// <summary>
		/// The owner holds the actual part values; this handle reads and writes them through it.
		/// </summary>
		Airplane owner_;
		int index_;

		#endregion

		#region Constructor

		/// <summary>
		/// Internal, so handles are created only inside the engine assembly; the index is stored
		/// unchecked and any bounds checking is left to the owner's methods.
		/// </summary>
		internal AirplanePart(Airplane owner, int index)
		{
			owner_ = owner;
			index_ = index;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The index doubles as the part type: index 2, for example, is cast to the
		/// AirplanePartType member whose value is 2. It has no setter and is hidden from property
		/// grids.
		/// </summary>
		[Browsable(false)]
		public AirplanePartType AirplanePartType { get { return (AirplanePartType)index_; } }

		public float Mass { get { return owner_.GetPartMass(index_); } set { owner_.SetPartMass(index_, value); } }

		public Vector3 CenterOfMass { get { return owner_.GetPartCenterOfMass(index_); } set { owner_.SetPartCenterOfMass(index_, value); } }

		public Vector3 MomentOfInertia { get { return owner_.GetPartMomentOfInertia(index_); } set { owner_.SetPartMomentOfInertia(index_, value); } }

		public float PlanformArea { get { return owner_.GetPartPlanformArea(index_); } set { owner_.SetPartPlanformArea(index_, value); } }

		/// <summary>
		/// The degree converter and the -45 to 45 range govern editing in property grids; the
		/// setter itself forwards any value unchanged.
		/// </summary>
		[TypeConverter(typeof(DegreeConverter))]
		[ValueRange(-45, 45, Degrees=true)]
		[Editor("Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public float IncidenceAngle { get { return owner_.GetPartIncidenceAngle(index_); } set { owner_.SetPartIncidenceAngle(index_, value); } }

		[TypeConverter(typeof(DegreeConverter))]
		[ValueRange(-45, 45, Degrees=true)]
		[Editor("Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public float DihedralAngle { get { return owner_.GetPartDihedralAngle(index_); } set { owner_.SetPartDihedralAngle(index_, value); } }

		#endregion

		#region Methods

		public void SetMassProperties(float mass, Vector3 cm, Vector3 inertia)
		{ owner_.SetPartMassProperties(index_, mass, cm, inertia); }
		/// <summary>
		/// Sends all six values to the owner in one call instead of through six separate setters.
		/// </summary>
		public void SetAllProperties(float mass, Vector3 cm, Vector3 inertia,
			float planformArea, float incidenceAngle, float dihedralAngle)
		{ owner_.SetPartProperties(index_, mass, cm, inertia,
			planformArea, incidenceAngle, dihedralAngle); }
		public void SetAsBox(float mass, AxisAlignedBox bounds,
			float incidenceAngle, float dihedralAngle)
		{ owner_.SetPartAsBox(index_, mass, bounds,
			incidenceAngle, dihedralAngle); }

		#endregion
	}
}
