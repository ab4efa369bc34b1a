// Substituto do serviço de anúncios (não é o serviço): não há rede nem anúncio de verdade; mostra e esconde o
// banner, passa o vídeo e diz ao chamador se ele foi assistido até o fim, relatando cada coisa.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		// Por padrão o vídeo é assistido até o fim; só a chamada de um teste muda isso.
		public static bool assistidoAteOFim = true;

		public static void Show (System.Action<bool> terminou) {
			Motor.Relatar (assistidoAteOFim ? "ad: video watched to the end" : "ad: video closed before the end");
			terminou?.Invoke (assistidoAteOFim);
		}

		public static class Banner {
			public static bool visivel { get; internal set; }
			public static void Show () { Mudar (true); }
			public static void Hide () { Mudar (false); }
			// Relata só quando o banner muda.
			private static void Mudar (bool mostrar) {
				if (visivel != mostrar) { Motor.Relatar (mostrar ? "ad: banner shown" : "ad: banner hidden"); }
				visivel = mostrar;
			}
		}
	}
}
