// Stand-in for Unity's UnityEngine.UI Text and Button: only what the game's scripts and the host use.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = string.Empty;
	}

	/// <summary>
	/// The host sends a click to the script that the scene wires to a shown button.
	/// </summary>
	public class Button : Component
	{
	}
}
