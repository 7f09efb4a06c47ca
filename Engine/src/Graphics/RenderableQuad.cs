/*
 * Holds a four-corner shape as four Vector4 positions, with one Vector2 map coordinate per corner,
 * and draws it through the Intermediary render entry points. Constructors and setters fill the
 * corners from Vector2, Vector3 or Vector4 values, using an explicit cast to Vector4 for the first
 * two. When no map coordinates are given, they default to (0,0),(1,0),(1,1),(0,1) for corners 0 to
 * 3. Flip and Transform edit the quad in place, and their static forms return an edited copy.
 * Color4 render overloads split off alpha as opacity and forward to the Color3 overloads, which
 * call Intermediary with the struct by reference.
 */
using System;
using Str = System.String;
using IO = System.IO;
using Engine.Imaging;
using Engine.Math;

namespace Engine.Graphics
{
    [System.ComponentModel.TypeConverter(typeof(ValueTypeConverter))]
    public struct RenderableQuad
    {
        /// <summary>
        /// After the static constructor runs, every corner of Empty is the same point (0,0,0,1),
        /// and its map coordinates take the default unit-square layout.
        /// </summary>
        public static readonly RenderableQuad Empty;

        /// <summary>
        /// The corners are (-1,1), (1,1), (1,-1) and (-1,-1), each with Z 0 and W 1, paired with
        /// map coordinates (0,0),(1,0),(1,1),(0,1). So corner 0 at X -1, Y 1 gets map (0,0), and
        /// corner 2 at X 1, Y -1 gets (1,1).
        /// </summary>
        public static readonly RenderableQuad Fullscreen;
        
        /// <summary>
        /// Corner positions in order 0 to 3. Every constructor, the equality members, GetVertices
        /// and Transform all treat them in this same order.
        /// </summary>
        private Vector4 vertex0_;
        private Vector4 vertex1_;
        private Vector4 vertex2_;
        private Vector4 vertex3_;
        /// <summary>
        /// Map coordinates matched to the vertices by index. Flip swaps them in pairs; otherwise
        /// only the constructors and setters change them.
        /// </summary>
        private Vector2 mapCoord0_;
        private Vector2 mapCoord1_;
        private Vector2 mapCoord2_;
        private Vector2 mapCoord3_;

        /// <summary>
        /// Runs once before the type is first used. It is the only place where the readonly Empty
        /// and Fullscreen fields can be filled in field by field.
        /// </summary>
        static RenderableQuad()
        {
            // Only W is set here, so the zero corners become (0,0,0,1); the other components keep
            // their default of zero.
            Empty.vertex0_.W = 1.0f;
            Empty.vertex1_.W = 1.0f;
            Empty.vertex2_.W = 1.0f;
            Empty.vertex3_.W = 1.0f;
            Empty.mapCoord0_ = new Vector2(0.0f, 0.0f);
            Empty.mapCoord1_ = new Vector2(1.0f, 0.0f);
            Empty.mapCoord2_ = new Vector2(1.0f, 1.0f);
            Empty.mapCoord3_ = new Vector2(0.0f, 1.0f);

            Fullscreen.vertex0_ = new Vector4(-1.0f, 1.0f, 0.0f, 1.0f);
            Fullscreen.vertex1_ = new Vector4(1.0f, 1.0f, 0.0f, 1.0f);
            Fullscreen.vertex2_ = new Vector4(1.0f, -1.0f, 0.0f, 1.0f);
            Fullscreen.vertex3_ = new Vector4(-1.0f, -1.0f, 0.0f, 1.0f);
            Fullscreen.mapCoord0_ = new Vector2(0.0f, 0.0f);
            Fullscreen.mapCoord1_ = new Vector2(1.0f, 0.0f);
            Fullscreen.mapCoord2_ = new Vector2(1.0f, 1.0f);
            Fullscreen.mapCoord3_ = new Vector2(0.0f, 1.0f);
        }

        /// <summary>
        /// Each Vector2 corner goes through its explicit Vector4 conversion, and the map
        /// coordinates get the default unit-square layout.
        /// </summary>
        public RenderableQuad(Vector2 vertex0, Vector2 vertex1, Vector2 vertex2, Vector2 vertex3)
        {
            this.vertex0_ = (Vector4)vertex0;
            this.vertex1_ = (Vector4)vertex1;
            this.vertex2_ = (Vector4)vertex2;
            this.vertex3_ = (Vector4)vertex3;
            this.mapCoord0_ = new Vector2(0.0f, 0.0f);
            this.mapCoord1_ = new Vector2(1.0f, 0.0f);
            this.mapCoord2_ = new Vector2(1.0f, 1.0f);
            this.mapCoord3_ = new Vector2(0.0f, 1.0f);
        }

        /// <summary>
        /// Same as the Vector2 form, except the corners come from Vector3 through its explicit
        /// Vector4 conversion.
        /// </summary>
        public RenderableQuad(Vector3 vertex0, Vector3 vertex1, Vector3 vertex2, Vector3 vertex3)
        {
            this.vertex0_ = (Vector4)vertex0;
            this.vertex1_ = (Vector4)vertex1;
            this.vertex2_ = (Vector4)vertex2;
            this.vertex3_ = (Vector4)vertex3;
            this.mapCoord0_ = new Vector2(0.0f, 0.0f);
            this.mapCoord1_ = new Vector2(1.0f, 0.0f);
            this.mapCoord2_ = new Vector2(1.0f, 1.0f);
            this.mapCoord3_ = new Vector2(0.0f, 1.0f);
        }

        /// <summary>
        /// Stores the corners exactly as given, so any W value the caller set is kept; the map
        /// coordinates take the default layout.
        /// </summary>
        public RenderableQuad(Vector4 vertex0, Vector4 vertex1, Vector4 vertex2, Vector4 vertex3)
        {
            this.vertex0_ = vertex0;
            this.vertex1_ = vertex1;
            this.vertex2_ = vertex2;
            this.vertex3_ = vertex3;
            this.mapCoord0_ = new Vector2(0.0f, 0.0f);
            this.mapCoord1_ = new Vector2(1.0f, 0.0f);
            this.mapCoord2_ = new Vector2(1.0f, 1.0f);
            this.mapCoord3_ = new Vector2(0.0f, 1.0f);
        }

        /// <summary>
        /// Reads elements 0 to 3 only. A shorter array throws IndexOutOfRangeException, a null
        /// array throws NullReferenceException, and any extra elements are ignored.
        /// </summary>
        public RenderableQuad(Vector2[] vertices)
            : this(vertices[0], vertices[1], vertices[2], vertices[3])
        {
        }

        public RenderableQuad(Vector3[] vertices)
            : this(vertices[0], vertices[1], vertices[2], vertices[3])
        {
        }

        public RenderableQuad(Vector4[] vertices)
            : this(vertices[0], vertices[1], vertices[2], vertices[3])
        {
        }

        /// <summary>
        /// Takes explicit map coordinates instead of the default layout, pairing mapCoordN with
        /// vertexN.
        /// </summary>
        public RenderableQuad(Vector2 vertex0, Vector2 vertex1, Vector2 vertex2, Vector2 vertex3, Vector2 mapCoord0, Vector2 mapCoord1, Vector2 mapCoord2, Vector2 mapCoord3)
        {
            this.vertex0_ = (Vector4)vertex0;
            this.vertex1_ = (Vector4)vertex1;
            this.vertex2_ = (Vector4)vertex2;
            this.vertex3_ = (Vector4)vertex3;
            this.mapCoord0_ = mapCoord0;
            this.mapCoord1_ = mapCoord1;
            this.mapCoord2_ = mapCoord2;
            this.mapCoord3_ = mapCoord3;
        }

        public RenderableQuad(Vector3 vertex0, Vector3 vertex1, Vector3 vertex2, Vector3 vertex3, Vector2 mapCoord0, Vector2 mapCoord1, Vector2 mapCoord2, Vector2 mapCoord3)
        {
            this.vertex0_ = (Vector4)vertex0;
            this.vertex1_ = (Vector4)vertex1;
            this.vertex2_ = (Vector4)vertex2;
            this.vertex3_ = (Vector4)vertex3;
            this.mapCoord0_ = mapCoord0;
            this.mapCoord1_ = mapCoord1;
            this.mapCoord2_ = mapCoord2;
            this.mapCoord3_ = mapCoord3;
        }

        public RenderableQuad(Vector4 vertex0, Vector4 vertex1, Vector4 vertex2, Vector4 vertex3, Vector2 mapCoord0, Vector2 mapCoord1, Vector2 mapCoord2, Vector2 mapCoord3)
        {
            this.vertex0_ = vertex0;
            this.vertex1_ = vertex1;
            this.vertex2_ = vertex2;
            this.vertex3_ = vertex3;
            this.mapCoord0_ = mapCoord0;
            this.mapCoord1_ = mapCoord1;
            this.mapCoord2_ = mapCoord2;
            this.mapCoord3_ = mapCoord3;
        }

        /// <summary>
        /// Both arrays are read at indices 0 to 3, with the same bounds and null behaviour as the
        /// vertex-only array constructors.
        /// </summary>
        public RenderableQuad(Vector2[] vertices, Vector2[] mapCoords)
            : this(vertices[0], vertices[1], vertices[2], vertices[3], mapCoords[0], mapCoords[1], mapCoords[2], mapCoords[3])
        {
        }

        public RenderableQuad(Vector3[] vertices, Vector2[] mapCoords)
            : this(vertices[0], vertices[1], vertices[2], vertices[3], mapCoords[0], mapCoords[1], mapCoords[2], mapCoords[3])
        {
        }

        public RenderableQuad(Vector4[] vertices, Vector2[] mapCoords)
            : this(vertices[0], vertices[1], vertices[2], vertices[3], mapCoords[0], mapCoords[1], mapCoords[2], mapCoords[3])
        {
        }

        /// <summary>
        /// Compares all eight fields using the component types' own == operators. The result is
        /// true only when every corner and every map coordinate matches.
        /// </summary>
        public static bool operator ==(RenderableQuad lhs, RenderableQuad rhs)
        {
            return
                lhs.vertex0_ == rhs.vertex0_ &&
                lhs.vertex1_ == rhs.vertex1_ &&
                lhs.vertex2_ == rhs.vertex2_ &&
                lhs.vertex3_ == rhs.vertex3_ &&
                lhs.mapCoord0_ == rhs.mapCoord0_ &&
                lhs.mapCoord1_ == rhs.mapCoord1_ &&
                lhs.mapCoord2_ == rhs.mapCoord2_ &&
                lhs.mapCoord3_ == rhs.mapCoord3_;
        }

        /// <summary>
        /// Built as the negation of == by De Morgan's law, so a difference in any single field
        /// makes it true.
        /// </summary>
        public static bool operator !=(RenderableQuad lhs, RenderableQuad rhs)
        {
            return
                lhs.vertex0_ != rhs.vertex0_ ||
                lhs.vertex1_ != rhs.vertex1_ ||
                lhs.vertex2_ != rhs.vertex2_ ||
                lhs.vertex3_ != rhs.vertex3_ ||
                lhs.mapCoord0_ != rhs.mapCoord0_ ||
                lhs.mapCoord1_ != rhs.mapCoord1_ ||
                lhs.mapCoord2_ != rhs.mapCoord2_ ||
                lhs.mapCoord3_ != rhs.mapCoord3_;
        }

        /// <summary>
        /// Returns false for null or for any other type, including a boxed RenderableRectangle.
        /// Otherwise it applies the same field-by-field test as ==.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is RenderableQuad)
            {
                RenderableQuad otherStruct = (RenderableQuad)other;
                return
                    this.vertex0_ == otherStruct.vertex0_ &&
                    this.vertex1_ == otherStruct.vertex1_ &&
                    this.vertex2_ == otherStruct.vertex2_ &&
                    this.vertex3_ == otherStruct.vertex3_ &&
                    this.mapCoord0_ == otherStruct.mapCoord0_ &&
                    this.mapCoord1_ == otherStruct.mapCoord1_ &&
                    this.mapCoord2_ == otherStruct.mapCoord2_ &&
                    this.mapCoord3_ == otherStruct.mapCoord3_;
            }
            return false;
        }

        /// <summary>
        /// XOR-combines the eight field hashes, so equal quads always hash alike. XOR ignores
        /// order, so quads whose corners are merely reordered share a hash. For Empty, its four
        /// identical vertex hashes XOR to zero.
        /// </summary>
        public override int GetHashCode()
        {
            return
                vertex0_.GetHashCode() ^
                vertex1_.GetHashCode() ^
                vertex2_.GetHashCode() ^
                vertex3_.GetHashCode() ^
                mapCoord0_.GetHashCode() ^
                mapCoord1_.GetHashCode() ^
                mapCoord2_.GetHashCode() ^
                mapCoord3_.GetHashCode();
        }

        /// <summary>
        /// Prints the four vertices and then the four map coordinates, separated by single spaces,
        /// each in its own type's ToString form.
        /// </summary>
        public override string ToString()
        {
            return Str.Format("{0} {1} {2} {3} {4} {5} {6} {7}", vertex0_, vertex1_, vertex2_, vertex3_, mapCoord0_, mapCoord1_, mapCoord2_, mapCoord3_);
        }

        /// <summary>
        /// Copies the Quadrilateral's four corners in order. The constructor overload is chosen by
        /// the type of its Vertex properties, and the map coordinates get the default layout.
        /// </summary>
        public static RenderableQuad FromQuadrilateral(Quadrilateral quad)
        {
            return new RenderableQuad(quad.Vertex0, quad.Vertex1, quad.Vertex2, quad.Vertex3);
        }

        /// <summary>
        /// RenderableQuad is a struct, so setting this property on a copy, such as a value read out
        /// of a list, changes only that copy.
        /// </summary>
        public Vector4 Vertex0 { get { return vertex0_; } set { vertex0_ = value; } }

        public Vector4 Vertex1 { get { return vertex1_; } set { vertex1_ = value; } }

        public Vector4 Vertex2 { get { return vertex2_; } set { vertex2_ = value; } }

        public Vector4 Vertex3 { get { return vertex3_; } set { vertex3_ = value; } }

        /// <summary>
        /// Returns a new array on every call. Assigning into it does not change the quad; use
        /// SetVertices to write changes back.
        /// </summary>
        public Vector4[] GetVertices()
        {
            return new Vector4[] { vertex0_, vertex1_, vertex2_, vertex3_ };
        }

        /// <summary>
        /// Overwrites the four corners from elements 0 to 3 and leaves the map coordinates
        /// unchanged. The length and null rules match the array constructors.
        /// </summary>
        public void SetVertices(Vector2[] vertices)
        {
            vertex0_ = (Vector4)vertices[0];
            vertex1_ = (Vector4)vertices[1];
            vertex2_ = (Vector4)vertices[2];
            vertex3_ = (Vector4)vertices[3];
        }

        public void SetVertices(Vector3[] vertices)
        {
            vertex0_ = (Vector4)vertices[0];
            vertex1_ = (Vector4)vertices[1];
            vertex2_ = (Vector4)vertices[2];
            vertex3_ = (Vector4)vertices[3];
        }

        public void SetVertices(Vector4[] vertices)
        {
            vertex0_ = vertices[0];
            vertex1_ = vertices[1];
            vertex2_ = vertices[2];
            vertex3_ = vertices[3];
        }

        public Vector2 MapCoord0 { get { return mapCoord0_; } set { mapCoord0_ = value; } }

        public Vector2 MapCoord1 { get { return mapCoord1_; } set { mapCoord1_ = value; } }

        public Vector2 MapCoord2 { get { return mapCoord2_; } set { mapCoord2_ = value; } }

        public Vector2 MapCoord3 { get { return mapCoord3_; } set { mapCoord3_ = value; } }

        /// <summary>
        /// Returns a new array on every call, in corner order 0 to 3. Edits to it are not written
        /// back.
        /// </summary>
        public Vector2[] GetMapCoords()
        {
            return new Vector2[] { mapCoord0_, mapCoord1_, mapCoord2_, mapCoord3_ };
        }

        /// <summary>
        /// Replaces all four map coordinates from indices 0 to 3 and leaves the vertices alone.
        /// </summary>
        public void SetMapCoords(Vector2[] mapCoords)
        {
            mapCoord0_ = mapCoords[0];
            mapCoord1_ = mapCoords[1];
            mapCoord2_ = mapCoords[2];
            mapCoord3_ = mapCoords[3];
        }

        /// <summary>
        /// Swaps the map coordinates of corners 0↔3 and 1↔2, so for the Fullscreen layout the image
        /// turns upside down inside the same quad. The vertices and their winding stay. Calling
        /// Flip twice restores the original.
        /// </summary>
        public void Flip()
        {
            // A temporary holds corner 0 while corner 3 moves into it, and is then reused for the
            // swap of corners 1 and 2. Starting from the default layout, the result is
            // (0,1),(1,1),(1,0),(0,0).
            Vector2 temp2 = mapCoord0_;
            mapCoord0_ = mapCoord3_;
            mapCoord3_ = temp2;

            temp2 = mapCoord1_;
            mapCoord1_ = mapCoord2_;
            mapCoord2_ = temp2;
        }

        /// <summary>
        /// The quad arrives as a by-value copy, so the caller's value stays as it was and the
        /// flipped copy is returned.
        /// </summary>
        public static RenderableQuad Flip(RenderableQuad quad)
        {
            quad.Flip();
            return quad;
        }

        /// <summary>
        /// Applies the Vector4-by-Matrix4 *= operator to each corner in turn. The map coordinates
        /// are not touched.
        /// </summary>
        public void Transform(Matrix4 matrix)
        {
            vertex0_ *= matrix;
            vertex1_ *= matrix;
            vertex2_ *= matrix;
            vertex3_ *= matrix;
        }

        /// <summary>
        /// Works on the by-value copy and returns the transformed quad, leaving the argument
        /// unchanged.
        /// </summary>
        public static RenderableQuad Transform(RenderableQuad quad, Matrix4 matrix)
        {
            quad.Transform(matrix);
            return quad;
        }

        /// <summary>
        /// Each Color3 overload passes the struct and the colour by reference to its own numbered
        /// Intermediary entry point. Where a BlendMode is given, it is passed as its integer value.
        /// </summary>
        public void Render(Color3 color)
        {
            Intermediary.RenderableQuad_Render__SWIG_0(ref this, ref color);
        }

        public void Render(Color3 color, float opacity)
        {
            Intermediary.RenderableQuad_Render__SWIG_1(ref this, ref color, opacity);
        }

        public void Render(Color3 color, float opacity, BlendMode blendMode)
        {
            Intermediary.RenderableQuad_Render__SWIG_2(ref this, ref color, opacity, (int)blendMode);
        }

        /// <summary>
        /// The Renderer overloads add the pointer returned by Renderer.GetCPtr right after the
        /// struct. Overloads without a renderer pass no renderer argument at all.
        /// </summary>
        public void Render(Renderer renderer, Color3 color)
        {
            Intermediary.RenderableQuad_Render__SWIG_3(ref this, Renderer.GetCPtr(renderer), ref color);
        }

        public void Render(Renderer renderer, Color3 color, float opacity)
        {
            Intermediary.RenderableQuad_Render__SWIG_4(ref this, Renderer.GetCPtr(renderer), ref color, opacity);
        }

        public void Render(Renderer renderer, Color3 color, float opacity, BlendMode blendMode)
        {
            Intermediary.RenderableQuad_Render__SWIG_5(ref this, Renderer.GetCPtr(renderer), ref color, opacity, (int)blendMode);
        }

        /// <summary>
        /// The Map overloads add Map.GetCPtr(colorMap) after opacity. The longer forms then append
        /// alphaThreshold and alphaToCoverage unchanged.
        /// </summary>
        public void Render(Color3 color, float opacity, Map colorMap)
        {
            Intermediary.RenderableQuad_Render__SWIG_6(ref this, ref color, opacity, Map.GetCPtr(colorMap));
        }

        public void Render(Color3 color, float opacity, Map colorMap, BlendMode blendMode)
        {
            Intermediary.RenderableQuad_Render__SWIG_7(ref this, ref color, opacity, Map.GetCPtr(colorMap), (int)blendMode);
        }

        public void Render(Color3 color, float opacity, Map colorMap, BlendMode blendMode, float alphaThreshold)
        {
            Intermediary.RenderableQuad_Render__SWIG_8(ref this, ref color, opacity, Map.GetCPtr(colorMap), (int)blendMode, alphaThreshold);
        }

        public void Render(Color3 color, float opacity, Map colorMap, BlendMode blendMode, float alphaThreshold, bool alphaToCoverage)
        {
            Intermediary.RenderableQuad_Render__SWIG_9(ref this, ref color, opacity, Map.GetCPtr(colorMap), (int)blendMode, alphaThreshold, alphaToCoverage);
        }

        public void Render(Renderer renderer, Color3 color, float opacity, Map colorMap)
        {
            Intermediary.RenderableQuad_Render__SWIG_10(ref this, Renderer.GetCPtr(renderer), ref color, opacity, Map.GetCPtr(colorMap));
        }

        public void Render(Renderer renderer, Color3 color, float opacity, Map colorMap, BlendMode blendMode)
        {
            Intermediary.RenderableQuad_Render__SWIG_11(ref this, Renderer.GetCPtr(renderer), ref color, opacity, Map.GetCPtr(colorMap), (int)blendMode);
        }

        public void Render(Renderer renderer, Color3 color, float opacity, Map colorMap, BlendMode blendMode, float alphaThreshold)
        {
            Intermediary.RenderableQuad_Render__SWIG_12(ref this, Renderer.GetCPtr(renderer), ref color, opacity, Map.GetCPtr(colorMap), (int)blendMode, alphaThreshold);
        }

        public void Render(Renderer renderer, Color3 color, float opacity, Map colorMap, BlendMode blendMode, float alphaThreshold, bool alphaToCoverage)
        {
            Intermediary.RenderableQuad_Render__SWIG_13(ref this, Renderer.GetCPtr(renderer), ref color, opacity, Map.GetCPtr(colorMap), (int)blendMode, alphaThreshold, alphaToCoverage);
        }

        /// <summary>
        /// The Shader overloads take no colour, opacity or blend mode. They pass only the quad, the
        /// shader pointer and, in the next overload, the renderer pointer.
        /// </summary>
        public void Render(Shader shader)
        {
            Intermediary.RenderableQuad_Render__SWIG_14(ref this, Shader.GetCPtr(shader));
        }

        public void Render(Renderer renderer, Shader shader)
        {
            Intermediary.RenderableQuad_Render__SWIG_15(ref this, Renderer.GetCPtr(renderer), Shader.GetCPtr(shader));
        }

        /// <summary>
        /// Every Color4 overload casts the colour to Color3 for its RGB part, passes color.A as
        /// opacity, and forwards the rest unchanged. For example, a colour with A of 0.5 renders
        /// through the Color3 overload with opacity 0.5.
        /// </summary>
        public void Render(Color4 color)
        {
            Render((Color3)color, color.A);
        }

        public void Render(Color4 color, BlendMode blendMode)
        {
            Render((Color3)color, color.A, blendMode);
        }

        /// <summary>
        /// The Color4 forms that take a renderer first forward to the matching Color3 overloads in
        /// the same way.
        /// </summary>
        public void Render(Renderer renderer, Color4 color)
        {
            Render(renderer, (Color3)color, color.A);
        }

        public void Render(Renderer renderer, Color4 color, BlendMode blendMode)
        {
            Render(renderer, (Color3)color, color.A, blendMode);
        }

        /// <summary>
        /// The Map-taking Color4 forms keep their argument order after the inserted opacity, so
        /// colorMap follows color.A.
        /// </summary>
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
        /// The longest Color4 form forwards all seven arguments, including alphaToCoverage, to the
        /// matching Color3 overload.
        /// </summary>
        public void Render(Renderer renderer, Color4 color, Map colorMap, BlendMode blendMode, float alphaThreshold, bool alphaToCoverage)
        {
            Render(renderer, (Color3)color, color.A, colorMap, blendMode, alphaThreshold, alphaToCoverage);
        }
    }
}
