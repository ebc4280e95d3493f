// Stand-in for the game engine's UI module (UnityEngine.UI): a Text holds its text and an Image
// its fill amount; nothing is drawn, the player's `show` prints them.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}
}
