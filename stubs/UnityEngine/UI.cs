// Stand-in for the Unity engine (UI): not Unity's code, only the members that the project calls.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; } = string.Empty;
	}
}
