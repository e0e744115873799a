using GameHost = Core.DeviceProfile;
using System;
using App.Sessions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Engine;

namespace Core
{
	/// <summary>
	/// Draws a message panel made of a background quad and four border quads, with one or two lines of text, laid out on a 640x480 virtual display.
	/// </summary>
	public class MessageBanner: IDisposable
	{
		/// <summary>
		/// The vertical position of the message panel.
		/// </summary>
		public enum AnchorPosition
		{
			/// <summary>
			/// Centred vertically on the display.
			/// </summary>
			Center,
			/// <summary>
			/// At the top of the display.
			/// </summary>
			Top,
			/// <summary>
			/// At the bottom of the display. No clearance is provided for the on-screen controls.
			/// </summary>
			Bottom,
			/// <summary>
			/// Above the bottom of the display, leaving room for the on-screen controls.
			/// </summary>
			Raised,
		}

		/// <summary>The game instance.</summary>
		private GameHost game;
		/// <summary>Defines the instance of the game's SpriteBatch drawing system.</summary>
		private SpriteBatch spriteBatch;
		/// <summary>The message font.</summary>
		private TextBlock font;
		/// <summary>The base text scale, chosen by the device profile.</summary>
		private Vector2 contentScale;
		/// <summary>Use the base text scale without adapting it to the display?</summary>
		private bool scaleLocked;
		/// <summary>Adapt the text scale to the display's aspect?</summary>
		private bool autoScale;
		/// <summary>The colour for the first text.</summary>
		private Color textColour;
		/// <summary>The colour for the second text.</summary>
		private Color secondTextColour;
		/// <summary>The colour for the border quads.</summary>
		private Color borderColour;
		/// <summary>The colour for the background quad.</summary>
		private Color backgroundColour;
		/// <summary>The background and border quads.</summary>
		private QuadBatch quads;
		/// <summary>The panel opacity.</summary>
		private float opacity;
		/// <summary>The scale applied to the entire panel.</summary>
		private float userScale;
		/// <summary>The scale for the second text.</summary>
		private Vector2 textScale;
		/// <summary>The scale for the first text.</summary>
		private Vector2 firstTextScale;
		/// <summary>The vertical position of the panel.</summary>
		private AnchorPosition anchor;
		/// <summary>The panel's content area in 640x480 coordinates.</summary>
		public Dimension Bounds;
		/// <summary>Is the message shown?</summary>
		private bool visible;

		/// <summary>The first displayed string.</summary>
		private string firstText;
		/// <summary>The second displayed string.</summary>
		private string secondText;

		/// <summary>The screen position of the first text.</summary>
		private Vector2 firstPosition;
		/// <summary>The screen position of the second text.</summary>
		private Vector2 secondPosition;

		/// <summary>The size of the first text.</summary>
		private Engine.Size firstSize;
		/// <summary>The size of the second text.</summary>
		private Engine.Size secondSize;
		/// <summary>Was this class disposed?</summary>
		private bool disposed;
		/// <summary>Disposes the message once the delay set by DismissAfter() has passed.</summary>
		private System.Threading.Timer dismissTimer;
		/// <summary>Set by the timer: the next Draw disposes the message.</summary>
		private volatile bool dismissDue;

		/// <summary>
		/// Constructor for this message panel.
		/// </summary>
		/// <param name="a_game">The main game instance.</param>
		/// <param name="a_font">The message font.</param>
		/// <param name="a_text">The first text.</param>
		/// <param name="a_text_option">The second text.</param>
		/// <param name="a_height">The vertical position of the panel.</param>
		/// <param name="a_scale">The sprite size scale, to apply to the entire panel.</param>
		public MessageBanner( GameHost a_game, TextBlock a_font, string a_text, string a_text_option, MessageBanner.AnchorPosition a_height= MessageBanner.AnchorPosition.Center, float a_scale= 1f)
		{
			game= a_game;
			font= a_font;
			if (font== null) Log.Warning( Resources.StringTable.MessageFontMissing());

			anchor= a_height;
			userScale= a_scale;
			opacity= 0.75f;
			contentScale= new Vector2( 1f, 1f);
			textScale= contentScale;
			firstTextScale= contentScale;
			scaleLocked= false;
			autoScale= true;
			// The tint factor is the opacity plus 0.2, capped at 1: with the default opacity of
			// 0.75 it is 0.95, so text and quads come out slightly less transparent than the panel
			// opacity alone.
			float tc= opacity+ 0.2f;
			// tint
			if (tc> 1f) tc= 1f;
			backgroundColour= ColourConverter.ToColor( Colour.Black)* tc;
			textColour= ColourConverter.ToColor( Colour.White)* tc;
			secondTextColour= ColourConverter.ToColor( Colour.Beige)* tc;
			borderColour= ColourConverter.ToColor( Colour.Gray2.Brighten( 0.1f))* tc;
			// Dispose removes these four handlers again. Without that, the game would keep calling
			// back into a disposed panel.
			game.AddHandler( new GameHost.DeviceResetHandler( RebuildPanel));
			game.AddHandler( new GameHost.LoadContentHandler( LoadGraphics));
			game.AddHandler( new GameHost.UnloadContentHandler( UnloadGraphics));
			game.AddHandler( new GameHost.DrawHandler( Draw));
			firstText= a_text;
			secondText= a_text_option;
			if (font!= null) {
				if (font.HasSubstitutions( firstText)) firstText= a_font.ApplySubstitutions( firstText);
				if (font!= null && font.HasSubstitutions( secondText)) secondText= a_font.ApplySubstitutions( secondText);
			}
			// If the renderer is not ready yet, the graphics are built later by the LoadContent
			// handler registered above.
			if (game.Renderer!= null && game.Renderer.IsReady()) {
				LoadGraphics();
			} else Log.Warning( Resources.StringTable.GraphicsNotReady());
			visible= true;
		}

		#region IDisposable implementation

		/// <summary>
		/// Disposes this instance.
		/// </summary>
		public void Dispose ()
		{
			// A second call returns at once, so the handlers are removed only once.
			if (disposed) return;
			UnloadGraphics();
			if (game!= null) {
				game.RemoveHandler( new GameHost.DeviceResetHandler( RebuildPanel));
				game.RemoveHandler( new GameHost.LoadContentHandler( LoadGraphics));
				game.RemoveHandler( new GameHost.UnloadContentHandler( UnloadGraphics));
				game.RemoveHandler( new GameHost.DrawHandler( Draw));
			}
			disposed= true;
		}

		/// <summary>
		/// Determines if this instance has been disposed.
		/// </summary>
		/// <returns>true, if disposed, false if not.</returns>
		public bool IsDisposed() {
			return disposed;
		}

		#endregion

		/// <summary>
		/// Sets the scale applied to the entire panel.
		/// </summary>
		/// <param name="a_scale">The new scale.</param>
		public void SetScale( float a_scale) {
			userScale= a_scale;
			// Before the graphics are loaded there are no quads. The new scale is then picked up
			// when BuildPanel first runs.
			if (quads != null) BuildPanel();
		}

		#region Other methods

		/// <summary>
		/// Sets this message active.
		/// </summary>
		public void Show() {
			visible= true;
		}
		/// <summary>
		/// Sets this message inactive.
		/// </summary>
		public void Hide() {
			visible= false;
		}

		/// <summary>
		/// Disposes this message after the given time.
		/// </summary>
		/// <param name="a_sec">The delay in seconds.</param>
		public void DismissAfter( double a_sec) {
			if (disposed) {
				Log.Trace();
				return;
			}
			// A period of -1 makes the timer fire once. With a_sec 1.5 the due time is 1500 ms.
			// The callback runs on a thread-pool thread, not the game loop, so it only marks the
			// message, and the next Draw disposes it on the game loop. The timer is started only
			// once it is stored, so even a zero delay finds it in the callback.
			dismissTimer= new System.Threading.Timer( OnDismissTimer, null, -1, -1);
			dismissTimer.Change( (int)(a_sec* 1000), -1);
		}
		private void OnDismissTimer( object a_ignore) {
			dismissTimer.Dispose();
			dismissTimer= null;
			dismissDue= true;
		}

		/// <summary>
		/// Rebuilds the panel quads after the graphics device was reset.
		/// </summary>
		private void RebuildPanel() {
			// Only a panel that was already built is rebuilt, so a device reset does not create
			// quads before LoadGraphics has run.
			if (quads!= null) {
				quads= null;
				BuildPanel();
			}
		}

		#endregion

		#region Graphics card functions
	
		/// <summary>
		/// Initial setup of the graphics card resources.
		/// </summary>
		private bool LoadGraphics() {
			if (disposed) {
				Log.Trace();
				return true;
			}
			try {
				spriteBatch= new SpriteBatch( game.GraphicsDevice);
			} catch (Exception ex) {
				Log.Error( ex);
				return false;
			}
			BuildPanel();
			return true;
		}
	
		/// <summary>
		/// Creates the panel quads, lays them out and colours them.
		/// </summary>
		public void BuildPanel() {
			// With a user scale of 1, the base text scale is 0.8 in default mode, 0.6 on tablets
			// and 0.7 otherwise.
			if (global::App.Toolkit.DeviceProfile.IsDefaultMode())
				contentScale= new Vector2( 0.8f* userScale, 0.8f* userScale);
			else if (global::App.Toolkit.DeviceProfile.IsTabletExplicit())
				contentScale= new Vector2( 0.6f* userScale, 0.6f* userScale);
			else
				contentScale= new Vector2( 0.7f* userScale, 0.7f* userScale);

			// The batch holds five quads: index 0 is the background, and 1 to 4 are the top, left,
			// bottom and right border strips, as laid out in LayoutPanel.
			quads= new QuadBatch( game, QuadBatch.VertexKind.PositionColor, 5);
			LayoutPanel();

			ColourRGB rgb= RgbaConverter.ToColourRGB( backgroundColour);
			ColourRGBA rgba= new ColourRGBA( ref rgb, opacity);
			quads.SetQuadColourRGBA( 0, ref rgba);
			for (int i= 1; i< 5; i++) {
				rgb= RgbaConverter.ToColourRGB( borderColour);
				rgba= new ColourRGBA( ref rgb, opacity);
				quads.SetQuadColourRGBA( i, ref rgba);
			}
		}

		/// <summary>
		/// Releases the graphics card resources.
		/// </summary>
		private void UnloadGraphics() {
			// This only drops the references and does not dispose them. A later LoadContent call
			// builds them again.
			quads= null;
			spriteBatch= null;
		}

		/// <summary>
		/// Positions the texts and sizes the panel quads.
		/// </summary>
		public void LayoutPanel() {
			if (disposed) {
				Log.Trace();
				return;
			}
			if (quads== null) return;
			if (font== null) return;

			Vector2 border= new Vector2( 2f, 2f);
			// border thickness
			Vector2 padding= new Vector2( 10f, 10f);
			// space between the texts and the border

			Vector2? firstExtent; firstExtent= null;
			// the scaled size of the first text
			Vector2? secondExtent; secondExtent= null;
			if (scaleLocked) {
				textScale= contentScale;
			} else {
				// Example: contentScale 0.8 with a ViewScale of 2 gives a text scale of 0.48
				// before any aspect correction.
				textScale= contentScale* 0.3f* game.Screen.ViewScale;
				if (autoScale) {
					// automatic scaling
					textScale.X*= game.Screen.AspectX;
					textScale.Y*= game.Screen.AspectY;
				}
				if (global::App.Toolkit.DeviceProfile.IsPhoneFamily() && game.IsPortrait()) {
					// On phones in portrait, text is widened by a factor of 1.3333334 and the
					// vertical padding drops to 5.
					textScale.X*= 1.3333334f;
					padding.Y= 5f;
				}
			}
			// The first text is always drawn 1.2 times larger than the second.
			firstTextScale= textScale* 1.2f;
			// 20% more
			if (global::App.Toolkit.StringUtil.HasText( firstText)) {
				firstExtent= font.MeasureString( firstText)* game.Screen.FontScale* firstTextScale;
			}

			if (global::App.Toolkit.StringUtil.HasText( secondText)) {
				secondExtent= font.MeasureString( secondText)* game.Screen.FontScale* textScale;
			}
			if (firstExtent.HasValue) firstSize= new Engine.Size( firstExtent.Value.X, firstExtent.Value.Y);
			else firstSize= new Engine.Size( 0f, 0f);
			if (secondExtent.HasValue) secondSize= new Engine.Size( secondExtent.Value.X, secondExtent.Value.Y);
			else secondSize= new Engine.Size( 0f, 0f);
			float width= Math.Max( firstSize.W, secondSize.W);
			// The gap is 0.6 of the font's line height at the second text's scale. It is only used
			// when both texts are shown.
			float gap= font.GetHeight()* game.Screen.FontScale.Y* textScale.Y* 0.6f;
			// 60% of a line between the two texts
			float height;
			// The Y values here are relative to the panel top. The top offset is added further
			// down.
			if (global::App.Toolkit.StringUtil.HasText( firstText) && !global::App.Toolkit.StringUtil.HasText( secondText)) {
				// text top only
				firstPosition.Y= 0f;
				height= firstSize.H;
			} else if (!global::App.Toolkit.StringUtil.HasText( firstText) && global::App.Toolkit.StringUtil.HasText( secondText)) {
				// text bottom only
				secondPosition.Y= 0f;
				height= secondSize.H;
			} else if (global::App.Toolkit.StringUtil.HasText( firstText) && global::App.Toolkit.StringUtil.HasText( secondText)){
				firstPosition.Y= 0f;
				secondPosition.Y= firstSize.H+ gap;
				height= firstSize.H+ gap+ secondSize.H;
			} else // nothing to show
				return;
			float left;
			// panel left x offset
			float top;
			// panel top y offset
			if (anchor== AnchorPosition.Top) top = 20f;
			else if (anchor == AnchorPosition.Bottom) top = 460f- height;
			else if (anchor == AnchorPosition.Raised) top = 400f- height;
			else top= 240f- height/ 2f;
			// Text positions are converted to screen pixels through ViewScale, while Bounds and
			// the quad regions below stay in 640x480 units.
			firstPosition.X= (320f- firstSize.W/ 2f)* game.Screen.ViewScale.X;
			firstPosition.Y= (firstPosition.Y+ top)* game.Screen.ViewScale.Y;
			secondPosition.X= (320f- secondSize.W/ 2f)* game.Screen.ViewScale.X;
			secondPosition.Y= (secondPosition.Y+ top)* game.Screen.ViewScale.Y;
			left= 320f- width/ 2f;
			Bounds= new Dimension( left, top, width, height);
			float borderX= border.X;
			// border thickness
			float borderY= border.Y;
			// Example: Bounds X 270 and W 100, with padding 10 and border 2, give outerX 258 and
			// outerW 124.
			float outerX= Bounds.X- borderX- padding.X;
			float outerY= Bounds.Y- borderY- padding.Y;
			// the outer corner of the border
			float outerW= Bounds.W+ borderX* 2f+ padding.X* 2f;
			float outerH= Bounds.H+ borderY* 2f+ padding.Y* 2f;
			// the outer size of the border
			Dimension region= new Dimension( Bounds.X- padding.X, Bounds.Y- padding.Y, Bounds.W+ padding.X* 2f, Bounds.H+ padding.Y* 2f);
			quads.SetScreenRegion( 0, ref region);
			region= new Dimension( outerX, outerY, outerW, borderY);
			quads.SetScreenRegion( 1, ref region);
			// The side strips start below the top strip and stop above the bottom strip, so the
			// corners are drawn only once: their height is outerH minus both border thicknesses.
			region= new Dimension( outerX, outerY+ borderY, borderX, outerH- borderY- borderY);
			quads.SetScreenRegion( 2, ref region);
			region= new Dimension( outerX, outerY+ outerH- borderY, outerW, borderY);
			quads.SetScreenRegion( 3, ref region);
			region= new Dimension( outerX+ outerW- borderX, outerY+ borderY, borderX, outerH- borderY- borderY);
			quads.SetScreenRegion( 4, ref region);
		}

		/// <summary>
		/// Draws the panel and its texts.
		/// </summary>
		public void Draw() {
			if (disposed) {
				Log.Trace();
				return;
			}
			if (dismissDue) {
				Dispose();
				return;
			}
			if (!visible) return;
			// Nothing is drawn until LoadGraphics has created the sprite batch.
			if (spriteBatch== null || spriteBatch.IsDisposed) return;
			if (font== null) return;
			// The quads are drawn first, so the texts appear on top of the panel.
			if (quads!= null)
				using (new SpriteRenderer.SpriteScope( game.Renderer, true, true, false))
					quads.Draw();
			using (new SpriteRenderer.SpriteScope( game.Renderer, true, true, false)) {
				spriteBatch.Begin();
				if (global::App.Toolkit.StringUtil.HasText( firstText)) font.TryDraw( spriteBatch, firstText, firstPosition, textColour, firstTextScale);
				if (global::App.Toolkit.StringUtil.HasText( secondText)) font.TryDraw( spriteBatch, secondText, secondPosition, secondTextColour, textScale);
				spriteBatch.End();
			}
		}
	
		#endregion
	}
}
