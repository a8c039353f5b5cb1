// Stands in for Unity's UnityEngine.EventSystems: pointer event data, the handler interfaces and UIBehaviour.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { }
	public interface IPointerUpHandler : IEventSystemHandler { }
	public interface IPointerExitHandler : IEventSystemHandler { }

	public abstract class UIBehaviour : MonoBehaviour
	{
	}
}
