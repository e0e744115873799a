using System.Collections.Generic;
using App.Screens2;

namespace App.Toolkit
{
	/// <summary>
	/// The widgets of a panel, and the factory that lays them out: each Add call creates one
	/// widget at a rectangle of the panel's 640x480 design space and keeps it in Widgets.
	/// </summary>
	public class WidgetGroup
	{
		public Panel Parent;

		public List<Widget> Widgets = new List<Widget>();

		public WidgetGroup(Panel parent)
		{
			Parent = parent;
		}

		private T Add<T>(T widget) where T : Widget
		{
			Widgets.Add(widget);
			return widget;
		}

		/// <summary>
		/// A text box or button: name, skin code, style, text key and rectangle.
		/// </summary>
		public Widget A(string name, Widget.CommandCode code, string style, string text, float x, float y, float w, float h)
		{
			return Add(new Widget(Parent, name, code, style, text, x, y, w, h));
		}

		public Widget AddTextBox(string name, Widget.CommandCode code, string style, string text, float x, float y, float w, float h) { return A(name, code, style, text, x, y, w, h); }
		public Widget CreateTextBox(string name, Widget.CommandCode code, string style, string text, float x, float y, float w, float h) { return A(name, code, style, text, x, y, w, h); }
		public Widget Create(string name, Widget.CommandCode code, string style, string text, float x, float y, float w, float h) { return A(name, code, style, text, x, y, w, h); }
		public Widget Add(string name, Widget.CommandCode code, string style, string text, float x, float y, float w, float h) { return A(name, code, style, text, x, y, w, h); }
		public Widget AddLabel(string name, Widget.CommandCode code, string style, string text, float x, float y, float w, float h) { return A(name, code, style, text, x, y, w, h); }

		/// <summary>
		/// A slider (a button that steps through values): name, style, text key and rectangle.
		/// </summary>
		public Slider A(string name, string style, string text, float x, float y, float w, float h)
		{
			return Add(new Slider(Parent, name, style, text, x, y, w, h));
		}

		public Slider AddSlider(string name, string style, string text, float x, float y, float w, float h) { return A(name, style, text, x, y, w, h); }
		public Slider AddButton(string name, string style, string text, float x, float y, float w, float h) { return A(name, style, text, x, y, w, h); }

		/// <summary>
		/// A list (rows and columns): name, style and rectangle.
		/// </summary>
		public App.Screens.Backdrop A(string name, string style, float x, float y, float w, float h)
		{
			return Add(new App.Screens.Backdrop(Parent, name, style, x, y, w, h));
		}

		public App.Screens.Backdrop AddList(string name, string style, float x, float y, float w, float h) { return A(name, style, x, y, w, h); }
		public App.Screens.Backdrop Add(string name, string style, float x, float y, float w, float h) { return A(name, style, x, y, w, h); }

		public Icon AddIcon(string name, string style, float x, float y, float w, float h)
		{
			return Add(new Icon(Parent, name, style, x, y, w, h));
		}

		public Badge AddBadge(string name, string style, float x, float y, float w, float h)
		{
			return Add(new Badge(Parent, name, style, x, y, w, h));
		}

		public ArcControl AddArc(string name, string style, float x, float y, float w, float h)
		{
			return Add(new ArcControl(Parent, name, style, x, y, w, h));
		}

		public SliderControl b(string name, string style, string text, float x, float y, float w, float h)
		{
			return Add(new SliderControl(Parent, name, style, text, x, y, w, h));
		}

		public Label C(string name, string style, string text, float x, float y, float w, float h)
		{
			return Add(new Label(Parent, name, style, text, x, y, w, h));
		}

		public TextArea AddTextArea(string name, string style, string text, float x, float y, float w, float h)
		{
			return Add(new TextArea(Parent, name, style, text, x, y, w, h));
		}

		/// <summary>
		/// Add a widget made elsewhere.
		/// </summary>
		public Widget a(Widget widget)
		{
			widget.ParentScreen = Parent;
			widget.Host = Parent != null ? Parent.Manager : widget.Host;
			return Add(widget);
		}

		/// <summary>
		/// The last widget added, or null.
		/// </summary>
		public Widget h()
		{
			return Widgets.Count > 0 ? Widgets[Widgets.Count - 1] : null;
		}
	}
}
