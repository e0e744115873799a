/*
 * Builds and holds the widgets of a list screen: a title, a list box, and confirm, cancel and
 * delete buttons, placed differently for each device layout. CreateView gets a workspace from a
 * ViewFactory, sets its layout from the GuiManager and calls the matching Build...Layout method,
 * which adds a root panel and then calls the matching Build...Controls method to fill the public
 * widget fields that subclasses read. ApplyLayout repeats only the control step on a given panel.
 * A() nulls every widget field, and both constructors call it first, so the fields stay null until
 * a build runs.
 */
using App.Screens;
using App.Sessions;
using App.Toolkit;
using Core;
using Resources;
using DeviceProfile = Core.DeviceProfile;

namespace App.Screens2 {
	public class ItemListScreenLayout : ScreenBase {
		/// <summary>
		/// Taken from xA.vP once a controller is attached; it stays null when there is no context
		/// and xA is null.
		/// </summary>
		public DeviceProfile layoutSet;
		public Workspace currentLayout;
		public Panel rootPanel;
		public Widget titleLabel;
		/// <summary>
		/// A Backdrop, cast to Widget where the shared widget calls are needed.
		/// </summary>
		public Backdrop listBox;
		public Widget confirmButton;
		public Widget cancelButton;
		public Widget deleteButton;

		/// <summary>
		/// A() runs before attaching, so no widget field holds a value until a layout is built.
		/// </summary>
		public ItemListScreenLayout(GuiManager d, ScreenContext e) : base(d, e) {
			layoutSet = null;
			A();
			if (e != null) {
				AttachController(e);
			}
			if (xA != null) {
				layoutSet = xA.vP;
			}
		}

		/// <summary>
		/// Same steps as the other constructor, without a GuiManager argument.
		/// </summary>
		public ItemListScreenLayout(ScreenContext d) : base(d) {
			layoutSet = null;
			A();
			if (d != null) {
				AttachController(d);
			}
			if (xA != null) {
				layoutSet = xA.vP;
			}
		}

		public void AttachController(ScreenContext d) {
			// Callers must pass a context whose C() is non-null; the lines after the Log.B call
			// use d and d.C() with no check of their own.
			Log.B(d != null && d.C() != null, StringTable.Text29());

			base.A(d);
			xA = d.C();
			layoutSet = xA.vP;
		}

		/// <summary>
		/// Attaches first, so xA and layoutSet are set before the context receives this screen
		/// through d.A(e, this).
		/// </summary>
		public bool AttachTo(ScreenContext d, InputEvent e) {
			Log.B(d != null, StringTable.Text29());

			AttachController(d);
			return d.A(e, this);
		}

		public override void A(object d) { }

		public override void a() {
		}

		public override void A(Message d) { }

		public override bool A(Widget d, Widget.PendingRequest e) {
			return false;
		}

		/// <summary>
		/// Returns true only when CreateView yields a workspace; d.l() is passed as the factory, so
		/// CreateView's fallback fetches it again only when that call returns null.
		/// </summary>
		public override bool A(GuiManager d) {
			if (d == null) {
				Log.e(StringTable.gP());
				return false;
			}
			var f = CreateView(d, d.l());
			if (f == null) {
				return false;
			}

			return true;
		}

		public Workspace CreateView(GuiManager d, ViewFactory e) {
			// Cleared first, so any failure below leaves currentLayout null rather than pointing
			// at an older workspace.
			currentLayout = null;
			if (d == null) {
				Log.e(StringTable.gP());
				return null;
			}

			ViewFactory f = null;
			Workspace g = null;

			// An explicit factory wins; otherwise the GuiManager's own is used, and when that is
			// null the method logs and returns null.
			if (e != null) {
				f = e;
			} else {
				f = d.l();
				if (f == null) {
					Log.e(StringTable.aRr());
					return null;
				}
			}
			g = f.A(StringTable.aVh());
			if (g != null) {
				var h = false;
				// Each of the five named layouts has its own builder; any other layout value gets
				// the desktop build. The builder's return value is not checked, so the workspace
				// is returned even when panel creation failed.
				g.SetLayout(d.B());

				if (d.B() == DeviceProfile.Layout.Desktop) {
					BuildDesktopLayout(g);
					h = true;
				}
				if (d.B() == DeviceProfile.Layout.PhonePortrait) {
					BuildPhonePortraitLayout(g);
					h = true;
				}
				if (d.B() == DeviceProfile.Layout.PhoneLandscape) {
					BuildPhoneLandscapeLayout(g);
					h = true;
				}
				if (d.B() == DeviceProfile.Layout.TabletPortrait) {
					BuildTabletPortraitLayout(g);
					h = true;
				}
				if (d.B() == DeviceProfile.Layout.TabletLandscape) {
					BuildTabletLandscapeLayout(g);
					h = true;
				}
				if (!h && d.B() == DeviceProfile.Layout.TabletPortrait) {
					BuildPhonePortraitLayout(g);
					h = true;
				}
				if (!h && d.B() == DeviceProfile.Layout.TabletLandscape) {
					BuildPhoneLandscapeLayout(g);
					h = true;
				}
				if (!h) {
					BuildDesktopLayout(g);
					h = true;
				}
			} else {
				Log.e(StringTable.aVI());
				return null;
			}
			currentLayout = g;

			return g;
		}

		/// <summary>
		/// Picks the controls builder the same way CreateView picks a layout builder. It returns
		/// false only for a null panel: h is set whichever builder runs, so a failed control build
		/// still returns true.
		/// </summary>
		public bool ApplyLayout(DeviceProfile.Layout d, Panel e) {
			if (e == null) {
				Log.b();
				return false;
			}

			var h = false;
			if (d == DeviceProfile.Layout.Desktop) {
				BuildDesktopControls(e);
				h = true;
			}
			if (d == DeviceProfile.Layout.PhonePortrait) {
				BuildPhonePortraitControls(e);
				h = true;
			}
			if (d == DeviceProfile.Layout.PhoneLandscape) {
				BuildPhoneLandscapeControls(e);
				h = true;
			}
			if (d == DeviceProfile.Layout.TabletPortrait) {
				BuildTabletPortraitControls(e);
				h = true;
			}
			if (d == DeviceProfile.Layout.TabletLandscape) {
				BuildTabletLandscapeControls(e);
				h = true;
			}
			if (!h && d == DeviceProfile.Layout.TabletPortrait) {
				BuildPhonePortraitControls(e);
				h = true;
			}
			if (!h && d == DeviceProfile.Layout.TabletLandscape) {
				BuildPhoneLandscapeControls(e);
				h = true;
			}
			if (!h) {
				BuildDesktopControls(e);
				h = true;
			}
			return h;
		}

		public Panel BuildDesktopLayout(Workspace d) {
			// Clears rootPanel so a failed AddPanel leaves it null. The page options differ
			// between layouts only in their third and fourth numbers, 30 and 450 here.
			rootPanel = null;
			var e = new Panel.PageOptions { BIx = 0, BIy = 640, BIY = 30, BIZ = 450, BIz = Panel.PageMode.Normal, Bia = false, BIX = Panel.PageKind.Standard, BiA = true, BiB = true, BiC = StringTable.FF(), BiF = StringTable.FF(), BiD = StringTable.Ss(), Bib = StringTable.aVh(), Bic = StringTable.FF(), Bie = StringTable.dP(), };
			d.SetLayout(DeviceProfile.Layout.Desktop);
			rootPanel = d.AddPanel(StringTable.aRt(), ref e);
			if (rootPanel == null) {
				Log.e(StringTable.aRU());
				return null;
			}
			rootPanel.A(1, 1, 1, 0.7f);
			rootPanel.A(1, 1);
			rootPanel.A(TextBlock.HorizontalAlign.Center);
			rootPanel.B(0, 0);

			// A failed control build is only logged; the panel is still wired to this screen and
			// returned.
			if (!BuildDesktopControls(rootPanel)) {
				Log.e(StringTable.aRu());
			}

			rootPanel.A(this);

			return rootPanel;
		}

		public bool BuildDesktopControls(Panel d) {
			// All five fields are nulled before building, so a failed build leaves no widgets from
			// an earlier layout.
			titleLabel = null;
			listBox = null;
			confirmButton = null;
			cancelButton = null;
			deleteButton = null;
			if (d == null) {
				Log.e(StringTable.GR());
				return false;
			}

			// A missing widget clears e, but creation goes on, so the remaining widgets are still
			// made; the method logs once and returns false at the end.
			var e = true;

			titleLabel = d.ax().A(StringTable.aua(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aVi(), 157.5f, 15, 325, 25);
			if (titleLabel != null) {
				titleLabel.a(StringTable.Ss());
				titleLabel.B(1, 1, 1, 0.7f);
				titleLabel.B(1, 1);
				titleLabel.A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			listBox = d.ax().A(StringTable.aVh(), StringTable.FF(), 157.5f, 45, 325, 290);
			if (listBox != null) {
				((Widget)listBox).a(StringTable.Ss());
				listBox.B(1, 1, 1, 0.7f);
				((Widget)listBox).B(1, 1);
				((Widget)listBox).A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// Only the confirm button gets the extra C(...) setting.
			confirmButton = d.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.aDT(), 250, 415, 140, 29);
			if (confirmButton != null) {
				confirmButton.a(StringTable.Ss());
				confirmButton.B(1, 1, 1, 0.7f);
				confirmButton.B(1, 1);
				confirmButton.A(TextBlock.HorizontalAlign.Center);
				confirmButton.C(StringTable.aOn());
			} else {
				e = false;
			}
			cancelButton = d.ax().A(StringTable.aVJ(), Widget.CommandCode.One, StringTable.FF(), StringTable.atF(), 432.5f, 340, 50, 20);
			if (cancelButton != null) {
				cancelButton.a(StringTable.Ss());
				cancelButton.B(1, 1, 1, 0.7f);
				cancelButton.B(1, 1);
				cancelButton.A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			deleteButton = d.ax().A(StringTable.fW(), Widget.CommandCode.One, StringTable.FF(), StringTable.fW(), 160, 340, 50, 20);
			if (deleteButton != null) {
				deleteButton.a(StringTable.Ss());
				deleteButton.B(1, 1, 1, 0.7f);
				// The delete button alone uses 0.9 instead of 1 for this setting, in every layout.
				deleteButton.B(0.9f, 0.9f);
				deleteButton.A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}

			if (!e) {
				Log.e(StringTable.aRW());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same steps as BuildDesktopLayout, with PhonePortrait and page numbers 50 and 430.
		/// </summary>
		public Panel BuildPhonePortraitLayout(Workspace d) {
			rootPanel = null;
			var e = new Panel.PageOptions { BIx = 0, BIy = 640, BIY = 50, BIZ = 430, BIz = Panel.PageMode.Normal, Bia = false, BIX = Panel.PageKind.Standard, BiA = true, BiB = true, BiC = StringTable.FF(), BiF = StringTable.FF(), BiD = StringTable.Ss(), Bib = StringTable.aVh(), Bic = StringTable.FF(), Bie = StringTable.dP(), };
			d.SetLayout(DeviceProfile.Layout.PhonePortrait);
			rootPanel = d.AddPanel(StringTable.aRt(), ref e);
			if (rootPanel == null) {
				Log.e(StringTable.aRU());
				return null;
			}
			rootPanel.A(1, 1, 1, 0.7f);
			rootPanel.A(1, 1);
			rootPanel.A(TextBlock.HorizontalAlign.Center);
			rootPanel.B(0, 0);

			if (!BuildPhonePortraitControls(rootPanel)) {
				Log.e(StringTable.aRu());
			}

			rootPanel.A(this);

			return rootPanel;
		}

		/// <summary>
		/// Same steps as BuildDesktopControls with phone-portrait positions: title and list span
		/// 615 across from 15, and delete and cancel sit side by side at 300.
		/// </summary>
		public bool BuildPhonePortraitControls(Panel d) {
			titleLabel = null;
			listBox = null;
			confirmButton = null;
			cancelButton = null;
			deleteButton = null;
			if (d == null) {
				Log.e(StringTable.GR());
				return false;
			}

			var e = true;

			titleLabel = d.ax().A(StringTable.aua(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aVi(), 15, 5, 615, 25);
			if (titleLabel != null) {
				titleLabel.a(StringTable.Ss());
				titleLabel.B(1, 1, 1, 0.7f);
				titleLabel.B(1, 1);
				titleLabel.A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			listBox = d.ax().A(StringTable.aVh(), StringTable.FF(), 15, 35, 615, 260);
			if (listBox != null) {
				((Widget)listBox).a(StringTable.Ss());
				listBox.B(1, 1, 1, 0.7f);
				((Widget)listBox).B(1, 1);
				((Widget)listBox).A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			confirmButton = d.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.aDT(), 220, 375, 200, 45);
			if (confirmButton != null) {
				confirmButton.a(StringTable.Ss());
				confirmButton.B(1, 1, 1, 0.7f);
				confirmButton.B(1, 1);
				confirmButton.A(TextBlock.HorizontalAlign.Center);
				confirmButton.C(StringTable.aOn());
			} else {
				e = false;
			}
			cancelButton = d.ax().A(StringTable.aVJ(), Widget.CommandCode.One, StringTable.FF(), StringTable.atF(), 490, 300, 140, 45);
			if (cancelButton != null) {
				cancelButton.a(StringTable.Ss());
				cancelButton.B(1, 1, 1, 0.7f);
				cancelButton.B(1, 1);
				cancelButton.A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			deleteButton = d.ax().A(StringTable.fW(), Widget.CommandCode.One, StringTable.FF(), StringTable.fW(), 20, 300, 140, 45);
			if (deleteButton != null) {
				deleteButton.a(StringTable.Ss());
				deleteButton.B(1, 1, 1, 0.7f);
				deleteButton.B(0.9f, 0.9f);
				deleteButton.A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}

			if (!e) {
				Log.e(StringTable.aRW());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same steps as BuildDesktopLayout, with PhoneLandscape and page numbers 55 and 425.
		/// </summary>
		public Panel BuildPhoneLandscapeLayout(Workspace d) {
			rootPanel = null;
			var e = new Panel.PageOptions { BIx = 0, BIy = 640, BIY = 55, BIZ = 425, BIz = Panel.PageMode.Normal, Bia = false, BIX = Panel.PageKind.Standard, BiA = true, BiB = true, BiC = StringTable.FF(), BiF = StringTable.FF(), BiD = StringTable.Ss(), Bib = StringTable.aVh(), Bic = StringTable.FF(), Bie = StringTable.dP(), };
			d.SetLayout(DeviceProfile.Layout.PhoneLandscape);
			rootPanel = d.AddPanel(StringTable.aRt(), ref e);
			if (rootPanel == null) {
				Log.e(StringTable.aRU());
				return null;
			}
			rootPanel.A(1, 1, 1, 0.7f);
			rootPanel.A(1, 1);
			rootPanel.A(TextBlock.HorizontalAlign.Center);
			rootPanel.B(0, 0);

			if (!BuildPhoneLandscapeControls(rootPanel)) {
				Log.e(StringTable.aRu());
			}

			rootPanel.A(this);

			return rootPanel;
		}

		/// <summary>
		/// The list takes the left column (10 to 415 across) and the three buttons stack in a
		/// column starting at 430.
		/// </summary>
		public bool BuildPhoneLandscapeControls(Panel d) {
			titleLabel = null;
			listBox = null;
			confirmButton = null;
			cancelButton = null;
			deleteButton = null;
			if (d == null) {
				Log.e(StringTable.GR());
				return false;
			}

			var e = true;

			titleLabel = d.ax().A(StringTable.aua(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aVi(), 10, 5, 405, 35);
			if (titleLabel != null) {
				titleLabel.a(StringTable.Ss());
				titleLabel.B(1, 1, 1, 0.7f);
				titleLabel.B(1, 1);
				// This layout is the only one whose title is left-aligned.
				titleLabel.A(TextBlock.HorizontalAlign.Left);
			} else {
				e = false;
			}
			listBox = d.ax().A(StringTable.aVh(), StringTable.FF(), 10, 50, 405, 360);
			if (listBox != null) {
				((Widget)listBox).a(StringTable.Ss());
				listBox.B(1, 1, 1, 0.7f);
				((Widget)listBox).B(1, 1);
				((Widget)listBox).A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			confirmButton = d.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.aDT(), 430, 345, 200, 65);
			if (confirmButton != null) {
				confirmButton.a(StringTable.Ss());
				confirmButton.B(1, 1, 1, 0.7f);
				confirmButton.B(1, 1);
				confirmButton.A(TextBlock.HorizontalAlign.Center);
				confirmButton.C(StringTable.aOn());
			} else {
				e = false;
			}
			cancelButton = d.ax().A(StringTable.aVJ(), Widget.CommandCode.One, StringTable.FF(), StringTable.atF(), 430, 50, 200, 60);
			if (cancelButton != null) {
				cancelButton.a(StringTable.Ss());
				cancelButton.B(1, 1, 1, 0.7f);
				cancelButton.B(1, 1);
				cancelButton.A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			deleteButton = d.ax().A(StringTable.fW(), Widget.CommandCode.One, StringTable.FF(), StringTable.fW(), 430, 125, 200, 50);
			if (deleteButton != null) {
				deleteButton.a(StringTable.Ss());
				deleteButton.B(1, 1, 1, 0.7f);
				deleteButton.B(0.9f, 0.9f);
				deleteButton.A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}

			if (!e) {
				Log.e(StringTable.aRW());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same steps as BuildDesktopLayout, with TabletPortrait and page numbers 35 and 445.
		/// </summary>
		public Panel BuildTabletPortraitLayout(Workspace d) {
			rootPanel = null;
			var e = new Panel.PageOptions { BIx = 0, BIy = 640, BIY = 35, BIZ = 445, BIz = Panel.PageMode.Normal, Bia = false, BIX = Panel.PageKind.Standard, BiA = true, BiB = true, BiC = StringTable.FF(), BiF = StringTable.FF(), BiD = StringTable.Ss(), Bib = StringTable.aVh(), Bic = StringTable.FF(), Bie = StringTable.dP(), };
			d.SetLayout(DeviceProfile.Layout.TabletPortrait);
			rootPanel = d.AddPanel(StringTable.aRt(), ref e);
			if (rootPanel == null) {
				Log.e(StringTable.aRU());
				return null;
			}
			rootPanel.A(1, 1, 1, 0.7f);
			rootPanel.A(1, 1);
			rootPanel.A(TextBlock.HorizontalAlign.Center);
			rootPanel.B(0, 0);

			if (!BuildTabletPortraitControls(rootPanel)) {
				Log.e(StringTable.aRu());
			}

			rootPanel.A(this);

			return rootPanel;
		}

		/// <summary>
		/// Delete and cancel sit at the list's left and right edges (90 and 475, width 75), just
		/// below the list's bottom at 320.
		/// </summary>
		public bool BuildTabletPortraitControls(Panel d) {
			titleLabel = null;
			listBox = null;
			confirmButton = null;
			cancelButton = null;
			deleteButton = null;
			if (d == null) {
				Log.e(StringTable.GR());
				return false;
			}

			var e = true;

			titleLabel = d.ax().A(StringTable.aua(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aVi(), 120, 10, 400, 25);
			if (titleLabel != null) {
				titleLabel.a(StringTable.Ss());
				titleLabel.B(1, 1, 1, 0.7f);
				titleLabel.B(1, 1);
				titleLabel.A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			listBox = d.ax().A(StringTable.aVh(), StringTable.FF(), 90, 40, 460, 280);
			if (listBox != null) {
				((Widget)listBox).a(StringTable.Ss());
				listBox.B(1, 1, 1, 0.7f);
				((Widget)listBox).B(1, 1);
				((Widget)listBox).A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			confirmButton = d.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.aDT(), 242.5f, 405, 155, 30.3f);
			if (confirmButton != null) {
				confirmButton.a(StringTable.Ss());
				confirmButton.B(1, 1, 1, 0.7f);
				confirmButton.B(1, 1);
				confirmButton.A(TextBlock.HorizontalAlign.Center);
				confirmButton.C(StringTable.aOn());
			} else {
				e = false;
			}
			cancelButton = d.ax().A(StringTable.aVJ(), Widget.CommandCode.One, StringTable.FF(), StringTable.atF(), 475, 325, 75, 30);
			if (cancelButton != null) {
				cancelButton.a(StringTable.Ss());
				cancelButton.B(1, 1, 1, 0.7f);
				cancelButton.B(1, 1);
				cancelButton.A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			deleteButton = d.ax().A(StringTable.fW(), Widget.CommandCode.One, StringTable.FF(), StringTable.fW(), 90, 325, 75, 30);
			if (deleteButton != null) {
				deleteButton.a(StringTable.Ss());
				deleteButton.B(1, 1, 1, 0.7f);
				deleteButton.B(0.9f, 0.9f);
				deleteButton.A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}

			if (!e) {
				Log.e(StringTable.aRW());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same steps as BuildDesktopLayout, with TabletLandscape and page numbers 40 and 440.
		/// </summary>
		public Panel BuildTabletLandscapeLayout(Workspace d) {
			rootPanel = null;
			var e = new Panel.PageOptions { BIx = 0, BIy = 640, BIY = 40, BIZ = 440, BIz = Panel.PageMode.Normal, Bia = false, BIX = Panel.PageKind.Standard, BiA = true, BiB = true, BiC = StringTable.FF(), BiF = StringTable.FF(), BiD = StringTable.Ss(), Bib = StringTable.aVh(), Bic = StringTable.FF(), Bie = StringTable.dP(), };
			d.SetLayout(DeviceProfile.Layout.TabletLandscape);
			rootPanel = d.AddPanel(StringTable.aRt(), ref e);
			if (rootPanel == null) {
				Log.e(StringTable.aRU());
				return null;
			}
			rootPanel.A(1, 1, 1, 0.7f);
			rootPanel.A(1, 1);
			rootPanel.A(TextBlock.HorizontalAlign.Center);
			rootPanel.B(0, 0);

			if (!BuildTabletLandscapeControls(rootPanel)) {
				Log.e(StringTable.aRu());
			}

			rootPanel.A(this);

			return rootPanel;
		}

		/// <summary>
		/// Same structure as the portrait tablet controls, with a taller list and smaller buttons.
		/// </summary>
		public bool BuildTabletLandscapeControls(Panel d) {
			titleLabel = null;
			listBox = null;
			confirmButton = null;
			cancelButton = null;
			deleteButton = null;
			if (d == null) {
				Log.e(StringTable.GR());
				return false;
			}

			var e = true;

			titleLabel = d.ax().A(StringTable.aua(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aVi(), 150, 10, 340, 25);
			if (titleLabel != null) {
				titleLabel.a(StringTable.Ss());
				titleLabel.B(1, 1, 1, 0.7f);
				titleLabel.B(1, 1);
				titleLabel.A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			listBox = d.ax().A(StringTable.aVh(), StringTable.FF(), 90, 35, 460, 295);
			if (listBox != null) {
				((Widget)listBox).a(StringTable.Ss());
				listBox.B(1, 1, 1, 0.7f);
				((Widget)listBox).B(1, 1);
				((Widget)listBox).A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			confirmButton = d.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.aDT(), 270, 390, 100, 40);
			if (confirmButton != null) {
				confirmButton.a(StringTable.Ss());
				confirmButton.B(1, 1, 1, 0.7f);
				confirmButton.B(1, 1);
				confirmButton.A(TextBlock.HorizontalAlign.Center);
				confirmButton.C(StringTable.aOn());
			} else {
				e = false;
			}
			cancelButton = d.ax().A(StringTable.aVJ(), Widget.CommandCode.One, StringTable.FF(), StringTable.atF(), 485, 335, 65, 35);
			if (cancelButton != null) {
				cancelButton.a(StringTable.Ss());
				cancelButton.B(1, 1, 1, 0.7f);
				cancelButton.B(1, 1);
				cancelButton.A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			deleteButton = d.ax().A(StringTable.fW(), Widget.CommandCode.One, StringTable.FF(), StringTable.fW(), 90, 335, 65, 35);
			if (deleteButton != null) {
				deleteButton.a(StringTable.Ss());
				deleteButton.B(1, 1, 1, 0.7f);
				deleteButton.B(0.9f, 0.9f);
				deleteButton.A(TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}

			if (!e) {
				Log.e(StringTable.aRW());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Resets every widget and layout reference but leaves layoutSet as it is; both
		/// constructors rely on this running before a controller is attached.
		/// </summary>
		public override void A() {
			currentLayout = null;
			rootPanel = null;
			titleLabel = null;
			listBox = null;
			confirmButton = null;
			cancelButton = null;
			deleteButton = null;
		}
	}
}
