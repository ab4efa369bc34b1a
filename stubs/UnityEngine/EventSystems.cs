// Substituto do motor Unity (não é o Unity): os eventos de ponteiro que o sistema de eventos entrega à interface.
namespace UnityEngine.EventSystems {

	public class PointerEventData {
		public Vector2 position;
	}

	public interface IDragHandler {
		void OnDrag (PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp (PointerEventData eventData);
	}
}
