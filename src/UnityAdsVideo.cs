using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Vídeo de anúncio mostrado ao completar uma fase, sem prêmio.
/// </summary>
public class UnityAdsVideo : MonoBehaviour {

	public void mostrarVideo(){
		Advertisement.Show (null);
	}
}
