using System;

namespace Engine.Graphics
{
    /// <summary>
    /// Type converter for Color3 structure.
    /// </summary>
    public class Color3Converter : System.ComponentModel.ExpandableObjectConverter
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
            // Sorting by these names makes a property grid list the channels in red, green, blue
            // order instead of alphabetical order.
            return coll.Sort(new string[] { "R", "G", "B" });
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
                // Parsing goes through the given culture, so the decimal separator must match the
                // one ConvertTo writes with the same culture.
                return Color3.Parse(s, culture);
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
            // Only Color3 values are formatted here; any other object or target type goes to the
            // base converter.
            if (type == typeof(string) && (obj is Color3))
            {
                Color3 val = (Color3)obj;
                // Each channel is written with at most three decimals, so the round trip is lossy.
                // For example, 0.12345 becomes "0.123", and trailing zeros are dropped, so 1
                // becomes "1".
                return String.Format(culture, "{0:0.###} {1:0.###} {2:0.###}",
                    val.R, val.G, val.B);
            }

            return base.ConvertTo(context, culture, obj, type);
        }
    }
}
