using System;
using System.ComponentModel;

namespace Engine.Graphics
{
	/// <summary>
	/// Contains options related to the import process.
        /// </summary>
	[TypeConverter( typeof( ValueTypeConverter ) )]
	public struct ImportOptions
	{
		/// <summary>
		/// Gets default values.
		/// </summary>
		public static readonly ImportOptions Default;

		/// <summary>
		/// Determines equality between two instances of
		/// <see cref="ImportOptions"/>.
		/// </summary>
		/// <param name="lhs">The left hand side.</param>
		/// <param name="rhs">The right hand side.</param>
		/// <returns>
		/// <b>True</b> if both instances are equal, <b>false</b> otherwise.
		/// </returns>
		public static bool operator ==( ImportOptions lhs, ImportOptions rhs )
		{
			// Compares only the two stored fields. The boolean properties are views over
			// importFlags_, so they need no separate comparison.
			return ( lhs.creaseAngle_ == rhs.creaseAngle_ &&
				lhs.importFlags_ == rhs.importFlags_ );
		}

		/// <summary>
		/// Determines inequality between two instances of
		/// <see cref="ImportOptions"/>.
		/// </summary>
		/// <param name="lhs">The left hand side.</param>
		/// <param name="rhs">The right hand side.</param>
		/// <returns>
		/// <b>True</b> if both instances are not equal, <b>false</b>
		/// otherwise.
		/// </returns>
		public static bool operator !=( ImportOptions lhs, ImportOptions rhs )
		{
			return ( lhs.creaseAngle_ != rhs.creaseAngle_ ||
				lhs.importFlags_ != rhs.importFlags_ );
		}

		/// <summary>
		/// Tests equality with an object.
		/// </summary>
		/// <param name="other">The object to test.</param>
		/// <returns>
		/// <b>True</b> if the instance is equal to the given object, <b>false</b>
		/// otherwise.
		/// </returns>
		public override bool Equals( object other )
		{
			if ( other is ImportOptions )
			{
				ImportOptions io =
					(ImportOptions)other;
				return ( creaseAngle_ == io.creaseAngle_&&
					importFlags_ == io.importFlags_ );
			}

			return false;
		}

		/// <summary>
		/// Gets a hashing code.
		/// </summary>
		/// <returns>
		/// The hashing code value.
		/// </returns>
		public override int GetHashCode()
		{
			// The XOR of both field hashes is consistent with == because it uses exactly the
			// fields compared there.
			return creaseAngle_.GetHashCode() ^
					importFlags_.GetHashCode();
		}

		/// <summary>
		/// Gets or sets the crease angle, normals on vertices are "smoothed"
		/// when accordingly.
		/// </summary>
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[StraightAngle()]
		[TypeConverter( typeof( DegreeConverter ) )]
		public float CreaseAngle
		{
			// Stored as given, with no clamping or wrapping in this setter. Any range limit comes
			// from the StraightAngle attribute and the editor, not from this property.
			get { return creaseAngle_; }
			set { creaseAngle_ = value; }
		}

		/// <summary>
		/// Gets or sets the raw import flags.
		/// </summary>
		[Browsable( false )]
		public ImportFlags ImportFlags
		{
			// Setting this replaces every import option at once. The boolean properties below read
			// and write single bits of this same value.
			get { return importFlags_; }
			set { importFlags_ = value; }
		}

		
		/// <summary>
		/// Gets or sets a value indicating if the mesh should be optimized.
		/// </summary>
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool OptimizeMesh
		{
			// True if the OptimizeMesh bit is set, even when other bits are set alongside it.
			get { return ( ( importFlags_ & ImportFlags.OptimizeMesh ) != 0 ); }
			set
			{
				// Sets or clears only this flag's bits and leaves every other import option
				// unchanged. The other boolean properties follow the same pattern.
				if ( value )
					importFlags_ |= ImportFlags.OptimizeMesh;
				else
					importFlags_ &= ~ImportFlags.OptimizeMesh;
			}
		}

		
		/// <summary>
		/// Gets or sets a value indicating the if normals should be
		/// recalculated.
		/// </summary>
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool RecalculateNormals
		{
			get { return ( ( importFlags_ & ImportFlags.RecalculateNormals ) != 0 ); }
			set
			{
				if ( value )
					importFlags_ |= ImportFlags.RecalculateNormals;
				else
					importFlags_ &= ~ImportFlags.RecalculateNormals;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating if tangents should be
		/// calculated.
		/// </summary>
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool CalculateTangents
		{
			get { return ( ( importFlags_ & ImportFlags.CalculateTangents ) != 0 ); }
			set
			{
				if ( value )
					importFlags_ |= ImportFlags.CalculateTangents;
				else
					importFlags_ &= ~ImportFlags.CalculateTangents;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating if binormals should be
		/// calculated.
		/// </summary>
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool CalculateBinormals
		{
			get { return ( ( importFlags_ & ImportFlags.CalculateBinormals ) != 0 ); }
			set
			{
				if ( value )
					importFlags_ |= ImportFlags.CalculateBinormals;
				else
					importFlags_ &= ~ImportFlags.CalculateBinormals;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the if the vertices may be moved
		/// after the model was imported.
		/// </summary>
		[Editor( "Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		public bool AllowVertexMotion
		{
			// Each boolean property maps to a distinct ImportFlags member. Two properties sharing
			// bits would change together.
			get { return ( ( importFlags_ & ImportFlags.AllowVertexMotion ) != 0 ); }
			set
			{
				if ( value )
					importFlags_ |= ImportFlags.AllowVertexMotion;
				else
					importFlags_ &= ~ImportFlags.AllowVertexMotion;
			}
		}


		/// <summary>
		/// Runs once, before Default is first used. A new ImportOptions() or default(ImportOptions)
		/// still has a zero crease angle and no flags, so only this field carries the defaults.
		/// </summary>
		static ImportOptions()
		{
			Default = new ImportOptions();
			// This literal is stored as the raw float the crease angle uses, not as a value in
			// degrees. DegreeConverter only changes how it is displayed.
			Default.creaseAngle_ = 1.5625932f;
			Default.importFlags_ = ImportFlags.Default;
		}

		/// <summary>
		/// These two fields are the whole state. Equality, hashing and every property go through
		/// them.
		/// </summary>
		private ImportFlags importFlags_;
		private float creaseAngle_;
	};
}
