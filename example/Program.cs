/*
 * Builds each level's objects in code and walks one whole round through Engine, from the title
 * level through the rinse, dry spray and glass steps to replay. Main hands Layout to Engine first,
 * so whenever a frame ends with a level load, Engine drops the objects that are not kept and calls
 * Layout for the new level. Every step goes through Act, which snapshots each object's State, runs
 * the step and one zero-second frame, and prints the difference along with any level load or
 * opened URL. Click and Pass reach objects through GameObject.Find, so they only see objects that
 * are active in the hierarchy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part that the scene files and Unity would do. Layout puts each
/// level's objects in place; Main plays one round and prints what each action changed.
/// </summary>
public static class Program
{
	/// <summary>
	/// A level name other than the four matched below lays out nothing. Each GameObject adds itself
	/// to Engine.objects in its constructor, so laying out one level twice without clearing
	/// duplicates every object.
	/// </summary>
	public static void Layout(string level)
	{
		if (level == "main")
		{
			Button("play");
			GameObject more = new GameObject("more");
			more.AddComponent<more>();
			more.AddComponent<Collider2D>();
			new GameObject("nhacnen");
		}
		if (level == "main1")
		{
			GameObject mouse = new GameObject("mouse_main");
			// The tools start hidden under a shown parent, so Find cannot reach them until a
			// script shows them.
			foreach (string tool in new[] { "mou_nuoc1", "mou_chai", "mou_xaphong", "mou_khan" })
				WithColliderAndSound(tool, mouse, false);
			WithColliderAndSound("mou_nuoc2", mouse, false).AddComponent<Mouse_nuoc2>();
			WithColliderAndSound("mou_xitkho", mouse, false).AddComponent<Mouse_xitkho>();
			WithColliderAndSound("mou_kinh", mouse, false).tag = "box_kinh";

			GameObject arrows = new GameObject("muiten_main");
			// muiten1 is the only arrow created shown; the other three start hidden.
			new GameObject("muiten1", arrows);
			foreach (string arrow in new[] { "muiten_car", "muiten2", "muiten3" })
				new GameObject(arrow, arrows, false);

			GameObject buttons = new GameObject("butt_main");
			GameObject first = new GameObject("butt_main1", buttons);
			foreach (string button in new[] { "butt2_0", "butt2_1", "butt2_2", "click_nuoc2" })
				Button(button, first);
			// butt_main2 starts hidden, so its buttons are outside the active hierarchy even
			// though each one's own activeSelf is true.
			GameObject second = new GameObject("butt_main2", buttons, false);
			Button("butt2_3", second);
			Button("butt2_4", second);
			// With its collider off, Engine.Click ignores butt2_5 until something enables the
			// collider again.
			Button("butt2_5", second).GetComponent<Collider2D>().enabled = false;

			// The initializer sets the tag after the constructor has already registered the
			// object.
			new GameObject("box_xe") { tag = "box_xe" }.AddComponent<Collider2D>();
			new GameObject("giot nuoc");
			new GameObject("bong");
			GameObject bg3 = new GameObject("bg3");
			new GameObject("car_char", bg3);
			new GameObject("car_new", bg3, false);
			Button("next_1", bg3, false);
			// Each spot gets its own hidden sparkle child, which the tests reach through
			// transform.FindChild because Find skips hidden objects.
			foreach (string spot in new[] { "sao1", "sao2", "sao3" })
			{
				GameObject glass = new GameObject(spot);
				glass.AddComponent<Mouse_xitkinh>();
				glass.AddComponent<Collider2D>();
				new GameObject("sparkle", glass, false);
			}
			new GameObject("nhac");
		}
		if (level == "main2")
		{
			Button("show");
			new GameObject("phukien");
		}
		if (level == "main3")
		{
			Button("replay");
			new GameObject("nhacnen");
		}
	}

	/// <summary>
	/// The collider is what Engine.Click requires before it sends OnMouseDown, and it is what
	/// Trigger hands to the other side. The AudioSource is what State reads for "sound on".
	/// </summary>
	static GameObject WithColliderAndSound(string name, GameObject parent, bool active)
	{
		GameObject obj = new GameObject(name, parent, active);
		obj.AddComponent<Collider2D>();
		obj.AddComponent<AudioSource>();
		return obj;
	}

	/// <summary>
	/// A null parent makes the button a root object.
	/// </summary>
	static GameObject Button(string name, GameObject parent = null, bool active = true)
	{
		GameObject button = WithColliderAndSound(name, parent, active);
		button.AddComponent<click_main1>();
		return button;
	}

	static void Main()
	{
		// This must be set before any frame that ends in a level load, because Frame calls the
		// delegate without a null check.
		Engine.Layout = Layout;
		Layout("main");
		Engine.Frame(0);
		// more is clicked before play, because the frame after play loads main1 and removes main's
		// objects.
		Act("more", () => Click("more"));
		Act("play", () => Click("play"));
		foreach (string button in new[] { "butt2_0", "butt2_1", "butt2_2", "click_nuoc2" })
			Act(button, () => Click(button));
		// 40 passes matches the count at which the rinse test expects the buttons to swap.
		for (int i = 1; i <= 40; i++)
			Act("rinse pass " + i, () => Pass("mou_nuoc2", "box_xe"));
		foreach (string button in new[] { "butt2_3", "butt2_4" })
			Act(button, () => Click(button));
		for (int i = 1; i <= 40; i++)
			Act("dry spray entry " + i, () => Pass("mou_xitkho", "box_xe"));
		Act("butt2_5", () => Click("butt2_5"));
		foreach (string spot in new[] { "sao1", "sao2", "sao3" })
			for (int i = 1; i <= 5; i++)
				Act($"glass pass {i} over {spot}", () => Pass("mou_kinh", spot));
		// Advancing the clock by two seconds lets invokes that are due two seconds after the third
		// glass spot fire.
		Act("2 seconds of frames", () => Engine.Frame(2));
		// Each Act's frame loads the next level, so every button in this list exists only after
		// the previous click.
		foreach (string button in new[] { "next_1", "show", "replay" })
			Act(button, () => Click(button));
	}

	static void Click(string name)
	{
		// The named object must be shown in an active hierarchy. Otherwise Find returns null and
		// Engine.Click fails on reading activeInHierarchy.
		Engine.Click(GameObject.Find(name));
	}

	/// <summary>
	/// An enter followed at once by an exit counts as one stroke. Engine.Trigger does nothing if
	/// either object is inactive.
	/// </summary>
	static void Pass(string tool, string target)
	{
		GameObject toolObject = GameObject.Find(tool), targetObject = GameObject.Find(target);
		Engine.Trigger(toolObject, targetObject, true);
		Engine.Trigger(toolObject, targetObject, false);
	}

	/// <summary>Runs an action and the frame that follows it, then prints one line of what changed.</summary>
	static void Act(string action, Action act)
	{
		// Objects created during the action are not keys here, so they are skipped below. Objects
		// removed during the action are no longer in Engine.objects and do not show up.
		Dictionary<GameObject, string[]> before = Engine.objects.ToDictionary(o => o, State);
		string level = Application.loadedLevelName, url = Application.openedURL;
		act();
		// The frame runs Start and Update and any level load, so their effects are part of this
		// action's line.
		Engine.Frame(0);
		List<string> changes = new List<string>();
		foreach (GameObject obj in Engine.objects.Where(before.ContainsKey))
		{
			// Except keeps only entries that were not there before. For example, before {hidden,
			// alpha 1, , collider on} and after {shown, alpha 0.5, , collider on} give "shown
			// alpha 0.5".
			string[] changed = State(obj).Except(before[obj]).ToArray();
			if (changed.Length > 0)
				changes.Add(obj.name + " " + string.Join(" ", changed));
		}
		if (level != Application.loadedLevelName)
			changes.Add($"loaded {Application.loadedLevelName}, kept: {string.Join(", ", Engine.objects.Where(before.ContainsKey).Select(o => o.name).DefaultIfEmpty("nothing"))}");
		if (url != Application.openedURL)
			changes.Add("opened " + Application.openedURL);
		Console.WriteLine($"{action}: {(changes.Count > 0 ? string.Join("; ", changes) : "no change")}");
	}

	/// <summary>
	/// The entries are visibility, alpha, sound and collider state. Without a playing AudioSource
	/// the sound entry is an empty string, so Except never reports it as a change.
	/// </summary>
	static string[] State(GameObject obj)
	{
		return new[] { obj.activeSelf ? "shown" : "hidden", "alpha " + obj.alpha,
			obj.GetComponent<AudioSource>()?.isPlaying == true ? "sound on" : "",
			obj.GetComponent<Collider2D>()?.enabled == false ? "collider off" : "collider on" };
	}
}
