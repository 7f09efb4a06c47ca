/*
 * Fills a box of size Dimensions, centred on the owning object, with decoration meshes from each
 * layer and publishes them as one Aggregate. Rebuild loads each layer's model and splits the box
 * into a grid of blocks. The grid is sized so each block aims at about 8192 primitives, with the
 * block count capped at 64. PlaceObjects generates random transforms per block, and all instances
 * in a block are baked into one cloned mesh. Setters and layer events go through Update, which
 * rebuilds only once loaded. A new generator is seeded from RandomSeed on every rebuild, so the
 * random draws repeat, although ground hits depend on the physics world.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.ComponentModel;
using Engine.Physics;
using Engine.FileSystem;
using Engine.Imaging;
using Engine.Graphics;
using Engine.Framework;
using Engine.Math;
using Engine.Generics;

namespace Engine.ObjectSystem
{
    /// <summary>
    /// Scatters decoration meshes over an area, grouped into blocks.
    /// </summary>
    public class DecorationRenderer : MeshRenderer
    {
        /// <summary>
        /// Primitive budget per block; with the block cap it decides how finely the area is split.
        /// </summary>
        const int nPrimitivesPerBlock_ = 8192;
        /// <summary>
        /// Upper bound on the fractional block count before it is turned into a grid.
        /// </summary>
        const int nBlocksMax_ = 64;

        /// <summary>
        /// Every Rebuild creates a fresh Math.Random from this seed, so the same settings reproduce
        /// the same draws.
        /// </summary>
        int randomSeed_ = 87968337;
        /// <summary>
        /// Full extents of the box in local space; the box spans -half to +half on each axis.
        /// </summary>
        Vector3 dimensions_;
        /// <summary>
        /// Created lazily by the Layers getter, which also hooks its change event.
        /// </summary>
        DecorationLayerCollection layers_;
        CollisionCategories collisionCategory_ = CollisionCategories.Debris;
        /// <summary>
        /// Used as the mask of the downward ray cast in PlaceObjects; a value of 0 turns off ground
        /// snapping.
        /// </summary>
        CollisionCategories collisionMask_ = CollisionCategories.Scenery;

        [TypeConverter( typeof( ExpandableListConverter ) )]
        [Editor( "Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        public sealed class DecorationLayerCollection : OrderedCollection<DecorationLayer>
        {
        }

        //---------------------------------------------------------------------------
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( layers_ != null )
                {
                    // Unhooks the collection so later changes no longer call Update on a disposed
                    // renderer.
                    layers_.CollectionChanged -= HandleDecorationLayerCollectionChanged;
                    layers_ = null;
                }
            }
            base.Dispose( disposing );
        }

        //---------------------------------------------------------------------------
        [NonSerializable]
        [Browsable( false )]
        public new string ModelPath
        {
            // Hidden from the property grid and not serialized; the meshes come from the layers
            // and the built Aggregate.
            get { return base.ModelPath; }
            set { base.ModelPath = value; }
        }

        //---------------------------------------------------------------------------
        [Category( "Seed" )]
        public int RandomSeed
        {
            get { return randomSeed_; }
            set
            {
                if( randomSeed_ != value )
                {
                    randomSeed_ = value;
                    // Update rebuilds only when loaded, so changes made during setup cost nothing.
                    Update();
                }
            }
        }

        //---------------------------------------------------------------------------
        [Category( "Seed" )]
        public Vector3 Dimensions
        {
            get { return dimensions_; }
            set
            {
                if( dimensions_ != value )
                {
                    dimensions_ = value;
                    Update();
                }
            }
        }

        //---------------------------------------------------------------------------
        [Category( "Seed" )]
        public DecorationLayerCollection Layers
        {
            get
            {
                if( layers_ == null )
                {
                    // After disposal the getter refuses to create a new collection and hook it to
                    // this instance.
                    if( IsDisposed )
                        throw new ObjectDisposedException( "this" );

                    layers_ = new DecorationLayerCollection();
                    // Adding or removing a layer now triggers a rebuild and hooks or unhooks that
                    // layer's property events.
                    layers_.CollectionChanged += HandleDecorationLayerCollectionChanged;
                }
                return layers_;
            }
        }

        //---------------------------------------------------------------------------
        [Category( "Collision" )]
        [Editor( "Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        public CollisionCategories CollisionCategory
        {
            get { return collisionCategory_; }
            set
            {
                if( collisionCategory_ != value )
                {
                    collisionCategory_ = value;
                    Update();
                }
            }
        }

        //---------------------------------------------------------------------------
        [Category( "Collision" )]
        [Editor( "Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        public CollisionCategories CollisionMask
        {
            get { return collisionMask_; }
            set
            {
                if( collisionMask_ != value )
                {
                    collisionMask_ = value;
                    Update();
                }
            }
        }

        //---------------------------------------------------------------------------
        public void Rebuild()
        {
            // Stays null when there is nothing to place, so the assignment at the end clears any
            // previous Aggregate.
            Aggregate aggregate = null;

            if( Dimensions.Magnitude > 0 && Layers.Count > 0 )
            {
                aggregate = new Aggregate( "DecorationRenderer.Aggregate" );

                Math.Random random = new Math.Random( randomSeed_ );

                //load density maps
                Dictionary<string, Image> densityMaps = LoadDensityMaps();

                // One tree is shared by every layer as soon as any layer forbids overlap. Because
                // PlaceObjects records all placements when a tree exists, non-overlapping layers
                // also avoid objects from earlier overlapping layers.
                KDTree<DecorationLayer> kdTree = null;
                foreach( DecorationLayer decorationLayer in Layers )
                {
                    if( !decorationLayer.AllowOverlap )
                    {
                        kdTree = new KDTree<DecorationLayer>();
                        break;
                    }
                }

                foreach( DecorationLayer decorationLayer in Layers )
                {
                    if( ( decorationLayer.Density > 0 ) && !string.IsNullOrEmpty( decorationLayer.ModelPath ) )
                    {
                        Image densityMap = null;
                        if( !string.IsNullOrEmpty( decorationLayer.DensityMapPath ) )
                        {
                            string densityMapKey = decorationLayer.DensityMapPath.ToLowerInvariant();
                            // A layer whose density map failed to load is skipped entirely instead
                            // of being scattered uniformly.
                            if( !densityMaps.TryGetValue( densityMapKey, out densityMap ) ||
                                densityMap == null )
                            {
                                continue;
                            }
                        }

                        NullObject asset = AssetLoader.LoadModel( decorationLayer.ModelPath );
                        if( asset != null )
                        {
                            // Only geometric models can be cloned and have their meshes baked; any
                            // other asset is released at once.
                            if( !( asset is GeometricObject ) )
                                asset.Dispose();
                            else
                            {
                                // Estimated primitive total is area × density × primitives per
                                // model. For example, 100×100 × 0.5 × 200 = 1,000,000.
                                float totalCount = Dimensions.X * Dimensions.Z * decorationLayer.Density *
                                    ( (GeometricObject)asset ).MaxPrimitiveCount;
                                if( densityMap != null )
                                    totalCount *= GetMeanValue( densityMap ) / 255.0f;

                                // Continuing the example, 1,000,000 / 8192 ≈ 122, which is capped
                                // to 64.
                                float nBlocks = System.Math.Min( totalCount / (float)nPrimitivesPerBlock_, (float)nBlocksMax_ );

                                // Picks a cells-along-X count so the cells are close to square and
                                // their product is close to nBlocks. With 64 blocks, X=200 and
                                // Z=50, sqrt(256)=16 columns and round(16×50/200)=4 rows give 64
                                // cells of 12.5×12.5.
                                float wBN = (float)System.Math.Sqrt( nBlocks * Dimensions.X / Dimensions.Z );
                                // Both counts are at least 1, so a tiny estimate still produces
                                // one block over the whole area.
                                int nBlockCellsX = System.Math.Max( (int)System.Math.Round( wBN ), 1 );
                                int nBlockCellsZ = System.Math.Max( (int)System.Math.Round( wBN * Dimensions.Z / Dimensions.X ), 1 );

                                int nTotalPlacedObjects = 0;
                                for( int c = 0; c < nBlockCellsZ; c++ )
                                {
                                    // Rows run from +Z/2 downward: row 0 covers the strip just
                                    // below +Z/2.
                                    float blockMinZ = Dimensions.Z * 0.5f - ( c + 1 ) * Dimensions.Z / nBlockCellsZ;
                                    float blockMaxZ = Dimensions.Z * 0.5f - ( c + 0 ) * Dimensions.Z / nBlockCellsZ;
                                    for( int i = 0; i < nBlockCellsX; i++ )
                                    {
                                        // Columns run from -X/2 upward.
                                        float blockMinX = ( i + 0 ) * Dimensions.X / nBlockCellsX - Dimensions.X * .5f;
                                        float blockMaxX = ( i + 1 ) * Dimensions.X / nBlockCellsX - Dimensions.X * .5f;

                                        AxisAlignedBox blockBounds = new AxisAlignedBox(
                                            new Vector3( blockMinX, -Dimensions.Y * .5f, blockMinZ ),
                                            new Vector3( blockMaxX, Dimensions.Y * .5f, blockMaxZ ) );

                                        // Placement attempts per block are block area × density;
                                        // density-map rejection can lower the final count.
                                        int nMaxObjects = (int)System.Math.Round(
                                            ( blockMaxX - blockMinX ) * ( blockMaxZ - blockMinZ ) * decorationLayer.Density );

                                        // One generator is shared across all blocks and layers, so
                                        // changing the order of layers or blocks changes every
                                        // later placement.
                                        List<AffineTransform> transforms = PlaceObjects( random, blockBounds, densityMap,
                                            nMaxObjects, kdTree, asset.Bounds, decorationLayer );
                                        nTotalPlacedObjects += transforms.Count;

                                        if( transforms.Count > 0 )
                                        {
                                            GeometricObject geometricObject = (GeometricObject)asset.Clone();

                                            // A single instance keeps the shared mesh untouched
                                            // and just uses its transform.
                                            if( transforms.Count == 1 )
                                                geometricObject.Transformation = transforms[ 0 ];
                                            else
                                            {
                                                // The block's own origin sits at its horizontal
                                                // centre, and each instance is expressed relative to
                                                // it. The first instance transforms the clone's
                                                // meshes in place. Later instances append copies
                                                // taken from the untransformed asset, so transforms
                                                // never stack.
                                                geometricObject.Transformation = new AffineTransform( Matrix3.Identity, new Vector3( ( blockMinX + blockMaxX ) * .5f, 0, ( blockMinZ + blockMaxZ ) * .5f ) );
                                                for( int n = 0; n < transforms.Count; n++ )
                                                {
                                                    AffineTransform transform = transforms[ n ];
                                                    // Shifts the instance so it is measured from the
                                                    // block centre set just above.
                                                    transform.Origin -= geometricObject.Position;

                                                    if( n == 0 )
                                                        TransformMesh( geometricObject, transform );
                                                    else
                                                        AppendTransformedMesh( (GeometricObject)asset, geometricObject, transform );
                                                }
                                            }

                                            aggregate.Objects.Add( geometricObject );
                                        }
                                    }
                                }
                                // Released only after every block has cloned from it.
                                asset.Dispose();
                            }
                        }
                    }
                }

                //dispose density maps
                foreach( Image value in densityMaps.Values )
                    value.Dispose();
            }

            // Publishes the new aggregate, or null when nothing was built.
            Aggregate = aggregate;
        }

        //---------------------------------------------------------------------------
        protected override void OnGameWorldChanged( EventArgs e )
        {
            base.OnGameWorldChanged( e );
            // Ground snapping needs the physics world, so entering a world triggers a rebuild.
            if( GameWorld != null )
                Update();
        }

        //---------------------------------------------------------------------------
        protected override void OnLoad( LoadEventArgs e )
        {
            // Builds directly rather than through Update, before the base load handler runs.
            Rebuild();
            base.OnLoad( e );
        }

        //---------------------------------------------------------------------------
        protected override void OnDrawHelper( DebugDrawEventArgs e )
        {
            base.OnDrawHelper( e );

            if( GameObject != null && dimensions_.Magnitude > 0 )
            {
                // Draws the box at half size, since DrawBox takes half extents, in translucent
                // green.
                Vector3 halfSize = dimensions_ * .5f;
                Color4 color = new Color4( .1f, .9f, .1f, .125f );
                e.DebugDrawer.DrawBox( GameObject.Orientation, GameObject.Position, halfSize, color );
            }
        }

        //---------------------------------------------------------------------------
        void HandleDecorationLayerCollectionChanged( object sender, CollectionChangeEventArgs e )
        {
            DecorationLayer layer = (DecorationLayer)e.Element;

            // Layer edits trigger a rebuild through HandleDecorationLayerPropertyChanged; a
            // removed layer is unhooked so it stops doing so.
            if( e.Action == CollectionChangeAction.Add )
                layer.PropertyChanged += HandleDecorationLayerPropertyChanged;
            else if( e.Action == CollectionChangeAction.Remove )
                layer.PropertyChanged -= HandleDecorationLayerPropertyChanged;

            Update();
        }

        //---------------------------------------------------------------------------
        void HandleDecorationLayerPropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            Update();
        }

        //---------------------------------------------------------------------------
        void Update()
        {
            // Skips building before load; OnLoad performs the first build.
            if( IsLoaded )
                Rebuild();
        }

        //---------------------------------------------------------------------------
        Dictionary<string, Image> LoadDensityMaps()
        {
            // Keyed by the lower-cased path, so layers whose paths differ only in case share one
            // loaded map.
            Dictionary<string, Image> densityMaps = new Dictionary<string, Image>();

            foreach( DecorationLayer decorationLayer in Layers )
            {
                // Same filter as in Rebuild, so maps are loaded only for layers that will use
                // them.
                if( ( decorationLayer.Density > 0 ) &&
                    !string.IsNullOrEmpty( decorationLayer.ModelPath ) &&
                    !string.IsNullOrEmpty( decorationLayer.DensityMapPath ) )
                {
                    string densityMapKey = decorationLayer.DensityMapPath.ToLowerInvariant();
                    if( !densityMaps.ContainsKey( densityMapKey ) )
                    {
                        Image densityMap = null;

                        try
                        {
                            // Only IOException is logged and skipped here; any other load
                            // exception reaches the caller.
                            densityMap = Image.Load( decorationLayer.DensityMapPath );
                        }
                        catch( IOException e )
                        {
                            Console.Error.WriteLine( e.Message );
                        }

                        if( densityMap != null )
                        {
                            try
                            {
                                // Converted to one byte per pixel, which SampleImage and
                                // GetMeanValue rely on.
                                densityMap.ConvertTo( PixelFormat.Luminance );
                            }
                            catch( Exception e )
                            {
                                Console.Error.WriteLine( e.Message );
                                // A map that cannot be converted is discarded, which makes Rebuild
                                // skip its layer.
                                densityMap.Dispose();
                                densityMap = null;
                            }
                        }

                        if( densityMap != null )
                            densityMaps.Add( densityMapKey, densityMap );
                    }
                }
            }

            return densityMaps;
        }

        //---------------------------------------------------------------------------
        List<AffineTransform> PlaceObjects( Math.Random random, AxisAlignedBox box, Image densityMap, int nObjectsMax,
            KDTree<DecorationLayer> kdTree, AxisAlignedBox modelBounds, DecorationLayer layer )
        {
            List<AffineTransform> transforms = new List<AffineTransform>();

            // The model's larger horizontal extent is the base radius for the overlap check.
            float modelScale = System.Math.Max( modelBounds.Dimensions.X, modelBounds.Dimensions.Z );

            int nFailedObjects = 0;
            for( int n = 0; n < nObjectsMax; n++ )
            {
                // Candidates start at the bottom of the box; they keep that height when no ground
                // is hit.
                Vector3 position = new Vector3( random.GetNext( box.Minimum.X, box.Maximum.X ), box.Minimum.Y,
                    random.GetNext( box.Minimum.Z, box.Maximum.Z ) );

                Vector3 normal = Vector3.UnitY;

                if( densityMap != null && densityMap.Width > 0 && densityMap.Height > 0 )
                {
                    // Maps local coordinates to 0..1 image coordinates, with v flipped so +Z/2 is
                    // the top row. The box centre maps to (0.5, 0.5).
                    float x = ( position.X + Dimensions.X * .5f ) / Dimensions.X;
                    float y = ( Dimensions.Z * .5f - position.Z ) / Dimensions.Z;
                    float value = SampleImage( densityMap, x, y ) / 255.0f;

                    // Keeps a candidate with probability equal to the map value: a white pixel is
                    // almost always kept and a black pixel never. A rejection still uses up the
                    // attempt.
                    if( random.GetNextSingleRightOpen() >= value )
                        continue;
                }

                if( GameWorld != null && collisionMask_ != 0 )
                {
                    // Ray from the top of the box straight down for its full height, moved into
                    // world space when there is an owner.
                    Segment segment = new Segment( new Vector3( position.X, box.Maximum.Y, position.Z ),
                        -Vector3.UnitY, ( box.Maximum.Y - box.Minimum.Y ) );

                    if( GameObject != null )
                        segment.Transform( GameObject.Transformation );

                    ContactPoint contact;
                    // On a miss the candidate stays at the box bottom with an up normal.
                    if( GameWorld.PhysicsRayCaster.Cast( segment, GameObject, collisionCategory_,
                        collisionMask_, out contact ) != null )
                    {
                        // The hit is in world space; the inverse transform brings it back to the
                        // renderer's local space.
                        AffineTransform transform = GameObject != null ? AffineTransform.Inverse( GameObject.Transformation ) :
                            new AffineTransform( Matrix3.Identity, new Vector3( 0, 0, 0 ) );

                        position = contact.WorldPosition;
                        if( GameObject != null )
                            position.Transform( transform );

                        if( layer.AlignToGround )
                        {
                            normal = contact.WorldNormal;
                            // Only the basis is applied, because a normal is a direction and must
                            // not be translated.
                            if( GameObject != null )
                                normal.Transform( transform.Basis );
                        }
                    }
                }

                // Builds an orientation whose up axis is the ground normal.
                Vector3 edge = Vector3.Perpendicular( normal );
                AffineTransform objectTransform = new AffineTransform( Matrix3.FromForwardAndUp( edge, normal ),
                    position );

                // Three values are drawn on every attempt whether or not lean is used, so each
                // attempt uses the same number of draws.
                Vector3 randomVector = new Vector3( random.GetNextSingle(), random.GetNextSingle(), random.GetNextSingle() );
                if( layer.MaxLeanAngle > 0 )
                {
                    // Yaw covers a full turn; pitch and roll fall within ±MaxLeanAngle. For
                    // example, randomVector.X = 0.75 gives a pitch of +0.5 × MaxLeanAngle.
                    objectTransform.PreConcat( AffineTransform.Rotation( new YawPitchRoll(
                        randomVector.Y * Functions.TwoPi, ( randomVector.X * 2 - 1 ) * layer.MaxLeanAngle,
                        ( randomVector.Z * 2 - 1 ) * layer.MaxLeanAngle ) ) );
                }
                else
                    objectTransform.PreConcat( AffineTransform.Rotation( Axis.Y, randomVector.Y * Functions.TwoPi ) );

                Vector3 randomVectorScaling = new Vector3( random.GetNextSingle(), random.GetNextSingle(), random.GetNextSingle() );
                Vector3 scaling = layer.MinScaleFactor;
                // Scaling is applied only when either factor differs from 1. Equal min and max
                // give the fixed factor MinScaleFactor.
                if( layer.MinScaleFactor != new Vector3( 1, 1, 1 ) ||
                    layer.MaxScaleFactor != new Vector3( 1, 1, 1 ) )
                {
                    if( layer.MinScaleFactor != layer.MaxScaleFactor )
                    {
                        if( layer.UniformScale )
                            scaling = Vector3.Lerp( layer.MinScaleFactor, layer.MaxScaleFactor, randomVectorScaling.X );
                        else
                        {
                            scaling = new Vector3( Functions.Lerp( layer.MinScaleFactor.X, layer.MaxScaleFactor.X, randomVectorScaling.X ),
                                Functions.Lerp( layer.MinScaleFactor.Y, layer.MaxScaleFactor.Y, randomVectorScaling.Y ),
                                Functions.Lerp( layer.MinScaleFactor.Z, layer.MaxScaleFactor.Z, randomVectorScaling.Z ) );
                        }
                    }
                    objectTransform.PreConcat( AffineTransform.Scaling( scaling ) );
                }

                if( kdTree != null && !layer.AllowOverlap )
                {
                    // Radius is the model's horizontal size times the larger horizontal scale; the
                    // check looks for any earlier placement inside a cube of that half-size.
                    float radius = modelScale * System.Math.Max( scaling.X, scaling.Z );
                    if( kdTree.ContainsKeyInRange( position - new Vector3( radius, radius, radius ), position + new Vector3( radius, radius, radius ) ) )
                    {
                        // An overlapping candidate is retried with n-- without using up an
                        // attempt. After nObjectsMax retries in this call, further overlapping
                        // candidates are dropped and do count as attempts.
                        if( nFailedObjects++ >= nObjectsMax )
                            continue;

                        n--;
                        continue;
                    }
                }

                transforms.Add( objectTransform );
                // Recorded in local space for every layer, including overlap-allowed ones, so
                // later layers that forbid overlap avoid them.
                if( kdTree != null )
                    kdTree.Add( position, layer );
            }

            return transforms;
        }

        //---------------------------------------------------------------------------
        static void TransformMesh( GeometricObject geomObject, AffineTransform transform )
        {
            foreach( Geometry geometry in geomObject.Geometries )
            {
                // Made static before its meshes are taken mutably and transformed in place.
                geometry.MakeStatic();
                foreach( Mesh mesh in geometry.GetMutableMeshes( true ) )
                    mesh.Transform( transform );
            }
        }

        //---------------------------------------------------------------------------
        static void AppendTransformedMesh( GeometricObject source, GeometricObject destination, AffineTransform transform )
        {
            // Geometries and meshes are paired by index, and pairing stops at the shorter list.
            int nGeometries = System.Math.Min( source.Geometries.Count, destination.Geometries.Count );
            for( int n = 0; n < nGeometries; n++ )
            {
                Geometry geometryD = destination.Geometries[ n ];
                geometryD.MakeStatic();

                Geometry geometryS = source.Geometries[ n ];
                int nMeshes = System.Math.Min( geometryD.Meshes.Count, geometryS.Meshes.Count );
                for( int i = 0; i < nMeshes; i++ )
                {
                    // The temporary copy is disposed once its data has been appended.
                    using( Mesh transformedMesh = geometryS.Meshes[ i ].Clone() )
                    {
                        transformedMesh.Transform( transform );
                        geometryD.GetMutableMeshes( true )[ i ].Append( transformedMesh );
                    }
                }
            }
        }

        //---------------------------------------------------------------------------
        static unsafe float SampleImage( Image image, float x, float y )
        {
            int width = image.Width;
            int height = image.Height;
            // Assumes one byte per pixel in row-major order, with rows exactly width bytes long.
            byte* data = (byte*)image.Data.ToPointer();

            // The -0.5 shift centres samples on pixels. For a 4-pixel width and x=0.5, fu=1.5,
            // which blends pixels 1 and 2 equally.
            float fu = Functions.Clamp( x * width - .5f, 0, width - 1 );
            float fv = Functions.Clamp( y * height - .5f, 0, height - 1 );

            float floorFU = Functions.Floor( fu );
            float floorFV = Functions.Floor( fv );

            int f00u = (int)( floorFU );
            int f00v = (int)( floorFV );

            float alpha = Functions.Fractional( fu );
            float beta = Functions.Fractional( fv );

            // At the last row or column the neighbour is clamped to the edge pixel.
            int f10u = System.Math.Min( f00u + 1, width - 1 );
            int f10v = System.Math.Min( f00v + 1, height - 1 );

            byte vAB00 = *( data + ( f00v * width + f00u ) );
            byte vAB01 = *( data + ( f00v * width + f10u ) );
            byte vAB10 = *( data + ( f10v * width + f00u ) );
            byte vAB11 = *( data + ( f10v * width + f10u ) );

            // Bilinear blend: first along u on both rows, then along v.
            return Functions.Lerp( Functions.Lerp( vAB00, vAB01, alpha ), Functions.Lerp( vAB10, vAB11, alpha ), beta );
        }

        //---------------------------------------------------------------------------
        static unsafe float GetMeanValue( Image image )
        {
            double result = 0;

            int numPixels = image.Width * image.Height;
            byte* data = (byte*)image.Data.ToPointer();
            // Sums every pixel byte; a zero-pixel image skips the loop.
            for( int n = numPixels; n > 0; n-- )
                result += *( data++ );

            // Checked after the loop to avoid dividing by zero for an empty image.
            if( numPixels <= 0 )
                return 0;

            return (float)( result / numPixels );
        }
    }
}
