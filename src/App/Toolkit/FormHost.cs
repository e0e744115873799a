/*
 * Builds a single modal Windows Forms dialog from code. Show clamps the requested window rectangle
 * to the screen size reported by the device profile and creates the Form. Add* calls then place
 * controls inside that window, and each control is recorded as a ControlEntry whose position in
 * the controls list is the integer handle callers pass to the Set* methods. ShowDialog runs the
 * form modally and can poll a callback on a Windows Forms timer that closes it. The isCreated flag
 * sets the call order: groups while no form exists, controls and the dialog only after Show, then
 * Close2 or Dispose so that Show can run again.
 */
namespace App.Toolkit
{
	public class FormHost
	{
		public class FormOptions
		{
			public string Title;

			public bool ShowOnStart;

			public Engine.IDimension Bounds;

			public Engine.ColourRGB BackColour;

			public FormOptions()
			{
				// X and Y of -1 are below zero, so Show centres the window on the screen when it
				// has a screen size.
				Bounds = new Engine.IDimension(-1, -1, 400, 300);
				// Channels are fractions from 0 to 1. CreateForm multiplies each by 255 and
				// truncates, so 0.94 becomes 239.
				BackColour = new Engine.ColourRGB(0.94f, 0.94f, 0.94f);
			}
		}

		/// <summary>
		/// One record per added control. Its index in the controls list is the handle returned by
		/// AddControl and its wrappers.
		/// </summary>
		public class ControlEntry
		{
			public ControlKind Kind;

			public Engine.IDimension Bounds;

			public ClickCallback ClickHandler;

			public int Order;

			public StateCallback CheckedHandler;

			public bool IsChecked;

			public Engine.SByteHolder StateHolder;

			public int RowIndex;

			public IndexCallback IndexHandler;

			public int ItemIndex;

			public Engine.IntHolder ValueHolder;

			public Engine.SByteHolder ByteHolder;

			/// <summary>
			/// Stays null until CreateControl builds a native control for this kind. SetText and
			/// SetTextAlignment refuse entries where it is null.
			/// </summary>
			public System.Windows.Forms.Control Control;

			public ControlEntry()
			{
				Bounds = default(Engine.IDimension);
				StateHolder = new Engine.SByteHolder(0);
				ValueHolder = new Engine.IntHolder(0);
				ByteHolder = new Engine.SByteHolder(0);
			}
		}

		/// <summary>
		/// Filled by AddGroup and AddItem, which both refuse once a form has been created.
		/// </summary>
		private class ItemGroup
		{
			public System.Collections.Generic.List<ItemValue> Values;

			public string Title;

			public ItemGroup()
			{
				Values = new System.Collections.Generic.List<ItemValue>();
			}
		}

		private class ItemValue
		{
			public string Name;

			public int Value;
		}

		private class GroupList
		{
			public System.Collections.Generic.List<ItemGroup> Groups;

			public GroupList()
			{
				Groups = new System.Collections.Generic.List<ItemGroup>();
			}
		}

		public enum TextAlignment
		{
			Left,
			Center,
			Right
		}

		public enum ControlKind
		{
			None,
			Label,
			Button,
			TextBox,
			CheckBox,
			Other,
			ListBox,
			ComboBox
		}

		public delegate void ClickCallback();

		public delegate void StateCallback(bool value);

		public delegate void IndexCallback(int index);

		public delegate string TextProvider(int index);

		public delegate bool TimeoutCallback();

		public delegate void SelectionCallback(int index);

		public const int DefaultPadding = 8;

		public const int DefaultSpacing = 10;

		/// <summary>
		/// True from a successful Show until Close2 or Dispose, and most public methods check it
		/// first. The finaliser also clears it.
		/// </summary>
		private bool isCreated;

		/// <summary>
		/// The clamped window rectangle computed by Show. AddControl uses it as the area that
		/// control bounds are fitted into, and GetBounds reports its size.
		/// </summary>
		private Engine.IDimension windowBounds;

		/// <summary>
		/// Only a value above 1 makes ScaleDimension change anything. Show resets it to 1 each
		/// time.
		/// </summary>
		private float scale;

		private System.Collections.Generic.List<ControlEntry> controls;

		private GroupList groups;

		private SelectionCallback selectionHandler;

		private System.Windows.Forms.Form form;

		private Engine.ColourRGB backColour;

		private TimeoutCallback timeoutCallback;

		private System.Windows.Forms.Timer timer;

		public int GetControlCount()
		{
			return controls.Count;
		}

		public ControlEntry GetControl(int index)
		{
			// Out-of-range indices give null without logging, unlike GetNativeControl.
			if (index < 0 || index >= controls.Count)
			{
				return null;
			}
			return controls[index];
		}

		public FormHost()
		{
			scale = 1f;
			windowBounds = default(Engine.IDimension);
			controls = new System.Collections.Generic.List<ControlEntry>();
			groups = new GroupList();
		}

		/// <summary>
		/// The finaliser only drops the form reference if Show succeeded, so a host that was never shown
		/// does nothing here.
		/// </summary>
		~FormHost()
		{
			if (isCreated)
			{
				form = null;
			}
			isCreated = false;
		}

		/// <summary>
		/// Returns the new group's index, which is the handle AddItem expects. It returns -1 if a
		/// form is already up or the title is rejected.
		/// </summary>
		public int AddGroup(string title)
		{
			if (isCreated)
			{
				Core.Log.e(Resources.StringTable.yd());
				return -1;
			}
			if (title == null || StringUtil.A(title))
			{
				Core.Log.B();
				return -1;
			}
			var item = new ItemGroup
			{
				Title = title
			};
			groups.Groups.Add(item);
			return groups.Groups.Count - 1;
		}

		/// <summary>
		/// Returns the item's index within its group. The name is stored without any check.
		/// </summary>
		public int AddItem(int groupIndex, string name, int value)
		{
			if (isCreated)
			{
				Core.Log.e(Resources.StringTable.yd());
				return -1;
			}
			if (groupIndex < 0 || groupIndex >= groups.Groups.Count)
			{
				Core.Log.B();
				return -1;
			}
			var item = new ItemValue
			{
				Name = name,
				Value = value
			};
			groups.Groups[groupIndex].Values.Add(item);
			return groups.Groups[groupIndex].Values.Count - 1;
		}

		public void SetSelectionHandler(SelectionCallback handler)
		{
			selectionHandler = handler;
		}

		/// <summary>
		/// The Log.a results act as guards: if either check fails, Show returns false before any
		/// bounds work.
		/// </summary>
		public bool Show(FormOptions options)
		{
			if (!Core.Log.a(options != null, Resources.StringTable.yE()))
			{
				return false;
			}
			if (!Core.Log.a(!isCreated, Resources.StringTable.ye()))
			{
				return false;
			}
			scale = 1f;
			Engine.Dimension? screen;
			screen = Core.DeviceProfile.ah();
			// When the device profile gives a screen size, the bounds are shrunk to fit it,
			// negative X/Y are centred, and any overflow past the right or bottom edge is pushed
			// back inside.
			var bounds = options.Bounds;
			if (screen.HasValue)
			{
				if (bounds.W > screen.Value.W)
				{
					bounds.W = (int)screen.Value.W;
				}
				if (bounds.H > screen.Value.H)
				{
					bounds.H = (int)screen.Value.H;
				}
				if (bounds.X < 0)
				{
					// Example: a 1920x1080 screen with the default 400x300 options gives X =
					// (1920-400)/2 = 760 and Y = (1080-300)/2 = 390.
					bounds.X = (int)((screen.Value.W - bounds.W) / 2f);
				}
				if (bounds.Y < 0)
				{
					bounds.Y = (int)((screen.Value.H - bounds.H) / 2f);
				}
				// Runs after the size clamp, so the width never exceeds the screen and the new X
				// cannot go below zero.
				if (bounds.X + bounds.W > screen.Value.W)
				{
					bounds.X = (int)screen.Value.W - bounds.W;
				}
				if (bounds.Y + bounds.H > screen.Value.H)
				{
					bounds.Y = (int)screen.Value.H - bounds.H;
				}
				// mainScreen false scales about the screen centre, which keeps a centred window
				// centred.
				ScaleDimension(Resources.StringTable.yF(), ref bounds, (int)screen.Value.W, (int)screen.Value.H, mainScreen: false);
			}
			windowBounds = bounds;
			// isCreated is only set after CreateForm succeeds, so a failed Show leaves the host
			// unshown.
			if (!CreateForm(options))
			{
				return false;
			}
			// Drops entries from any earlier Show, so handles from a previous form are not valid
			// on the new one.
			controls.Clear();
			isCreated = true;
			return true;
		}

		public bool GetBounds(out int width, out int height)
		{
			if (!Core.Log.a(isCreated, Resources.StringTable.GR()))
			{
				width = 0;
				height = 0;
				return false;
			}
			width = windowBounds.W;
			height = windowBounds.H;
			return true;
		}

		/// <summary>
		/// With scale 1 or below, the dimensions pass through unchanged. Example with scale 2,
		/// screen width 1920, X 760, W 400, mainScreen false: W becomes 800, the offset from centre
		/// is 960-760 = 200, doubled to 400, so X = 960-400 = 560, and 560+800/2 = 960 is still the
		/// centre. With mainScreen true, X and Y are simply multiplied. A negative X or Y is left
		/// as it is in both modes.
		/// </summary>
		private void ScaleDimension(string name, ref Engine.IDimension wndDim, float screenw, float screenh, bool mainScreen)
		{
			if (!(scale <= 1f))
			{
				wndDim.W = (int)(wndDim.W * scale);
				wndDim.H = (int)(wndDim.H * scale);
				if (!mainScreen)
				{
					float num = screenw / 2f - wndDim.X;
					float num2 = screenh / 2f - wndDim.Y;
					num *= scale;
					num2 *= scale;
					if (wndDim.X >= 0)
					{
						wndDim.X = (int)(screenw / 2f - num);
					}
					if (wndDim.Y >= 0)
					{
						wndDim.Y = (int)(screenh / 2f - num2);
					}
				}
				else
				{
					if (wndDim.X >= 0)
					{
						wndDim.X = (int)(wndDim.X * scale);
					}
					if (wndDim.Y >= 0)
					{
						wndDim.Y = (int)(wndDim.Y * scale);
					}
				}
			}
		}

		/// <summary>
		/// Blocks until the form closes, because RunDialog calls Form.ShowDialog. A zero timeout or
		/// a null callback means no timer is started.
		/// </summary>
		public bool ShowDialog(double timeoutSeconds = 0d, TimeoutCallback callback = null)
		{
			if (!isCreated)
			{
				Core.Log.b();
				return false;
			}
			if (!RunDialog(timeoutSeconds, callback))
			{
				Core.Log.e(Resources.StringTable.yf());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Resets isCreated after the form is torn down, so AddGroup and Show are accepted again.
		/// </summary>
		public bool Close2()
		{
			if (!isCreated)
			{
				Core.Log.b();
				return false;
			}
			if (!CloseForm())
			{
				Core.Log.e(Resources.StringTable.yG());
				return false;
			}
			isCreated = false;
			return true;
		}

		/// <summary>
		/// True only while a form is up and the form reference is still held.
		/// </summary>
		public bool IsShowing()
		{
			if (!isCreated)
			{
				return false;
			}
			return HasForm();
		}

		/// <summary>
		/// Performs the same teardown as Close2, but the isCreated check goes through Log.a instead
		/// of returning early.
		/// </summary>
		public void Dispose()
		{
			if (!Core.Log.a(isCreated, Resources.StringTable.GR()))
			{
				return;
			}
			DestroyForm();
			isCreated = false;
		}

		/// <summary>
		/// The bounds are fitted to windowBounds the same way Show fits the window to the screen,
		/// but in window-local coordinates.
		/// </summary>
		public int AddControl(ControlKind kind, Engine.IDimension bounds, string text)
		{
			if (!Core.Log.a(isCreated, Resources.StringTable.GR()))
			{
				return -1;
			}
			if (bounds.W > windowBounds.W)
			{
				bounds.W = windowBounds.W;
			}
			if (bounds.H > windowBounds.H)
			{
				bounds.H = windowBounds.H;
			}
			if (bounds.X < 0)
			{
				// Example: a 400x300 window and bounds (-1,-1,100,30) give X = 200-50 = 150 and Y
				// = 150-15 = 135.
				bounds.X = (int)(windowBounds.W / 2f - bounds.W / 2f);
			}
			if (bounds.Y < 0)
			{
				bounds.Y = (int)(windowBounds.H / 2f - bounds.H / 2f);
			}
			if (bounds.X + bounds.W > windowBounds.W)
			{
				bounds.X = windowBounds.W - bounds.W;
			}
			if (bounds.Y + bounds.H > windowBounds.H)
			{
				bounds.Y = windowBounds.H - bounds.H;
			}
			// mainScreen true scales positions directly instead of about the centre. The text is
			// passed as the name argument, which ScaleDimension does not read.
			ScaleDimension(text, ref bounds, windowBounds.W, windowBounds.H, mainScreen: true);
			var item = new ControlEntry
			{
				Kind = kind,
				Bounds = bounds
			};
			// The entry must be in the list first, because CreateControl reads its bounds by
			// index. If creation then fails, the entry stays in the list and -1 is returned, so
			// later handles still count it.
			controls.Add(item);
			if (!CreateControl(kind, text, controls.Count - 1))
			{
				return -1;
			}
			return controls.Count - 1;
		}

		/// <summary>
		/// The wrappers take bounds as in. AddControl receives its own parameter, so its clamping
		/// writes to that parameter and not to the caller's variable.
		/// </summary>
		public int AddPlainControl(in Engine.IDimension bounds, string label)
		{
			return AddControl(ControlKind.None, bounds, label);
		}

		/// <summary>
		/// A label's alignment is applied only after AddControl has created the native control,
		/// since SetTextAlignment needs Control to be non-null.
		/// </summary>
		public int AddLabel(in Engine.IDimension bounds, string label, TextAlignment alignment)
		{
			int num = AddControl(ControlKind.Label, bounds, label);
			if (num < 0)
			{
				return -1;
			}
			SetTextAlignment(num, alignment);
			return num;
		}

		public int AddButton(in Engine.IDimension bounds, string text, ClickCallback handler)
		{
			int num = AddControl(ControlKind.Button, bounds, text);
			if (num < 0)
			{
				return -1;
			}
			SetClickHandler(num, handler);
			return num;
		}

		public int AddTextBox(in Engine.IDimension bounds, string text)
		{
			int num = AddControl(ControlKind.TextBox, bounds, text);
			if (num < 0)
			{
				return -1;
			}
			return num;
		}

		public int AddCheckBox(in Engine.IDimension bounds, int maxStringSize, string txt, StateCallback handler)
		{
			int num = AddControl(ControlKind.CheckBox, bounds, Resources.StringTable.Text29());
			if (num < 0)
			{
				return -1;
			}
			if (!SetItemValue(num, maxStringSize, txt))
			{
				return -1;
			}
			SetCheckedHandler(num, handler);
			return num;
		}

		public int AddListBox(in Engine.IDimension bounds, int count, string text, IndexCallback handler)
		{
			int num = AddControl(ControlKind.ListBox, bounds, Resources.StringTable.Text29());
			if (num < 0)
			{
				return -1;
			}
			if (!SetItemText(num, count, text))
			{
				return -1;
			}
			SetIndexHandler(num, handler);
			return num;
		}

		public int AddComboBox(in Engine.IDimension bounds, string tag)
		{
			int num = AddControl(ControlKind.ComboBox, bounds, Resources.StringTable.Text29());
			if (num < 0)
			{
				return -1;
			}
			if (!SetTag(num, tag))
			{
				return -1;
			}
			return num;
		}

		public bool TrySetFlag(int index, bool value)
		{
			if (!isCreated || index < 0 || index >= controls.Count)
			{
				Core.Log.b();
				return false;
			}
			_ = controls[index];
			Core.Log.F();
			return false;
		}

		public bool Enable(int index)
		{
			return TrySetFlag(index, value: true);
		}

		public bool Disable(int index)
		{
			return TrySetFlag(index, value: false);
		}

		public bool SetText(int index, string text)
		{
			if (!isCreated || index < 0 || index >= controls.Count)
			{
				Core.Log.b();
				return false;
			}
			ControlEntry obj = controls[index];
			if (obj.Control == null)
			{
				Core.Log.e(Resources.StringTable.yg());
				return false;
			}
			obj.Control.Text = text;
			return true;
		}

		/// <summary>
		/// Any value other than Left or Center maps to the right-hand alignment. Buttons and labels
		/// get a vertically centred ContentAlignment, text boxes get a HorizontalAlignment, and
		/// every other kind is logged and refused.
		/// </summary>
		public bool SetTextAlignment(int index, TextAlignment alignment)
		{
			if (!isCreated || index < 0 || index >= controls.Count)
			{
				Core.Log.b();
				return false;
			}
			ControlEntry obj = controls[index];
			if (obj.Control == null)
			{
				Core.Log.e(Resources.StringTable.yg());
				return false;
			}
			try
			{
				System.Drawing.ContentAlignment contentAlignment;
				switch (alignment)
				{
				case TextAlignment.Left:
					contentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
					break;
				case TextAlignment.Center:
					contentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
					break;
				default:
					contentAlignment = System.Drawing.ContentAlignment.MiddleRight;
					break;
				}
				System.Windows.Forms.HorizontalAlignment horizontalAlignment;
				switch (alignment)
				{
				case TextAlignment.Left:
					horizontalAlignment = System.Windows.Forms.HorizontalAlignment.Left;
					break;
				case TextAlignment.Center:
					horizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
					break;
				default:
					horizontalAlignment = System.Windows.Forms.HorizontalAlignment.Right;
					break;
				}
				// The casts rely on CreateControl having built a Button or Label for those kinds.
				// A mismatch would throw and be handled by the catch below.
				if (obj.Kind == ControlKind.Button)
				{
					((System.Windows.Forms.Button)obj.Control).TextAlign = contentAlignment;
				}
				else if (obj.Kind == ControlKind.Label)
				{
					((System.Windows.Forms.Label)obj.Control).TextAlign = contentAlignment;
				}
				else
				{
					if (obj.Kind != ControlKind.TextBox)
					{
						Core.Log.e(Resources.StringTable.uJ() + obj.Kind);
						return false;
					}
					((System.Windows.Forms.TextBox)obj.Control).TextAlign = horizontalAlignment;
				}
				return true;
			}
			catch (System.Exception ex)
			{
				Core.Log.A(ex);
				return false;
			}
		}

		/// <summary>
		/// Only Button entries accept a handler. The button's Click lambda reads ClickHandler at
		/// click time, so a handler set after AddButton still takes effect.
		/// </summary>
		public bool SetClickHandler(int index, ClickCallback handler)
		{
			if (!isCreated || index < 0 || index >= controls.Count)
			{
				Core.Log.b();
				return false;
			}
			if (!Core.Log.a(controls[index].Kind == ControlKind.Button, Resources.StringTable.yH()))
			{
				return false;
			}
			controls[index].ClickHandler = handler;
			return true;
		}

		public bool RemoveControl(int index)
		{
			Core.Log.F();
			return false;
		}

		public bool SetItemValue(int index, int item, string text)
		{
			Core.Log.F();
			return false;
		}

		public bool SetCheckedHandler(int index, StateCallback handler)
		{
			Core.Log.F();
			return false;
		}

		public bool SetFlags(int index, bool first, bool second)
		{
			Core.Log.F();
			return false;
		}

		public bool Remove(int index)
		{
			Core.Log.F();
			return false;
		}

		public bool SetCaptionFlag(int index, string text, bool value)
		{
			Core.Log.F();
			return false;
		}

		public bool Hide(int index)
		{
			Core.Log.F();
			return false;
		}

		public bool SetItemText(int index, int item, string text)
		{
			Core.Log.F();
			return false;
		}

		public bool SetItemProvider(int index, int count, TextProvider provider)
		{
			Core.Log.F();
			return false;
		}

		public bool SetIndexHandler(int index, IndexCallback handler)
		{
			Core.Log.F();
			return false;
		}

		public bool SetRange(int index, int range)
		{
			Core.Log.F();
			return false;
		}

		public bool ReadValue(int index, ref int val)
		{
			Core.Log.F();
			return false;
		}

		public bool SetName(int index, string name)
		{
			Core.Log.F();
			return false;
		}

		public int GetState(int index)
		{
			Core.Log.F();
			return 0;
		}

		public bool SetTag(int index, string txt)
		{
			Core.Log.F();
			return false;
		}

		private bool CreateForm(FormOptions config)
		{
			if (form != null)
			{
				Core.Log.a();
			}
			// Windows Forms requires visual styles to be enabled before controls are created, so
			// this call comes ahead of the new Form.
			System.Windows.Forms.Application.EnableVisualStyles();
			backColour = config.BackColour;
			form = new System.Windows.Forms.Form
			{
				FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog,
				Bounds = new System.Drawing.Rectangle(windowBounds.X, windowBounds.Y, windowBounds.W, windowBounds.H),
				BackColor = System.Drawing.Color.FromArgb((int)(backColour.R * 255f), (int)(backColour.G * 255f), (int)(backColour.bxz * 255f))
			};
			// The client area is sized from the options' bounds rather than the clamped
			// windowBounds, and it replaces the size given by Bounds above.
			form.ClientSize = new System.Drawing.Size(config.Bounds.W, config.Bounds.H);
			form.Text = config.Title;
			if (groups.Groups.Count > 0)
			{
				Core.Log.F();
				return false;
			}
			// With CenterScreen, Windows Forms positions the form itself when it is shown, so the
			// X and Y computed in Show do not decide where it appears.
			form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			return true;
		}

		private bool CreateControl(ControlKind kind, string text, int index)
		{
			// Reads the entry's bounds after AddControl has clamped and scaled them.
			ref Engine.IDimension bounds = ref controls[index].Bounds;
			var rect = new System.Drawing.Rectangle(bounds.X, bounds.Y, bounds.W, bounds.H);
			if (kind == ControlKind.None)
			{
				Core.Log.F();
				return false;
			}
			if (kind == ControlKind.Label)
			{
				var label = new System.Windows.Forms.Label
				{
					Bounds = rect,
					Text = text
				};
				form.Controls.Add(label);
				controls[index].Control = label;
				return true;
			}
			if (kind == ControlKind.Button)
			{
				var button = new System.Windows.Forms.Button
				{
					Bounds = rect,
					Text = text
				};
				// The lambda captures the index and looks up the entry on every click, so it
				// reflects the current ClickHandler, and a null handler does nothing.
				button.Click += (sender, e) => controls[index].ClickHandler?.Invoke();
				form.Controls.Add(button);
				controls[index].Control = button;
				return true;
			}
			if (kind == ControlKind.TextBox)
			{
				var textBox = new System.Windows.Forms.TextBox
				{
					Bounds = rect,
					Text = text
				};
				form.Controls.Add(textBox);
				controls[index].Control = textBox;
				return true;
			}
			if (kind == ControlKind.CheckBox)
			{
				return true;
			}
			if (kind == ControlKind.ListBox)
			{
				Core.Log.F();
				return false;
			}
			if (kind == ControlKind.ComboBox)
			{
				Core.Log.F();
				return false;
			}
			Core.Log.e(Resources.StringTable.yh() + kind);
			return false;
		}

		public System.Windows.Forms.Control GetNativeControl(int index)
		{
			if (index < 0 || index >= controls.Count)
			{
				Core.Log.B();
				return null;
			}
			if (controls[index].Control == null)
			{
				Core.Log.b();
				return null;
			}
			return controls[index].Control;
		}

		/// <summary>
		/// The caller's callback is stored in a field because OnTimerTick reads it from there. Any
		/// timer left over from a previous run is stopped first.
		/// </summary>
		private bool RunDialog(double timeoutSeconds, TimeoutCallback callback)
		{
			if (!Core.Log.a(isCreated, Resources.StringTable.GR()))
			{
				return false;
			}
			try
			{
				timeoutCallback = callback;
				if (timer != null)
				{
					timer.Stop();
					timer = null;
				}
				if (timeoutCallback != null && timeoutSeconds > 0d)
				{
					// Example: 2.5 seconds gives an Interval of 2500 ms. A value below 1 ms
					// truncates to 0, which Timer rejects; that exception reaches the catch and
					// the dialog is not shown.
					timer = new System.Windows.Forms.Timer
					{
						Interval = (int)(timeoutSeconds * 1000.0)
					};
					timer.Tick += OnTimerTick;
					timer.Start();
				}
				// Timer ticks are delivered by the modal message loop while this call blocks.
				form.ShowDialog();
				timeoutCallback = null;
			}
			catch (System.Exception e)
			{
				timeoutCallback = null;
				timer?.Stop();
				timer = null;
				Core.Log.A(e);
				return false;
			}
			return true;
		}

		/// <summary>
		/// A callback that returns true keeps the dialog open and is asked again on the next tick.
		/// One that returns false stops the timer and closes the form, which ends ShowDialog.
		/// </summary>
		private void OnTimerTick(object sender, System.EventArgs e)
		{
			if (timeoutCallback == null)
			{
				Core.Log.c();
			}
			else if (!timeoutCallback())
			{
				timer?.Stop();
				form?.Close();
			}
		}

		private bool CloseForm()
		{
			if (form == null)
			{
				Core.Log.b();
				return false;
			}
			DestroyForm();
			return true;
		}

		private bool HasForm()
		{
			if (form != null)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The timer is stopped before the form is closed, so no tick runs against a closing form.
		/// Both references are cleared, and HasForm and IsShowing report false afterwards.
		/// </summary>
		private void DestroyForm()
		{
			timeoutCallback = null;
			if (timer != null)
			{
				timer.Stop();
				timer = null;
			}
			if (form != null)
			{
				form.Close();
				form = null;
			}
		}
	}
}
