using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Vídeo premiado do botão Anúncio: assistido até o fim, dá de 5 a 15 em Money; senão, só avisa o jogador.
/// </summary>
public class UnityAds : MonoBehaviour {

	public GameObject bracoMovel;

	public void anunciantes(){
		Advertisement.Show (terminou => {
			if (terminou){
				bracoMovel.GetComponent<BracoMovel>().videoPremiado (Random.Range (5, 16));
			}else{
				bracoMovel.GetComponent<BracoMovel>().setMsgAviso ("Assista ao anúncio até o fim\npara receber Money.");
			}
		});
	}
}
