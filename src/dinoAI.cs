using UnityEngine;

/// <summary>
/// An enemy, tagged "robot" or "soilder". Counts into the target counter once its health runs out,
/// and hurts the player while alive.
/// </summary>
public class dinoAI : MonoBehaviour {

	public int enemyhealth;
	/// <summary>
	/// What each hit takes off enemyhealth (playerraycast applies it).
	/// </summary>
	public int enemydamage;
	/// <summary>
	/// Game seconds between attacks, and what each attack takes off the player's health.
	/// </summary>
	public float attackrate;
	public int attackdamage;
	float attacktimer;

	void Update () {
		if(enemyhealth<=0)
		{
			// The object leaves play, so Update stops and the enemy counts once.
			gamecontroler.instance.die_enemy++;
			gameObject.SetActive(false);
			return;
		}
		// Game time, so a pause holds the attacks.
		attacktimer += Time.deltaTime;
		if(attacktimer>=attackrate)
		{
			attacktimer -= attackrate;
			playerraycast.instance.player_health -= attackdamage;
		}
	}
}
