/*
 * Drives whole levels through Host, where time only moves in frames of 0.0625 seconds, and checks
 * the level table, attack values, spawning, one zombie's life, bites and failure, winning, pause,
 * replay and the return to the menu. Most timings are checked just before and just after they fall
 * due, which pins each delay to a half-second window.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class LevelTests : SceneTest
{
	[Theory]
	[InlineData(3, 6f, 100f, 12, 2)]
	[InlineData(12, 8f, 120f, 16, 2)]
	public void LevelTableSetsHitHealthTargetAndInterval(int bolum, float zombiguc, float can, int hedef, int cikma)
	{
		var gm = StartLevel(bolum);
		Assert.Equal(zombiguc, PlayerPrefs.GetFloat("zombiguc"));
		Assert.Equal((can, hedef, cikma), (gm.can, gm.HedefDusmanSayisi, gm.cikmazamani));
		Assert.Equal((can, can), (gm.canSlider.value, gm.canSlider.maxValue));
	}

	[Theory]
	[InlineData(4, 28f)]
	[InlineData(3, 52f)]
	[InlineData(9, 76f)]
	public void AttackGrowsWithTheWeaponAndDoublesForWeapons3And9(int weapon, float atak)
	{
		// Weapon 4 gives 28, while weapons 3 and 9 give 52 and 76, the doubled values the test
		// name refers to.
		StartLevel(1, weapon);
		Assert.Equal(atak, PlayerPrefs.GetFloat("atak"));
	}

	[Fact]
	public void LevelStartsWithFullHealthNoKillsMenusHiddenAndMusicPreference()
	{
		PlayerPrefs.SetInt("music", 1);
		var gm = StartLevel(1);
		// Kills read "0 / 7", killed against level 1's target of seven.
		Assert.Equal(("100", "0 / 7"), (Screen("canT"), Screen("SayiT")));
		Assert.False(gm.finalmenu.activeSelf || gm.pausemenu.activeSelf || gm.basarili.activeSelf || gm.nexlevelButon.activeSelf);
		// A music preference of 1 sets the global volume to 0 when the level starts.
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void ZombiesSpawnEachIntervalAtAnotherPointUpToTheTargetAndNotAfterTheEnd()
	{
		var gm = StartLevel(1);
		// Nothing spawns in the first 0.5 s; the first zombie comes by 1 s and each next one
		// within a second, seven by 7 s, then none.
		Host.Wait(0.5f);
		Assert.Empty(AllZombies);
		var last = gm.ZombiPos[0].position;
		for (int i = 1; i <= 7; i++)
		{
			Host.Wait(i == 1 ? 0.5f : 1);
			Assert.Equal(i, AllZombies.Length);
			var at = AllZombies.Last().transform.position;
			Assert.Contains(at, gm.ZombiPos.Select(p => p.position));
			// The first zombie is checked against point 1, so it must spawn somewhere else; each
			// later one must differ from the one before.
			Assert.NotEqual(last, at);
			last = at;
		}
		Host.Wait(3);
		Assert.Equal(7, AllZombies.Length);

		StartLevel(1);
		// A bite of 100 empties level 1's full health, so the level ends and nothing spawns.
		GameManager.gm.canDusur(100);
		Host.Wait(3);
		Assert.Empty(AllZombies);

		gm = StartLevel(1);
		// With a single point the new-point rule cannot hold, and the test expects spawning to go
		// on there, two zombies in 2 s.
		gm.ZombiPos = new[] { gm.ZombiPos[0] };
		Host.Wait(2);
		Assert.All(AllZombies, z => Assert.Equal(gm.ZombiPos[0].position, z.transform.position));
		Assert.Equal(2, AllZombies.Length);
	}

	[Fact]
	public void ZombieRisesWalksStopsAndDiesOnce()
	{
		var gm = StartLevel(1);
		Host.Wait(1);
		var zombie = AllZombies.Single();
		var player = GameObject.FindWithTag("Player").transform;
		Assert.Contains(zombie.karakter.GetComponent<SkinnedMeshRenderer>().material, zombie.mat);
		Assert.Equal((zombie.transform, zombie.transform), (zombie.karakter.transform.parent, zombie.canslider.transform.parent));
		Assert.Equal((player.position - zombie.transform.position).normalized, zombie.transform.forward);
		Assert.Equal(100, zombie.canslider.value);
		// Shooting fails until the koliderAc event, because Host.Shoot needs the zombie's
		// CapsuleCollider enabled.
		Assert.False(Host.Shoot());

		Host.Event("koliderAc");
		var anim = zombie.GetComponent<Animator>();
		var agent = zombie.GetComponent<NavMeshAgent>();
		Assert.InRange(anim.GetInteger("Walk"), 1, 2);
		Assert.Equal(player.position, agent.destination);
		Host.Touch("Stop");
		Assert.True(agent.isStopped);
		Assert.Equal(0, anim.GetInteger("Walk"));
		Assert.InRange(anim.GetInteger("Attack"), 1, 2);

		Assert.True(Host.Shoot());
		// One shot takes 22 from 100, leaving 78 on both the field and the slider.
		Assert.Equal((78, 78), (zombie.can, zombie.canslider.value));
		while (Host.Shoot()) { }
		// Shots repeat until Host.Shoot finds no live zombie; this extra hit on the dead zombie
		// must leave can at 0 and the kill count at 1.
		zombie.CanKontrol(22);
		Assert.Equal((0, 1), (zombie.can, GameManager.olendusmanSayisi));
		Assert.Equal("1 / 7", Screen("SayiT"));
		// The dead body is still there at 4.5 s and gone at 5 s.
		Host.Wait(4.5f);
		Assert.Contains(zombie, AllZombies);
		Host.Wait(0.5f);
		Assert.DoesNotContain(zombie, AllZombies);
	}

	[Fact]
	public void BitesLowerHealthAndAtZeroClearTheZombiesAndPayTheFailureOnce()
	{
		PlayerPrefs.SetInt("para", 100);
		var gm = StartLevel(3);
		KillNextZombie(2);
		Host.Wait(2);
		Host.Event("canDusur");
		// A level 3 bite takes 6, the zombiguc the table sets, so 100 drops to 94, and one
		// splatter copy appears.
		Assert.Equal("94", Screen("canT"));
		Assert.Single(Object.FindObjectsOfType<UnityEngine.UI.Image>(), i => i.gameObject.name.EndsWith("(Clone)"));
		while (gm.can > 0) Host.Event("canDusur");
		Assert.Empty(AllZombies);
		Host.Wait(1);
		Assert.False(gm.finalmenu.activeSelf);
		Host.Wait(0.5f);
		Assert.True(gm.basarisiz.activeSelf && gm.levelButon.activeSelf && !gm.basarili.activeSelf);
		Host.Wait(3);
		// 31 coins are paid on top of 100; three more seconds add nothing more, so the failure
		// pays only once.
		Assert.Equal(100 + 30 + 1, PlayerPrefs.GetInt("para"));
		Assert.Equal(("31", "131"), (Screen("kazanilanparaT"), Screen("toplamParaT")));
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(5, 5)]
	public void WinPaysOnceUnlocksOnlyFromTheHighestLevelAndNextOpensTheStagePage(int unlocked, int after)
	{
		var gm = StartLevel(1);
		PlayerPrefs.SetInt("level", unlocked);
		for (int i = 0; i < 7; i++) KillNextZombie();
		Host.Wait(1);
		Assert.False(gm.finalmenu.activeSelf);
		Host.Wait(3);
		Assert.True(gm.basarili.activeSelf && gm.nexlevelButon.activeSelf && !gm.basarisiz.activeSelf);
		// A win pays 107. The unlocked level goes from 1 to 2 only because level 1 was the
		// highest; with 5 already open it stays 5.
		Assert.Equal((107, after), (PlayerPrefs.GetInt("para"), PlayerPrefs.GetInt("level")));
		Assert.Equal("107", Screen("kazanilanparaT"));

		Assert.True(Host.Click("next"));
		// One frame lets the pending menu load run.
		Host.Wait(Host.Frame);
		var mm = Object.FindObjectsOfType<MenuManager>().Single();
		Assert.True(mm.sahnesec.activeSelf && mm.sahne1.activeSelf && !mm.asker.activeSelf);
		Assert.Equal("" + after, Screen("leveltext"));
	}

	[Fact]
	public void PauseFreezesSpawningUntilContinue()
	{
		var gm = StartLevel(1);
		Assert.True(Host.Click("pausebuton"));
		Assert.True(gm.pausemenu.activeSelf);
		// While paused, three seconds spawn nothing; after continuing, one zombie comes within a
		// second.
		Host.Wait(3);
		Assert.Empty(AllZombies);
		Assert.True(Host.Click("devamet"));
		Assert.False(gm.pausemenu.activeSelf);
		Host.Wait(1);
		Assert.Single(AllZombies);
	}

	[Fact]
	public void ReplayLoadsTheSameLevelAndMainMenuTheSoldierPanel()
	{
		PlayerPrefs.SetInt("menu", 3);
		Host.Load("Level2");
		var first = GameManager.gm;
		Host.Click("pausebuton");
		Assert.True(Host.Click("yenidenoyna"));
		Host.Wait(Host.Frame);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotSame(first, GameManager.gm);
		// Time.timeScale is global and kept across loads, so replay from pause must set it back to
		// 1.
		Assert.Equal(1, Time.timeScale);

		Host.Click("pausebuton");
		Assert.True(Host.Click("anamenu"));
		Host.Wait(Host.Frame);
		Assert.Equal(0, Application.loadedLevel);
		// With the menu preference at 3, returning to the menu opens the asker panel.
		Assert.True(Object.FindObjectsOfType<MenuManager>().Single().asker.activeSelf);
	}
}
