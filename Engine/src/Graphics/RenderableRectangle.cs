/*
 * Holds an integer rectangle as four edges plus an AxisAlignedRectangle of map coordinates, and
 * draws it through the Intermediary render entry points with the same overload set as the quad.
 * The edges are stored directly, so Width and Height are computed as Right minus Left and Bottom
 * minus Top. The size setters move only the right and bottom edges. The map coordinates default to
 * the span from (0,0) to (1,1), and Color4 overloads split off alpha as opacity before forwarding
 * to the Color3 forms.
 */
using System;
using Str = System.String;
using IO = System.IO;
using Engine.Imaging;
using Engine.Math;

namespace Engine.Graphics
{
    [System.ComponentModel.TypeConverter(typeof(ValueTypeConverter))]
    public struct RenderableRectangle
    {
        /// <summary>
        /// All four edges are zero, so IsEmpty is true; the static constructor gives it the default
        /// (0,0)-(1,1) map span.
        /// </summary>
        public static readonly RenderableRectangle Empty;

        /// <summary>
        /// The edges are independent. Nothing keeps Left at or below Right, or Top at or below
        /// Bottom, so Width and Height can come out negative.
        /// </summary>
        private int left_;
        private int top_;
        private int right_;
        private int bottom_;
        /// <summary>
        /// The map coordinate span is stored as given and is never derived from the edges.
        /// </summary>
        private AxisAlignedRectangle mapCoords_;

        static RenderableRectangle()
        {
            Empty.mapCoords_ = new AxisAlignedRectangle(new Vector2(0.0f, 0.0f), new Vector2(1.0f, 1.0f));
        }

        /// <summary>
        /// The map coordinates take the default (0,0)-(1,1) span.
        /// </summary>
        public RenderableRectangle(int left, int top, int right, int bottom)
        {
            this.left_ = left;
            this.top_ = top;
            this.right_ = right;
            this.bottom_ = bottom;
            this.mapCoords_ = new AxisAlignedRectangle(new Vector2(0.0f, 0.0f), new Vector2(1.0f, 1.0f));
        }

        public RenderableRectangle(int left, int top, int right, int bottom, AxisAlignedRectangle mapCoords)
        {
            this.left_ = left;
            this.top_ = top;
            this.right_ = right;
            this.bottom_ = bottom;
            this.mapCoords_ = mapCoords;
        }

        /// <summary>
        /// A field-by-field comparison; the map span is compared with AxisAlignedRectangle's own ==
        /// operator.
        /// </summary>
        public static bool operator ==(RenderableRectangle lhs, RenderableRectangle rhs)
        {
            return
                lhs.left_ == rhs.left_ &&
                lhs.top_ == rhs.top_ &&
                lhs.right_ == rhs.right_ &&
                lhs.bottom_ == rhs.bottom_ &&
                lhs.mapCoords_ == rhs.mapCoords_;
        }

        /// <summary>
        /// Built as the negation of == by De Morgan's law, so any one differing field makes it
        /// true.
        /// </summary>
        public static bool operator !=(RenderableRectangle lhs, RenderableRectangle rhs)
        {
            return
                lhs.left_ != rhs.left_ ||
                lhs.top_ != rhs.top_ ||
                lhs.right_ != rhs.right_ ||
                lhs.bottom_ != rhs.bottom_ ||
                lhs.mapCoords_ != rhs.mapCoords_;
        }

        /// <summary>
        /// Returns false for null or for any other type; otherwise it applies the same test as ==.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is RenderableRectangle)
            {
                RenderableRectangle otherStruct = (RenderableRectangle)other;
                return
                    this.left_ == otherStruct.left_ &&
                    this.top_ == otherStruct.top_ &&
                    this.right_ == otherStruct.right_ &&
                    this.bottom_ == otherStruct.bottom_ &&
                    this.mapCoords_ == otherStruct.mapCoords_;
            }
            return false;
        }

        /// <summary>
        /// XOR of the five field hashes, so equal rectangles always hash alike. Int hashes combine
        /// without regard to order, so edges 10,20,… and 20,10,… hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            return
                left_.GetHashCode() ^
                top_.GetHashCode() ^
                right_.GetHashCode() ^
                bottom_.GetHashCode() ^
                mapCoords_.GetHashCode();
        }

        /// <summary>
        /// Prints left, top, right, bottom and then the map span, separated by spaces.
        /// </summary>
        public override string ToString()
        {
            return Str.Format("{0} {1} {2} {3} {4}", left_, top_, right_, bottom_, mapCoords_);
        }

        /// <summary>
        /// True when either extent is exactly zero. Inverted edges do not count as empty: Left 10
        /// and Right 5 give Width -5 and IsEmpty false. Browsable(false) hides this and the alias
        /// properties from property grids.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsEmpty { get { return (left_ == right_) || (top_ == bottom_); } }

        public int Left { get { return left_; } set { left_ = value; } }
        /// <summary>
        /// X is another name for Left, so setting it moves only the left edge and changes Width.
        /// With Left 10 and Right 30, setting X to 5 gives Width 25.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int X { get { return left_; } set { left_ = value; } }

        public int Top { get { return top_; } set { top_ = value; } }
        [System.ComponentModel.Browsable(false)]
        public int Y { get { return top_; } set { top_ = value; } }

        public int Right { get { return right_; } set { right_ = value; } }
        /// <summary>
        /// Setting Width keeps Left and moves Right to Left plus the value; Left 10 with Width 20
        /// gives Right 30.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Width { get { return right_ - left_; } set { right_ = left_ + value; } }

        public int Bottom { get { return bottom_; } set { bottom_ = value; } }
        /// <summary>
        /// Setting Height keeps Top and moves Bottom to Top plus the value, matching Width.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Height { get { return bottom_ - top_; } set { bottom_ = top_ + value; } }

        public AxisAlignedRectangle MapCoords { get { return mapCoords_; } set { mapCoords_ = value; } }

        /// <summary>
        /// Moves only the left and top edges, so the size changes. Bounds 0,0,100,50 become Width
        /// 90 and Height 40 after SetLocation(10,10). Use SetBounds to move while keeping the size.
        /// </summary>
        public void SetLocation(int x, int y)
        {
            left_ = x;
            top_ = y;
        }

        /// <summary>
        /// Measures from the current Left and Top. When changing both position and size, calling
        /// SetLocation first and then SetSize keeps the requested size; the reverse order does not.
        /// </summary>
        public void SetSize(int width, int height)
        {
            right_ = left_ + width;
            bottom_ = top_ + height;
        }

        /// <summary>
        /// Sets all four edges at once from a position and a size.
        /// </summary>
        public void SetBounds(int x, int y, int width, int height)
        {
            left_ = x;
            top_ = y;
            right_ = x + width;
            bottom_ = y + height;
        }

        /// <summary>
        /// Each Color3 overload passes this struct and the colour by reference to a numbered
        /// Intermediary entry point. Where a BlendMode is given, it is passed as its int value.
        /// </summary>
        public void Render(Color3 color)
        {
            Intermediary.RenderableRectangle_Render__SWIG_0(ref this, ref color);
        }

        public void Render(Color3 color, float opacity)
        {
            Intermediary.RenderableRectangle_Render__SWIG_1(ref this, ref color, opacity);
        }

        public void Render(Color3 color, float opacity, BlendMode blendMode)
        {
            Intermediary.RenderableRectangle_Render__SWIG_2(ref this, ref color, opacity, (int)blendMode);
        }

        /// <summary>
        /// The Renderer forms add Renderer.GetCPtr(renderer) right after the struct.
        /// </summary>
        public void Render(Renderer renderer, Color3 color)
        {
            Intermediary.RenderableRectangle_Render__SWIG_3(ref this, Renderer.GetCPtr(renderer), ref color);
        }

        public void Render(Renderer renderer, Color3 color, float opacity)
        {
            Intermediary.RenderableRectangle_Render__SWIG_4(ref this, Renderer.GetCPtr(renderer), ref color, opacity);
        }

        public void Render(Renderer renderer, Color3 color, float opacity, BlendMode blendMode)
        {
            Intermediary.RenderableRectangle_Render__SWIG_5(ref this, Renderer.GetCPtr(renderer), ref color, opacity, (int)blendMode);
        }

        /// <summary>
        /// The Map forms add Map.GetCPtr(colorMap) after opacity; alphaThreshold and
        /// alphaToCoverage pass through unchanged.
        /// </summary>
        public void Render(Color3 color, float opacity, Map colorMap)
        {
            Intermediary.RenderableRectangle_Render__SWIG_6(ref this, ref color, opacity, Map.GetCPtr(colorMap));
        }

        public void Render(Color3 color, float opacity, Map colorMap, BlendMode blendMode)
        {
            Intermediary.RenderableRectangle_Render__SWIG_7(ref this, ref color, opacity, Map.GetCPtr(colorMap), (int)blendMode);
        }

        public void Render(Color3 color, float opacity, Map colorMap, BlendMode blendMode, float alphaThreshold)
        {
            Intermediary.RenderableRectangle_Render__SWIG_8(ref this, ref color, opacity, Map.GetCPtr(colorMap), (int)blendMode, alphaThreshold);
        }

        public void Render(Color3 color, float opacity, Map colorMap, BlendMode blendMode, float alphaThreshold, bool alphaToCoverage)
        {
            Intermediary.RenderableRectangle_Render__SWIG_9(ref this, ref color, opacity, Map.GetCPtr(colorMap), (int)blendMode, alphaThreshold, alphaToCoverage);
        }

        public void Render(Renderer renderer, Color3 color, float opacity, Map colorMap)
        {
            Intermediary.RenderableRectangle_Render__SWIG_10(ref this, Renderer.GetCPtr(renderer), ref color, opacity, Map.GetCPtr(colorMap));
        }

        public void Render(Renderer renderer, Color3 color, float opacity, Map colorMap, BlendMode blendMode)
        {
            Intermediary.RenderableRectangle_Render__SWIG_11(ref this, Renderer.GetCPtr(renderer), ref color, opacity, Map.GetCPtr(colorMap), (int)blendMode);
        }

        public void Render(Renderer renderer, Color3 color, float opacity, Map colorMap, BlendMode blendMode, float alphaThreshold)
        {
            Intermediary.RenderableRectangle_Render__SWIG_12(ref this, Renderer.GetCPtr(renderer), ref color, opacity, Map.GetCPtr(colorMap), (int)blendMode, alphaThreshold);
        }

        public void Render(Renderer renderer, Color3 color, float opacity, Map colorMap, BlendMode blendMode, float alphaThreshold, bool alphaToCoverage)
        {
            Intermediary.RenderableRectangle_Render__SWIG_13(ref this, Renderer.GetCPtr(renderer), ref color, opacity, Map.GetCPtr(colorMap), (int)blendMode, alphaThreshold, alphaToCoverage);
        }

        /// <summary>
        /// The Shader forms pass only the struct, the shader pointer and, optionally, the renderer
        /// pointer.
        /// </summary>
        public void Render(Shader shader)
        {
            Intermediary.RenderableRectangle_Render__SWIG_14(ref this, Shader.GetCPtr(shader));
        }

        public void Render(Renderer renderer, Shader shader)
        {
            Intermediary.RenderableRectangle_Render__SWIG_15(ref this, Renderer.GetCPtr(renderer), Shader.GetCPtr(shader));
        }

        /// <summary>
        /// The Color4 forms cast to Color3 and pass color.A as opacity, forwarding everything else.
        /// For example, an A of 0.25 becomes opacity 0.25.
        /// </summary>
        public void Render(Color4 color)
        {
            Render((Color3)color, color.A);
        }

        public void Render(Color4 color, BlendMode blendMode)
        {
            Render((Color3)color, color.A, blendMode);
        }

        public void Render(Renderer renderer, Color4 color)
        {
            Render(renderer, (Color3)color, color.A);
        }

        public void Render(Renderer renderer, Color4 color, BlendMode blendMode)
        {
            Render(renderer, (Color3)color, color.A, blendMode);
        }

        public void Render(Color4 color, Map colorMap)
        {
            Render((Color3)color, color.A, colorMap);
        }

        public void Render(Color4 color, Map colorMap, BlendMode blendMode)
        {
            Render((Color3)color, color.A, colorMap, blendMode);
        }

        public void Render(Color4 color, Map colorMap, BlendMode blendMode, float alphaThreshold)
        {
            Render((Color3)color, color.A, colorMap, blendMode, alphaThreshold);
        }

        public void Render(Color4 color, Map colorMap, BlendMode blendMode, float alphaThreshold, bool alphaToCoverage)
        {
            Render((Color3)color, color.A, colorMap, blendMode, alphaThreshold, alphaToCoverage);
        }

        public void Render(Renderer renderer, Color4 color, Map colorMap)
        {
            Render(renderer, (Color3)color, color.A, colorMap);
        }

        public void Render(Renderer renderer, Color4 color, Map colorMap, BlendMode blendMode)
        {
            Render(renderer, (Color3)color, color.A, colorMap, blendMode);
        }

        public void Render(Renderer renderer, Color4 color, Map colorMap, BlendMode blendMode, float alphaThreshold)
        {
            Render(renderer, (Color3)color, color.A, colorMap, blendMode, alphaThreshold);
        }

        /// <summary>
        /// The longest Color4 form forwards renderer, map, blend mode, threshold and
        /// alphaToCoverage in the same order.
        /// </summary>
        public void Render(Renderer renderer, Color4 color, Map colorMap, BlendMode blendMode, float alphaThreshold, bool alphaToCoverage)
        {
            Render(renderer, (Color3)color, color.A, colorMap, blendMode, alphaThreshold, alphaToCoverage);
        }
    }
}
