/*
 * Drives the game's screens through Example and the Engine frame loop and checks what they do.
 * Each test opens a scene, taps buttons at the centres of their screen rects and runs frames. It
 * then asserts on the loaded scene, the saved PlayerPrefs, the printed output of the stubs and the
 * GUI objects. xUnit builds a new instance for each test, so the constructor resets the shared
 * statics, the prefs file and the console before every test. The engine, Screen and the prefs file
 * are static or on disk, so the tests must not run in parallel.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that its tests run one at a time: the engine is static.
public class JobTests
{
	/// <summary>
	/// Debug.Log and the stubs all write through Console, so once the constructor redirects it,
	/// Printed holds only what the current test printed.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public JobTests()
	{
		// This deletes PlayerPrefs.txt, so GetInt returns its default for every key until a test
		// sets that key.
		PlayerPrefs.DeleteAll();
		LevelSelection.level2buyed = 0;
		LevelSelection.level4buyed = 0;
		Console.SetOut(output);
	}

	/// <summary>
	/// Example.Open only builds the scene; Start runs on the next frame. The default of one second
	/// is 50 frames of 0.02 s, enough for Start, Update and short Invokes.
	/// </summary>
	static void Open(string scene, float seconds = 1)
	{
		Example.Open(scene);
		Engine.Run(seconds);
	}

	static GUITexture Gui(string name)
	{
		return GameObject.Find(name).guiTexture;
	}

	static void Tap(string name)
	{
		// An example: a button at viewport x 0.5 on a 1280-wide screen, with inset x -16 and width
		// 32, has r.x = 640 - 16 = 624, so the tap lands at 624 + 16 = 640.
		Rect r = Gui(name).GetScreenRect();
		Engine.Tap(r.x + r.width / 2, r.y + r.height / 2);
	}

	static string Scene { get { return Application.loadedLevelName; } }

	string Printed { get { return output.ToString(); } }

	// Opens the scene on a 1600x960 screen, twice the 800x480 design, with an inset of 0 for x in
	// the button, and runs the frame of its Start.
	static void OpenDoubled(string scene, string button)
	{
		Example.Open(scene);
		// The size is set after Open but before the one Frame, so Start sees 1600x960.
		Screen.width = 1600;
		Screen.height = 960;
		// An inset x of 0 checks the zero case. 800 / 0f is infinity and 1600 / infinity is 0, so
		// the rescaled x stays 0 without a division error.
		Gui(button).pixelInset = new Rect(0, -16, 32, 40);
		Engine.Frame();
	}

	[Fact]
	public void MenuRescalesItsButtonsAndSlidesThemIn()
	{
		OpenDoubled("menu", "play");
		Engine.Run(3.9f);
		// Doubling the 800x480 design: y is 960 / (480 / -16) = -32, width is 1600 / 25 = 64, and
		// height is 960 / 12 = 80.
		Assert.Equal(new Rect(0, -32, 64, 80), Gui("play").pixelInset);
		Assert.Equal(0.88f, GameObject.Find("title").transform.position.x);
		// After 3.9 seconds the button is still short of 0.75; the extra second lets its move
		// reach the target.
		Assert.NotEqual(0.75f, Gui("play").transform.position.x);
		Engine.Run(1);
		Assert.Equal(0.75f, Gui("play").transform.position.x);
		Assert.Equal(0.13f, Gui("settings").transform.position.y);
	}

	[Fact]
	public void MenuPlayLoadsLevelSelectionAfterOneSecond()
	{
		Open("menu", 5);
		Tap("play");
		// LoadLevel only takes effect at the end of a frame. The test expects the menu to remain
		// at 0.9 s and the new scene to be loaded by 1.1 s.
		Engine.Run(0.9f);
		Assert.Equal("menu", Scene);
		Engine.Run(0.2f);
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void MenuOpensSettingsStoreAndMoreGames()
	{
		Open("menu", 5);
		Tap("moregames");
		Assert.Contains("Opens market://search?q=pub:The Game Company", Printed);
		Tap("settings");
		Engine.Run(0.6f);
		Assert.Equal("SettingsPage", Scene);
		Open("menu", 5);
		Tap("store");
		Engine.Run(0.6f);
		Assert.Equal("Store", Scene);
	}

	[Fact]
	public void SettingsSoundButtonTogglesTheSound()
	{
		SettingsPage.sound = true;
		Open("SettingsPage");
		Tap("soundbutton");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("soundoff", Gui("soundbutton").texture.name);
		Assert.Contains("sound=False", File.ReadAllText("PlayerPrefs.txt"));
		Tap("soundbutton");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("soundon", Gui("soundbutton").texture.name);
		Assert.Contains("sound=True", File.ReadAllText("PlayerPrefs.txt"));
	}

	[Fact]
	public void SettingsSharesOpensMoreGamesAndCloses()
	{
		Open("SettingsPage");
		Tap("fb");
		Tap("moregames");
		Assert.Contains("Ads: shares the game", Printed);
		Assert.Contains("Opens market://", Printed);
		Tap("close");
		Engine.Run(0.3f);
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void LevelSelectionShowsCoinsFitsButtonsAndAlertsEveryThirdVisit()
	{
		PlayerPrefs.SetInt("score", 1234);
		NativeAlertExample.levelshowtimes = 0;
		Open("LevelSelection");
		Open("LevelSelection");
		Assert.Equal("1234", GameObject.Find("coinstext").guiText.text);
		// On 1280x720: x = 1280 / (800 / -16) = -25.6, y = 720 / (480 / -16) = -24, width = 1280 /
		// 25 = 51.2, height = 720 / 15 = 48.
		Assert.Equal(new Rect(-25.6f, -24, 51.2f, 48), Gui("plus_btn").pixelInset);
		Assert.Equal(new Rect(-25.6f, -24, 51.2f, 48), Gui("avb").pixelInset);
		Assert.DoesNotContain("Native alert", Printed);
		// This is the third visit: the first two print no alert, and the third shows it and sets
		// the counter back to 0.
		Open("LevelSelection");
		Assert.Contains("Native alert shows", Printed);
		Assert.Equal(0, NativeAlertExample.levelshowtimes);
	}

	/// <summary>
	/// A saved value of 2 is neither 0 nor 1, so the buttons keep the textures Example gave them,
	/// which are named after the buttons.
	/// </summary>
	[Theory]
	[InlineData(1, "cunlock", "sunlock")]
	[InlineData(0, "clock", "slock")]
	[InlineData(2, "city", "snow")]
	public void SavedTrackFlagsSetTheLockImages(int saved, string city, string snow)
	{
		PlayerPrefs.SetInt("level2buyed", saved);
		PlayerPrefs.SetInt("level4buyed", saved);
		Open("LevelSelection");
		Assert.Equal(city, Gui("city").texture.name);
		Assert.Equal(snow, Gui("snow").texture.name);
	}

	[Fact]
	public void LevelSelectionPlaysUnlockedTracks()
	{
		PlayerPrefs.SetInt("level2buyed", 1);
		PlayerPrefs.SetInt("level4buyed", 1);
		foreach (var (track, level) in new[] { ("highway", 1), ("city", 2), ("snow", 3) })
		{
			Open("LevelSelection");
			Tap(track);
			Assert.Equal(level, LevelSelection.level);
			Assert.Equal("BikeSelection", Scene);
		}
	}

	[Fact]
	public void LevelSelectionBuysLockedTracksWithEnoughCoinsAndStays()
	{
		// The asserts show that city costs 300000, taking the score from 800000 to 500000, and
		// that snow then takes the remaining 500000.
		PlayerPrefs.SetInt("score", 800000);
		Open("LevelSelection");
		Tap("city");
		Assert.Equal(500000, PlayerPrefs.GetInt("score"));
		Assert.Equal(1, PlayerPrefs.GetInt("level2buyed"));
		Assert.Equal("cunlock", Gui("city").texture.name);
		Tap("snow");
		Assert.Equal(0, PlayerPrefs.GetInt("score"));
		Assert.Equal(1, PlayerPrefs.GetInt("level4buyed"));
		Assert.Equal("sunlock", Gui("snow").texture.name);
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void TooFewCoinsPlusAndHomeLeaveLevelSelection()
	{
		// The score is one coin short of snow's 500000. The expected scenes are "Store" and
		// "store", which differ in case; Example's table ignores case, while loadedLevelName keeps
		// the name as given.
		PlayerPrefs.SetInt("score", 499999);
		foreach (var (button, scene) in new[] { ("snow", "Store"), ("plus_btn", "store"), ("home", "menu") })
		{
			Open("LevelSelection");
			Tap(button);
			Assert.Equal(scene, Scene);
		}
		Assert.Equal(499999, PlayerPrefs.GetInt("score"));
		Assert.Equal(-1, PlayerPrefs.GetInt("level4buyed", -1));
	}

	[Fact]
	public void BikeSelectionFitsItsArrowsToTheScreen()
	{
		OpenDoubled("BikeSelection", "left");
		Assert.Equal(new Rect(0, -32, 64, 80), Gui("left").pixelInset);
		Assert.Equal(new Rect(-32, -32, 64, 64), Gui("right").pixelInset);
	}

	[Fact]
	public void StoreAsksBillingForEachProductUnpaid()
	{
		Open("Store");
		foreach (var (button, sku) in new[] { ("btn1", "noads"), ("btn2", "unlockguns"), ("btn3", "unlockgunslevels") })
		{
			// EndsWith checks that each tap's billing line is the last thing printed.
			Tap(button);
			Assert.EndsWith("Billing: " + sku + " asked for, not paid" + Environment.NewLine, Printed);
		}
	}

	[Fact]
	public void LevelCompleteAddsTheRideToTheScore()
	{
		PlayerPrefs.SetInt("score", 1000);
		cameraswitch.distance = 250;
		loadatate.Moneyindex = 50;
		// The score becomes 1000 + 250 + 50 = 1300. The ad calls come only after a further 0.4
		// seconds.
		Open("LevelComplete", 0.4f);
		Assert.Equal(1300, PlayerPrefs.GetInt("score"));
		Assert.Equal("1300", GameObject.Find("moneytxt").guiText.text);
		Assert.Equal("250", GameObject.Find("distancetxt").guiText.text);
		Assert.Equal(0, loadatate.Moneyindex);
		Assert.DoesNotContain("Ads:", Printed);
		Engine.Run(0.4f);
		Assert.Contains("Ads: shows the ad for LEVEL_FAIL", Printed);
		Assert.Contains("Ads: hides the Google+ button", Printed);
		Assert.Equal(0.8f, Gui("home").transform.position.y);
	}

	[Fact]
	public void LevelCompleteSharesAndLeaves()
	{
		Open("LevelComplete");
		foreach (string button in new[] { "fb", "messenger", "twitter", "whatsapp", "moregames" })
			Tap(button);
		// Only fb, messenger, twitter and whatsapp share; moregames opens the market link instead.
		Assert.Equal(4, Printed.Split("Ads: shares the game").Length - 1);
		Assert.Contains("Opens market://", Printed);
		Tap("store");
		Assert.Equal("Store", Scene);
		Open("LevelComplete");
		Tap("home");
		Assert.Equal("menu", Scene);
	}

	[Theory]
	[InlineData(1, "highway")]
	[InlineData(2, "city")]
	[InlineData(3, "snow")]
	public void RetryLoadsTheTrackOfTheLevel(int level, string track)
	{
		LevelSelection.level = level;
		Open("LevelComplete");
		Tap("retry");
		// The track scenes are not in Example's table, so Build only logs them. The load is
		// expected between 0.4 and 0.6 seconds after the tap.
		Engine.Run(0.4f);
		Assert.Equal("LevelComplete", Scene);
		Engine.Run(0.2f);
		Assert.Equal(track, Scene);
	}

	[Fact]
	public void TapOutsideEveryButtonDoesNothing()
	{
		PlayerPrefs.SetInt("score", 900000);
		Open("LevelSelection");
		// Pixel (1, 1) is at the bottom left, outside every button rect.
		Engine.Tap(1, 1);
		Engine.Run(1);
		Assert.Equal("LevelSelection", Scene);
		Assert.Equal(900000, PlayerPrefs.GetInt("score"));
		Assert.Equal("clock", Gui("city").texture.name);
	}
}
