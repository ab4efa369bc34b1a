using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Controle virtual da câmera na tela. Enquanto o jogador arrasta, o vetor de entrada é o desvio do ponteiro
/// em relação ao centro do controle dividido pelo raio, limitado a 1: a horizontal em x e a vertical em z.
/// </summary>
public class VirtualJoystick : MonoBehaviour, IDragHandler, IPointerUpHandler {

	public float raio = 100;
	private Vector3 inputVector;

	public void OnDrag(PointerEventData ped){
		float x = (ped.position.x - transform.position.x) / raio;
		float z = (ped.position.y - transform.position.y) / raio;
		float tamanho = Mathf.Sqrt (x * x + z * z);
		if (tamanho > 1){
			x = x / tamanho;
			z = z / tamanho;
		}
		inputVector = new Vector3 (x, 0, z);
	}
	// Ao soltar, o controle volta ao centro.
	public void OnPointerUp(PointerEventData ped){
		inputVector = new Vector3 (0, 0, 0);
	}
	public Vector3 getInputVector(){
		return inputVector;
	}
}
