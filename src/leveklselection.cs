/*
 * Drives the level-select screen. Each levelN button shows the loading panel, starts the handheld
 * activity indicator, plays a click on a temporary audio object and loads a fixed build index.
 * Level1 to level9 also request an interstitial. Escape or gotomenu goes back to scene 0.
 */
using UnityEngine;
using System.Collections;

public class leveklselection : MonoBehaviour {
	public AudioClip crash1;
	/// <summary>
	/// Holds the latest object made by PlayAudioClip. It stays null until the first click, so each
	/// DontDestroyOnLoad(go) must come after that call.
	/// </summary>
	GameObject go;
	public GameObject loading;
	void Start () 
	{
		loading.SetActive(false);
	}
	

	void Update () 
	{
		
		 // Escape returns to build index 0 at once, with no sound, loading panel or ad.
		 if(ControlFreak2.CF2Input.GetKeyDown(KeyCode.Escape)) {
            Application.LoadLevel(0);
		 }
	}
	public void level1()
	{	
		loading.SetActive(true);
		// A coroutine runs up to its first yield inside StartCoroutine, so the activity indicator
		// is already started when LoadLevel is called below.
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
        // Keeps the click object alive through the scene change so the sound is not cut off.
        // Destroy(go, clip.length) in PlayAudioClip still removes it when the clip ends.
        DontDestroyOnLoad(go);
		// The buttons map to build indices 4 to 11 for level1 to level8, 14 to 21 for level9 to
		// level16, and 24 to 27 for level17 to level20.
		Application.LoadLevel(4);
		// Only level1 to level9 request an interstitial here; level10 onward load without one.
		AdsManager.Instance.ShowInterstitail();
	}

	public void level2()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(5);
		AdsManager.Instance.ShowInterstitail();
	}
	public void level3()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(6);
		AdsManager.Instance.ShowInterstitail();
	}
	public void level4()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(7);
		AdsManager.Instance.ShowInterstitail();
	}
	public void level5()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(8);
		AdsManager.Instance.ShowInterstitail();

	}
	public void level6()
	{

		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(9);
		AdsManager.Instance.ShowInterstitail();
	}
	public void level7()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(10);
		AdsManager.Instance.ShowInterstitail();
	}
	public void level8()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(11);
		AdsManager.Instance.ShowInterstitail();
	}
	 public void level9()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(14);
		AdsManager.Instance.ShowInterstitail();
	}
	 public void level10()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(15);
	}
	public void level11()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(16);
	}
	public void level12()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(17);
	}
	public void level13()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(18);
	}
	public void level14()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(19);
	}
	public void level15()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(20);
	}
	public void level16()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(21);
	}
	public void level17()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(24);
	}
	public void level18()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(25);
	}

	public void level19()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(26);
	}
	public void level20()
	{
		loading.SetActive(true);
		StartCoroutine(Load());
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(27);
	}

	public void gotomenu()
	{

		// Unlike the level buttons, this neither shows the loading panel nor starts the indicator,
		// and it uses the other ad call.
		PlayAudioClip (crash1, transform.position, 2f);
       DontDestroyOnLoad(go);
		Application.LoadLevel(0);
		AdsManager.Instance.ShowUnityAddAndintersetiol();
	}
	
	     /// <summary>
	     /// Creates a standalone object at the given position with its own AudioSource and plays
	     /// the clip once. The object itself is what DontDestroyOnLoad keeps.
	     /// </summary>
	     void PlayAudioClip(AudioClip clip, Vector3 position, float volume) 
    {
 
         go = new GameObject("One shot audio"); 
         go.transform.position = position;
         AudioSource source = go.AddComponent<AudioSource>(); 
         source.clip = clip;          
         source.volume = volume;
         source.minDistance=20;          
         source.Play(); 
         // The object's lifetime equals the clip length in seconds. With no clip assigned, reading
         // clip.length throws after the object already exists.
         Destroy(go, clip.length); 
    }
    /// <summary>
    /// Starts the large indicator and yields once. This class never stops the indicator.
    /// </summary>
    IEnumerator Load() {
    Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
    Handheld.StartActivityIndicator();
    yield return new WaitForSeconds(0);
}
}
