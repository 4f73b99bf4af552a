/*
 * Runs one level's HUD and end states as a scene singleton. Each Update copies the stored reward,
 * the kill count and playerraycast.instance's health into the UI, then on a win or a death
 * schedules the end panel with a 5 second Invoke. The static flags ispause, isgameover and
 * isgmeclear carry that state to other scripts. While one is set, Update hides the HUD, disables
 * the player and freezes time, and the button methods undo this before loading a scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class gamecontroler : MonoBehaviour {

	public static gamecontroler instance;
	public GameObject gameover;
	public GameObject gameclear;
	public GameObject gamepause;
	public GameObject weldone;
	public GameObject mission_complete;

	public GameObject ui;
	public GameObject ui2freak;
	public GameObject player;
	public GameObject ui3;

	public Text Traget;
	public Text reward;

	/// <summary>
	/// overad and sucad start true in Start and are cleared when their branch first runs, so the
	/// win and death branches in Update fire once per scene instead of every frame.
	/// </summary>
	bool overad;
	bool sucad;
	bool pausead;

	/// <summary>
	/// These are static so other scripts can read them without a reference. Statics keep their
	/// values across scene loads, which is why Start clears them.
	/// </summary>
	public static bool ispause;
	public static bool isgameover;
	public static bool isgmeclear;
	public static bool dodance;
	 public Slider playerhealth;

	public int totalenemy;
	public int die_enemy;
	GameObject[] civilian;
	public GameObject[] cameras;
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 
		weldone.SetActive(false);
		mission_complete.SetActive(false);
		civilian =GameObject.FindGameObjectsWithTag("civilian");
		cameras = GameObject.FindGameObjectsWithTag("MainCamera");
		instance = this;

     	player.SetActive(true);
		gameover.SetActive(false);
		gameclear.SetActive(false);
		gamepause.SetActive(false);
		ispause = false;
		isgameover = false;
		isgmeclear = false;
		dodance = false;
		  ui.SetActive(true);
		ui3.SetActive(true);
		ui2freak.SetActive(true);

		// Pause, game over and clear all set timeScale to 0, and that value outlives a scene load,
		// so it is restored here.
		Time.timeScale = 1;
		overad = true;
		pausead = true;
		sucad = true;

		AudioListener.pause = false;

	}
	

	void Update () 
	{

		reward.text = PlayerPrefs.GetInt("reward").ToString();
		// With 3 of 5 enemies down this shows "Target :3 / 5".
		Traget.text ="Target :"+die_enemy.ToString()+" / "+totalenemy.ToString();
		playerhealth.value = playerraycast.instance.player_health;




		
		// If totalenemy is left at 0, this already holds on the first frame.
		if(totalenemy==die_enemy && sucad==true)
		{

			AdsManager.Instance.ShowUnityAddAndintersetiol();
			StartCoroutine(weldone_mission());
			sucad = false;
			dodance =true;
			GameObject.Find("mission camera").GetComponent<Camera>().enabled = true;
			GameObject.Find("player2").SetActive(false);

				foreach (var cam in cameras) 
				{
					cam.GetComponent<Camera>().enabled =false;
				}	
				
					foreach (var person in civilian) 
					{
						person.GetComponent<Animation>().CrossFade("maleIdle");
					}
			PlayerPrefs.SetInt("reward",PlayerPrefs.GetInt("reward")+50);
			
			
			
			
			// Invoke runs on scaled time. The 4 seconds of weldone_mission end before windelay
			// raises isgmeclear at 5, and that flag then freezes time in Update.
			Invoke("windelay", 5);
			Debug.Log("win");
			AdsManager.Instance.ShowUnityAddAndintersetiol();
		}



	

		if((playerraycast.instance.player_health <=0) && overad==true)
		{
			overad = false;
			Invoke("gameoverDelay", 5);
			AdsManager.Instance.ShowUnityAddAndintersetiol();
			Debug.Log("over");
		}
		
		// Later blocks in this method set AudioListener.pause again, so while the game is paused,
		// over or cleared, audio stays paused whatever isaudio says.
		if(menucontroler.isaudio==true)
		{
			AudioListener.pause =true;
		}
		if( menucontroler.isaudio==false )
		{
			AudioListener.pause = false;
		}

		 if(ControlFreak2.CF2Input.GetKeyDown(KeyCode.Escape)) {
            ispause = true;
      

        }

		
		
		/***************Pause game function*****************/
		if(ispause ==true)
		{
				// With timeScale at 0, pending Invoke calls and WaitForSeconds also stop, so a
				// scheduled win or game over waits until resumegame.
				ui3.SetActive(false);
				 Time.timeScale = 0;
				player.SetActive(false);
				AudioListener.pause = true;
				if(pausead ==true)
					{  
						pausead = false;
					}
				 ui.SetActive(false);
				 ui2freak.SetActive(false);
				 gamepause.SetActive(true);
		}
		else
		{
		
			gamepause.SetActive(false);
		}
		
		
		/***************gameover panal diaply*****************/
		
		if(isgameover==true)
		{
			AudioListener.pause =true;
			// Because isgmeclear is cleared here, if both flags are set in one frame the clear
			// block below is skipped and game over shows.
			isgmeclear = false;
			ui3.SetActive(false);
			ispause = false;
				if(overad==true)
				{   
					overad = false;
				}
			player.SetActive(false);
			 ui.SetActive(false);
			 ui2freak.SetActive(false);
			 Time.timeScale = 0;
			 gameover.SetActive(true);
		}
		if(isgmeclear==true)
		{
			// Marks the current scene as done under its own name, and this repeats every frame
			// while the flag is set.
			PlayerPrefs.SetInt(Application.loadedLevelName,1);
			AudioListener.pause =true;
			ispause = false;
			isgameover = false;
			ui3.SetActive(false);
			player.SetActive(false);
			if(sucad==true)
			{    
				sucad = false;
			}
			 ui.SetActive(false);
			 ui2freak.SetActive(false);
			 Time.timeScale = 0;
			gameclear.SetActive(true);

		}
	}
	
	
	/***********button click*************/
	public void gotmenu()
	{
		AudioListener.pause =false;
		Time.timeScale = 1;
		Application.LoadLevel(0);
		AdsManager.Instance.ShowUnityAddAndintersetiol();

	}
	public void gotEXPERT()
	{
		AudioListener.pause =false;
		Time.timeScale = 1;
		Application.LoadLevel(1);

	}

	public void retrygame()
	{
		ui3.SetActive(true);
		player.SetActive(true);
		AudioListener.pause =false;
		ui.SetActive(true);
		ui2freak.SetActive(true);
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	public void resumegame()
	{
		AudioListener.pause =false;
		ui3.SetActive(true);
		ui.SetActive(true);
		ui2freak.SetActive(true);
		gamepause.SetActive(false);
		Time.timeScale = 1;
		ispause  = false;
		player.SetActive(true);
	}
	public void gotnext()
	{
		AudioListener.pause =false;
		ui.SetActive(true);
		ui2freak.SetActive(true);
		
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel+1);
		AdsManager.Instance.ShowUnityAddAndintersetiol();

	}
	public void pausebutton()
	{
		AudioListener.pause =false;
		// Only raises the flag. The next Update applies the pause, including AudioListener.pause =
		// true.
		ispause = true;
		AdsManager.Instance.showUnityHeyzap();


	}
	void gameoverDelay()
	{
		isgameover = true;

	}
	void windelay()
	{
		isgmeclear = true;
	}

	IEnumerator weldone_mission() 
	 {
         weldone.SetActive(true);
         yield return new WaitForSeconds(2);
         weldone.SetActive(false);
         mission_complete.SetActive(true);
         yield return new WaitForSeconds(2);
         weldone.SetActive(false);
         mission_complete.SetActive(false);
     }

		
}
