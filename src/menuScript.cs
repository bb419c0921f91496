/*
 * Runs the main menu. Awake publishes the instance in the static mee, Start rescales the
 * GUITextures under the "dummy" object, and MainMenu slides the title and buttons in after a 3 to
 * 4 s delay. Clicks are tested against each button rect. Play slides everything back out and loads
 * level selection after one second. Store and settings load their scenes after half a second, and
 * the other buttons only print or open a market search link.
 */
using System;
using System.Collections;
using UnityEngine;

public class menuScript : MonoBehaviour
{
	public AudioClip buttonsound ;
	
	public GUITexture achievements;
	public GUITexture leaderboard;
	public GUITexture store;
	public GUITexture moregames;
	public GUITexture settings;
	
	/// <summary>
	/// Set in Awake to the current menu instance so other scripts can reach it; each new menu scene
	/// overwrites it.
	/// </summary>
	public static menuScript mee;

	public GameObject title;
	public GameObject Allbyk;
	
	float DivideX;
	float DivideY;
	
	float DivideWidth;
	float DivideHeight;

	public float ScreenWidth;
	public float ScreenHeight;

	public GUITexture[] allTextures;



	
	void Start()
	{
		
		// Textures are gathered from the children of the scene object named dummy, not from this
		// object's own children.
		allTextures = GameObject.Find("dummy").transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
				
		MainMenu();
	}
	void SetUIResolution()
	{
		foreach(GUITexture Guis in allTextures)
		{
			// Each inset value v becomes v * Screen.width / ScreenWidth (or the height
			// equivalent); a 0 inset gives an infinite ratio and stays 0.
			DivideX = ScreenWidth / Guis.pixelInset.x;
			DivideY = ScreenHeight / Guis.pixelInset.y;
			DivideWidth = ScreenWidth / Guis.pixelInset.width;
			DivideHeight = ScreenHeight / Guis.pixelInset.height;
			Guis.pixelInset = new Rect(Screen.width / DivideX, Screen.height / DivideY,Screen.width / DivideWidth, Screen.height / DivideHeight);
		}
	}
	public GUITexture play;
	public GUITexture city;
	public GUITexture highway;
	public GUITexture snow;
	
	public void MainMenu()
	{
		// The 3 s and 4 s delays hold the menu back before it slides in; title and play move on x,
		// and the rest move on y.
		iTween.MoveTo(title,iTween.Hash("x",0.88f,"delay",3,"time",0.4f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(play.gameObject,iTween.Hash("x",0.75f,"delay",4,"time",0.4f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(store.gameObject,iTween.Hash("y",0.13f,"delay",4,"time",0.6f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(moregames.gameObject,iTween.Hash("y",0.13f,"delay",4,"time",0.7f,"easetype",iTween.EaseType.spring));	
		iTween.MoveTo(settings.gameObject,iTween.Hash("y",0.13f,"delay",4,"time",0.8f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(achievements.gameObject,iTween.Hash("y",0.9f,"time",0.8,"delay",4,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(leaderboard.gameObject,iTween.Hash("y",0.9f,"time",0.9,"delay",4,"easetype",iTween.EaseType.spring));
	}
	
	IEnumerator Levelsel()
	{
		// Reverses MainMenu: x 1.5 is right of the screen, and y -1.5 and 1.5 are below and above
		// it. The 1 s wait covers the longest tween, which takes 0.9 s.
		iTween.MoveTo(title,iTween.Hash("x",1.5f,"time",0.4f,"easetype",iTween.EaseType.spring));		
		iTween.MoveTo(play.gameObject,iTween.Hash("x",1.5f,"time",0.4f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(store.gameObject,iTween.Hash("y",-1.5f,"time",0.6f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(moregames.gameObject,iTween.Hash("y",-1.5f,"time",0.7f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(settings.gameObject,iTween.Hash("y",-1.5f,"time",0.8f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(achievements.gameObject,iTween.Hash("y",1.5f,"time",0.8,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(leaderboard.gameObject,iTween.Hash("y",1.5f,"time",0.9,"easetype",iTween.EaseType.spring));
		yield return new WaitForSeconds(1);
		Application.LoadLevel("LevelSelection");		
	}
	
	
	
	void Awake()
	{
		mee = this;
	}
	// Update is called once per frame
	void Update () {
		
		
		if(Input.GetMouseButtonDown(0))
		{			
			if(play.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();				
				StartCoroutine("Levelsel");				
								
			}
			
			if(achievements.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();
				print("achievements");
			}
			
			if(leaderboard.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();
				print("leaderboard");
			}
			
			if(settings.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();
				// Invoke delays the scene change by 0.5 s so the click clip starts first; Settings
				// and Store are looked up by name.
				Invoke("Settings",0.5f);
				print("settings");
				
			}
			
			if(moregames.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();
				print("moregames");
				Application.OpenURL("market://search?q=pub:The Game Company");
			}
			
			if(store.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();
				
				Invoke("Store",0.5f);
				
				print("store");
			}
		}
		
	}
	
	void Store()
	{
		Application.LoadLevel("Store");
	}
	
	void Settings()
	{
		Application.LoadLevel("SettingsPage");
	}
	
	private void PlayButtonSound()
	{
		audio.clip=buttonsound;		
		audio.Play();
	}
	
}
