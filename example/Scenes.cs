// The host's part in place of the engine's scene files: builds the Menu and level scenes' objects and
// wires them as the scenes would. Art is blank: sprites, materials and clips named after their fields.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside SceneManager.LoadPending after the old scene's objects are removed, so
/// every GameObject made here joins the new scene, and its scripts get Awake and Start later in
/// that same frame.
/// </summary>
public static class Scenes
{
	/// <summary>Build order: Menu (0), Level1, Level2, Level3; the levels share one layout.</summary>
	public static void Register()
	{
		// Menu is added first and so has index 0, which is what loadedLevel reads after a return
		// to the menu; Level1 to Level3 get 1 to 3, all built by the same Level method.
		SceneManager.AddScene("Menu", Menu);
		foreach (var level in new[] { "Level1", "Level2", "Level3" }) SceneManager.AddScene(level, Level);
	}

	/// <summary>
	/// Setting transform.parent also adds the object to the parent's children, which
	/// activeInHierarchy, GetComponentInChildren and Instantiate's copy all walk; a null parent
	/// leaves a root object.
	/// </summary>
	static GameObject Make(string name, GameObject parent)
	{
		var o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		return o;
	}

	static GameObject Buton(string name, GameObject parent, Action click)
	{
		var o = Make(name, parent);
		// Host.Click finds the Button by its object's name and invokes this onClick, which runs
		// the given action.
		o.AddComponent<Button>().onClick.AddListener(click);
		return o;
	}

	/// <summary>A Text on the object, set as the script's field of the object's name when it has one.</summary>
	static Text Label(GameObject o, object script = null, string text = "")
	{
		var t = o.AddComponent<Text>();
		t.text = text;
		// Reflection looks for a public field on the script with the object's exact name and
		// stores the Text there; with no script, or no such field, the Text is only added.
		script?.GetType().GetField(o.name)?.SetValue(script, t);
		return t;
	}

	static Image Picture(GameObject o, string sprite = null)
	{
		var image = o.AddComponent<Image>();
		// Without a sprite name the Image's sprite stays null, and Host.Show prints it as "[]".
		if (sprite != null) image.sprite = Blank<Sprite>(sprite);
		return image;
	}

	static T Blank<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

	/// <summary>A blank sprite or clip, named after its field, for each such field left empty.</summary>
	static void Art(object script)
	{
		// Only public fields are read, and only empty Sprite or AudioClip ones are filled, so a
		// field set before this call keeps its value.
		foreach (var f in script.GetType().GetFields())
			if (f.GetValue(script) == null && (f.FieldType == typeof(Sprite) || f.FieldType == typeof(AudioClip)))
			{
				var asset = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
				asset.name = f.Name;
				f.SetValue(script, asset);
			}
	}

	static void Menu()
	{
		var canvas = Make("Menu", null);
		var mm = canvas.AddComponent<MenuManager>();
		canvas.AddComponent<AudioSource>();
		var dil = canvas.AddComponent<oyunDilmanager>();
		// Art runs right after AddComponent and before the frame's Awake, so the script already
		// sees its clips and sprites when it wakes.
		Art(mm);
		mm.scroll = canvas.AddComponent<ScrollRect>();
		mm.paratext = Label(Make("paratext", canvas));
		mm.leveltext = Label(Make("leveltext", canvas));
		mm.odultext = Label(Make("odultext", canvas));
		Buton("home", canvas, () => mm.menuButonlari(0));
		Buton("shop", canvas, () => mm.menuButonlari(1));
		Buton("video", canvas, () => mm.menuButonlari(2));
		Buton("play", canvas, () => mm.menuButonlari(3));
		Buton("setting", canvas, () => mm.menuButonlari(6));
		Buton("facebook", canvas, mm.facebook);
		Buton("twiter", canvas, mm.twiter);
		Buton("instagram", canvas, mm.instagram);
		Buton("developerbuton", canvas, mm.developerbuton);

		mm.asker = Make("asker", canvas);
		mm.sahnesec = Make("sahnesec", canvas);
		Buton("okButon", mm.sahnesec, mm.okButon);
		// All three stage buttons call the same bolumsecButon, and each gets an Image.
		var stages = Enumerable.Range(1, 3).Select(i => Buton("sahne" + i, mm.sahnesec, mm.bolumsecButon)).ToArray();
		foreach (var stage in stages) Picture(stage);
		(mm.sahne1, mm.sahne2, mm.sahne3) = (stages[0], stages[1], stages[2]);
		mm.levelsec = Make("levelsec", canvas);
		var pages = Enumerable.Range(1, 3).Select(i => Make("levelsahne" + i, mm.levelsec)).ToArray();
		(mm.levelsahne1, mm.levelsahne2, mm.levelsahne3) = (pages[0], pages[1], pages[2]);
		// With 91 slots the index equals the level number and slot 0 stays null. Level i goes on
		// page (i - 1) / 30: level 30 gives 0, the first page, and level 31 gives 1, the second.
		mm.Leveller = new GameObject[91];
		for (int i = 1; i <= 90; i++)
		{
			// Copying i gives each lambda its own number; a for-loop variable is shared, so
			// capturing i would make every button pass 91.
			int level = i;
			mm.Leveller[i] = Buton("level" + i, pages[(i - 1) / 30], () => mm.levelButon(level));
			Picture(mm.Leveller[i]);
			Label(Make("text", mm.Leveller[i]));
		}

		// Weapons 1 to 11; index 0 is unused. Weapon 1 is free.
		mm.store = Make("store", canvas);
		(mm.SEC, mm.BUY, mm.LOCK, mm.Fiyat, mm.FiyatText) = (new GameObject[12], new GameObject[12], new GameObject[12], new int[12], new Text[12]);
		for (int i = 1; i <= 11; i++)
		{
			int weapon = i;
			mm.SEC[i] = Buton("sec" + i, mm.store, () => mm.SilahSecButon(weapon));
			Label(mm.SEC[i], dil, "SELECT");
			mm.BUY[i] = Buton("buy" + i, mm.store, () => mm.SilahAlButon(weapon));
			Label(mm.BUY[i], dil, "BUY");
			mm.LOCK[i] = Make("lock" + i, mm.store);
			Picture(mm.LOCK[i], "lock");
			mm.FiyatText[i] = Label(Make("price" + i, mm.store));
			// Prices rise by 1000 a weapon: weapon 1 costs 0, weapon 11 costs 10000.
			mm.Fiyat[i] = (i - 1) * 1000;
		}

		mm.videoizle = Make("videoizle", canvas);
		Label(Buton("watchvideo", mm.videoizle, mm.ShowRewardedAd), dil);
		mm.settings = Make("settings", canvas);
		Label(Make("music", mm.settings), dil);
		mm.musicimg = Picture(Buton("musicButon", mm.settings, mm.musicButon));
		Label(Make("sound", mm.settings), dil);
		mm.soundimg = Picture(Buton("soundButon", mm.settings, mm.soundButon));
		Label(Make("hassasiyet", mm.settings), dil);
		mm.hassasiyetSlider = Make("hassasiyetSlider", mm.settings).AddComponent<Slider>();
		// The slider's value is dropped and hassasiyet is called; Slider only raises
		// onValueChanged when the clamped value really changes.
		mm.hassasiyetSlider.onValueChanged.AddListener(value => mm.hassasiyet());
		mm.loadingmenu = Make("loadingmenu", canvas);
		Label(Make("loading", mm.loadingmenu), dil);
	}

	static void Level()
	{
		var root = Make("Game", null);
		var gm = root.AddComponent<GameManager>();
		root.AddComponent<AudioSource>();
		var dil = root.AddComponent<dilmanager>();
		Art(gm);

		// Prefabs lie under an inactive holder, out of the running scene; their copies are not.
		var prefabs = Make("prefabs", null);
		// FindObjectsOfType and the frame loop skip objects whose parent is inactive, so these
		// prefabs never wake, update or count as zombies. Instantiate copies each prefab's own
		// active flag and gives the copy no parent, so copies are live.
		prefabs.SetActive(false);
		gm.splater = Enumerable.Range(1, 2).Select(i => Picture(Make("splatter" + i, prefabs), "splatter" + i).gameObject).ToArray();
		gm.Zombi = Enumerable.Range(1, 2).Select(i => Zombie("zombie" + i, prefabs)).ToArray();
		gm.ZombiPos = Enumerable.Range(1, 4).Select(i =>
		{
			var point = Make("ZombiPos" + i, root).transform;
			// The four spawn points lie at x = i * 10 - 25, that is -15, -5, 5 and 15, all at z
			// 30.
			point.position = new Vector3(i * 10 - 25, 0, 30);
			return point;
		}).ToArray();
		// The player stays at the origin, and zombies turn towards it; its Stop child carries the
		// Collider that Host.Touch("Stop") hands to every live zombie.
		var player = Make("Player", null);
		player.tag = "Player";
		var stop = Make("Stop", player);
		stop.tag = "Stop";
		stop.AddComponent<Collider>();

		Label(Make("health", root), dil);
		gm.canSlider = Make("canSlider", root).AddComponent<Slider>();
		gm.canT = Label(Make("canT", root));
		Label(Make("gorev", root), dil);
		gm.SayiT = Label(Make("SayiT", root));
		Label(Make("level", root), dil);
		Buton("pausebuton", root, gm.pausebuton);

		gm.pausemenu = Make("pausemenu", root);
		Label(Make("paused", gm.pausemenu), dil);
		Label(Buton("devamet", gm.pausemenu, gm.devamEtbuton), dil);
		Label(Buton("yenidenoyna", gm.pausemenu, gm.yenidenOynaButon), dil);
		Label(Buton("anamenu", gm.pausemenu, gm.anamenubuton), dil);

		gm.finalmenu = Make("finalmenu", root);
		// basarili and basarisiz are kept as GameObjects so their activeSelf shows which result
		// the final menu shows.
		gm.basarili = Label(Make("basarili", gm.finalmenu), dil).gameObject;
		gm.basarisiz = Label(Make("basarisiz", gm.finalmenu), dil).gameObject;
		Label(Make("oldurulendusman", gm.finalmenu), dil);
		gm.olendusmanT = Label(Make("olendusmanT", gm.finalmenu));
		Label(Make("hedefdusman", gm.finalmenu), dil);
		gm.hedefdusmanT = Label(Make("hedefdusmanT", gm.finalmenu));
		Label(Make("kazanılanpara", gm.finalmenu), dil);
		gm.kazanilanparaT = Label(Make("kazanilanparaT", gm.finalmenu));
		Label(Make("toplampara", gm.finalmenu), dil);
		gm.toplamParaT = Label(Make("toplamParaT", gm.finalmenu));
		gm.nexlevelButon = Buton("next", gm.finalmenu, gm.NextButton);
		Label(gm.nexlevelButon, dil);
		// Retry on the final menu and replay on the pause menu call the same yenidenOynaButon.
		gm.levelButon = Buton("tekrar", gm.finalmenu, gm.yenidenOynaButon);
		Label(gm.levelButon, dil);
		Label(Buton("menu", gm.finalmenu, gm.anamenubuton), dil);
	}

	/// <summary>A zombie, tagged "Dummie": a body with one of its materials and its own health slider.</summary>
	static GameObject Zombie(string name, GameObject parent)
	{
		var zombie = Make(name, parent);
		// Host.Zombies and Host.Shoot find zombies by their Enemy component, not by this tag.
		zombie.tag = "Dummie";
		var enemy = zombie.AddComponent<Enemy>();
		zombie.AddComponent<NavMeshAgent>();
		zombie.AddComponent<Animator>();
		zombie.AddComponent<CapsuleCollider>();
		enemy.karakter = Make("karakter", zombie);
		enemy.karakter.AddComponent<SkinnedMeshRenderer>();
		// Each zombie gets three materials named after it, such as zombie1_skin1 to zombie1_skin3;
		// the tests expect its renderer to wear one of them.
		enemy.mat = Enumerable.Range(1, 3).Select(i => Blank<Material>(name + "_skin" + i)).ToArray();
		enemy.canslider = Make("canslider", zombie).AddComponent<Slider>();
		return zombie;
	}
}
