using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from cleared PlayerPrefs and loads its scene as the start does.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Advertisement.result = ShowResult.Finished;
	}

	/// <summary>Level bolum in Level1, as the Menu's level button leaves it, with the weapon selected.</summary>
	protected static GameManager StartLevel(int bolum, int aktifsilah = 1)
	{
		PlayerPrefs.SetInt("bolum", bolum);
		PlayerPrefs.SetInt("level", bolum);
		PlayerPrefs.SetInt("aktifsilah", aktifsilah);
		Host.Load("Level1");
		return GameManager.gm;
	}

	protected static MenuManager StartMenu()
	{
		Host.Load("Menu");
		return Object.FindObjectsOfType<MenuManager>().Single();
	}

	/// <summary>The text on screen on the object of that name.</summary>
	protected static string Screen(string name) =>
		Object.FindObjectsOfType<Text>().First(t => t.gameObject.name == name).text;

	protected static Enemy[] AllZombies => Object.FindObjectsOfType<Enemy>();

	/// <summary>Waits for the next zombie and shoots it dead, weapon 1 at 22 a shot.</summary>
	protected static Enemy KillNextZombie(float wait = 1)
	{
		Host.Wait(wait);
		var zombie = Host.Zombies.Last();
		Host.Event("koliderAc");
		while (zombie.can > 0) Assert.True(Host.Shoot());
		return zombie;
	}
}
