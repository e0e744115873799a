using System.Collections.Generic;
using App.Sessions;
using App.Toolkit;
using Core;
using Resources;

namespace App.Screens2
{
	/// <summary>
	/// One page of a workspace: a rectangle in the 640x480 design space holding groups of
	/// widgets. It keeps the focus among its widgets, hands their events to its owner screen and
	/// draws them.
	/// </summary>
	public partial class Panel
	{
		/// <summary>
		/// The options a panel is built with, in the order the files set them: kind, X, Y, width,
		/// height, mode, three flags and eleven style strings.
		/// </summary>
		public struct PageOptions
		{
			public PageKind BIX;
			public float BIx;
			public float BIY;
			public float BIy;
			public float BIZ;
			public PageMode BIz;
			public bool BiA;
			public bool Bia;
			public bool BiB;
			public string BiC;
			public string BiF;
			public string BiG;
			public string Bic;
			public string BiD;
			public string Bib;
			public string Bie;
			public string Bif;
			public string Big;
			public string BiH;
			public string Bih;
		}

		public enum PageKind
		{
			Standard = 0,
			Modal = 1
		}

		public enum PageMode
		{
			Normal = 0,
			Centered = 1
		}

		/// <summary>
		/// A link from a panel to another screen, followed on Back.
		/// </summary>
		public class PanelLink
		{
			public InputEvent Target;

			public bool Enabled = true;

			public bool Allowed() { return Enabled && Target.IsValid(); }
		}

		public string Name;

		public GuiManager Manager;

		public Workspace Parent;

		public Core.DeviceProfile.Layout Layout;

		public PageOptions Options;

		public Engine.Dimension Bounds;

		public List<WidgetGroup> Groups = new List<WidgetGroup>();

		public ScreenBase Owner;

		public PanelLink ownLink;

		public bool SkipInput;

		public Engine.ColourRGBA Colour;

		public float ScaleX = 1f;

		public float ScaleY = 1f;

		public float OffsetX;

		public float OffsetY;

		public TextBlock.HorizontalAlign Align = TextBlock.HorizontalAlign.Left;

		/// <summary>
		/// The widget that has the focus, or null.
		/// </summary>
		public Widget Focused;

		/// <summary>
		/// The widget the pointer is pressed on, or null.
		/// </summary>
		public Widget Pressed;

		/// <summary>
		/// The workspace of the panel.
		/// </summary>
		public Workspace YF { get { return Parent; } }

		/// <summary>
		/// The colour the panel tints its widgets' text with.
		/// </summary>
		public Engine.ColourRGBA xR { get { return Colour; } }

		private bool active;

		private bool visible = true;

		private bool interactive = true;

		private bool highlighted;

		private bool enabled = true;

		private bool loaded = true;

		public Panel(GuiManager manager, string name, Workspace parent, Core.DeviceProfile.Layout layout, in PageOptions options)
		{
			Manager = manager;
			Name = name;
			Parent = parent;
			Layout = layout;
			Options = options;
			Bounds = new Engine.Dimension(options.BIx, options.BIY, options.BIy, options.BIZ);
			Colour = new Engine.ColourRGBA(1f, 1f, 1f, 1f);
			Groups.Add(new WidgetGroup(this));
			// The three flags give the page its own buttons along the bottom edge: close, action
			// and back, named and labelled by the page's strings.
			float x = Bounds.W - 110f;
			if (options.BiA)
			{
				CloseButton = ax().A(options.Bie ?? name, options.BiC, options.Bie, x, Bounds.H - 30f, 100f, 25f);
				x -= 110f;
			}
			if (options.Bia)
			{
				ActionButton = ax().A(options.Bif ?? name, options.BiC, options.Bif, x, Bounds.H - 30f, 100f, 25f);
				x -= 110f;
			}
			if (options.BiB)
				BackButton = ax().A(options.Big ?? name, options.BiC, options.Big, x, Bounds.H - 30f, 100f, 25f);
		}

		/// <summary>
		/// The page's own buttons (null when its options leave them out).
		/// </summary>
		public Widget CloseButton;

		public Widget ActionButton;

		public Widget BackButton;

		#region State

		public PageKind GetKind() { return Options.BIX; }

		public bool IsActive() { return active; }

		public bool IsVisible() { return visible; }

		public void SetVisible(bool value) { visible = value; }

		public void Activate() { active = true; }

		/// <summary>
		/// Make this the only active panel of its workspace (a widget of it starts editing).
		/// </summary>
		public void ao()
		{
			if (Parent != null)
			{
				foreach (Panel panel in Parent.Layers[(byte)Parent.GetLayout()])
				{
					if (panel != this && panel.IsActive())
						panel.Deactivate();
				}
			}
			Activate();
		}

		public void Deactivate()
		{
			active = false;
			Pressed = null;
		}

		public bool CanFocus()
		{
			if (!visible || !interactive || !enabled)
				return false;
			foreach (Widget widget in AllWidgets())
			{
				if (widget.CanTakeFocus())
					return true;
			}
			return false;
		}

		/// <summary>
		/// Busy while one of its widgets is being edited.
		/// </summary>
		public bool IsBusy()
		{
			foreach (Widget widget in AllWidgets())
			{
				if (widget.IsEditingActive())
					return true;
			}
			return false;
		}

		public bool IsLocked() { return Pressed != null; }

		public void SetNotInteractive()
		{
			interactive = false;
			Deactivate();
		}

		/// <summary>
		/// The panel's own state; its widgets keep theirs (a screen disables some before its panels
		/// are rearranged).
		/// </summary>
		public void SetEnabled(bool value, bool widgets, bool log)
		{
			enabled = value;
		}

		public void SetHighlighted(bool value) { highlighted = value; }

		public bool HasMoreScrolled()
		{
			foreach (Widget widget in AllWidgets())
			{
				if (widget.HasMoreItems())
					return true;
			}
			return false;
		}

		/// <summary>
		/// The next panel after this one in its layout list, or null at the end.
		/// </summary>
		public Panel FindNext()
		{
			if (Parent == null)
				return null;
			List<Panel> list = Parent.Layers[(byte)Parent.GetLayout()];
			int index = list.IndexOf(this);
			if (index < 0 || index + 1 >= list.Count)
				return null;
			return list[index + 1];
		}

		public Engine.Dimension Size() { return Bounds; }

		#endregion

		#region Widgets

		/// <summary>
		/// The widget factory of the panel (its first group).
		/// </summary>
		public WidgetGroup ax() { return Groups[0]; }

		public IEnumerable<Widget> AllWidgets()
		{
			foreach (WidgetGroup group in Groups)
			{
				foreach (Widget widget in group.Widgets)
					yield return widget;
			}
		}

		public Widget FindWidget(string name, bool throwError = true)
		{
			foreach (Widget widget in AllWidgets())
			{
				if (widget.Name == name)
					return widget;
			}
			if (throwError)
				Log.Error(StringTable.PanelNotFoundPrefix() + name);
			return null;
		}

		/// <summary>
		/// Whether the widget is the page's own close or back button (the screens check it before
		/// their other controls, and close on it).
		/// </summary>
		public bool Contains(Widget widget)
		{
			return IsCloseControl(widget);
		}

		/// <summary>
		/// The focused widget when it is a selector (it takes left and right itself).
		/// </summary>
		public Widget SelectorFocused(bool log)
		{
			if (Focused != null && Focused.IsSelector())
				return Focused;
			return null;
		}

		public void SortButtons()
		{
			foreach (WidgetGroup group in Groups)
				group.Widgets.Sort((p, q) => p.Bounds.Y != q.Bounds.Y ? p.Bounds.Y.CompareTo(q.Bounds.Y) : p.Bounds.X.CompareTo(q.Bounds.X));
		}

		public void UpdateButtons()
		{
			foreach (Widget widget in AllWidgets())
				widget.SetHover(false);
		}

		public void ResetButtons()
		{
			Pressed = null;
			foreach (Widget widget in AllWidgets())
				widget.SetHover(false);
		}

		public void EmptyButtons()
		{
			Pressed = null;
			foreach (Widget widget in AllWidgets())
				widget.SetHover(false);
		}

		#endregion

		#region Setters

		public void A(float r, float g, float b, float a) { Colour = new Engine.ColourRGBA(r, g, b, a); }

		public void A(float x, float y)
		{
			ScaleX = x;
			ScaleY = y;
		}

		public void B(float x, float y)
		{
			OffsetX = x;
			OffsetY = y;
		}

		public void A(TextBlock.HorizontalAlign align) { Align = align; }

		/// <summary>
		/// The screen that receives the events of this panel's widgets.
		/// </summary>
		public void A(ScreenBase owner) { Owner = owner; }

		/// <summary>
		/// Follow a panel link: show the screen it points at.
		/// </summary>
		public void Link(PanelLink link, bool back)
		{
			if (link == null || !link.Allowed() || Manager == null)
				return;
			Manager.ShowScreen(link.Target, null);
		}

		#endregion

		#region Events

		/// <summary>
		/// Hand a widget event to the owner screen; true if it took it.
		/// </summary>
		public bool Dispatch(Widget widget, Widget.PendingRequest request)
		{
			if (Owner == null)
				return false;
			if (request == null)
				request = new Widget.PendingRequest();
			request.Owner = widget;
			return Owner.A(widget, request);
		}

		/// <summary>
		/// Move the focus to the next focusable widget in the given direction.
		/// </summary>
		public bool MoveFocus(int dx, int dy)
		{
			if ((dx != 0 || dy != 0) && MoveInRows(dx, dy))
				return true;
			Widget best = null;
			float bestDistance = float.MaxValue;
			float cx = Focused != null ? Focused.Bounds.X + Focused.Bounds.W / 2f : Bounds.X;
			float cy = Focused != null ? Focused.Bounds.Y + Focused.Bounds.H / 2f : Bounds.Y;
			foreach (Widget widget in AllWidgets())
			{
				if (widget == Focused || !widget.CanTakeFocus())
					continue;
				float wx = widget.Bounds.X + widget.Bounds.W / 2f - cx;
				float wy = widget.Bounds.Y + widget.Bounds.H / 2f - cy;
				if (Focused != null && ((dx < 0 && wx >= 0f) || (dx > 0 && wx <= 0f) || (dy < 0 && wy >= 0f) || (dy > 0 && wy <= 0f)))
					continue;
				float distance = wx * wx + wy * wy;
				if (distance < bestDistance)
				{
					bestDistance = distance;
					best = widget;
				}
			}
			if (best == null)
				return false;
			Focused = best;
			return true;
		}

		/// <summary>
		/// Press a widget: it acts (toggle, selector step, edit) and its event goes to the owner.
		/// </summary>
		public bool Press(Widget widget)
		{
			if (widget == null || !widget.CanTakeFocus())
				return false;
			Focused = widget;
			return widget.Press();
		}

		public bool HandleFocus()
		{
			if (Focused != null && !Focused.CanTakeFocus())
				Focused = null;
			if (Focused == null && Manager != null && Manager.UsesKeyboard())
				MoveFocus(0, 0);
			return Focused != null;
		}

		/// <summary>
		/// A command from a key or pad button.
		/// </summary>
		public bool HandleInput(GameCommand command)
		{
			if (KeyHandler != null && KeyHandler(command, this))
				return true;
			if (Focused != null && Focused.HandleCommand(command))
				return true;
			return HandleAction(command);
		}

		public bool HandleAction(GameCommand command)
		{
			if (command == GameCommand.Back && ownLink != null && ownLink.Allowed())
			{
				Link(ownLink, true);
				return true;
			}
			return false;
		}

		/// <summary>
		/// A pointer or navigation event: Move presses the focused widget, the four direction
		/// kinds move the focus (or step a selector), Tap goes back.
		/// </summary>
		public bool HandleCommand(GuiManager.PointerEvent ev)
		{
			if (Focused != null && Focused.HandlePointerEvent(ev))
				return true;
			switch (ev.Kind)
			{
				case GuiManager.PointerAction.Move:
					if (!ev.Flag && Focused != null)
						return Press(Focused);
					return Focused != null;
				case GuiManager.PointerAction.DragStart:
					return ev.Flag ? MoveFocus(-1, 0) : true;
				case GuiManager.PointerAction.Drag:
					return ev.Flag ? MoveFocus(1, 0) : true;
				case GuiManager.PointerAction.Hover:
					return ev.Flag ? MoveFocus(0, -1) : true;
				case GuiManager.PointerAction.Leave:
					return ev.Flag ? MoveFocus(0, 1) : true;
				case GuiManager.PointerAction.Tap:
					return ev.Flag || HandleAction(GameCommand.Back);
				default:
					return false;
			}
		}

		/// <summary>
		/// Keyboard navigation from the workspace: a direction moves the focus, Return presses.
		/// </summary>
		public bool Navigate(sbyte direction, bool returnPressed, byte number, bool alsoCursor, int depth)
		{
			if (direction != 0)
				return MoveFocus(0, direction);
			if (returnPressed && Focused != null)
				return Press(Focused);
			return false;
		}

		/// <summary>
		/// A pointer press or release at a point in design units; true if it hit a widget.
		/// </summary>
		public bool HandlePointer(float x, float y, bool pressed)
		{
			if (!visible || !interactive)
				return false;
			Widget hit = null;
			foreach (Widget widget in AllWidgets())
			{
				if (widget.CanTakeFocus() && widget.HitTest(x, y))
					hit = widget;
			}
			if (Focused != null && Focused.ListOpen)
				hit = Focused;
			if (pressed)
			{
				Pressed = hit;
				if (hit != null)
					Focused = hit;
				return hit != null;
			}
			Widget target = Pressed;
			Pressed = null;
			if (target != null && target == hit)
				return Press(target);
			return hit != null;
		}

		public void HoverAt(float x, float y)
		{
			foreach (Widget widget in AllWidgets())
				widget.SetHover(widget.HitTest(x, y));
		}

		public bool Zoom(float amount)
		{
			if (Focused != null)
				return Focused.Scroll(amount);
			return false;
		}

		#endregion

		#region Lifecycle

		public bool Update()
		{
			bool step = false;
			foreach (Widget widget in AllWidgets())
			{
				if (widget.Update())
					step = true;
			}
			return step;
		}

		public void Draw()
		{
			if (!visible || Manager == null)
				return;
			Manager.DrawFrame(Options.BiC, Bounds, Colour);
			foreach (Widget widget in AllWidgets())
			{
				if (widget.IsShown())
					widget.Draw(widget == Focused && active);
			}
			if (Focused != null && Focused.ListOpen)
				Focused.DrawList();
		}

		public bool Reload()
		{
			loaded = true;
			return true;
		}

		public void Unload()
		{
			loaded = false;
			Pressed = null;
		}

		public void Refresh()
		{
			foreach (Widget widget in AllWidgets())
				widget.Refresh();
		}

		#endregion
	}
}
