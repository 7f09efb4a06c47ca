/*
 * Fixes the inherited range to 0 through 180 as floats and flags the value as measured in degrees.
 */
using System;

namespace Engine
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field |
        AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class StraightAngleAttribute : ValueRangeAttribute
    {
        public StraightAngleAttribute() : base(0f, 180f)
        {
            Degrees = true;
        }
    }
}
