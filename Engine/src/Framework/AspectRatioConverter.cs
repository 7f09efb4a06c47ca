/*
 * Offers five common width-to-height ratios as the standard values for a Rational property. String
 * parsing and formatting are inherited unchanged from RationalConverter.
 */
using System;
using System.ComponentModel;

namespace Engine.Framework
{
	public class AspectRatioConverter : Engine.Math.RationalConverter
	{
		public override bool GetStandardValuesSupported(
			ITypeDescriptorContext context )
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(
			ITypeDescriptorContext context )
		{
			return new StandardValuesCollection( new object[]
				{
					new Engine.Math.Rational( 4, 3 ),
					new Engine.Math.Rational( 5, 4 ),
					new Engine.Math.Rational( 16, 9 ),
					new Engine.Math.Rational( 16, 10 ),
					new Engine.Math.Rational( 21, 9 )
				} );
		}
	}
}
