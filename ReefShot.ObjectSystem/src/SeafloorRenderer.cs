/*
 * Draws the seafloor with its own shader and, when the model changes, splits it into a 5 × 5 grid
 * of separate meshes so each part can be culled on its own. A model qualifies only if it is an
 * aggregate holding one object with one triangle geometry that has indices, positions and normals.
 * Each triangle goes to the grid cell holding its centroid in X and Z. Vertices used by several
 * cells are copied once per cell, and a per-vertex bitmask plus a lookup table renumber each
 * cell's indices. The single original object is then replaced by one clone per non-empty cell.
 */
using System;
using System.Collections.Generic;
using Engine.Framework;
using Engine.ObjectSystem;
using Engine.Math;
using Engine.Audio;
using Engine.Graphics;

namespace ReefShot.ObjectSystem
{
    /// <summary>
    /// Renders the seafloor using a custom shader and subdivides the seafloor geometry into 
    /// multiple geometries to provide for better culling and significantly improved performance.
    /// </summary>
    [GameObjectComponent]
    public class SeafloorRenderer : MeshRenderer
    {
        /// <summary>
        /// Gives 25 blocks, which fit in the 32-bit per-vertex mask built below.
        /// </summary>
        private const int nBlocksSide = 5;

        /// <summary>
        /// Creates a new instance of SeafloorRenderer.
        /// </summary>
        public SeafloorRenderer()
        {
            // Adds User2 to the categories already set rather than replacing them.
            base.RenderCategory |= RenderCategories.User2;
            base.ShaderPath = "shaders\\Seafloor.cgfx";
        }

        /// <summary>
        /// Raises the ModelChanged event.
        /// </summary>
        protected override void OnModelChanged(EventArgs e)
        {
            base.OnModelChanged(e);

            if (!(Model is Aggregate) || ((Aggregate)Model).Objects.Count != 1)
            {
                // Not compatible with seafloor representation ...
                return;
            }

            Aggregate aggregate = (Aggregate)Model;
            GeometricObject geometricObject = (GeometricObject)aggregate.Objects[0];
            if (geometricObject.Geometries.Count != 1 ||
                geometricObject.Geometries[0].GeometryType != GeometryType.Triangles)
            {
                // Not compatible with seafloor representation ...
                return;
            }

            Geometry originalGeometry = geometricObject.Geometries[0];
            Mesh seafloorMesh = originalGeometry.Mesh;

            if (seafloorMesh == null ||
                seafloorMesh.MeshType != MeshType.Triangles ||
                seafloorMesh.Indices.Count == 0 ||
                seafloorMesh.Positions.Count == 0 ||
                seafloorMesh.Normals.Count == 0)
            {
                // Not compatible with seafloor representation ...
                return;
            }

            AxisAlignedBox seafloorBounds = geometricObject.Bounds;

            // Subdivide the seafloor into blocks ...
            float minX = seafloorBounds.Minimum.X;
            // Rows are counted from the maximum-Z edge, so row 0 lies at the largest Z.
            float maxZ = seafloorBounds.Maximum.Z;
            float spanX = seafloorBounds.Dimensions.X;
            float spanZ = seafloorBounds.Dimensions.Z;
            int nBlocks = nBlocksSide * nBlocksSide;
            Mesh[] seafloorMeshes = new Mesh[nBlocks];
            for (int i = 0; i < nBlocks; i++)
            {
                seafloorMeshes[i] = new Mesh(MeshType.Triangles);
            }

            // Bit b is set when vertex i belongs to a triangle assigned to block b.
            uint[] perVertexMasks = new uint[seafloorMesh.Positions.Count];
            // n rounds down to whole triangles, so leftover indices past the last full triple are
            // ignored.
            for (int i = 0, n = (seafloorMesh.Indices.Count / 3) * 3; i < n; i += 3)
            {
                int i0 = seafloorMesh.Indices[i];
                int i1 = seafloorMesh.Indices[i + 1];
                int i2 = seafloorMesh.Indices[i + 2];
                Vector3 p0 = seafloorMesh.Positions[i0];
                Vector3 p1 = seafloorMesh.Positions[i1];
                Vector3 p2 = seafloorMesh.Positions[i2];
                float centerX = (p0.X + p1.X + p2.X) / 3.0f;
                float centerZ = (p0.Z + p1.Z + p2.Z) / 3.0f;
                // E.g. minX 0, spanX 100, centroid 37: floor(5 × 37 / 100) = 1. The clamp sends a
                // centroid exactly on the far edge (value 5) to 4.
                int blockI = Functions.Clamp((int)Math.Floor(nBlocksSide * (centerX - minX) / spanX), 0, nBlocksSide - 1);
                int blockJ = Functions.Clamp((int)Math.Floor(nBlocksSide * (maxZ - centerZ) / spanZ), 0, nBlocksSide - 1);
                // Row-major numbering: row 2, column 3 is block 13.
                int block = blockJ * nBlocksSide + blockI;

                uint blockMask = (uint)(1 << block);
                perVertexMasks[i0] |= blockMask;
                perVertexMasks[i1] |= blockMask;
                perVertexMasks[i2] |= blockMask;

                Mesh submesh = seafloorMeshes[block];

                // These indices still use the original vertex numbering and are remapped after the
                // vertices are copied.
                int j = submesh.Indices.Count;
                submesh.Indices.Count = j + 3;
                submesh.Indices[j]     = i0;
                submesh.Indices[j + 1] = i1;
                submesh.Indices[j + 2] = i2;
            }

            bool hasVertexColors = seafloorMesh.Colors.Count > 0;

            // Maps [block, original vertex] to that vertex's new index inside the block's mesh;
            // only entries whose mask bit is set are filled and read.
            int[,] seafloorIndices = new int[nBlocks, perVertexMasks.Length];
            for (int i = 0, n = perVertexMasks.Length; i < n; i++)
            {
                Vector3 position = seafloorMesh.Positions[i];
                Vector3 normal = seafloorMesh.Normals[i];
                // -1 is a placeholder that is never written when the mesh has no colors.
                int color = hasVertexColors ? seafloorMesh.Colors[i] : -1;
                uint mask = perVertexMasks[i];

                // A vertex shared by triangles in k blocks is appended to k meshes, each with its
                // own index.
                for (int block = 0; block < nBlocks; block++)
                {
                    if ((mask & (1 << block)) != 0)
                    {
                        Mesh submesh = seafloorMeshes[block];

                        int j = submesh.Positions.Count;
                        seafloorIndices[block, i] = j;

                        submesh.Positions.Count  = j + 1;
                        submesh.Normals.Count    = j + 1;

                        submesh.Positions[j]  = position;
                        submesh.Normals[j]    = normal;

                        if (hasVertexColors)
                        {
                            submesh.Colors.Count = j + 1;
                            submesh.Colors[j] = color;
                        }
                    }
                }
            }

            // Saved before the geometry is disposed, to name the new pieces.
            string originalName = originalGeometry.Name;

            geometricObject.Geometries.Remove(originalGeometry);
            originalGeometry.Dispose();

            // The emptied object is removed from the aggregate but kept as the clone template
            // until the end.
            aggregate.Objects.Remove(geometricObject);

            for (int block = 0; block < nBlocks; block++)
            {
                Mesh submesh = seafloorMeshes[block];
                // Blocks without triangles produce no object.
                if (submesh.Indices.Count > 0)
                {
                    for (int i = 0, n = submesh.Indices.Count; i < n; i++)
                    {
                        // Turns original vertex numbers into this block's own numbering using the
                        // table built above.
                        submesh.Indices[i] = seafloorIndices[block, submesh.Indices[i]];
                    }

                    // The template's only geometry was removed above, so it is not part of what is
                    // cloned.
                    GeometricObject clonedGeometricObject = (GeometricObject)geometricObject.Clone();

                    // Named after the original plus the block number, e.g. "Floor:12".
                    Geometry geometry = new Geometry(originalName + ":" + block.ToString(), GeometryType.Triangles, AccessMode.Static, submesh);
                    clonedGeometricObject.Geometries.Add(geometry);

                    aggregate.Objects.Add(clonedGeometricObject);
                }
                // Every submesh, empty or not, is disposed here once its Geometry has been
                // created.
                submesh.Dispose();
            }

            // The template is disposed only after all clones have been made from it.
            geometricObject.Dispose();
        }
    }
}
