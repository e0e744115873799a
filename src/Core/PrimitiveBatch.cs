/*
 * Collects a fixed number of triangles in one vertex format and draws them through the engine's
 * graphics device and effect. The format is fixed at construction, and SetTriangleCount sizes the
 * batch by allocating the single vertex array for that format plus an index list. The per-triangle
 * setters then fill positions, colours, texture coordinates and normals, and Draw binds the
 * optional texture, runs every effect pass and then undoes the state it changed. Positions can be
 * stored directly, or passed through SetTriangleScreen, which scales them and maps screen
 * coordinates back through the viewport. Clear drops all buffers, after which every setter rejects
 * its triangle index until the batch is sized again.
 */
using Animator = Core.SpriteRenderer;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Runtime.InteropServices;
using App.Sessions;
using Engine;
using Resources;

namespace Core
{
    public class PrimitiveBatch
    {
        /// <summary>
        /// Selects which vertex array a batch allocates; None has no branch in SetTriangleCount, so
        /// sizing a batch of that format fails.
        /// </summary>
        public enum VertexFormat
        {
            None,
            PositionColor,
            PositionTexture,
            PositionNormalTexture,
            PositionColorTexture,
            PositionNormalColor,
            PositionNormalColorTexture,
        }

        /// <summary>
        /// Two constants aliasing the normal-and-colour layouts, one without and one with texture
        /// coordinates.
        /// </summary>
        public static class BufferKind
        {
            public const VertexFormat axw = VertexFormat.PositionNormalColor;
            public const VertexFormat axX = VertexFormat.PositionNormalColorTexture;
        }

        /// <summary>
        /// Short-named members forward unchanged: a sets positions, B with three normals sets
        /// normals, A with three coordinates sets texture coordinates, A with a colour colours a
        /// whole triangle, B and A with a texture get and set the texture, D draws and d clears.
        /// </summary>
        public void a(int vertex, ref Vector3 pos0, ref Vector3 pos1, ref Vector3 pos2) { SetTrianglePositions(vertex, ref pos0, ref pos1, ref pos2); }
        public void B(int vertex, ref Vector3 n0, ref Vector3 n1, ref Vector3 n2) { SetNormals(vertex, ref n0, ref n1, ref n2); }
        public void A(int vertex, Vector2 uv0, Vector2 uv1, Vector2 uv2) { SetTextureCoordinates(vertex, uv0, uv1, uv2); }
        public void A(int vertex, ref ColourRGBA col) { SetColor(vertex, ref col); }
        public CardPile B() { return GetTexture(); }
        public void A(CardPile content) { SetTexture(content); }
        public void D() { Draw(); }
        public void d() { Clear(); }

        // Engine.
        private DeviceProfile engine;
        /// <summary>
        /// Fetched once in the constructor; SetTriangleScreen scales every incoming point with it.
        /// </summary>
        private DisplayScaler scaler;
        /// <summary>
        /// Fetched once in the constructor; supplies the effect, texture binding, render state and
        /// depth handling used by Draw and SetTriangleScreen.
        /// </summary>
        private Animator animator;
        /// <summary>
        /// Optional texture source. Draw binds its texture only for formats with texture
        /// coordinates, and only while this is non-null.
        /// </summary>
        private CardPile content;

        // Mesh/polygons.
        private VertexFormat typeMode;
        /// <summary>
        /// Set true only at the end of a successful non-empty resize; Clear, an empty resize and a
        /// failed resize leave it false.
        /// </summary>
        private bool objectsDirty;
        /// <summary>
        /// Upper bound for every setter's triangle index; stays 0 until a resize succeeds.
        /// </summary>
        private short totalPolygons;
        /// <summary>
        /// Three entries per triangle. It is null after Clear or a failed resize, and Draw then
        /// returns without drawing.
        /// </summary>
        private short[] indices;
        /// <summary>
        /// Only the array matching typeMode is allocated, three slots per triangle. The other
        /// arrays stay null, or are empty after a zero-sized resize.
        /// </summary>
        private VertexPositionColor[] verticesColored;
        private VertexPositionTexture[] verticesTextured;
        private VertexPositionColorTexture[] verticesColorTextured;
        private VertexPositionNormalTexture[] verticesNormalTextured;
        private VertexPositionNormalColor[] verticesNormalColored;
        private VertexPositionNormalColorTexture[] verticesPositionNormalColorTextured;

        public bool IsBuilt()
        {
            return objectsDirty;
        }

        public VertexFormat GetFormat()
        {
            return typeMode;
        }

        public CardPile GetTexture()
        {
            return content;
        }

        public void SetTexture(CardPile content)
        {
            this.content = content;
        }

        /// <summary>
        /// Stores the engine and caches its scaler and animator, then sizes the batch. The bool
        /// from SetTriangleCount is not checked, so a batch that failed to size simply has zero
        /// triangles.
        /// </summary>
        public PrimitiveBatch(DeviceProfile engine, VertexFormat typeMode, short totalPolygons, CardPile content = null)
        {
            this.engine = engine;
            this.objectsDirty = false;
            this.typeMode = typeMode;
            this.content = content;
            this.totalPolygons = 0;
            scaler = engine.GetScaler();
            animator = engine.GetAnimator();
            SetTriangleCount(totalPolygons);
        }

        /// <summary>
        /// Drops the managed arrays when the batch is collected.
        /// </summary>
        ~PrimitiveBatch()
        {
            Clear();
        }

        /// <summary>
        /// Replaces all buffers. Clear runs first, so a failed call leaves the batch empty with
        /// null arrays rather than keeping the previous triangles. Returns false for too many
        /// triangles or for a format with no branch below.
        /// </summary>
        public bool SetTriangleCount(short totalPolygons)
        {
            Clear();
            // Zero or a negative count gives empty arrays for every format and reports success,
            // but the batch stays marked as not built.
            if (totalPolygons <= 0)
            {
                this.totalPolygons = 0;
                this.indices               = new short[0];
                this.verticesColored       = new VertexPositionColor[0];
                this.verticesTextured      = new VertexPositionTexture[0];
                this.verticesColorTextured = new VertexPositionColorTexture[0];
                this.verticesNormalTextured = new VertexPositionNormalTexture[0];
                this.verticesNormalColored = new VertexPositionNormalColor[0];
                this.verticesPositionNormalColorTextured = new VertexPositionNormalColorTexture[0];
                this.objectsDirty = false;
                return true;
            }
            else if (totalPolygons >= 10922)
            {
                // The largest accepted count is 10921, which gives 32763 vertices and indices, all
                // within the short range the index array uses.
                Log.Error(StringTable.TooManyTriangles());
                return false;
            }

            // Only the array for typeMode is allocated, three vertices per triangle; for example,
            // 4 triangles give a 12-slot array.
            if (typeMode == VertexFormat.PositionColor)
            {
                this.verticesColored = new VertexPositionColor[totalPolygons * 3];
            }
            else if (typeMode == VertexFormat.PositionTexture)
            {
                this.verticesTextured = new VertexPositionTexture[totalPolygons * 3];
            }
            else if (typeMode == VertexFormat.PositionColorTexture)
            {
                this.verticesColorTextured = new VertexPositionColorTexture[totalPolygons * 3];
            }
            else if (typeMode == VertexFormat.PositionNormalTexture)
            {
                this.verticesNormalTextured = new VertexPositionNormalTexture[totalPolygons * 3];
            }
            else if (typeMode == VertexFormat.PositionNormalColor)
            {
                this.verticesNormalColored = new VertexPositionNormalColor[totalPolygons * 3];
            }
            else if (typeMode == VertexFormat.PositionNormalColorTexture)
            {
                this.verticesPositionNormalColorTextured = new VertexPositionNormalColorTexture[totalPolygons * 3];
            }
            else
            {
                // None or any unlisted format ends here. Indices stay null from Clear, so the
                // batch can neither be filled nor drawn.
                Log.Report((Log.LogEntry)null);
                return false;
            }
            // Triangle i lists its slots as 3i, 3i+2, 3i+1; triangle 2 gives 6, 8, 7. The setters
            // write the second corner to slot +2 and the third to slot +1, so the drawn order
            // comes back to the caller's corner order.
            this.indices = new short[totalPolygons * 3];
            for (short i = 0; i < totalPolygons; i++)
            {
                int index = i * 3;
                indices[index + 0] = (short)(0 + i * 3);
                indices[index + 1] = (short)(2 + i * 3);
                indices[index + 2] = (short)(1 + i * 3);
            }
            // The count and the built flag are set last, once the arrays exist.
            this.totalPolygons = totalPolygons;
            this.objectsDirty = true;
            return true;
        }

        public short GetTriangleCount()
        {
            return totalPolygons;
        }

        public bool HasTriangles()
        {
            return totalPolygons > 0;
        }

        /// <summary>
        /// Checks the current count against the same 10922 limit that SetTriangleCount enforces. It
        /// logs and returns false when the limit is reached, and otherwise reports and returns
        /// true.
        /// </summary>
        public bool ValidateCapacity()
        {
            if (totalPolygons >= 10922)
            {
                Log.Error(StringTable.TooManyTriangles());
                return false;
            }
            Log.Report((Log.LogEntry)null);
            return true;
        }

        /// <summary>
        /// Takes three points in screen terms and scales them with the cached scaler. It converts
        /// them with Viewport.Unproject and identity matrices, then stores them through
        /// SetTrianglePositions. With identity matrices, Unproject maps x from 0..Width to -1..1,
        /// flips y so the top row gives 1, and maps z from the viewport's depth range. On an 800 by
        /// 600 viewport at the origin with depth 0 to 1, (400, 0, 0.5) becomes (0, 1, 0.5).
        /// </summary>
        public void SetTriangleScreen(int vertex, [In] [Tracked] ref Vector3 pos0, [In] [Tracked] ref Vector3 pos1, [In] [Tracked] ref Vector3 pos2)
        {
            // Scaling happens before either branch, so depth sorting and unprojection both see
            // scaled points.
            Vector3 spacePos0 = scaler.ScaleVector3(pos0);
            Vector3 spacePos1 = scaler.ScaleVector3(pos1);
            Vector3 spacePos2 = scaler.ScaleVector3(pos2);
            // With no device, or with the animator's depth sort off, the scaled points are
            // unprojected as they are.
            if (engine.GraphicsDevice == null || animator.IsDepthSortDisabled())
            {
                Viewport viewport;
                if (engine.GraphicsDevice != null)
                {
                    viewport = engine.GraphicsDevice.Viewport;
                }
                else
                {
                    // With no device to read from, a viewport covering the display size with depth
                    // 0 to 1 is built instead.
                    viewport = new Viewport(0, 0, engine.Display.GetSize().W, engine.Display.GetSize().H, 0f, 1f);
                }
                Vector3 unprojected0 = viewport.Unproject(spacePos0, Matrix.Identity, Matrix.Identity, Matrix.Identity);
                Vector3 unprojected1 = viewport.Unproject(spacePos1, Matrix.Identity, Matrix.Identity, Matrix.Identity);
                Vector3 unprojected2 = viewport.Unproject(spacePos2, Matrix.Identity, Matrix.Identity, Matrix.Identity);
                SetTrianglePositions(vertex, ref unprojected0, ref unprojected1, ref unprojected2);
            }
            else
            {
                Viewport viewport;
                if (engine.GraphicsDevice != null)
                {
                    viewport = engine.GraphicsDevice.Viewport;
                }
                else
                {
                    viewport = new Viewport(0, 0, engine.Display.GetSize().W, engine.Display.GetSize().H, 0f, 1f);
                }

                // With depth sorting on, each scaled point first goes through the animator
                // together with the viewport, and the unprojection uses its result.
                Vector3 sorted0 = animator.ApplyDepthSort(ref viewport, ref spacePos0);
                Vector3 sorted1 = animator.ApplyDepthSort(ref viewport, ref spacePos1);
                Vector3 sorted2 = animator.ApplyDepthSort(ref viewport, ref spacePos2);
                Vector3 unprojected0 = viewport.Unproject(sorted0, Matrix.Identity, Matrix.Identity, Matrix.Identity);
                Vector3 unprojected1 = viewport.Unproject(sorted1, Matrix.Identity, Matrix.Identity, Matrix.Identity);
                Vector3 unprojected2 = viewport.Unproject(sorted2, Matrix.Identity, Matrix.Identity, Matrix.Identity);
                SetTrianglePositions(vertex, ref unprojected0, ref unprojected1, ref unprojected2);
            }
        }

        /// <summary>
        /// Packs nine floats into three points and sends them through SetTriangleScreen, so they
        /// are scaled and unprojected. SetTrianglePositionsFromCoordinates, by contrast, stores
        /// them unchanged.
        /// </summary>
        public void SetTriangleFromCoordinates(int vertex, float first0,
                                              float second0,
                                              float third0,
                                              float first1,
                                              float second1,
                                              float third1,
                                              float first2,
                                              float second2,
                                              float third2)
        {
            var vector30 = new Vector3(first0, second0, third0);
            var vector31 = new Vector3(first1, second1, third1);
            var vector32 = new Vector3(first2, second2, third2);
            this.SetTriangleScreen(vertex, ref vector30, ref vector31, ref vector32);
        }

        /// <summary>
        /// Stores three positions for one triangle exactly as given, with no scaling. The triangle
        /// index must lie between 0 and the count minus 1; an index outside that range is logged
        /// and ignored.
        /// </summary>
        public void SetTrianglePositions(int vertex, [In] [Tracked] ref Vector3 pos0,
                                                  [In] [Tracked] ref Vector3 pos1,
                                                  [In] [Tracked] ref Vector3 pos2)
        {
            if (vertex < 0 || vertex >= totalPolygons)
            {
                Log.Error(StringTable.TriangleIndexOutOfRange() + vertex.ToString());
                return;
            }
            if (indices == null)
            {
                Log.Debug(null);
                return;
            }

            // First vertex slot of the triangle, so triangle 3 starts at slot 9. The second corner
            // goes to slot +2 and the third to +1, matching the index order built in
            // SetTriangleCount.
            int index = vertex * 3;
            switch (typeMode)
            {
                case VertexFormat.PositionColor:
                    verticesColored[index + 0].Position = pos0;
                    verticesColored[index + 2].Position = pos1;
                    verticesColored[index + 1].Position = pos2;
                    break;
                case VertexFormat.PositionTexture:
                    verticesTextured[index + 0].Position = pos0;
                    verticesTextured[index + 2].Position = pos1;
                    verticesTextured[index + 1].Position = pos2;
                    break;
                case VertexFormat.PositionColorTexture:
                    verticesColorTextured[index + 0].Position = pos0;
                    verticesColorTextured[index + 2].Position = pos1;
                    verticesColorTextured[index + 1].Position = pos2;
                    break;
                case VertexFormat.PositionNormalTexture:
                    verticesNormalTextured[index + 0].Position = pos0;
                    verticesNormalTextured[index + 2].Position = pos1;
                    verticesNormalTextured[index + 1].Position = pos2;
                    break;
                case VertexFormat.PositionNormalColor:
                    verticesNormalColored[index + 0].Position = pos0;
                    verticesNormalColored[index + 2].Position = pos1;
                    verticesNormalColored[index + 1].Position = pos2;
                    break;
                case VertexFormat.PositionNormalColorTexture:
                    verticesPositionNormalColorTextured[index + 0].Position = pos0;
                    verticesPositionNormalColorTextured[index + 2].Position = pos1;
                    verticesPositionNormalColorTextured[index + 1].Position = pos2;
                    break;
                default:
                    Log.Error(StringTable.InvalidPositionFormat() + typeMode.ToString());
                    break;
            }
        }

        /// <summary>
        /// Builds three points from nine floats and stores them directly, with no scaling or
        /// unprojection.
        /// </summary>
        public void SetTrianglePositionsFromCoordinates(int vertex, float first0,
                                                  float second0,
                                                  float third0,
                                                  float first1,
                                                  float second1,
                                                  float third1,
                                                  float first2,
                                                  float second2,
                                                  float third2)
        {
            var vector30 = new Vector3(first0, second0, third0);
            var vector31 = new Vector3(first1, second1, third1);
            var vector32 = new Vector3(first2, second2, third2);
            this.SetTrianglePositions(vertex, ref vector30, ref vector31, ref vector32);
        }

        /// <summary>
        /// Gives all three corners of one triangle the same colour, so the slot swap used for
        /// positions does not matter here. Formats without a colour field fall to the default
        /// branch, which logs an error and changes nothing.
        /// </summary>
        public void SetColor(int vertex, [In] [Tracked] ref ColourRGBA col)
        {
            if (vertex < 0 || vertex >= totalPolygons)
            {
                Log.Error(StringTable.TriangleIndexOutOfRange() + vertex.ToString());
                return;
            }
            if (indices == null)
            {
                Log.Debug(null);
                return;
            }

            int index = vertex * 3;
            var color = new Color(col.R, col.G, col.B, col.Alpha);
            switch (typeMode)
            {
                case VertexFormat.PositionColor:
                    verticesColored[index + 0].Color = color;
                    verticesColored[index + 1].Color = color;
                    verticesColored[index + 2].Color = color;
                    break;
                case VertexFormat.PositionColorTexture:
                    verticesColorTextured[index + 0].Color = color;
                    verticesColorTextured[index + 1].Color = color;
                    verticesColorTextured[index + 2].Color = color;
                    break;
                case VertexFormat.PositionNormalColor:
                    verticesNormalColored[index + 0].Color = color;
                    verticesNormalColored[index + 1].Color = color;
                    verticesNormalColored[index + 2].Color = color;
                    break;
                case VertexFormat.PositionNormalColorTexture:
                    verticesPositionNormalColorTextured[index + 0].Color = color;
                    verticesPositionNormalColorTextured[index + 1].Color = color;
                    verticesPositionNormalColorTextured[index + 2].Color = color;
                    break;
                default:
                    Log.Error(StringTable.InvalidVertexFormat() + typeMode.ToString());
                    break;
            }
        }

        /// <summary>
        /// Wraps an RGB colour in a ColourRGBA built with 1f and colours the whole triangle through
        /// SetColor.
        /// </summary>
        public void SetColorRgb(int vertex, [In] [Tracked] ref ColourRGB col)
        {
            var vector33 = new ColourRGBA(ref col, 1f);
            this.SetColor(vertex, ref vector33);
        }

        /// <summary>
        /// Colours a single corner by writing the raw slot vertex*3+index, without the swap
        /// SetTrianglePositions applies. Corner 1 is therefore the slot holding the third position
        /// and corner 2 the slot holding the second; for example, triangle 2, corner 1 is slot 7.
        /// </summary>
        public void SetVertexColor(int vertex, sbyte index, [In] [Tracked] ref ColourRGBA col)
        {
            if (vertex < 0 || vertex >= totalPolygons)
            {
                Log.Error(StringTable.TriangleIndexOutOfRange() + vertex.ToString());
                return;
            }
            // The corner must be 0, 1 or 2; anything else, negative sbyte values included, is
            // logged and ignored.
            if (index < 0 || index >= 3)
            {
                Log.Error(StringTable.CornerIndexOutOfRange() + index.ToString());
                return;
            }
            if (indices == null)
            {
                Log.Debug(null);
                return;
            }

            int i = vertex * 3 + index;
            var color = new Color(col.R, col.G, col.B, col.Alpha);
            switch (typeMode)
            {
                case VertexFormat.PositionColor:
                    verticesColored[i].Color = color;
                    break;
                case VertexFormat.PositionColorTexture:
                    verticesColorTextured[i].Color = color;
                    break;
                case VertexFormat.PositionNormalColor:
                    verticesNormalColored[i].Color = color;
                    break;
                case VertexFormat.PositionNormalColorTexture:
                    verticesPositionNormalColorTextured[i].Color = color;
                    break;
                default:
                    Log.Error(StringTable.InvalidVertexFormat() + typeMode.ToString());
                    break;
            }
        }

        /// <summary>
        /// Same conversion as SetColorRgb, applied to one corner through SetVertexColor.
        /// </summary>
        public void SetVertexColorRgb(int vertex, sbyte index, [In] [Tracked] ref ColourRGB col)
        {
            int vertex2 = vertex;
            sbyte index2 = index;
            var vector33 = new ColourRGBA(ref col, 1f);
            this.SetVertexColor(vertex2, index2, ref vector33);
        }

        /// <summary>
        /// Writes one texture coordinate per corner using the same swapped slots as
        /// SetTrianglePositions, so uv0, uv1 and uv2 stay paired with pos0, pos1 and pos2. Formats
        /// without texture coordinates log an error.
        /// </summary>
        public void SetTextureCoordinates(int vertex, Vector2 uv0, Vector2 uv1, Vector2 uv2)
        {
            if (vertex < 0 || vertex >= totalPolygons)
            {
                Log.Error(StringTable.TriangleIndexOutOfRange() + vertex.ToString());
                return;
            }
            if (indices == null)
            {
                Log.Debug(null);
                return;
            }

            int index = vertex * 3;
            switch (typeMode)
            {
                case VertexFormat.PositionTexture:
                    verticesTextured[index + 0].TextureCoordinate = uv0;
                    verticesTextured[index + 2].TextureCoordinate = uv1;
                    verticesTextured[index + 1].TextureCoordinate = uv2;
                    break;
                case VertexFormat.PositionColorTexture:
                    verticesColorTextured[index + 0].TextureCoordinate = uv0;
                    verticesColorTextured[index + 2].TextureCoordinate = uv1;
                    verticesColorTextured[index + 1].TextureCoordinate = uv2;
                    break;
                case VertexFormat.PositionNormalTexture:
                    verticesNormalTextured[index + 0].TextureCoordinate = uv0;
                    verticesNormalTextured[index + 2].TextureCoordinate = uv1;
                    verticesNormalTextured[index + 1].TextureCoordinate = uv2;
                    break;
                case VertexFormat.PositionNormalColorTexture:
                    verticesPositionNormalColorTextured[index + 0].TextureCoordinate = uv0;
                    verticesPositionNormalColorTextured[index + 2].TextureCoordinate = uv1;
                    verticesPositionNormalColorTextured[index + 1].TextureCoordinate = uv2;
                    break;
                default:
                    Log.Error(StringTable.InvalidVertexFormat() + typeMode.ToString());
                    break;
            }
        }

        /// <summary>
        /// Builds the three coordinate pairs from six floats and forwards them.
        /// </summary>
        public void SetTextureCoordinatesFromFloats(int vertex, float first0,
                                                           float second0,
                                                           float first1,
                                                           float second1,
                                                           float first2,
                                                           float second2)
        {
            this.SetTextureCoordinates(vertex, new Vector2(first0, second0), new Vector2(first1, second1), new Vector2(first2, second2));
        }

        /// <summary>
        /// Writes one normal per corner with the same slot swap as the positions, so each normal
        /// stays with its position. Only the three formats with a normal field accept them; the
        /// others log an error.
        /// </summary>
        public void SetNormals(int vertex, [In] [Tracked] ref Vector3 n0, [In] [Tracked] ref Vector3 n1, [In] [Tracked] ref Vector3 n2)
        {
            if (vertex < 0 || vertex >= totalPolygons)
            {
                Log.Error(StringTable.TriangleIndexOutOfRange() + vertex.ToString());
                return;
            }
            if (indices == null)
            {
                Log.Debug(null);
                return;
            }

            int index = vertex * 3;
            switch (typeMode)
            {
                case VertexFormat.PositionNormalTexture:
                    verticesNormalTextured[index + 0].Normal = n0;
                    verticesNormalTextured[index + 2].Normal = n1;
                    verticesNormalTextured[index + 1].Normal = n2;
                    break;
                case VertexFormat.PositionNormalColor:
                    verticesNormalColored[index + 0].Normal = n0;
                    verticesNormalColored[index + 2].Normal = n1;
                    verticesNormalColored[index + 1].Normal = n2;
                    break;
                case VertexFormat.PositionNormalColorTexture:
                    verticesPositionNormalColorTextured[index + 0].Normal = n0;
                    verticesPositionNormalColorTextured[index + 2].Normal = n1;
                    verticesPositionNormalColorTextured[index + 1].Normal = n2;
                    break;
                default:
                    Log.Error(StringTable.InvalidVertexFormat() + typeMode.ToString());
                    break;
            }
        }

        /// <summary>
        /// Renders the whole batch with the animator's effect, and returns at once if the effect is
        /// missing or no index buffer exists.
        /// </summary>
        public void Draw()
        {
            if (animator.Effect == null || indices == null)
            {
                return;
            }

            try
            {
                // Setup per format, done before the passes: textured formats bind the texture when
                // content is set, and PositionTexture and PositionNormalTexture also switch
                // lighting off.
                switch (typeMode)
                {
                    case VertexFormat.PositionTexture:
                        if (content != null)
                        {
                            animator.BeginTexture(content.GetTexture());
                        }
                        animator.Effect.SetLightingEnabled(false);
                        break;
                    case VertexFormat.PositionColorTexture:
                        if (content != null)
                        {
                            animator.BeginTexture(content.GetTexture());
                        }
                        break;
                    case VertexFormat.PositionNormalTexture:
                        if (content != null)
                        {
                            animator.BeginTexture(content.GetTexture());
                        }
                        animator.Effect.SetLightingEnabled(false);
                        break;
                    case VertexFormat.PositionNormalColorTexture:
                        if (content != null)
                        {
                            animator.BeginTexture(content.GetTexture());
                        }
                        break;
                    default:
                        break;
                }

                try
                {
                // Render state is applied once, before the first pass.
                animator.ApplyState();

                // Each pass of the current technique draws the full batch: every vertex of the
                // active array and indices.Length / 3 triangles. For example, 4 triangles give 12
                // indices and 4 primitives per pass.
                foreach (EffectPass effectPass in animator.Effect.CurrentTechnique.Passes)
                {
                    effectPass.Apply();
                    switch (typeMode)
                    {
                        case VertexFormat.PositionColor:
                            engine.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList,
                                                                     verticesColored, 0,
                                                                     verticesColored.Length,
                                                                     indices, 0, indices.Length / 3);
                            break;
                        case VertexFormat.PositionTexture:
                            engine.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList,
                                                                     verticesTextured, 0,
                                                                     verticesTextured.Length,
                                                                     indices, 0, indices.Length / 3);
                            break;
                        case VertexFormat.PositionColorTexture:
                            engine.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList,
                                                                     verticesColorTextured, 0,
                                                                     verticesColorTextured.Length,
                                                                     indices, 0, indices.Length / 3);
                            break;
                        case VertexFormat.PositionNormalTexture:
                            engine.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList,
                                                                     verticesNormalTextured, 0,
                                                                     verticesNormalTextured.Length,
                                                                     indices, 0, indices.Length / 3);
                            break;
                        case VertexFormat.PositionNormalColor:
                            engine.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList,
                                                                     verticesNormalColored, 0,
                                                                     verticesNormalColored.Length,
                                                                     indices, 0, indices.Length / 3);
                            break;
                        case VertexFormat.PositionNormalColorTexture:
                            engine.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList,
                                                                     verticesPositionNormalColorTextured, 0,
                                                                     verticesPositionNormalColorTextured.Length,
                                                                     indices, 0, indices.Length / 3);
                            break;
                        default:
                            Log.Error(StringTable.InvalidDrawFormat() + typeMode.ToString());
                            break;
                    }
                }

                }
                finally
                {
                // Undoes the setup for the same format. EndTexture is called only where
                // BeginTexture ran, under the same content check, and lighting is switched back on
                // for the two formats that turned it off.
                switch (typeMode)
                {
                    case VertexFormat.PositionTexture:
                        if (content != null)
                        {
                            animator.EndTexture();
                        }
                        animator.Effect.SetLightingEnabled(true);
                        break;
                    case VertexFormat.PositionColorTexture:
                        if (content != null)
                        {
                            animator.EndTexture();
                        }
                        break;
                    case VertexFormat.PositionNormalTexture:
                        if (content != null)
                        {
                            animator.EndTexture();
                        }
                        animator.Effect.SetLightingEnabled(true);
                        break;
                    case VertexFormat.PositionNormalColorTexture:
                        if (content != null)
                        {
                            animator.EndTexture();
                        }
                        break;
                    default:
                        break;
                }
                }
            }
            catch (Exception exception)
            {
                // An exception inside the passes is only logged; the restore block above still
                // runs, so lighting and the bound texture are returned as set up.
                Log.LogException(exception, (string)null);
            }
        }

        /// <summary>
        /// Drops every buffer and zeroes the count. Each setter then fails its triangle-range
        /// check, and Draw returns at once, until SetTriangleCount succeeds again.
        /// </summary>
        public void Clear()
        {
            indices = null;
            verticesColored = null;
            verticesTextured = null;
            verticesColorTextured = null;
            verticesNormalTextured = null;
            verticesNormalColored = null;
            verticesPositionNormalColorTextured = null;
            totalPolygons = 0;
            objectsDirty = false;
        }
    }
}
