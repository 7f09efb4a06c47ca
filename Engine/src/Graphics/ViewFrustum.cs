/*
 * Represents a view volume as an origin, a 3x3 basis, left/right/bottom/top extents, near/far
 * depths and a projection kind, all kept in plain fields that the constructors and setters write
 * without checks. The constructors derive the four side extents from field-of-view angles or from
 * a zoom factor and aspect ratio. Every query (projection matrix, vertices, half-spaces, bounding
 * shapes, ray and containment tests) reads those same fields and branches on whether the
 * projection is Orthographic. In the perspective branches the side extents lie on the near plane
 * and are scaled by far/near to reach the far plane. Two private helpers map normalized -1..+1
 * coordinates to and from the extents, and Crop, Project, Unproject, RayThru and SegmentThru all
 * go through them.
 */
using System;
using System.Text.RegularExpressions;
using System.ComponentModel;
using Engine.Math;

namespace Engine.Graphics
{
    /// <summary>
    /// View frustum, usually defined by a camera.
    /// </summary>
    [TypeConverter(typeof(ValueTypeConverter))]
    public struct ViewFrustum: IFormattable
    {
        /// <summary>
        /// Empty view frustum.
        /// </summary>
        public static readonly ViewFrustum Empty = new ViewFrustum( Vector3.Zero, Matrix3.Identity, 0, 0, 0, 0, 0, 0, Projection.Perspective );

        /// <summary>
        /// Constructor.
        /// </summary>
        public ViewFrustum( Vector3 origin, Matrix3 basis, float left, float right, float bottom, float top, float near, float far, Projection projection )
        {
            // Stores every value as given. Nothing orders the extents, so left >= right, bottom >=
            // top or near >= far simply make IsEmpty true.
            origin_ = origin;
            basis_ = basis;
            left_ = left;
            right_ = right;
            bottom_ = bottom;
            top_ = top;
            near_ = near;
            far_ = far;
            projection_ = projection;
        }

        /// <summary>
        /// Construct a view frustum given its origin, orientation, field of view angles, near-clip distance, and far-clip distance.
        /// </summary>
        public ViewFrustum( Vector3 origin, Matrix3 basis, Vector2 fov, float near, float far, Projection projection )
        {
            // For Orthographic, fov holds full widths that are halved into symmetric extents; fov
            // (4, 2) gives left -2, right 2, bottom -1, top 1. Otherwise fov holds angles in
            // radians, because Math.Tan takes radians, and each half-angle is projected onto the
            // near plane. With near 1 and fov.X = pi/2, tan(pi/4) = 1 gives left -1 and right 1.
            // FieldOfView performs the inverse calculation.
            origin_ = origin;
            basis_ = basis;
            if( projection == Projection.Orthographic ) {
                left_ = -fov.X * 0.5f;
                right_ = fov.X * 0.5f;
                bottom_ = -fov.Y * 0.5f;
                top_ = fov.Y * 0.5f;
            }
            else {
                left_ = -near * (float)System.Math.Tan( fov.X * 0.5f );
                right_ = near * (float)System.Math.Tan( fov.X * 0.5f );
                bottom_ = -near * (float)System.Math.Tan( fov.Y * 0.5f );
                top_ = near * (float)System.Math.Tan( fov.Y * 0.5f );
            }
            near_ = near;
            far_ = far;
            projection_ = projection;
        }

        /// <summary>
        /// Construct a view frustum given its origin, orientation, zoom factor, horizontal-to-vertical aspect ratio, near-clip distance, and far-clip distance.
        /// </summary>
        public ViewFrustum( Vector3 origin, Matrix3 basis, float zoom, float aspect, float near, float far, Projection projection )
        {
            // For Orthographic, the half height is 1/zoom and the half width is aspect/zoom; zoom
            // 2 with aspect 1.5 gives -0.75..0.75 by -0.5..0.5. The perspective branch scales the
            // same values by near, so near 0.1 gives a half height of 0.05. ZoomFactor reverses
            // this: 2 * 0.1 / 0.1 = 2. A zoom of zero divides by zero and yields infinite float
            // extents.
            origin_ = origin;
            basis_ = basis;
            if( projection == Projection.Orthographic ) {
                left_ = -aspect / zoom;
                right_ = aspect / zoom;
                bottom_ = -1 / zoom;
                top_ = 1 / zoom;
            }
            else {
                left_ = -aspect * near / zoom;
                right_ = aspect * near / zoom;
                bottom_ = -near / zoom;
                top_ = near / zoom;
            }
            near_ = near;
            far_ = far;
            projection_ = projection;
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        public static bool operator ==( ViewFrustum lhs, ViewFrustum rhs )
        {
            // Compares every field exactly, with no tolerance, so two frusta built by different
            // arithmetic paths can differ in the last float bit and compare unequal.
            return lhs.origin_ == rhs.origin_ && lhs.basis_ == rhs.basis_ && lhs.left_ == rhs.left_ && lhs.right_ == rhs.right_ && lhs.bottom_ == rhs.bottom_ && lhs.top_ == rhs.top_ && lhs.near_ == rhs.near_ && lhs.far_ == rhs.far_ && lhs.projection_ == rhs.projection_;
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        public static bool operator !=( ViewFrustum lhs, ViewFrustum rhs )
        {
            // Field-wise negation of ==, so the two operators always give opposite results for the
            // same pair.
            return lhs.origin_ != rhs.origin_ || lhs.basis_ != rhs.basis_ || lhs.left_ != rhs.left_ || lhs.right_ != rhs.right_ || lhs.bottom_ != rhs.bottom_ || lhs.top_ != rhs.top_ || lhs.near_ != rhs.near_ || lhs.far_ != rhs.far_ || lhs.projection_ != rhs.projection_;
        }

        /// <summary>
        /// Test for equality with another object.
        /// </summary>
        public override bool Equals( object other )
        {
            // Uses the same exact field comparisons as ==; any boxed value of another type returns
            // false.
            if( other is ViewFrustum ) {
                ViewFrustum o = ((ViewFrustum)other);
                return origin_ == o.origin_ && basis_ == o.basis_ && left_ == o.left_ && right_ == o.right_ && bottom_ == o.bottom_ && top_ == o.top_ && near_ == o.near_ && far_ == o.far_ && projection_ == o.projection_;
            }
            return false;
        }

        /// <summary>
        /// Get a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of the field hashes; equal fields give equal hashes, which keeps this consistent
            // with Equals.
            return origin_.GetHashCode() ^ basis_.GetHashCode() ^ left_.GetHashCode() ^ right_.GetHashCode() ^ bottom_.GetHashCode() ^ top_.GetHashCode() ^ near_.GetHashCode() ^ far_.GetHashCode() ^ projection_.GetHashCode();
        }

        /// <summary>
        /// Convert to a string.
        /// </summary>
        public override string ToString()
        {
            // Writes the nine parts separated by single spaces and formats the floats with the
            // current culture. The projection is written by its enum name so that Parse can read
            // it back with Enum.Parse.
            return string.Format( "{0} {1} {2} {3} {4} {5} {6} {7} {8}", origin_, basis_, left_, right_, bottom_, top_, near_, far_, projection_.ToString() );
        }

        /// <summary>
        /// Convert to a string.
        /// </summary>
        public string ToString( IFormatProvider provider )
        {
            // Same layout, with every float part formatted through provider.
            return string.Format( provider, "{0} {1} {2} {3} {4} {5} {6} {7} {8}", origin_, basis_, left_, right_, bottom_, top_, near_, far_, projection_.ToString() );
        }

        /// <summary>
        /// Convert to a string.
        /// </summary>
        public string ToString( string format )
        {
            // The format string applies to each numeric part only; the projection is always
            // written by name.
            return string.Format( "{0} {1} {2} {3} {4} {5} {6} {7} {8}", origin_.ToString( format ), basis_.ToString( format ), left_.ToString( format ), right_.ToString( format ), bottom_.ToString( format ), top_.ToString( format ), near_.ToString( format ), far_.ToString( format ), projection_.ToString() );
        }

        /// <summary>
        /// Convert to a string.
        /// </summary>
        public string ToString( string format, IFormatProvider provider )
        {
            // Combines the format and the provider for each numeric part; the projection is still
            // written by its plain enum name.
            return string.Format( provider, "{0} {1} {2} {3} {4} {5} {6} {7} {8}", origin_.ToString( format, provider ), basis_.ToString( format, provider ), left_.ToString( format, provider ), right_.ToString( format, provider ), bottom_.ToString( format, provider ), top_.ToString( format, provider ), near_.ToString( format, provider ), far_.ToString( format, provider ), projection_.ToString() );
        }

        /// <summary>
        /// Parse a view frustum from its string representation.
        /// </summary>
        public static ViewFrustum Parse( string str )
        {
            // A null string throws before any matching; the other failures surface as
            // FormatException or as errors from float.Parse and Enum.Parse.
            if( str == null ) {
                throw new ArgumentNullException( "str" );
            }

            // Nineteen named groups separated by eighteen literal spaces: three for the origin,
            // nine for the basis, six extents and the projection name. With exactly eighteen
            // single spaces, each group captures one token. Extra spaces let the greedy early
            // groups absorb more text, and adjacent spaces produce an empty capture; float.Parse
            // then rejects the token.
            Regex regex = new Regex( @"(?<a>.*) (?<b>.*) (?<c>.*) (?<d>.*) (?<e>.*) (?<f>.*) (?<g>.*) (?<h>.*) (?<i>.*) (?<j>.*) (?<k>.*) (?<l>.*) (?<m>.*) (?<n>.*) (?<o>.*) (?<p>.*) (?<q>.*) (?<r>.*) (?<s>.*)", RegexOptions.None );
            Match match = regex.Match( str );
            // match.Result("${x}") returns the text captured by group x. The floats here are
            // parsed with the current culture, so the text must match what the culture-dependent
            // ToString() wrote.
            if( match.Success ) {
                return new ViewFrustum(
                    new Vector3(
                        float.Parse( match.Result( "${a}" ) ),
                        float.Parse( match.Result( "${b}" ) ),
                        float.Parse( match.Result( "${c}" ) )
                    ),
                    new Matrix3(
                        float.Parse( match.Result( "${d}" ) ),
                        float.Parse( match.Result( "${e}" ) ),
                        float.Parse( match.Result( "${f}" ) ),
                        float.Parse( match.Result( "${g}" ) ),
                        float.Parse( match.Result( "${h}" ) ),
                        float.Parse( match.Result( "${i}" ) ),
                        float.Parse( match.Result( "${j}" ) ),
                        float.Parse( match.Result( "${k}" ) ),
                        float.Parse( match.Result( "${l}" ) )
                    ),
                    float.Parse( match.Result( "${m}" ) ),
                    float.Parse( match.Result( "${n}" ) ),
                    float.Parse( match.Result( "${o}" ) ),
                    float.Parse( match.Result( "${p}" ) ),
                    float.Parse( match.Result( "${q}" ) ),
                    float.Parse( match.Result( "${r}" ) ),
                    (Projection)( Enum.Parse( typeof( Projection ), match.Result( "${s}" ) ) )
                );
            }
            // Reached when the string contains fewer than eighteen spaces, so the pattern cannot
            // match.
            throw new FormatException();
        }

        /// <summary>
        /// Parse a view frustum from its string representation.
        /// </summary>
        public static ViewFrustum Parse( string str, IFormatProvider provider )
        {
            if( str == null ) {
                throw new ArgumentNullException( "str" );
            }

            // Matches the same pattern as the culture-free overload. Only the float parsing goes
            // through provider; the projection name is parsed independently of culture.
            Regex regex = new Regex( @"(?<a>.*) (?<b>.*) (?<c>.*) (?<d>.*) (?<e>.*) (?<f>.*) (?<g>.*) (?<h>.*) (?<i>.*) (?<j>.*) (?<k>.*) (?<l>.*) (?<m>.*) (?<n>.*) (?<o>.*) (?<p>.*) (?<q>.*) (?<r>.*) (?<s>.*)", RegexOptions.None );
            Match match = regex.Match( str );
            if( match.Success ) {
                return new ViewFrustum(
                    new Vector3(
                        float.Parse( match.Result( "${a}" ), provider ),
                        float.Parse( match.Result( "${b}" ), provider ),
                        float.Parse( match.Result( "${c}" ), provider )
                    ),
                    new Matrix3(
                        float.Parse( match.Result( "${d}" ), provider ),
                        float.Parse( match.Result( "${e}" ), provider ),
                        float.Parse( match.Result( "${f}" ), provider ),
                        float.Parse( match.Result( "${g}" ), provider ),
                        float.Parse( match.Result( "${h}" ), provider ),
                        float.Parse( match.Result( "${i}" ), provider ),
                        float.Parse( match.Result( "${j}" ), provider ),
                        float.Parse( match.Result( "${k}" ), provider ),
                        float.Parse( match.Result( "${l}" ), provider )
                    ),
                    float.Parse( match.Result( "${m}" ), provider ),
                    float.Parse( match.Result( "${n}" ), provider ),
                    float.Parse( match.Result( "${o}" ), provider ),
                    float.Parse( match.Result( "${p}" ), provider ),
                    float.Parse( match.Result( "${q}" ), provider ),
                    float.Parse( match.Result( "${r}" ), provider ),
                    (Projection)( Enum.Parse( typeof( Projection ), match.Result( "${s}" ) ) )
                );
            }
            // Reached when the pattern does not match, just as in the other Parse.
            throw new FormatException();
        }

        /// <summary>
        /// Get an orthographic view frustum from an axis-aligned box.
        /// </summary>
        public static ViewFrustum FromAxisAlignedBox( AxisAlignedBox box )
        {
            // Puts the origin at the box center and uses the half-dimensions as symmetric extents
            // on all three axes, so near is negative and the depth range straddles the origin.
            // Half-dimensions (1, 2, 3) give x -1..1, y -2..2 and z -3..3.
            return new ViewFrustum( box.Center, Matrix3.Identity, -box.HalfDimensions.X, box.HalfDimensions.X, -box.HalfDimensions.Y, box.HalfDimensions.Y, -box.HalfDimensions.Z, box.HalfDimensions.Z, Projection.Orthographic );
        }

        /// <summary>
        /// Get an orthographic view frustum from a parameterized box.
        /// </summary>
        public static ViewFrustum FromBox( Box box )
        {
            // Same mapping as FromAxisAlignedBox, but keeps the box's own basis as the
            // orientation.
            return new ViewFrustum( box.Center, box.Basis, -box.HalfDimensions.X, box.HalfDimensions.X, -box.HalfDimensions.Y, box.HalfDimensions.Y, -box.HalfDimensions.Z, box.HalfDimensions.Z, Projection.Orthographic );
        }

        /// <summary>
        /// Get a perpsective view frustum from a frustum.
        /// </summary>
        public static ViewFrustum FromFrustum( Frustum frustum )
        {
            // Copies the frustum's half-dimensions directly as the side extents and its MinDepth
            // and MaxDepth as near and far, so those half-dimensions are read as near-plane
            // extents by every perspective calculation here.
            return new ViewFrustum( frustum.Origin, frustum.Basis, -frustum.HalfDimensions.X, frustum.HalfDimensions.X, -frustum.HalfDimensions.Y, frustum.HalfDimensions.Y, frustum.MinDepth, frustum.MaxDepth, Projection.Perspective );
        }

        /// <summary>
        /// Convert to a convex polyhedron.
        /// </summary>
        ConvexPolyhedron ToConvexPolyhedron()
        {
            // Sets the polyhedron's half-space count before indexing, then copies the five or six
            // half-spaces in GetHalfSpaces order.
            ConvexPolyhedron result = new ConvexPolyhedron();
            HalfSpace[] hs = GetHalfSpaces();
            result.HalfSpaces.Count = hs.Length;
            for( int i = 0; i < hs.Length; ++i ) {
                result.HalfSpaces[i] = hs[i];
            }
            return result;
        }

        /// <summary>
        /// Whether the view frustum is empty.
        /// </summary>
        [Browsable( false )]
        public bool IsEmpty
        {
            get
            {
                // True when any axis has zero or negative span; Empty, with all extents zero,
                // reports true. A NaN extent makes every comparison false and reports non-empty.
                return left_ >= right_ || bottom_ >= top_ || near_ >= far_;
            }
        }

        /// <summary>
        /// Origin.
        /// </summary>
        public Vector3 Origin
        {
            get
            {
                return origin_;
            }
            set
            {
                origin_ = value;
            }
        }

        /// <summary>
        /// Basis.
        /// </summary>
        public Matrix3 Basis
        {
            get
            {
                return basis_;
            }
            set
            {
                basis_ = value;
            }
        }

        /// <summary>
        /// Left extent.
        /// </summary>
        public float Left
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

        /// <summary>
        /// Right extent.
        /// </summary>
        public float Right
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

        /// <summary>
        /// Width.
        /// </summary>
        [Browsable( false )]
        public float Width
        {
            get
            {
                // Width is the span between the extents and may be off-center.
                return right_ - left_;
            }
            set
            {
                // Setting Width recenters horizontally and discards any offset: extents -1..3
                // (width 4), set back to 4, become -2..2.
                left_ = -value * 0.5f;
                right_ = value * 0.5f;
            }
        }

        /// <summary>
        /// Bottom extent.
        /// </summary>
        public float Bottom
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
        /// <summary>
        /// Top extent.
        /// </summary>
        public float Top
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

        /// <summary>
        /// Height.
        /// </summary>
        [Browsable( false )]
        public float Height
        {
            get
            {
                return top_ - bottom_;
            }
            set
            {
                // Like Width, this recenters vertically and makes bottom equal to -top.
                bottom_ = -value * 0.5f;
                top_ = value * 0.5f;
            }
        }

        /// <summary>
        /// Near extent.
        /// </summary>
        public float Near
        {
            get
            {
                return near_;
            }
            set
            {
                // Only near_ changes. In perspective the side extents stay fixed, so the field of
                // view returned by FieldOfView widens as near shrinks.
                near_ = value;
            }
        }

        /// <summary>
        /// Far extent.
        /// </summary>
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
        /// Projection.
        /// </summary>
        public Projection Projection
        {
            get
            {
                return projection_;
            }
            set
            {
                projection_ = value;
            }
        }

        /// <summary>
        /// Whether horizontally opposing edges, and vertically opposing edges, are symmetric.
        /// </summary>
        [Browsable( false )]
        public bool IsSymmetric
        {
            get
            {
                // Exact float test; GetProjectionMatrix and the circumscribed sphere, cone and
                // open cone take their symmetric branch only when this holds. Crop with an
                // off-center rectangle usually makes it false.
                return -left_ == right_ && -bottom_ == top_;
            }
        }

        /// <summary>
        /// Field of view.
        /// </summary>
        [Browsable( false )]
        public Vector2 FieldOfView
        {
            get
            {
                // For Orthographic, returns the full width and height in view units rather than
                // angles.
                if( projection_ == Projection.Orthographic ) {
                    return new Vector2( right_ - left_, top_ - bottom_ );
                }
                else {
                    // Returns, in radians, the angle between the rays from the origin to opposite
                    // near-plane edges. With near 1, left -1 and right 1: atan2(1, 1) - atan2(-1,
                    // 1) = pi/4 + pi/4 = pi/2, which is the angle the fov constructor took. It
                    // works for off-center extents too.
                    return new Vector2( (float)System.Math.Atan2( (double)right_, (double)near_ ) - (float)System.Math.Atan2( (double)left_, (double)near_ ), (float)System.Math.Atan2( (double)top_, (double)near_ ) - (float)System.Math.Atan2( (double)bottom_, (double)near_ ) );
                }
            }
        }

        /// <summary>
        /// Zoom factor.
        /// </summary>
        [Browsable( false )]
        public float ZoomFactor
        {
            get
            {
                // Inverse of the zoom constructor, using the height only: orthographic 2/height,
                // perspective 2*near/height. A zero height yields an infinite or NaN float.
                return projection_ == Projection.Orthographic ?
                    2 / ( top_ - bottom_ ) :
                    2 * near_ / ( top_ - bottom_ );
            }
        }

        /// <summary>
        /// Horizontal-to-vertical aspect ratio.
        /// </summary>
        [Browsable( false )]
        public float AspectRatio
        {
            get
            {
                // Width divided by height; extents -0.75..0.75 by -0.5..0.5 give 1.5.
                return ( right_ - left_ ) / ( top_ - bottom_ );
            }
        }

        /// <summary>
        /// View transformation.
        /// </summary>
        [Browsable( false )]
        public AffineTransform ViewTransformation
        {
            get
            {
                // Passes the basis entries in transposed order. Points are row vectors multiplied
                // by the basis (see TransformPointFromViewSpace), so the transpose inverts the
                // rotation when the basis is orthonormal.
                AffineTransform result = new AffineTransform(
                    basis_.M00, basis_.M10, basis_.M20,
                    basis_.M01, basis_.M11, basis_.M21,
                    basis_.M02, basis_.M12, basis_.M22,
                    0, 0, 0
                );
                // Translates by the negated origin after rotation so that the frustum origin maps
                // to zero. The result is the inverse of InverseViewTransformation only when the
                // basis is orthonormal.
                result.Origin = -( origin_ * result.Basis );
                return result;
            }
        }

        /// <summary>
        /// Inverse view transformation.
        /// </summary>
        [Browsable( false )]
        public AffineTransform InverseViewTransformation
        {
            get
            {
                // Maps view space to world space, the same mapping as TransformPointFromViewSpace.
                return new AffineTransform( basis_, origin_ );
            }
        }

        /// <summary>
        /// Get projection matrix.
        /// </summary>
        public Matrix4 GetProjectionMatrix( bool positiveOnlyDepthRange )
        {
            // Builds a row-vector matrix whose translation sits in the last row.
            // positiveOnlyDepthRange maps near..far to 0..1 instead of -1..1.
            float x_scale, y_scale, z_scale, z_off, x_off, y_off;

            if( projection_ == Projection.Orthographic ) {
                x_scale = 2 / ( right_ - left_ );
                y_scale = 2 / ( top_ - bottom_ );
                // With near 1 and far 3 in the positive range, z_scale is 0.5 and z_off is -0.5,
                // so z = 1 maps to 0 and z = 3 maps to 1. In the other range, z_scale is 1 and
                // z_off is -2, giving -1 and 1.
                z_scale = positiveOnlyDepthRange ? 1 / ( far_ - near_ ) : 2 / ( far_ - near_ );
                z_off = positiveOnlyDepthRange ? near_ / ( near_ - far_ ) : ( near_ + far_ ) / ( near_ - far_ );

                if( IsSymmetric ) {
                    return new Matrix4( x_scale, 0, 0, 0, 0, y_scale, 0, 0, 0, 0, z_scale, 0, 0, 0, z_off, 1 );
                }

                // The offsets recenter off-center extents: with left 0 and right 2, x_scale is 1
                // and x_off is 2 / -2 = -1, so x = 0 maps to -1 and x = 2 maps to 1.
                x_off = ( left_ + right_ ) / ( left_ - right_ );
                y_off = ( bottom_ + top_ ) / ( bottom_ - top_ );
                return new Matrix4( x_scale, 0, 0, 0, 0, y_scale, 0, 0, 0, 0, z_scale, 0, x_off, y_off, z_off, 1 );
            }

            // The perspective matrix has 1 in row 2, column 3 and 0 in the final entry, so w
            // equals the view-space z and the later divide by w performs the perspective scaling.
            x_scale = 2 * near_ / ( right_ - left_ );
            y_scale = 2 * near_ / ( top_ - bottom_ );
            z_scale = 1;
            // These defaults handle an infinite far plane. The positive range gives (z - near)/z,
            // which is 0 at near and tends to 1 as z grows; the other range gives (z - 2near)/z,
            // which runs from -1 to 1.
            z_off = positiveOnlyDepthRange ? -near_ : -2 * near_;

            // A far value of float.MaxValue or more is treated as infinite; GetHalfSpaces applies
            // the same test to drop the far plane.
            if( far_ < float.MaxValue ) {
                // With near 1 and far 3 in the positive range, z_scale is 1.5 and z_off is -1.5: z
                // = 1 gives (1.5 - 1.5)/1 = 0, and z = 3 gives (4.5 - 1.5)/3 = 1.
                z_scale = positiveOnlyDepthRange ? far_ / ( far_ - near_ ) : ( far_ + near_ ) / ( far_ - near_ );
                z_off = positiveOnlyDepthRange ? ( near_ * far_ / ( near_ - far_ ) ) : ( 2 * near_ * far_ / ( near_ - far_ ) );
            }

            if( IsSymmetric ) {
                return new Matrix4( x_scale, 0, 0, 0, 0, y_scale, 0, 0, 0, 0, z_scale, 1, 0, 0, z_off, 0 );
            }

            // The perspective offsets go in the z row, so they are multiplied by z and become
            // constant shifts after the divide by w. With left 0, right 2 and near 1, x = 0 at z =
            // 1 gives (0 - 1)/1 = -1.
            x_off = ( left_ + right_ ) / ( left_ - right_ );
            y_off = ( bottom_ + top_ ) / ( bottom_ - top_ );
            return new Matrix4( x_scale, 0, 0, 0, 0, y_scale, 0, 0, x_off, y_off, z_scale, 1, 0, 0, z_off, 0 );
        }

        /// <summary>
        /// Get view-projection matrix.
        /// </summary>
        public Matrix4 GetViewProjectionMatrix( bool positiveOnlyDepthRange )
        {
            // The view matrix comes first so that a row vector enters view space before
            // projection. The result inherits the orthonormal-basis requirement of
            // ViewTransformation.
            return (Matrix4)ViewTransformation * GetProjectionMatrix( positiveOnlyDepthRange );
        }

        /// <summary>
        /// Get the vertices, ordered near plane then far plane, bottom-left then bottom-right then top-left then top-right.
        /// </summary>
        public Vector3[] GetVertices()
        {
            // Box corners in view space are moved to world space with the same transform as
            // InverseViewTransformation.
            if( projection_ == Projection.Orthographic ) {
                AffineTransform transform = new AffineTransform( basis_, origin_ );
                return new Vector3[]{
                    Vector3.Transform( new Vector3( left_, bottom_, near_ ), transform ),
                    Vector3.Transform( new Vector3( right_, bottom_, near_ ), transform ),
                    Vector3.Transform( new Vector3( left_, top_, near_ ), transform ),
                    Vector3.Transform( new Vector3( right_, top_, near_ ), transform ),
                    Vector3.Transform( new Vector3( left_, bottom_, far_ ), transform ),
                    Vector3.Transform( new Vector3( right_, bottom_, far_ ), transform ),
                    Vector3.Transform( new Vector3( left_, top_, far_ ), transform ),
                    Vector3.Transform( new Vector3( right_, top_, far_ ), transform )
                };
            }

            AffineTransform transform2 = new AffineTransform( basis_, origin_ );
            // The side extents lie on the near plane, so far corners are scaled by far/near: with
            // near 1, far 10 and left -1, the far-left x is -10. A zero near gives infinite far
            // corners.
            float focallessScale = far_ / near_;

            return new Vector3[]{
                Vector3.Transform( new Vector3( left_, bottom_, near_ ), transform2 ),
                Vector3.Transform( new Vector3( right_, bottom_, near_ ), transform2 ),
                Vector3.Transform( new Vector3( left_, top_, near_ ), transform2 ),
                Vector3.Transform( new Vector3( right_, top_, near_ ), transform2 ),
                Vector3.Transform( new Vector3( left_ * focallessScale, bottom_ * focallessScale, far_ ), transform2 ),
                Vector3.Transform( new Vector3( right_ * focallessScale, bottom_ * focallessScale, far_ ), transform2 ),
                Vector3.Transform( new Vector3( left_ * focallessScale, top_ * focallessScale, far_ ), transform2 ),
                Vector3.Transform( new Vector3( right_ * focallessScale, top_ * focallessScale, far_ ), transform2 )
            };
        }

        /// <summary>
        /// Get the half-spaces of the frustum.
        /// </summary>
        public HalfSpace[] GetHalfSpaces()
        {
            // Each axis bound uses the negated basis row for its lower extent and the row itself
            // for its upper extent, anchored at the origin plus extent times that row. The result
            // is ordered left, right, bottom, top, near, far.
            if( projection_ == Projection.Orthographic ) {
                return new HalfSpace[]{
                    new HalfSpace( -basis_[ 0 ], left_ * basis_[ 0 ] + origin_ ),
                    new HalfSpace( basis_[ 0 ], right_ * basis_[ 0 ] + origin_ ),
                    new HalfSpace( -basis_[ 1 ], bottom_ * basis_[ 1 ] + origin_ ),
                    new HalfSpace( basis_[ 1 ], top_ * basis_[ 1 ] + origin_ ),
                    new HalfSpace( -basis_[ 2 ], near_ * basis_[ 2 ] + origin_ ),
                    new HalfSpace( basis_[ 2 ], far_ * basis_[ 2 ] + origin_ )
                };
            }

            // The side planes pass through the apex (origin_) and two adjacent near-plane corners,
            // so they also bound the far part of the frustum.
            AffineTransform transform = new AffineTransform( basis_, origin_ );
            Vector3 lb = Vector3.Transform( new Vector3( left_, bottom_, near_ ), transform );
            Vector3 rb = Vector3.Transform( new Vector3( right_, bottom_, near_ ), transform );
            Vector3 lt = Vector3.Transform( new Vector3( left_, top_, near_ ), transform );
            Vector3 rt = Vector3.Transform( new Vector3( right_, top_, near_ ), transform );

            // Only five half-spaces are produced when far is infinite, as in GetProjectionMatrix;
            // callers loop over Length and so handle both sizes.
            HalfSpace[] result = new HalfSpace[far_ < float.MaxValue ? 6 : 5];

            // A negative determinant means a mirrored basis, which reverses the winding of every
            // corner triangle; swapping the last two vertices keeps each side plane facing the
            // same way relative to the volume.
            bool flip = basis_.Determinant < 0;
            result[ 0 ] = flip ? HalfSpace.FromTriangle( origin_, lt, lb ) : HalfSpace.FromTriangle( origin_, lb, lt );
            result[ 1 ] = flip ? HalfSpace.FromTriangle( origin_, rb, rt ) : HalfSpace.FromTriangle( origin_, rt, rb );
            result[ 2 ] = flip ? HalfSpace.FromTriangle( origin_, lb, rb ) : HalfSpace.FromTriangle( origin_, rb, lb );
            result[ 3 ] = flip ? HalfSpace.FromTriangle( origin_, rt, lt ) : HalfSpace.FromTriangle( origin_, lt, rt );
            // The near plane uses the negated depth axis, matching the orthographic near plane.
            result[ 4 ] = new HalfSpace( -basis_[ 2 ], near_ * basis_[ 2 ] + origin_ );

            if( result.Length == 6 ) {
                result[ 5 ] = new HalfSpace( basis_[ 2 ], far_ * basis_[ 2 ] + origin_ );
            }
            
            return result;
        }

        /// <summary>
        /// Get the circumscribed box.
        /// </summary>
        public Box GetCircumscribedBox()
        {
            // Builds the view-space box from the extents, moves its center into world space with
            // center * basis + origin, and keeps the half-dimensions and orientation unchanged.
            if( projection_ == Projection.Orthographic ) {
                Vector3 min = new Vector3( left_, bottom_, near_ );
                Vector3 max = new Vector3( right_, top_, far_ );
                Vector3 center = ( min + max ) * 0.5f;
                Vector3 hd = ( max - min ) * 0.5f;
                return new Box( center * basis_ + origin_, basis_, hd );
            }

            float focallessScale;
            
            // The box spans near to far in depth and uses the far-plane half-extents sideways.
            // With near 1, far 9 and right = top = 1, the center is origin + 5 * depth axis and
            // the half-dimensions are (9, 9, 4).
            if( IsSymmetric ) {
                focallessScale = far_ / near_;
                return new Box( origin_ + ( ( near_ + far_ ) * 0.5f ) * basis_[ 2 ], basis_, new Vector3( right_ * focallessScale, top_ * focallessScale, ( far_ - near_ ) * 0.5f ) );
            }

            // Off-center extents use the far-plane extents as x/y bounds and center the box on
            // their midpoint rather than on the depth axis.
            focallessScale = far_ / near_;
            Vector3 min2 = new Vector3( left_ * focallessScale, bottom_ * focallessScale, near_ );
            Vector3 max2 = new Vector3( right_ * focallessScale, top_ * focallessScale, far_ );
            Vector3 center2 = ( min2 + max2 ) * 0.5f;
            Vector3 hd2 = ( max2 - min2 ) * 0.5f;
            return new Box( center2 * basis_ + origin_ , basis_, hd2 );
        }

        /// <summary>
        /// Get the circumscribed sphere.
        /// </summary>
        public Sphere GetCircumscribedSphere()
        {
            if( projection_ == Projection.Orthographic ) {
                Vector3 min = new Vector3( left_, bottom_, near_ );
                Vector3 max = new Vector3( right_, top_, far_ );
                Vector3 center = ( min + max ) * 0.5f;
                Vector3 hd = ( max - min ) * 0.5f;
                // The radius is the half-diagonal of the box; half-dimensions (1, 2, 2) give
                // radius 3.
                return new Sphere( center * basis_ + origin_, hd.Magnitude );
            }

            if( IsSymmetric ) {
                float focallessScale = far_ / near_;
                Vector2 hd2 = new Vector2( right_ * focallessScale, top_ * focallessScale );

                // r^2 is the squared distance from the depth axis to a far corner, the far plane
                // being the widest section.
                float hd2mag2 = ( hd2.x_ * hd2.x_ + hd2.y_ * hd2.y_ );
                float farSquared = far_ * far_;

                // When far^2 > r^2, the center sits on the axis at c = (r^2 + f^2)/(2f), which
                // places the apex and all far corners on the sphere. With f = 10 and half-extents
                // (3, 4), c = 125/20 = 6.25 and the radius is also 6.25.
                if( farSquared > hd2mag2 ) {
                    float sum = hd2mag2 + farSquared;
                    float center = sum / ( 2 * far_ );

                    return new Sphere( origin_ + center * basis_[ 2 ], center );
                }
                else {
                    // Otherwise the sphere is centered on the far plane with radius r; with f = 2
                    // and half-extents (3, 4), r = 5.
                    float radius = (float)System.Math.Sqrt( hd2mag2 );
                    return new Sphere( origin_ + far_ * basis_[ 2 ], radius );
                }
            }

            // Off-center perspective frusta have no sphere construction and throw.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get the circumscribed cone.
        /// </summary>
        public Cone GetCircumscribedCone()
        {
            if( projection_ == Projection.Orthographic ) {
                // Orthographic volumes have no apex for a cone, so this throws.
                throw new NotSupportedException();
            }

            if( IsSymmetric ) {
                float focallessScale = far_ / near_;
                Vector2 hd2 = new Vector2( right_ * focallessScale, top_ * focallessScale );

                // The far-corner distance from the axis: half-extents (3, 4) at the far plane give
                // 5. It is passed with the apex, the depth axis and far.
                float hd2mag = (float)System.Math.Sqrt( hd2.x_ * hd2.x_ + hd2.y_ * hd2.y_ );
                return new Cone( origin_, basis_[ 2 ], far_, hd2mag );
            }

            // Off-center extents are not supported and throw.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get the circumscribed open cone.
        /// </summary>
        public OpenCone GetCircumscribedOpenCone()
        {
            if( projection_ == Projection.Orthographic ) {
                throw new NotSupportedException();
            }

            if( IsSymmetric ) {
                float focallessScale = far_ / near_;
                Vector2 hd2 = new Vector2( right_ * focallessScale, top_ * focallessScale );

                float hd2mag = (float)System.Math.Sqrt( hd2.x_ * hd2.x_ + hd2.y_ * hd2.y_ );
                // The half-angle at the apex in radians, atan(r/far); r 5 and far 10 give about
                // 0.4636.
                return new OpenCone( origin_, basis_[ 2 ], far_, (float)System.Math.Atan( hd2mag / far_ ) );
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets the frustum coordinate system's X and Y axes according to a
        /// parameterized rectangle in normalized coordinates in the range (-1..+1).
        /// </summary>
        public void Crop( Vector2 minimum, Vector2 maximum )
        {
            // Both corners are converted before any field is written, because FromNormalized reads
            // the current extents; assigning left_ first would skew the conversion of maximum.
            // With extents -2..2, minimum.X -1 and maximum.X 0 give -2..0.
            Vector2 min = FromNormalized( minimum );
            Vector2 max = FromNormalized( maximum );

            left_ = min.X;
            right_ = max.X;
            bottom_ = min.Y;
            top_ = max.Y;
        }

        /// <summary>
        /// Transform a point from view space.
        /// </summary>
        public Vector3 TransformPointFromViewSpace( Vector3 point )
        {
            // Treats the point as a row vector, so each component weights the matching basis row
            // before the origin is added.
            return point * basis_ + origin_;
        }

        /// <summary>
        /// Transform a point into view space.
        /// </summary>
        public Vector3 TransformPointToViewSpace( Vector3 point )
        {
            // Dotting with each basis row inverts TransformPointFromViewSpace only when the rows
            // are orthonormal.
            Vector3 d = point - origin_;
            return new Vector3( Vector3.Dot( d, basis_[ 0 ] ), Vector3.Dot( d, basis_[ 1 ] ), Vector3.Dot( d, basis_[ 2 ] ) );
        }

        /// <summary>
        /// Project a point onto the view plane.
        /// </summary>
        public Vector2 Project( Vector3 point )
        {
            // Expects a point already in view space. Orthographic drops z and normalizes x/y
            // against the extents.
            if( projection_ == Projection.Orthographic ) {
                return ToNormalized( new Vector2( point.X, point.Y ) );
            }

            // Scales by near/z onto the near plane: near 1 and point (2, 0, 4) give x 0.5, which
            // is 0.5 normalized with extents -1..1. A point at z = 0 divides by zero.
            return ToNormalized( new Vector2( point.X * near_ / point.Z, point.Y * near_ / point.Z ) );
        }

        /// <summary>
        /// Unproject a point onto the near plane.
        /// </summary>
        public Vector3 Unproject( Vector2 point )
        {
            // The result stays in view space at depth near for both projections.
            point = FromNormalized( point );
            return new Vector3( point.X, point.Y, near_ );
        }

        /// <summary>
        /// Unproject a point onto a plane at a particular distance along the Z axis.
        /// </summary>
        public Vector3 Unproject( Vector2 point, float depth )
        {
            point = FromNormalized( point );
            if( projection_ == Projection.Orthographic ) {
                return new Vector3( point.X, point.Y, depth );
            }

            // Similar triangles scale the near-plane point by depth/near: near 1, depth 10 and
            // plane x 0.5 give x 5.
            return new Vector3( point.X * depth / near_, point.Y * depth / near_, depth );
        }

        /// <summary>
        /// Get a ray through a point in normalized coordinates.
        /// </summary>
        public Ray RayThru( Vector2 point )
        {
            point = FromNormalized( point );
            if( projection_ == Projection.Orthographic ) {
                // Orthographic rays start on the view-space z = 0 plane at the mapped x/y, moved
                // into world space, and run along the depth axis.
                return new Ray( new Vector3( point.X, point.Y, 0 ) * basis_ + origin_, basis_[ 2 ] );
            }

            // Perspective rays start at the origin and pass through the near-plane point,
            // normalized in view space and then rotated by the basis.
            return new Ray( origin_, Vector3.Normalize( new Vector3( point.X, point.Y, near_ ) ) * basis_ );
        }

        /// <summary>
        /// Get a segment through a point in normalized coordinates extending to a particular distance.
        /// </summary>
        public Segment SegmentThru( Vector2 point, float depth )
        {
            point = FromNormalized( point );
            if( projection_ == Projection.Orthographic ) {
                // The orthographic segment starts on the z = 0 plane and runs along the depth axis
                // with depth as its third argument.
                return new Segment( new Vector3( point.X, point.Y, 0 ) * basis_ + origin_, basis_[ 2 ], depth );
            }

            Vector3 dir = Vector3.Normalize( new Vector3( point.X, point.Y, near_ ) );
            // dir.Z is the cosine between the ray and the depth axis, so depth / dir.Z is the
            // distance along the unit ray at which view-space z reaches depth: dir (0.6, 0, 0.8)
            // with depth 8 gives 10.
            return new Segment( origin_, dir * basis_, depth / dir.Z );
        }

        /// <summary>
        /// Test whether the frustum contains a point.
        /// </summary>
        public bool Contains( Vector3 point )
        {
            if( projection_ == Projection.Orthographic ) {
                // Builds the same oriented box as GetCircumscribedBox's orthographic branch and
                // delegates to it.
                Vector3 center = new Vector3( ( left_ + right_ ) * 0.5f, ( bottom_ + top_ ) * 0.5f, ( near_ + far_ ) * 0.5f );
                Vector3 hd = new Vector3( ( right_ - left_ ) * 0.5f, ( top_ - bottom_ ) * 0.5f, ( far_ - near_ ) * 0.5f );
                Box box = new Box( center * basis_ + origin_, basis_, hd );
                return box.Contains( point );
            }

            // A point is inside only if every half-space contains it; the loop stops at the first
            // failure. With an infinite far plane there are only five planes.
            HalfSpace[] hs = GetHalfSpaces();
            for( int i = 0, c = hs.Length; i < c; ++i ) {
                if( !hs[ i ].Contains( point ) ) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Test whether the frustum intersects an axis-aligned box.
        /// </summary>
        public bool TestIntersection( AxisAlignedBox box )
        {
            if( projection_ == Projection.Orthographic ) {
                // Orthographic volumes are exact oriented boxes, so the box-versus-box test is
                // used.
                Vector3 center = new Vector3( ( left_ + right_ ) * 0.5f, ( bottom_ + top_ ) * 0.5f, ( near_ + far_ ) * 0.5f );
                Vector3 hd = new Vector3( ( right_ - left_ ) * 0.5f, ( top_ - bottom_ ) * 0.5f, ( far_ - near_ ) * 0.5f );
                Box b = new Box( center * basis_ + origin_, basis_, hd );
                return b.TestIntersection( box );
            }

            // Returns false as soon as one plane has the whole box outside it; true means no
            // single frustum plane separates them.
            HalfSpace[] hs = GetHalfSpaces();
            for( int i = 0, c = hs.Length; i < c; ++i ) {
                if( !box.TestIntersection( hs[ i ] ) ) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Test whether the frustum intersects a parameterized box.
        /// </summary>
        public bool TestIntersection( Box box )
        {
            if( projection_ == Projection.Orthographic ) {
                // Same oriented-box shortcut as the axis-aligned overload.
                Vector3 center = new Vector3( ( left_ + right_ ) * 0.5f, ( bottom_ + top_ ) * 0.5f, ( near_ + far_ ) * 0.5f );
                Vector3 hd = new Vector3( ( right_ - left_ ) * 0.5f, ( top_ - bottom_ ) * 0.5f, ( far_ - near_ ) * 0.5f );
                Box b = new Box( center * basis_ + origin_, basis_, hd );
                return b.TestIntersection( box );
            }

            // Same per-plane rejection as the axis-aligned overload, using the box's own
            // half-space test.
            HalfSpace[] hs = GetHalfSpaces();
            for( int i = 0, c = hs.Length; i < c; ++i ) {
                if( !box.TestIntersection( hs[ i ] ) ) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Test whether the frustum intersects a sphere.
        /// </summary>
        public bool TestIntersection( Sphere sphere )
        {
            if( projection_ == Projection.Orthographic ) {
                // The orthographic frustum becomes an oriented box, and the sphere tests against
                // it.
                Vector3 center = new Vector3( ( left_ + right_ ) * 0.5f, ( bottom_ + top_ ) * 0.5f, ( near_ + far_ ) * 0.5f );
                Vector3 hd = new Vector3( ( right_ - left_ ) * 0.5f, ( top_ - bottom_ ) * 0.5f, ( far_ - near_ ) * 0.5f );
                Box b = new Box( center * basis_ + origin_, basis_, hd );
                return sphere.TestIntersection( b );
            }

            // Rejects the sphere as soon as it lies entirely outside one half-space; otherwise
            // reports an intersection.
            HalfSpace[] hs = GetHalfSpaces();
            for( int i = 0, c = hs.Length; i < c; ++i ) {
                if( !sphere.TestIntersection( hs[ i ] ) ) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Linear map: -1 gives left, +1 gives right, and likewise bottom and top for y. With left
        /// -2 and right 6, x 0 gives -2 + 8 * 0.5 = 2.
        /// </summary>
        Vector2 FromNormalized( Vector2 point )
        {
            return new Vector2( left_ + ( right_ - left_ ) * ( 1 + point.X ) * 0.5f, bottom_ + ( top_ - bottom_ ) * ( 1 + point.Y ) * 0.5f );
        }

        Vector2 ToNormalized( Vector2 point )
        {
            // Inverse of FromNormalized: with left -2 and right 6, x 2 gives (4 - 4)/8 = 0. A zero
            // width or height divides by zero.
            return new Vector2( ( 2 * point.X - ( right_ + left_ ) ) / ( right_ - left_ ), ( 2 * point.Y - ( top_ + bottom_ ) ) / ( top_ - bottom_ ) );
        }

        /// <summary>
        /// World-space position of the apex for perspective, and the reference point of the
        /// view-space axes for orthographic.
        /// </summary>
        Vector3 origin_;
        /// <summary>
        /// Its rows are the view-space x, y and depth axes, as read by indexing and by
        /// TransformPointToViewSpace.
        /// </summary>
        Matrix3 basis_;
        /// <summary>
        /// Perspective side extents are measured on the near plane; orthographic extents apply at
        /// every depth.
        /// </summary>
        float left_;
        float right_;
        float bottom_;
        float top_;
        /// <summary>
        /// View-space depths along basis row 2; a far of float.MaxValue or more is treated as
        /// infinite.
        /// </summary>
        float near_;
        float far_;
        Projection projection_;
    }
}
