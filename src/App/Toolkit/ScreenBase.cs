using App.Screens2;

namespace App.Toolkit
{
	/// <summary>
	/// Base of every screen: it is bound to a screen context, reaches the GUI through its host
	/// field, and gets the six slots the context and the GUI call: data on show, the per-frame
	/// step, the draw layers, control events, the build, and the clearing of its controls.
	/// </summary>
	public abstract class ScreenBase
	{
		/// <summary>
		/// The GUI the screen builds and shows itself with.
		/// </summary>
		public GuiManager xA;

		/// <summary>
		/// The context the screen is registered in.
		/// </summary>
		public ScreenContext Owner;

		/// <summary>
		/// The id the context registered the screen under.
		/// </summary>
		public InputEvent Id;

		public GuiManager Host { get { return xA; } set { xA = value; } }
		public GuiManager Session { get { return xA; } set { xA = value; } }
		public GuiManager Gui { get { return xA; } set { xA = value; } }
		public GuiManager Display { get { return xA; } set { xA = value; } }
		public GuiManager CurrentDevice { get { return xA; } set { xA = value; } }
		public GuiManager Config { get { return xA; } set { xA = value; } }
		public GuiManager Manager { get { return xA; } set { xA = value; } }
		public GuiManager ParentContext { get { return xA; } set { xA = value; } }
		public GuiManager ScreenData { get { return xA; } set { xA = value; } }
		public GuiManager CurrentContext { get { return xA; } set { xA = value; } }
		public GuiManager Context { get { return xA; } set { xA = value; } }

		protected ScreenBase(GuiManager gui, ScreenContext context)
		{
			xA = gui;
			Owner = context;
		}

		protected ScreenBase(ScreenContext context)
		{
			Owner = context;
			if (context != null)
				xA = context.C();
		}

		/// <summary>
		/// Bind the screen to a context and take its GUI as host.
		/// </summary>
		public void A(ScreenContext context)
		{
			Owner = context;
			if (context != null)
				xA = context.C();
		}

		public void Attach(ScreenContext context) { A(context); }
		public void Bind(ScreenContext context) { A(context); }
		public void BindContext(ScreenContext context) { A(context); }
		public void AttachHost(ScreenContext context) { A(context); }
		public void AttachContext(ScreenContext context) { A(context); }
		public void BindHost(ScreenContext context) { A(context); }
		public void BindSource(ScreenContext context) { A(context); }
		public void BindModel(ScreenContext context) { A(context); }
		public void AttachSource(ScreenContext context) { A(context); }
		public void BindScreen(ScreenContext context) { A(context); }
		public void BindOptions(ScreenContext context) { A(context); }
		public void ApplySource(ScreenContext context) { A(context); }
		public void ApplyContext(ScreenContext context) { A(context); }

		/// <summary>
		/// Show this screen through its GUI, under the id its context gave it.
		/// </summary>
		public void Show()
		{
			if (xA != null)
				xA.ShowScreen(Id, null);
		}

		/// <summary>
		/// Close this screen if it is the one showing: back to the screen shown before it, or none.
		/// </summary>
		public void Hide()
		{
			if (xA != null && xA.GetCurrentScreen() == Id)
				xA.GoBack();
		}

		/// <summary>
		/// Data handed on when the screen is shown.
		/// </summary>
		public virtual void A(object value) { }

		/// <summary>
		/// The per-frame step while the screen is showing.
		/// </summary>
		public virtual void a() { }

		/// <summary>
		/// One of the draw layers of the frame.
		/// </summary>
		public virtual void A(Message message) { }

		/// <summary>
		/// A control of the screen's panels was used; true if the screen took it.
		/// </summary>
		public virtual bool A(Widget control, Widget.PendingRequest request) { return false; }

		/// <summary>
		/// Build the screen's workspace and controls.
		/// </summary>
		public virtual bool A(GuiManager gui) { return true; }

		/// <summary>
		/// Clear the references to the built controls.
		/// </summary>
		public virtual void A() { }

		public void OnMessage() { Show(); }

		public void OnControlEvent() { Hide(); }

		public void ReleaseControls() { A(); }
	}
}
