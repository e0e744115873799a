/*
 * Builds an options dialog screen. A(GuiManager) asks CreateWindow for a workspace from a view
 * factory. CreateWindow has CreateDialog add a styled panel to that workspace, and BuildControls
 * fills the panel with labels, value fields, a slider, fourteen option widgets, four previews, two
 * thumbnails and a status bar, storing each in a public field. The constructors and BindHost tie
 * the screen to a ScreenContext, taking xA from the context and Manager from xA.vP. CreateWindow,
 * CreateDialog and BuildControls each clear the fields they are about to fill before doing any
 * work, so after a failure those fields are null rather than stale.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using Core;
using Resources;
using App.Sessions;
using App.Toolkit;
using App.Screens;
using DeviceProfile = Core.DeviceProfile;
namespace App.Screens2
{
	public class OptionsPanel : ScreenBase
	{
		#region Fields (36)

		/// <summary>
		/// Copied from xA.vP whenever a host is bound; both constructors reset it to null before
		/// binding, so it stays null if no xA is available.
		/// </summary>
		public DeviceProfile Manager;
		/// <summary>
		/// Workspace from the last CreateWindow call; it is reset to null at the start of each
		/// call, so it stays null if that call fails.
		/// </summary>
		public Workspace ActiveWindow;

		/// <summary>
		/// Panel made by CreateDialog; the widget fields below belong to whichever panel
		/// BuildControls last filled, which is not this one when ApplyLayout or BuildControls is
		/// called with another panel.
		/// </summary>
		public Panel Dialog;
		public Widget TitleLabel;
		public Widget TitleValue;
		public Widget SubtitleLabel;
		public Widget SubtitleValue;
		public Widget SizeLabel;
		public Slider SizeSlider;
		public Widget ModeLabel;
		public Widget ModeValue;
		public Widget CaptionLabel;
		public Widget PanelLabelA;
		public Widget PanelLabelB;
		public Widget LeftPanel;
		public Widget Option1;
		public Widget Option2;
		public Widget Option3;
		public Widget Option4;
		public Widget Option5;
		public Widget Option6;
		public Widget Option7;
		public Widget Option8;
		public Widget Option9;
		public Widget Option10;
		public Widget Option11;
		public Widget Option12;
		public Widget Option13;
		public Widget Option14;
		public Widget Preview;
		public Widget PreviewTwo;
		public Widget PreviewThree;
		public Widget PreviewFour;
		public Widget Thumbnail;
		public Widget ThumbnailTwo;
		public Widget StatusBar;

		#endregion Fields

		#region Constructors (2)

		/// <summary>
		/// Clears every widget reference through A() first, then binds e if given; the xA check
		/// runs even when e is null, so an xA already present on the base also supplies Manager.
		/// </summary>
		public OptionsPanel(GuiManager d, ScreenContext e)
			: base(d, e)
		{
			Manager = null;
			A();
			if (e != null)
			{
				BindHost(e);
			}

			if (xA != null)
			{
				Manager = xA.vP;
			}
		}

		/// <summary>
		/// Same sequence as the two-argument constructor, for the base overload that takes only a
		/// context.
		/// </summary>
		public OptionsPanel(ScreenContext d)
			: base(d)
		{
			Manager = null;
			A();
			if (d != null)
			{
				BindHost(d);
			}

			if (xA != null)
			{
				Manager = xA.vP;
			}
		}

		#endregion Constructors

		#region Methods (12)

		/// <summary>
		/// Precondition: d and d.C() must both be non-null, which Log.B checks before either is
		/// used. base.A(d) runs before xA is replaced, and Manager is then re-read from the new
		/// xA.vP, so binding another context swaps both.
		/// </summary>
		public void BindHost(ScreenContext d)
		{
			Log.B(d != null && d.C() != null, StringTable.Text29());
			base.A(d);

			xA = d.C();
			Manager = xA.vP;
		}

		/// <summary>
		/// Rebinds to d on every event before forwarding, so xA and Manager reflect the context
		/// that delivered the event; the result is whatever d.A(e, this) reports.
		/// </summary>
		public bool HandleInput(ScreenContext d, InputEvent e)
		{
			Log.B(d != null, StringTable.Text29());

			BindHost(d);
			return d.A(e, this);
		}

		public override void A(object d)
		{
		}

		public override void a()
		{
		}

		public override void A(Message d)
		{
		}

		public override bool A(Widget d, Widget.PendingRequest e)
		{
			return false;
		}

		/// <summary>
		/// Returns true only when CreateWindow produced a workspace. It passes d.l() as the
		/// factory; if that is null, CreateWindow calls d.l() again, finds null, logs, and returns
		/// null, so this returns false.
		/// </summary>
		public override bool A(GuiManager d)
		{
			if (d == null)
			{
				Log.e(StringTable.gP());
				return false;
			}

			if (CreateWindow(d, d.l()) == null)
			{
				return false;
			}

			return true;
		}

		public Workspace CreateWindow(GuiManager d, ViewFactory e)
		{
			ActiveWindow = null;

			if (d == null)
			{
				Log.e(StringTable.gP());
				return null;
			}

			// Factory choice: an explicit e wins; otherwise d.l() is used, and a null there ends
			// the call with an error log.
			ViewFactory f;
			if (e != null)
			{
				f = e;
			}
			else
			{
				f = d.l();
				if (f == null)
				{
					Log.e(StringTable.aRr());
					return null;
				}
			}

			// The workspace is requested from the factory by a name from StringTable; a null
			// result is logged and the method returns null with ActiveWindow still null.
			Workspace g = f.A(StringTable.kx());
			if (g != null)
			{
				bool h = false;

				// CreateDialog later calls SetLayout(DeviceProfile.Layout.Desktop) on this same
				// workspace, so the value from d.B() is not the last layout applied.
				g.SetLayout(d.B());
				// Both branches lead to exactly one CreateDialog call: when d.B() is 0 the first
				// sets h and the second is skipped, and for any other value only the second runs.
				// CreateDialog's result is not checked, so g is stored and returned even if no
				// panel was added.
				if (d.B() == 0)
				{
					CreateDialog(g);
					h = true;
				}

				if (!h)
				{
					CreateDialog(g);
					h = true;
				}
			}
			else
			{
				Log.e(StringTable.arp());
				return null;
			}

			// Only reached with a non-null workspace, so ActiveWindow is null exactly when this
			// method returns null.
			ActiveWindow = g;
			return g;
		}

		/// <summary>
		/// Returns false only for a null panel, which is logged with a null entry. For any other
		/// panel BuildControls runs exactly once whatever d is, and the result is true even if
		/// BuildControls returned false.
		/// </summary>
		public bool ApplyLayout(DeviceProfile.Layout d, Panel e)
		{
			if (e == null)
			{
				Log.b((Log.LogEntry)null);
				return false;
			}

			bool f = false;
			if (d == 0)
			{
				BuildControls(e);
				f = true;
			}
			if (!f)
			{
				BuildControls(e);
				f = true;
			}
			return f;
		}

		public Panel CreateDialog(Workspace d)
		{
			// Cleared first so that a failed AddPanel leaves Dialog null.
			Dialog = null;

			// Rebuilt on every call and passed to AddPanel by ref, so AddPanel may change these
			// values.
			Panel.PageOptions e = new Panel.PageOptions()
			{
				BIX = Panel.PageKind.Standard,
				BIx = 0f,
				BIY = 30f,
				BIy = 640f,
				BIZ = 450f,
				BIz = Panel.PageMode.Normal,
				BiA = true,
				Bia = false,
				BiB = true,
				BiC = StringTable.FF(),
				BiF = StringTable.FF(),
				BiG = null,
				Bic = StringTable.FF(),
				BiD = StringTable.Ss(),
				Bib = StringTable.arQ(),
				Bie = StringTable.dP(),
				Bif = StringTable.arq(),
				Big = StringTable.arR(),
				BiH = StringTable.aRT(),
				Bih = null,
			};

			d.SetLayout(DeviceProfile.Layout.Desktop);
				Dialog = d.AddPanel(StringTable.aRt(), ref e);
			if (Dialog == null)
			{
				Log.e(StringTable.aRU());
				return null;
			}

				Dialog.A(1f, 1f, 1f, 0.7f); //alpha 0.7
				Dialog.A(1f, 1f);
				Dialog.A(TextBlock.HorizontalAlign.Center);
				Dialog.B(0f, 0f);
			// A failed BuildControls is only logged: the dialog keeps whatever widgets were
			// created, still receives this screen through Dialog.A(this), and is returned.
			if (!BuildControls(Dialog))
			{
				Log.e(StringTable.aRu());
			}

			Dialog.A(this);
			return Dialog;
		}

		/// <summary>
		/// Clears every widget field first, so a null panel or a failed creation leaves null where
		/// widgets from an earlier build were; Dialog is not cleared here. Each widget is created
		/// through d.ax().A and, when non-null, styled with the same calls. A null result clears e
		/// but creation continues, so one missing widget does not stop the rest, and the failure is
		/// logged once at the end.
		/// </summary>
		public bool BuildControls(Panel d)
		{
			TitleLabel = null;
			TitleValue = null;
			SubtitleLabel = null;
			SubtitleValue = null;
			SizeLabel = null;
			SizeSlider = null;
			ModeLabel = null;
			ModeValue = null;
			CaptionLabel = null;
			PanelLabelA = null;
			PanelLabelB = null;
			LeftPanel = null;
			Option1 = null;
			Option2 = null;
			Option3 = null;
			Option4 = null;
			Option5 = null;
			Option6 = null;
			Option7 = null;
			Option8 = null;
			Option9 = null;
			Option10 = null;
			Option11 = null;
			Option12 = null;
			Option13 = null;
			Option14 = null;
			Preview = null;
			PreviewTwo = null;
			PreviewThree = null;
			PreviewFour = null;
			Thumbnail = null;
			ThumbnailTwo = null;
			StatusBar = null;

			if (d == null)
			{
				Log.e(StringTable.GR());
				return false;
			}

			bool e = true;

			// TitleLabel, SubtitleLabel, SizeLabel and ModeLabel are right-aligned and get an
			// extra C(...) call; PanelLabelB is the only centred widget that also gets one.
			TitleLabel = d.ax().A(StringTable.arr(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.arS(), 15, 6, 114, 19);
			if (TitleLabel != null)
			{
				TitleLabel.a(StringTable.Ss());
				TitleLabel.B(1f, 1f, 1f, 0.7f);
				TitleLabel.B(1f, 1f);
				TitleLabel.A(TextBlock.HorizontalAlign.Right);
				TitleLabel.C(StringTable.ars());
			}
			else { e = false; }

			TitleValue = d.ax().A(StringTable.arS(), Widget.CommandCode.One, StringTable.aPs(), StringTable.TI(), 132, 6, 169, 19);
			if (TitleValue != null)
			{
				TitleValue.a(StringTable.Ss());
				TitleValue.B(1f, 1f, 1f, 0.7f);
				TitleValue.B(1f, 1f);
				TitleValue.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			SubtitleLabel = d.ax().A(StringTable.arT(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.art(), 14, 29, 115, 19);
			if (SubtitleLabel != null)
			{
				SubtitleLabel.a(StringTable.Ss());
				SubtitleLabel.B(1f, 1f, 1f, 0.7f);
				SubtitleLabel.B(1f, 1f);
				SubtitleLabel.A(TextBlock.HorizontalAlign.Right);
				SubtitleLabel.C(StringTable.arU());
			}
			else { e = false; }

			SubtitleValue = d.ax().A(StringTable.aru(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 132, 29, 347, 19);
			if (SubtitleValue != null)
			{
				SubtitleValue.a(StringTable.Ss());
				SubtitleValue.B(1f, 1f, 1f, 0.7f);
				SubtitleValue.B(1f, 1f);
				SubtitleValue.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			SizeLabel = d.ax().A(StringTable.arV(), Widget.CommandCode.One, StringTable.aCb(), StringTable.arv(), 501.02f, 29, 34.66f, 19);
			if (SizeLabel != null)
			{
				SizeLabel.a(StringTable.Ss());
				SizeLabel.B(1f, 1f, 1f, 0.7f);
				SizeLabel.B(1f, 1f);
				SizeLabel.A(TextBlock.HorizontalAlign.Right);
				SizeLabel.C(StringTable.arW());
			}
			else { e = false; }

			// The slider comes from an A overload with no CommandCode and returns a Slider; the
			// cast below makes the alignment call bind to Widget's overload.
			SizeSlider = d.ax().A(StringTable.arv(), StringTable.FF(), StringTable.Text29(), 535.12f, 29, 97.88f, 19);
			if (SizeSlider != null)
			{
				SizeSlider.a(StringTable.Ss());
				SizeSlider.B(1f, 1f, 1f, 0.7f);
				SizeSlider.B(1f, 1f);
				((Widget)SizeSlider).A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			ModeLabel = d.ax().A(StringTable.arw(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.GU(), 15, 53, 114, 19);
			if (ModeLabel != null)
			{
				ModeLabel.a(StringTable.Ss());
				ModeLabel.B(1f, 1f, 1f, 0.7f);
				ModeLabel.B(1f, 1f);
				ModeLabel.A(TextBlock.HorizontalAlign.Right);
				ModeLabel.C(StringTable.arX());
			}
			else { e = false; }

			ModeValue = d.ax().A(StringTable.arx(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.TI(), 132, 53, 501, 19);
			if (ModeValue != null)
			{
				ModeValue.a(StringTable.Ss());
				ModeValue.B(1f, 1f, 1f, 0.7f);
				ModeValue.B(1f, 1f);
				ModeValue.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			CaptionLabel = d.ax().A(StringTable.arY(), Widget.CommandCode.One, StringTable.aCb(), StringTable.Text29(), 6, 160, 65, 23);
			if (CaptionLabel != null)
			{
				CaptionLabel.a(StringTable.Ss());
				CaptionLabel.B(1f, 1f, 1f, 0.7f);
				CaptionLabel.B(1f, 1f);
				CaptionLabel.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			PanelLabelA = d.ax().A(StringTable.ary(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.TI(), 6, 250, 93, 19);
			if (PanelLabelA != null)
			{
				PanelLabelA.a(StringTable.Ss());
				PanelLabelA.B(1f, 1f, 1f, 0.7f);
				PanelLabelA.B(1f, 1f);
				PanelLabelA.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			PanelLabelB = d.ax().A(StringTable.arZ(), Widget.CommandCode.One, StringTable.FF(), StringTable.GU(), 105, 250, 30, 19);
			if (PanelLabelB != null)
			{
				PanelLabelB.a(StringTable.Ss());
				PanelLabelB.B(1f, 1f, 1f, 0.7f);
				PanelLabelB.B(1f, 1f);
				PanelLabelB.A(TextBlock.HorizontalAlign.Center);
				PanelLabelB.C(StringTable.arz());
			}
			else { e = false; }

			LeftPanel = d.ax().A(StringTable.aSA(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.Text29(), 6, 275, 129, 170);
			if (LeftPanel != null)
			{
				LeftPanel.a(StringTable.Ss());
				LeftPanel.B(1f, 1f, 1f, 0.7f);
				LeftPanel.B(1f, 1f);
				LeftPanel.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			// Option1 to Option7 share 275 as the second trailing number and step the first by 53,
			// from 141 up to 459. Option8 to Option14 repeat those first numbers (459.11 for
			// Option14) with 365 in place of 275.
			Option1 = d.ax().A(StringTable.aSa(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 141, 275, 52, 80);
			if (Option1 != null)
			{
				Option1.a(StringTable.Ss());
				Option1.B(1f, 1f, 1f, 0.7f);
				Option1.B(1f, 1f);
				Option1.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			Option2 = d.ax().A(StringTable.aSB(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 194, 275, 52, 80);
			if (Option2 != null)
			{
				Option2.a(StringTable.Ss());
				Option2.B(1f, 1f, 1f, 0.7f);
				Option2.B(1f, 1f);
				Option2.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			Option3 = d.ax().A(StringTable.aSb(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 247, 275, 52, 80);
			if (Option3 != null)
			{
				Option3.a(StringTable.Ss());
				Option3.B(1f, 1f, 1f, 0.7f);
				Option3.B(1f, 1f);
				Option3.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			Option4 = d.ax().A(StringTable.aSC(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 300, 275, 52, 80);
			if (Option4 != null)
			{
				Option4.a(StringTable.Ss());
				Option4.B(1f, 1f, 1f, 0.7f);
				Option4.B(1f, 1f);
				Option4.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			Option5 = d.ax().A(StringTable.aSc(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 353, 275, 52, 80);
			if (Option5 != null)
			{
				Option5.a(StringTable.Ss());
				Option5.B(1f, 1f, 1f, 0.7f);
				Option5.B(1f, 1f);
				Option5.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			Option6 = d.ax().A(StringTable.aSD(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 406, 275, 52, 80);
			if (Option6 != null)
			{
				Option6.a(StringTable.Ss());
				Option6.B(1f, 1f, 1f, 0.7f);
				Option6.B(1f, 1f);
				Option6.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			Option7 = d.ax().A(StringTable.aSd(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 459, 275, 52, 80);
			if (Option7 != null)
			{
				Option7.a(StringTable.Ss());
				Option7.B(1f, 1f, 1f, 0.7f);
				Option7.B(1f, 1f);
				Option7.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			Option8 = d.ax().A(StringTable.aSE(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 141, 365, 52, 80);
			if (Option8 != null)
			{
				Option8.a(StringTable.Ss());
				Option8.B(1f, 1f, 1f, 0.7f);
				Option8.B(1f, 1f);
				Option8.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			Option9 = d.ax().A(StringTable.aSe(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 194, 365, 52, 80);
			if (Option9 != null)
			{
				Option9.a(StringTable.Ss());
				Option9.B(1f, 1f, 1f, 0.7f);
				Option9.B(1f, 1f);
				Option9.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			Option10 = d.ax().A(StringTable.aSF(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 247, 365, 52, 80);
			if (Option10 != null)
			{
				Option10.a(StringTable.Ss());
				Option10.B(1f, 1f, 1f, 0.7f);
				Option10.B(1f, 1f);
				Option10.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			Option11 = d.ax().A(StringTable.aSf(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 300, 365, 52, 80);
			if (Option11 != null)
			{
				Option11.a(StringTable.Ss());
				Option11.B(1f, 1f, 1f, 0.7f);
				Option11.B(1f, 1f);
				Option11.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			Option12 = d.ax().A(StringTable.aSG(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 353, 365, 52, 80);
			if (Option12 != null)
			{
				Option12.a(StringTable.Ss());
				Option12.B(1f, 1f, 1f, 0.7f);
				Option12.B(1f, 1f);
				Option12.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			Option13 = d.ax().A(StringTable.aSg(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 406, 365, 52, 80);
			if (Option13 != null)
			{
				Option13.a(StringTable.Ss());
				Option13.B(1f, 1f, 1f, 0.7f);
				Option13.B(1f, 1f);
				Option13.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			Option14 = d.ax().A(StringTable.aSH(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 459.11f, 365, 52, 80);
			if (Option14 != null)
			{
				Option14.a(StringTable.Ss());
				Option14.B(1f, 1f, 1f, 0.7f);
				Option14.B(1f, 1f);
				Option14.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			// The four previews step their first trailing number by 91 (146, 237, 328, 419), with
			// the same 305, 88 and 140 after it.
			Preview = d.ax().A(StringTable.aSh(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 146, 305, 88, 140);
			if (Preview != null)
			{
				Preview.a(StringTable.Ss());
				Preview.B(1f, 1f, 1f, 0.7f);
				Preview.B(1f, 1f);
				Preview.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			PreviewTwo = d.ax().A(StringTable.aSI(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 237, 305, 88, 140);
			if (PreviewTwo != null)
			{
				PreviewTwo.a(StringTable.Ss());
				PreviewTwo.B(1f, 1f, 1f, 0.7f);
				PreviewTwo.B(1f, 1f);
				PreviewTwo.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			PreviewThree = d.ax().A(StringTable.aSi(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 328, 305, 88, 140);
			if (PreviewThree != null)
			{
				PreviewThree.a(StringTable.Ss());
				PreviewThree.B(1f, 1f, 1f, 0.7f);
				PreviewThree.B(1f, 1f);
				PreviewThree.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			PreviewFour = d.ax().A(StringTable.aSJ(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 419, 305, 88, 140);
			if (PreviewFour != null)
			{
				PreviewFour.a(StringTable.Ss());
				PreviewFour.B(1f, 1f, 1f, 0.7f);
				PreviewFour.B(1f, 1f);
				PreviewFour.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			Thumbnail = d.ax().A(StringTable.aSj(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 187, 280, 129, 165);
			if (Thumbnail != null)
			{
				Thumbnail.a(StringTable.Ss());
				Thumbnail.B(1f, 1f, 1f, 0.7f);
				Thumbnail.B(1f, 1f);
				Thumbnail.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			ThumbnailTwo = d.ax().A(StringTable.aSK(), Widget.CommandCode.Two, StringTable.FF(), StringTable.Text29(), 333, 280, 129, 165);
			if (ThumbnailTwo != null)
			{
				ThumbnailTwo.a(StringTable.Ss());
				ThumbnailTwo.B(1f, 1f, 1f, 0.7f);
				ThumbnailTwo.B(1f, 1f);
				ThumbnailTwo.A(TextBlock.HorizontalAlign.Center);
			}
			else { e = false; }

			// The status bar is styled unlike the rest: B(0.75f, 0.9f) instead of B(1f, 1f), and
			// an extra b(...) call after alignment.
			StatusBar = d.ax().A(StringTable.aSk(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aSL(), 305, 5, 330, 15);
			if (StatusBar != null)
			{
				StatusBar.a(StringTable.Ss());
				StatusBar.B(1f, 1f, 1f, 0.7f); // translucent-ish
				StatusBar.B(0.75f, 0.9f);
				StatusBar.A(TextBlock.HorizontalAlign.Right);
				StatusBar.b(1f, 1f, 1f, 0.7511109f);
			}
			else { e = false; }

			// e is false if any widget came back null; the error is logged here once rather than
			// once per widget.
			if (!e)
			{
				Log.e(StringTable.aRW());
				return false;
			}

			return true;
		}

		/// <summary>
		/// Resets ActiveWindow, Dialog and every widget field but leaves Manager alone. The
		/// constructors call it before binding, and unlike BuildControls it also drops Dialog and
		/// ActiveWindow.
		/// </summary>
		public override void A()
		{
			ActiveWindow = null;

			Dialog = null;
			TitleLabel = null;
			TitleValue = null;
			SubtitleLabel = null;
			SubtitleValue = null;
			SizeLabel = null;
			SizeSlider = null;
			ModeLabel = null;
			ModeValue = null;
			CaptionLabel = null;
			PanelLabelA = null;
			PanelLabelB = null;
			LeftPanel = null;
			Option1 = null;
			Option2 = null;
			Option3 = null;
			Option4 = null;
			Option5 = null;
			Option6 = null;
			Option7 = null;
			Option8 = null;
			Option9 = null;
			Option10 = null;
			Option11 = null;
			Option12 = null;
			Option13 = null;
			Option14 = null;
			Preview = null;
			PreviewTwo = null;
			PreviewThree = null;
			PreviewFour = null;
			Thumbnail = null;
			ThumbnailTwo = null;
			StatusBar = null;
		}

		#endregion Methods
	}
}
