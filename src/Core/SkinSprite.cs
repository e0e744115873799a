namespace Core
{
	/// <summary>A skin sprite of a control state (TextBox2's normal, hover and focus sprites).</summary>
	public class SkinSprite
	{
	}
}
