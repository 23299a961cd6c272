// Stands in for the Unity engine's UI components that the game's scripts call; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		[System.NonSerialized] RectTransform rect = new RectTransform();

		public RectTransform rectTransform
		{
			get { return rect; }
		}
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}
}

namespace UnityEngine
{
	/// <summary>Only the size of a UI element.</summary>
	public class RectTransform
	{
		public Vector2 sizeDelta;
	}
}
