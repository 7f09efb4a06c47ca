/*
 * Type converters for component-model property editing that turn values into culture-aware text
 * and back. DegreeConverter and PercentageConverter display float or double properties as degrees
 * or percentages while the stored value goes through Functions.Radians or a 0.01 scale,
 * StringCollectionConverter joins and splits string lists on semicolons, and the two
 * ValueTypeConverter classes rebuild values from child property values and parse text through a
 * public static Parse method found by reflection. ExpandableListConverter exposes list items as
 * read-only child properties. Several converters round the displayed text to two decimals only
 * when the context's type name is "PropertyDescriptorGridEntry".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Threading;
using Engine.Math;

#pragma warning disable 1591   // XML Documentation

namespace Engine
{
    public class DegreeConverter : TypeConverter
    {
        #region ConvertFrom

        /// <summary>
        /// String input is accepted only when the context names the target property and that
        /// property is float or double, because ConvertFrom needs the property type to choose the
        /// result type.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context,
            Type type)
        {
            if (type == typeof(string) && context != null &&
                context.PropertyDescriptor != null)
            {
                Type propertyType = context.PropertyDescriptor.PropertyType;
                if (propertyType == typeof(float) ||
                    propertyType == typeof(double))
                {
                    return true;
                }
            }
            return base.CanConvertFrom(context, type);
        }

        public override object ConvertFrom(ITypeDescriptorContext context,
            CultureInfo culture, object obj)
        {
            if (obj is string && context != null &&
                context.PropertyDescriptor != null)
            {
                Type propertyType = context.PropertyDescriptor.PropertyType;
                // Parses with the supplied culture and passes the number through
                // Functions.Radians; ConvertTo applies Functions.Degrees on the way back.
                double radians = Functions.Radians(Functions.ParseDouble((string)obj,
                    culture));
                // The double result is narrowed for float properties.
                if (propertyType == typeof(float))
                    return (float)radians;
                if (propertyType == typeof(double))
                    return (double)radians;
            }
            // Non-string input, a missing descriptor or another property type falls through to the
            // base converter.
            return base.ConvertFrom(context, culture, obj);
        }

        #endregion

        #region ConvertTo

        public override bool CanConvertTo(ITypeDescriptorContext context,
            Type type)
        {
            // String output is advertised for every context, although ConvertTo yields text only
            // for float and double values.
            if (type == typeof(string))
                return true;
            return base.CanConvertTo(context, type);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object obj, Type type)
        {
            if (type == typeof(string))
            {
                if (obj is float)
                {
                    // In the grid entry the value is rounded with "0.##", so 57.29578 shows as
                    // "57.3"; other callers get the unrounded number.
                    if (context != null && context.GetType().Name == "PropertyDescriptorGridEntry")
                        return Functions.Degrees((double)(float)obj).ToString("0.##", culture);
                    return Functions.Degrees((double)(float)obj).ToString(culture);
                }
                else if (obj is double)
                {
                    if (context != null && context.GetType().Name == "PropertyDescriptorGridEntry")
                        return Functions.Degrees((double)obj).ToString("0.##", culture);
                    return Functions.Degrees((double)obj).ToString(culture);
                }
                // Any other value type gives null rather than a base conversion.
                return null;
            }

            return base.ConvertTo(context, culture, obj, type);
        }

        #endregion
    }

    public class PercentageConverter : TypeConverter
    {
        #region ConvertFrom

        /// <summary>
        /// Same gate as DegreeConverter: string input only for float or double properties named by
        /// the context.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context,
            Type type)
        {
            if (type == typeof(string) && context != null &&
                context.PropertyDescriptor != null)
            {
                Type propertyType = context.PropertyDescriptor.PropertyType;
                if (propertyType == typeof(float) ||
                    propertyType == typeof(double))
                {
                    return true;
                }
            }
            return base.CanConvertFrom(context, type);
        }

        public override object ConvertFrom(ITypeDescriptorContext context,
            CultureInfo culture, object obj)
        {
            if (obj is string && context != null &&
                context.PropertyDescriptor != null)
            {
                Type propertyType = context.PropertyDescriptor.PropertyType;
                // Removes the culture's percent symbol, parses the rest and scales by 0.01; with
                // the invariant culture "25%" becomes "25", then 25, then 0.25.
                double percent = 0.01 * Functions.ParseDouble(((string)obj)
                    .Replace(culture.NumberFormat.PercentSymbol,
                    string.Empty), culture);

                // The double result is narrowed for float properties.
                if (propertyType == typeof(float))
                    return (float)percent;
                if (propertyType == typeof(double))
                    return (double)percent;
            }
            return base.ConvertFrom(context, culture, obj);
        }

        #endregion

        #region ConvertTo

        public override bool CanConvertTo(ITypeDescriptorContext context,
            Type type)
        {
            if (type == typeof(string))
                return true;
            return base.CanConvertTo(context, type);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object obj, Type type)
        {
            if (type == typeof(string))
            {
                if (obj is float)
                {
                    // Multiplies by 100 and appends the culture's percent symbol; in the grid
                    // entry 0.123456 shows as "12.35%", elsewhere the full product is written.
                    if (context != null && context.GetType().Name == "PropertyDescriptorGridEntry")
                        return string.Format(culture, "{0:0.##}{1}", (100.0 * (float)obj), culture.NumberFormat.PercentSymbol);
                    return string.Format(culture, "{0}{1}", (100.0 * (float)obj), culture.NumberFormat.PercentSymbol);
                }
                else if (obj is double)
                {
                    // The float literal 100.0f is widened to double here, so the product is
                    // computed in double precision as in the float branch.
                    if (context != null && context.GetType().Name == "PropertyDescriptorGridEntry")
                        return string.Format(culture, "{0:0.##}{1}", (100.0f * (double)obj), culture.NumberFormat.PercentSymbol);
                    return string.Format(culture, "{0}{1}", (100.0f * (double)obj), culture.NumberFormat.PercentSymbol);
                }
                // Values that are neither float nor double give null.
                return null;
            }

            return base.ConvertTo(context, culture, obj, type);
        }

        #endregion
    }

    public class StringCollectionConverter : TypeConverter
    {
        #region ConvertFrom

        public override bool CanConvertFrom(ITypeDescriptorContext context,
            Type type)
        {
            // String input is accepted for string arrays, string lists and plain strings whose
            // type the context names.
            if (type == typeof(string) && context != null &&
                context.PropertyDescriptor != null)
            {
                Type propertyType = context.PropertyDescriptor.PropertyType;
                if (propertyType == typeof(string[]) ||
                    propertyType == typeof(List<string>) ||
                    propertyType == typeof(string))
                {
                    return true;
                }
            }
            return base.CanConvertFrom(context, type);
        }

        public override object ConvertFrom(ITypeDescriptorContext context,
            CultureInfo culture, object obj)
        {
            if (obj is string && context != null &&
                context.PropertyDescriptor != null)
            {
                Type propertyType = context.PropertyDescriptor.PropertyType;
                if (propertyType == typeof(string[]))
                {
                    // Splits on ';' without trimming, so "A; B" yields "A" and " B", and an empty
                    // string yields one empty entry.
                    return ((string)obj).Split(new char[] { ';' });
                }
                if (propertyType == typeof(List<string>))
                {
                    // The list is built from the same split as the array case.
                    return new List<string>(((string)obj).Split(
                        new char[] { ';' }));
                }
                // Plain string properties get the text unchanged.
                if (propertyType == typeof(string))
                    return obj;
            }
            return base.ConvertFrom(context, culture, obj);
        }

        #endregion

        #region ConvertTo

        public override bool CanConvertTo(ITypeDescriptorContext context,
            Type type)
        {
            if (type == typeof(string))
                return true;
            return base.CanConvertTo(context, type);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object obj, Type type)
        {
            if (type == typeof(string))
            {
                if (obj is string[])
                {
                    // Joins with ';', mirroring ConvertFrom; an entry that itself contains ';'
                    // comes back as several entries after a round trip.
                    return string.Join(";", (string[])obj);
                }
                if (obj is List<string>)
                {
                    return string.Join(";", ((List<string>)obj).ToArray());
                }
                if (obj is string)
                    return obj;
                // Any other value gives null.
                return null;
            }

            return base.ConvertTo(context, culture, obj, type);
        }

        #endregion
    }

    /// <summary>
    /// Edits a value whose type comes from the context's property descriptor: child values from an
    /// expandable editor are copied into a new instance, and text is parsed by the type's own
    /// public static Parse method.
    /// </summary>
    public class ValueTypeConverter : ExpandableObjectConverter
    {
        #region Lifetime

        public override bool GetCreateInstanceSupported(
            ITypeDescriptorContext context)
        {
            // Tells the component model that values are rebuilt through CreateInstance from a
            // dictionary of child property values.
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context,
            IDictionary propertyValues)
        {
            if (context != null && context.PropertyDescriptor != null)
            {
                Type valueType = context.PropertyDescriptor.PropertyType;
                // The instance is boxed, so setting properties through reflection changes that
                // same box and the returned object carries the new values; names that match no
                // writable property are skipped.
                object value = Activator.CreateInstance(valueType);
                foreach (DictionaryEntry pair in propertyValues)
                {
                    PropertyInfo property = valueType.GetProperty(
                        (string)pair.Key);
                    if (property != null && property.CanWrite)
                        property.SetValue(value, pair.Value, null);
                }
                return value;
            }
            // Without a property descriptor the target type is unknown, so null is returned.
            return null;
        }

        #endregion

        #region Convert

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type type)
        {
            if (type == typeof(string) && context != null &&
                context.PropertyDescriptor != null)
            {
                Type st = context.PropertyDescriptor.PropertyType;
                // Looks first for Parse(string, IFormatProvider), then for Parse(string); either
                // one makes text convertible.
                MethodInfo info = st.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static,
                    null, new Type[] { typeof(string), typeof(IFormatProvider) }, null);
                if (info != null)
                    return true;

                info = st.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static,
                    null, new Type[] { typeof(string) }, null);
                if (info != null)
                    return true;
            }
            return base.CanConvertFrom(context, type);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object obj)
        {
            if (obj is string && context != null &&
                context.PropertyDescriptor != null)
            {
                Type st = context.PropertyDescriptor.PropertyType;
                MethodInfo info = st.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static,
                    null, new Type[] { typeof(string), typeof(IFormatProvider) }, null);

                // The culture-aware overload receives the culture directly; an exception thrown by
                // Parse arrives wrapped in TargetInvocationException from Invoke.
                if (info != null)
                    return info.Invoke(null, new object[] { obj, culture });

                info = st.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static,
                    null, new Type[] { typeof(string) }, null);
                if (info != null)
                {
                    // The one-argument Parse reads the thread culture, so the thread switches to
                    // the requested culture for the call and the finally block restores it even
                    // when Parse throws.
                    CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
                    Thread.CurrentThread.CurrentCulture = culture;
                    try
                    {
                        return info.Invoke(null, new object[] { obj });
                    }
                    finally
                    {
                        Thread.CurrentThread.CurrentCulture = oldCulture;
                    }
                }
            }

            // Types without either Parse overload fall through to the base converter.
            return base.ConvertFrom(context, culture, obj);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
        {
            if (type == typeof(string))
                return true;

            return base.CanConvertTo(context, type);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object obj, Type type)
        {
            if (type == typeof(string))
            {
                // With no culture ToString runs under the current thread culture; otherwise it
                // runs under the requested culture, which matters for types whose ToString reads
                // it.
                if (culture == null)
                    return obj.ToString();
                CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = culture;
                try
                {
                    return obj.ToString();
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = oldCulture;
                }
            }

            return base.ConvertTo(context, culture, obj, type);
        }

        #endregion
    }

    /// <summary>
    /// Same behavior as ValueTypeConverter, but the type comes from T, so no context or property
    /// descriptor is needed.
    /// </summary>
    public class ValueTypeConverter<T> : ExpandableObjectConverter
        where T : struct
    {
        #region Lifetime

        public override bool GetCreateInstanceSupported(
            ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context,
            IDictionary propertyValues)
        {
            Type valueType = typeof(T);
            // new T() is boxed once so that property setters applied through reflection modify the
            // object that is returned.
            object value = (object)new T();
            foreach (DictionaryEntry pair in propertyValues)
            {
                PropertyInfo property = valueType.GetProperty((string)pair.Key);
                if (property != null && property.CanWrite)
                    property.SetValue(value, pair.Value, null);
            }
            return value;
        }

        #endregion

        #region Convert

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type type)
        {
            // String input is accepted whenever T has either Parse overload, regardless of
            // context.
            if (type == typeof(string))
            {
                Type st = typeof(T);
                MethodInfo info = st.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static,
                    null, new Type[] { typeof(string), typeof(IFormatProvider) }, null);
                if (info != null)
                    return true;

                info = st.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static,
                    null, new Type[] { typeof(string) }, null);
                if (info != null)
                    return true;
            }
            return base.CanConvertFrom(context, type);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object obj)
        {
            if (obj is string)
            {
                Type st = typeof(T);
                MethodInfo info = st.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static,
                    null, new Type[] { typeof(string), typeof(IFormatProvider) }, null);

                // The culture-aware overload is preferred and receives the culture directly.
                if (info != null)
                    return info.Invoke(null, new object[] { obj, culture });

                info = st.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static,
                    null, new Type[] { typeof(string) }, null);
                if (info != null)
                {
                    // The thread culture is swapped only around the call and restored in finally.
                    CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
                    Thread.CurrentThread.CurrentCulture = culture;
                    try
                    {
                        return info.Invoke(null, new object[] { obj });
                    }
                    finally
                    {
                        Thread.CurrentThread.CurrentCulture = oldCulture;
                    }
                }
            }
            return base.ConvertFrom(context, culture, obj);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
        {
            if (type == typeof(string))
                return true;
            return base.CanConvertTo(context, type);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object obj, Type type)
        {
            if (type == typeof(string))
            {
                // Unlike the non-generic converter, the culture argument is ignored and ToString
                // uses the thread's current culture.
                return obj.ToString();
            }
            return base.ConvertTo(context, culture, obj, type);
        }

        #endregion
    }

    /// <summary>
    /// Shows any IList as a "(Collection)" entry whose expandable children are its items, each
    /// exposed through a read-only descriptor bound to one index.
    /// </summary>
    public class ExpandableListConverter : ExpandableObjectConverter
    {
        private sealed class ListPropertyDescriptor : PropertyDescriptor
        {
            private IList list_;
            private int index_;

            /// <summary>
            /// Names each child after its position, so the third item is "Item[2]".
            /// </summary>
            public ListPropertyDescriptor(IList list, int index)
                : base("Item[" + index.ToString() + ']', null)
            {
                list_ = list;
                index_ = index;
            }

            public override Type ComponentType
            {
                // The component type is the list's runtime type.
                get { return list_.GetType(); }
            }

            public override Type PropertyType
            {
                // Reports the item's runtime type so the item's own converter applies; a null item
                // is reported as object.
                get { return list_[index_] != null ? list_[index_].GetType() : typeof(object); }
            }

            public override bool IsReadOnly
            {
                get { return true; }
            }

            /// <summary>
            /// Ignores the component and reads the captured list at the captured index each time,
            /// so later changes to that slot show up.
            /// </summary>
            public override object GetValue(object component)
            {
                return list_[index_];
            }

            public override bool CanResetValue(object component)
            {
                return false;
            }

            public override void ResetValue(object component)
            {
                throw new NotSupportedException();
            }

            public override void SetValue(object component, object value)
            {
                // Items cannot be changed or reset through these descriptors.
                throw new NotSupportedException();
            }

            public override bool ShouldSerializeValue(object component)
            {
                // Every item is reported as worth serializing.
                return true;
            }
        }

        #region Convert

        public override bool CanConvertTo(ITypeDescriptorContext context,
            Type type)
        {
            if (type == typeof(string))
                return true;
            return base.CanConvertTo(context, type);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object obj, Type type)
        {
            // Every list shows the same text whatever its contents; the items are reached through
            // GetProperties.
            if (type == typeof(string))
                return "(Collection)";

            return base.ConvertTo(context, culture, obj, type);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(
            ITypeDescriptorContext context, object val, Attribute[] attributes)
        {
            // The attributes filter is not used; a value that is not an IList throws
            // InvalidCastException at the cast.
            PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);
            IList list = (IList)val;
            int pos = 0;
            // pos advances once per enumerated item, so descriptor indexes follow enumeration
            // order starting at 0.
            foreach (object o in list)
                pds.Add(new ListPropertyDescriptor(list, pos++));
            return pds;
        }

        #endregion
    }
}
