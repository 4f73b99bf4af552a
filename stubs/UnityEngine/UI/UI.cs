// Stand-in for the Unity engine's UI, not the engine: a Text's text and a Slider's value.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}

	public class Slider : Behaviour {
		public float value;
	}
}
