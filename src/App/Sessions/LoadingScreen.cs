/*
 * Runs a timed splash sequence that shows either one picture or four tiled pictures, or a movie
 * through PictureManager, with an optional logo, background and caption, and ends with a callback.
 * Show or ShowMovie stores the asset paths and sets mode; SetBounds fixes the layout rectangle;
 * Start loads the assets and arms the timer. Each frame the host calls Update, which steps phase
 * and alpha through fade-in, hold and fade-out using device.NX, and Draw, which renders from the
 * same fields. When fade-out reaches zero, Update calls Finish, which unloads everything and
 * invokes the finished handler once.
 */
using System;
using Microsoft.Xna.Framework;
using App.Toolkit;
using Core;
using Resources;
using DeviceProfile = Core.DeviceProfile;

namespace App.Sessions
{
	public class LoadingScreen
	{
		public delegate string TextFactory(object obj);

		/// <summary>
		/// Receives the seconds elapsed since the hold phase began plus userData; returning true
		/// ends the hold.
		/// </summary>
		public delegate bool HoldPredicate(double dbl, object obj);

		public delegate void FinishedHandler(object obj);

		private const int MaxParticles = 10;

		private const float FadeInMs = 1600f;

		private const double HoldSeconds = 2.0;

		private const float FadeOutMs = 1500f;

		private const float FullAlpha = 1f;

		private DeviceProfile device;

		private ScreenController screens;

		/// <summary>
		/// 0 until Show or ShowMovie succeeds, 1 for pictures, 2 for the movie; Start refuses to
		/// run while it is 0.
		/// </summary>
		private sbyte mode;

		private bool hasBackground;

		private bool hasParticles;

		private bool hasText;

		private string[] pictureFiles;

		private string logoFile;

		private string backgroundFile;

		private string particleFile;

		private global::Core.CardPile[] pictures;

		private global::Core.CardPile logo;

		private global::Core.CardPile background;

		private int particleCount;

		/// <summary>
		/// 0 before Start, then 1 fade-in, 2 hold, 3 fade-out, 4 done; Update moves it forward and
		/// Draw renders nothing while it is below 1.
		/// </summary>
		private sbyte phase;

		private float alpha;

		private double phaseStartTime;

		/// <summary>
		/// Set to true by Start and consumed by the next Update, so phase timing starts at the
		/// first Update rather than during asset loading; Finish sets it to null.
		/// </summary>
		private bool? resetTimer;

		private bool active;

		private TextBlock font;

		private float textScaleX;

		private float textScaleY;

		private TextFactory textFactory;

		private HoldPredicate holdPredicate;

		private FinishedHandler finishedHandler;

		private object userData;

		private bool particlesActive;

		private float[] particleX;

		private float[] particleY;

		/// <summary>
		/// 0 hidden, 1 growing, 2 settled at full size.
		/// </summary>
		private float logoState;

		private float logoScale;

		private float logoAlpha;

		/// <summary>
		/// Centre x, centre y, width and height of the logo at scale 1, filled by ApplyLayout.
		/// </summary>
		private float[] logoBounds;

		private Matrix translation;

		private Engine.Dimension requestedBounds = new Engine.Dimension(0f, 0f, 0f, 0f);

		private bool blended;

		private Engine.Dimension bounds = new Engine.Dimension(0f, 0f, 0f, 0f);

		private PictureManager movie;

		private TouchHandler touch;

		private bool keepAspect;

		public LoadingScreen(DeviceProfile deviceProfile, ScreenController screenController)
		{
			// Only the first particleCount of the ten particle slots are filled by Start.
			this.particleCount = 5;
			device = deviceProfile;
			screens = screenController;
			pictureFiles = new string[] { StringTable.Text29(), StringTable.Text29(), StringTable.Text29(), StringTable.Text29() };
			pictures = new global::Core.CardPile[4];
			textScaleX = 1.3f;
			textScaleY = 1.2f;
			particleCount = 5;
			particleX = new float[10];
			particleY = new float[10];
			logoBounds = new float[4] {
				0f,
				0f,
				1f,
				1f
			};
			for (int i = 0; i < 4; i++)
			{
				pictures[i] = new global::Core.CardPile(device, null, false);
			}
			logo = new global::Core.CardPile(device, null, false);
			background = new global::Core.CardPile(device, null, false);
			movie = new PictureManager(device);
			touch = new TouchHandler(device);
		}

		public bool Show(string picture, string picture2, string picture3, string picture4, string backgroundPath, string logoPath, string particlePath, TextBlock textFont, float scaleX, float scaleY, TextFactory factory, HoldPredicate predicate, FinishedHandler finished, object data, bool blend)
		{
			if (StringUtil.A(picture))
			{
				Log.e(StringTable.fl());
				return false;
			}
			// Every path that is supplied passes a StorageFile.FileExists check first. A failing
			// background or particle check returns false after the picture slots and logo path are
			// already stored, with mode unchanged.
			if (!Log.a(StorageFile.FileExists(picture, false), StringTable.fM() + picture))
			{
				return false;
			}
			if (StringUtil.a(picture2) && !Log.a(StorageFile.FileExists(picture2, false), StringTable.fm() + picture2))
			{
				return false;
			}
			if (StringUtil.a(picture3) && !Log.a(StorageFile.FileExists(picture3, false), StringTable.fN() + picture3))
			{
				return false;
			}
			if (StringUtil.a(picture4) && !Log.a(StorageFile.FileExists(picture4, false), StringTable.fn() + picture4))
			{
				return false;
			}
			// Unused slots are cleared to null. ApplyLayout and LoadAssets decide on the quadrant
			// layout from pictureFiles[1].
			pictureFiles[0] = picture;
			if (StringUtil.a(picture2))
			{
				pictureFiles[1] = picture2;
			}
			else
			{
				pictureFiles[1] = null;
			}
			if (StringUtil.a(picture3))
			{
				pictureFiles[2] = picture3;
			}
			else
			{
				pictureFiles[2] = null;
			}
			if (StringUtil.a(picture4))
			{
				pictureFiles[3] = picture4;
			}
			else
			{
				pictureFiles[3] = null;
			}
			logoFile = logoPath;
			// Without a background path, backgroundFile keeps its old value, but hasBackground
			// stops it from being loaded or unloaded.
			if (StringUtil.a(backgroundPath))
			{
				if (!Log.a(StorageFile.FileExists(backgroundPath, false), StringTable.fO() + backgroundPath))
				{
					return false;
				}
				backgroundFile = backgroundPath;
				hasBackground = true;
			}
			else
			{
				hasBackground = false;
			}
			if (StringUtil.a(particlePath))
			{
				if (!Log.a(StorageFile.FileExists(particlePath, false), StringTable.fo() + particlePath))
				{
					return false;
				}
				particleFile = particlePath;
				hasParticles = true;
			}
			else
			{
				hasParticles = false;
			}
			if (textFont != null)
			{
				font = textFont;
				if (scaleX > 0f)
				{
					textScaleX = scaleX;
				}
				if (scaleY > 0f)
				{
					textScaleY = scaleY;
				}
				hasText = true;
			}
			else
			{
				hasText = false;
			}
			textFactory = factory;
			holdPredicate = predicate;
			finishedHandler = finished;
			userData = data;
			blended = blend;
			mode = 1;
			return true;
		}

		public bool ShowMovie(string directory, string file, string particlePath = null, TextBlock textFont = null, float scaleX = 0f, float scaleY = 0f, TextFactory factory = null, HoldPredicate predicate = null, FinishedHandler finished = null, object data = null)
		{
			// Clearing every picture slot makes ApplyLayout skip the quadrant test and LoadAssets
			// skip the picture loads.
			pictureFiles[0] = null;
			pictureFiles[1] = null;
			pictureFiles[2] = null;
			pictureFiles[3] = null;
			logoFile = null;
			hasBackground = false;
			if (StringUtil.a(particlePath))
			{
				if (!Log.a(StorageFile.FileExists(particlePath, false), StringTable.fo() + particlePath))
				{
					return false;
				}
				particleFile = particlePath;
				hasParticles = true;
			}
			else
			{
				hasParticles = false;
			}
			if (textFont != null)
			{
				font = textFont;
				if (scaleX > 0f)
				{
					textScaleX = scaleX;
				}
				if (scaleY > 0f)
				{
					textScaleY = scaleY;
				}
				hasText = true;
			}
			else
			{
				hasText = false;
			}
			textFactory = factory;
			holdPredicate = predicate;
			finishedHandler = finished;
			userData = data;
			blended = false;
			screens.RegisterHandler(null);
			// On a failed load the text, callbacks and particle settings are already replaced, but
			// mode keeps its previous value.
			if (!movie.LoadFile(directory, file, false))
			{
				return false;
			}
			mode = 2;
			return true;
		}

		public void SetBounds(float x, float y, float width, float height, bool keepAspectRatio)
		{
			keepAspect = keepAspectRatio;
			// Both copies are set: ApplyLayout tests bounds.W and then recopies requestedBounds. A
			// width of 0 leaves the default 200,115,240,250 rectangle in use.
			requestedBounds = new Engine.Dimension(x, y, width, height);
			bounds = new Engine.Dimension(x, y, width, height);
			ApplyLayout();
		}

		public void SetBounds(ref Engine.Dimension dimension, bool keepAspectRatio)
		{
			this.SetBounds(dimension.X, dimension.Y, dimension.W, dimension.H, keepAspectRatio);
		}

		public bool Start()
		{
			if (!Log.a(mode > 0, StringTable.fP()))
			{
				return false;
			}
			if (!Log.a(!active, StringTable.fp()))
			{
				return false;
			}
			phase = 1;
			alpha = 0f;
			logoState = 0f;
			logoScale = 0f;
			logoAlpha = 0f;
			// active must be true before LoadAssets, because LoadAssets returns true at once
			// without loading anything while inactive.
			active = true;
			if (!this.LoadAssets())
			{
				Log.e(StringTable.fQ());
				active = false;
				return false;
			}
			if (hasBackground)
			{
				Log.F((Log.LogEntry)null);
			}
			device.u();
			if (hasParticles)
			{
				for (int i = 0; i < particleCount; i++)
				{
					particleX[i] = CursorTools.A(1.5f, 6f, false);
					particleY[i] = CursorTools.A(1.5f, 6f, false);
				}
			}
			resetTimer = true;
			return true;
		}

		public void SkipToHold()
		{
			// Jumps straight to the hold without touching phaseStartTime, so a hold timed by the
			// 2-second default or the predicate counts from the last phase start.
			alpha = 1f;
			phase = 2;
		}

		public bool LoadAssets()
		{
			if (!active)
			{
				return true;
			}
			if (mode == 2)
			{
				if (!movie.IsLoaded())
				{
					movie.LoadTextures();
				}
			}
			else if (blended)
			{
				if (!pictures[0].g() && !pictures[0].A(pictureFiles[0], true, global::Core.CardPile.LoadMode.Blended))
				{
					return false;
				}
				if (StringUtil.a(pictureFiles[1]) && !pictures[1].g() && !pictures[1].A(pictureFiles[1], true, global::Core.CardPile.LoadMode.Blended))
				{
					return false;
				}
				if (StringUtil.a(pictureFiles[2]) && !pictures[2].g() && !pictures[2].A(pictureFiles[2], true, global::Core.CardPile.LoadMode.Blended))
				{
					return false;
				}
				if (StringUtil.a(pictureFiles[3]) && !pictures[3].g() && !pictures[3].A(pictureFiles[3], true, global::Core.CardPile.LoadMode.Blended))
				{
					return false;
				}
			}
			else
			{
				if (!pictures[0].g() && !pictures[0].A(pictureFiles[0], false, global::Core.CardPile.LoadMode.Opaque))
				{
					return false;
				}
				if (StringUtil.a(pictureFiles[1]) && !pictures[1].g() && !pictures[1].A(pictureFiles[1], false, global::Core.CardPile.LoadMode.Opaque))
				{
					return false;
				}
				if (StringUtil.a(pictureFiles[2]) && !pictures[2].g() && !pictures[2].A(pictureFiles[2], false, global::Core.CardPile.LoadMode.Opaque))
				{
					return false;
				}
				if (StringUtil.a(pictureFiles[3]) && !pictures[3].g() && !pictures[3].A(pictureFiles[3], false, global::Core.CardPile.LoadMode.Opaque))
				{
					return false;
				}
			}
			// The logo always loads blended, whatever blended says; a null or skipped logo leaves
			// logoState able to grow while Draw skips it through logo.g().
			if (StringUtil.a(logoFile) && !logo.g() && !logo.A(logoFile, true, global::Core.CardPile.LoadMode.Blended))
			{
				return false;
			}
			if (hasBackground && !background.g() && !background.A(backgroundFile, false, global::Core.CardPile.LoadMode.Opaque))
			{
				return false;
			}
			ApplyLayout();
			return true;
		}

		public void ApplyLayout()
		{
			float left = 200f;
			float top = 115f;
			float width = 240f;
			float height = 250f;
			// A positive width switches from the default rectangle to the one from SetBounds;
			// keepAspect then scales the height by device.NO.RE about its vertical centre.
			if (bounds.W > 0f)
			{
				bounds = new Engine.Dimension(ref requestedBounds);
				left = bounds.X;
				top = bounds.Y;
				width = bounds.W;
				height = bounds.H;
				if (keepAspect)
				{
					float centerY = top + height / 2f;
					height *= device.NO.RE;
					top = centerY - height / 2f;
				}
			}
			if (device.NO.A().W > 0 && device.NO.A().H > 0)
			{
				float centerX = left + width / 2f;
				// Width is rederived from height at 4:3, corrected by the H/W of device.NO.A(),
				// keeping the horizontal centre. Example: height 250 with equal W and H gives
				// width 333.33.
				width = height * 1.3333334f * device.NO.A().H / device.NO.A().W;
				left = centerX - width / 2f;
			}
			float halfWidth = width / 2f;
			float halfHeight = height / 2f;
			if (mode == 2)
			{
				movie.SetDrawAreaValues(left, top, width, height);
			}
			else
			{
				if (StringUtil.a(pictureFiles[1]))
				{
					pictures[0].a(left, top, halfWidth, halfHeight);
					pictures[1].a(left + halfWidth, top, halfWidth, halfHeight);
					pictures[2].a(left, top + halfHeight, halfWidth, halfHeight);
					pictures[3].a(left + halfWidth, top + halfHeight, halfWidth, halfHeight);
				}
				else
				{
					pictures[0].a(left, top, width, height);
				}
			}
			// These steps turn logoBounds[0] and [1] into the logo centre. Example: left 0, top 0,
			// width 400, height 300 gives centre 200, 150.94 from 123.75 + 28.125/2, with width
			// 200 and height 56.25.
			logoBounds[0] = left + halfWidth / 2f;
			logoBounds[1] = top + (height * 3.3f / 8f);
			logoBounds[2] = halfWidth;
			logoBounds[3] = halfHeight * 3f / 8f;
			logoBounds[0] += logoBounds[2] / 2f;
			logoBounds[1] += logoBounds[3] / 2f;
			// Offset of the layout centre from the middle of a 640x480 space, in units of half
			// that space, with y up. Example: centre 480, 120 gives 0.5, 0.5.
			float offsetX = -(320f - (left + halfWidth)) / 320f;
			float offsetY = (240f - (top + halfHeight)) / 240f;
			translation = Matrix.CreateTranslation(offsetX, offsetY, 0f);
			if (hasBackground)
			{
				Log.D((Log.LogEntry)null);
			}
		}

		public void Unload()
		{
			pictures[0].e();
			pictures[1].e();
			pictures[2].e();
			pictures[3].e();
			logo.e();
			if (hasBackground)
			{
				background.e();
			}
			movie.UnloadTextures();
		}

		public bool Update()
		{
			if (!active)
			{
				return false;
			}
			if (device.No == null)
			{
				return false;
			}
			if (mode == 2)
			{
				movie.UpdateAnimations(1f);
			}
			// The nullable flag is checked for a true value, so both false and the null left by
			// Finish skip the reset.
			if (resetTimer.HasValue && resetTimer.Value)
			{
				phaseStartTime = device.NX;
				resetTimer = false;
			}
			if (hasParticles && particlesActive)
			{
				Log.D((Log.LogEntry)null);
			}
			if (phase == 1)
			{
				// The 0.5 offset keeps alpha at 0 for the first 800 ms; it then rises to 1 at 2400
				// ms, which starts the hold. Example: 1600 ms gives 0.5.
				alpha = (float)(1000.0 * (device.NX - phaseStartTime)) / 1600f - 0.5f;
				if (alpha < 0f)
				{
					alpha = 0f;
				}
				if (alpha > 1f)
				{
					alpha = 1f;
					phase = 2;
					phaseStartTime = device.NX;
				}
				// The logo starts once alpha passes 0.2, which is about 1120 ms into the fade-in.
				if (logoState == 0f && alpha > 0.2f)
				{
					logoState = 1f;
					logoScale = 0.3f;
					logoAlpha = 0f;
				}
			}
			else if (phase == 2)
			{
				// With a predicate, the hold ends when it returns true for the elapsed hold
				// seconds and userData. Without one, the hold ends after 2 seconds.
				if (holdPredicate != null)
				{
					if (holdPredicate(device.NX - phaseStartTime, userData))
					{
						phase = 3;
						phaseStartTime = device.NX;
					}
				}
				else if (device.NX >= phaseStartTime + 2.0)
				{
					phase = 3;
					phaseStartTime = device.NX;
				}
			}
			else if (phase == 3)
			{
				// Reaches 0 after 1500 ms; phase 4 is then handled on the next Update, which calls
				// Finish.
				alpha = 1f - (float)(1000.0 * (device.NX - phaseStartTime)) / 1500f;
				if (alpha > 1f)
				{
					alpha = 1f;
				}
				if (alpha <= 0f)
				{
					alpha = 0f;
					phase = 4;
				}
			}
			else if (phase == 4)
			{
				this.Finish();
				return true;
			}
			// The scale grows by device.NY per Update and the alpha by twice that; from 0.3 it
			// takes 0.6/NY updates to reach the 0.9 cap.
			if (logoState == 1f)
			{
				logoScale += 1f * device.NY;
				logoAlpha += 2f * device.NY;
				if (logoAlpha > 1f)
				{
					logoAlpha = 1f;
				}
				if (logoScale >= 0.9f)
				{
					logoScale = 0.9f;
					logoState = 2f;
				}
			}
			return true;
		}

		public void SetProgress(float value)
		{
			// Sets alpha directly and forces the hold phase; like SkipToHold it leaves
			// phaseStartTime alone.
			phase = 2;
			alpha = value;
		}

		public bool Draw(sbyte pass)
		{
			if (!active)
			{
				return false;
			}
			if (pass == 1)
			{
				device.No.H();
			}
			else if (pass == 2)
			{
				device.No.g();
			}
			// In picture mode nothing is drawn until pictures[0].g() holds; true is still returned
			// so the caller treats the frame as handled.
			if (mode != 2 && !pictures[0].g())
			{
				return true;
			}
			if (phase < 1)
			{
				return true;
			}
			bool result = device.No.G(true);
			if (mode == 2)
			{
				movie.DrawAll();
			}
			else
			{
				if (blended)
				{
					device.No.k();
				}
				// The quadrant choice here follows pictures[1].g(), while ApplyLayout follows
				// pictureFiles[1].
				if (pictures[1].g())
				{
					pictures[0].h();
					pictures[1].h();
					pictures[2].h();
					pictures[3].h();
				}
				else
				{
					pictures[0].h();
				}
				if (blended)
				{
					device.No.L();
				}
			}
			if (hasText && font != null)
			{
				font.SetScale(textScaleX, textScaleY);
				font.SetColour(1f, 1f, 1f, 1f);
				if (textFactory != null)
				{
					// Without a factory, the caption is built from StringTable text around the
					// current year.
					font.DrawAligned(320f, 450f, new TextSetting(textFactory(userData)), true);
				}
				else
				{
					string data = StringTable.fq() + DateTime.Now.Year.ToString() + StringTable.fR();
					font.DrawAligned(320f, 450f, new TextSetting(data), true);
				}
				font.SetScale(1f, 1f);
			}
			if (logoState >= 1f && logo.g())
			{
				device.No.k();
				if (logoScale > 0f)
				{
					float logoWidth = logoBounds[2] * logoScale;
					float logoHeight = logoBounds[3] * logoScale;
					logo.a(logoBounds[0] - logoWidth / 2f, logoBounds[1] - logoHeight / 2f, logoWidth, logoHeight);
					logo.A(1f, 1f, 1f, logoAlpha);
					logo.h();
				}
				device.No.L();
			}
			// touch.a receives the fade alpha on every frame that is not at full opacity, both
			// during the fade-in and the fade-out.
			if (alpha != 1f)
			{
				touch.a(alpha);
			}
			if (result)
			{
				device.No.ak();
			}
			return true;
		}

		public bool IsActive()
		{
			return active;
		}

		public void Finish()
		{
			this.Unload();
			movie.Release();
			if (hasParticles)
			{
				particlesActive = false;
			}
			// The handler runs only if this call ended an active session, so a second Finish does
			// not repeat it.
			bool wasActive = active;
			active = false;
			resetTimer = null;
			if (finishedHandler != null && wasActive)
			{
				finishedHandler(userData);
			}
		}

		public void Stop()
		{
			// Clearing active first makes Finish unload without invoking the finished handler.
			active = false;
			this.Finish();
		}
	}
}
