using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Engine.Graphics
{
    /// <summary>
    /// A RGBA (red, green, blue, alpha) color.
    /// </summary>
    ///
    /// <remarks>
    /// A color is represented by four intensities (red, green, blue and alpha), in
    /// the range 0.0 - 1.0.
    /// </remarks>
    [Serializable]
    [TypeConverter(typeof(Color4Converter))]
    [Editor("Gde.Controls.Color4Editor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public struct Color4 : ISerializable, IFormattable
    {
        #region Fields

        /// <summary>Transparent color.</summary>
        public static readonly Color4 Transparent = new Color4(0F, 0F, 0F, 0F);

        /// <summary>Black color.</summary>
        public static readonly Color4 Black = new Color4(0F, 0F, 0F, 1F);

        /// <summary>White color.</summary>
        public static readonly Color4 White = new Color4(1F, 1F, 1F, 1F);

        /// <summary>
        /// These fields are internal so that Color4Converter and the packing code in this assembly
        /// can read the channels directly. Nothing here restricts them to 0-1; only Saturate and
        /// the integer packing clamp them.
        /// </summary>
        internal float r_;
        internal float g_;
        internal float b_;
        internal float a_;

        #endregion // Fields

        #region Construction

        /// <summary>
        /// Create a color with all intensities equal to the specified value.
        /// </summary>
        /// <remarks>
        /// Color components are in the range 0.0-1.0.
        /// </remarks>
        ///
        /// <param name="gray">The new color intensity.</param>
        public Color4(float gray)
        {
            r_ = gray;
            g_ = gray;
            b_ = gray;
            a_ = 1F;
        }

        /// <summary>
        /// Create a color with different gray and alpha intensities.
        /// </summary>
        /// <remarks>
        /// Color components are in the range 0.0-1.0.
        /// </remarks>
        ///
        /// <param name="gray">The new gray intensity.</param>
        /// <param name="a">The new alpha intensity.</param>
        public Color4(float gray, float a)
        {
            r_ = gray;
            g_ = gray;
            b_ = gray;
            a_ = a;
        }

        /// <summary>
        /// Create a color with the specified RGB intensities.
        /// </summary>
        /// <remarks>
        /// Color components are in the range 0.0-1.0.
        /// </remarks>
        ///
        /// <param name="r">The new red intensity.</param>
        /// <param name="g">The new green intensity.</param>
        /// <param name="b">The new blue intensity.</param>
        public Color4(float r, float g, float b)
        {
            r_ = r;
            g_ = g;
            b_ = b;
            a_ = 1F;
        }

        /// <summary>
        /// Create a color with the specified RGB and alpha intensities.
        /// </summary>
        /// <remarks>
        /// Color components are in the range 0.0-1.0.
        /// </remarks>
        ///
        /// <param name="r">The new red intensity.</param>
        /// <param name="g">The new green intensity.</param>
        /// <param name="b">The new blue intensity.</param>
        /// <param name="a">The new alpha intensity.</param>
        public Color4(float r, float g, float b, float a)
        {
            r_ = r;
            g_ = g;
            b_ = b;
            a_ = a;
        }

        /// <summary>
        /// Create a color with the specified RGB intensities and an alpha intensity.
        /// </summary>
        /// <remarks>
        /// Color components are in the range 0.0-1.0.
        /// </remarks>
        ///
        /// <param name="color">The new color.</param>
        /// <param name="a">The new alpha intensity.</param>
        public Color4(Color3 color, float a)
        {
            r_ = color.R;
            g_ = color.G;
            b_ = color.B;
            a_ = a;
        }

        /// <summary>
        /// Create a color with the specified RGBA intensities.
        /// </summary>
        /// <remarks>
        /// Color components are in the range 0.0-1.0.
        /// </remarks>
        ///
        /// <param name="v">The new RGBA intensities.</param>
        public Color4(float[] v)
        {
            r_ = v[0];
            g_ = v[1];
            b_ = v[2];
            a_ = v[3];
        }

        // Serialization
        private Color4(SerializationInfo info, StreamingContext context)
        {
            // The key names must match those written in GetObjectData, or deserialization fails.
            r_ = info.GetSingle("R");
            g_ = info.GetSingle("G");
            b_ = info.GetSingle("B");
            a_ = info.GetSingle("A");
        }
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("R", r_);
            info.AddValue("G", g_);
            info.AddValue("B", b_);
            info.AddValue("A", a_);
        }

        #endregion // Construction

        #region Operators

        /// <summary>
        /// Gets a hash code of the color.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of the channel hashes gives the same code for colors whose channels are
            // permuted, for example (1,0,0,1) and (0,1,0,1).
            return r_.GetHashCode() ^ g_.GetHashCode() ^ b_.GetHashCode() ^ a_.GetHashCode();
        }

        /// <summary>
        /// Gets a value indicating whether two instances are equal or not.
        /// </summary>
        /// <param name="other">The color to compare with.</param>
        /// <returns>true if the instance given in the parameter is the same as this one, false if not.</returns>
        public override bool Equals(object other)
        {
            if (other is Color4)
            {
                Color4 c = (Color4)other;
                // This is exact float comparison, so colors that differ by rounding are unequal.
                // NaN channels never compare equal, even to themselves.
                return r_ == c.r_ && g_ == c.g_ && b_ == c.b_ && a_ == c.a_;
            }

            return false;
        }

        /// <summary>
        /// Gets a value indicating whether two instances are equal or not.
        /// </summary>
        /// <param name="lhs">The left hand side color to compare.</param>
        /// <param name="rhs">The right hand side color to compare.</param>
        /// <returns>true if both instances are the same, false if not.</returns>
        public static bool operator ==(Color4 lhs, Color4 rhs)
        {
            return lhs.r_ == rhs.r_ && lhs.g_ == rhs.g_ && lhs.b_ == rhs.b_ && lhs.a_ == rhs.a_;
        }

        /// <summary>
        /// Gets a value indicating whether two instances are equal or not.
        /// </summary>
        /// <param name="lhs">The left hand side color to compare.</param>
        /// <param name="rhs">The right hand side color to compare.</param>
        /// <returns>true if instances are not the same, false if they are equal.</returns>
        public static bool operator !=(Color4 lhs, Color4 rhs)
        {
            // This is written as the negation of each channel equality, so it stays the exact
            // opposite of operator == for every input.
            return lhs.r_ != rhs.r_ || lhs.g_ != rhs.g_ || lhs.b_ != rhs.b_ || (!(lhs.a_ == rhs.a_));
        }

        /// <summary>
        /// Add two colors, channel-by-channel.
        /// </summary>
        /// <param name="c">One color to add.</param>
        /// <param name="d">The other color to add.</param>
        /// <returns>New color.</returns>
        public static Color4 operator +(Color4 c, Color4 d)
        {
            return new Color4(c.r_ + d.r_, c.g_ + d.g_, c.b_ + d.b_, c.a_ + d.a_);
        }

        /// <summary>
        /// Subtract one color from another, channel-by-channel.
        /// </summary>
        /// <param name="c">Color to subtract from.</param>
        /// <param name="d">Color to subtract.</param>
        /// <returns>New color.</returns>
        public static Color4 operator -(Color4 c, Color4 d)
        {
            return new Color4(c.r_ - d.r_, c.g_ - d.g_, c.b_ - d.b_, c.a_ - d.a_);
        }

        /// <summary>
        /// Modulate a color by another color.
        /// </summary>
        /// <param name="c">First color.</param>
        /// <param name="d">Second color.</param>
        /// <returns>New color.</returns>
        /// <remarks>Equivalent to a channel-by-channel multiplication.</remarks>
        public static Color4 operator *(Color4 c, Color4 d)
        {
            return new Color4(c.r_ * d.r_, c.g_ * d.g_, c.b_ * d.b_, c.a_ * d.a_);
        }

        /// <summary>
        /// Scale a color by a scalar value.
        /// </summary>
        /// <param name="c">Color.</param>
        /// <param name="f">Scalar.</param>
        /// <returns>New color.</returns>
        public static Color4 operator *(Color4 c, float f)
        {
            return new Color4(c.r_ * f, c.g_ * f, c.b_ * f, c.a_ * f);
        }

        /// <summary>
        /// Scale a color by a scalar value.
        /// </summary>
        /// <param name="f">Scalar.</param>
        /// <param name="c">Color.</param>
        /// <returns>New color.</returns>
        public static Color4 operator *(float f, Color4 c)
        {
            return new Color4(f * c.r_, f * c.g_, f * c.b_, f * c.a_);
        }

        /// <summary>
        /// Divide a color by another color.
        /// </summary>
        /// <param name="c">First color.</param>
        /// <param name="d">Second color.</param>
        /// <returns>New color.</returns>
        /// <remarks>Equivalent to a channel-by-channel division.</remarks>
        public static Color4 operator /(Color4 c, Color4 d)
        {
            // Division by a zero channel yields infinity or NaN rather than throwing, because
            // these are float operations.
            return new Color4(c.r_ / d.r_, c.g_ / d.g_, c.b_ / d.b_, c.a_ / d.a_);
        }

        /// <summary>
        /// Divide a color by a scalar value.
        /// </summary>
        /// <param name="c">Color.</param>
        /// <param name="f">Scalar.</param>
        /// <returns>New color.</returns>
        public static Color4 operator /(Color4 c, float f)
        {
            return new Color4(c.r_ / f, c.g_ / f, c.b_ / f, c.a_ / f);
        }

        /// <summary>
        /// Divide a scalar value by a color.
        /// </summary>
        /// <param name="f">Scalar.</param>
        /// <param name="c">Color.</param>
        /// <returns>New color.</returns>
        public static Color4 operator /(float f, Color4 c)
        {
            return new Color4(f / c.r_, f / c.g_, f / c.b_, f / c.a_);
        }

        /// <summary>
        /// Take the smaller intensity of two colors, channel-by-channel.
        /// </summary>
        /// <param name="c">First color.</param>
        /// <param name="d">Second color.</param>
        /// <returns>New color.</returns>
        public static Color4 Min(Color4 c, Color4 d)
        {
            return new Color4(
                Math.Min(c.r_, d.r_),
                Math.Min(c.g_, d.g_),
                Math.Min(c.b_, d.b_),
                Math.Min(c.a_, d.a_));
        }

        /// <summary>
        /// Take the larger intensity of two colors, channel-by-channel.
        /// </summary>
        /// <param name="c">First color.</param>
        /// <param name="d">Second color.</param>
        /// <returns>New color.</returns>
        public static Color4 Max(Color4 c, Color4 d)
        {
            return new Color4(
                Math.Max(c.r_, d.r_),
                Math.Max(c.g_, d.g_),
                Math.Max(c.b_, d.b_),
                Math.Max(c.a_, d.a_));
        }

        /// <summary>
        /// Linearly interpolate between two colors, channel-by-channel.
        /// </summary>
        /// <param name="c">Start color.</param>
        /// <param name="d">End color.</param>
        /// <param name="t">Interpolation parameter. Should be between 0.0 and 1.0.</param>
        /// <returns>New color.</returns>
        /// <remarks>When t==0, result==c. When t==1, result==d.</remarks>
        public static Color4 Lerp(Color4 c, Color4 d, float t)
        {
            // This is the unclamped form c + t*(d - c), so a t outside 0-1 extrapolates. For
            // example, with c.r 0.2, d.r 0.6 and t 0.5, the result is 0.4.
            return new Color4(
                c.r_ + t * (d.r_ - c.r_),
                c.g_ + t * (d.g_ - c.g_),
                c.b_ + t * (d.b_ - c.b_),
                c.a_ + t * (d.a_ - c.a_));
        }

        /// <summary>
        /// Convert to float array.
        /// </summary>
        /// <returns>A <see cref="System.Single"/>[].</returns>
        public float[] ToArray()
        {
            return new float[] { r_, g_, b_, a_ };
        }

        #endregion // Operators

        #region Methods

        /// <summary>
        /// Get human-readable representation of this object.
        /// </summary>
        /// <returns>Human-readable representation of this object.</returns>
        public override string ToString()
        {
            // This uses the current culture, so the output may use a comma decimal separator that
            // Parse(string) with another culture cannot read.
            return string.Format("{0} {1} {2} {3}", r_, g_, b_, a_);
        }

        /// <summary>
        /// Get human-readable representation of this object.
        /// </summary>
        /// <param name="provider">Culture-specific formatting information.</param>
        /// <returns>Human-readable representation of this object.</returns>
        public string ToString(IFormatProvider provider)
        {
            return string.Format(provider, "{0} {1} {2} {3}", r_, g_, b_, a_);
        }

        /// <summary>
        /// Get human-readable representation of this object.
        /// </summary>
        /// <param name="format">Format to be used.</param>
        /// <returns>Human-readable representation of this object.</returns>
        public string ToString(string format)
        {
            return string.Format("{0} {1} {2} {3}", r_.ToString(format), g_.ToString(format), b_.ToString(format), a_.ToString(format));
        }

        /// <summary>
        /// Get human-readable representation of this object.
        /// </summary>
        /// <param name="format">Format to be used.</param>
        /// <param name="provider">Culture-specific formatting information.</param>
        /// <returns>Human-readable representation of this object.</returns>
        public string ToString(string format, IFormatProvider provider)
        {
            return string.Format(provider, "{0} {1} {2} {3}", r_.ToString(format, provider), g_.ToString(format, provider), b_.ToString(format, provider), a_.ToString(format, provider));
        }

        /// <summary>
        /// Create a color from the specified human-readable string.
        /// </summary>
        /// <remarks>Format is "<i>r</i> <i>g</i> <i>b</i> <i>a</i>", separated by spaces.</remarks>
        ///
        /// <param name="str">Human-readable string.</param>
        /// <returns>New color value.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// str is a null reference (Nothing in Visual Basic .Net).
        /// </exception>
        /// <exception cref="System.FormatException">
        /// str does not represent a valid color.
        /// </exception>
        public static Color4 Parse(string str)
        {
            if (str == null)
                throw new ArgumentNullException("str");

            // The greedy groups split on the last three spaces. For example, "0.1 0.2 0.3 0.4"
            // gives r "0.1" and a "0.4". A string with fewer than three spaces does not match and
            // throws FormatException. An empty group, as in "1  2 3", makes float.Parse throw.
            var re = new System.Text.RegularExpressions.Regex(
                @"(?<r>.*) (?<g>.*) (?<b>.*) (?<a>.*)",
                System.Text.RegularExpressions.RegexOptions.None);
            System.Text.RegularExpressions.Match mtc = re.Match(str);
            if (mtc.Success)
            {
                // float.Parse without a provider reads the current culture.
                return new Color4(
                    float.Parse(mtc.Result("${r}")),
                    float.Parse(mtc.Result("${g}")),
                    float.Parse(mtc.Result("${b}")),
                    float.Parse(mtc.Result("${a}")));
            }

            throw new FormatException();
        }

        /// <summary>
        /// Create a color from the specified human-readable string.
        /// </summary>
        /// <remarks>Format is "<i>r</i> <i>g</i> <i>b</i> <i>a</i>", separated by spaces.</remarks>
        ///
        /// <param name="str">Human-readable string.</param>
        /// <param name="provider">Culture-specific formatting information.</param>
        /// <returns>New color value.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// str is a null reference (Nothing in Visual Basic .Net).
        /// </exception>
        /// <exception cref="System.FormatException">
        /// str does not represent a valid color.
        /// </exception>
        public static Color4 Parse(string str, IFormatProvider provider)
        {
            if (str == null)
                throw new ArgumentNullException("str");

            // This is the same pattern as Parse(string), but each channel is parsed with the
            // supplied provider.
            var re = new System.Text.RegularExpressions.Regex(
                @"(?<r>.*) (?<g>.*) (?<b>.*) (?<a>.*)",
                System.Text.RegularExpressions.RegexOptions.None);
            System.Text.RegularExpressions.Match mtc = re.Match(str);
            if (mtc.Success)
            {
                return new Color4(
                    float.Parse(mtc.Result("${r}"), provider),
                    float.Parse(mtc.Result("${g}"), provider),
                    float.Parse(mtc.Result("${b}"), provider),
                    float.Parse(mtc.Result("${a}"), provider));
            }

            throw new FormatException();
        }

        /// <summary>
        /// Create a color from an integer specified in BGRA format.
        /// </summary>
        ///
        /// <param name="val">BGRA-formatted 32-bit unsigned integer.</param>
        /// <returns>New color value.</returns>
        public static Color4 FromBgra(int val)
        {
            // The mask is applied before the shift, so sign extension does not matter here. For
            // alpha the shift comes first, and the 0xFF mask then removes the sign bits left by
            // the arithmetic shift.
            int r = (val & 0x00FF0000) >> 16;
            int g = (val & 0x0000FF00) >> 8;
            int b = (val & 0x000000FF) >> 0;
            // For example, 0x80FF0000 gives a = 128, r = 255, g = 0 and b = 0, so the color is (1,
            // 0, 0, about 0.502).
            int a = (val >> 24) & 0xFF;

            return new Color4(r / 255F,
                              g / 255F,
                              b / 255F,
                              a / 255F);
        }

        /// <summary>
        /// Create a color from three 8-bit channel values.
        /// </summary>
        ///
        /// <param name="r">Red channel value (0-255).</param>
        /// <param name="g">Green channel value (0-255).</param>
        /// <param name="b">Blue channel value (0-255).</param>
        /// <returns>New color value.</returns>
        public static Color4 FromRgb(int r, int g, int b)
        {
            // Inputs are not range-checked, so values outside 0-255 give intensities outside 0-1.
            return new Color4(r / 255.0F,
                              g / 255.0F,
                              b / 255.0F,
                              1F);
        }

        /// <summary>
        /// Create a color from four 8-bit channel values.
        /// </summary>
        ///
        /// <param name="r">Red channel value (0-255).</param>
        /// <param name="g">Green channel value (0-255).</param>
        /// <param name="b">Blue channel value (0-255).</param>
        /// <param name="a">Alpha channel value (0-255).</param>
        /// <returns>New color value.</returns>
        public static Color4 FromRgba(int r, int g, int b, int a)
        {
            return new Color4(r / 255.0F,
                              g / 255.0F,
                              b / 255.0F,
                              a / 255.0F);
        }

        /// <summary>
        /// Encode this color as an integer in BGRA format.
        /// </summary>
        ///
        /// <returns>
        /// 32-bit unsigned integer encoding the color, with all channel intensities limited to [0,255].
        /// </returns>
        public int ToBgra()
        {
            // The cast truncates toward zero, so 0.999 * 255 = 254.7 becomes 254, not 255.
            int r = (int)(r_ * 255.0F);
            int g = (int)(g_ * 255.0F);
            int b = (int)(b_ * 255.0F);
            int a = (int)(a_ * 255.0F);

            // Each channel is clamped to one byte before packing so that it cannot spill into the
            // neighbouring channel's bits.
            if (r < 0) r = 0;
            if (r > 0xFF) r = 0xFF;
            if (g < 0) g = 0;
            if (g > 0xFF) g = 0xFF;
            if (b < 0) b = 0;
            if (b > 0xFF) b = 0xFF;
            if (a < 0) a = 0;
            if (a > 0xFF) a = 0xFF;

            // When alpha is 128 or more, the top bit is set and the int result is negative.
            return (a << 24) | (r << 16) | (g << 8) | b;
        }

        /// <summary>
        /// Convert to integer in BGRA format.
        /// </summary>
        ///
        /// <param name="val">Color to convert.</param>
        /// <returns>Integer in BGRA format.</returns>
        public static explicit operator int (Color4 val)
        {
            // This repeats the truncate-and-clamp packing of ToBgra, so the two give identical
            // results.
            int r = (int)(val.r_ * 255.0F);
            int g = (int)(val.g_ * 255.0F);
            int b = (int)(val.b_ * 255.0F);
            int a = (int)(val.a_ * 255.0F);

            if (r < 0) r = 0;
            if (r > 0xFF) r = 0xFF;
            if (g < 0) g = 0;
            if (g > 0xFF) g = 0xFF;
            if (b < 0) b = 0;
            if (b > 0xFF) b = 0xFF;
            if (a < 0) a = 0;
            if (a > 0xFF) a = 0xFF;

            return (a << 24) | (r << 16) | (g << 8) | b;
        }

        /// <summary>
        /// Convert from integer in BGRA format.
        /// </summary>
        ///
        /// <param name="val">Integer in BGRA format.</param>
        /// <returns>Color.</returns>
        public static explicit operator Color4(int val)
        {
            // This decodes the same way as FromBgra, so the cast and FromBgra agree.
            int r = (val & 0x00FF0000) >> 16;
            int g = (val & 0x0000FF00) >> 8;
            int b = (val & 0x000000FF) >> 0;
            int a = (val >> 24) & 0xFF;

            return new Color4(r / 255F,
                              g / 255F,
                              b / 255F,
                              a / 255F);
        }

        /// <summary>
        /// Convert from color3.
        /// </summary>
        ///
        /// <param name="val">Color3.</param>
        /// <returns>Color4.</returns>
        public static implicit operator Color4(Color3 val)
        {
            // Alpha is fixed at fully opaque.
            return new Color4(val.r_, val.g_, val.b_, 1F);
        }

        /// <summary>
        /// Limit intensities to [0,1].
        /// </summary>
        public void Saturate()
        {
            // The else-if is valid because a value cannot be both below 0 and above 1. NaN fails
            // both tests and is left unchanged.
            if (r_ < 0) r_ = 0;
            else if (r_ > 1) r_ = 1;
            if (g_ < 0) g_ = 0;
            else if (g_ > 1) g_ = 1;
            if (b_ < 0) b_ = 0;
            else if (b_ > 1) b_ = 1;
            if (a_ < 0) a_ = 0;
            else if (a_ > 1) a_ = 1;
        }

        #endregion // Methods

        #region Properties

        /// <summary>
        /// Gets or sets the color's red intensity.
        /// </summary>
        public float R
        {
            get { return r_; }
            set { r_ = value; }
        }

        /// <summary>
        /// Gets or sets the color's green intensity.
        /// </summary>
        public float G
        {
            get { return g_; }
            set { g_ = value; }
        }

        /// <summary>
        /// Gets or sets the color's blue intensity.
        /// </summary>
        public float B
        {
            get { return b_; }
            set { b_ = value; }
        }

        /// <summary>
        /// Gets or sets the color's alpha intensity.
        /// </summary>
        public float A
        {
            get { return a_; }
            set { a_ = value; }
        }

        /// <summary>
        /// Gets the luminance of the color.
        /// </summary>
        [Browsable(false)]
        public float Luminance
        {
            get
            {
                // The weights sum to 1.0, so white has luminance 1 and alpha does not contribute.
                return r_ * 0.2125F + g_ * 0.7154F + b_ * 0.0721F;
            }
        }

        #endregion // Properties
    }

    /// <summary>
    /// Type converter for Color4 structure.
    /// </summary>
    public class Color4Converter : System.ComponentModel.ExpandableObjectConverter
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
            // Sorting by these names fixes the grid order to red, green, blue, alpha instead of
            // alphabetical order.
            return coll.Sort(new string[] { "R", "G", "B", "A" });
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
                return Color4.Parse(s, culture);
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
            if (type == typeof(string) && (obj is Color4))
            {
                Color4 val = (Color4)obj;
                // Each channel is limited to three decimals, and the same culture is used as in
                // ConvertFrom, so culture-specific separators survive the round trip.
                return String.Format(culture, "{0:0.###} {1:0.###} {2:0.###} {3:0.###}",
                    val.R, val.G, val.B, val.A);
            }

            return base.ConvertTo(context, culture, obj, type);
        }
    }
}
