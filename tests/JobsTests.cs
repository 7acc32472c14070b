/*
 * Runs the example's Main with given arguments and typed lines through a redirected console, and
 * checks the printed lines, often several joined by "\n", so their order is asserted too. The
 * constructor gives each test a fresh empty PlayerPrefs file and resets the clock and the quit
 * flag, which earlier tests leave changed. A few tests drive Scenes.Start and Engine.Frame
 * directly to look at a single frame, and several inspect the objects left in the last loaded
 * scene.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example as a user does, with typed input and PlayerPrefs of its own, and reads
/// what it prints; the scene it ends in stays loaded to look at.
/// </summary>
public class JobsTests
{
	/// <summary>
	/// Runs before each test, so all Run calls within one test share one prefs file.
	/// </summary>
	public JobsTests()
	{
		// An empty file reads as no stored keys, so every PlayerPrefs.GetInt returns its default.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
		Time.timeScale = 1;
		// Without this, a test after one that quit would leave Main's loop at once.
		Engine.quit = false;
	}

	static string Run(string args, params string[] input)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		// Once the last line is read, ReadLine returns null and Main returns.
		Console.SetIn(new StringReader(string.Join("\n", input)));
		// An empty argument string gives no arguments: MainMenu on Android.
		Program.Main(args.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		return output.ToString();
	}

	/// <summary>
	/// Finds only active objects in the loaded scene.
	/// </summary>
	static GUITexture Face(string name) => GameObject.Find(name).GetComponent<GUITexture>();

	[Fact]
	public void MainMenuButtonsOpenPagesAndPlayLoadsTheGallery()
	{
		var shown = Run("", "tap Rate", "tap More", "tap Play");
		Assert.Contains("MainMusic plays menu_music", shown);
		Assert.Contains("Rate texture rate_pressed", shown);
		Assert.Contains("Rate plays click once", shown);
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.game", shown);
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Games", shown);
		// The Loading object is shown in the same frame as the request, so its line comes just
		// before the load.
		Assert.Contains("Loading shown\nload level Gallary", shown);
	}

	[Fact]
	public void MainMenuHoverActsOnDesktopOnly()
	{
		Assert.Contains("Play plays click once\nPlay texture play_pressed\n", Run("--platform LinuxPlayer", "mouse enter Play"));
		Assert.EndsWith("Play texture play\n", Run("--platform LinuxPlayer", "mouse enter Play", "wait 1", "mouse exit Play"));
		// On the default platform, hovering makes no sound.
		Assert.DoesNotContain("Play plays", Run("", "mouse enter Play"));
	}

	[Fact]
	public void ReleaseOffAButtonOnlyRestoresIt()
	{
		Scenes.Start("MainMenu");
		Engine.Frame(new[] { new Touch { phase = TouchPhase.Began, position = Face("Play").pixelInset.center } });
		Assert.Equal("play_pressed", Face("Play").texture.name);
		// The point (500, 500) lies outside every rect, since all are 100 wide at x 0.
		Engine.Frame(new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(500, 500) } });
		// An extra frame, so that any level asked for would be loaded before the checks.
		Engine.Frame();
		Assert.Equal("play", Face("Play").texture.name);
		// Loading still hidden and MusicSwitch still present show that no level was loaded.
		Assert.Null(GameObject.Find("Loading"));
		Assert.NotNull(GameObject.Find("MusicSwitch"));
	}

	[Fact]
	public void MusicSwitchFlipsTheMusicAndEscapeQuits()
	{
		// Stored before the run, so the scene prints them as it starts.
		PlayerPrefs.SetInt("Score", 5);
		PlayerPrefs.SetInt("Drift", 7);
		// The tap after Escape is never read, because quitting ends the input loop.
		var shown = Run("", "tap MusicSwitch", "tap MusicSwitch", "key Escape", "tap Play");
		Assert.Contains("load level MainMenu\nMusicSwitch texture music_on\nMusicSwitch plays music\nScore text \"5\"\nDrift text \"7\"", shown);
		Assert.Contains("MusicSwitch texture music_on_pressed", shown);
		Assert.Contains("MusicSwitch stops music\nMusicSwitch texture music_off\nMusicSwitch texture music_off_pressed\nMusicSwitch plays music\nMusicSwitch texture music_on\n", shown);
		Assert.EndsWith("quit\n", shown);
		// Two flips leave the stored Music value back at 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
	}

	[Fact]
	public void StoredOffPrefsStartTheSwitchesOff()
	{
		PlayerPrefs.SetInt("Music", 0);
		PlayerPrefs.SetInt("Sound", 0);
		var shown = Run("", "tap Play");
		Assert.Contains("MusicSwitch texture music_off", shown);
		Assert.DoesNotContain("MusicSwitch plays", shown);
		Assert.Contains("SoundSwitch texture sound_off", shown);
		// Covers every click line, from any object.
		Assert.DoesNotContain("click", shown);
	}

	[Fact]
	public void SoundSwitchSilencesClicksAndClicksWhenBackOn()
	{
		var shown = Run("", "tap SoundSwitch", "tap Rate", "tap SoundSwitch");
		Assert.Contains("SoundSwitch texture sound_on_pressed", shown);
		Assert.Contains("SoundSwitch texture sound_off\n", shown);
		Assert.DoesNotContain("Rate plays", shown);
		Assert.Contains("SoundSwitch texture sound_off_pressed\nSoundSwitch plays click once\nSoundSwitch texture sound_on\n", shown);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void MenuSoundStartsOnAndATouchDownFlipsIt()
	{
		// A first start stores the menu sound as 1.
		Run("", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Run("", "tap MenuSound");
		Assert.Equal("menu_sound_off", Face("MenuSound").texture.name);
		// A third start keeps the 0 the tap stored and the class-wide flag.
		Run("", "wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.False(MenuSound.is_Sound_On);
	}

	[Fact]
	public void MenuSoundDesktopClickShowsTheNewState()
	{
		Run("--platform LinuxPlayer", "mouse up MenuSound");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal("menu_sound_off", Face("MenuSound").texture.name);
		Run("--platform LinuxPlayer", "mouse up MenuSound");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("menu_sound_on", Face("MenuSound").texture.name);
	}

	[Fact]
	public void GalleryShowsTheLevelsTimesAndLocks()
	{
		// Only level 1 is unlocked; level 2 stays locked.
		PlayerPrefs.SetInt("level_1", 1);
		var shown = Run("Gallary", "tap Next", "tap Next");
		Assert.Contains("Caption text \"Complete Task in: 01:00\"", shown);
		Assert.Equal(150, PlayerPrefs.GetInt("lvlTIME_3"));
		Assert.Contains("Picture texture level_1\nlog: cur_level1\nCaption text \"Complete Task in: 01:40\"\n", shown);
		// Moving to the locked level 2 changes the caption and shows the lock.
		Assert.Contains("Picture texture level_2\nlog: cur_level2\nCaption text \"Complete Previous Level in: 01:40\"\nLock shown", shown);
		// On the desktop, mouse up on Next then Prev comes back to level 0.
		shown = Run("Gallary --platform LinuxPlayer", "mouse up Next", "mouse up Prev");
		Assert.Contains("Picture texture level_0\nlog: cur_level0\nCaption text \"Complete Task in: 01:00\"", shown);
	}

	[Fact]
	public void GalleryStopsAtBothEnds()
	{
		// Prev at the first level changes no picture.
		Assert.DoesNotContain("Picture", Run("Gallary", "tap Prev"));
		// Five Nexts stop at the last index, 3.
		Run("Gallary", "tap Next", "tap Next", "tap Next", "tap Next", "tap Next");
		Assert.Equal(3, MainGallary.cur_level);
		Assert.Equal("level_3", Face("Picture").texture.name);
	}

	[Fact]
	public void GalleryPlayLoadsOnlyAnUnlockedLevel()
	{
		// With level 1 locked, Play neither loads nor hides the caption, while More and Home still
		// act.
		var shown = Run("Gallary", "tap Next", "tap Play", "tap More", "tap Home");
		Assert.DoesNotContain("Loading shown", shown);
		Assert.DoesNotContain("Caption hidden", shown);
		Assert.DoesNotContain("City", shown);
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Games", shown);
		Assert.Contains("load level MainMenu", shown);
		PlayerPrefs.SetInt("level_2", 1);
		// The scene the run ends in is assigned to shown inside the assertion, and the next
		// assertion reads it.
		Assert.Contains("GallaryMusic plays gallary_music", shown = Run("Gallary", "tap Next", "tap Next", "tap Play"));
		Assert.Contains("Caption hidden\nLoading shown\nload level City_2\n", shown);
	}

	[Fact]
	public void PauseStopsTheClockAndResumeRunsIt()
	{
		// Two running frames before the pause, then three paused ones.
		var shown = Run("City_0", "wait 2", "tap Pause", "wait 3");
		Assert.Contains("Model turned to (0, 2, 0)", shown);
		Assert.Contains("Pause texture pause_pressed\nHZ ad made\nPause plays click once\nPauseMenu shown\nPause hidden", shown);
		Assert.NotNull(GameObject.Find("HZ ad").GetComponent<HeyZap>());
		Assert.Equal(0, Time.timeScale);
		// The angle after the paused frames is the one printed before them.
		Assert.Equal(2f, GameObject.Find("Model").transform.eulerAngles.y, 3);
		// A fresh City_0 run: pause, resume, and one more frame.
		shown = Run("City_0", "tap Pause", "tap Resume", "wait 1");
		Assert.Contains("Resume plays click once\nPauseMenu hidden\nPause shown", shown);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(3f, GameObject.Find("Model").transform.eulerAngles.y, 3);
	}

	[Fact]
	public void PauseMenuReplaysTheLevelOrGoesToTheMenuWithTheClockRunning()
	{
		PlayerPrefs.SetInt("level_1", 1);
		// Reaches City_1 through the gallery, then replays it from the pause menu.
		Run("Gallary", "tap Next", "tap Play", "tap Pause", "wait 1", "tap Replay");
		Assert.Equal(1f, GameObject.Find("Model").transform.eulerAngles.y, 3);
		Assert.Equal(1, Time.timeScale);
		// Going to the main menu from the pause menu must leave the clock running.
		var shown = Run("City_1", "tap Pause", "tap MainMenu");
		Assert.Contains("MainMenu plays click once", shown);
		Assert.Contains("load level MainMenu\n", shown);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GameOverButtonsActOnTouchDown()
	{
		Assert.Contains("load level City_0\n", Run("City_2", "tap GameOverReplay"));
		// The game-over button still acts while the pause menu is open.
		var shown = Run("City_0", "tap Pause", "tap GameOverMainMenu");
		Assert.Contains("GameOverMainMenu plays click once", shown);
		Assert.Contains("load level MainMenu\n", shown);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GameMusicPlaysAndStopsByMessage()
	{
		Run("", "wait 1");
		var music = GameObject.Find("MainMusic");
		// Sent by name, as other scripts would send it.
		music.SendMessage("GameMusicOff");
		Assert.False(music.GetComponent<AudioSource>().isPlaying);
		music.SendMessage("GameMusicOn");
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
	}
}
