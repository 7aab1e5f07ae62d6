/*
 * Drives the Menu scene through Host clicks, drags and waits, then checks which panels are active,
 * the PlayerPrefs values and the on-screen text. The SceneTest constructor clears PlayerPrefs
 * before each test, so any pref a test sets must be written before StartMenu, which loads the
 * scene that reads it. Panels gives the expected panel state as an ordered array.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Lists the active panels in this fixed order, not in the order they were shown, so a stage
	/// panel is always expected after "sahnesec".
	/// </summary>
	static string[] Panels(MenuManager mm) =>
		new[] { mm.asker, mm.sahnesec, mm.sahne1, mm.sahne2, mm.sahne3, mm.levelsec, mm.levelsahne1, mm.levelsahne2,
			mm.levelsahne3, mm.store, mm.videoizle, mm.settings, mm.loadingmenu }.Where(p => p.activeInHierarchy).Select(p => p.name).ToArray();

	[Fact]
	public void MenuStartsWithWeapon1Level1AimAndPanelsFollowTheirCodes()
	{
		var mm = StartMenu();
		// These are the values a fresh install starts with, because PlayerPrefs were cleared.
		Assert.Equal((1, 1, 1, 0.8f), (PlayerPrefs.GetInt("weapon"), PlayerPrefs.GetInt("aktifsilah"), PlayerPrefs.GetInt("level"), mm.hassasiyetSlider.value));
		Assert.Equal(new[] { "asker" }, Panels(mm));
		Assert.Equal(("1", "+500"), (Screen("leveltext"), Screen("odultext")));
		// Each button must leave exactly its own panel active, and "home" brings back "asker".
		foreach (var (button, panel) in new[] { ("shop", "store"), ("video", "videoizle"), ("setting", "settings"), ("home", "asker") })
		{
			Assert.True(Host.Click(button));
			Assert.Equal(new[] { panel }, Panels(mm));
		}
		Host.Click("play");
		// okButon steps through the stages in this order and wraps after three clicks: sahne1 to
		// sahne2, sahne3, then back to sahne1.
		foreach (var stage in new[] { "sahne2", "sahne3", "sahne1" })
		{
			Assert.True(Host.Click("okButon"));
			Assert.Equal(new[] { "sahnesec", stage }, Panels(mm));
		}
		Assert.True(Host.Click("sahne1"));
		Assert.Equal(new[] { "levelsec", "levelsahne1" }, Panels(mm));
		Assert.False(Host.Click("okButon"));
	}

	[Fact]
	public void BuyingTakesThePriceOnlyWhenCoinsSufficeAndSelectingHidesTheSelectButton()
	{
		PlayerPrefs.SetInt("para", 1000);
		var mm = StartMenu();
		Host.Click("shop");
		// Before any purchase, SEC[1] and BUY[3] are both hidden.
		Assert.False(mm.SEC[1].activeSelf || mm.BUY[3].activeSelf);
		Assert.True(Host.Click("buy2"));
		// Buying weapon 2 with exactly 1000 coins leaves 0 and raises "weapon" to 2.
		Assert.Equal((0, 2), (PlayerPrefs.GetInt("para"), PlayerPrefs.GetInt("weapon")));
		Assert.Equal(("Purchased", "+1000", "0"), (Screen("price2"), Screen("odultext"), Screen("paratext")));
		Assert.True(mm.BUY[3].activeSelf && !mm.LOCK[3].activeSelf && !mm.BUY[2].activeSelf);

		// With 0 coins the click still lands, but neither the coins nor the weapon change.
		Assert.True(Host.Click("buy3"));
		Assert.Equal((0, 2), (PlayerPrefs.GetInt("para"), PlayerPrefs.GetInt("weapon")));

		// Selecting weapon 2 hides its own SEC button and shows SEC[1] again.
		Assert.True(Host.Click("sec2"));
		Assert.Equal(2, PlayerPrefs.GetInt("aktifsilah"));
		Assert.True(mm.SEC[1].activeSelf && !mm.SEC[2].activeSelf);
	}

	[Fact]
	public void LevelGridOpensUpToTheUnlockedLevelAndStagesAt31And61()
	{
		var mm = StartMenu();
		Host.Click("play");
		Host.Click("okButon");
		// At level 1 the sahne2 button does not respond and shows its passive sprite.
		Assert.False(Host.Click("sahne2"));
		Assert.Equal("sahne2pasif", mm.sahne2.GetComponent<Image>().sprite.name);

		PlayerPrefs.SetInt("level", 31);
		mm = StartMenu();
		Host.Click("play");
		Host.Click("sahne1");
		// Leveller is indexed from 1, so entries 1 to 30 must show their own numbers.
		Assert.All(Enumerable.Range(1, 30), i => Assert.Equal("" + i, mm.Leveller[i].GetComponentInChildren<Text>().text));
		Host.Click("play");
		Host.Click("okButon");
		Assert.True(Host.Click("sahne2"));
		Assert.True(Host.Click("level31"));
		// Level 32 is above the unlocked 31, so it is passive and shows no number. Stage 3 stays
		// disabled until level 61.
		Assert.False(Host.Click("level32"));
		Assert.Equal(("pasif", ""), (mm.Leveller[32].GetComponent<Image>().sprite.name, mm.Leveller[32].GetComponentInChildren<Text>().text));
		Assert.False(mm.sahne3.GetComponent<Button>().enabled);
	}

	[Theory]
	[InlineData(30, 1)]
	[InlineData(31, 2)]
	[InlineData(61, 3)]
	public void LevelButtonShowsLoadingAndASecondLaterLoadsItsScene(int level, int scene)
	{
		// Level 90 unlocks all three stages.
		PlayerPrefs.SetInt("level", 90);
		var mm = StartMenu();
		Host.Click("play");
		// For example, scene 3 needs two okButon clicks: sahne1 to sahne2, then to sahne3.
		for (int stage = 1; stage < scene; stage++) Host.Click("okButon");
		Host.Click("sahne" + scene);
		Assert.True(Host.Click("level" + level));
		Assert.True(mm.loadingmenu.activeSelf);
		// The load delay falls between 0.875 s and the 1.125 s total waited.
		Host.Wait(0.875f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Wait(0.25f);
		Assert.Equal((scene, level), (Application.loadedLevel, PlayerPrefs.GetInt("bolum")));
		Assert.Equal("HEALTH :", Screen("health"));
	}

	[Fact]
	public void SettingsToggleMusicAndSoundAndSaveTheAim()
	{
		var mm = StartMenu();
		Host.Click("setting");
		Assert.True(Host.Click("musicButon"));
		Assert.Equal(("musicOff", 0f), (mm.musicimg.sprite.name, AudioListener.volume));
		Host.Click("musicButon");
		Assert.Equal(("musicOn", 1f), (mm.musicimg.sprite.name, AudioListener.volume));
		Assert.True(Host.Click("soundButon"));
		// Turning sound off sets "sound" to 1 and leaves the listener volume at 1.
		Assert.Equal(("SoundOff", 1, 1f), (mm.soundimg.sprite.name, PlayerPrefs.GetInt("sound"), AudioListener.volume));
		Assert.True(Host.Drag("hassasiyetSlider", 1.2f));
		Assert.Equal(1.2f, PlayerPrefs.GetFloat("hassasiyet"));
	}

	[Theory]
	[InlineData(ShowResult.Finished, 500)]
	[InlineData(ShowResult.Skipped, 0)]
	[InlineData(ShowResult.Failed, 0)]
	public void OnlyAFinishedVideoPaysTheReward(ShowResult result, int para)
	{
		StartMenu();
		Host.Click("video");
		// The advertisement result is set before the click, and only Finished pays 500 coins.
		Advertisement.result = result;
		Assert.True(Host.Click("watchvideo"));
		Assert.Equal((para, "" + para), (PlayerPrefs.GetInt("para"), Screen("paratext")));
	}

	[Fact]
	public void SocialButtonsOpenTheirPagesAndTheDeveloperButtonGivesCoinsAndALevel()
	{
		var mm = StartMenu();
		var output = new StringWriter();
		var console = Console.Out;
		// Console output is redirected to capture the OpenURL lines, and the finally block
		// restores it even if a click throws.
		Console.SetOut(output);
		try
		{
			foreach (var page in new[] { "facebook", "twiter", "instagram" }) Host.Click(page);
		}
		finally { Console.SetOut(console); }
		Assert.Equal(3, output.ToString().Split('\n').Count(l => l.StartsWith("OpenURL: https://")));
		Assert.Contains("twitter.example", output.ToString());

		// The developer button sets the coins to 100000 and the level to 2, which enables
		// Leveller[2].
		Assert.True(Host.Click("developerbuton"));
		Assert.Equal((100000, 2), (PlayerPrefs.GetInt("para"), PlayerPrefs.GetInt("level")));
		Assert.Equal("100000", Screen("paratext"));
		Assert.True(mm.Leveller[2].GetComponent<Button>().enabled);
	}
}
