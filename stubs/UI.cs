// Stand-in for Unity's UI components (UnityEngine.UI.Text, Image, Slider): the values the game's
// scripts set and read; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Image : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
