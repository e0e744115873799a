/*
 * Holds a block of multi-line text together with its font or card renderer, camera, position,
 * scale, colours, shadow and an ordered list of CharTrack effects. Text is split into TextLayout
 * lines, and changes to font, renderer, size or position are pushed to every line. On each frame
 * Update advances the tracks inside a window and then applies them to the letters. The window runs
 * from the first unfinished track up to the first active track whose predecessor is still running.
 * Drawing needs Show, Draw and Hide in that order, and Render wraps all three.
 */
using System.Collections.Generic;
using App.Toolkit;
using Core;
using Engine;
using Microsoft.Xna.Framework;
using Resources;
using CurveKind = Core.CursorTools.Pulse.CurveKind;
using DeviceProfile = Core.DeviceProfile;

namespace App.Sessions
{
    public class TextBox
    {
        public const float FadeAlpha = 0.6f;

        public const float DefaultDimAlpha = 0.7f;

        public const float DefaultShadowAlpha = 0.8f;

        private DeviceProfile device;

        internal TextBlock font;

        internal global::Core.CardPile renderer;

        private Camera camera;

        internal float textHeight;

        internal float textScale;

        /// <summary>
        /// hasLines is true only while lines holds a successful layout. SetText and
        /// SetSingleLineText clear both on failure.
        /// </summary>
        private List<TextLayout> lines;

        private bool hasLines;

        private bool begun;

        private bool visible;

        internal Vector2 scale;

        internal float uniformScale;

        internal ColourRGBA textColour;

        internal bool hasShadow;

        internal ColourRGBA shadowColour;

        internal Vector2 shadowOffset;

        internal Vector3 position;

        /// <summary>
        /// Tracks run in list order. FirstActive is the first track not yet seen complete, and
        /// LastActive is the last track advanced. Glyph.Apply loops from FirstActive to LastActive,
        /// and 0 with -1 is the empty window.
        /// </summary>
        internal List<CharTrack> charTracks;

        internal TextBlock fontTexture => font;

        internal global::Core.CardPile fontTextureCharSizes => renderer;

        internal Vector2 localScale => scale;

        internal float symbolOffset => textScale;

        internal float lineHeight => textHeight;

        internal Vector3 localPosition => position;

        internal int FirstActive;

        internal int LastActive;

        public bool IsLaidOut()
        {
            if (this.font == null || !this.hasLines)
            {
                return false;
            }
            return true;
        }

        public void SetVisible(bool value = true)
        {
            this.visible = value;
        }

        public Camera GetCamera()
        {
            return this.camera;
        }

        /// <summary>
        /// Returned by reference so CharTrack movement writes straight into the box's position.
        /// Callers must then call RefreshLines for the lines to follow.
        /// </summary>
        public ref Vector3 GetPosition()
        {
            return ref this.position;
        }

        /// <summary>
        /// The camera must exist before Reset, because Reset configures it.
        /// </summary>
        public TextBox(DeviceProfile device)
        {
            this.device = device;
            this.camera = new Camera(this.device);
            this.charTracks = new List<CharTrack>();
            this.lines = new List<TextLayout>();
            this.Reset();
        }

        /// <summary>
        /// Finalization runs Reset through Dispose, which clears the lines and tracks.
        /// </summary>
        ~TextBox()
        {
            this.Dispose();
        }

        public void Reset()
        {
            this.font = null;
            this.renderer = null;
            this.textHeight = 0f;
            this.textScale = 1f;
            this.lines.Clear();
            this.hasLines = false;
            this.charTracks.Clear();
            this.FirstActive = 0;
            // LastActive -1 with FirstActive 0 makes the active window empty, so the glyph loops
            // visit no tracks.
            this.LastActive = -1;
            this.visible = false;
            this.begun = false;
            this.scale = new Vector2(1f, 1f);
            this.textColour = new ColourRGBA(1f, 1f, 1f, 1f);
            this.hasShadow = false;
            this.shadowColour = new ColourRGBA(0.1f, 0.1f, 0.1f, 0.8f);
            this.shadowOffset = new Vector2(-2f, -2f);
            this.position = Vector3.Zero;
            this.camera.SetClipPlanes(0.01f, 1000f);
            this.camera.SetZoom(1f);
            this.camera.SetPosition(0f, -0.01f, 100f);
            this.camera.SetTarget(0f, 0f, 0f);
        }

        /// <summary>
        /// The line height comes from the font, and existing lines are laid out again so glyph
        /// sizes follow the new font. On null, the old font is kept and false is returned.
        /// </summary>
        public bool Configure(TextBlock value)
        {
            if (value == null)
            {
                Log.Warn();
                return false;
            }
            this.font = value;
            this.textHeight = this.font.GetScaledHeight(false, true);
            for (int i = 0; i < this.lines.Count; i++)
            {
                this.lines[i].LayoutAgain();
            }
            return true;
        }

        /// <summary>
        /// A scale change updates letter positions only; it does not run a full layout.
        /// </summary>
        public void SetSize(float x, float y, float uniform = 1f)
        {
            this.scale = new Vector2(x, y);
            this.uniformScale = uniform;
            for (int i = 0; i < this.lines.Count; i++)
            {
                this.lines[i].UpdateLetterPositions();
            }
        }

        public void SetScale(in Vector2 scale, float uniform = 1f)
        {
            this.SetSize(scale.X, scale.Y, uniform);
        }

        public bool SetRenderer(global::Core.CardPile value)
        {
            if (value == null)
            {
                Log.Warn();
                return false;
            }
            this.renderer = value;
            for (int i = 0; i < this.lines.Count; i++)
            {
                this.lines[i].LayoutAgain();
            }
            return true;
        }

        public void SetTextScale(float value)
        {
            this.textScale = value;
            for (int i = 0; i < this.lines.Count; i++)
            {
                this.lines[i].UpdateTransform();
            }
        }

        public void SetTextColour(float red, float green, float blue)
        {
            this.textColour.Set(red, green, blue, this.textColour.Alpha);
        }

        public void SetTextColour(ColourRGB colour)
        {
            this.textColour.Set(colour, this.textColour.Alpha);
        }

        /// <summary>
        /// Lines are cleared before any checks, so every failure, blank text included, leaves the
        /// box with no lines, and Update and Draw then do nothing.
        /// </summary>
        public bool SetText(string text, bool measure = false)
        {
            this.lines.Clear();
            this.hasLines = false;
            if (text == null || StringUtil.IsBlank(text))
            {
                Log.Warn();
                return false;
            }
            string[] parts = text.Split(new char[]
            {
                '\n'
            });
            if (parts == null || parts.Length == 0)
            {
                Log.Error(StringTable.NoLinesText());
                return false;
            }
            List<float> widths = new List<float>();
            List<int> lengths = new List<int>();
            float maxWidth = 0f;
            int maxLength = 0;
            // Measuring runs only with a font and measure set. The font scale is reset to 1 first
            // so the widths are unscaled. The loops record one width and one length per line, then
            // find the widest line and the longest in characters.
            if (this.font != null & measure)
            {
                this.font.SetScale(1f, 1f);
                for (int i = 0; i < parts.Length; i++)
                {
                    widths.Add(this.font.MeasureText(parts[i], true));
                    lengths.Add(parts[i].Length);
                }
                for (int i = 0; i < widths.Count; i++)
                {
                    if (widths[i] > maxWidth)
                    {
                        maxWidth = widths[i];
                    }
                }
                for (int i = 0; i < lengths.Count; i++)
                {
                    if (lengths[i] > maxLength)
                    {
                        maxLength = lengths[i];
                    }
                }
            }
            for (int i = 0; i < parts.Length; i++)
            {
                this.lines.Add(new TextLayout(this.device, this, i));
                for (int j = 0; j < this.lines.Count; j++)
                {
                    this.lines[j].SetSettings(this);
                }
                int last = this.lines.Count - 1;
                this.hasLines = true;
                float x = 0f;
                float y = 0f;
                if (this.font != null & measure)
                {
                    Log.Unsupported();
                }
                if (!this.lines[last].Layout(parts[i], x, y))
                {
                    this.lines.Clear();
                    this.hasLines = false;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces all text with a single line laid out at x 1, with no splitting and no blank
        /// check. A failed layout leaves no lines.
        /// </summary>
        public bool SetSingleLineText(string text)
        {
            this.lines.Clear();
            TextLayout line = new TextLayout(this.device, this, 0);
            this.lines.Add(line);
            this.hasLines = true;
            if (!this.lines[0].Layout(text, 1f, 0f))
            {
                this.lines.Clear();
                this.hasLines = false;
                return false;
            }
            return true;
        }

        public void SetOffset(float x, float y, float z = 0f)
        {
            this.position = new Vector3(x, y, z);
            this.RefreshLines();
        }

        /// <summary>
        /// Zero components are skipped, and the lines are refreshed in every case.
        /// </summary>
        public void Translate(float dx, float dy, float dz)
        {
            if (dx != 0f)
            {
                this.position.X += dx;
            }
            if (dy != 0f)
            {
                this.position.Y += dy;
            }
            if (dz != 0f)
            {
                this.position.Z += dz;
            }
            this.RefreshLines();
        }

        public void RefreshLines()
        {
            for (int i = 0; i < this.lines.Count; i++)
            {
                this.lines[i].UpdateTransform();
            }
        }

        /// <summary>
        /// The offset is scaled at the time it is set, so later SetSize calls do not change it.
        /// Example: offsetY -0.8 with scale.Y 2 and Aspect.X 1.6 gives -1.0.
        /// </summary>
        public void SetShadow(float red, float green, float blue, float alpha, float offsetX, float offsetY)
        {
            this.hasShadow = true;
            Vector2Extensions.Set(ref this.shadowOffset, offsetX * this.scale.X, offsetY * this.scale.Y / this.device.Screen.Aspect.X);
            this.shadowColour = new ColourRGBA(red, green, blue, alpha);
        }

        public void SetDefaultShadow(float red = 0f, float green = 0f, float blue = 0f, float alpha = 0.7f, float offsetX = -0.6f, float offsetY = -0.8f)
        {
            this.SetShadow(red, green, blue, alpha, offsetX, offsetY);
        }

        public TextLayout GetLine(int index)
        {
            if (!this.hasLines || index < 0 || index >= this.lines.Count)
            {
                Log.Error(StringTable.LineIndexText() + index + StringTable.Text34());
                return null;
            }
            return this.lines[index];
        }

        /// <summary>
        /// LastActive jumps to the new track so it joins the window at once, before the next Update
        /// recomputes the window.
        /// </summary>
        public CharTrack AddTrack()
        {
            CharTrack track = new CharTrack(this.device, this);
            this.charTracks.Add(track);
            this.LastActive = this.charTracks.Count - 1;
            return track;
        }

        /// <summary>
        /// Start plus an exit delay makes a track that does nothing except finish after duration
        /// seconds. It holds back only later tracks that are marked active.
        /// </summary>
        public CharTrack AddDelay(double duration)
        {
            CharTrack track = this.AddTrack();
            if (track == null)
            {
                return null;
            }
            track.Start();
            track.SetTiming(0.0, 0.0, duration);
            return track;
        }

        public CharTrack AddMoveTrack(float x, float y, float z, float speed)
        {
            CharTrack track = this.AddTrack();
            if (track == null)
            {
                return null;
            }
            track.SetMovement(x * speed, y * speed, z * speed);
            return track;
        }

        public CharTrack AddVectorTrack(ref Vector3 direction, float speed)
        {
            CharTrack track = this.AddTrack();
            if (track == null)
            {
                return null;
            }
            track.SetMovement(direction.X * speed, direction.Y * speed, direction.Z * speed);
            return track;
        }

        public CharTrack AddFadeIn(float rate = 1f, bool smooth = false)
        {
            CharTrack track = this.AddTrack();
            if (track == null)
            {
                return null;
            }
            CurveKind curve;
            if (smooth)
            {
                curve = CurveKind.Smooth;
            }
            else
            {
                curve = CurveKind.Linear;
            }
            track.SetAlphaCurve(curve, rate, 1f, 0f);
            return track;
        }

        /// <summary>
        /// A negative rate with offset 1 is the case CharTrack.Advance treats as a fade-out,
        /// forcing a transparent colour once alpha reaches 0.
        /// </summary>
        public CharTrack AddFadeOut(float rate = 1f, bool smooth = false)
        {
            CharTrack track = this.AddTrack();
            if (track == null)
            {
                return null;
            }
            CurveKind curve;
            if (smooth)
            {
                curve = CurveKind.Smooth;
            }
            else
            {
                curve = CurveKind.Linear;
            }
            track.SetAlphaCurve(curve, -rate, 1f, 1f);
            return track;
        }

        public CharTrack AddColour(ColourRGBA colour)
        {
            CharTrack track = this.AddTrack();
            if (track == null)
            {
                return null;
            }
            track.SetColour(colour);
            return track;
        }

        public CharTrack AddColourCycle(ColourRGBA from, ColourRGBA to, double minInterval, double maxInterval, float speed)
        {
            CharTrack track = this.AddTrack();
            if (track == null)
            {
                return null;
            }
            track.SetColourGradient(from, to, minInterval, maxInterval, speed);
            return track;
        }

        /// <summary>
        /// Primary values span -0.5..1.5 across the character phases, and bias 10 gives a narrow
        /// peak. Letters under the peak grow on all axes from 1 up to 1 + 0.4 × size.
        /// </summary>
        public CharTrack AddPulse(float rate = 1f, float size = 1f)
        {
            CharTrack track = this.AddTrack();
            if (track == null)
            {
                return null;
            }
            track.SetPrimaryCurve(CurveKind.Overshoot, 1f * rate, 2f, -0.5f, 10f);
            track.SetScaleCurve(0.2f, 0.9f, 0.1f);
            track.SetScaleAxes(true, true, true, true, 0.4f * size, 1f, false, false);
            return track;
        }

        /// <summary>
        /// Rotates letters about Y by (weight × 16 + 8) × size, then multiplies by the oscillating
        /// Scale because scaleWithSize is set. Example at size 1 and weight 1: 24 times Scale.
        /// </summary>
        public CharTrack AddBounce(float rate = 1f, float size = 1f)
        {
            CharTrack track = this.AddTrack();
            if (track == null)
            {
                return null;
            }
            track.SetPrimaryCurve(CurveKind.Bounce, -0.5f * rate, 1f, 0f, 0f);
            track.SetScaleCurve(0.2f, 1f, 0.1f);
            track.SetRotation(false, true, false, true, 16f * size, 8f * size, false, true);
            return track;
        }

        /// <summary>
        /// Same as AddBounce, with the rotation moved from the Y axis to X. HasRotation stays set
        /// because an axis is still on.
        /// </summary>
        public CharTrack AddSlideIn(float rate = 1f, float size = 1f)
        {
            CharTrack track = this.AddBounce(rate, size);
            if (track == null)
            {
                return null;
            }
            track.RotationAxes.Y = false;
            track.RotationAxes.X = true;
            return track;
        }

        /// <summary>
        /// Presets 0 to 3 choose the curve and the value mapping; for example, preset 1 maps 0..1
        /// to -1..2. Any other preset keeps the constructor's None curve, so the primary value
        /// never moves and the shake weight stays fixed.
        /// </summary>
        public CharTrack AddWobble(sbyte preset, sbyte shakeKind, float rate = 1f, float shakeAmount = 1f)
        {
            CharTrack track = this.AddTrack();
            if (track == null)
            {
                return null;
            }
            if (preset == 0)
            {
                track.SetPrimaryCurve(CurveKind.Overshoot, rate, 2.6f, -0.8f, 3f);
            }
            else if (preset == 1)
            {
                track.SetPrimaryCurve(CurveKind.Overshoot, rate, 3f, -1f, 1f);
            }
            else if (preset == 2)
            {
                track.SetPrimaryCurve(CurveKind.Bounce, rate, 2.6f, -0.8f, 3f);
            }
            else if (preset == 3)
            {
                track.SetPrimaryCurve(CurveKind.Bounce, rate, 3.02f, -1.01f, 1f);
            }
            track.SetShake(shakeKind, shakeAmount);
            return track;
        }

        public void ClearSteps()
        {
            this.charTracks.Clear();
            this.FirstActive = 0;
            this.LastActive = -1;
        }

        /// <summary>
        /// Returns false without advancing anything when there are no lines. Example with tracks A,
        /// B and C, where B is active: if A is still running, B ends the window with LastActive 0.
        /// Once A completes, FirstActive moves to 1, and B advances in the same pass, as does C
        /// unless C is active and B is still running.
        /// </summary>
        public bool Update()
        {
            if (!this.hasLines)
            {
                return false;
            }
            this.camera.Update();
            for (int i = this.FirstActive; i < this.charTracks.Count; i++)
            {
                if (i > 0 && this.charTracks[i].IsActive() && !this.charTracks[i - 1].IsComplete())
                {
                    this.LastActive = i - 1;
                    break;
                }
                if (this.LastActive < i)
                {
                    this.LastActive = i;
                }
                this.charTracks[i].Advance();
                // FirstActive moves only past an unbroken run of completed tracks at the front. A
                // completed track further on is still advanced each frame until every track before
                // it completes.
                if (i == this.FirstActive && this.charTracks[i].IsComplete())
                {
                    this.FirstActive++;
                }
            }
            for (int j = 0; j < this.lines.Count; j++)
            {
                this.lines[j].ApplyToLetters();
            }
            return true;
        }

        /// <summary>
        /// Only the last track's completion counts here, so earlier tracks may still be running.
        /// </summary>
        public bool IsFinished()
        {
            if (!this.hasLines)
            {
                return true;
            }
            if (this.charTracks.Count <= 0)
            {
                return true;
            }
            if (this.charTracks[this.charTracks.Count - 1].IsComplete())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Repeated calls log and return true without beginning again. Show must succeed before
        /// Draw, and Hide ends what it began.
        /// </summary>
        public bool Show()
        {
            if (this.begun)
            {
                Log.Redundant();
                return true;
            }
            if (this.font == null)
            {
                return false;
            }
            if (!this.camera.Begin())
            {
                return false;
            }
            this.device.Graphics.ResetState();
            this.font.BeginFrame();
            this.begun = true;
            return true;
        }

        /// <summary>
        /// Sets the base colour on the font and the renderer, which Glyph.Draw falls back on, and
        /// then each line redraws its letters.
        /// </summary>
        public bool Draw()
        {
            if ((this.font == null && this.renderer == null) || !this.hasLines)
            {
                return false;
            }
            if (!this.begun)
            {
                Log.InvalidState();
                return false;
            }
            if (this.device.Graphics == null)
            {
                Log.Unexpected();
                return false;
            }
            if (this.font != null)
            {
                this.font.SetDpiScale(ref this.scale);
                this.font.SetColour(ref this.textColour);
            }
            if (this.renderer != null)
            {
                this.renderer.SetColour(ref this.textColour);
            }
            for (int i = 0; i < this.lines.Count; i++)
            {
                this.lines[i].RefreshLetters();
            }
            return true;
        }

        /// <summary>
        /// If graphics are gone, the begun flag is simply dropped. Otherwise the font, the graphics
        /// state and the camera are closed in the reverse of the order Show opened them.
        /// </summary>
        public void Hide()
        {
            if (this.device.Graphics == null)
            {
                if (this.begun)
                {
                    Log.Unexpected();
                    this.begun = false;
                }
                return;
            }
            if (!this.begun || this.font == null)
            {
                Log.InvalidState();
                return;
            }
            this.font.End();
            this.device.Graphics.ResetState();
            this.camera.End();
            this.begun = false;
        }

        /// <summary>
        /// Draw's result is not checked; true means Show succeeded and Hide ran.
        /// </summary>
        public bool Render()
        {
            if (!this.Show())
            {
                return false;
            }
            this.Draw();
            this.Hide();
            return true;
        }

        /// <summary>
        /// Requires a font and laid-out lines, and logs an invalid state otherwise.
        /// </summary>
        public void Refresh()
        {
            if (!this.IsLaidOut())
            {
                Log.InvalidState();
                return;
            }
            this.RefreshLines();
            for (int i = 0; i < this.lines.Count; i++)
            {
                this.lines[i].LayoutAgain();
            }
            this.RefreshLines();
        }

        public void Dispose()
        {
            this.Reset();
        }
    }
}
