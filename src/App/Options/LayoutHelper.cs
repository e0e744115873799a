namespace App.Toolkit
{
	/// <summary>
	/// Rectangle arithmetic for laying controls and drawings out inside another control's area.
	/// </summary>
	public static class LayoutHelper
	{
		/// <summary>
		/// The area moved by the given offsets.
		/// </summary>
		public static Engine.Dimension A(Engine.Dimension area, float offsetX, float offsetY)
		{
			return new Engine.Dimension(area.X + offsetX, area.Y + offsetY, area.W, area.H);
		}

		/// <summary>
		/// The area with the given margins taken off its four sides.
		/// </summary>
		public static Engine.Dimension A(Engine.Dimension area, float left, float top, float right, float bottom)
		{
			return new Engine.Dimension(area.X + left, area.Y + top, area.W - left - right, area.H - top - bottom);
		}
	}
}
