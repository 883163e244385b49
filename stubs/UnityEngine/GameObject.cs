// Stand-in for the Unity engine (GameObject): not Unity's code, only the members that the project calls.
namespace UnityEngine
{
	public class GameObject : Object
	{
	}
}
