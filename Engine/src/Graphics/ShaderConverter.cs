/*
 * Converts between strings and Shader objects for TypeConverter consumers such as a property grid.
 * A string becomes a Shader through its constructor, and a Shader becomes its Name.
 * ExpandableObjectConverter supplies the sub-property view and every other type pair, so text
 * round-trips rely only on the name.
 */
namespace Engine.Graphics
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Type converter for <see cref="Shader"/>s.
    /// </summary>
    public class ShaderConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// See <see cref="TypeConverter.CanConvertFrom"/>.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type type)
        {
            // Advertising string support is what lets a text-editing host call ConvertFrom with
            // the value the user typed.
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
                // The string reaches the Shader constructor unchanged, and an empty string is
                // passed on as well.
                return new Shader(s);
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
                // Null or a non-Shader object yields null rather than the base converter's string
                // form.
                if (!(obj is Shader))
                {
                    return null;
                }
                else
                {
                    return ((Shader)obj).Name;
                }
            }
            else
            {
                return base.ConvertTo(context, culture, obj, type);
            }
        }

    }
}
