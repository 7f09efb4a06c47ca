/*
 * Converts between strings and Map objects for TypeConverter consumers such as a property grid. A
 * string becomes a Map through the Map constructor, and a Map becomes its Name.
 * ExpandableObjectConverter supplies the sub-property view and handles every other type pair, so a
 * Map round-trips through text by name alone.
 */
namespace Engine.Graphics
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Type converter for <see cref="Map"/>s.
    /// </summary>
    public class MapConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// See <see cref="TypeConverter.CanConvertFrom"/>.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type type)
        {
            // Claiming string support lets a text-editing host pass typed input to ConvertFrom.
            if (type == typeof(string))
            {
                return true;
            }
            else
            {
                return base.CanConvertFrom(context, type);
            }
        }

        /// <summary>
        /// See <see cref="TypeConverter.ConvertFrom"/>.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object obj)
        {
            var s = obj as string;
            if (s != null)
            {
                // Any non-null string goes to the Map constructor unchanged, including an empty
                // one, and no checking happens at this point.
                return new Map(s);
            }
            else
            {
                return base.ConvertFrom(context, culture, obj);
            }
        }

        /// <summary>
        /// See <see cref="TypeConverter.CanConvertTo"/>.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
        {
            if (type == typeof(string))
            {
                return true;
            }
            else
            {
                return base.CanConvertTo(context, type);
            }
        }

        /// <summary>
        /// See <see cref="TypeConverter.ConvertTo"/>.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object obj, Type type)
        {
            if (type == typeof(string))
            {
                // Null or any non-Map object gives null instead of reaching the base converter's
                // string conversion.
                if (!(obj is Map))
                {
                    return null;
                }
                else
                {
                    // Only the name is written. ConvertFrom applied to this result builds a new
                    // Map from that name rather than returning the same instance.
                    return ((Map)obj).Name;
                }
            }
            else
            {
                return base.ConvertTo(context, culture, obj, type);
            }
        }

    }
}
