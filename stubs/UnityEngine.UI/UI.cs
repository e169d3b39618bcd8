// Stand-in for Unity's uGUI Text and Image: they hold their text, and an image can be disabled.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
	}
}
