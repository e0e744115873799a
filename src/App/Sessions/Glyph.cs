/*
 * Represents one drawn character of a text line. It stores the character, its texture coordinates,
 * its size and its position along the line, and it turns the effect tracks of its TextBox into a
 * per-character transform, colour and alpha. On each update Apply reads every track in the box's
 * active window. It weights each track by how close the track's primary value is to this
 * character's phase, and it rebuilds the matrix when rotation, scale or shake is involved. Draw
 * then sends that matrix and colour to either the box's card renderer or its font.
 */
using System;
using App.Toolkit;
using Core;
using Engine;
using Microsoft.Xna.Framework;
using DeviceProfile = Core.DeviceProfile;

namespace App.Sessions
{
    public class Glyph
    {
        private DeviceProfile device;

        private TextLayout layout;

        private TextBox box;

        private char character;

        private TextSetting text;

        private int index;

        /// <summary>
        /// relativeIndex is the character's place normalised to -0.5..0.5 across the line, and
        /// phase shifts that to 0..1 for comparison with track values.
        /// </summary>
        private float relativeIndex;

        private float phase;

        private float width;

        /// <summary>
        /// Advance is the horizontal translation that RecalcMatrix applies. relativePosition and
        /// offsetX expose Offset and Advance under other names.
        /// </summary>
        internal float Offset;

        internal float Advance;

        internal float relativePosition => Offset;

        internal float offsetX { get => Advance; set => Advance = value; }

        /// <summary>
        /// -99 is the "no alpha override" sentinel. Apply resets alpha to it on every call, and
        /// Draw multiplies alpha in only when it differs.
        /// </summary>
        private float alpha;

        private bool hasColour;

        private ColourRGBA colour;

        private TexCoords texCoords;

        private Dimension dimension;

        private bool hasShake;

        private bool hasRotation;

        private bool hasScale;

        /// <summary>
        /// Effect values persist between calls. Apply overwrites only the axes a track selects, so
        /// the other axes keep whatever was last written.
        /// </summary>
        private Vector3 shakeOffset;

        private Vector3 rotation;

        private Vector3 scale;

        /// <summary>
        /// local holds this glyph's own offset and effects. world is local composed with the layout
        /// transform, and it is the matrix Draw sets.
        /// </summary>
        private Matrix local;

        private Matrix world;

        internal Glyph(DeviceProfile device, TextLayout layout, TextBox box)
        {
            this.device = device;
            this.layout = layout;
            this.box = box;
            character = '\0';
            text = new TextSetting(null);
            index = -1;
            relativeIndex = 0f;
            phase = 0f;
            width = 0f;
            Offset = 0f;
            alpha = -99f;
            hasColour = false;
            colour = new ColourRGBA(1f, 1f, 1f, 1f);
            texCoords = new TexCoords(0f, 0f, 1f, 1f);
            dimension = new Dimension(-0.5f, -0.5f, 1f, 1f);
            shakeOffset = new Vector3(0f, 0f, 0f);
            hasShake = false;
            rotation = new Vector3(0f, 0f, 0f);
            hasRotation = false;
            scale = new Vector3(1f, 1f, 1f);
            hasScale = false;
            // Builds an initial world matrix so Draw has a transform before any Apply. This needs
            // layout.settings to be this box.
            RecalcMatrix();
        }

        /// <summary>
        /// Refuses to reparent unless the new layout's settings are this box, the same rule
        /// RecalcMatrix checks. On rejection the old parents are kept.
        /// </summary>
        public void ChangeParent(TextLayout layout, TextBox box)
        {
            if (layout == null || box == null || layout.settings != box)
            {
                Log.Unexpected();
                return;
            }
            this.layout = layout;
            this.box = box;
        }

        /// <summary>
        /// Example with 5 characters: position 0 gives (0 - 2) / 4 = -0.5 and phase 0, position 2
        /// gives phase 0.5, and position 4 gives phase 1. A single character gets relativeIndex 0
        /// and phase 0.5.
        /// </summary>
        public void SetCharIndex(int position, int count)
        {
            index = position;
            relativeIndex = position - (count - 1) / 2f;
            if (count > 1)
            {
                relativeIndex /= (count - 1);
            }
            phase = relativeIndex + 0.5f;
        }

        public void SetCharWidth(float value)
        {
            width = value;
            // The quad is centred on the origin, so rotation and scale in RecalcMatrix act about
            // the character's centre. Its width follows the box's X scale and the screen unit
            // width, and its height follows the box's Y scale and line height.
            float scaledWidth = box.scale.X * device.Screen.UnitWidth * width;
            float scaledHeight = box.scale.Y * device.Screen.UnitHeight * box.textHeight;
            dimension = new Dimension(-scaledWidth / 2f, -scaledHeight / 2f, scaledWidth, scaledHeight);
        }

        public void SetOffset(float value)
        {
            Offset = value;
        }

        public void SetPosition(float value) => SetOffset(value);

        public void SetTexCoords(float left, float top, float right, float bottom)
        {
            texCoords.Set(left, top, right, bottom);
        }

        /// <summary>
        /// text holds the character as a one-character string for font drawing.
        /// </summary>
        public void SetChar(char value)
        {
            character = value;
            text.SetText(Convert.ToString(value));
        }

        /// <summary>
        /// With XNA's row-vector order the product applies scale, then rotation, then the
        /// translation by Advance plus any shake offset, and finally the layout transform. The
        /// effects therefore act on the glyph in place before it moves.
        /// </summary>
        public void RecalcMatrix()
        {
            if (layout.settings != box)
            {
                Log.Unexpected();
                return;
            }
            if (hasShake)
            {
                local = Matrix.CreateTranslation(Advance + shakeOffset.X, shakeOffset.Y, shakeOffset.Z);
            }
            else
            {
                local = Matrix.CreateTranslation(Advance, 0f, 0f);
            }
            if (hasRotation)
            {
                Matrix rotationMatrix = MatrixExtensions.FromEulerAngles(ref rotation);
                local = Matrix.Multiply(rotationMatrix, local);
            }
            if (hasScale)
            {
                Matrix scaleMatrix = Matrix.CreateScale(scale);
                local = Matrix.Multiply(scaleMatrix, local);
            }
            world = Matrix.Multiply(local, layout.transform);
        }

        public void Apply()
        {
            // Flags are cleared every call so effects from tracks that left the window stop. The
            // matrix is rebuilt when a rotation, scale or shake track applied or one stopped.
            bool changed = false;
            if (hasShake)
            {
                hasShake = false;
                changed = true;
            }
            if (hasRotation)
            {
                hasRotation = false;
                changed = true;
            }
            if (hasScale)
            {
                hasScale = false;
                changed = true;
            }
            if (hasColour)
            {
                hasColour = false;
            }
            if (alpha != -99f)
            {
                alpha = -99f;
            }
            // Later tracks in the window overwrite the colour, alpha, rotation, scale and shake
            // set by earlier ones, so the last track with a given effect wins.
            for (int i = box.FirstActive; i <= box.LastActive; i++)
            {
                CharTrack track = box.charTracks[i];
                // The weight is 1 when the primary value sits on this character's phase and falls
                // linearly to 0 one unit away. Example: PrimaryValue 0.3 and phase 0.5 give 0.8.
                // With PrimaryBias 10 that becomes 0.8^10, about 0.11, which narrows the peak.
                float weight = 1f - ColourBlender.Abs(track.PrimaryValue - phase);
                if (weight < 0f)
                {
                    weight = 0f;
                }
                if (weight > 1f)
                {
                    weight = 1f;
                }
                if (track.PrimaryBias > 0f)
                {
                    weight = (float)Math.Pow(weight, track.PrimaryBias);
                }
                // An alpha of exactly 0 counts as no alpha, so a track at zero does not replace an
                // earlier track's alpha.
                if (track.AlphaValue != 0f)
                {
                    alpha = track.AlphaValue;
                }
                if (track.HasColour)
                {
                    colour.Set(ref track.Colour);
                    hasColour = true;
                }
                // Applied after the plain colour, so a gradient on the same track takes
                // precedence.
                if (track.HasGradient)
                {
                    colour.Set(ref track.GradientStart);
                    hasColour = true;
                }
                if (track.HasRotation)
                {
                    float angle = 0f;
                    if (track.RotationUseCurve)
                    {
                        angle = weight * track.RotationAmount + track.RotationOffset;
                    }
                    // The secondary weight uses the same distance rule without clamping, and it is
                    // added to the curve angle.
                    if (track.RotationUseSecondary)
                    {
                        float secondaryWeight = 1f - ColourBlender.Abs(track.SecondaryValue - phase);
                        angle += secondaryWeight * track.SecondaryScale + track.SecondaryOffset;
                    }
                    if (track.RotationScaleWithSize)
                    {
                        angle *= track.Scale;
                    }
                    if (track.RotationAxes.X)
                    {
                        rotation.X = angle;
                    }
                    if (track.RotationAxes.Y)
                    {
                        rotation.Y = angle;
                    }
                    if (track.RotationAxes.Z)
                    {
                        rotation.Z = angle;
                    }
                    hasRotation = true;
                    changed = true;
                }
                // The factor starts at 1 when no curve is used, so the secondary and size terms
                // multiply a neutral value. Example from TextBox.AddPulse: weight 0.5 with amount
                // 0.4 and offset 1 gives 1.2.
                if (track.HasScaleAxes)
                {
                    float factor = 1f;
                    if (track.ScaleUseCurve)
                    {
                        factor = weight * track.ScaleAmount + track.ScaleOffset;
                    }
                    if (track.ScaleUseSecondary)
                    {
                        float secondaryWeight = 1f - ColourBlender.Abs(track.SecondaryValue - phase);
                        factor *= secondaryWeight * track.SecondaryScale + track.SecondaryOffset;
                    }
                    if (track.ScaleScaleWithSize)
                    {
                        factor *= track.Scale;
                    }
                    if (track.ScaleAxes.X)
                    {
                        scale.X = factor;
                    }
                    if (track.ScaleAxes.Y)
                    {
                        scale.Y = factor;
                    }
                    if (track.ScaleAxes.Z)
                    {
                        scale.Z = factor;
                    }
                    hasScale = true;
                    changed = true;
                }
                if (track.HasShake)
                {
                    // Shake moves the glyph vertically by the line height times ShakeAmount times
                    // a shape value. Kind 0 is linear in weight, and kind 1 follows a quarter sine
                    // wave that reaches 1 at weight 1. Kind 2 rises as e^weight - 1, up to about
                    // 1.72 at weight 1, and kind 3 is its negative. Other kinds keep the previous
                    // offset but still turn shake on.
                    switch (track.ShakeKind)
                    {
                    case 0:
                        shakeOffset.Y = weight * box.textHeight * track.ShakeAmount;
                        break;
                    case 1:
                        shakeOffset.Y = (float)Math.Sin(weight * 1.57079637f) * box.textHeight * track.ShakeAmount;
                        break;
                    case 2:
                        shakeOffset.Y = ((float)Math.Exp(weight) - 1f) * box.textHeight * track.ShakeAmount;
                        break;
                    case 3:
                        shakeOffset.Y = (1f - (float)Math.Exp(weight)) * box.textHeight * track.ShakeAmount;
                        break;
                    }
                    hasShake = true;
                    changed = true;
                }
            }
            // When no transform effect is active now or was active on the last call, the matrix
            // from the last RecalcMatrix is kept.
            if (changed)
            {
                RecalcMatrix();
            }
        }

        public void Refresh() => Draw();

        /// <summary>
        /// Relies on TextBox.Draw having set the base colour on the font or renderer, and changes
        /// colour only when the glyph has an override. The renderer path takes precedence over the
        /// font.
        /// </summary>
        public void Draw()
        {
            device.Graphics.SetWorld(ref world);
            if (box.renderer != null)
            {
                if (box.hasShadow)
                {
                    // The renderer path draws no shadow.
                    Log.Unsupported();
                }
                // Alpha multiplies the override colour's alpha, or the box text colour's alpha
                // when there is no override.
                if (alpha != -99f)
                {
                    if (hasColour)
                    {
                        box.renderer.SetColour(colour.R, colour.G, colour.Blue, colour.Alpha * alpha);
                    }
                    else
                    {
                        box.renderer.SetColour(box.textColour.R, box.textColour.G, box.textColour.Blue, box.textColour.Alpha * alpha);
                    }
                }
                else if (hasColour)
                {
                    box.renderer.SetColour(ref colour);
                }
                box.renderer.SetTexCoords(ref texCoords);
                box.renderer.SetDimension(ref dimension);
                box.renderer.Draw();
                return;
            }
            if (box.font != null)
            {
                box.font.UpdateEffectWorld();
                if (box.hasShadow)
                {
                    // The shadow's alpha is scaled by the same alpha and colour alpha as the text,
                    // so the shadow fades along with it.
                    float shadowAlpha = box.shadowColour.Alpha;
                    if (alpha != -99f)
                    {
                        if (hasColour)
                        {
                            shadowAlpha *= (alpha * colour.Alpha);
                        }
                        else
                        {
                            shadowAlpha *= alpha;
                        }
                    }
                    else if (hasColour)
                    {
                        shadowAlpha *= colour.Alpha;
                    }
                    box.font.SetColour(box.shadowColour.R, box.shadowColour.G, box.shadowColour.Blue, shadowAlpha);
                    box.font.DrawAligned(0f + box.shadowOffset.X, 0f + box.shadowOffset.Y, text, false);
                    // The shadow colour is still set on the font, so the box colour is restored
                    // when the text below would not set a colour of its own.
                    if (!hasColour && alpha == -99f)
                    {
                        box.font.SetColour(ref box.textColour);
                    }
                }
                if (alpha != -99f)
                {
                    if (hasColour)
                    {
                        box.font.SetColour(colour.R, colour.G, colour.Blue, colour.Alpha * alpha);
                    }
                    else
                    {
                        box.font.SetColour(box.textColour.R, box.textColour.G, box.textColour.Blue, box.textColour.Alpha * alpha);
                    }
                }
                else if (hasColour)
                {
                    box.font.SetColour(ref colour);
                }
                box.font.DrawAligned(0f, 0f, text, false);
            }
        }
    }
}
