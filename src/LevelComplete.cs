/*
 * Runs the end-of-level screen. On start it adds the run's distance and earned money to the saved
 * "score" total in PlayerPrefs and shows both values. It then rescales its child GUITextures from
 * a reference resolution and slides its buttons in with iTween. Each frame, a left click is tested
 * against every button's screen rect, and a hit plays the click clip before loading a scene,
 * calling the ads manager's Share or printing. Retry reads the static LevelSelection.level set on
 * the selection screen, so that value must still name the level just played.
 */
using System;
using UnityEngine;

public class LevelComplete : MonoBehaviour
{
	
	public AudioClip button ;	
	
	
	GUITexture bg;
	GUIText distancetxt;
	GUIText moneytxt;
	public GUITexture home;
	public GUITexture achievements;
	public GUITexture leaderboard;
	public GUITexture retry;
	
	public GUITexture fb; // fb share
	public GUITexture messenger; // messenger share
	public GUITexture twitter; // twitter share
	public GUITexture whatsapp; // whatsapp share
	public GUITexture store; // store
	public GUITexture moregames; // more games
	
	/// <summary>
	/// Scratch ratios that SetUIResolution overwrites for each texture; they carry nothing between
	/// textures or calls.
	/// </summary>
	float DivideX;
	float DivideY;
	
	float DivideWidth;
	float DivideHeight;

	/// <summary>
	/// Reference resolution the insets were laid out for, set in the inspector; SetUIResolution
	/// scales each inset by the real screen size divided by these values.
	/// </summary>
	public float ScreenWidth;
	public float ScreenHeight;

	public GUITexture[] allTextures;
	
	public int totscore = 0;
	public int dscore = 0;
	
	Vector3 homePrePos;
	Vector3 achievementsPos;
	Vector3 leaderboardPos;
	Vector3 retryPos;
	Vector3 fbPos;
	Vector3 messengerPos;
	Vector3 twitterPos;
	Vector3 whatsappPos;
	Vector3 storePos;
	Vector3 moregamesPos;
	
	// Use this for initialization
	void Start () {
		
		// Viewport targets for the slide-in tweens; only x (and y for home) are handed to iTween,
		// so z has no effect.
		homePrePos = new Vector3(0.1f, 0.8f, 3f);
		achievementsPos = new Vector3(0.85f, 0.9f, 3f);
		leaderboardPos = new Vector3(0.95f, 0.9f, 3f);
		storePos = new Vector3(0.1f, 0.1f, 3f);
		moregamesPos = new Vector3(0.9f, 0f, 3f);
		
		// Invoke finds methods by name, so renaming ShowAd or CheckAch would silently stop these
		// delayed calls rather than fail to compile.
		Invoke("CheckAch", 1.00f);
		
		Invoke("ShowAd",0.5f);
			
		bg=GameObject.Find("bg").guiTexture;
		// Shifting the rect back by half the screen and doubling its size makes the background
		// overhang every edge, so it covers the screen at any resolution.
		bg.pixelInset=new Rect(-Screen.width/2,-Screen.height/2,Screen.width*2,Screen.height*2);	
		
		//For distance text
		distancetxt=GameObject.Find("distancetxt").guiText;
		distancetxt.fontSize=(int)(Screen.width*0.035f);
		distancetxt.text=cameraswitch.distance.ToString();
		
		
		//For money text 
		
		
		//Money increasing for each distance taken only
		dscore=loadatate.Moneyindex;
				
		// Saved total plus this run: a saved 1000, distance 250 and Moneyindex 50 give 1300, which
		// is written back and shown as the money text.
		totscore=PlayerPrefs.GetInt("score")+cameraswitch.distance+dscore;
		
		PlayerPrefs.SetInt("score",totscore);
		
		
		moneytxt=GameObject.Find("moneytxt").guiText;
		moneytxt.fontSize=(int)(Screen.width*0.035f);
		moneytxt.text=totscore.ToString();
		
		//To use the button resolution indpendent design
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();	
			
		// Must stay after dscore is read above; clearing it first would drop this level's earnings
		// from the total.
		loadatate.Moneyindex=0; // used to reset money earned for each level before the new level
		
		LevelCompleteTween();
		
		
		print("aaaa");
		
	}
	void LevelCompleteTween()
	{
		iTween.MoveTo(home.gameObject,iTween.Hash("x",homePrePos.x,"y",homePrePos.y,"time",0.6f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(achievements.gameObject,iTween.Hash("x",achievementsPos.x,"time",0.6f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(leaderboard.gameObject,iTween.Hash("x",leaderboardPos.x,"time",0.6f,"easetype",iTween.EaseType.spring));
		
		iTween.MoveTo(store.gameObject,iTween.Hash("x",storePos.x,"time",0.6f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(moregames.gameObject,iTween.Hash("x",moregamesPos.x,"time",0.6f,"easetype",iTween.EaseType.spring));
		
		// Once the 0.6 s slides finish, the retry button is scaled to 0.001 on x and y and faded
		// to half alpha over 0.5 s.
		iTween.ScaleTo(retry.gameObject,iTween.Hash("x",0.001,"y",0.001,"time",0.5f,"delay",0.6f,"easetype",iTween.EaseType.spring));
		iTween.FadeTo(retry.gameObject,iTween.Hash("alpha",0.5f,"time",0.5f,"delay",0.6f,"easetype",iTween.EaseType.linear));
	}
	
	void CheckAch()
	{
	}
	
	void ShowAd()
	{	
		IGamesAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);

		IGamesAdsManager.Instance.HideGplus();
	}
	
	void SetUIResolution()
	{
		foreach(GUITexture Guis in allTextures)
		{
			// Each inset value v becomes Screen.width / (ScreenWidth / v), that is v *
			// Screen.width / ScreenWidth: with ScreenWidth 800, x 100 and a real width of 1600,
			// DivideX is 8 and x becomes 200. An inset of 0 gives an infinite ratio and stays 0.
			DivideX = ScreenWidth / Guis.pixelInset.x;
			DivideY = ScreenHeight / Guis.pixelInset.y;
			DivideWidth = ScreenWidth / Guis.pixelInset.width;
			DivideHeight = ScreenHeight / Guis.pixelInset.height;
			Guis.pixelInset = new Rect(Screen.width / DivideX, Screen.height / DivideY,Screen.width / DivideWidth, Screen.height / DivideHeight);
		}
	}
	// Update is called once per frame
	void Update () {
		
		// The button tests have no else, so a click inside overlapping rects triggers each button
		// it hits.
		if(Input.GetMouseButtonDown(0))
		{		
			if(home.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();
				Application.LoadLevel("menu");
			}
			
			if(achievements.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();
				print("achievements");
			}
			
			if(leaderboard.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();
				print("leader");
			}
			
			if(retry.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();				
				// Unlike home, retry is delayed 0.5 s through Invoke, so the click sound starts
				// before the scene is replaced.
				Invoke("Retry",0.5f);
			}
			
			if(fb.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();
				 
				print("fb");
				IGamesAdsManager.Instance.Share();
			}
			
			if(messenger.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();
				print("messenger");
				IGamesAdsManager.Instance.Share();
			}
			
			if(twitter.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();
				print("twitter");
				IGamesAdsManager.Instance.Share();
			}
			
			if(whatsapp.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();
				print("whatsapp");
				IGamesAdsManager.Instance.Share();
			}
			
			if(store.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();
				Application.LoadLevel("Store");
			}
			
			if(moregames.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();
				print("moregames");
				
				Application.OpenURL("market://search?q=pub:The Game Company");
			}
			
		}
		
		
	}
	
	private void ButtonSound()
	{
		audio.clip=button;		
		audio.Play();
	}
	
	private void Retry()
	{		
		// Levels 1, 2 and 3 map to the highway, city and snow scenes; any other value loads
		// nothing and this screen stays up.
		if(LevelSelection.level == 1)
		{
			Application.LoadLevel("highway");			
		}
		
		if(LevelSelection.level == 2)
		{
			Application.LoadLevel("city");			
		}
		
		if(LevelSelection.level == 3)
		{
			Application.LoadLevel("snow");			
		}
	}
	
}
