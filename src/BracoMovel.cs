using UnityEngine;
using System.Text;
using System.Collections;

public class BracoMovel : MonoBehaviour{
	
	private bool bateuEsquerda, bateuDireita, bateuCima, orientacao, ativarMSG;

	private bool completeLevel, cameraBEsquerda, cameraBDireita, cameraBCima, cameraBBaixo, perdeu, tempoP;
	
	private bool ganhou, videoP, chaveColidir;

	private bool start, subindo;

	private int segundos, Money, valor, home, modoJogo, entrada, erro, level, valorBase;

	private static int key = 173;

	private float crono,velocidaB;

	private GameObject aste, menu, imagensJogo, botaoStart, luzPerdeu, luzGanhou, luzJogo;

	private GameObject chave, mainCamera; 
	public GameObject[] premios = new GameObject[15];

	public VirtualJoystick vitualJoystick2;

	private Vector3 positInicial, positInicialCamera;

	private Vector3 positInicialAste, positionChave;

	private Vector3 tamanhoChave;

	private Vector3[] positPremios = new Vector3[15];

	private AudioSource efeitoSonoro;

	public AudioClip[] sons = new AudioClip[3];

	private UnityAds unityAdsVideoP;

	private UnityAdsBanner unityAdsBanner;

	private UnityAdsVideo unityAdsVide;

	private string msgAviso;

	
	// Use this for initialization
	void Start () {

		loadMoney ();
		// home selects the screen: 1 is the menu, 2 level entry, 3 playing and 4 completion.
		home = 1;
		velocidaB = 0.041f;
		mainCamera = GameObject.Find ("Main Camera");
		luzJogo = GameObject.Find("LuzJogo");
		luzPerdeu = GameObject.Find ("LuzVermelha");
		luzGanhou = GameObject.Find ("LuzVerde");
		aste = GameObject.Find ("Aste");
		chave = GameObject.Find ("Chave");
		menu = GameObject.Find ("Menu");
		botaoStart = GameObject.Find ("StartJogo");
		imagensJogo = GameObject.Find ("ImagensJogo");

		unityAdsVideoP = mainCamera.GetComponent<UnityAds>();
		unityAdsBanner = mainCamera.GetComponent<UnityAdsBanner>();
		unityAdsVide = mainCamera.GetComponent<UnityAdsVideo>();
		unityAdsBanner.showBanner();

		efeitoSonoro = gameObject.GetComponent<AudioSource> ();

		// Starting transforms are captured before any movement so that resetJogo and Menu can
		// restore them.
		positInicial = GetComponent<Transform> ().position;

		positInicialAste = aste.transform.position;
		positInicialCamera = mainCamera.transform.position;
		positionChave = chave.transform.position;
		tamanhoChave = chave.transform.localScale;

		imagensJogo.SetActive (false);
	
		setPositionPremios ();
		iniciarVariaveis ();
	}

	// iniciando as váriaveis
	 void iniciarVariaveis(){
		luzPerdeu.SetActive(false);
		luzGanhou.SetActive(false);
		luzJogo.SetActive(true);

		crono = 0;
		segundos = 0;
		start = false;
		subindo = false;
		orientacao = false;
		chaveColidir = false;
		perdeu = false;
		ganhou = false;
		bateuEsquerda = false; bateuDireita = false; bateuCima = false;
		cameraBEsquerda = false; cameraBDireita = false; cameraBCima = false; cameraBBaixo = false;
		videoP = false;
		tempoP = false;
		ativarMSG = false;
	}

	// Funcao que reseta o jogo.
	private void resetJogo(){
		iniciarVariaveis ();
		GetComponent<Transform>().position = positInicial; 
		mainCamera.transform.position = positInicialCamera; 
		botaoStart.GetComponent<GUITexture>().enabled = true;
		aste.transform.position = positInicialAste;
		resetPositionPremios ();
	}
	//Funcao que carrega e converte os dados do player.
	private void loadMoney(){
		if (PlayerPrefs.HasKey ("Money")) {
			int m;
			// If the stored text does not parse, TryParse leaves m at 0, so Money becomes 0.
			int.TryParse(EncryptDecrypt (PlayerPrefs.GetString("Money")),out m);
			Money = m;
		} else {
			// On the first run the player starts with 20 coins, stored already encoded.
			PlayerPrefs.SetString ("Money", EncryptDecrypt ("20"));
			PlayerPrefs.Save ();
			Money = 20;
		}
	}
	//Funcao que codifica e salva os dados do player.
	private void saveMoney(){
		PlayerPrefs.SetString ("Money",EncryptDecrypt (System.Convert.ToString (Money)));
		PlayerPrefs.Save ();
	}
	//Funcao que criptografa e descrptografa os dados do player.
	private static string EncryptDecrypt(string textToEncrypt){      
		 StringBuilder sb = new StringBuilder(textToEncrypt);
		 StringBuilder result = new StringBuilder(textToEncrypt.Length);
     
		 for (int i=0; i < textToEncrypt.Length; i++){
			  char c = sb[i];
			 // Each char is XORed with key, so applying the function twice gives back the original
			 // text. One function both encodes and decodes: "20" is saved encoded and loads back
			 // as "20".
			 c = (char) (((uint)c) ^ key);
			 result.Append(c);
			}
		return result.ToString();
	}
	//Funcao que guarda o valor da posicão original dos premios.
	private void setPositionPremios(){
		// Expects all 15 prize slots to be assigned in the inspector. An empty slot throws here.
		for (int i = 0; i < 15; i++) {
			positPremios[i] = premios[i].transform.position;
		}
	}
	//Funcao que partindo da posição original dos premios os reseta.
	private void resetPositionPremios(){
		for (int i = 0; i < 15; i++) {
			// Gravity is switched off so the prizes stay at their restored positions.
			premios[i].GetComponent<Rigidbody>().useGravity=false;
			premios[i].transform.position = positPremios[i];
		}
	}
	//Funcao que reativa todos os premios no modo jogo.
	private void reviverPremios(){
		for (int i = 0; i < 15; i++) {
			if (premios[i].activeSelf==false){
				premios[i].SetActive(true);
			}
		}
	}
	// Update is called once per frame
	void Update () {
		// Play only advances while started and while the player can cover a 5-coin loss. Below 5
		// coins the timer, arm and camera all freeze.
		if( start && (Money >= 5)){
			crono += Time.deltaTime;
			// segundos counts whole seconds modulo 60. When it reaches 30 the round times out
			// through perdeuTempo.
			segundos = Mathf.FloorToInt(crono % 60);
			
			movimentoDaCamera();

			if (Input.GetKey("s")){ moverCameraBaixo(-0.08f);}
			if (Input.GetKey("d")){ moverCameraDireita(0.08f);}
			if (Input.GetKey("w")){ moverCameraCima(0.08f);}
			if (Input.GetKey("a")){ moverCameraEsquerda(-0.08f);}
			
			// Up is still allowed after contact while subindo is set, so a held lift keeps going.
			// Releasing up lets the pole advance below.
			if (!chaveColidir || subindo){if (Input.GetKey("up")){ moverBracoCima(); }}
			if (!chaveColidir && Input.GetKey(KeyCode.RightArrow)){ moverBracoDireita(); }
			if (!chaveColidir && Input.GetKey(KeyCode.LeftArrow)){ moverBracoEsquerda(); }

			// After contact, with no up key and orientacao not set, the pole moves forward along z
			// each frame and subindo is cleared, which ends the lift.
			if (chaveColidir && (!Input.GetKey("up")) && (!orientacao)){
				aste.transform.Translate (new Vector3 (0, 0, 0.02f));
				subindo = false;
			}
			if (perdeu){
				luzPerdeu.SetActive(true);
				luzJogo.SetActive(false);
				// The pole retracts 0.02 per frame until z reaches -6.1. Only then is the 5-coin
				// loss charged and saved and the round reset.
				if (aste.transform.position.z > -6.1f){
					aste.transform.Translate (new Vector3 (0, 0, -0.02f));
				}else{
					perdeu = false;
					Money = Money-5;
					saveMoney();
					resetJogo();
				}
			}
			if (ganhou){
				luzGanhou.SetActive(true);
				luzJogo.SetActive(false);
				// On a win the pole retracts at half the loss speed before the result is scored.
				if (aste.transform.position.z > -6.1f){
					aste.transform.Translate (new Vector3 (0, 0, -0.01f));
				}else{
					ganhou = false;
					// The campaign advances only when every prize has been deactivated. Practice
					// mode and partial wins just reset the round.
					if ((modoJogo==1) && verificarVitoria()){
						level++;
						// Levels up to 10 show the completed banner for 5 s. Passing level 10 ends
						// the game.
						if (level<11){
							completeLevel = true;
							Invoke("completeLevelFalse",5);
						}else{
							jogoCompletado(); // O JOGO CHEGOU AO FIM.
						}
					}else{
						resetJogo();
					}
				}
			}
			// tempoP stops a second charge in later frames of the same second. It stays true until
			// setFalsePerdeu runs 1.5 s later and resets the round, which zeroes crono.
			if(!tempoP && (segundos == 30)){
				perdeuTempo();
			}
			monitorarPositionCamera();	
		}
	}
	// Funcao que libera a chave caso esteja amarrada.
	public void liberarAste(){orientacao = false;}
	//Função que monitora o posição da câmera.
	private void monitorarPositionCamera(){
		// The camera is snapped back inside a fixed box. Because of the else-if chain only one
		// axis is corrected per frame, and z is always set to -9.89.
		if (mainCamera.transform.position.x > 3.98f){
			mainCamera.transform.position = new Vector3(3.10f,mainCamera.transform.position.y,-9.89f);
		}else if(mainCamera.transform.position.x < -3.39f){
			mainCamera.transform.position = new Vector3(-3.06f,mainCamera.transform.position.y,-9.89f);
		}else if(mainCamera.transform.position.y > 3.62f){
			mainCamera.transform.position = new Vector3(mainCamera.transform.position.x,3.52f,-9.89f);
		}else if(mainCamera.transform.position.y < -2.53){
			mainCamera.transform.position = new Vector3(mainCamera.transform.position.x,-1.52f,-9.89f);
		}
	}
	//Funcao que mexe com a iterface do player, mostrando os menus.
	private void OnGUI(){
		GUIStyle customButton = new GUIStyle (GUI.skin.button);
		// Font sizes scale with screen height so the IMGUI layout keeps its proportions across
		// phone resolutions.
		customButton.fontSize = Screen.height / 20;

		if (home == 1){
			if(GUI.Button(new Rect(Screen.width/2.8f,Screen.height/2.8f,Screen.width/3,Screen.height/14), "Play",customButton)){
				modoJogo = 1;
				level = 1;
				// The campaign uses valorBase 5 on every level, while practice takes it from the
				// chosen level through setValorBase.
				valorBase = 5;
				setTamanhoChave(1);
				playJogo(); 
				home =3;
			}
			if(GUI.Button(new Rect(Screen.width/2.8f,Screen.height/2.17f,Screen.width/3,Screen.height/14), "Train",customButton)){
				efeitoSonoro.clip = sons [0];
				efeitoSonoro.Play();
				home = 2;
			}							
			if(GUI.Button(new Rect(Screen.width/2.8f,Screen.height/1.78f,Screen.width/3,Screen.height/14), "Terms and Conditions",customButton)){
				Application.OpenURL("https://terms.example/terms-and-conditions");
			}
			if(GUI.Button(new Rect(Screen.width/2.8f,Screen.height/1.50f,Screen.width/3,Screen.height/14), "Exit",customButton)){
				Application.Quit();
			}
		}else if (home == 2){
			GUI.skin.label.fontSize = Screen.height / 18;
			GUI.Label(new Rect(Screen.width/3.0f,Screen.height/2.7f,Screen.width,Screen.height/14), "Enter the level from 1 to 10");

			GUIStyle entrarLevel = new GUIStyle (GUI.skin.textField);
			entrarLevel.fontSize = Screen.height / 20;

			// The field is redrawn from entrada every frame. Non-numeric text parses to 0, which
			// the range check below rejects.
			int.TryParse(GUI.TextField(new Rect(Screen.width/2.6f,Screen.height/2.15f,Screen.width/4,Screen.height/14),entrada.ToString(),entrarLevel),out entrada);			

			if(GUI.Button(new Rect(Screen.width/2.6f,Screen.height/1.75f,Screen.width/4f,Screen.height/12.5f), "LOG IN",customButton)){
				if (entrada <= 10 && entrada > 0){
					modoJogo = 2;
					level = entrada;
					setValorBase (entrada);
					setTamanhoChave (entrada);
					playJogo ();
					home = 3;
				}else{
					efeitoSonoro.clip = sons [2];
					efeitoSonoro.Play();
					erro = 2;
				}
			}
			if (erro.Equals (2)) {
				GUI.Label(new Rect(Screen.width/2.6f,Screen.height/1.3f,Screen.width*.9f,Screen.height/14), "Invalid Input!");
			}
			if (GUI.Button(new Rect(Screen.width / 2.6f, Screen.height / 1.45f, Screen.width / 4f, Screen.height / 12.5f),"Come Back",customButton)){
				efeitoSonoro.clip = sons [0];
				efeitoSonoro.Play();
				home = 1;
			}
		}else if (home == 3){ // JOGO EM EXECUCAO.
			// The banner is hidden on every GUI frame while in play. Menu shows it again.
			unityAdsBanner.finishiBanner ();
			// imagens e textos
			GUI.contentColor = Color.green; 
			GUI.skin.label.fontSize = Screen.height / 20;
			GUI.Label(new Rect(Screen.width/1.25f,Screen.height/65.0f,Screen.width*.9f,Screen.height*.9f), "Money $: " + Money);

			GUI.contentColor = Color.black;
			if (completeLevel){
				GUI.skin.label.fontSize = Screen.height/7;
				// level was already incremented when the win was scored, so level-1 is the level
				// just finished.
				GUI.Label(new Rect(Screen.width/3.5f,Screen.height/4.5f,Screen.width*.9f,Screen.height*.9f),"     LEVEL "+(level-1)+"\nCOMPLETED!");
			}
			//Botão para ativiar o video anúncio.
			if(!chaveColidir && !ganhou && !perdeu && !completeLevel && GUI.Button(new Rect(Screen.width/32.2f,Screen.height/22.3f,Screen.width/6.5f,Screen.height/12.5f), "Anúncio",customButton)) {
				unityAdsVideoP.anunciantes();
			}
			GUI.skin.label.fontSize = Screen.height / 20;
			//Botão para voltar ao menu do jogo.
			if(!chaveColidir && !ganhou && !perdeu && !completeLevel && GUI.Button(new Rect(Screen.width/1.21f,Screen.height/8.3f,Screen.width/6.5f,Screen.height/12.5f), "Menu",customButton)) {
				Menu();
			}			
			GUI.Label(new Rect(Screen.width/32.2f,Screen.height/8.3f,Screen.width*1.9f,Screen.height*1.9f), "Assista a este\nanúncio para\nreceber de 5\na 15 em Money."); 
			GUI.Label(new Rect(Screen.width/32.2f,Screen.height/2.4f,Screen.width*1.9f,Screen.height*1.9f), "Level: "+level);
			GUI.contentColor = Color.red; 
			if (ativarMSG){
				GUI.Label(new Rect(Screen.width/3.8f,Screen.height/1.3f,Screen.width*.9f,Screen.height*.9f), msgAviso);
			}
			GUI.Label(new Rect(Screen.width/2.2f,Screen.height/1.08f,Screen.width*.9f,Screen.height*.9f), "Time: "+segundos);
			if (!(ganhou)){
				if (perdeu || tempoP){
					GUI.skin.label.fontSize = Screen.height/2;
					GUI.Label(new Rect(Screen.width/3.5f,Screen.height/4.5f,Screen.width*.9f,Screen.height*.9f), "$-5");
				}
			}
			if (ganhou || videoP){ GUI.skin.label.fontSize = Screen.height/2; GUI.contentColor = Color.green;
				GUI.Label(new Rect(Screen.width/3.5f,Screen.height/4.5f,Screen.width*.9f,Screen.height*.9f), "$+" + valor);
			}
		}else if (home == 4){
			GUI.skin.label.fontSize = Screen.height/9;  GUI.contentColor = Color.green;
			GUI.Label (new Rect (Screen.width/19f, Screen.height/3f, Screen.width *.9f, Screen.height*.9f), "        CONGRATULATIONS!!!\nYOU COMPLETE ALL PHASES.");
			if(GUI.Button(new Rect(Screen.width/2.5f,Screen.height/1.5f,Screen.width/6.5f,Screen.height/12.5f), "Back to Menu",customButton)) {
				efeitoSonoro.clip = sons [0];
				efeitoSonoro.Play();
				home = 1;
			}
		}
	}
	//Funcao que converte o level em valor Base.
	private void setValorBase(int le){
		// Maps levels 1 to 10 to the same value. Any other level leaves valorBase unchanged.
		switch (le) {
			case 1 : valorBase = 1; break; 
			case 2 : valorBase = 2; break; 
			case 3 : valorBase = 3; break; 
			case 4 : valorBase = 4; break; 
			case 5 : valorBase = 5; break; 
			case 6 : valorBase = 6; break; 
			case 7 : valorBase = 7; break; 
			case 8 : valorBase = 8; break; 
			case 9 : valorBase = 9; break;
			case 10 : valorBase = 10; break;
		}
	}
	
	/// <summary>
	/// Runs 5 s after a level is cleared. It restores the key's original transform before applying
	/// the new level's size, so size offsets do not pile up.
	/// </summary>
	private void completeLevelFalse(){
		completeLevel = false;
		reviverPremios ();
		resetJogo ();

		chave.transform.position = positionChave;
		chave.transform.localScale = tamanhoChave;
		setTamanhoChave (level);
		unityAdsVide.mostrarVideo ();
	}

	//Funcoes que setam as variaveis responsaveis pela informacao de aviso.
	public void setMsgAviso(string msg){
		ativarMSG = true;
		msgAviso = msg;
		efeitoSonoro.clip = sons [2];
		efeitoSonoro.Play();
		Invoke ("setNotMSG", 5);
	}
	
	private void setNotMSG(){
		ativarMSG = false;
	}
	//Funcao que seta o atributo chaveColidir: Informa se a chave colidiu com a caixa.
	public void setChaveColidir(bool op){
		chaveColidir = op;
		bateuCima = true;
	}
	//Funcao de retorna o atributo chaveColidir: Informa se a chave colidiu com a caixa.
	public bool getChaveColidir(){
		return chaveColidir;
	}
	//Funcao que seta o atributo perdeu: Informa se o jogador perdeu.
	public void setPerdeu(bool op){
		efeitoSonoro.clip = sons [2];
		efeitoSonoro.Play();
		perdeu = op;
	}
	//Funcao que retorna o atributo perdeu: Informa se o jogador perdeu.
	public bool getPerdeu(){return perdeu;}
	//Funcao que retorna o atributo ganhou: Informa se o jogador ganhou.
	public bool getGanhou(){return ganhou;}
	//Funcao que recebe se o controle pode ou nao pode ser movido.
	public void setStart(bool op){
		efeitoSonoro.clip = sons [0];
		efeitoSonoro.Play();
		start = op;
	}
	//Funcao que trata se a parede foi batida e seta a informacao.
	public void setCameraBateu(string parede){
		// Plane2 to Plane5 set the left, right, bottom and top wall flags. Moving the opposite way
		// clears the matching flag.
		switch (parede) {
		case "Plane2" : cameraBEsquerda = true; break;
		case "Plane3" : cameraBDireita = true; break;
		case "Plane4" : cameraBBaixo = true; break;
		case "Plane5" : cameraBCima = true; break;
		}
	}
	//funcao que retorna o Money do jogador
	public int getMoney(){
		return Money;
	}
	//Funcao que move o braco no plano 2d.
	public void movimentarBraco(int sentido){
		if (start && (Money >= 5)){
			// Touch up sets orientacao, which holds off the automatic forward push until
			// liberarAste clears it.
			if (sentido == 1){ if (!chaveColidir || subindo){orientacao=true; moverBracoCima();}
			}else if (sentido == 2 && !chaveColidir){ moverBracoDireita();
			}else if (sentido == 3 && !chaveColidir){ moverBracoEsquerda();}
		}
	}
	//Funcao que move a camera.
	private void movimentoDaCamera(){
		if (vitualJoystick2.getInputVector().x > 0){ moverCameraDireita(vitualJoystick2.getInputVector().x/7.5f);}
		else if (vitualJoystick2.getInputVector().x < 0){ moverCameraEsquerda(vitualJoystick2.getInputVector().x/7.5f);}
		if (vitualJoystick2.getInputVector().z > 0){ moverCameraCima(vitualJoystick2.getInputVector().z/7.5f);}
		else if (vitualJoystick2.getInputVector().z < 0){ moverCameraBaixo(vitualJoystick2.getInputVector().z/7.5f);}
	}
	//Funcao que trata se a parede foi batida e faz o movimento da camera pra a direita.
	public void moverCameraDireita(float w){
		// Moving right clears the left-wall block, so the camera can move away from a wall it hit.
		cameraBEsquerda = false;
		if (!cameraBDireita){
			mainCamera.transform.Translate (new Vector3 (w, 0, 0));
		}
	}
	//Funcao que trata se a parede foi batida e faz o movimento da camera pra a esquerda.
	public void moverCameraEsquerda(float w){
		cameraBDireita = false;
		if (!cameraBEsquerda){
			mainCamera.transform.Translate (new Vector3 (w, 0, 0));
		}
	}
	//Funcao que trata se a parede foi batida e faz o movimento da camera pra cima.
	public void moverCameraCima(float w){
		cameraBBaixo = false;
		if (!cameraBCima){
			mainCamera.transform.Translate (new Vector3 (0, w, 0));
		}
	}
	//Funcao que trata se a parede foi batida e faz o movimento da camera pra baixo.
	public void moverCameraBaixo(float w){
		cameraBCima = false;
		if (!cameraBBaixo){
			mainCamera.transform.Translate (new Vector3 (0,w , 0));
		}
	}
	//Funcao que move o braco pra direita.
	public void moverBracoDireita(){
		bateuEsquerda = false;
		if (!bateuDireita){
			transform.Translate (new Vector3 (velocidaB, 0, 0));
		}
	}
	//Funcao que move o braco pra esquerda.
	public void moverBracoEsquerda(){
		bateuDireita = false;
		if (!bateuEsquerda){
			transform.Translate (new Vector3 (-velocidaB, 0, 0));
		}
	}
	//Funcao que move o braco pra cima.
	public void moverBracoCima(){
		// The first upward move marks the key as in contact and lifting, which disables the
		// sideways moves.
		if (!bateuCima){
			transform.Translate (new Vector3 (0, velocidaB, 0));
			chaveColidir = true;
			subindo = true;
		}
	}
	//Funcao que retorna a informção se o braco bateu na caixa.
	public bool getAsteBateuCima(){return bateuCima;}
	//Funcao que trata a colisao com as paredes.
	void OnCollisionEnter(Collision col){
		// Only the side walls are tracked here. The top is flagged through setChaveColidir.
		if (col.gameObject.name == "Plane2") {
			bateuEsquerda = true;
		} else if (col.gameObject.name == "Plane3") {
			bateuDireita = true;
		}
	}
	//Funcao que retorna o modo de jogo.
	public int modoJogoP(){return modoJogo;}
	//Funcao que comeca o jogo.
	void playJogo(){
		home = 3;
		efeitoSonoro.clip = sons [0];
		efeitoSonoro.Play();
		menu.SetActive (false);
		imagensJogo.SetActive (true);
		botaoStart.GetComponent<GUITexture>().enabled = true;
	}
	//Funcao que seta o tamanho da chave do jogo.
	private void setTamanhoChave(int le){
		// Each level sets the key's height scale between 0.8 and 0.981 and nudges its y. The y
		// offset is relative to the current position, so it stacks unless positionChave is
		// restored first.
		switch (le) {
		case 1:
			chave.transform.position = new Vector3(chave.transform.position.x,
			                                       chave.transform.position.y-0.022f,
			                                       chave.transform.position.z);
			chave.transform.localScale = new Vector3(chave.transform.localScale.x,
			                                        0.8f,
			                                        chave.transform.localScale.z);
			
			break;
		case 2:
			chave.transform.position = new Vector3(chave.transform.position.x,
			                                       chave.transform.position.y-0.018f,
			                                       chave.transform.position.z);
			chave.transform.localScale = new Vector3(chave.transform.localScale.x,
			                                        0.82f,
			                                        chave.transform.localScale.z);
			break;
		case 3:
			chave.transform.position = new Vector3(chave.transform.position.x,
			                                       chave.transform.position.y-0.016f,
			                                       chave.transform.position.z);
			chave.transform.localScale = new Vector3(chave.transform.localScale.x,
			                                        0.84f,
			                                        chave.transform.localScale.z);
			break;
		case 4:
			chave.transform.position = new Vector3(chave.transform.position.x,
			                                       chave.transform.position.y-0.014f,
			                                       chave.transform.position.z);
			chave.transform.localScale = new Vector3(chave.transform.localScale.x,
			                                        0.86f,
			                                        chave.transform.localScale.z);
			break;
		case 5:
			chave.transform.position = new Vector3(chave.transform.position.x,
			                                       chave.transform.position.y-0.012f,
			                                       chave.transform.position.z);
			chave.transform.localScale = new Vector3(chave.transform.localScale.x,
			                                        0.88f,
			                                        chave.transform.localScale.z);
			break;
		case 6:
			chave.transform.position = new Vector3(chave.transform.position.x,
			                                       chave.transform.position.y-0.006f,
			                                       chave.transform.position.z);
			chave.transform.localScale = new Vector3(chave.transform.localScale.x,
			                                        0.9f,
			                                        chave.transform.localScale.z);
			break;
		case 7:
			chave.transform.position = new Vector3(chave.transform.position.x,
			                                       chave.transform.position.y-0.002f,
			                                       chave.transform.position.z);
			chave.transform.localScale = new Vector3(chave.transform.localScale.x,
			                                        0.922f,
			                                        chave.transform.localScale.z);
			break;
		case 8:
			chave.transform.position = new Vector3(chave.transform.position.x,
			                                       chave.transform.position.y-0.001f,
			                                       chave.transform.position.z);
			chave.transform.localScale = new Vector3(chave.transform.localScale.x,
			                                        0.942f,
			                                        chave.transform.localScale.z);
			break;
		case 9:
			chave.transform.localScale = new Vector3(chave.transform.localScale.x,
			                                        0.962f,
			                                        chave.transform.localScale.z);
			break;
		case 10:
			chave.transform.position = new Vector3(chave.transform.position.x,
			                                       chave.transform.position.y+0.004f,
			                                       chave.transform.position.z);
			chave.transform.localScale = new Vector3(chave.transform.localScale.x,
			                                        0.981f,
			                                        chave.transform.localScale.z);
			break;
		}
	}
	//Funcao que retorna para o Menu.
	private void Menu(){
		unityAdsBanner.showBanner ();
		reviverPremios ();
		iniciarVariaveis ();
		home = 1;
		efeitoSonoro.clip = sons [0];
		efeitoSonoro.Play();
		menu.SetActive(true);
		imagensJogo.SetActive (false);
		botaoStart.GetComponent<GUITexture>().enabled = false;
		chave.transform.position = positionChave;
		chave.transform.localScale = tamanhoChave;
		GetComponent<Transform>().position = positInicial; 
		mainCamera.transform.position = positInicialCamera; 
		resetPositionPremios ();
	}
	//Funcao que leva o player ao menu e parabeniza-o quando ele completa todas as fases.
	private void jogoCompletado(){
		reviverPremios ();
		iniciarVariaveis ();
		home = 4;
		efeitoSonoro.clip = sons [0];
		efeitoSonoro.Play();
		menu.SetActive(true);
		imagensJogo.SetActive (false);
		botaoStart.GetComponent<GUITexture>().enabled = false;
		chave.transform.position = positionChave;
		chave.transform.localScale = tamanhoChave;
		GetComponent<Transform>().position = positInicial; 
		mainCamera.transform.position = positInicialCamera; 
		resetPositionPremios ();
	}
	//Funcao que trata se o player ganhou um premio.
	public void ganhouPremio(int premio){
		valor = 0;
		// The campaign deactivates won prizes so verificarVitoria can count them. Practice keeps
		// them active and switches gravity on so they fall.
		if (modoJogo == 1){ premios[premio-1].SetActive (false); }
		else{premios[premio-1].GetComponent<Rigidbody>().useGravity=false; 
			premios[premio-1].GetComponent<Rigidbody>().useGravity=true;}
		switch (premio){
			// Random.Range with ints excludes the upper bound. At valorBase 5, prize 1 pays 1 to
			// 19 and prize 15 pays 1 to 5, so lower-numbered prizes can pay more.
			case 1 :  valor = Random.Range(1,valorBase+15); break;
			case 2 :  valor = Random.Range(1,valorBase+14); break;
			case 3 :  valor = Random.Range(1,valorBase+13); break;
			case 4 :  valor = Random.Range(1,valorBase+12); break;
			case 5 :  valor = Random.Range(1,valorBase+11); break;
			case 6 :  valor = Random.Range(1,valorBase+10); break;
			case 7 :  valor = Random.Range(1,valorBase+9); break;
			case 8 :  valor = Random.Range(1,valorBase+8); break;
			case 9 :  valor = Random.Range(1,valorBase+7); break;
			case 10 : valor = Random.Range(1,valorBase+6); break;
			case 11 : valor = Random.Range(1,valorBase+5); break;
			case 12 : valor = Random.Range(1,valorBase+4); break;
			case 13 : valor = Random.Range(1,valorBase+3); break;
			case 14 : valor = Random.Range(1,valorBase+2); break;
			case 15 : valor = Random.Range(1,valorBase+1); break;
		}
		Money = Money + (valor);// adiciona o premio.
		saveMoney ();
		efeitoSonoro.clip = sons [1];
		efeitoSonoro.Play ();
		ganhou = true;
	}
	//Funcao que verifica se o player concluiu a fase.
	private bool verificarVitoria(){
		int cont = 0;
		// Stops at the first active prize. Reaching 15 means all prizes are inactive.
		while (cont < 15 && !(premios [cont].activeSelf)) {
			cont++;
		}
		if (cont == 15) {
			return true;
		}
		return false;
	}
	//Funcao para quando o player perder o tempo quando saiu do jogo sem da Start no botao do jogo.
	public void perdeuTempo(){
		// Charges 5 coins and shows $-5 for 1.5 s, then setFalsePerdeu resets the round.
		tempoP = true;
		valor = 5;
		Money = Money - 5;
		luzPerdeu.SetActive (true);
		luzJogo.SetActive (false);
		saveMoney ();
		efeitoSonoro.clip = sons [2];
		efeitoSonoro.Play ();
		Invoke ("setFalsePerdeu", 1.5f);
	}
	//Funcao que seta o tempoPerdido como false.
	private void setFalsePerdeu() {tempoP = false; luzPerdeu.SetActive (false); luzJogo.SetActive (true); resetJogo (); }
	//Funcao que realiza o video premiado.
	public void videoPremiado(int v){
		// v is added exactly as given, and the label shows $+v for 1.5 s.
		valor = v;
		Money = Money + v;
		videoP = true;
		luzGanhou.SetActive (true);
		luzJogo.SetActive (false);
		saveMoney ();
		StartCoroutine (playAudioCoroutine ());
		Invoke("setFalseGanhou",1.5f);
	}
	//Fucao que Toca um som apos algum tempo.
	private IEnumerator playAudioCoroutine() {
		// Waits one frame before playing the reward sound.
		yield return null;
		efeitoSonoro.clip = sons [1];
		efeitoSonoro.Play ();
		yield return null;
	}
	//Funcao que seta o videoPremiado como false.
	private void setFalseGanhou() {videoP = false; luzGanhou.SetActive (false); luzJogo.SetActive (true); }
}
