// Stand-in for the Unity engine: the UI components the scripts use, and the click handler they take.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = new(1, 1, 1, 1);
	}

	public class Button : Behaviour, IPointerClickHandler
	{
		public readonly ButtonClickedEvent onClick = new();

		public void OnPointerClick(PointerEventData eventData) => onClick.calls.ForEach(call => call());

		public class ButtonClickedEvent
		{
			internal readonly List<Action> calls = new();

			public void AddListener(Action call) => calls.Add(call);
		}
	}

	public class Toggle : Behaviour, IPointerClickHandler
	{
		public bool isOn;

		/// <summary>
		/// A click only flips isOn; Unity's Toggle also raises onValueChanged, which is absent
		/// here.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData) => isOn = !isOn;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public class PointerEventData
	{
	}
}
