/*
 * Plays whole screens of the booted game, from boot and home through the map and menus to the game
 * and select scenes, and checks the scenes reached, the logged lines and the object state. open
 * loads a scene and runs two frames, and play feeds Player commands. Tests that change shared
 * settings put them back so that later tests see the defaults.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	public BootTests(Booted booted) : base(booted) { }

	[Fact]
	public void BootRestoresTheSwitchesLoadsTheEffectsAndOpensHome()
	{
		Assert.Contains("scene home", booted.bootLines);
		// Booted stored bgSound 0 and no effectSound before booting, so boot gives 0 for music and
		// 1 for effects and writes that 1. The boot-time copies are needed because GameTest sets
		// both switches to 1 before each test.
		Assert.Equal(1, booted.effectAtBoot);
		Assert.Equal(0, booted.bgAtBoot);
		Assert.Equal(1, PlayerPrefs.GetInt("effectSound", -1));
		ItselfAudio audio = GameObject.FindGameObjectWithTag("audio").GetComponent<ItselfAudio>();
		Assert.Equal(new[] { "1", "2" }, audio.effects.Select(c => c.name));
	}

	[Fact]
	public void AWrongBootKeyGivesNoBundleAndOpensNoHome()
	{
		string key = Exchange.soundKey;
		open("map");
		GameObject wrong = new GameObject("key");
		wrong.tag = "wrong";
		// A fresh boot object is pointed at an object with a wrong tag. After a frame the scene is
		// still map and a NullReferenceException is logged.
		new GameObject("boot").AddComponent<AndroidUnityInteraction>().go = wrong;
		Engine.run(1);
		Exchange.soundKey = key;
		Assert.Equal("map", Engine.scene);
		Assert.Contains(Engine.lines, l => l.StartsWith("error: NullReferenceException"));
	}

	[Fact]
	public void PreloadWritesItsFlagsAndUserDataKeepsTheStars()
	{
		// The default of -1 tells a missing key apart from a stored 0.
		Assert.Equal(1, PlayerPrefs.GetInt("omaEffect", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("omaBG", -1));
		UserData.getInstance().LevelStarArray = "3|2|1";
		Assert.Equal("3|2|1", UserData.getInstance().LevelStarArray);
	}

	[Fact]
	public void ASceneLoadCleansTheMessenger()
	{
		Messenger.eventTable["x"] = (Callback)(() => { });
		open("map");
		Assert.Empty(Messenger.eventTable);
	}
}

public class HomeTests : GameTest
{
	public HomeTests(Booted booted) : base(booted) { }

	[Fact]
	public void TheVideoPlaysOnceThenStartOpensTheMap()
	{
		// isMovie is set false so that the first home open plays the video. Across the two opens
		// the video lines appear once and "ad service: screen HOME" appears once per open.
		Panel_Home.isMovie = false;
		open("home");
		play("wait 2");
		open("home");
		string[] seen = Engine.lines.Where(l => l.StartsWith("video") || l.StartsWith("ad service")).ToArray();
		Assert.Equal(new[] { "video htt.mp4 loaded", "video htt.mp4 playing", "video htt.mp4 ended", "ad service: screen HOME", "ad service: screen HOME" }, seen);
		// Two taps on start must load the map only once, giving a single "scene map" line.
		play("tap start", "tap start", "wait 1");
		Assert.Equal("map", Engine.scene);
		Assert.Single(Engine.lines, "scene map");
	}

	[Fact]
	public void BackOpensTheExitDialogWhichStaysOrQuits()
	{
		open("home");
		play("back");
		// The exit dialog turns IsCanShowRest off while it is open. close turns it back on,
		// removes the dialog and does not quit, while exit followed by quit sets Engine.quit.
		Assert.Contains("dialog tuichu", Engine.lines);
		Assert.False(ADControl.getInstance().IsCanShowRest);
		play("tap close");
		Assert.True(ADControl.getInstance().IsCanShowRest);
		Assert.False(Engine.quit);
		Assert.Null(find("dialog(Clone)"));
		play("tap exit", "tap quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void HomeTakesTheAdServiceCallbacks()
	{
		open("home");
		play("ad button leftTop 1", "ad button effect 0", "ad icon", "ad rest");
		// After the four callbacks, parents exists, apps is gone, effects are off, the icon sprite
		// is at half scale, and the rest dialog is open without its close button.
		Assert.NotNull(find("parents"));
		Assert.Null(find("apps"));
		Assert.Equal(0, Exchange.effectSound);
		Assert.Equal(0.5f, find("icon").transform.Find("sprite").localScale.x);
		Assert.Contains("dialog xiuxi", Engine.lines);
		Assert.Null(find("close"));
		play("tap quit", "ad minigame success");
		Assert.True(ADControl.getInstance().IsCanShowRest);
		Assert.Null(keyMonitor.getInstance().CurrentReceiver);
	}

	[Fact]
	public void TheDoorsTurnFlashAndUnlockAndTheRoleSmiles()
	{
		Exchange.swfName = 0;
		open("door");
		play("tap door1", "wait 0.3");
		// Opening a door locks the screen and unlocks it within 3 seconds, leaving doors raised to
		// 20 and door1 turned 75 degrees. comeBack puts both back.
		Assert.True(LockScreen.getInstance().isLocking());
		play("wait 3");
		Assert.False(LockScreen.getInstance().isLocking());
		Assert.Equal(20f, find("doors").transform.localPosition.y);
		Assert.Equal(75f, find("door1").transform.localEulerAngles.y, 3);
		Assert.Contains(Engine.lines, l => l.Contains("onShowSelect"));
		find("door home").SendMessage("comeBack");
		Assert.Equal(-0.84375f, find("doors").transform.localPosition.y, 4);
		Assert.Equal(0f, find("door1").transform.localEulerAngles.y);
		play("tap role", "wait 1", "back");
		// The filter shows the order: the smile sound, the smile animation, the return to normal
		// after the wait, then back's exit dialog.
		Assert.Equal(new[] { "sound smile", "animation role smile", "animation role normal", "dialog tuichu" },
			Engine.lines.Where(l => l.Contains("smile") || l.Contains("role") || l.StartsWith("dialog")));
	}
}

public class MenuTests : GameTest
{
	public MenuTests(Booted booted) : base(booted) { }

	static tk2dUIScrollableArea area() { return find("scroll").GetComponent<tk2dUIScrollableArea>(); }

	[Fact]
	public void MapTwoOpensMenuTwoAndBackGoesHome()
	{
		open("map");
		play("tap map2");
		Assert.Equal("menu2", Engine.scene);
		open("map");
		play("back");
		Assert.Equal("home", Engine.scene);
	}

	[Fact]
	public void AContentButtonSavesTheScrollAndOpensItsGame()
	{
		open("menu1");
		area().scroll(300);
		// scroll(300) moves the content to 300. The content tap stores that value as map1SavePosY
		// and picks game 102, and reopening menu1 restores 300.
		play("tap 102", "wait 1");
		Assert.Equal("game", Engine.scene);
		Assert.Equal(102, Exchange.swfName);
		Assert.Equal(300f, Exchange.map1SavePosY);
		open("menu1");
		Assert.Equal(300f, area().contentContainer.transform.localPosition.y);
		play("back");
		Assert.Equal("map", Engine.scene);
	}

	[Fact]
	public void TheScrollIsClampedAtBothEnds()
	{
		open("menu2");
		play("scroll -50", "scroll 5000", "scroll -300");
		// The values read as moves from the current position, clamped to 0..1200: 0 - 50 gives 0,
		// 0 + 5000 gives 1200, and 1200 - 300 gives 900.
		Assert.Equal(new[] { "scroll 0", "scroll 1200", "scroll 900" }, Engine.lines.Where(l => l.StartsWith("scroll")));
		Assert.Equal(900f, area().contentContainer.transform.localPosition.y);
	}

	[Fact]
	public void TheRestDialogOnAMenuGoesAwayOnQuit()
	{
		open("menu3");
		play("ad rest", "ad rest");
		Assert.Single(Engine.lines, "dialog xiuxi");
		play("tap quit", "wait 0.1");
		Assert.Null(find("dialog(Clone)"));
		Assert.True(ADControl.getInstance().IsCanShowRest);
	}
}

public class GameTests : GameTest
{
	public GameTests(Booted booted) : base(booted) { }

	static void game(int swfName)
	{
		Exchange.swfName = swfName;
		open("game");
	}

	[Fact]
	public void ActionsStepToTheWinOnceAndTheReturnDialogOpensTheMenu()
	{
		game(101);
		play("tap next", "tap next", "tap next", "tap pre", "tap next");
		Assert.Equal(new[] { "action1", "action2", "action3", "action2", "action3" },
			Engine.lines.Where(l => l.StartsWith("gaf 101 action")).Select(l => l.Substring(8)));
		Assert.Single(Engine.lines, "sound win");
		Assert.Null(find("next"));
		play("tap menu", "tap quit", "wait 0.1");
		Assert.Equal("menu1", Engine.scene);
	}

	[Fact]
	public void ActionsAfterADefaultSequenceStillWinOnTheLast()
	{
		string assets = Application.streamingAssetsPath;
		// streamingAssetsPath is pointed into the temp folder that Booted deletes, and game 104's
		// bundle is written there as a zip with one 104.gaf text entry. The path is restored even
		// if opening throws.
		Application.streamingAssetsPath = Path.Combine(Path.GetDirectoryName(Application.persistentDataPath), "streaming");
		Directory.CreateDirectory(Path.Combine(Application.streamingAssetsPath, "assetbundle"));
		using (ZipArchive zip = ZipFile.Open(Path.Combine(Application.streamingAssetsPath, "assetbundle", "104.unity3d"), ZipArchiveMode.Create))
		using (StreamWriter gaf = new StreamWriter(zip.CreateEntry("104.gaf").Open())) gaf.Write("timelines: 0 1\nsequences: Default action1 action2");
		try { game(104); } finally { Application.streamingAssetsPath = assets; }
		play("tap next", "tap next");
		Assert.Single(Engine.lines, "sound win");
		Assert.Null(find("next"));
	}

	[Theory]
	[InlineData(203, "menu2")]
	[InlineData(302, "menu3")]
	public void TheReturnOpensTheMenuOfTheNumbersRange(int swfName, string menu)
	{
		game(swfName);
		play("back", "tap quit", "wait 0.1");
		Assert.Equal(menu, Engine.scene);
	}

	[Fact]
	public void AMissingBundleLeavesNoActions()
	{
		// With no bundle for 150, the load logs "cannot read" and creates no gaf lines and no next
		// button.
		game(150);
		Assert.Contains(Engine.lines, l => l.StartsWith("error: cannot read"));
		Assert.DoesNotContain(Engine.lines, l => l.StartsWith("gaf"));
		Assert.Null(find("next"));
	}

	[Fact]
	public void OnWinCelebratesOnceAndFadesAway()
	{
		game(102);
		find("game").SendMessage("onWin");
		// A second onWin must not celebrate again, so there is only one win sound. The win sprite
		// is anchored to the main camera, fades within 2 seconds and is gone 2 seconds later.
		find("game").SendMessage("onWin");
		Assert.Same(Camera.main, find("win(Clone)").GetComponent<tk2dCameraAnchor>().AnchorCamera);
		play("wait 2");
		Assert.True(find("win(Clone)").GetComponent<tk2dSprite>().color.a < 1f);
		play("wait 2", "tap next", "tap next");
		Assert.Null(find("win(Clone)"));
		Assert.Single(Engine.lines, "sound win");
	}

	[Fact]
	public void ParticlesShareTheirSortingOrderAndPlayOrStop()
	{
		game(102);
		play("tap next", "tap next", "wait 0.1");
		Assert.Equal(5, find("stars").GetComponent<ParticleRenderer>().sortingOrder);
		GameObject tx = find("tx(Clone)");
		Assert.Equal(10, find("tx3").GetComponent<ParticleRenderer>().sortingOrder);
		tx.SendMessage("stop");
		Assert.False(find("tx2").GetComponent<ParticleEmitter>().emit);
		tx.SendMessage("play");
		Assert.True(find("tx2").GetComponent<ParticleEmitter>().emit);
		play("wait 1");
		Assert.Null(find("tx(Clone)"));
	}
}

public class SelectTests : GameTest
{
	public SelectTests(Booted booted) : base(booted) { }

	[Fact]
	public void TheFishChainRunsToItsLoop()
	{
		open("select");
		play("wait 2");
		// Substring(15) drops "animation fish ", leaving the clip names. The chain ends with the
		// button enabled.
		Assert.Equal(new[] { "an1", "an2", "an3" }, Engine.lines.Where(l => l.StartsWith("animation fish")).Select(l => l.Substring(15)));
		Assert.True(find("fish").GetComponent<tk2dButton>().enabled);
	}

	[Fact]
	public void AWrongPackageBlacksTheScreenOnAndroidOnly()
	{
		open("select");
		Assert.Equal(0f, find("camera").transform.position.y);
		// On the Linux default the camera stays at 0. On Android it moves to 10 with a black
		// background, and the platform is restored even if opening throws.
		Application.platform = RuntimePlatform.Android;
		try { open("select"); }
		finally { Application.platform = RuntimePlatform.LinuxPlayer; }
		Assert.Equal(10f, find("camera").transform.position.y);
		Assert.Equal(Color.black, find("camera").GetComponent<Camera>().backgroundColor);
	}
}
