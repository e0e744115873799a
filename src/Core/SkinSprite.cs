namespace Core
{
	/// <summary>A skin sprite of a control state (Widget's normal, hover and focus sprites).</summary>
	public class SkinSprite
	{
	}
}
