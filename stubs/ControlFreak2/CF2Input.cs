// Replacement for the ControlFreak2 touch-input asset's CF2Input: it hands on to the engine's input.
using UnityEngine;

namespace ControlFreak2 {

	public static class CF2Input {
		public static bool GetKeyDown(KeyCode key) { return Input.GetKeyDown(key); }
		public static bool GetMouseButtonDown(int button) { return Input.GetMouseButtonDown(button); }
	}
}
