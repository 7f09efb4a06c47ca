/*
 * Fixes the inherited range to 0 through 100 as floats and sets the Percentage flag, leaving
 * Degrees false.
 */
using System;

namespace Engine
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field |
        AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class PercentageAttribute : ValueRangeAttribute
    {
        public PercentageAttribute() : base(0f, 100f)
        {
            Percentage = true;
        }
    }
}
