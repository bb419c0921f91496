/*
 * Drives the track selection screen. It shows the saved "score" as coins, slides the three track
 * buttons in and marks city and snow as locked or unlocked by swapping their textures from flags
 * saved in PlayerPrefs. Tapping an unlocked track stores its number in the static level field and
 * loads bike selection. Tapping a locked one buys it if enough coins are saved, otherwise it opens
 * the store. Update tests the button texture itself as the lock state, so CheckLocks must run
 * before any click is handled.
 */
using System;
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
	
	public AudioClip button ;
	
	/// <summary>
	/// Unlock prices by track: index 1 is city and index 2 is snow; index 0 is not read here.
	/// </summary>
	public static int [] levelprice = {0,300000,500000};
	
	/// <summary>
	/// Defaults that CheckLocks passes as PlayerPrefs fallbacks; snow's flag is kept in level4buyed
	/// even though snow sets level 3.
	/// </summary>
	public static int level1buyed=1;
	public static int level2buyed=0;

	public static int level4buyed=0;
	
	GUITexture avb;
	GUITexture plus;
	
	GUIText coinstext;	
	public int tcoins=0;
	
	
	public GUITexture bar;
	
	public GUITexture highway;
	public GUITexture city;
	
	public GUITexture snow;
	
	public GUITexture home;
	
	public Texture clock;
	public Texture slock;
	public Texture cunlock;
	public Texture sunlock;
	
	/// <summary>
	/// Static so it survives scene loads; LevelComplete.Retry reads it to choose which scene to
	/// reload.
	/// </summary>
	public static int level=1;
	
	float DivideX;
	float DivideY;
	
	float DivideWidth;
	float DivideHeight;

	public float ScreenWidth;
	public float ScreenHeight;

	public GUITexture[] allTextures;
	
	void Awake()
	{
		// Counts visits to this screen across scene loads; every third visit shows the alert and
		// restarts the count.
		NativeAlertExample.levelshowtimes++;
		if(NativeAlertExample.levelshowtimes >= 3)
		{
			NativeAlertExample.ShowAlert1();
			NativeAlertExample.levelshowtimes=0;
		}
	}
	
	// Use this for initialization
	void Start () {
		
		Invoke("ShowAd",0.85f);
		
		avb=GUIUtils.FindAndFit("avb");
		
		//To use the button resolution indpendent design
		allTextures = GameObject.Find("dummy").transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
		
		
		coinstext=GameObject.Find("coinstext").guiText;
		coinstext.text=PlayerPrefs.GetInt("score").ToString();
		coinstext.fontSize=(int)(Screen.width*0.03f);
		
		
		plus=GUIUtils.FindAndFit("plus_btn");
		
		// Working coin balance for purchases; it is lowered locally and written back to "score" on
		// each buy.
		tcoins=PlayerPrefs.GetInt("score");
		
		LevelsDown();
		CheckLocks();
		
	}
	
	void ShowAd()
	{	
	}
	
	void LevelsDown()
	{
		iTween.MoveTo(bar.gameObject,iTween.Hash("y",0.5f,"time",0.4f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(highway.gameObject,iTween.Hash("y",0.51f,"time",0.6f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(city.gameObject,iTween.Hash("y",0.51f,"time",0.7f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(snow.gameObject,iTween.Hash("y",0.51f,"time",0.8f,"easetype",iTween.EaseType.spring));
	}
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0))
		{			
			if(plus.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();
								
				Application.LoadLevel("store");			
					
			}
			
			if(home.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();				
				Application.LoadLevel("menu");				
				
			}
			
			if(highway.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();
					
				level=1;
					
				Application.LoadLevel("BikeSelection");			
					
				
			}
			
			if(city.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();
				
				// The unlocked test runs before the purchase, so a successful buy only swaps the
				// texture and the track starts on the next tap.
				if(city.texture == cunlock)
				{
					level=2;					
					Application.LoadLevel("BikeSelection");			
					
				}
				
				if(city.texture == clock)
				{
					if(tcoins>=levelprice[1])
					{
						
						level2buyed=1;
						
						PlayerPrefs.SetInt("level2buyed",level2buyed);
						
						tcoins-=levelprice[1];			
						PlayerPrefs.SetInt("score",tcoins);
						
						city.texture = cunlock;
					}
					
					// Still locked after the purchase attempt means the coins were short (for
					// example 250000 against 300000), so the store opens instead.
					if(city.texture == clock)
					{
						if(tcoins<levelprice[1])
						{
							Application.LoadLevel("store");	
						}
					}
					
				}
				
			}
			
			
			
			if(snow.GetScreenRect().Contains(Input.mousePosition))
				{
					ButtonSound();
					
					if(snow.texture == sunlock)
					{
						level=3;
						
						Application.LoadLevel("BikeSelection");			
					
					}
					
					if(snow.texture == slock)
					{
						if(tcoins>=levelprice[2])
						{
							
							level4buyed=1;
							
							PlayerPrefs.SetInt("level4buyed",level4buyed);
							
							tcoins-=levelprice[2];			
							PlayerPrefs.SetInt("score",tcoins);
							
							snow.texture = sunlock;
						}
						
						
						
						if(snow.texture == slock)
						{
							if(tcoins<levelprice[2])
							{
								Application.LoadLevel("Store");	
							}
						}
						
					}
					
				}
			
			
		}
		
	}
	
	
	private void SetUIResolution()
	{
		foreach(GUITexture Guis in allTextures)
		{
			DivideX = ScreenWidth / Guis.pixelInset.x;
			DivideY = ScreenHeight / Guis.pixelInset.y;
			DivideWidth = ScreenWidth / Guis.pixelInset.width;
			DivideHeight = ScreenHeight / Guis.pixelInset.height;
			Guis.pixelInset = new Rect(Screen.width / DivideX, Screen.height / DivideY,Screen.width / DivideWidth, Screen.height / DivideHeight);
		}
	}
	
	private void CheckLocks()
	{
		// The static flag only applies when the key is missing; a stored value other than 0 or 1
		// leaves the inspector texture in place.
		if(PlayerPrefs.GetInt("level2buyed",level2buyed)==1)
		{
			city.texture=cunlock;
		}

		if(PlayerPrefs.GetInt("level2buyed",level2buyed)==0)
		{
			city.texture=clock;
		}


		if(PlayerPrefs.GetInt("level4buyed",level4buyed)==1)
		{

			snow.texture=sunlock;

		}

		if(PlayerPrefs.GetInt("level4buyed",level4buyed)==0)
		{
			snow.texture=slock;
		}

	}
	
	

	private void ButtonSound()
	{
		audio.clip=button;		
		audio.Play();
	}
}
