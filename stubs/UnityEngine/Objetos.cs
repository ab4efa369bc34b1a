// Substituto do motor Unity (não é o Unity): os objetos da cena e seus componentes, só com o que o jogo chama.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString () { return System.FormattableString.Invariant ($"({x:0.###}, {y:0.###}, {z:0.###})"); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Color {
		public float r, g, b;
		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color black { get { return new Color (0, 0, 0); } }
		public static Color red { get { return new Color (1, 0, 0); } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class GameObject {
		public string name;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal List<Component> componentes = new List<Component> ();

		// Todo objeto criado entra na cena com o seu Transform.
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Motor.objetos.Add (this);
		}
		// Como no Unity, só acha objetos ativos.
		public static GameObject Find (string name) { return Motor.objetos.Find (o => o.activeSelf && o.name == name); }
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () { return componentes.OfType<T> ().FirstOrDefault (); }
		public T AddComponent<T> () where T : Component, new() {
			T componente = new T { gameObject = this };
			componentes.Add (componente);
			return componente;
		}
		// Chama o método com esse nome, privado ou não, em cada componente que o tem.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in componentes.ToList ()) { Motor.Chamar (c, methodName, value); }
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool iniciado;
		// O método, privado ou não, roda quando o tempo do jogo chegar à espera pedida.
		public void Invoke (string methodName, float time) { Motor.invocacoes.Add ((Time.time + time, this, methodName)); }
		// A rotina roda até o primeiro yield agora e depois um passo a cada quadro.
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) { Motor.rotinas.Add (routine); }
		}
	}

	public class Transform : Component {
		public Vector3 position, localScale = new Vector3 (1, 1, 1);
		public void Translate (Vector3 translation) {
			position = new Vector3 (position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}

	public class Rigidbody : Component {
		public bool useGravity;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Texture {
		public string name;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
	}

	public class AudioClip {
		public string name;
	}

	// Não há som: diz o que toca ou pausa. Só toca enquanto está ativo e tem um clipe.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		private bool tocando;
		public bool isPlaying { get { return tocando && enabled && clip != null; } }
		public void Play () {
			if (enabled && clip != null) {
				tocando = true;
				Motor.Relatar (gameObject.name + " plays " + clip.name);
			}
		}
		public void Pause () {
			tocando = false;
			Motor.Relatar (gameObject.name + " pauses");
		}
	}
}
