using System;
using UnityEngine;

/// <summary>
/// A cena do jogo montada em código, como o Unity a carregaria: os objetos, seus componentes, texturas e sons
/// em branco com nome, e os campos públicos ligados. O começo e os testes usam esta mesma cena.
/// </summary>
public static class Cena {

	public static BracoMovel Montar(){
		Motor.Reiniciar ();
		GameObject camera = new GameObject ("Main Camera");
		camera.transform.position = new Vector3 (0, 0.5f, -9.89f);
		UnityAds anuncios = camera.AddComponent<UnityAds> ();
		camera.AddComponent<UnityAdsBanner> ();
		camera.AddComponent<UnityAdsVideo> ();
		AudioSource musica = camera.AddComponent<AudioSource> ();
		musica.clip = new AudioClip { name = "musica" };
		musica.Play ();

		foreach (string nome in new[] { "LuzJogo", "LuzVermelha", "LuzVerde", "Menu", "ImagensJogo" }){
			new GameObject (nome);
		}
		new GameObject ("StartJogo").AddComponent<GUITexture> ().texture = new Texture { name = "start" };
		new GameObject ("Aste").transform.position = new Vector3 (0, 0, -6.1f);
		new GameObject ("Chave").transform.position = new Vector3 (0, 1.5f, -6.1f);

		GameObject braco = new GameObject ("Braco");
		braco.transform.position = new Vector3 (0, 1.5f, -6);
		braco.AddComponent<AudioSource> ();
		BracoMovel bracoMovel = braco.AddComponent<BracoMovel> ();
		bracoMovel.sons = new[] { new AudioClip { name = "clique" }, new AudioClip { name = "vitoria" }, new AudioClip { name = "erro" } };
		for (int i = 0; i < 15; i++){
			bracoMovel.premios[i] = new GameObject ("Premio" + (i + 1));
			bracoMovel.premios[i].AddComponent<Rigidbody> ();
			bracoMovel.premios[i].transform.position = new Vector3 (i % 5 - 2, -1.5f + i / 5 * 0.5f, -5);
		}
		for (int i = 2; i <= 5; i++){
			new GameObject ("Plane" + i);
		}

		GameObject som = new GameObject ("Som");
		Audio audio = som.AddComponent<Audio> ();
		audio.ic = new[] { new Texture { name = "somLigado" }, new Texture { name = "somDesligado" } };
		som.AddComponent<GUITexture> ().texture = audio.ic[0];
		audio.mainCamera = camera;
		audio.bracoMovel = braco;
		anuncios.bracoMovel = braco;

		GameObject controle = new GameObject ("Joystick");
		controle.transform.position = new Vector3 (150, 150, 0);
		bracoMovel.vitualJoystick2 = controle.AddComponent<VirtualJoystick> ();
		return bracoMovel;
	}

	// Objeto da cena pelo nome, ativo ou não.
	public static GameObject Objeto(string nome){
		return Motor.objetos.Find (o => o.name == nome);
	}

	// Deixa os quadros rodarem pelo tempo dado.
	public static void Rodar(double segundos){
		for (int i = 0; i < Math.Round (segundos / Time.deltaTime); i++){
			Motor.Quadro ();
		}
	}

	// Segura a tecla enquanto os quadros rodam.
	public static void Segurar(string tecla, double segundos){
		Input.teclas.Add (tecla);
		Rodar (segundos);
		Input.teclas.Remove (tecla);
	}

	// Clica no botão, se o último quadro o desenhou, e roda o quadro do clique.
	public static bool Clicar(string legenda){
		if (!GUI.botoes.Contains (legenda)){
			return false;
		}
		GUI.Clicar (legenda);
		Motor.Quadro ();
		return true;
	}
}
