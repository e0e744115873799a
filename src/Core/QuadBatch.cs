/*
 * Holds a fixed number of rectangles (quads) in a single vertex array. The array's layout is
 * chosen by VertexKind at construction, and a shared index array turns each group of four vertices
 * into two triangles; all quads are drawn with one indexed call per effect pass. Allocate sizes
 * both arrays and builds the indices. The setters then write positions, colours, texture
 * coordinates or normals into the array for the current kind, at vertex 4 × quad + corner.
 * SetScreenRegion turns a screen rectangle into device coordinates before passing it to
 * SetQuadRect. Accessors check the quad and corner range and that buffers exist, and log instead
 * of throwing. Draw submits the whole array, so every quad should be set before drawing.
 */
using GameHost = Core.DeviceProfile;
using AssetLoader = Core.CardPile;
using aq = Core.VertexPositionNormalColor;
using aQ = Core.VertexPositionNormalColorTexture;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

// A graphical object, consisting of primitives such as triangles, their vertecies
// and where the object appears in the scene  

namespace Core
{
    /// <summary>
    /// Only the vertex array matching vertexKind is ever allocated, and vertexKind is fixed, so
    /// every method switches on vertexKind to find the one array that exists.
    /// </summary>
    public class QuadBatch
    {
        /// <summary>
        /// Selects the vertex layout. None and Reserved have no array: Allocate rejects them, and
        /// every setter reports them through its default branch.
        /// </summary>
        public enum VertexKind
        {
            None = 0,
            Reserved = 1,
            PositionColorTexture = 3,
            PositionColorNormalTexture = 5,
            PositionColor = 4,
            PositionNormalTexture = 2,
            PositionColorNormal = 6
        }
        /// <summary>
        /// Supplies the graphics device, the scaler and the renderer at construction. It also
        /// supplies a viewport size when there is no device.
        /// </summary>
        private GameHost host;
        /// <summary>
        /// Optional; only Draw reads it, and only for the textured kinds.
        /// </summary>
        private AssetLoader material;
        /// <summary>
        /// Scales the screen-space corners in SetScreenRegion before they are unprojected.
        /// </summary>
        private DisplayScaler scaler;
        /// <summary>
        /// Its effect drives the passes in Draw; SetScreenRegion also consults it to pick between
        /// two unprojection paths.
        /// </summary>
        private SpriteRenderer renderer;
        /// <summary>
        /// Set only in the constructor, so the array chosen in Allocate is the one every setter and
        /// Draw use for the batch's whole life.
        /// </summary>
        private VertexKind vertexKind;
        /// <summary>
        /// quadCount is the capacity last accepted by Allocate and bounds every quad argument.
        /// primitiveCount is two triangles per quad (10 quads give 20) and is the triangle count
        /// passed to each draw call.
        /// </summary>
        private short quadCount, primitiveCount;
        /// <summary>
        /// Six entries per quad, shared by all vertex kinds; null marks that no buffers exist, and
        /// every accessor and Draw check it.
        /// </summary>
        private short[] indices;
        /// <summary>
        /// Per-kind vertex storage, four entries per quad in corner order 0 to 3.
        /// </summary>
        private VertexPositionColorTexture[] colorTextureVertices;
        private VertexPositionNormalTexture[] normalTextureVertices;
        private VertexPositionColor[] colorVertices;
        private aQ[] colorNormalTextureVertices;
        private aq[] colorNormalVertices;
        public QuadBatch.VertexKind GetVertexKind()
        {
            return vertexKind;
        }
        public AssetLoader GetMaterial()
        {
            return material;
        }
        /// <summary>
        /// Draw reads material on every call, so a new value takes effect on the next draw; null
        /// skips the texture calls there.
        /// </summary>
        public void SetMaterial(AssetLoader newMaterial)
        {
            material = newMaterial;
        }
        /// <summary>
        /// Returned by reference from GetVertexPositionRef whenever no real vertex can be, so that
        /// method always has a writable location to hand back.
        /// </summary>
        private Vector3 fallbackPosition = Vector3.Zero;
        /// <summary>
        /// quadCount is set to 0 before Allocate runs. If Allocate rejects the capacity or the
        /// kind, the batch stays empty and every setter logs an out-of-range quad.
        /// </summary>
        public QuadBatch(GameHost gameHost, VertexKind kind, short quadCapacity, AssetLoader quadMaterial = null)
        {
            host = gameHost;
            vertexKind = kind;
            material = quadMaterial;
            quadCount = 0;
            // The scaler and renderer are fetched once here and reused by every later call.
            scaler = host.P();
            renderer = host.p();
            this.Allocate(quadCapacity);
        }
        /// <summary>
        /// Only clears the managed array references; the class holds no device buffers of its own.
        /// </summary>
        ~QuadBatch()
        {
            this.ReleaseBuffers();
        }
        /// <summary>
        /// Releases any earlier buffers, then builds fresh arrays for quadCapacity quads, so all
        /// earlier positions, colours and coordinates are lost. Returns true on success and for a
        /// zero or negative capacity, which leaves an empty batch. Returns false for a capacity
        /// that is too large or a kind without an array; buffers stay released in both false cases.
        /// </summary>
        public bool Allocate(short quadCapacity)
        {
            this.ReleaseBuffers();
            // Zero or negative means an empty batch, not an error.
            if (quadCapacity <= 0)
            {
                quadCount = 0;
                return true;
            }
            // Capacities from 8191 up are rejected. At the largest accepted value, 8190, the
            // highest vertex index is 4 × 8189 + 3 = 32759 and primitiveCount is 16380, both
            // within short range, so the checked short casts below cannot throw.
            if (quadCapacity >= 8191)
            {
                Log.e(Resources.StringTable.ui());
                return false;
            }
            // Four vertices per quad, in the layout fixed at construction.
            switch (vertexKind)
            {
                case VertexKind.PositionColor:
                    colorVertices = new VertexPositionColor[(int)(4 * quadCapacity)];
                    break;
                case VertexKind.PositionNormalTexture:
                    normalTextureVertices = new VertexPositionNormalTexture[(int)(4 * quadCapacity)];
                    break;
                case VertexKind.PositionColorTexture:
                    colorTextureVertices = new VertexPositionColorTexture[(int)(4 * quadCapacity)];
                    break;
                case VertexKind.PositionColorNormal:
                    colorNormalVertices = new aq[(int)(4 * quadCapacity)];
                    break;
                case VertexKind.PositionColorNormalTexture:
                    colorNormalTextureVertices = new aQ[(int)(4 * quadCapacity)];
                    break;
                // None and Reserved end here with indices still null; since vertexKind never
                // changes, such a batch can never get buffers.
                default:
                    Log.e(Resources.StringTable.uJ() + vertexKind.ToString());
                    return false;
            }
            // The indices are the same for every kind. Quad q uses vertices 4q to 4q+3 as
            // triangles (0,2,1) and (1,2,3), which share the edge from corner 1 to corner 2. For q
            // = 2, entries 12 to 17 are 8, 10, 9, 9, 10, 11.
            indices = new short[(int)(6 * quadCapacity)];
            short quad;
            for (quad = 0; quad < quadCapacity; quad ++)
            {
                int baseIndex;
                // checked makes any overflow in these short casts throw; the capacity cap above
                // keeps them in range.
                checked
                {
                    baseIndex = (int)quad * 6;
                    indices[baseIndex] = (short)(4 * (int)quad);
                    indices[baseIndex + 1] = (short)(2 + 4 * (int)quad);
                    indices[baseIndex + 2] = (short)(1 + 4 * (int)quad);
                    indices[baseIndex + 3] = (short)(1 + 4 * (int)quad);
                    indices[baseIndex + 4] = (short)(2 + 4 * (int)quad);
                    indices[baseIndex + 5] = (short)(3 + 4 * (int)quad);
                }
            }
            checked
            {
                // Three indices per triangle, so 6 × capacity entries give 2 × capacity triangles.
                primitiveCount = (short)(indices.Length / 3);
                quadCount = quadCapacity;
                return true;
            }
        }
        /// <summary>
        /// Fails only when quadCount is 8191 or more. Allocate never stores a count that high, so
        /// this returns true for any batch built through it.
        /// </summary>
        public bool Begin()
        {
            if (quadCount >= 8191)
            {
                Log.e(Resources.StringTable.ui());
                return false;
            }
            Log.F(null);
            return true;
        }
        /// <summary>
        /// Converts a screen-space rectangle into the coordinates the quad is drawn in. The corners
        /// (X, Y+H) and (X+W, Y) are scaled, then unprojected with identity matrices, which maps
        /// pixels to the −1 to 1 range with Y pointing up. For an 800×600 viewport, scaled corners
        /// (0, 600) and (800, 0) become (−1, −1) and (1, 1), so the quad gets the rectangle (−1,
        /// −1, 2, 2).
        /// </summary>
        public void SetScreenRegion(int quad, in Engine.Dimension region)
        {
            // Screen Y grows downward in the viewport, so Y + H is the bottom edge and Y is the
            // top.
            Vector3 lowerCorner = scaler.ScaleVector3(new Vector3(region.X, region.Y + region.H, 0f));

            Vector3 upperCorner = scaler.ScaleVector3(new Vector3(region.X + region.W, region.Y, 0f));
            // With no graphics device, or when renderer.@as() is true, the scaled corners are
            // unprojected directly. Otherwise they first pass through renderer.A together with the
            // viewport.
            if (host.GraphicsDevice == null || renderer.@as())
            {
                Viewport viewport;
                if (host.GraphicsDevice != null)
                {
                    viewport = host.GraphicsDevice.Viewport;
                }
                else
                {
                    // Without a device, a viewport at the origin sized from host.NO.A() is used,
                    // so the conversion still runs before a device exists.
                    viewport = new Viewport(0, 0, host.NO.A().W, host.NO.A().H);
                }
                // Identity world, view and projection leave only the viewport mapping: x becomes
                // (x − X)/Width × 2 − 1, y becomes −((y − Y)/Height × 2 − 1), and z is scaled by
                // the depth range.
                Vector3 worldLower = viewport.Unproject(lowerCorner, Matrix.Identity, Matrix.Identity, Matrix.Identity);
                Vector3 worldUpper = viewport.Unproject(upperCorner, Matrix.Identity, Matrix.Identity, Matrix.Identity);
                int targetQuad = quad;
                // Because Y flips in the unprojection, taking the bottom-left corner as the origin
                // keeps W and H positive for a rectangle with positive width and height.
                Engine.Dimension dimension = new Engine.Dimension(worldLower.X, worldLower.Y, worldUpper.X - worldLower.X, worldUpper.Y - worldLower.Y);
                this.SetQuadRect(targetQuad, in dimension);
                return;
            }
            Viewport deviceViewport;
            if (host.GraphicsDevice != null)
            {
                deviceViewport = host.GraphicsDevice.Viewport;
            }
            else
            {
                deviceViewport = new Viewport(0, 0, host.NO.A().W, host.NO.A().H);
            }
            // This path adjusts each corner through the renderer before unprojecting; the rest
            // matches the branch above.
            Vector3 adjustedLower = renderer.A(deviceViewport, lowerCorner);
            Vector3 adjustedUpper = renderer.A(deviceViewport, upperCorner);
            Vector3 unprojectedLower = deviceViewport.Unproject(adjustedLower, Matrix.Identity, Matrix.Identity, Matrix.Identity);
            Vector3 unprojectedUpper = deviceViewport.Unproject(adjustedUpper, Matrix.Identity, Matrix.Identity, Matrix.Identity);
            int adjustedQuad = quad;
            Engine.Dimension adjustedDimension = new Engine.Dimension(unprojectedLower.X, unprojectedLower.Y, unprojectedUpper.X - unprojectedLower.X, unprojectedUpper.Y - unprojectedLower.Y);
            this.SetQuadRect(adjustedQuad, in adjustedDimension);
        }
        /// <summary>
        /// Writes four flat positions at z = 0: corner 0 (X, Y), corner 1 (X+W, Y), corner 2 (X,
        /// Y+H), corner 3 (X+W, Y+H). Colour, texture and normal data are left as they were. Both
        /// triangles from Allocate's indices then wind the same way.
        /// </summary>
        public void SetQuadRect(int quad, in Engine.Dimension rect)
        {
            if (quad >= 0 && quad < (int)quadCount)
            {
                // quadCount can still be nonzero when buffers are gone, for instance after
                // ReleaseBuffers or after a later Allocate failed. The array is therefore checked
                // here before use.
                if (indices == null)
                {
                    Log.h(null);
                    return;
                }
                checked
                {
                    // first is the quad's corner 0; quad 3 starts at vertex 12.
                    int first = quad * 4;
                    float left = rect.X;
                    float right = rect.X + rect.W;
                    float top = rect.Y;
                    float bottom = rect.Y + rect.H;
                    switch (vertexKind)
                    {
                        case VertexKind.PositionColor:
                            colorVertices[first].Position = new Vector3(left, top, 0f);
                            colorVertices[first + 1].Position = new Vector3(right, top, 0f);
                            colorVertices[first + 2].Position = new Vector3(left, bottom, 0f);
                            colorVertices[first + 3].Position = new Vector3(right, bottom, 0f);
                            return;
                        case VertexKind.PositionNormalTexture:
                            normalTextureVertices[first].Position = new Vector3(left, top, 0f);
                            normalTextureVertices[first + 1].Position = new Vector3(right, top, 0f);
                            normalTextureVertices[first + 2].Position = new Vector3(left, bottom, 0f);
                            normalTextureVertices[first + 3].Position = new Vector3(right, bottom, 0f);
                            return;
                        case VertexKind.PositionColorTexture:
                            colorTextureVertices[first].Position = new Vector3(left, top, 0f);
                            colorTextureVertices[first + 1].Position = new Vector3(right, top, 0f);
                            colorTextureVertices[first + 2].Position = new Vector3(left, bottom, 0f);
                            colorTextureVertices[first + 3].Position = new Vector3(right, bottom, 0f);
                            return;
                        case VertexKind.PositionColorNormal:
                            colorNormalVertices[first].qZ = new Vector3(left, top, 0f);
                            colorNormalVertices[first + 1].qZ = new Vector3(right, top, 0f);
                            colorNormalVertices[first + 2].qZ = new Vector3(left, bottom, 0f);
                            colorNormalVertices[first + 3].qZ = new Vector3(right, bottom, 0f);
                            return;
                        case VertexKind.PositionColorNormalTexture:
                            colorNormalTextureVertices[first].qw = new Vector3(left, top, 0f);
                            colorNormalTextureVertices[first + 1].qw = new Vector3(right, top, 0f);
                            colorNormalTextureVertices[first + 2].qw = new Vector3(left, bottom, 0f);
                            colorNormalTextureVertices[first + 3].qw = new Vector3(right, bottom, 0f);
                            return;
                        default:
                            Log.e(Resources.StringTable.uJ() + vertexKind.ToString());
                            return;
                    }
                }
            }
            // Reached only when the quad is outside 0 to quadCount − 1, because every in-range
            // path above returns.
            Log.e(Resources.StringTable.uj() + quad.ToString());
        }
        /// <summary>
        /// Moves one corner (0 to 3, same order as SetQuadRect) to any 3D point, so a quad can be
        /// skewed or given depth; the other corners are untouched.
        /// </summary>
        public void SetVertexPosition(int quad, int corner, in Vector3 pos)
        {
            if (quad >= 0 && quad < (int)quadCount)
            {
                // The corner is checked before the buffers, so a bad corner is reported even when
                // no buffers exist.
                if (corner < 0 || corner >= 4)
                {
                    Log.e(Resources.StringTable.uK() + corner.ToString());
                    return;
                }
                if (indices == null)
                {
                    Log.h(null);
                    return;
                }
                int vertex;
                checked
                {
                    // Vertex index is 4 × quad + corner; quad 2, corner 3 gives 11.
                    vertex = quad * 4 + corner;
                    switch (vertexKind)
                    {
                        case VertexKind.PositionColor:
                            colorVertices[vertex].Position = pos;
                            return;
                        case VertexKind.PositionNormalTexture:
                            normalTextureVertices[vertex].Position = pos;
                            return;
                        case VertexKind.PositionColorTexture:
                            colorTextureVertices[vertex].Position = pos;
                            return;
                        case VertexKind.PositionColorNormal:
                            colorNormalVertices[vertex].qZ = pos;
                            return;
                        case VertexKind.PositionColorNormalTexture:
                            colorNormalTextureVertices[vertex].qw = pos;
                            return;
                        default:
                            Log.e(Resources.StringTable.uJ() + vertexKind.ToString());
                            return;
                    }
                }
            }
            Log.e(Resources.StringTable.uj() + quad.ToString());
        }
        /// <summary>
        /// Returns a copy of one corner's position. found is true only when a vertex was actually
        /// read. Every failure logs and returns the zero vector, which is also a valid position, so
        /// callers need found to tell the two apart.
        /// </summary>
        public Vector3 GetVertexPosition(int quad, int corner, out bool found)
        {
            found = false;
            if (quad >= 0 && quad < (int)quadCount)
            {
                if (corner >= 0 && corner < 4)
                {
                    if (indices == null)
                    {
                        Log.h(null);
                        return default(Vector3);
                    }
                    int index;
                    checked
                    {
                        index = quad * 4 + corner;
                        switch (vertexKind)
                        {
                            case VertexKind.PositionColor:
                                found = true;
                                return colorVertices[index].Position;
                            case VertexKind.PositionNormalTexture:
                                found = true;
                                return normalTextureVertices[index].Position;
                            case VertexKind.PositionColorTexture:
                                found = true;
                                return colorTextureVertices[index].Position;
                            case VertexKind.PositionColorNormal:
                                found = true;
                                return colorNormalVertices[index].qZ;
                            case VertexKind.PositionColorNormalTexture:
                                found = true;
                                return colorNormalTextureVertices[index].qw;
                            default:
                                Log.e(Resources.StringTable.uJ() + vertexKind.ToString());
                                return default(Vector3);
                        }
                    }
                }
                Log.e(Resources.StringTable.uK() + corner.ToString());
                return default(Vector3);
            }
            Log.e(Resources.StringTable.uj() + quad.ToString());
            return default(Vector3);
        }
        /// <summary>
        /// Builds an axis-aligned quad from opposite corners a and b at depth a.Z: corner 0 is
        /// (a.X, b.Y), 1 is (b.X, b.Y), 2 is (a.X, a.Y) and 3 is (b.X, a.Y); b.Z is not read. With
        /// a = (0, 0, 5) and b = (2, 1, 9), the corners are (0,1,5), (2,1,5), (0,0,5) and (2,0,5).
        /// </summary>
        public void SetQuadCorners(int quad, AssetLoader.QuadOrientation orientation, in Vector3 a, in Vector3 b)
        {
            if (quad >= 0 && quad < (int)quadCount)
            {
                if (indices == null)
                {
                    Log.h(null);
                    return;
                }
                checked
                {
                    // first = 4 × quad, as in SetQuadRect.
                    int first = quad * 4;
                    // Only the aYc orientation is handled. Any other value reaches the log below
                    // and leaves the vertices unchanged.
                    if (orientation == AssetLoader.QuadOrientation.aYc)
                    {
                        switch (vertexKind)
                        {
                            case VertexKind.PositionColor:
                                colorVertices[first].Position = new Vector3(a.X, b.Y, a.Z);
                                colorVertices[first + 1].Position = new Vector3(b.X, b.Y, a.Z);
                                colorVertices[first + 2].Position = new Vector3(a.X, a.Y, a.Z);
                                colorVertices[first + 3].Position = new Vector3(b.X, a.Y, a.Z);
                                return;
                            case VertexKind.PositionNormalTexture:
                                normalTextureVertices[first].Position = new Vector3(a.X, b.Y, a.Z);
                                normalTextureVertices[first + 1].Position = new Vector3(b.X, b.Y, a.Z);
                                normalTextureVertices[first + 2].Position = new Vector3(a.X, a.Y, a.Z);
                                normalTextureVertices[first + 3].Position = new Vector3(b.X, a.Y, a.Z);
                                return;
                            case VertexKind.PositionColorTexture:
                                colorTextureVertices[first].Position = new Vector3(a.X, b.Y, a.Z);
                                colorTextureVertices[first + 1].Position = new Vector3(b.X, b.Y, a.Z);
                                colorTextureVertices[first + 2].Position = new Vector3(a.X, a.Y, a.Z);
                                colorTextureVertices[first + 3].Position = new Vector3(b.X, a.Y, a.Z);
                                return;
                            case VertexKind.PositionColorNormal:
                                colorNormalVertices[first].qZ = new Vector3(a.X, b.Y, a.Z);
                                colorNormalVertices[first + 1].qZ = new Vector3(b.X, b.Y, a.Z);
                                colorNormalVertices[first + 2].qZ = new Vector3(a.X, a.Y, a.Z);
                                colorNormalVertices[first + 3].qZ = new Vector3(b.X, a.Y, a.Z);
                                return;
                            case VertexKind.PositionColorNormalTexture:
                                colorNormalTextureVertices[first].qw = new Vector3(a.X, b.Y, a.Z);
                                colorNormalTextureVertices[first + 1].qw = new Vector3(b.X, b.Y, a.Z);
                                colorNormalTextureVertices[first + 2].qw = new Vector3(a.X, a.Y, a.Z);
                                colorNormalTextureVertices[first + 3].qw = new Vector3(b.X, a.Y, a.Z);
                                return;
                            default:
                                Log.e(Resources.StringTable.uJ() + vertexKind.ToString());
                                return;
                        }
                    }
                    Log.e(Resources.StringTable.uk() + orientation.ToString() + Resources.StringTable.sG());
                    return;
                }
            }
            Log.e(Resources.StringTable.uj() + quad.ToString());
        }
        /// <summary>
        /// Same corner layout as SetQuadCorners, with a = (minX, minY, z) and b = (maxX, maxY):
        /// corner 0 (minX, maxY), 1 (maxX, maxY), 2 (minX, minY), 3 (maxX, minY), all at depth z.
        /// Values are used as given, so swapping min and max mirrors the quad instead of being
        /// rejected.
        /// </summary>
        public void SetQuadBounds(int quad, AssetLoader.QuadOrientation orientation, float minX, float minY, float z, float maxX, float maxY, float unused)
        {
            if (quad >= 0 && quad < (int)quadCount)
            {
                if (indices == null)
                {
                    Log.h(null);
                    return;
                }
                checked
                {
                    int first = quad * 4;
                    // Other orientations are logged and ignored, as in SetQuadCorners.
                    if (orientation == AssetLoader.QuadOrientation.aYc)
                    {
                        switch (vertexKind)
                        {
                            case VertexKind.PositionColor:
                                colorVertices[first].Position = new Vector3(minX, maxY, z);
                                colorVertices[first + 1].Position = new Vector3(maxX, maxY, z);
                                colorVertices[first + 2].Position = new Vector3(minX, minY, z);
                                colorVertices[first + 3].Position = new Vector3(maxX, minY, z);
                                return;
                            case VertexKind.PositionNormalTexture:
                                normalTextureVertices[first].Position = new Vector3(minX, maxY, z);
                                normalTextureVertices[first + 1].Position = new Vector3(maxX, maxY, z);
                                normalTextureVertices[first + 2].Position = new Vector3(minX, minY, z);
                                normalTextureVertices[first + 3].Position = new Vector3(maxX, minY, z);
                                return;
                            case VertexKind.PositionColorTexture:
                                colorTextureVertices[first].Position = new Vector3(minX, maxY, z);
                                colorTextureVertices[first + 1].Position = new Vector3(maxX, maxY, z);
                                colorTextureVertices[first + 2].Position = new Vector3(minX, minY, z);
                                colorTextureVertices[first + 3].Position = new Vector3(maxX, minY, z);
                                return;
                            case VertexKind.PositionColorNormal:
                                colorNormalVertices[first].qZ = new Vector3(minX, maxY, z);
                                colorNormalVertices[first + 1].qZ = new Vector3(maxX, maxY, z);
                                colorNormalVertices[first + 2].qZ = new Vector3(minX, minY, z);
                                colorNormalVertices[first + 3].qZ = new Vector3(maxX, minY, z);
                                return;
                            case VertexKind.PositionColorNormalTexture:
                                colorNormalTextureVertices[first].qw = new Vector3(minX, maxY, z);
                                colorNormalTextureVertices[first + 1].qw = new Vector3(maxX, maxY, z);
                                colorNormalTextureVertices[first + 2].qw = new Vector3(minX, minY, z);
                                colorNormalTextureVertices[first + 3].qw = new Vector3(maxX, minY, z);
                                return;
                            default:
                                Log.e(Resources.StringTable.uJ() + vertexKind.ToString());
                                return;
                        }
                    }
                    Log.e(Resources.StringTable.uk() + orientation.ToString() + Resources.StringTable.sG());
                    return;
                }
            }
            Log.e(Resources.StringTable.uj() + quad.ToString());
        }
        /// <summary>
        /// Returns a reference into the vertex array, so a caller can edit one corner's position in
        /// place without a copy. On any failure it returns a reference to fallbackPosition with
        /// found false, and writes through it change only that shared field. A reference taken
        /// before a later Allocate still points into the old array, so writes through it no longer
        /// reach what Draw submits.
        /// </summary>
        public ref Vector3 GetVertexPositionRef(int quad, int corner, out bool found)
        {
            if (quad >= 0 && quad < (int)quadCount)
            {
                if (corner >= 0 && corner < 4)
                {
                    if (indices == null)
                    {
                        Log.h(null);
                        found = false;
                        return ref fallbackPosition;
                    }
                    int index;
                    checked
                    {
                        // The corner is added in each case below, so the element reached is still
                        // 4 × quad + corner.
                        index = quad * 4;
                        switch (vertexKind)
                        {
                            case VertexKind.PositionColor:
                                found = true;
                                return ref colorVertices[index + corner].Position;
                            case VertexKind.PositionNormalTexture:
                                found = true;
                                return ref normalTextureVertices[index + corner].Position;
                            case VertexKind.PositionColorTexture:
                                found = true;
                                return ref colorTextureVertices[index + corner].Position;
                            case VertexKind.PositionColorNormal:
                                found = true;
                                return ref colorNormalVertices[index + corner].qZ;
                            case VertexKind.PositionColorNormalTexture:
                                found = true;
                                return ref colorNormalTextureVertices[index + corner].qw;
                            default:
                                found = false;
                                Log.e(Resources.StringTable.uJ() + vertexKind.ToString());
                                return ref fallbackPosition;
                        }
                    }
                }
                Log.e(Resources.StringTable.uK() + corner.ToString());
                found = false;
                return ref fallbackPosition;
            }
            Log.e(Resources.StringTable.uj() + quad.ToString());
            found = false;
            return ref fallbackPosition;
        }
        /// <summary>
        /// Builds a Color from the four channels and colours all four corners through SetQuadColor.
        /// </summary>
        public void SetQuadColourRGBA(int quad, in Engine.ColourRGBA col)
        {
            this.SetQuadColor(quad, new Color(col.R, col.G, col.bya, col.byb));
        }
        public void SetQuadColourRGB(int quad, in Engine.ColourRGB col)
        {
            // The float Color constructor is chosen here, and alpha 1f makes the quad fully
            // opaque.
            this.SetQuadColor(quad, new Color(col.R, col.G, col.bxz, 1f));
        }
        /// <summary>
        /// Gives all four corners the same colour. PositionNormalTexture has no colour and is
        /// logged by the default branch, as None and Reserved are.
        /// </summary>
        public void SetQuadColor(int quad, in Color color)
        {
            if (quad >= 0 && quad < (int)quadCount)
            {
                if (indices == null)
                {
                    Log.h(null);
                    return;
                }
                int first;
                checked
                {
                    first = quad * 4;
                    switch (vertexKind)
                    {
                        case VertexKind.PositionColor:
                            colorVertices[first].Color = color;
                            colorVertices[first + 1].Color = color;
                            colorVertices[first + 2].Color = color;
                            colorVertices[first + 3].Color = color;
                            return;
                        case VertexKind.PositionColorTexture:
                            colorTextureVertices[first].Color = color;
                            colorTextureVertices[first + 1].Color = color;
                            colorTextureVertices[first + 2].Color = color;
                            colorTextureVertices[first + 3].Color = color;
                            return;
                        case VertexKind.PositionColorNormal:
                            colorNormalVertices[first].RA = color;
                            colorNormalVertices[first + 1].RA = color;
                            colorNormalVertices[first + 2].RA = color;
                            colorNormalVertices[first + 3].RA = color;
                            return;
                        case VertexKind.PositionColorNormalTexture:
                            colorNormalTextureVertices[first].qY = color;
                            colorNormalTextureVertices[first + 1].qY = color;
                            colorNormalTextureVertices[first + 2].qY = color;
                            colorNormalTextureVertices[first + 3].qY = color;
                            return;
                        default:
                            Log.e(Resources.StringTable.uJ() + vertexKind.ToString());
                            return;
                    }
                }
            }
            Log.e(Resources.StringTable.uj() + quad.ToString());
        }
        /// <summary>
        /// Colours one corner only, so a quad can blend between different corner colours.
        /// </summary>
        public void SetVertexColor(int quad, int corner, in Color color)
        {
            if (quad >= 0 && quad < (int)quadCount)
            {
                if (corner < 0 || corner >= 4)
                {
                    Log.e(Resources.StringTable.uK() + corner.ToString());
                    return;
                }
                if (indices == null)
                {
                    Log.h(null);
                    return;
                }
                int vertex;
                checked
                {
                    vertex = quad * 4 + corner;
                    switch (vertexKind)
                    {
                        case VertexKind.PositionColor:
                            colorVertices[vertex].Color = color;
                            return;
                        case VertexKind.PositionColorTexture:
                            colorTextureVertices[vertex].Color = color;
                            return;
                        case VertexKind.PositionColorNormal:
                            colorNormalVertices[vertex].RA = color;
                            return;
                        case VertexKind.PositionColorNormalTexture:
                            colorNormalTextureVertices[vertex].qY = color;
                            return;
                        default:
                            Log.e(Resources.StringTable.uJ() + vertexKind.ToString());
                            return;
                    }
                }
            }
            Log.e(Resources.StringTable.uj() + quad.ToString());
        }
        /// <summary>
        /// Maps the texture rectangle onto the corners: 0 gets (TU1, TV2), 1 gets (TU2, TV2), 2
        /// gets (TU1, TV1) and 3 gets (TU2, TV1). With SetQuadRect's layout, TV1 = 0 and TV2 = 1
        /// place the top of the texture on the Y + H edge, the upper one in unprojected
        /// coordinates. Kinds without texture coordinates are logged.
        /// </summary>
        public void SetQuadTexCoords(int quad, in Engine.TexCoords tc)
        {
            if (quad >= 0 && quad < (int)quadCount)
            {
                if (indices == null)
                {
                    Log.h(null);
                    return;
                }
                int first;
                checked
                {
                    first = quad * 4;
                    switch (vertexKind)
                    {
                        case VertexKind.PositionNormalTexture:
                            normalTextureVertices[first].TextureCoordinate = new Vector2(tc.TU1, tc.TV2);
                            normalTextureVertices[first + 1].TextureCoordinate = new Vector2(tc.TU2, tc.TV2);
                            normalTextureVertices[first + 2].TextureCoordinate = new Vector2(tc.TU1, tc.TV1);
                            normalTextureVertices[first + 3].TextureCoordinate = new Vector2(tc.TU2, tc.TV1);
                            return;
                        case VertexKind.PositionColorTexture:
                            colorTextureVertices[first].TextureCoordinate = new Vector2(tc.TU1, tc.TV2);
                            colorTextureVertices[first + 1].TextureCoordinate = new Vector2(tc.TU2, tc.TV2);
                            colorTextureVertices[first + 2].TextureCoordinate = new Vector2(tc.TU1, tc.TV1);
                            colorTextureVertices[first + 3].TextureCoordinate = new Vector2(tc.TU2, tc.TV1);
                            return;
                        case VertexKind.PositionColorNormalTexture:
                            colorNormalTextureVertices[first].qx = new Vector2(tc.TU1, tc.TV2);
                            colorNormalTextureVertices[first + 1].qx = new Vector2(tc.TU2, tc.TV2);
                            colorNormalTextureVertices[first + 2].qx = new Vector2(tc.TU1, tc.TV1);
                            colorNormalTextureVertices[first + 3].qx = new Vector2(tc.TU2, tc.TV1);
                            return;
                        default:
                            Log.e(Resources.StringTable.uJ() + vertexKind.ToString());
                            return;
                    }
                }
            }
            Log.e(Resources.StringTable.uj() + quad.ToString());
        }
        /// <summary>
        /// Sets one corner's coordinate directly, for mappings other than the axis-aligned
        /// rectangle above.
        /// </summary>
        public void SetVertexTexCoord(int quad, int corner, in Vector2 tc)
        {
            if (quad >= 0 && quad < (int)quadCount)
            {
                if (corner < 0 || corner >= 4)
                {
                    Log.e(Resources.StringTable.uK() + corner.ToString());
                    return;
                }
                if (indices == null)
                {
                    Log.h(null);
                    return;
                }
                int vertex;
                checked
                {
                    vertex = quad * 4 + corner;
                    switch (vertexKind)
                    {
                        case VertexKind.PositionNormalTexture:
                            normalTextureVertices[vertex].TextureCoordinate = tc;
                            return;
                        case VertexKind.PositionColorTexture:
                            colorTextureVertices[vertex].TextureCoordinate = tc;
                            return;
                        case VertexKind.PositionColorNormalTexture:
                            colorNormalTextureVertices[vertex].qx = tc;
                            return;
                        default:
                            Log.e(Resources.StringTable.uJ() + vertexKind.ToString());
                            return;
                    }
                }
            }
            Log.e(Resources.StringTable.uj() + quad.ToString());
        }
        /// <summary>
        /// Gives all four corners one normal so the quad is lit as a flat face; only kinds that
        /// carry a normal accept it.
        /// </summary>
        public void SetQuadNormal(int quad, in Vector3 normal)
        {
            if (quad >= 0 && quad < (int)quadCount)
            {
                if (indices == null)
                {
                    Log.h(null);
                    return;
                }
                int first;
                checked
                {
                    first = quad * 4;
                    switch (vertexKind)
                    {
                        case VertexKind.PositionNormalTexture:
                            normalTextureVertices[first].Normal = normal;
                            normalTextureVertices[first + 1].Normal = normal;
                            normalTextureVertices[first + 2].Normal = normal;
                            normalTextureVertices[first + 3].Normal = normal;
                            return;
                        case VertexKind.PositionColorNormal:
                            colorNormalVertices[first].qz = normal;
                            colorNormalVertices[first + 1].qz = normal;
                            colorNormalVertices[first + 2].qz = normal;
                            colorNormalVertices[first + 3].qz = normal;
                            return;
                        case VertexKind.PositionColorNormalTexture:
                            colorNormalTextureVertices[first].qX = normal;
                            colorNormalTextureVertices[first + 1].qX = normal;
                            colorNormalTextureVertices[first + 2].qX = normal;
                            colorNormalTextureVertices[first + 3].qX = normal;
                            return;
                        default:
                            Log.e(Resources.StringTable.uJ() + vertexKind.ToString());
                            return;
                    }
                }
            }
            Log.e(Resources.StringTable.uj() + quad.ToString());
        }
        /// <summary>
        /// Draws every allocated quad, not only the ones set, with one indexed triangle-list call
        /// per pass of the renderer's current technique. Nothing is drawn while renderer.kU or the
        /// index array is null. Kind-specific calls before the passes are matched by calls after
        /// them, and any exception is caught and logged instead of propagating.
        /// </summary>
        public void Draw()
        {
            if (!(renderer.kU == null) && indices != null)
            {
                try
                {
                    switch (vertexKind)
                    {
                        // These setup calls pair with those after the pass loop: B(false) with
                        // B(true), and renderer.A with renderer.d. Both sides test material the
                        // same way, so they should be changed together.
                        case VertexKind.PositionNormalTexture:
                            renderer.kU.B(false);
                            if (material != null)
                            {
                                renderer.A(material.a());
                            }
                            break;
                        case VertexKind.PositionColorTexture:
                            if (material != null)
                            {
                                renderer.A(material.a());
                            }
                            break;
                        case VertexKind.PositionColorNormalTexture:
                            if (material != null)
                            {
                                renderer.A(material.a());
                            }
                            break;
                        // Untextured kinds need no setup. Any other kind only logs here, still
                        // enters the pass loop and is logged again for each pass.
                        default:
                            switch (vertexKind)
                            {
                                case VertexKind.PositionColor:
                                    break;
                                default:
                                    switch (vertexKind)
                                    {
                                        case VertexKind.PositionColorNormal:
                                            break;
                                        default:
                                            Log.d(Resources.StringTable.uL());
                                            break;
                                    }
                                    break;
                            }
                            break;
                    }
                    // Runs once per draw, after the material setup and before any pass is applied.
                    host.No.E();
                    IEnumerator<EffectPass> enumerator = renderer.kU.CurrentTechnique.Passes.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        EffectPass current = enumerator.Current;
                        // Apply must come before the draw so that pass's state is in effect; a
                        // technique with several passes draws the whole batch once per pass.
                        current.Apply();
                        switch (vertexKind)
                        {
                             case VertexKind.PositionColor:
                                    // The whole array and primitiveCount triangles are submitted.
                                    // For the built-in vertex types, corners never set keep zero
                                    // positions, so unset quads collapse to zero-area triangles at
                                    // the origin.
                                    host.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, colorVertices, 0, colorVertices.Length, indices, 0, (int)primitiveCount);
                                    break;
                             case VertexKind.PositionNormalTexture:
                                    host.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, normalTextureVertices, 0, normalTextureVertices.Length, indices, 0, (int)primitiveCount);
                                    break;
                             case VertexKind.PositionColorTexture:
                                    host.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, colorTextureVertices, 0, colorTextureVertices.Length, indices, 0, (int)primitiveCount);
                                    break;
                             case VertexKind.PositionColorNormal:
                                    host.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, colorNormalVertices, 0, colorNormalVertices.Length, indices, 0, (int)primitiveCount);
                                    break;
                             case VertexKind.PositionColorNormalTexture:
                                    host.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, colorNormalTextureVertices, 0, colorNormalTextureVertices.Length, indices, 0, (int)primitiveCount);
                                    break;
                             default:
                                    Log.e(Resources.StringTable.uJ() + vertexKind.ToString());
                                    // continue skips the draw for an unknown kind but keeps
                                    // looping, so one log line is written per pass.
                                    continue;
                        }
                    }
                    switch (vertexKind)
                    {
                        case VertexKind.PositionNormalTexture:
                            renderer.kU.B(true);
                            if (material != null)
                            {
                                renderer.d();
                            }
                            break;
                        case VertexKind.PositionColorTexture:
                            if (material != null)
                            {
                                renderer.d();
                            }
                            break;
                        // PositionColor and PositionColorNormal had no setup, so they return here
                        // with nothing to undo.
                        default:
                            if (vertexKind != VertexKind.PositionColorNormalTexture)
                            {
                                return;
                            }
                            if (material != null)
                            {
                                renderer.d();
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the draw at the point it occurs; the catch only logs it.
                    Log.A(ex, null);
                }
            }
        }
        /// <summary>
        /// Clears indices and the vertex arrays listed below and zeroes primitiveCount, but leaves
        /// quadCount. Later accessors then pass the range check and stop at the null-indices check,
        /// and Draw skips the batch until Allocate builds new buffers.
        /// </summary>
        public void ReleaseBuffers()
        {
            indices = null;
            primitiveCount = 0;
            colorVertices = null;
            normalTextureVertices = null;
            colorTextureVertices = null;
            colorNormalTextureVertices = null;
        }

    }
}
