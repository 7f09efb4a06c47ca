/*
 * Fixes the inherited range to 0 through 90 as floats and flags the value as measured in degrees.
 */
using System;

namespace Engine
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field |
        AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class RightAngleAttribute : ValueRangeAttribute
    {
        public RightAngleAttribute() : base(0f, 90f)
        {
            Degrees = true;
        }
    }
}
