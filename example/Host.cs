// The host's part: what the player's taps and the engine's collisions and animation events would do,
// and frames of a fixed length.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	/// <summary>The length of a frame in seconds.</summary>
	public const float Frame = 0.0625f;

	static Host() => Scenes.Register();

	/// <summary>Loads the scene and runs its first frame.</summary>
	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		SceneManager.RunFrame(Frame);
	}

	/// <summary>Clicks the named button when it is on screen and enabled.</summary>
	public static bool Click(string name)
	{
		var button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == name && b.enabled);
		button?.onClick.Invoke();
		return button != null;
	}

	public static bool Drag(string name, float value)
	{
		var slider = UnityEngine.Object.FindObjectsOfType<Slider>().FirstOrDefault(s => s.gameObject.name == name);
		if (slider != null) slider.value = value;
		return slider != null;
	}

	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds; t += Frame) SceneManager.RunFrame(Frame);
	}

	/// <summary>The zombies that have not died.</summary>
	public static Enemy[] Zombies => UnityEngine.Object.FindObjectsOfType<Enemy>().Where(z => !z.GetComponent<Animator>().GetBool("Die")).ToArray();

	/// <summary>A shot of the player's gun, with the attack GameManager saved, on the first zombie whose collider is on.</summary>
	public static bool Shoot()
	{
		var zombie = Zombies.FirstOrDefault(z => z.GetComponent<CapsuleCollider>().enabled);
		zombie?.CanKontrol(PlayerPrefs.GetFloat("atak"));
		return zombie != null;
	}

	/// <summary>The animation event on every live zombie.</summary>
	public static void Event(string name)
	{
		foreach (var zombie in Zombies) zombie.gameObject.SendMessage(name);
	}

	/// <summary>Every live zombie walks into the collider of the object tagged so.</summary>
	public static bool Touch(string tag)
	{
		var target = GameObject.FindWithTag(tag);
		if (target == null) return false;
		foreach (var zombie in Zombies) zombie.gameObject.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
		return true;
	}

	/// <summary>Each object on screen that shows something: its text, slider value and maximum, or sprite.</summary>
	public static void Show()
	{
		foreach (var o in UnityEngine.Object.FindObjectsOfType<Component>().Select(c => c.gameObject).Distinct())
		{
			var slider = o.GetComponent<Slider>();
			var parts = new[]
			{
				o.GetComponent<Text>()?.text,
				slider == null ? null : FormattableString.Invariant($"{slider.value} / {slider.maxValue}"),
				o.GetComponent<Image>() is Image image ? "[" + image.sprite?.name + "]" : null,
			}.Where(p => p != null);
			if (parts.Any()) Console.WriteLine(o.name + ": " + string.Join(" ", parts));
		}
		Console.WriteLine("volume: " + AudioListener.volume.ToString(CultureInfo.InvariantCulture));
	}
}
