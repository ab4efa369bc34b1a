// Substituto do motor Unity (não é o Unity): o laço de quadros e os serviços estáticos que o jogo chama.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Advertisements;

namespace UnityEngine {

	// Faz a parte do Unity: roda os quadros e guarda o que o motor relata.
	public static class Motor {
		public static List<GameObject> objetos = new List<GameObject> ();
		public static List<string> relatos = new List<string> ();
		public static bool encerrado;
		internal static List<(float quando, MonoBehaviour alvo, string metodo)> invocacoes = new List<(float, MonoBehaviour, string)> ();
		internal static List<IEnumerator> rotinas = new List<IEnumerator> ();

		// Começa uma nova execução: cena vazia, tempo zero, preferências lidas de novo do arquivo.
		public static void Reiniciar () {
			objetos.Clear ();
			relatos.Clear ();
			invocacoes.Clear ();
			rotinas.Clear ();
			encerrado = false;
			Time.time = 0;
			Input.teclas.Clear ();
			GUI.Limpar ();
			PlayerPrefs.dados = null;
			Advertisement.assistidoAteOFim = true;
			Advertisement.Banner.visivel = false;
		}

		// Um quadro: Start (uma vez), Update e OnGUI de cada comportamento ativo, depois o que Invoke e
		// as rotinas têm para agora. Rotinas começadas neste quadro andam só no próximo.
		public static void Quadro () {
			List<IEnumerator> rotinasDoQuadro = rotinas.ToList ();
			foreach (MonoBehaviour b in Ativos ()) {
				if (!b.iniciado) { b.iniciado = true; Chamar (b, "Start"); }
			}
			foreach (MonoBehaviour b in Ativos ()) { Chamar (b, "Update"); }
			GUI.Limpar ();
			foreach (MonoBehaviour b in Ativos ()) { Chamar (b, "OnGUI"); }
			GUI.cliques.Clear ();
			GUI.digitado = null;
			Time.time += Time.deltaTime;
			foreach (var i in invocacoes.Where (i => i.quando <= Time.time).ToList ()) {
				invocacoes.Remove (i);
				Chamar (i.alvo, i.metodo);
			}
			foreach (IEnumerator r in rotinasDoQuadro) {
				if (!r.MoveNext ()) { rotinas.Remove (r); }
			}
		}

		public static void Relatar (string texto) {
			relatos.Add (texto);
			System.Console.WriteLine (texto);
		}

		private static List<MonoBehaviour> Ativos () {
			return objetos.Where (o => o.activeSelf).SelectMany (o => o.componentes).OfType<MonoBehaviour> ().Where (b => b.enabled).ToList ();
		}

		internal static void Chamar (object alvo, string metodo, object arg = null) {
			MethodInfo m = alvo.GetType ().GetMethod (metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke (alvo, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { arg }, null);
			}
		}
	}

	public static class Time {
		// Passo fixo, exato em float: 64 quadros por segundo.
		public static float deltaTime { get { return 1 / 64f; } }
		public static float time { get; internal set; }
	}

	public static class Mathf {
		public static int FloorToInt (float f) { return (int) System.Math.Floor (f); }
		public static float Sqrt (float f) { return System.MathF.Sqrt (f); }
	}

	public static class Random {
		// O limite de cima fica de fora, como no Unity.
		public static int Range (int min, int max) { return System.Random.Shared.Next (min, max); }
	}

	public enum KeyCode { LeftArrow, RightArrow }

	public static class Input {
		// As teclas seguradas agora, pelo nome ("up", "left", "right", "w", "a", "s", "d").
		public static HashSet<string> teclas = new HashSet<string> ();
		public static bool GetKey (string name) { return teclas.Contains (name); }
		public static bool GetKey (KeyCode key) { return GetKey (key == KeyCode.RightArrow ? "right" : "left"); }
	}

	// Guarda as strings num arquivo, que fica de uma execução para a outra.
	public static class PlayerPrefs {
		public static string arquivo = Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.LocalApplicationData), "BracoMovel", "PlayerPrefs.json");
		internal static Dictionary<string, string> dados;
		private static Dictionary<string, string> Dados {
			get { return dados ??= File.Exists (arquivo) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (arquivo)) : new Dictionary<string, string> (); }
		}
		public static bool HasKey (string key) { return Dados.ContainsKey (key); }
		public static string GetString (string key) { return Dados.TryGetValue (key, out string valor) ? valor : ""; }
		public static void SetString (string key, string value) { Dados[key] = value; }
		public static void Save () {
			Directory.CreateDirectory (Path.GetDirectoryName (arquivo));
			File.WriteAllText (arquivo, JsonSerializer.Serialize (Dados));
		}
		public static void DeleteAll () {
			dados = new Dictionary<string, string> ();
			File.Delete (arquivo);
		}
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application {
		public static void OpenURL (string url) { Motor.Relatar ("opens " + url); }
		public static void Quit () {
			Motor.Relatar ("the game quits");
			Motor.encerrado = true;
		}
	}
}
