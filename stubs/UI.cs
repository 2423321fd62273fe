// Stand-in for the Unity engine's UI components (UnityEngine.UI), written from the scripts' calls.
namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	/// <summary>Its value stays between minValue and maxValue.</summary>
	public class Slider : Behaviour
	{
		float v, min, max = 1;
		public float minValue { get { return min; } set { min = value; this.value = v; } }
		public float maxValue { get { return max; } set { max = value; this.value = v; } }
		public float value { get { return v; } set { v = Mathf.Clamp(value, min, max); } }
	}
}
