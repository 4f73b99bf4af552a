/*
 * Handles the player's aiming, shooting and death. Each Update casts a ray from an offset screen
 * centre through Camera.main into hit. A press while HeroCtrl.hasgun sets isfiring and shows the
 * muzzle flash, and the next Update plays the shot, spawns an impact effect chosen by the hit's
 * tag and lowers a tagged enemy's dinoAI health. The static instance exposes player_health to
 * gamecontroler.
 */
using UnityEngine;

public class playerraycast : MonoBehaviour {

	RaycastHit hit;
	bool isfiring;
	public static playerraycast instance;

	public int player_health;
	public float ray_x_offset;
	public float ray_y_offset;

	public Texture crosshair;
	public AudioClip Firesound;


	public GameObject[] blood;
	public GameObject muzzelflash;
	public GameObject Gun;
	public GameObject playerragdool;
	
	void OnGUI()
	{
		if(HeroCtrl.hasgun)
		{
			
			if(!gamecontroler.isgameover && !gamecontroler.isgmeclear && !gamecontroler.ispause)
			{
			GUI.color = Color.red;
			// GUI y grows downward while screen-point y grows upward, so subtracting ray_y_offset
			// here lands on the point where the ray adds it. The -10 centres the 20 pixel box
			// horizontally.
			GUI.DrawTexture(new Rect((Screen.width/2)+ray_x_offset-10, (Screen.height/2)-ray_y_offset, 20, 20), crosshair);
			}
		}
	}
	
	void Start () {

		GameObject[] robots = GameObject.FindGameObjectsWithTag("robot");
		foreach(GameObject robot in robots)
		{
			robot.SetActive(true);
		}
		instance=this;
		this.transform.parent.gameObject.SetActive(true);
		muzzelflash.SetActive (false);

	}
	

	// Update is called once per frame
	void Update () 
	{
		// This object is a child of the deactivated parent, so Update stops after this frame and
		// the ragdoll is spawned once. It returns here, as Camera.main went with the parent.
		if(player_health<=0)
		 {
			transform.parent.gameObject.SetActive(false);

			GameObject[] robots = GameObject.FindGameObjectsWithTag("robot");
			foreach (GameObject robot in robots)
			{
				robot.SetActive(false);
			}

			GameObject[] soldiers = GameObject.FindGameObjectsWithTag("soilder");
			foreach (GameObject soldier in soldiers)
			{
				soldier.SetActive(false);
			}
			
			Instantiate(playerragdool,transform.parent.position , transform.parent.rotation);
			return;
		}
		
		
		// This block runs before this frame's raycast, so a shot uses the hit stored on the press
		// frame, and the flash stays on for that one frame.
		if(isfiring)
		{
			isfiring = false;
			GetComponent<AudioSource>().PlayOneShot(Firesound);
		
			if(GetComponent<AudioSource>().time > .5f)
			{
				GetComponent<AudioSource>().Stop();
			}
			if(hit.collider != null)
			{
			if(hit.collider.gameObject.tag == "soilder")
			{
				// Impact prefabs are indexed 0 for soilder, 1 for robot and 2 for Environment.
				// Each is aligned to the surface normal and removed after 1 second.
				GameObject effect = Instantiate(blood[0],hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal)) as GameObject;
				Destroy(effect,1f);
				// Each hit subtracts the target's own enemydamage, so an enemy with 100 health and
				// 25 damage drops to 75.
				hit.transform.gameObject.GetComponent<dinoAI>().enemyhealth-=hit.transform.gameObject.GetComponent<dinoAI>().enemydamage;
				
			}
			if(hit.collider.gameObject.tag == "robot")
			{
				GameObject effect = Instantiate(blood[1],hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal)) as GameObject;
				Destroy(effect,1f);
				hit.transform.gameObject.GetComponent<dinoAI>().enemyhealth-=hit.transform.gameObject.GetComponent<dinoAI>().enemydamage;
				
			}
			if(hit.collider.gameObject.tag == "Environment")
			{
				GameObject effect = Instantiate(blood[2],hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal)) as GameObject;
				Destroy(effect,1f);
				
			}
			}
			muzzelflash.SetActive (false);
			
		}
		
		
			Vector3 targetVector = new Vector3((Screen.width/2)+ray_x_offset, (Screen.height/2)+ray_y_offset, 0);
			
		      Ray ray = Camera.main.ScreenPointToRay (targetVector);
 			   
			   Debug.DrawRay(targetVector, Vector3.forward*10, Color.green);

			    // The range is 10000 units. On a miss, hit is reset, so its collider is null and
			    // no effect is spawned.
			    Physics.Raycast (ray, out hit, 10000f);
				
		if(ControlFreak2.CF2Input.GetMouseButtonDown(0))
		{
		   if(HeroCtrl.hasgun==true)
		    {
				isfiring = true;
				muzzelflash.SetActive (true);
		  	}
			
			
			
			
		}
	 }
	void Delay()
	{
		muzzelflash.SetActive (false);
	}
}
