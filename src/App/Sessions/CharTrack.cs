/*
 * Drives one timed text effect for a TextBox through a small state machine. It waits out a start
 * delay, then each frame runs its curves, moves the box and cycles colours, and finally waits out
 * an exit delay before it reports completion. Callers configure it with the Set methods, and the
 * owning TextBox then calls Advance once per update. Glyph.Apply reads the result fields
 * (PrimaryValue, SecondaryValue, AlphaValue, Scale, the colours and the rotation, scale and shake
 * settings) to shape each character. Movement writes the owner's position through a reference, so
 * it shifts the whole box rather than single glyphs.
 */
using Core;
using Engine;
using Microsoft.Xna.Framework;
using CurveKind = Core.CursorTools.Pulse.CurveKind;

namespace App.Sessions
{
    /// <summary>
    /// Every instance starts with all effects off and inactive, and an effect shows only after a
    /// Set call turns on its curve or flag.
    /// </summary>
    public class CharTrack
    {
        private DeviceProfile device;

        private bool started;

        /// <summary>
        /// Phase of the track: 0 while it waits for its delay or runs its effects, 1 while it waits
        /// out the exit delay, and 2 once complete. IsComplete reports true only for state 2.
        /// </summary>
        private sbyte state;

        /// <summary>
        /// Seconds to wait before effects run. delayEnd holds the absolute device time when the
        /// wait ends, and 0 means that deadline has not been armed yet; holdEnd and exitEnd follow
        /// the same rule.
        /// </summary>
        private double delay;

        private double delayEnd;

        /// <summary>
        /// Minimum running time. After it passes, the track leaves state 0 only when both the
        /// primary and the secondary pulse are None or report done. With hold at 0 this exit never
        /// fires, and only Start or the alpha curve end the running phase.
        /// </summary>
        private double hold;

        private double holdEnd;

        private double exitDelay;

        private double exitEnd;

        /// <summary>
        /// When set, reaching state 2 rearms every deadline and returns to state 0 in the same
        /// Advance, so after Advance returns a repeating track never reports IsComplete.
        /// </summary>
        private bool repeat;

        private CursorTools.Pulse primaryPulse;

        /// <summary>
        /// PrimaryValue is the primary pulse output times PrimaryScale plus PrimaryOffset. Glyph
        /// compares it with each character's phase in 0..1 to get a weight, and it uses a
        /// PrimaryBias above 0 as an exponent on that weight.
        /// </summary>
        internal float PrimaryScale;

        internal float PrimaryOffset;

        internal float PrimaryBias;

        internal float PrimaryValue;

        private bool primaryDone;

        private CursorTools.Pulse secondaryPulse;

        internal float SecondaryScale;

        internal float SecondaryOffset;

        internal float SecondaryValue;

        private bool secondaryDone;

        /// <summary>
        /// Set by Start. The next Advance that gets past the delay moves the track to state 1, but
        /// only after it has run that frame's effects.
        /// </summary>
        private bool finishNow;

        private Vector3 movement;

        private bool hasMovement;

        private CursorTools.Pulse alphaPulse;

        private float alphaScale;

        private float alphaOffset;

        internal float AlphaValue;

        internal bool HasColour;

        internal ColourRGBA Colour;

        internal bool HasGradient;

        internal ColourRGBA GradientFrom;

        internal ColourRGBA GradientTo;
        
        internal ColourRGBA GradientCurrent;
        
        internal ColourRGBA GradientStart;

        /// <summary>
        /// Bounds for the random wait between gradient targets. nextGradientTime is the absolute
        /// time of the next pick, and 0 means no wait is scheduled.
        /// </summary>
        private double gradientMinInterval;

        private double gradientMaxInterval;

        private double nextGradientTime;

        private float gradientSpeed;

        private bool hasScaleCurve;

        private float scaleBase;

        private float scaleRange;

        private float scaleSpeed;

        /// <summary>
        /// Current size factor: scaleBase plus scaleRange times the oscillator output. Glyph reads
        /// it when rotation or scale is set to scale with size.
        /// </summary>
        internal float Scale;

        internal float ScalePhase;

        internal bool HasRotation;

        internal BVector3d RotationAxes;

        internal float RotationAmount;

        internal float RotationOffset;

        internal bool RotationUseCurve;

        internal bool RotationUseSecondary;

        internal bool RotationScaleWithSize;

        internal bool HasScaleAxes;

        internal BVector3d ScaleAxes;

        internal bool ScaleUseCurve;

        internal float ScaleAmount;

        internal float ScaleOffset;

        internal bool ScaleUseSecondary;

        internal bool ScaleScaleWithSize;

        internal float ShakeAmount;

        internal bool HasShake;

        internal sbyte ShakeKind;

        /// <summary>
        /// Marks a track that must wait for the previous track to complete. TextBox.Update blocks
        /// only on tracks where this is true.
        /// </summary>
        private bool active;

        private TextBox owner;

        public void SetOwner(TextBox value)
        {
            owner = value;
        }

        public float GetEffectValue()
        {
            return SecondaryValue;
        }

        public float GetScale()
        {
            return Scale;
        }

        public void SetActive(bool value = true)
        {
            active = value;
        }

        public bool IsActive()
        {
            return active;
        }

        /// <summary>
        /// Setting a duration also clears its armed deadline, so the new value counts from the next
        /// Advance instead of keeping an old end time. SetHold and SetExitDelay do the same.
        /// </summary>
        public void SetDelay(double seconds)
        {
            delay = seconds;
            delayEnd = 0;
        }

        public void SetHold(double seconds)
        {
            hold = seconds;
            holdEnd = 0;
        }

        public void SetExitDelay(double seconds)
        {
            exitDelay = seconds;
            exitEnd = 0;
        }

        public void SetRepeat(bool value = true)
        {
            repeat = value;
        }

        public bool IsComplete()
        {
            if (state == 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Created by TextBox.AddTrack. It shares the box's device for time and pulses.
        /// </summary>
        internal CharTrack(DeviceProfile device, TextBox owner)
        {
            this.device = device;
            this.owner = owner;
            // Order matters here. SetSecondaryCurve and SetAlphaCurve read primaryPulse.Value, so
            // the primary pulse must exist first, and device must be stored before any pulse is
            // built.
            SetPrimaryCurve(CurveKind.None, 0f, 1f, 0f, 0f);
            SetSecondaryCurve(CurveKind.None, 0f, 0f, 0f);
            finishNow = false;
            SetMovement(0f, 0f, 0f);
            SetAlphaCurve(CurveKind.None, 0f, 0f, 0f);
            SetColour(new ColourRGBA(1f, 1f, 1f, 1f));
            // SetColour and SetColourGradient both raise their flags, so the flags are cleared
            // again to leave colour effects off.
            HasColour = false;
            SetColourGradient(new ColourRGBA(1f, 1f, 1f, 1f), new ColourRGBA(1f, 1f, 1f, 1f), 0.0, 0.0, 0f);
            HasGradient = false;
            SetScaleCurve(0f, 0f, 0f);
            SetRotation(false, false, false, false, 0f, 0f, false, false);
            SetScaleAxes(false, false, false, false, 0f, 0f, false, false);
            SetShake(0, 0f);
            SetActive(false);
            SetTiming(0.0, 0.0, 0.0);
            SetRepeat(false);
            Scale = 0f;
            ScalePhase = 0f;
            started = false;
            state = 0;
        }

        public void SetTiming(double delaySeconds, double holdSeconds, double exitSeconds)
        {
            SetDelay(delaySeconds);
            SetHold(holdSeconds);
            SetExitDelay(exitSeconds);
        }

        /// <summary>
        /// Computes PrimaryValue from the new pulse's current value, so Glyph sees a mapped value
        /// even before the first Advance. Example: scale 2 and offset -0.5 map pulse outputs 0..1
        /// to -0.5..1.5, so the peak begins and ends half a unit beyond the character phases 0..1.
        /// </summary>
        public void SetPrimaryCurve(CurveKind kind, float rate = 1f, float scale = 1f, float offset = 0f, float bias = 0f)
        {
            PrimaryScale = scale;
            PrimaryOffset = offset;
            primaryPulse = new CursorTools.Pulse(device, kind, rate);
            PrimaryValue = primaryPulse.Value;
            PrimaryValue *= PrimaryScale;
            PrimaryValue += PrimaryOffset;
            PrimaryBias = bias;
            primaryDone = false;
        }

        public void SetSecondaryCurve(CurveKind kind, float rate, float scale, float offset)
        {
            secondaryPulse = new CursorTools.Pulse(device, kind, rate);
            SecondaryValue = primaryPulse.Value;
            SecondaryScale = scale;
            SecondaryOffset = offset;
            secondaryDone = false;
        }

        /// <summary>
        /// Requests an early end of the running phase instead of running anything itself.
        /// TextBox.AddDelay pairs it with an exit delay to make a pure pause.
        /// </summary>
        public void Start()
        {
            finishNow = true;
        }

        /// <summary>
        /// hasMovement lets Advance skip position updates and line refreshes when all three speeds
        /// are zero.
        /// </summary>
        public void SetMovement(float x, float y, float z)
        {
            movement = new Vector3(x, y, z);
            if (x != 0f || y != 0f || z != 0f)
            {
                hasMovement = true;
                return;
            }
            hasMovement = false;
        }

        public void SetAlphaCurve(CurveKind kind, float rate, float scale, float offset)
        {
            alphaPulse = new CursorTools.Pulse(device, kind, rate);
            AlphaValue = primaryPulse.Value;
            alphaScale = scale;
            alphaOffset = offset;
        }

        public void SetColour(ColourRGBA colour)
        {
            Colour = colour;
            HasColour = true;
        }

        public void SetColourGradient(ColourRGBA from, ColourRGBA to, double minInterval, double maxInterval, float speed)
        {
            GradientFrom = from;
            GradientTo = to;
            GradientCurrent = from;
            GradientStart = from;
            gradientMinInterval = minInterval;
            gradientMaxInterval = maxInterval;
            gradientSpeed = speed;
            nextGradientTime = 0;
            HasGradient = true;
        }

        public void SetScaleCurve(float speed, float range, float baseValue)
        {
            scaleSpeed = speed;
            scaleRange = range;
            scaleBase = baseValue;
            Scale = baseValue;
            if (speed != 0f)
            {
                hasScaleCurve = true;
                return;
            }
            hasScaleCurve = false;
        }

        public void SetRotation(bool x, bool y, bool z, bool useCurve, float amount, float offset, bool useSecondary, bool scaleWithSize)
        {
            RotationAxes = new BVector3d(x, y, z);
            RotationUseCurve = useCurve;
            RotationAmount = amount;
            RotationOffset = offset;
            RotationUseSecondary = useSecondary;
            RotationScaleWithSize = scaleWithSize;
            if (x || y || z)
            {
                HasRotation = true;
                return;
            }
            HasRotation = false;
        }

        public void SetScaleAxes(bool x, bool y, bool z, bool useCurve, float amount, float offset, bool useSecondary, bool scaleWithSize)
        {
            ScaleAxes = new BVector3d(x, y, z);
            ScaleUseCurve = useCurve;
            ScaleAmount = amount;
            ScaleOffset = offset;
            ScaleUseSecondary = useSecondary;
            ScaleScaleWithSize = scaleWithSize;
            if (x || y || z)
            {
                HasScaleAxes = true;
                return;
            }
            HasScaleAxes = false;
        }

        public void SetShake(sbyte kind, float amount)
        {
            ShakeKind = kind;
            ShakeAmount = amount;
            if (amount != 0f)
            {
                HasShake = true;
                return;
            }
            HasShake = false;
        }

        /// <summary>
        /// Called once per update by TextBox.Update. Deadlines are armed from device.Time on the
        /// first call that needs them. Example: a delay of 0.5 first seen at time 10.0 arms
        /// delayEnd at 10.5. Calls before then return early, and a call at 10.52 clears the
        /// deadline and runs the effects in that same call.
        /// </summary>
        public void Advance()
        {
            // States 1 and 2 only handle exit timing and repeat. No curve, movement or colour work
            // runs once the track has left state 0.
            if (state != 0)
            {
                if (state == 1)
                {
                    if (exitDelay > 0)
                    {
                        if (exitEnd == 0)
                        {
                            exitEnd = device.Time + exitDelay;
                        }
                        if (device.Time >= exitEnd)
                        {
                            exitEnd = 0;
                            state = 2;
                        }
                    }
                    else
                    {
                        state = 2;
                    }
                }
                // This check comes after the exit block, so a track that has just finished
                // restarts from its delay in the same call.
                if (state == 2 && repeat)
                {
                    delayEnd = 0;
                    holdEnd = 0;
                    exitEnd = 0;
                    started = false;
                    state = 0;
                }
                return;
            }
            if (!started)
            {
                if (delay > 0)
                {
                    if (delayEnd == 0)
                    {
                        delayEnd = device.Time + delay;
                    }
                    if (device.Time >= delayEnd)
                    {
                        delayEnd = 0;
                        started = true;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    started = true;
                }
            }
            // Once the hold time has passed and both pulses are None or done, the track enters its
            // exit phase and skips this frame's effects. While either pulse is still running, the
            // hold simply lasts longer.
            if (hold > 0)
            {
                if (holdEnd == 0)
                {
                    holdEnd = device.Time + hold;
                }
                if (device.Time >= holdEnd)
                {
                    if (primaryPulse.Kind == CurveKind.None || primaryDone)
                    {
                        if (secondaryPulse.Kind == CurveKind.None || secondaryDone)
                        {
                            holdEnd = 0;
                            state = 1;
                            return;
                        }
                    }
                }
            }
            if (hasMovement)
            {
                // Moves the whole box by speed times DeltaTime on each axis, writing into the
                // reference from GetPosition. RefreshLines is needed so the line transforms pick
                // up the new position.
                ref Vector3 position = ref owner.GetPosition();
                if (movement.X != 0f)
                {
                    position.X += device.DeltaTime * movement.X;
                }
                if (movement.Y != 0f)
                {
                    position.Y += device.DeltaTime * movement.Y;
                }
                if (movement.Z != 0f)
                {
                    position.Z += device.DeltaTime * movement.Z;
                }
                owner.RefreshLines();
            }
            // State 1 is set before the curves step, so this frame's values are still computed and
            // the exit delay starts on the next Advance.
            if (finishNow)
            {
                state = 1;
            }
            bool cycled;
            if (hasScaleCurve)
            {
                Scale = CursorTools.Oscillate(ref ScalePhase, device.DeltaTime * scaleSpeed, out cycled) * scaleRange + scaleBase;
            }
            // The null and None checks skip curves that were never configured, and their values
            // stay at what the setter computed.
            if (primaryPulse != null && primaryPulse.Kind != CurveKind.None)
            {
                PrimaryValue = primaryPulse.Step(out primaryDone) * PrimaryScale + PrimaryOffset;
            }
            if (secondaryPulse != null && secondaryPulse.Kind != CurveKind.None)
            {
                // The secondary value is stored raw; Glyph applies SecondaryScale and
                // SecondaryOffset later.
                SecondaryValue = secondaryPulse.Step(out secondaryDone);
            }
            bool finished;
            if (alphaPulse != null && alphaPulse.Kind != CurveKind.None)
            {
                AlphaValue = alphaPulse.Step(out finished) * alphaScale + alphaOffset;
                if (finished)
                {
                    state = 1;
                }
                // A negative rate marks a fade-out, as built by TextBox.AddFadeOut. Once alpha
                // reaches 0 or below, the colour is forced fully transparent so the text stays
                // hidden, and the track moves to its exit.
                if (alphaPulse.Rate < 0f && AlphaValue <= 0f)
                {
                    HasColour = true;
                    Colour = new ColourRGBA(0f, 0f, 0f, 0f);
                    state = 1;
                }
            }
            float remaining;
            // GradientStart is the colour Glyph displays. MoveTowards gets it by reference, with
            // GradientCurrent as the target and a step of gradientSpeed times DeltaTime. The next
            // target is scheduled only while that call returns true: a random wait between the two
            // bounds is armed, and when it expires a random blend of GradientFrom and GradientTo
            // becomes the new target.
            if (HasGradient && CursorTools.MoveTowards(ref GradientStart, GradientCurrent, gradientSpeed * device.DeltaTime, out remaining))
            {
                if (nextGradientTime == 0)
                {
                    nextGradientTime = device.Time + CursorTools.RandomRange((float)gradientMinInterval, (float)gradientMaxInterval, false);
                }
                if (device.Time >= nextGradientTime)
                {
                    nextGradientTime = 0;
                    float blend = CursorTools.RandomRange(0f, 1f, false);
                    GradientCurrent = ColourBlender.Lerp(ref GradientFrom, ref GradientTo, blend);
                }
            }
        }
    }
}
