// Stands in for Unity UI Extensions' HorizontalScrollSnap (ScrollSnapBase): pages turn at once, with no scrolling to watch.
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
	public class ScrollSnapBase : MonoBehaviour
	{
		[System.Serializable] public class SelectionPageChangedEvent : UnityEvent<int> { }

		// Internal in UI Extensions, whose code builds into the game's own assembly; public here, as the game reads it.
		public int _currentPage;

		// The pages; left empty, the children of this object's transform.
		public GameObject[] ChildObjects;

		[SerializeField] SelectionPageChangedEvent m_OnSelectionPageChangedEvent = new SelectionPageChangedEvent();
		public SelectionPageChangedEvent OnSelectionPageChangedEvent { get { return m_OnSelectionPageChangedEvent; } }

		public int CurrentPage
		{
			get { return _currentPage; }
			internal set
			{
				if (value == _currentPage || value < 0 || value >= ChildObjects.Length) return;
				_currentPage = value;
				m_OnSelectionPageChangedEvent.Invoke(_currentPage);
			}
		}

		void Awake()
		{
			if (ChildObjects == null || ChildObjects.Length == 0)
			{
				ChildObjects = new GameObject[transform.childCount];
				for (int i = 0; i < ChildObjects.Length; i++) ChildObjects[i] = transform.GetChild(i).gameObject;
			}
			_currentPage = 0;
		}

		public void NextScreen() { CurrentPage = _currentPage + 1; }

		public void PreviousScreen() { CurrentPage = _currentPage - 1; }
	}

	public class HorizontalScrollSnap : ScrollSnapBase
	{
	}
}
