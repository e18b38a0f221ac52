// Stand-in for Unity's UI package (UnityEngine.UI): the text, image fill and button state the scripts
// set, kept so the host can show them.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1f;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
