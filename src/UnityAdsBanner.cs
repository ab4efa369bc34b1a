using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Banner de anúncio: aparece no menu e fica escondido durante o jogo.
/// </summary>
public class UnityAdsBanner : MonoBehaviour {

	public void showBanner(){
		Advertisement.Banner.Show ();
	}
	public void finishiBanner(){
		Advertisement.Banner.Hide ();
	}
}
