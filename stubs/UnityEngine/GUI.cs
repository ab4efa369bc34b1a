// Substituto do motor Unity (não é o Unity): a GUI imediata. Não desenha; guarda os rótulos, os botões e o
// campo de texto de cada quadro, e responde aos cliques e ao texto postos na fila.
using System.Collections.Generic;

namespace UnityEngine {

	public class GUIStyle {
		public int fontSize;
		public GUIStyle () { }
		public GUIStyle (GUIStyle other) { fontSize = other.fontSize; }
	}

	public class GUISkin {
		public GUIStyle button = new GUIStyle (), label = new GUIStyle (), textField = new GUIStyle ();
	}

	public static class GUI {
		public static GUISkin skin = new GUISkin ();
		public static Color contentColor;
		public static List<string> rotulos = new List<string> (), botoes = new List<string> ();
		public static string campo;
		internal static List<string> cliques = new List<string> ();
		internal static string digitado;

		// Um clique vale só para o próximo quadro, no botão com essa legenda.
		public static void Clicar (string legenda) { cliques.Add (legenda); }
		// O texto digitado substitui o do campo no próximo quadro.
		public static void Digitar (string texto) { digitado = texto; }

		public static void Label (Rect position, string text) { rotulos.Add (text); }
		public static bool Button (Rect position, string text, GUIStyle style) {
			botoes.Add (text);
			return cliques.Remove (text);
		}
		public static string TextField (Rect position, string text, GUIStyle style) {
			campo = digitado ?? text;
			digitado = null;
			return campo;
		}
		internal static void Limpar () {
			rotulos.Clear ();
			botoes.Clear ();
			campo = null;
		}
	}
}
