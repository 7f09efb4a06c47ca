/*
 * Extends the imaging font converter so that a string can produce a RenderableFont. The inherited
 * Parse splits the text, using the supplied culture, into a name, size and aspect ratio, and those
 * values build the font. Non-string sources, and all conversions to other types, are left to the
 * base converter.
 */
namespace Engine.Graphics
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Type converter class for converting <see cref="RenderableFont"/>s to various
    /// types.
    /// </summary>
    public class RenderableFontConverter : Engine.Imaging.FontConverter
    {
        /// <summary>
        /// See <see cref="Engine.Imaging.FontConverter.CanConvertFrom(ITypeDescriptorContext, Type)"/>.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type type)
        {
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
        /// See <see cref="Engine.Imaging.FontConverter.ConvertFrom(ITypeDescriptorContext, global::System.Globalization.CultureInfo, object)"/>.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object obj)
        {
            if (obj is string)
            {
                string name;
                float size;
                float ar;
                // The culture is passed through, so the text is read under the caller's culture
                // and not the current thread's.
                Parse((string)obj, culture, out name, out size, out ar);
                // This constructor call takes only name and size, so the parsed aspect ratio is
                // applied afterward through the initializer.
                return new RenderableFont(name, size) { AspectRatio = ar };
            }
            else
            {
                return base.ConvertFrom(context, culture, obj);
            }
        }

    }
}
