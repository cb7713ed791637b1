// Stand-in for Unity's UI package (not rebuilt here): what a player sees of each piece.
namespace UnityEngine.UI {

	public class Text : Behaviour {

		public string text = "";
	}

	public class Button : Behaviour {

		public bool interactable = true;
	}

	public class Slider : Behaviour {

		public float value;
	}

	public class Image : Behaviour {
	}
}
