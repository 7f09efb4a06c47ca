/*
 * Fixes the inherited range to 0 through 360 as floats and flags the value as measured in degrees.
 */
using System;

namespace Engine
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field |
        AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class FullAngleAttribute : ValueRangeAttribute
    {
        public FullAngleAttribute() : base(0f, 360f)
        {
            Degrees = true;
        }
    }
}
