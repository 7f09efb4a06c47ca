using System;
using System.ComponentModel;
using System.Globalization;

namespace Engine.Imaging
{
	/// <summary>
	/// Allows conversion of a Color3 object to and from a string and properties are exposed.
	/// </summary>
	public class Color3Converter : ExpandableObjectConverter
	{
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
			object val, Attribute[] attributes)
		{
			// Get all the properties and make sure that they are sorted in the correct
			// order.
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(val, attributes);
			// Sorting by name list keeps R, G, B in that order in the grid instead of alphabetical
			// order.
			return properties.Sort(new string[] { "R", "G", "B" });
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type type)
		{
			if (type == typeof(string)) return true;
			return base.CanConvertFrom(context, type);
		}

		public override object ConvertFrom(ITypeDescriptorContext context,
			CultureInfo culture, object obj)
		{
			string val = obj as string;
			// Parses with the converter's culture so grid text round-trips under the user's number
			// format.
			if (val != null) return Color3.Parse(val, culture);
			return base.ConvertFrom(context, culture, obj);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
		{
			if (type == typeof(string)) return true;
			return base.CanConvertTo(context, type);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
			object obj, Type type)
		{
			if (type == typeof(string))
			{
				Color3 color = (Color3)obj;

				// If the context's type is PropertyDescriptorGridEntry, then the
				// string will be displayed in the Grid. A fixed decimal precision
				// will be used.
				if (context != null && context.GetType().Name == "PropertyDescriptorGridEntry")
				{
					return String.Format(culture, "{0:0.###} {1:0.###} {2:0.###}",
						color.R, color.G, color.B);
				}
				else
				{
					return color.ToString(culture);
				}
			}

			return base.ConvertTo(context, culture, obj, type);
		}
	}
}
