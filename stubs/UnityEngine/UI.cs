// Plain stand-in for Unity's UI: nothing is drawn, the values are kept.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour { }

	public class Image : Behaviour { }
}
