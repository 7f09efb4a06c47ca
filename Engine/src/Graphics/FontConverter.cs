using System;
using System.ComponentModel;
using System.Globalization;


namespace Engine.Graphics
{
    /// <summary>
    /// Type converter for Font class.
    /// </summary>
    public class FontConverter : System.ComponentModel.ExpandableObjectConverter
    {
        /// <summary>
        /// Gets a value indicating whether this type supports properties.
        /// </summary>
        /// <returns>true.</returns>
        public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets the properties of this type.
        /// </summary>
        /// <returns>Collection containing the type's properties.</returns>
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object val, System.Attribute[] attributes)
        {
            var coll = System.ComponentModel.TypeDescriptor.GetProperties(val, attributes);
            return coll.Sort(new string[] { "Name", "Size", "AspectRatio" });
        }

        /// <summary>
        /// Determines whether this converter can convert an object from the specified type.
        /// </summary>
        /// <returns>true if the conversion is possible, false otherwise.</returns>
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type type)
        {
            if (type == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, type);
        }

        /// <summary>
        /// Converts from the specified object to the converter's native type.
        /// </summary>
        /// <returns>The created instance of that type.</returns>
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object obj)
        {
            var s = obj as string;
            if (s != null)
            {
                // A missing context or a context that has no descriptor leaves the type null.
                var t = context?.PropertyDescriptor?.PropertyType;
                // Split takes a single character, so a multi-character list separator falls back
                // to a comma. ConvertTo makes the same choice, which keeps the two directions
                // consistent.
                culture = culture ?? System.Globalization.CultureInfo.CurrentCulture;
                var sep = (culture.TextInfo.ListSeparator.Length == 1 ? culture.TextInfo.ListSeparator[0] : ',');

                // Leading spaces in the size and ratio parts come from the separator-plus-space
                // format written by ConvertTo.
                var args = s.Split(new char[] { sep });
                string fontName = args[0];
                // A missing size defaults to 10 and a missing aspect ratio to 1. A name alone,
                // such as "Arial", therefore gives size 10 and ratio 1.
                float fontSize = (args.Length > 1 ? Converter.ParseSingle(args[1], culture) : 10f);
                float aspectRatio = (args.Length > 2 ? Converter.ParseSingle(args[2], culture) : 1f);

                Font font = null;

                // The concrete type is chosen from the edited property's declared type. An unknown
                // type gives a Font; any other type leaves font null, and null is returned.
                if (t == typeof(Font) || t == null)
                {
                    font = new Font(fontName, fontSize);
                }
                else if (t == typeof(RenderableFont))
                {
                    font = new RenderableFont(fontName, fontSize);
                }

                if (font != null)
                {
                    // The aspect ratio is set after construction because neither constructor here
                    // takes it.
                    font.AspectRatio = aspectRatio;
                }

                return font;
            }

            return base.ConvertFrom(context, culture, obj);
        }

        /// <summary>
        /// Determines whether this converter can convert an object to the specified type.
        /// </summary>
        /// <returns>true if the conversion is possible, false otherwise.</returns>
        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type type)
        {
            if (type == typeof(string))
            {
                return true;
            }

            return base.CanConvertTo(context, type);
        }

        /// <summary>
        /// Converts an object to the specified type.
        /// </summary>
        /// <returns>The created instance of that type.</returns>
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object obj, Type type)
        {
            if (type == typeof(string) && (obj is Font))
            {
                Font font = (Font)obj;
                culture = culture ?? System.Globalization.CultureInfo.CurrentCulture;
                var sep = (culture.TextInfo.ListSeparator.Length == 1 ? culture.TextInfo.ListSeparator[0] : ',');

                // The output has the form "Name, Size" using the culture's separator. For example,
                // it is "Arial, 12" in an English culture.
                string str = string.Format(culture,
                    "{0}{1} {2}",
                    font.Name, sep, font.Size);

                // The aspect ratio is written only when it differs from 1, matching the default
                // that ConvertFrom applies when the third part is absent.
                if (font.AspectRatio != 1)
                {
                    str += string.Format(culture, "{0} {1}", sep, font.AspectRatio);
                }

                return str;
            }

            return base.ConvertTo(context, culture, obj, type);
        }
    }
}
