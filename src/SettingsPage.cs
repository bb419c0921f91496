/*
 * Runs the settings screen. It stretches the background, rescales its child GUITextures from the
 * reference resolution, applies the current sound setting and slides its panel in. A click on the
 * sound button flips the static sound flag and applies it again. Close plays a click and starts a
 * coroutine that slides everything out and then loads the menu. Because sound is static it keeps
 * its value across scene loads, and CheckSound applies it again on each visit.
 */
using UnityEngine;
using System.Collections;

public class SettingsPage : MonoBehaviour {
	
	public AudioClip button;
	
	public GUITexture close;
	GUITexture bg;
	public GUITexture fb;
	public GUITexture moregames;
	public GUITexture title;
	public GameObject sett;
	public GUITexture soundbutton;
	public Texture soundon;
	public Texture soundoff;
	
	
	float DivideX;
	float DivideY;
	
	float DivideWidth;
	float DivideHeight;

	public float ScreenWidth;
	public float ScreenHeight;

	public GUITexture[] allTextures;//for resolution independency
	
	/// <summary>
	/// Shared mute state; true sets the listener volume to 1 and false silences all audio through
	/// AudioListener.volume.
	/// </summary>
	public static bool sound =true;
	// Use this for initialization
	void Start () {
		
		bg = GameObject.Find("bg").guiTexture;
		bg.pixelInset = new Rect(-Screen.width/2,-Screen.height/2,Screen.width*2,Screen.height*2);
		
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();	
		
		CheckSound();
		SettingDown();
	}
	
	void SetUIResolution()
	{
		foreach(GUITexture Guis in allTextures)
		{
			// Same scaling as the other screens: each inset value is multiplied by the screen size
			// over ScreenWidth or ScreenHeight, and a 0 inset stays 0.
			DivideX = ScreenWidth / Guis.pixelInset.x;
			DivideY = ScreenHeight / Guis.pixelInset.y;
			DivideWidth = ScreenWidth / Guis.pixelInset.width;
			DivideHeight = ScreenHeight / Guis.pixelInset.height;
			Guis.pixelInset = new Rect(Screen.width / DivideX, Screen.height / DivideY,Screen.width / DivideWidth, Screen.height / DivideHeight);
		}
	}
	
	// Tweening animations
	void SettingDown()
	{
		iTween.MoveTo(sett.gameObject,iTween.Hash("y",0.5f,"time",0.4f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(title.gameObject,iTween.Hash("y",0.55f,"time",0.6f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(moregames.gameObject,iTween.Hash("y",0.22f,"time",0.6f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(soundbutton.gameObject,iTween.Hash("y",0.22f,"time",0.7f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(fb.gameObject,iTween.Hash("y",0.22f,"time",0.8f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(close.gameObject,iTween.Hash("y",0.75f,"time",0.8f,"easetype",iTween.EaseType.spring));
	}
	
	// Tweening animations
	IEnumerator SettingUp()
	{
		// Moves the panel and title above the screen (y 1.5) and the buttons below it (y -1) in
		// 0.2 s, then waits the same time so the slide ends before the menu loads.
		iTween.MoveTo(sett.gameObject,iTween.Hash("y",1.5f,"time",0.2f,"easetype",iTween.EaseType.spring));		
		iTween.MoveTo(moregames.gameObject,iTween.Hash("y",-1f,"time",0.2f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(soundbutton.gameObject,iTween.Hash("y",-1f,"time",0.2f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(fb.gameObject,iTween.Hash("y",-1f,"time",0.2f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(close.gameObject,iTween.Hash("y",1.5f,"time",0.2f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(title.gameObject,iTween.Hash("y",1.5f,"time",0.2f,"easetype",iTween.EaseType.spring));	
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("menu");
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0))
		{			
			
			// The sound toggle plays no click clip, unlike the other buttons on this screen.
			if(soundbutton.GetScreenRect().Contains(Input.mousePosition))
			{
				sound=!sound;
				CheckSound();
			}
			
			if(fb.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();
				print("fb");
				IGamesAdsManager.Instance.Share();
			}
			
			if(moregames.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();
				print("moregames");
				
				Application.OpenURL("market://search?q=pub:The Game Company");
			}
			
			if(close.GetScreenRect().Contains(Input.mousePosition))
			{
				ButtonSound();
				// Started by name, so renaming SettingUp would break the close button at run time
				// with no compile error.
				StartCoroutine("SettingUp");
			}
		}
	}
	
	private void CheckSound()
	{
		if(sound)
		{
			AudioListener.volume = 1;
			soundbutton.texture = soundon;
			// Stores "True" or "False" as text under the "sound" key, the form bool.ToString
			// produces.
			PlayerPrefs.SetString("sound",sound.ToString());
			print(sound);
		}

		if(!sound)
		{
			AudioListener.volume = 0;
			soundbutton.texture = soundoff;
			PlayerPrefs.SetString("sound",sound.ToString());
			print(sound);
		}
	}
	
	
	private void ButtonSound()
	{
		audio.clip=button;		
		audio.Play();
	}
}
