using App.Screens2;
using Resources;

namespace App.Toolkit
{
	/// <summary>
	/// A push button.
	/// </summary>
	public class ButtonControl : TextBox2
	{
		public ButtonControl(Panel parent, string name, string style, string text, float x, float y, float w, float h)
			: base(parent, name, CommandCode.One, style, text, x, y, w, h)
		{
		}
	}

	/// <summary>
	/// A button that steps through a list of values (a selector).
	/// </summary>
	public class Slider : ButtonControl
	{
		public Slider(Panel parent, string name, string style, string text, float x, float y, float w, float h)
			: base(parent, name, style, text, x, y, w, h)
		{
		}
	}

	/// <summary>
	/// A slider with a value range.
	/// </summary>
	public class SliderControl : TextBox2
	{
		public SliderControl(Panel parent, string name, string style, string text, float x, float y, float w, float h)
			: base(parent, name, CommandCode.One, style, text, x, y, w, h)
		{
		}
	}

	/// <summary>
	/// A text label; it takes no focus.
	/// </summary>
	public class Label2 : TextBox2
	{
		public Label2(Panel parent, string name, string style, string text, float x, float y, float w, float h)
			: base(parent, name, CommandCode.Two, style, text, x, y, w, h)
		{
			Clickable = false;
		}
	}

	/// <summary>
	/// A multi-line text field.
	/// </summary>
	public class TextArea : TextBox2
	{
		public TextArea(Panel parent, string name, string style, string text, float x, float y, float w, float h)
			: base(parent, name, CommandCode.Ten, style, text, x, y, w, h)
		{
			AutoFit = true;
		}
	}

	/// <summary>
	/// An image.
	/// </summary>
	public class Icon : TextBox2
	{
		public Icon(Panel parent, string name, string style, float x, float y, float w, float h)
			: base(parent, name, CommandCode.Zero, style, StringTable.Text29(), x, y, w, h)
		{
			Clickable = false;
		}
	}

	/// <summary>
	/// A scroll bar.
	/// </summary>
	public class ScrollBar : TextBox2
	{
		public ScrollBar(Panel parent, string name, string style, float x, float y, float w, float h)
			: base(parent, name, CommandCode.Zero, style, StringTable.Text29(), x, y, w, h)
		{
		}
	}

	/// <summary>
	/// A badge drawn over other widgets.
	/// </summary>
	public class Badge : TextBox2
	{
		public Badge(Panel parent, string name, string style, float x, float y, float w, float h)
			: base(parent, name, CommandCode.Zero, style, StringTable.Text29(), x, y, w, h)
		{
			Clickable = false;
		}
	}

	/// <summary>
	/// A progress arc (spinner).
	/// </summary>
	public class ArcControl : TextBox2
	{
		public ArcControl(Panel parent, string name, string style, float x, float y, float w, float h)
			: base(parent, name, CommandCode.Zero, style, StringTable.Text29(), x, y, w, h)
		{
			Clickable = false;
		}
	}
}

namespace App.Screens
{
	/// <summary>
	/// A list widget: rows and columns of cells.
	/// </summary>
	public class Backdrop : App.Toolkit.TextBox2
	{
		public Backdrop(Panel parent, string name, string style, float x, float y, float w, float h)
			: base(parent, name, CommandCode.Zero, style, StringTable.Text29(), x, y, w, h)
		{
		}
	}
}
