/*
 * Drives a 3D view camera from twelve stored preset placements and four fixed layout placements,
 * turning each placement into look-from and look-at vectors and pushing them, with field of view
 * and aspect, to the device profile's camera. A placement is held as a look-at point with its Y
 * negated plus side, distance and height offsets; CameraSetting converts between that form and the
 * live LookFrom and LookAt vectors. ApplyPreset fills preset slots with built-in values unless a
 * static override handler claims the call. Pan and rotate gestures and zoom edit LookFrom and
 * LookAt directly and can write the result back into the current preset slot.
 */
using Core;
using Microsoft.Xna.Framework;
using Resources;
using System;

namespace App.Sessions
{
    public class CameraController
    {
        /// <summary>
        /// Index of preset slot ten; ApplyPreset uses it in place of the literal 10.
        /// </summary>
        public const int CameraSlotTen = 10;
        public const int CameraCount = 12;
        public const float DefaultFov = 30f;
        public const float DefaultScale = 1.3f;
        /// <summary>
        /// Floor for the Y offset after angle or length changes, so the look-from point keeps a
        /// positive horizontal distance from the look-at point.
        /// </summary>
        public const float MinimumDistance = 1e-05f;
        /// <summary>
        /// Smallest camera-to-target length that SetLength and SetDistance accept; shorter requests
        /// are raised to it.
        /// </summary>
        public const float MinimumLength = 20f;
        public const float DefaultSide = 0f;
        public const float WideFov = 89f;
        public const float MinimumPitch = 0f;
        /// <summary>
        /// Upper pitch limit, in radians since it feeds Math.Sin and Math.Cos, that SetPitch clamps
        /// to when asked.
        /// </summary>
        public const float MaxPitchAngle = 1.553343f;

        private const float TOUCH_MAX_BOX_ASPECT_PORTRAIT = 0.73f, // 11:15 aspect
                            TOUCH_MAX_BOX_ASPECT_LANDSCAPE = 1.6f, // 16:10 aspect
                            TOUCH_MIN_BOX_ASPECT_PORTRAIT = 0.8f, // 3:4 aspect
                            TOUCH_MIN_BOX_ASPECT_LANDSCAPE = 1.44f; // 17:12 aspect

        /// <summary>
        /// Returning true tells ApplyPreset that the handler has filled the options itself, so the
        /// built-in values are skipped.
        /// </summary>
        public delegate bool CameraOverrideHandler(CameraOptions opts, int index);
        /// <summary>
        /// Static, so it is shared by every CameraController and every CameraOptions constructor;
        /// each controller constructor replaces it, with null when no handler is passed.
        /// </summary>
        private static CameraOverrideHandler _override;

        private Core.DeviceProfile _core;
        /// <summary>
        /// Layout placements used by ApplyLayout through SelectSetting in place of the presets,
        /// except for slot 11.
        /// </summary>
        private CameraSetting _rotatedPortraitSetting, _portraitSetting, _rotatedLandscapeSetting, _landscapeSetting;
        public Vector3 LookFrom;
        public Vector3 LookAt;
        public CameraOptions Presets;
        /// <summary>
        /// Cached by GetMaxDistance as 0.9 times the camera's far plane; keeps its last value when
        /// no far plane is available.
        /// </summary>
        public float? MaxDistance;

        /// <summary>
        /// Pan state: a non-null _panStart means a pan is active, and the two look vectors below
        /// hold the view as of the previous pan step.
        /// </summary>
        private Vector3? _panStart;
        private Vector3? _panLookAt;
        private Vector3? _panLookFrom;
        /// <summary>
        /// False until the first UpdateGesture after BeginGesture, which only records a baseline.
        /// </summary>
        private bool _panPrimed;
        /// <summary>
        /// Screen position of the previous rotate step; non-null means a rotate is active.
        /// </summary>
        private Vector2? _rotateStart;
        private bool _rotatePrimed;

        /// <summary>
        /// Camera placement relative to a look-at point: From holds the look-at point with Y
        /// negated, Side is subtracted from X, Distance from Y and Height added to Z to get the
        /// look-from point.
        /// </summary>
        public class CameraSetting
        {
            public Vector3 From = Vector3.Zero;
            public float Side; // Left & right
            public float Distance; // Closer & farther
            public float Height;
            public float FOV;
            public float Aspect;

            /// <summary>
            /// Updates this setting from the given look-from and look-at points.
            /// </summary>
            public void UpdateFromLookFromAndLookAtVectors(Vector3 lookFrom, Vector3 lookAt)
            {
                // Example: lookAt (0,0,0) and lookFrom (0,-10,20) give From (0,0,0), Side 0,
                // Distance 10, Height 20.
                App.Toolkit.Vector3Extensions.Set(ref From, lookAt.X, -lookAt.Y, lookAt.Z);
                Side = From.X - lookFrom.X;
                Distance = -From.Y - lookFrom.Y;
                Height = lookFrom.Z - From.Z;
            }

            /// <summary>
            /// Only modifies lookFrom & lookAt.
            /// </summary>
            public void UpdateLookFromAndAtVectors(ref Vector3 lookFrom, ref Vector3 lookAt)
            {
                // Exact inverse of UpdateFromLookFromAndLookAtVectors: From (0,0,0), Side 0,
                // Distance 10, Height 20 gives lookFrom (0,-10,20) and lookAt (0,0,0).
                App.Toolkit.Vector3Extensions.Set(ref lookFrom, From.X - Side, -From.Y - Distance, From.Z + Height);
                App.Toolkit.Vector3Extensions.Set(ref lookAt, From.X, -From.Y, From.Z);
            }

            public float GetAngle()
            {
                return ColourBlender.AngleOpposite(Height, Distance);
            }

            public void SetAngle(float angle)
            {
                // Keeps the current length and splits it by the new angle, sine to Distance and
                // cosine to Height; e.g. length 100 at angle 0 gives Height 100 and Distance 0,
                // which the floor below raises to MinimumDistance.
                float length = ColourBlender.LengthHypotenuse(Height, Distance);
                Distance = (float)(length * System.Math.Sin(angle));
                Height = (float)(length * System.Math.Cos(angle));

                if (Distance < MinimumDistance) Distance = MinimumDistance;
            }

            public float GetLength()
            {
                return ColourBlender.LengthHypotenuse(Height, Distance);
            }

            public void SetLength(float length)
            {
                // Lengths under MinimumLength are raised to it, e.g. 5 becomes 20.
                if (length < MinimumLength) length = MinimumLength;

                // The current angle is kept, so only the length along the same line changes.
                float angle = GetAngle();

                Distance = (float)(length * System.Math.Sin(angle));
                Height = (float)(length * System.Math.Cos(angle));

                if (Distance < MinimumDistance) Distance = MinimumDistance;
            }
        }

        /// <summary>
        /// Holds the twelve preset slots and the index of the active one.
        /// </summary>
        public class CameraOptions
        {
            public CameraSetting[] Cams;
            /// <summary>
            /// Index into Cams; Reset sets it to 1, and callers range-check it before use.
            /// </summary>
            public short Current;

            public CameraOptions()
            {
                this.Reset();
            }

            public CameraOptions(CameraOptions co)
            {
                // Reset runs first so Cams exists and holds built-in values even when co is null
                // and CopyFrom returns early.
                this.Reset();
                this.CopyFrom(co);
            }

            private void Reset()
            {
                Current = 1;
                Cams = new CameraSetting[CameraCount];
                for (int i = 0; i < CameraCount; i++)
                {
                    Cams[i] = new CameraSetting();
                }

                // Fills every slot with built-in values, or lets the static override handler do
                // so; whichever handler is registered at construction time decides.
                CameraController.ApplyPreset(this, -1);
            }

            public void CopyFrom(CameraOptions co)
            {
                if (co == null) return;

                App.Toolkit.BinaryHelper.Copy<CameraOptions>(this, co);
            }
        }

        public Vector3 GetLookAt()
        {
            return LookAt;
        }

        public Vector3 GetLookFrom()
        {
            return LookFrom;
        }

        public CameraController(Core.DeviceProfile core, CameraOverrideHandler func = null)
        {
            Log.Assert(core != null, StringTable.Text126());

            _core = core;
            LookFrom = new Vector3(0, 1, 1);
            LookAt = new Vector3(0, 0, 0);

            // Placements for the four combinations of landscape and rotation; all share the same
            // look-at point and differ only in Height and Aspect.
            _rotatedPortraitSetting = new CameraSetting
            {
                From = new Vector3(0, 0, -100),
                Side = (0),
                Distance = (0.0001f),
                Height = (215),
                FOV = (DefaultFov),
                Aspect = (TOUCH_MAX_BOX_ASPECT_PORTRAIT),
            };
            _portraitSetting = new CameraSetting
            {
                From = new Vector3(0, 0, -100),
                Side = (0),
                Distance = (0.0001f),
                Height = (232),
                FOV = (DefaultFov),
                Aspect = (TOUCH_MAX_BOX_ASPECT_LANDSCAPE),
            };
            _rotatedLandscapeSetting = new CameraSetting
            {
                From = new Vector3(0, 0, -100),
                Side = (0),
                Distance = (0.0001f),
                Height = (215),
                FOV = (DefaultFov),
                Aspect = (TOUCH_MIN_BOX_ASPECT_PORTRAIT),
            };
            _landscapeSetting = new CameraSetting
            {
                From = new Vector3(0, 0, -100),
                Side = (0),
                Distance = (0.0001f),
                Height = (232),
                FOV = (DefaultFov),
                Aspect = (TOUCH_MIN_BOX_ASPECT_LANDSCAPE),
            };

            // The handler has to be stored before Presets is built, because the CameraOptions
            // constructor calls ApplyPreset, which consults it.
            _override = func;
            Presets = new CameraOptions();
        }

        public void ResetOptions()
        {
            // A fresh CameraOptions discards edits saved by gestures or zoom and sets Current back
            // to 1.
            Presets = new CameraOptions();
        }

        /// <summary>
        /// Only restores the values of a preset slot and does not move the camera; the two-argument
        /// overload calls it to repair a slot with zero FOV or Aspect.
        /// </summary>
        public void ApplyCamera(int index)
        {
            if (_core == null)
            {
                Log.BadError(null);
                return;
            }

            ApplyPreset(Presets, index);
        }

        public float? GetMaxDistance()
        {
            if (_core == null)
            {
                Log.BadError(null);
                return null;
            }
            if (_core.Camera == null || !_core.Camera.HasFarPlane())
            {
                return null;
            }

            // Example: a far plane of 1000 gives a maximum distance of 900.
            MaxDistance = _core.Camera.GetFarPlane() * 0.9f;
            return MaxDistance;
        }

        public CameraSetting GetCurrentSetting()
        {
            // Logs and returns null rather than throwing when Current lies outside the slot array.
            if (Presets.Current < 0 || Presets.Current >= Presets.Cams.Length)
            {
                Log.LogLine(StringTable.CurrentOutOfRangeText() + Presets.Current.ToString());
                return null;
            }

            return Presets.Cams[Presets.Current];
        }

        /// <summary>
        /// Index -1 rewrites all twelve slots, 0 to 11 rewrites just that slot, and any other index
        /// is logged and ignored. A registered override gets the first chance and, by returning
        /// true, suppresses the built-in values, even for indexes that would fail validation.
        /// </summary>
        public static void ApplyPreset(CameraOptions opts, int index)
        {
            if (opts == null) return;

            if (_override != null)
            {
                if (_override.Invoke(opts, index)) return;
            }

            #region Validate

            if (index < -1 || index >= CameraCount)
            {
                Log.LogLine(StringTable.InvalidIndexText() + index.ToString() + StringTable.Text34());
                return;
            }

            #endregion

            // Each block runs when index is -1, which after validation is the only negative value,
            // or when index equals its slot.
            if (index < 0 || index == 0)
            {
                var setting = opts.Cams[0];
                setting.From = new Vector3(0, -0.04981f, -100);
                setting.Side = (0);
                setting.Distance = (0.0001f);
                setting.Height = (214.2574f);
                setting.FOV = (DefaultFov);
                setting.Aspect = (1.27962f);
            }
            if (index < 0 || index == 1)
            {
                var setting = opts.Cams[1];
                setting.From = new Vector3(0, 3.404110f, 12.14954f);
                setting.Side = (0);
                setting.Distance = (16.82251f);
                setting.Height = (98.4f);
                setting.FOV = (DefaultFov);
                setting.Aspect = (1.310370f);
            }
            if (index < 0 || index == 2)
            {
                var setting = opts.Cams[2];
                setting.From = new Vector3(0, 3.904670f, 6.363640f);
                setting.Side = (0);
                setting.Distance = (27.20287f);
                setting.Height = (99.37531f);
                setting.FOV = (DefaultFov);
                setting.Aspect = (1.351790f);
            }
            if (index < 0 || index == 3)
            {
                var setting = opts.Cams[3];
                setting.From = new Vector3(0, 8.137030f, 11.78246f);
                setting.Side = (0);
                setting.Distance = (35.06892f);
                setting.Height = (84.68999f);
                setting.FOV = (DefaultFov);
                setting.Aspect = (1.404420f);
            }
            if (index < 0 || index == 4)
            {
                var setting = opts.Cams[4];
                setting.From = new Vector3(0, 15.96869f, 14.95327f);
                setting.Side = (0);
                setting.Distance = (41.25613f);
                setting.Height = (59.01589f);
                setting.FOV = (DefaultFov);
                setting.Aspect = (1.54038f);
            }
            if (index < 0 || index == 5)
            {
                var setting = opts.Cams[5];
                setting.From = new Vector3(0, 0.038690f, -100);
                setting.Side = (0);
                setting.Distance = (0.0001f);
                setting.Height = (207.2592f);
                setting.FOV = (DefaultFov);
                setting.Aspect = (1.298930f);
            }
            if (index < 0 || index == 6)
            {
                var setting = opts.Cams[6];
                setting.From = new Vector3(0, -5.191670f, -27.10281f);
                setting.Side = (0);
                setting.Distance = (34.57951f);
                setting.Height = (127.2442f);
                setting.FOV = (DefaultFov);
                setting.Aspect = (1.33675f);
            }
            if (index < 0 || index == 7)
            {
                var setting = opts.Cams[7];
                setting.From = new Vector3(0, 6.375310f, 5.349090f);
                setting.Side = (0);
                setting.Distance = (39.63995f);
                setting.Height = (79.50245f);
                setting.FOV = (DefaultFov);
                setting.Aspect = (1.462240f);
            }
            if (index < 0 || index == 8)
            {
                var setting = opts.Cams[8];
                setting.From = new Vector3(0, 8.574920f, 12.14954f);
                setting.Side = (0);
                setting.Distance = (38.31782f);
                setting.Height = (88.97268f);
                setting.FOV = (DefaultFov);
                setting.Aspect = (1.327570f);
            }
            if (index < 0 || index == 9)
            {
                var setting = opts.Cams[9];
                setting.From = new Vector3(0, 2.163550f, -4.672900f);
                setting.Side = (0);
                setting.Distance = (58.87854f);
                setting.Height = (81.85175f);
                setting.FOV = (DefaultFov);
                setting.Aspect = (1.44409f);
            }

            if (index < 0 || index == CameraSlotTen)
            {
                var setting = opts.Cams[CameraSlotTen];
                setting.From = new Vector3(0, 3.384110f, 12.14954f);
                setting.Side = (0);
                setting.Distance = (16.82251f);
                setting.Height = (100.2392f);
                setting.FOV = (DefaultFov);
                setting.Aspect = (1.310370f);
            }
            if (index < 0 || index == 11)
            {
                var setting = opts.Cams[11];
                setting.From = new Vector3(0, 0, -100);
                setting.Side = (0);
                setting.Distance = (0.0001f);
                setting.Height = (204.1667f);
                setting.FOV = (31.1f);
                setting.Aspect = (1.022640f);
            }
        }

        public void ApplyCamera(int index, float? scale = null)
        {
            // Phone-family devices hand off to ApplyLayout with an unset layout, so scale is not
            // applied on that path.
            if (App.Toolkit.DeviceProfile.IsPhoneFamily())
            {
                ApplyLayout(index, Core.DeviceProfile.Layout.Unset);
                return;
            }
            if (_core == null)
            {
                Log.BadError(null);
                return;
            }
            if (_core.Camera == null) return;

            CameraSetting setting;
            // A non-negative index picks that slot directly without changing Current; a negative
            // index uses Current, which is reset to 0 first if it is out of range.
            if (index >= 0)
            {
                setting = Presets.Cams[index];
            }
            else
            {
                if (Presets.Current < 0 || Presets.Current >= CameraCount)
                {
                    Log.LogLine(StringTable.InvalidCurrentIndexText() + Presets.Current.ToString() + StringTable.Text27() + CameraCount.ToString() + StringTable.Text28());
                    Presets.Current = 0;
                }
                setting = Presets.Cams[Presets.Current];
            }

            // A zero FOV or Aspect marks a blank slot. The one-argument ApplyCamera refills that
            // slot in place, and because setting refers to the same object, the refilled values
            // are used below, unless an override handler left them unchanged.
            if (setting.FOV == 0 || setting.Aspect == 0)
            {
                Log.LogLine(StringTable.InvalidSettingText() + index.ToString() + StringTable.Text27() + Presets.Current.ToString() + StringTable.InvalidSettingCurrentSuffixText());
                if (index >= 0)
                    ApplyCamera(index);
                else
                    ApplyCamera((int)Presets.Current);
            }

            setting.UpdateLookFromAndAtVectors(ref LookFrom, ref LookAt);

            _core.Camera.SetAngleOfView(setting.FOV, false);

            // Scale multiplies the stored aspect; e.g. Aspect 1.31037 with scale 1.3 gives
            // 1.703481.
            if (scale.HasValue)
            {
                _core.Camera.SetAspectRatio(setting.Aspect * scale.Value, true);
            }
            else
            {
                _core.Camera.SetAspectRatio(setting.Aspect, true);
            }

            UpdateCameraTransform();
        }

        public void A(int index, float? scale) => ApplyCamera(index, scale);

        /// <summary>
        /// Show and A both forward unchanged to the two-argument ApplyCamera.
        /// </summary>
        public void Show(int index, float? scale) => ApplyCamera(index, scale);

        public void ApplyLayout(int index, Core.DeviceProfile.Layout layout)
        {
            if (_core == null || _core.Game == null)
            {
                Log.BadError(null);
                return;
            }
            if (_core.Camera == null) return;

            // A negative index falls back to Current; only slot 11 uses its preset, and every
            // other index takes one of the four layout placements from SelectSetting.
            if (index < 0)
            {
                index = Presets.Current;
            }
            CameraSetting setting = index != 11 ? SelectSetting(layout) : Presets.Cams[11];

            // Unlike ApplyCamera, a blank setting here only refills preset slot index and returns,
            // leaving the camera where it was.
            if (setting.FOV == 0 || setting.Aspect == 0)
            {
                Log.LogLine(StringTable.InvalidSettingText() + index.ToString() + StringTable.InvalidSettingSuffixText());
                ApplyPreset(Presets, index);
                return;
            }

            // Same conversion as CameraSetting.UpdateLookFromAndAtVectors, but assigning new
            // vectors.
            LookFrom = new Vector3(setting.From.X - setting.Side, -setting.From.Y - setting.Distance, setting.From.Z + setting.Height);
            LookAt = new Vector3(setting.From.X, -setting.From.Y, setting.From.Z);

            // No aspect ratio is set on this path; the game's camera reset position is applied
            // instead before the transform update.
            _core.Camera.SetAngleOfView(setting.FOV, false);
            _core.Camera.SetResetPosition(_core.Game.CameraResetPosition, true);
            UpdateCameraTransform();
        }

        public CameraSetting SelectSetting(Core.DeviceProfile.Layout layout)
        {
            // Landscape is checked first, then rotation, giving four outcomes; e.g. a layout that
            // should be landscape but not rotated yields _landscapeSetting.
            if (_core.ShouldBeLandscape(layout))
            {
                if (_core.ShouldBeRotated(layout))
                {
                    return _rotatedLandscapeSetting;
                }
                return _landscapeSetting;
            }
            if (_core.ShouldBeRotated(layout))
            {
                return _rotatedPortraitSetting;
            }

            return _portraitSetting;
        }

        public void UpdateCameraTransform()
        {
            // Changes to LookFrom or LookAt reach the device camera only through this call;
            // SetPitch and SetDistance leave it to their callers.
            if (_core.Camera == null) return;

            _core.Camera.SetCameraPosition(ref LookFrom, ref LookAt);
        }

        public static float GetDefaultScale()
        {
            // Every branch returns DefaultScale (1.3); the checks only choose whether and how to
            // log.
            if (App.Toolkit.DeviceProfile.IsDefaultMode()) return DefaultScale;
            if (App.Toolkit.DeviceProfile.IsTabletExplicit())
            {
                Log.Warning(null);
                return DefaultScale;
            }
            if (App.Toolkit.DeviceProfile.IsPhoneFamily())
            {
                Log.Warning(null);
                return DefaultScale;
            }
            Log.BadError(null);
            return DefaultScale;
        }

        public float GetPitchAngle()
        {
            // Same geometry as CameraSetting: height is the Z rise of LookFrom over LookAt, and
            // distance is how far LookFrom sits below LookAt in Y.
            float height = LookFrom.Z - LookAt.Z;
            float distance = -(LookFrom.Y - LookAt.Y);
            return ColourBlender.AngleOpposite(height, distance);
        }

        public void SetPitch(float angle, bool clamp)
        {
            // With clamp, angle is limited to 0 through MaxPitchAngle; without it, any angle is
            // accepted, though a distance below MinimumDistance is still raised to it.
            if (clamp)
            {
                if (angle < 0) angle = 0;
                if (angle > MaxPitchAngle) angle = MaxPitchAngle;
            }

            float height = LookFrom.Z - LookAt.Z;
            float distance = -(LookFrom.Y - LookAt.Y);
            // Length stays fixed while the angle is redistributed; X of both vectors is untouched,
            // so this pitches LookFrom about LookAt in the Y-Z plane.
            float length = ColourBlender.LengthHypotenuse(height, distance);
            distance = (float)(length * System.Math.Sin(angle));
            height = (float)(length * System.Math.Cos(angle));

            if (distance < MinimumDistance) distance = MinimumDistance;

            LookFrom.Z = LookAt.Z + height;
            LookFrom.Y = LookAt.Y - distance;
        }

        public float GetDistance()
        {
            float height = LookFrom.Z - LookAt.Z;
            float distance = -(LookFrom.Y - LookAt.Y);
            return ColourBlender.LengthHypotenuse(height, distance);
        }

        public void SetDistance(float length)
        {
            if (length < MinimumLength) length = MinimumLength;

            // GetMaxDistance also refreshes MaxDistance, so the field read next holds the value
            // just returned; e.g. a far plane of 1000 caps length at 900.
            float? maxDistance = GetMaxDistance();
            if (maxDistance.HasValue && length > MaxDistance.Value) length = MaxDistance.Value;

            // Pitch is kept, so the change moves LookFrom along its current line toward or away
            // from LookAt.
            float angle = GetPitchAngle();
            float distance = (float)(length * System.Math.Sin(angle));
            float height = (float)(length * System.Math.Cos(angle));

            if (distance < MinimumDistance) distance = MinimumDistance;

            LookFrom.Z = LookAt.Z + height;
            LookFrom.Y = LookAt.Y - distance;
        }

        public void BeginGesture(sbyte kind, Vector2 screenPosition, Vector3 worldPosition)
        {
            // Kind 0 starts a pan and kind 1 a rotate; other kinds change nothing.
            if (kind == 0)
            {
                _panStart = worldPosition;
                _panLookAt = LookAt;
                _panLookFrom = LookFrom;
                _panPrimed = false;
                return;
            }
            if (kind == 1)
            {
                _rotateStart = screenPosition;
                _rotatePrimed = false;
                // Rotation moves the look-at point onto Z = 0 before pitch and distance are
                // measured from it.
                LookAt.Z = 0;
            }
        }

        public void UpdateGesture(Vector2 screenPosition, Vector3 worldPosition)
        {
            // Does nothing without a game, even in the middle of a gesture.
            if (_core.Game == null) return;

            if (_panStart.HasValue)
            {
                Vector3 offset = _panStart.Value - worldPosition;
                // The first update after BeginGesture only re-records the baseline, so any jump
                // between begin and the first move does not shift the view.
                if (!_panPrimed)
                {
                    _panLookFrom = LookFrom;
                    _panLookAt = LookAt;
                    _panStart = worldPosition;
                    _panPrimed = true;
                    return;
                }

                // The offset is measured from the primed start point and added to the look vectors
                // stored at the previous step, which are then advanced to the new positions; both
                // vectors move by the same offset, so the viewing direction is kept.
                LookAt = _panLookAt.Value + offset;
                LookFrom = _panLookFrom.Value + offset;
                UpdateCameraTransform();
                _panLookFrom = LookFrom;
                _panLookAt = LookAt;
            }

            if (_rotateStart.HasValue)
            {
                if (!_rotatePrimed)
                {
                    _rotateStart = screenPosition;
                    _rotatePrimed = true;
                    return;
                }

                // Horizontal drag changes pitch and vertical drag changes distance, measured from
                // the previous step; e.g. moving from X 200 to 150 adds 50 × 0.003 = 0.15 to the
                // pitch, and from Y 100 to 120 adds 20 × 0.5 = 10 to the distance.
                float deltaX = _rotateStart.Value.X - screenPosition.X;
                float deltaY = _rotateStart.Value.Y - screenPosition.Y;
                if (deltaX != 0)
                {
                    float angle = GetPitchAngle() + deltaX * 0.003f;
                    SetPitch(angle, true);
                }
                if (deltaY != 0)
                {
                    float length = GetDistance() + -deltaY * 0.5f;
                    SetDistance(length);
                }

                UpdateCameraTransform();
                // Moving the start to the current position makes each step incremental.
                _rotateStart = screenPosition;
            }
        }

        public void EndGesture(sbyte kind, Vector2 screenPosition, Vector3 worldPosition, bool save)
        {
            // Ends both pan and rotate, whatever kind is passed.
            _panStart = null;
            _rotateStart = null;

            if (save)
            {
                // With save, the live view is written back into the current preset slot, so a
                // later ApplyCamera on that slot restores it.
                GetCurrentSetting().UpdateFromLookFromAndLookAtVectors(LookFrom, LookAt);
            }
        }

        public void ZoomBy(float amount, bool save)
        {
            // A positive amount brings the camera closer: amount 2 shortens the length by 10
            // before SetDistance clamps it between MinimumLength and 90% of the far plane.
            float length = GetDistance() + amount * -5f;
            SetDistance(length);
            UpdateCameraTransform();

            if (save)
            {
                GetCurrentSetting().UpdateFromLookFromAndLookAtVectors(LookFrom, LookAt);
            }
        }
    }
}
