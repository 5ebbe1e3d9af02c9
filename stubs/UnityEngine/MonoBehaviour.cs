// Stand-in for the game engine's MonoBehaviour: an empty base for the class the engine starts.
namespace UnityEngine
{
	public class MonoBehaviour
	{
	}
}
