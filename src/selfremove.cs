using UnityEngine;

/// <summary>
/// Destroys its object 3 seconds after Start, for short-lived spawned objects.
/// </summary>
public class selfremove : MonoBehaviour {

	// Use this for initialization
	void Start () {
Destroy(this.gameObject,3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
