/*
 * Every frame, copies the menu's mute flag into AudioListener.pause and hides each LevelN object
 * whose previous level key is stored as 1.
 */
using UnityEngine;

public class levelselection : MonoBehaviour {
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	public GameObject Level7;
	public GameObject Level8;
	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 
	}
	

	void Update ()
	{
		
		if(menucontroler.isaudio==true)
		{
			AudioListener.pause =true;
		}
		if( menucontroler.isaudio==false )
		{
			AudioListener.pause = false;
		}
		// A missing key reads 0, so for example Level4 stays visible until "level3" is 1. Nothing
		// here turns a hidden object back on.
		if(PlayerPrefs.GetInt("level1")==1)
		{
			Level2.SetActive(false);
		}
		if(PlayerPrefs.GetInt("level2")==1)
		{
			Level3.SetActive(false);
		}
		if(PlayerPrefs.GetInt("level3")==1)
		{
			Level4.SetActive(false);
		}
		if(PlayerPrefs.GetInt("level4")==1)
		{
			Level5.SetActive(false);
		}
		if(PlayerPrefs.GetInt("level5")==1)
		{
			Level6.SetActive(false);
		}
		if(PlayerPrefs.GetInt("level6")==1)
		{
			Level7.SetActive(false);
		}
		if(PlayerPrefs.GetInt("level7")==1)
		{
			Level8.SetActive(false);
		}
	}
}
