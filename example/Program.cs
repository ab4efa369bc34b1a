// O começo do jogo: monta a cena, roda os quadros e lê os comandos do jogador, um por linha.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

// Montar resets the engine and builds the scene; this first frame runs every Start and OnGUI, so
// the menu is on screen before any command is read.
BracoMovel bracoMovel = Cena.Montar ();
Motor.Quadro ();
MostrarTela ();
string linha;
// Ends when Application.Quit sets Motor.encerrado or when ReadLine returns null at the end of
// input.
while (!Motor.encerrado && (linha = Console.ReadLine ()) != null){
	// A split count of 2 keeps the rest of the line as one argument, so "click Terms and
	// Conditions" passes the whole caption.
	string[] partes = linha.Trim ().Split (' ', 2);
	string arg = partes.Length > 1 ? partes[1] : "";
	try {
		switch (partes[0]){
		case "":
			continue;
		case "exit":
			return;
		case "click":
			// Cena.Clicar already ran the click frame; the break adds one more frame before the
			// screen is printed.
			if (!Cena.Clicar (arg)){ Console.WriteLine ("no button: " + arg); continue; }
			break;
		case "type":
			if (GUI.campo == null){ Console.WriteLine ("no text field"); continue; }
			GUI.Digitar (arg);
			break;
		case "hold":
			string[] tecla = arg.Split (' ');
			// "hold up 0.5" holds up for Math.Round(0.5 / (1/64)) = 32 frames; the invariant
			// culture makes the dot the decimal separator.
			Cena.Segurar (tecla[0], double.Parse (tecla[1], CultureInfo.InvariantCulture));
			break;
		case "wait":
			Cena.Rodar (double.Parse (arg, CultureInfo.InvariantCulture));
			break;
		case "touch":
			Achar (arg).SendMessage ("OnMouseDown");
			break;
		case "hit":
			bracoMovel.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = Achar (arg) });
			break;
		case "drag":
			float[] xy = arg.Split (' ').Select (n => float.Parse (n, CultureInfo.InvariantCulture)).ToArray ();
			bracoMovel.vitualJoystick2.OnDrag (new PointerEventData { position = new Vector2 (xy[0], xy[1]) });
			break;
		case "release":
			bracoMovel.vitualJoystick2.OnPointerUp (new PointerEventData ());
			break;
		case "show":
			MostrarObjeto (Achar (arg));
			continue;
		default:
			// Os métodos públicos do braço, como os outros scripts da cena os chamam.
			MethodInfo m = typeof (BracoMovel).GetMethod (partes[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (m == null){ Console.WriteLine ("unknown command: " + partes[0]); continue; }
			// Each parameter gets the same argument text converted to its type, so "videoPremiado
			// 7" passes the int 7.
			object[] valores = m.GetParameters ().Select (p => Convert.ChangeType (arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
			// DoNotWrapExceptions lets the method's own exception, with its message, reach the
			// catch below.
			object r = m.Invoke (bracoMovel, BindingFlags.DoNotWrapExceptions, null, valores, null);
			if (m.ReturnType != typeof (void)){ Console.WriteLine (r); }
			break;
		}
		Motor.Quadro ();
		MostrarTela ();
	} catch (Exception e) {
		// Parse errors, unknown objects and game exceptions all land here; that command's frame
		// and screen print are skipped.
		Console.WriteLine ("error: " + e.Message);
	}
}

static GameObject Achar(string nome){
	// Cena.Objeto also finds inactive objects, so hidden prizes can still be shown, touched or
	// hit.
	return Cena.Objeto (nome) ?? throw new ArgumentException ("no object: " + nome);
}

// O que o jogo desenhou no último quadro.
static void MostrarTela(){
	foreach (string rotulo in GUI.rotulos){
		// Newlines become spaces so each label prints on one line.
		Console.WriteLine ("  " + rotulo.Replace ('\n', ' ').Trim ());
	}
	if (GUI.campo != null){ Console.WriteLine ("  [" + GUI.campo + "]"); }
	Console.WriteLine ("  " + string.Join ("  ", GUI.botoes.Select (b => "<" + b + ">")));
}

static void MostrarObjeto(GameObject o){
	Console.WriteLine (o.name + (o.activeSelf ? " active" : " inactive") + ", position " + o.transform.position + ", scale " + o.transform.localScale);
	GUITexture t = o.GetComponent<GUITexture> ();
	if (t != null){ Console.WriteLine ("  GUITexture " + (t.enabled ? "enabled" : "disabled") + ", texture " + t.texture?.name); }
	AudioSource s = o.GetComponent<AudioSource> ();
	if (s != null){ Console.WriteLine ("  AudioSource " + (s.enabled ? "enabled" : "disabled") + ", clip " + s.clip?.name + (s.isPlaying ? ", playing" : ", not playing")); }
	Rigidbody rb = o.GetComponent<Rigidbody> ();
	if (rb != null){ Console.WriteLine ("  Rigidbody useGravity " + rb.useGravity); }
}
