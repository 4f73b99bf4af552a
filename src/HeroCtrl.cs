using UnityEngine;

/// <summary>
/// The hero, on the player object "player2". playerraycast fires only while hasgun is set.
/// </summary>
public class HeroCtrl : MonoBehaviour {

	/// <summary>
	/// Whether this level's hero carries the gun.
	/// </summary>
	public bool armed;
	/// <summary>
	/// Static like gamecontroler's flags, so it is set anew for each level.
	/// </summary>
	public static bool hasgun;

	void Start () {
		hasgun = armed;
	}
}
