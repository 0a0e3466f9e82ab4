// Stand-in for the Unity engine: UnityEngine.UI.Image, the event system's pointer interfaces and
// PointerEventData (the host delivers the events), and UnityEvent. Not the engine.
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public int pointerId { get; set; }
		public Vector2 position { get; set; }
	}

	public interface IEventSystemHandler
	{
	}

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag(PointerEventData eventData);
	}
}

namespace UnityEngine.Events
{
	/// Its listeners are set in the editor, and no scene here gives it any.
	[Serializable]
	public class UnityEvent
	{
		public void Invoke() { }
	}
}
