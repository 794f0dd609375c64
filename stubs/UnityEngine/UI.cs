// Stand-in for Unity's UI, event system and Unity Ads. No UI is drawn and no ad network is reached.

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
	}

	public class Text : Graphic
	{
		public string text;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current;

		void Awake ()
		{
			current = this;
		}

		/// <summary>No UI is drawn here, so the pointer is never over it.</summary>
		public bool IsPointerOverGameObject () => false;
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>Stand-in for Unity Ads: an ad is ready once initialised with a game id, and shows for AdSeconds of real time.</summary>
	public static class Advertisement
	{
		const double AdSeconds = 1;
		static string juego;
		static double fin = -1;

		public static void Initialize (string gameId, bool testMode) => juego = gameId;
		public static bool IsReady () => !string.IsNullOrEmpty (juego);

		public static void Show ()
		{
			if (IsReady ())
				fin = Engine.TiempoReal + AdSeconds;
		}

		public static bool isShowing => Engine.TiempoReal < fin;
	}
}
