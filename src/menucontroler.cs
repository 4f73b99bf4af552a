/*
 * Runs the main menu's panels, the global mute toggle and the scene launches. Buttons and the
 * Escape key switch between menubox, settingbox and exitbox, and issetting tells Escape whether to
 * go back or to open the exit box. Update pushes the static isaudio into AudioListener.pause and
 * the sound icons every frame, and other scenes read the same flag.
 */
using UnityEngine;

public class menucontroler : MonoBehaviour {

	public GameObject exitbox;
	public GameObject menubox;
	public GameObject settingbox;
	public GameObject soundon;
	public GameObject soundoff;
	/// <summary>
	/// True means muted: audioff sets it, and Update then pauses the listener.
	/// </summary>
	public static bool isaudio;
	public AudioClip crash1;
	bool issetting;
	bool ismenu;
	bool isexit;
	GameObject go;
	

	void Start () 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 
		if(!PlayerPrefs.HasKey("tutorial"))
			{
				// The key is created as 0 on first launch, so play() sends a new player to scene
				// 1.
				PlayerPrefs.SetInt("tutorial",0);
			}
		exitbox.SetActive(false);
		settingbox.SetActive(false);
		menubox.SetActive(true);
		issetting = false;
		ismenu = true;
		isexit = false;
	}
	

	void Update () 

	{
		if(ControlFreak2.CF2Input.GetKeyDown(KeyCode.Escape))
		{
			// Trace with settings open: issetting is true, so the menu comes back. The second
			// check fails, and because ismenu is true, issetting is then cleared, so the next
			// Escape opens the exit box.
			if(issetting==true)
			{
				ismenu = true;
				menubox.SetActive(true);
				settingbox.SetActive(false);
				PlayAudioClip(crash1, transform.position, 2f);
			}
			if(issetting == false)
			{
				exitbox.SetActive(true);
				menubox.SetActive(false);
				PlayAudioClip(crash1, transform.position, 2f);
       			DontDestroyOnLoad(go);

			}
			
			if(ismenu==true)
			{
				issetting = false;
			}
			
		}
		if(isaudio)
		{
			AudioListener.pause =true;
			soundoff.SetActive(true);
			soundon.SetActive(false);
		}
		if(!isaudio )
		{
			AudioListener.pause=false;
			soundoff.SetActive(false);
			soundon.SetActive(true);
		}
	}

		
	

	public void play()
	{

		// A tutorial value of 0 loads scene 1; any other value loads scene 3.
		if(PlayerPrefs.GetInt("tutorial")==0)
		{
			Application.LoadLevel(1);
		}
		else
		{
			Application.LoadLevel(3);
		}
		
		// This runs after LoadLevel in the same call, and DontDestroyOnLoad keeps the click
		// audible through the scene change.
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
	   AdsManager.Instance.ShowInterstitail();
		
	}
	
	public void exit()
	{
		issetting = false;
		exitbox.SetActive(true);
		menubox.SetActive(false);
		settingbox.SetActive(false);
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		
		AdsManager.Instance.ShowUnityAddAndintersetiol();
	}
	public void back()
	{
		issetting = false;
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		menubox.SetActive(true);
		AdsManager.Instance.ShowInterstitail();
	}
	
	
	public void audioon()
	{
		PlayAudioClip (crash1, transform.position, 2f);
		isaudio = false;
	}
	
	public void audioff()
	{
		// Only the flag changes here. The listener and icons follow on the next Update.
		isaudio = true;
	
			
	
       PlayAudioClip (crash1, transform.position, 2f);
	}
	
	public void settings()
	{
		issetting = true;
		menubox.SetActive(false);

		PlayAudioClip (crash1, transform.position, 2f);
		
	}
	
	public void rate()
	{
		
			
	
       PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
	  Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.robotwar");
		
	}
	public void more()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
	}
	public void yes()
	{
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.Quit();
		
	}
	public void no()
	{
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		
		exitbox.SetActive(false);
		menubox.SetActive(true);
		AdsManager.Instance.ShowInterstitail();
	}
	void PlayAudioClip(AudioClip clip, Vector3 position, float volume) 
    {
 
         // go is reassigned on each call and the object is destroyed after clip.length seconds, so
         // go must be set before any DontDestroyOnLoad(go).
         go = new GameObject("One shot audio"); 
         go.transform.position = position;
         AudioSource source = go.AddComponent<AudioSource>(); 
         source.clip = clip;          
         source.volume = volume;
         source.minDistance=20;          
         source.Play(); 
         Destroy(go, clip.length); 
    }
	public void storebtn()
	{
		Application.LoadLevel(2);
		AdsManager.Instance.ShowInterstitail();
	}
	public void settingbtn()
	{
		// Setting issetting makes Escape return to menubox instead of opening the exit box.
		issetting = true;
		menubox.SetActive(false);
		exitbox.SetActive(false);
		settingbox.SetActive(true);
		AdsManager.Instance.ShowInterstitail();

	}
	public void settingbtnback()
	{
		issetting = false;
		menubox.SetActive(true);
		exitbox.SetActive(false);
		settingbox.SetActive(false);
		AdsManager.Instance.ShowInterstitail();
	}
}
