/*
 * Stores a screen rectangle as integer left, top, right and bottom edges plus a float near-to-far
 * depth range. Width and Height are derived from the edges, and AspectRatio is derived from those.
 * ToString and Parse use the same six-value text form, so a written viewport can be read back.
 * Transformation and InverseTransformation build affine transforms from the current edges and
 * depth range each time they are read.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace Engine.Graphics
{
  /// <summary>
  /// Holds a 2D rectangle with a 1D height used to determine what depth values can be seen.
  /// </summary>
  [TypeConverter(typeof(ValueTypeConverter))]
  public struct Viewport : IFormattable
  {
    /// <summary>
    /// All four edges are zero, so IsEmpty is true for this value, which gives it an AspectRatio of
    /// 1.
    /// </summary>
    public static readonly Viewport Empty = new Viewport(0, 0, 0, 0, 0.0f, 1.0f);

    private int left_;
    private int right_;
    private int top_;
    private int bottom_;
    private float near_;
    private float far_;

    /// <summary>
    /// Edges are stored as given with no ordering check, so right may be less than left.
    /// </summary>
    public Viewport(
        int left,
        int top,
        int right,
        int bottom,
        float near,
        float far)
    {
      left_ = left;
      right_ = right;
      top_ = top;
      bottom_ = bottom;
      near_ = near;
      far_ = far;
    }

    /// <summary>
    /// The depth range defaults to 0 to 1.
    /// </summary>
    public Viewport(
        int left,
        int top,
        int right,
        int bottom)
    {
      left_ = left;
      right_ = right;
      top_ = top;
      bottom_ = bottom;
      near_ = 0.0f;
      far_ = 1.0f;
    }

    /// <summary>
    /// The rectangle is anchored at the origin; for example, (800, 600) gives left 0, right 800,
    /// top 0 and bottom 600.
    /// </summary>
    public Viewport(
        int width,
        int height)
    {
      left_ = 0;
      right_ = width;
      top_ = 0;
      bottom_ = height;
      near_ = 0.0f;
      far_ = 1.0f;
    }

    /// <summary>
    /// Floats are compared with ==, so a NaN near or far value makes a viewport unequal even to
    /// itself.
    /// </summary>
    public static bool operator ==(Viewport lhs, Viewport rhs)
    {
      return
          lhs.left_ == rhs.left_ &&
          lhs.right_ == rhs.right_ &&
          lhs.top_ == rhs.top_ &&
          lhs.bottom_ == rhs.bottom_ &&
          lhs.near_ == rhs.near_ &&
          lhs.far_ == rhs.far_;
    }

    /// <summary>
    /// This is the exact negation of ==, including for NaN fields.
    /// </summary>
    public static bool operator !=(Viewport lhs, Viewport rhs)
    {
      return
          lhs.left_ != rhs.left_ ||
          lhs.right_ != rhs.right_ ||
          lhs.top_ != rhs.top_ ||
          lhs.bottom_ != rhs.bottom_ ||
          lhs.near_ != rhs.near_ ||
          lhs.far_ != rhs.far_;
    }

    public override bool Equals(object other)
    {
      if (other is Viewport)
      {
        Viewport o = (Viewport)other;
        return
            left_ == o.left_ &&
            right_ == o.right_ &&
            top_ == o.top_ &&
            bottom_ == o.bottom_ &&
            near_ == o.near_ &&
            far_ == o.far_;
      }

      return false;
    }

    /// <summary>
    /// XOR of the field hashes, so viewports that compare equal produce equal hashes.
    /// </summary>
    public override int GetHashCode()
    {
      return left_.GetHashCode() ^ right_.GetHashCode() ^ top_.GetHashCode() ^ bottom_.GetHashCode() ^ near_.GetHashCode() ^ far_.GetHashCode();
    }

    /// <summary>
    /// The text order is left, right, top, bottom, near, far, which is the order that Parse
    /// expects.
    /// </summary>
    public override string ToString()
    {
      return string.Format("{0} {1} {2} {3} {4} {5}", left_, right_, top_, bottom_, near_, far_);
    }

    public string ToString(IFormatProvider provider)
    {
      return string.Format(provider, "{0} {1} {2} {3} {4} {5}", left_, right_, top_, bottom_, near_, far_);
    }

    public string ToString(string format)
    {
      return string.Format("{0} {1} {2} {3} {4} {5}", left_.ToString(format), right_.ToString(format), top_.ToString(format), bottom_.ToString(format), near_.ToString(format), far_.ToString(format));
    }

    public string ToString(string format, IFormatProvider provider)
    {
      return string.Format(provider, "{0} {1} {2} {3} {4} {5}", left_.ToString(format, provider), right_.ToString(format, provider), top_.ToString(format, provider), bottom_.ToString(format, provider), near_.ToString(format, provider), far_.ToString(format, provider));
    }

    /// <summary>
    /// Uses the current culture, matching ToString(), so decimal separators in near and far
    /// round-trip.
    /// </summary>
    public static Viewport Parse(string str)
    {
      if (str == null)
      {
        throw new ArgumentNullException("str");
      }

      // The greedy, unanchored groups split the text on spaces; with more than six tokens the
      // extra ones fall into the l group, so int.Parse then throws FormatException.
      Regex regex = new Regex(@"(?<l>.*) (?<r>.*) (?<t>.*) (?<b>.*) (?<n>.*) (?<f>.*)", RegexOptions.None);
      Match match = regex.Match(str);
      if (match.Success)
      {
        // Groups are read in text order but passed in constructor order, so "0 800 0 600 0 1"
        // gives left 0, top 0, right 800 and bottom 600.
        return new Viewport(int.Parse(match.Result("${l}")), int.Parse(match.Result("${t}")), int.Parse(match.Result("${r}")), int.Parse(match.Result("${b}")), float.Parse(match.Result("${n}")), float.Parse(match.Result("${f}")));
      }

      throw new FormatException();
    }

    public static Viewport Parse(string str, IFormatProvider provider)
    {
      if (str == null)
      {
        throw new ArgumentNullException("str");
      }

      Regex regex = new Regex(@"(?<l>.*) (?<r>.*) (?<t>.*) (?<b>.*) (?<n>.*) (?<f>.*)", RegexOptions.None);
      Match match = regex.Match(str);
      if (match.Success)
      {
        return new Viewport(int.Parse(match.Result("${l}"), provider), int.Parse(match.Result("${t}"), provider), int.Parse(match.Result("${r}"), provider), int.Parse(match.Result("${b}"), provider), float.Parse(match.Result("${n}"), provider), float.Parse(match.Result("${f}"), provider));
      }

      throw new FormatException();
    }

    /// <summary>
    /// Gets a value indicating whether this instance is empty.
    /// </summary>
    [Browsable(false)]
    public bool IsEmpty
    {
      get
      {
        // A zero-width or zero-height rectangle is empty, but near equal to far is not, because
        // that check uses a strict comparison.
        return left_ >= right_ || top_ >= bottom_ || near_ > far_;
      }
    }

    [Browsable(false)]
    public int Left
    {
      get
      {
        return left_;
      }
      set
      {
        left_ = value;
      }
    }

    [Browsable(false)]
    public int Right
    {
      get
      {
        return right_;
      }
      set
      {
        right_ = value;
      }
    }

    public int X
    {
      get
      {
        return left_;
      }
      // This moves only the left edge, so Width changes; with left 10 and right 110, setting X to
      // 50 leaves a width of 60.
      set
      {
        left_ = value;
      }
    }

    public int Width
    {
      get
      {
        return right_ - left_;
      }
      set
      {
        // This keeps the left edge and moves the right edge.
        right_ = left_ + value;
      }
    }

    [Browsable(false)]
    public int Top
    {
      get
      {
        return top_;
      }
      set
      {
        top_ = value;
      }
    }

    [Browsable(false)]
    public int Bottom
    {
      get
      {
        return bottom_;
      }
      set
      {
        bottom_ = value;
      }
    }

    public int Y
    {
      get
      {
        return top_;
      }
      set
      {
        top_ = value;
      }
    }

    public int Height
    {
      get
      {
        return bottom_ - top_;
      }
      set
      {
        // This keeps the top edge and moves the bottom edge.
        bottom_ = top_ + value;
      }
    }

    public float Near
    {
      get
      {
        return near_;
      }
      set
      {
        near_ = value;
      }
    }

    public float Far
    {
      get
      {
        return far_;
      }
      set
      {
        far_ = value;
      }
    }

    /// <summary>
    /// Gets the AspectRatio value from the Viewport, which is the Width divided by the Height.
    /// If <see cref="Engine.Graphics.Viewport.IsEmpty"/> is true then the value is 1.
    /// </summary>
    [Browsable(false)]
    public float AspectRatio
    {
      get
      {
        // Dividing as doubles avoids integer truncation, so 800 by 600 gives about 1.333; the
        // IsEmpty check rules out a zero or negative height.
        return this.IsEmpty ? 1.0f : (float)((double)this.Width / this.Height);
      }
    }

  [Browsable(false)]
    public Math.AffineTransform Transformation
    {
      get {
        // Half extents are used as the x and y scale factors; the y scale is negated below.
        float hWidth = 0.5f * (right_ - left_);
        float hHeight = 0.5f * (bottom_ - top_);
        float depth = far_ - near_;
        return new Math.AffineTransform (
          hWidth, 0, 0,
          0, -hHeight, 0,
          0, 0, depth,
          hWidth, hHeight, near_);
      }
    }

    [Browsable(false)]
    public Math.AffineTransform InverseTransformation {
      get {
        // These divisions are float divisions, so a zero width, height or depth range produces
        // infinity instead of throwing.
        float invWidth = 2f / (right_ - left_);
        // The divisor is top minus bottom, so for a normal viewport this scale is negative; for
        // example, a height of 600 gives -1/300.
        float invHeight = 2f / (top_ - bottom_);
        float invDepth = 1f / (far_ - near_);
        // This is the negated near value divided by the depth range; for example, near 0.2 and far
        // 1 gives -0.25.
        float transformedNear = -near_ / (far_ - near_);
        return new Math.AffineTransform (
          invWidth, 0, 0,
          0, invHeight, 0,
          0, 0, invDepth,
          -1, 1, transformedNear);
      }
    }
  }
}
