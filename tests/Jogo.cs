/*
 * Drives the scene built by Cena through the engine's static frame loop, one test per game task.
 * The constructor points PlayerPrefs at a temp file and wipes it, so each test starts from a first
 * run with 20 coins. NovaExecucao rebuilds the scene but keeps that file, which acts as a restart.
 * Assertions read the last frame's GUI.rotulos and GUI.botoes, the sounds and ads listed in
 * Motor.relatos, and component state looked up by object name, including inactive objects.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using Xunit;

// O estado do motor é estático: um teste de cada vez.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Um teste por tarefa do jogo, pela cena que o começo monta, e as regras em que elas se apoiam.
/// </summary>
public class Jogo {

	private BracoMovel braco;

	public Jogo(){
		// The path is set before DeleteAll so the wipe hits the test file and not the default one
		// under LocalApplicationData.
		PlayerPrefs.arquivo = Path.Combine (Path.GetTempPath (), "BracoMovelTestes.json");
		PlayerPrefs.DeleteAll ();
		NovaExecucao ();
	}

	/// <summary>
	/// Montar calls Motor.Reiniciar, which drops the cached prefs without deleting the file, so a
	/// rebuild reads back whatever was saved.
	/// </summary>
	private void NovaExecucao(){
		braco = Cena.Montar ();
		Motor.Quadro ();
	}

	private static void Clicar(string legenda){
		Assert.True (Cena.Clicar (legenda), "sem o botão " + legenda);
		// Cena.Clicar ran the frame that handled the click; this extra frame lets assertions see a
		// frame drawn after the click took effect.
		Motor.Quadro ();
	}

	private static GameObject Obj(string nome){ return Cena.Objeto (nome); }

	private static AudioSource Efeitos(){ return Obj ("Braco").GetComponent<AudioSource> (); }

	// O XOR com a chave 173 com que as moedas são salvas.
	private static string Xor(string texto){ return new string (texto.Select (c => (char) (c ^ 173)).ToArray ()); }

	// Sobe o braço até o contato e deixa a aste avançar; depois a chave sai do contato.
	private void AvancarAste(){
		braco.setStart (true);
		// Holding up for 0.1 s is Math.Round(0.1 * 64) = 6 frames; the following 0.5 s is 32
		// frames with no key held.
		Cena.Segurar ("up", 0.1);
		Cena.Rodar (0.5);
		braco.setChaveColidir (false);
	}

	[Fact]
	public void BotaoDeSomPausaAMusicaEOsEfeitosETrocaOIcone(){
		AudioSource musica = Obj ("Main Camera").GetComponent<AudioSource> ();
		Obj ("Som").SendMessage ("OnMouseDown");
		Assert.False (musica.isPlaying);
		Assert.Null (Efeitos ().clip);
		Assert.False (Efeitos ().enabled);
		Assert.Equal ("somDesligado", Obj ("Som").GetComponent<GUITexture> ().texture.name);
		braco.setStart (true);
		// Even in a started round the effects stay silent, since isPlaying needs the source
		// enabled and a clip.
		Assert.False (Efeitos ().isPlaying);

		Obj ("Som").SendMessage ("OnMouseDown");
		Assert.True (musica.isPlaying);
		Assert.True (Efeitos ().enabled);
		Assert.Equal ("somLigado", Obj ("Som").GetComponent<GUITexture> ().texture.name);
	}

	[Fact]
	public void PrimeiraExecucaoDa20MoedasSalvasCodificadasEMostraOMenu(){
		Assert.Equal (20, braco.getMoney ());
		// The constructor wiped the file, so 20 is the first-run amount, and it is stored encoded
		// rather than as plain digits.
		Assert.Equal (Xor ("20"), PlayerPrefs.GetString ("Money"));
		Assert.NotEqual ("20", PlayerPrefs.GetString ("Money"));
		Assert.Equal (new[] { "Play", "Train", "Terms and Conditions", "Exit" }, GUI.botoes);
		Assert.True (Advertisement.Banner.visivel);
	}

	[Fact]
	public void ExecucaoSeguinteCarregaAsMoedasSalvasEUmSalvoInvalidoDa0(){
		braco.videoPremiado (7);
		// videoPremiado(7) saved 27; the rebuild reloads prefs from the file and reads 27 back.
		NovaExecucao ();
		Assert.Equal (27, braco.getMoney ());

		PlayerPrefs.SetString ("Money", "xyz");
		PlayerPrefs.Save ();
		// A stored text that doesn't decode to a number loads as 0 coins.
		NovaExecucao ();
		Assert.Equal (0, braco.getMoney ());
	}

	[Fact]
	public void PlayComecaACampanhaNoNivel1(){
		Clicar ("Play");
		// As these tests use it, modoJogoP is 0 before a mode starts, 1 in the campaign and 2 in
		// training.
		Assert.Equal (1, braco.modoJogoP ());
		Assert.Contains ("Money $: 20", GUI.rotulos);
		Assert.Contains ("Level: 1", GUI.rotulos);
		Assert.Contains ("Time: 0", GUI.rotulos);
		Assert.Equal (new[] { "Anúncio", "Menu" }, GUI.botoes);
		Assert.Equal (0.8f, Obj ("Chave").transform.localScale.y);
		Assert.True (Obj ("StartJogo").GetComponent<GUITexture> ().enabled);
	}

	[Fact]
	public void TreinoComecaNoNivelDigitadoComOsValoresDele(){
		Clicar ("Train");
		GUI.Digitar ("7");
		Clicar ("LOG IN");
		Assert.Equal (2, braco.modoJogoP ());
		Assert.Contains ("Level: 7", GUI.rotulos);
		Assert.Equal (0.922f, Obj ("Chave").transform.localScale.y);

		// No nível 7 o prêmio 15 paga de 1 a 7 (valorBase+1 fica de fora); o prêmio fica e cai.
		braco.setStart (true);
		// With 300 draws from 7 values, the chance of missing either end is about (6/7)^300, far
		// below one in a billion, so Min and Max check both limits.
		int[] valores = Enumerable.Range (0, 300).Select (i => { int antes = braco.getMoney (); braco.ganhouPremio (15); return braco.getMoney () - antes; }).ToArray ();
		Assert.Equal (1, valores.Min ());
		Assert.Equal (7, valores.Max ());
		// In training the won prize stays active and turns on gravity, while the campaign hides it
		// (Premio1 below).
		Assert.True (Obj ("Premio15").activeSelf);
		Assert.True (Obj ("Premio15").GetComponent<Rigidbody> ().useGravity);
	}

	[Fact]
	public void TreinoRecusaNivelForaDe1a10EComeBackVoltaAoMenu(){
		Clicar ("Train");
		// Covers both range ends and non-numeric text; each refusal plays the error sound, which
		// gives the count of 3 below.
		foreach (string nivel in new[] { "0", "11", "abc" }){
			GUI.Digitar (nivel);
			Clicar ("LOG IN");
			Assert.Contains ("Invalid Input!", GUI.rotulos);
			Assert.Contains ("LOG IN", GUI.botoes);
		}
		Assert.Equal (3, Motor.relatos.Count (r => r == "Braco plays erro"));
		Assert.Equal (0, braco.modoJogoP ());
		Clicar ("Come Back");
		Assert.Contains ("Play", GUI.botoes);
	}

	[Fact]
	public void TermosAbremAPaginaEExitSaiDoJogo(){
		Clicar ("Terms and Conditions");
		// The terms button only reports opening a page; the game ends only when Exit calls
		// Application.Quit.
		Assert.Contains ("opens https://terms.example/terms-and-conditions", Motor.relatos);
		Assert.False (Motor.encerrado);
		Clicar ("Exit");
		Assert.True (Motor.encerrado);
	}

	[Fact]
	public void BracoSeMoveParaNaParedeEAsteAvancaDepoisDoContato(){
		Transform t = braco.transform;
		float x = t.position.x;
		Cena.Segurar ("right", 0.2);
		Assert.Equal (x, t.position.x);

		braco.setStart (true);
		Cena.Segurar ("right", 0.2);
		Assert.True (t.position.x > x);
		// The collision with Plane3 blocks further movement to the right, but movimentarBraco(3)
		// still moves the arm back left.
		braco.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = Obj ("Plane3") });
		x = t.position.x;
		Cena.Segurar ("right", 0.2);
		Assert.Equal (x, t.position.x);
		braco.movimentarBraco (3);
		Assert.True (t.position.x < x);

		float y = t.position.y;
		Cena.Segurar ("up", 0.2);
		Assert.True (t.position.y > y);
		// Moving up until contact sets the key-contact flag; from then on the arm ignores sideways
		// keys and the Aste advances in z.
		Assert.True (braco.getChaveColidir ());
		x = t.position.x;
		Cena.Segurar ("left", 0.2);
		Assert.Equal (x, t.position.x);
		Assert.True (Obj ("Aste").transform.position.z > -6.1f);
	}

	[Fact]
	public void ToqueParaCimaSeguraAAsteAteLiberarAste(){
		braco.setStart (true);
		braco.movimentarBraco (1);
		Cena.Rodar (0.2);
		Assert.Equal (-6.1f, Obj ("Aste").transform.position.z);
		braco.liberarAste ();
		Cena.Rodar (0.2);
		Assert.True (Obj ("Aste").transform.position.z > -6.1f);
	}

	[Fact]
	public void AbaixoDe5MoedasNadaSeMoveNemOTempoCorre(){
		// Saving the encoded 4 and restarting gives a run that starts below 5 coins.
		PlayerPrefs.SetString ("Money", Xor ("4"));
		PlayerPrefs.Save ();
		NovaExecucao ();
		Clicar ("Play");
		braco.setStart (true);
		Vector3 braco0 = braco.transform.position, camera0 = Obj ("Main Camera").transform.position;
		braco.movimentarBraco (2);
		Cena.Segurar ("d", 0.2);
		// 31 s passes the 30 s limit, yet no coins are lost and the timer label stays at 0.
		Cena.Segurar ("up", 31);
		Assert.Equal (braco0, braco.transform.position);
		Assert.Equal (camera0, Obj ("Main Camera").transform.position);
		Assert.Equal (4, braco.getMoney ());
		Assert.Contains ("Time: 0", GUI.rotulos);
	}

	[Fact]
	public void CameraSeMoveTravaNaParedeEFicaNaCaixa(){
		Transform camera = Obj ("Main Camera").transform;
		braco.setStart (true);
		float x = camera.position.x;
		Cena.Segurar ("d", 0.2);
		Assert.True (camera.position.x > x);
		braco.setCameraBateu ("Plane3");
		x = camera.position.x;
		Cena.Segurar ("d", 0.2);
		Assert.Equal (x, camera.position.x);
		Cena.Segurar ("a", 0.2);
		Assert.True (camera.position.x < x);
		// Holding d for 5 s is 320 frames; camera x must still end inside the box, and z never
		// changes.
		Cena.Segurar ("d", 5);
		Assert.InRange (camera.position.x, -3.39f, 3.98f);
		Assert.Equal (-9.89f, camera.position.z);
	}

	[Fact]
	public void ArrastarOControleMoveACameraESoltarPara(){
		Transform camera = Obj ("Main Camera").transform;
		braco.setStart (true);
		Vector3 p = camera.position;
		// 3 e 4 raios do centro: o vetor fica limitado a (0.6, 0, 0.8).
		braco.vitualJoystick2.OnDrag (new PointerEventData { position = new Vector2 (150 + 300, 150 + 400) });
		Motor.Quadro ();
		// One frame moves the camera by the vector over 7.5: x by 0.6/7.5 = 0.08, and the
		// joystick's z moves camera y by 0.8/7.5 ≈ 0.1067, compared to 4 decimals because of float
		// rounding.
		Assert.Equal (p.x + 0.6f / 7.5f, camera.position.x, 4);
		Assert.Equal (p.y + 0.8f / 7.5f, camera.position.y, 4);
		braco.vitualJoystick2.OnPointerUp (new PointerEventData ());
		p = camera.position;
		Cena.Rodar (0.2);
		Assert.Equal (p, camera.position);
	}

	[Fact]
	public void Aos30SegundosPerde5MoedasUmaVezEARodadaRecomeca(){
		Clicar ("Play");
		braco.setStart (true);
		// 30 s is 1920 frames; 1/64 is exact in float, so the clock reaches exactly 30.
		Cena.Rodar (30);
		Assert.Contains ("Time: 30", GUI.rotulos);
		Assert.Contains ("$-5", GUI.rotulos);
		Assert.True (Obj ("LuzVermelha").activeSelf);
		Assert.Equal (15, braco.getMoney ());
		Assert.Equal (Xor ("15"), PlayerPrefs.GetString ("Money"));
		// 1.5 s more keeps 15 coins, so the loss is charged once, and the round restarts with the
		// timer at 0 and the red light off.
		Cena.Rodar (1.5);
		Assert.Equal (15, braco.getMoney ());
		Assert.Contains ("Time: 0", GUI.rotulos);
		Assert.False (Obj ("LuzVermelha").activeSelf);
	}

	[Fact]
	public void PerdaRecolheAAsteECobra5Moedas(){
		Clicar ("Play");
		AvancarAste ();
		braco.setPerdeu (true);
		Motor.Quadro ();
		// The loss label and red light show at once, but the 5 coins are charged only within the
		// next second, when the Aste is back at -6.1.
		Assert.Contains ("$-5", GUI.rotulos);
		Assert.True (Obj ("LuzVermelha").activeSelf);
		Assert.Equal (20, braco.getMoney ());
		Cena.Rodar (1);
		Assert.Equal (-6.1f, Obj ("Aste").transform.position.z);
		Assert.False (braco.getPerdeu ());
		Assert.Equal (15, braco.getMoney ());
		Assert.Equal (Xor ("15"), PlayerPrefs.GetString ("Money"));
	}

	[Fact]
	public void PremioDaMoedasEApagaOPremioNaCampanha(){
		Clicar ("Play");
		AvancarAste ();
		braco.ganhouPremio (1);
		Motor.Quadro ();
		int valor = braco.getMoney () - 20;
		// A campaign prize adds 1 to 19 coins here, saves them encoded at once and hides the prize
		// object.
		Assert.InRange (valor, 1, 19);
		Assert.Equal (Xor (braco.getMoney ().ToString ()), PlayerPrefs.GetString ("Money"));
		Assert.Contains ("$+" + valor, GUI.rotulos);
		Assert.True (Obj ("LuzVerde").activeSelf);
		Assert.Equal ("vitoria", Efeitos ().clip.name);
		Assert.False (Obj ("Premio1").activeSelf);
		// After 2 s the Aste is back and the gain label is gone; one prize out of fifteen doesn't
		// complete the level.
		Cena.Rodar (2);
		Assert.Equal (-6.1f, Obj ("Aste").transform.position.z);
		Assert.DoesNotContain ("$+" + valor, GUI.rotulos);
		Assert.DoesNotContain (GUI.rotulos, r => r.Contains ("COMPLETED"));
	}

	[Fact]
	public void OsQuinzePremiosCompletamONivelEDepoisDo10VemOsParabens(){
		Clicar ("Play");
		// Each prize is won in a started round with one frame each; after level 10 the loop stops,
		// and the congratulations message is checked in place of the level-completed one.
		for (int nivel = 1; nivel <= 10; nivel++){
			for (int i = 1; i <= 15; i++){
				braco.setStart (true);
				braco.ganhouPremio (i);
				Motor.Quadro ();
			}
			if (nivel == 10){
				break;
			}
			Assert.Contains ("     LEVEL " + nivel + "\nCOMPLETED!", GUI.rotulos);
			Cena.Rodar (5);
			Assert.Contains ("Level: " + (nivel + 1), GUI.rotulos);
			Assert.All (braco.premios, p => Assert.True (p.activeSelf));
			if (nivel == 1){
				// O tamanho vem da posição original da chave, sem somar o do nível anterior.
				Assert.Equal (0.82f, Obj ("Chave").transform.localScale.y);
				Assert.Equal (1.5f - 0.018f, Obj ("Chave").transform.position.y, 4);
				Assert.Contains ("ad: video watched to the end", Motor.relatos);
			}
		}
		Assert.Contains ("        CONGRATULATIONS!!!\nYOU COMPLETE ALL PHASES.", GUI.rotulos);
		Clicar ("Back to Menu");
		Assert.Contains ("Play", GUI.botoes);
		// Uma nova campanha começa com os quinze prêmios de volta.
		Clicar ("Play");
		Assert.All (braco.premios, p => Assert.True (p.activeSelf));
	}

	[Fact]
	public void AnuncioAssistidoDa5a15MoedasEOSomUmQuadroDepois(){
		Clicar ("Play");
		// Cena.Clicar alone runs only the click frame: coins and the save change inside it, while
		// the win clip is set only on the next frame.
		Assert.True (Cena.Clicar ("Anúncio"));
		int valor = braco.getMoney () - 20;
		Assert.InRange (valor, 5, 15);
		Assert.Equal (Xor (braco.getMoney ().ToString ()), PlayerPrefs.GetString ("Money"));
		Assert.NotEqual ("vitoria", Efeitos ().clip.name);
		Motor.Quadro ();
		Assert.Equal ("vitoria", Efeitos ().clip.name);
		Assert.Contains ("$+" + valor, GUI.rotulos);
		Cena.Rodar (1.5);
		Assert.DoesNotContain ("$+" + valor, GUI.rotulos);
	}

	[Fact]
	public void AnuncioNaoAssistidoNaoDaMoedasEAvisa(){
		// Set after the constructor's Reiniciar, which resets the flag to true, and before the
		// click that shows the ad.
		Advertisement.assistidoAteOFim = false;
		Clicar ("Play");
		Clicar ("Anúncio");
		Assert.Equal (20, braco.getMoney ());
		Assert.Contains ("Assista ao anúncio até o fim\npara receber Money.", GUI.rotulos);
	}

	[Fact]
	public void MenuVoltaAoComecoEMostraOBannerQueSomeNoJogo(){
		Vector3 braco0 = braco.transform.position, camera0 = Obj ("Main Camera").transform.position;
		Clicar ("Play");
		Assert.False (Advertisement.Banner.visivel);
		braco.ganhouPremio (2);
		Motor.Quadro ();
		braco.setStart (true);
		Cena.Segurar ("right", 0.2);
		Cena.Segurar ("d", 0.2);
		Clicar ("Menu");
		Assert.True (Advertisement.Banner.visivel);
		Assert.Equal (new[] { "Play", "Train", "Terms and Conditions", "Exit" }, GUI.botoes);
		Assert.True (Obj ("Premio2").activeSelf);
		Assert.Equal (braco0, braco.transform.position);
		Assert.Equal (camera0, Obj ("Main Camera").transform.position);
		Assert.Equal (new Vector3 (0, 1.5f, -6.1f), Obj ("Chave").transform.position);
		Assert.Equal (1f, Obj ("Chave").transform.localScale.y);
		Assert.False (Obj ("StartJogo").GetComponent<GUITexture> ().enabled);
	}

	[Fact]
	public void AvisoApareceCincoSegundosComOSomDeErro(){
		Clicar ("Play");
		braco.setMsgAviso ("Aviso");
		Motor.Quadro ();
		Assert.Contains ("Aviso", GUI.rotulos);
		Assert.Equal ("erro", Efeitos ().clip.name);
		Cena.Rodar (5);
		Assert.DoesNotContain ("Aviso", GUI.rotulos);
	}
}
