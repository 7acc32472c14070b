// The scenes that the scripts load and look up, made as Unity's scene files would make them, and the
// typed input, one frame a line. Each object has a rect of its own on screen and an AudioSource.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene's objects for Engine.Load and turns each typed input line into one or more
/// Engine frames, finding named objects through the rects recorded while the current scene was
/// built.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Build order: MainMenu is level 0 and City_0 level 1.
	/// </summary>
	public static readonly string[] Levels = { "MainMenu", "City_0", "City_1", "City_2", "City_3", "Gallary" };
	/// <summary>
	/// The one click clip handed to every button and switch in every scene, so their one-shot
	/// sounds print as "plays click once".
	/// </summary>
	static readonly AudioClip click = new AudioClip { name = "click" };
	/// <summary>
	/// Maps each name in the loaded scene to its on-screen rect, so "tap NAME" can reach only the
	/// current scene's objects.
	/// </summary>
	static Dictionary<string, Rect> rects;
	/// <summary>
	/// The next free row; every Obj call takes one and moves it on.
	/// </summary>
	static int slot;

	public static void Start(string level)
	{
		// Both hooks must be set before the load, because Engine.Load calls build, and
		// Application.LoadLevel(int) reads levels.
		Engine.levels = Levels;
		Engine.build = Build;
		Engine.Load(level);
	}

	/// <summary>
	/// tap NAME | tap X Y | key KEY | mouse enter|exit|up NAME | wait N
	/// </summary>
	public static void Step(string line)
	{
		// Runs of spaces are dropped, so an empty line gives no words and falls through to the
		// usage line.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault())
		{
			case "tap":
				// A touch begins at the point, and ends there the next frame.
				var at = w.Length > 2 ? new Vector2(float.Parse(w[1]), float.Parse(w[2])) : rects[w[1]].center;
				// A load asked for in the Began frame happens at that frame's end, so the Ended
				// touch lands in the new scene: Play's centre (50, 145) in MainMenu is far above
				// the Gallary's first row at y 1200.
				Engine.Frame(new[] { new Touch { phase = TouchPhase.Began, position = at } });
				Engine.Frame(new[] { new Touch { phase = TouchPhase.Ended, position = at } });
				break;
			case "key":
				// The key counts as down for this one frame only.
				Engine.Frame(null, Enum.Parse<KeyCode>(w[1]));
				break;
			case "mouse":
				// The verb is capitalised into the message name, so "enter" becomes OnMouseEnter;
				// a load it asks for runs at the end of the following frame.
				Engine.Mouse(w[2], "OnMouse" + char.ToUpper(w[1][0]) + w[1].Substring(1));
				Engine.Frame();
				break;
			case "wait":
				// A count of zero or less runs no frame.
				for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame();
				break;
			default:
				Console.WriteLine("input: tap NAME | tap X Y | key Escape | mouse enter|exit|up NAME | wait N");
				break;
		}
	}

	/// <summary>
	/// Called by Engine.Load once the old scene is cleared; every change made here prints nothing
	/// while the load runs.
	/// </summary>
	static void Build(string level)
	{
		// A new map for each scene, so names from the last one can no longer be tapped.
		rects = new Dictionary<string, Rect>();
		// Each kind of scene has rows of its own, so a touch that ends after a load lands on nothing.
		slot = level == "MainMenu" ? 0 : level == "Gallary" ? 20 : 40;
		if (level == "MainMenu")
		{
			Obj("MainMusic").AddComponent<GameMusic>().audio.clip = new AudioClip { name = "menu_music" };
			var loading = Obj("Loading");
			// Starts hidden, and the three buttons below share it.
			loading.active = false;
			Button<MainMenuBtns>("Play", GallaryBtn.PLAY).Loading = loading;
			Button<MainMenuBtns>("Rate", GallaryBtn.RATE).Loading = loading;
			Button<MainMenuBtns>("More", GallaryBtn.MORE).Loading = loading;
			var music = Obj("MusicSwitch").AddComponent<MainMenuMusic>();
			music.audio.clip = new AudioClip { name = "music" };
			music.Sound = music.GetComponent<GUITexture>();
			music.Sound_tex = Pics("music_on", "music_on_pressed", "music_off", "music_off_pressed");
			music.click = click;
			music.Score = Obj("Score").AddComponent<GUIText>();
			music.Drift = Obj("Drift").AddComponent<GUIText>();
			var sound = Obj("SoundSwitch").AddComponent<MainMenuSound>();
			sound.Sound = sound.GetComponent<GUITexture>();
			sound.Sound_tex = Pics("sound_on", "sound_on_pressed", "sound_off", "sound_off_pressed");
			sound.click = click;
			var menu = Obj("MenuSound").AddComponent<MenuSound>();
			menu.menuSound = menu.GetComponent<GUITexture>();
			menu.Sound_tex_on = Pics("menu_sound_on");
			menu.Sound_tex_off = Pics("menu_sound_off");
			menu.click = click;
		}
		else if (level == "Gallary")
		{
			Obj("GallaryMusic").AddComponent<GameMusic>().audio.clip = new AudioClip { name = "gallary_music" };
			var picture = Obj("Picture").GetComponent<GUITexture>();
			var pictures = Pics("level_0", "level_1", "level_2", "level_3");
			picture.texture = pictures[0];
			var lockIcon = Obj("Lock").GetComponent<GUITexture>();
			lockIcon.texture = Pics("lock")[0];
			var caption = Obj("Caption").AddComponent<GUIText>();
			// Both arrows share the picture, its textures, the lock icon and the caption; only
			// their kind and their own textures differ.
			foreach (var (name, kind) in new[] { ("Next", LEVEL_GALLARY.LEVEL_NEXT), ("Prev", LEVEL_GALLARY.LEVEL_PREV) })
			{
				var arrow = Obj(name).AddComponent<MainGallary>();
				arrow.levelgallary = kind;
				arrow.level_gallery = picture;
				arrow.level_tex = pictures;
				arrow.level_texture = arrow.GetComponent<GUITexture>();
				arrow.level_tex2d = Pics(name.ToLower(), name.ToLower() + "_pressed");
				arrow.level_texture.texture = arrow.level_tex2d[0];
				arrow.lock_texture = lockIcon;
				arrow.Sound = click;
				arrow.unlockleveltext = caption;
			}
			var loading = Obj("Loading");
			loading.active = false;
			foreach (var (name, kind) in new[] { ("Play", MainMenuBtn.PLAY), ("Home", MainMenuBtn.HOME), ("More", MainMenuBtn.MORE) })
			{
				var button = Button<GallaryBtns>(name, kind);
				button.Loading = loading;
				button.unlockleveltext = caption;
			}
		}
		else if (Levels.Contains(level))
		{
			Obj("MAIN").AddComponent<GameMain>();
			var panel = Obj("PauseMenu");
			var pause = Obj("Pause").AddComponent<PauseButton>();
			pause.pausebutton = pause.GetComponent<GUITexture>();
			pause.pausebutton_tex = Pics("pause", "pause_pressed");
			pause.pausebutton.texture = pause.pausebutton_tex[0];
			pause.pauseMenu = panel;
			pause.click = click;
			// The three pause-menu buttons are children of the panel and hide and show with it.
			foreach (var (name, kind) in new[] { ("Resume", pouseBtn.resume), ("Replay", pouseBtn.replay), ("MainMenu", pouseBtn.mainMenu) })
			{
				var button = Button<pauseMenu>(name, kind, panel);
				button.ae = panel;
				button.Pousebutton = pause.gameObject;
			}
			// Hidden once its children exist, so Find skips them and the engine sends them no
			// Update until the panel is shown.
			panel.active = false;
			// These have no parent, so they are active and touchable from the start.
			Button<GameOverMenu>("GameOverReplay", gameOverBtn.replay);
			Button<GameOverMenu>("GameOverMainMenu", gameOverBtn.mainMenu);
			Obj("Model").AddComponent<Rotate>();
		}
		else throw new ArgumentException("no scene " + level);
	}

	/// <summary>
	/// Gives every object a GUITexture and an AudioSource, so the scripts' GetComponent and audio
	/// lookups find them.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null)
	{
		var o = new GameObject(name);
		// Rows are 50 pixels high and 60 apart: slot 2 gives (0, 120, 100, 50), centred at (50,
		// 145).
		rects[name] = o.AddComponent<GUITexture>().pixelInset = new Rect(0, 60 * slot++, 100, 50);
		o.AddComponent<AudioSource>();
		if (parent != null) o.transform.parent = parent.transform;
		return o;
	}

	/// <summary>
	/// One texture per name, in the order given.
	/// </summary>
	static Texture2D[] Pics(params string[] names) => names.Select(n => new Texture2D { name = n }).ToArray();

	/// <summary>
	/// The button scripts share their field names: replay, replay_tex (normal, pressed), click, BtnType.
	/// </summary>
	static T Button<T>(string name, object kind, GameObject parent = null) where T : MonoBehaviour, new()
	{
		// Fields are bound by name when the code runs, so each script type passed here must have
		// all of them.
		dynamic button = Obj(name, parent).AddComponent<T>();
		// The boxed enum is converted to the type of the script's BtnType field when the code
		// runs.
		button.BtnType = (dynamic)kind;
		button.replay = ((T)button).GetComponent<GUITexture>();
		button.replay_tex = Pics(name.ToLower(), name.ToLower() + "_pressed");
		// Each button shows its normal texture first.
		button.replay.texture = button.replay_tex[0];
		button.click = click;
		return button;
	}
}
