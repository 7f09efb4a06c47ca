namespace Engine.Math
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Defines parameters for a convex decoposition algorithm.
	/// </summary>
	[TypeConverter( typeof( ValueTypeConverter ) )]
	public struct ConvexDecompositionOptions
	{
		/// <summary>
		/// Default decomposition algorithm parameters.
		/// </summary>
		public static readonly ConvexDecompositionOptions Default;

		/// <summary>
		/// Compares two algorithm parameter sets whether they are equal.
		/// </summary>
		public static bool operator ==( ConvexDecompositionOptions lhs, ConvexDecompositionOptions rhs )
		{
			// Equality compares all five fields; this operator, != and Equals must list the same
			// fields or a set could test both equal and unequal.
			return
				lhs.nTrianglesInDecimatedMesh_ == rhs.nTrianglesInDecimatedMesh_ &&
				lhs.nHullVerticesMax_ == rhs.nHullVerticesMax_ &&
				lhs.nHullsMin_ == rhs.nHullsMin_ &&
				lhs.concavityThreshold_ == rhs.concavityThreshold_ &&
				lhs.connectDistanceThreshold_ == rhs.connectDistanceThreshold_;
		}

		/// <summary>
		/// Compares two algorithm parameter sets whether they do not equal.
		/// </summary>
		public static bool operator !=( ConvexDecompositionOptions lhs, ConvexDecompositionOptions rhs )
		{
			// Written as the exact negation of ==, so it must change along with it when a field is
			// added.
			return
				lhs.nTrianglesInDecimatedMesh_ != rhs.nTrianglesInDecimatedMesh_ ||
				lhs.nHullVerticesMax_ != rhs.nHullVerticesMax_ ||
				lhs.nHullsMin_ != rhs.nHullsMin_ ||
				lhs.concavityThreshold_ != rhs.concavityThreshold_ ||
				lhs.connectDistanceThreshold_ != rhs.connectDistanceThreshold_;
		}

		/// <summary>
		/// Compares two algorithm parameter sets whether they are equal.
		/// </summary>
		public override bool Equals( object other )
		{
			// Any other type, including a boxed null, compares unequal.
			if( other is ConvexDecompositionOptions )
			{
				ConvexDecompositionOptions value = ( ConvexDecompositionOptions )other;
				return
					nTrianglesInDecimatedMesh_ == value.nTrianglesInDecimatedMesh_ &&
					nHullVerticesMax_ == value.nHullVerticesMax_ &&
					nHullsMin_ == value.nHullsMin_ &&
					concavityThreshold_ == value.concavityThreshold_ &&
					connectDistanceThreshold_ == value.connectDistanceThreshold_;
			}
			return false;
		}

		/// <summary>
		/// Gets a hash code.
		/// </summary>
		public override int GetHashCode()
		{
			// XOR of the field hashes; equal fields give equal hashes, as Equals requires, but
			// sets that only swap equal field values collide.
			return
				nTrianglesInDecimatedMesh_.GetHashCode() ^
				nHullVerticesMax_.GetHashCode() ^
				nHullsMin_.GetHashCode() ^
				concavityThreshold_.GetHashCode() ^
				connectDistanceThreshold_.GetHashCode();
		}

		/// <summary>
		/// Gets or sets the number of triangles in decimated mesh.
		/// </summary>
		public int NumberOfTrianglesInDecimatedMesh
		{
			get
			{
				return nTrianglesInDecimatedMesh_;
			}
			set
			{
				nTrianglesInDecimatedMesh_ = value;
			}
		}

		/// <summary>
		/// Gets or sets the maximum number of convex hull vertices.
		/// </summary>
		public int MaxNumberOfConvexHullVertices
		{
			get
			{
				return nHullVerticesMax_;
			}
			set
			{
				nHullVerticesMax_ = value;
			}
		}

		/// <summary>
		/// Gets or sets the minimum number of convex hulls.
		/// </summary>
		public int MinNumberOfConvexHulls
		{
			get
			{
				return nHullsMin_;
			}
			set
			{
				nHullsMin_ = value;
			}
		}

		/// <summary>
		/// Gets or sets the concavity threshold percentage (0.0f-1.0f).
		/// </summary>
		[Percentage]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[TypeConverter( typeof( PercentageConverter ) )]
		public float ConcavityThreshold
		{
			// The value is a fraction, 0.1f for ten percent; the setter does no range check, so
			// values outside 0 to 1 are stored as given.
			get
			{
				return concavityThreshold_;
			}
			set
			{
				concavityThreshold_ = value;
			}
		}

		/// <summary>
		/// Gets or sets the connect distance threshold percentage (0.0f-1.0f).
		/// </summary>
		[Percentage]
		[Editor( "Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[TypeConverter( typeof( PercentageConverter ) )]
		public float ConnectDistanceThreshold
		{
			// Same 0 to 1 fraction as ConcavityThreshold, with 0.03f for three percent by default.
			get
			{
				return connectDistanceThreshold_;
			}
			set
			{
				connectDistanceThreshold_ = value;
			}
		}

		private int nTrianglesInDecimatedMesh_;
		private int nHullVerticesMax_;
		private int nHullsMin_;
		private float concavityThreshold_;
		private float connectDistanceThreshold_;

		/// <summary>
		/// Static constructor.
		/// </summary>
		[SuppressMessage( "Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline" )]
		static ConvexDecompositionOptions()
		{
			// Default starts from the all-zero struct and then takes these values; a plain new
			// ConvexDecompositionOptions() stays all zero and is not equal to Default.
			Default = new ConvexDecompositionOptions();
			Default.nTrianglesInDecimatedMesh_ = 1000;
			Default.nHullVerticesMax_ = 100;
			Default.nHullsMin_ = 1;
			Default.concavityThreshold_ = 0.1f;
			Default.connectDistanceThreshold_ = 0.03f;
		}
	}
}
