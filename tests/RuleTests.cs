/*
 * Checks rules that hold across screens: the sound switches, the back key and the screen locker,
 * the masker, stored unlock flags, screen-width layout and vibration. Each test runs on the one
 * game that Booted started, after GameTest's constructor has run a frame and reset the switches,
 * the lock, the ad callbacks and the log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	public RuleTests(Booted booted) : base(booted) { }

	[Fact]
	public void SwitchesGateEffectsAndMusicAndShortSoundsGoAway()
	{
		AudioManagerScript sound = AudioManagerScript.getInstance();
		GameObject audio = GameObject.FindGameObjectWithTag("audio");
		// A frame runs first so that the baseline leaves out sources left by earlier sounds; the
		// end of this test shows that one frame removes them.
		Engine.run(1);
		int sources = audio.components.OfType<AudioSource>().Count();
		Exchange.effectSound = 0;
		Exchange.bgSound = 0;
		sound.playEffect(1);
		sound.playButton();
		sound.playBG(true);
		Assert.False(audio.GetComponent<ItselfAudio>().m_AudioBG.isPlaying);
		Assert.DoesNotContain(Engine.lines, l => l == "sound 1" || l == "sound button" || l == "sound music");
		Exchange.effectSound = 1;
		Exchange.bgSound = 1;
		sound.playEffect(2);
		sound.playButton();
		// playBG is called twice but only one "sound music" line is expected, so a second call
		// while music plays adds none. Lines starting with "sound stop" are filtered out.
		sound.playBG(true);
		sound.playBG(true);
		Assert.Equal(new[] { "sound 2", "sound button", "sound music" }, Engine.lines.Where(l => l.StartsWith("sound") && !l.StartsWith("sound stop")));
		Assert.Equal(sources + 1, audio.components.OfType<AudioSource>().Count());
		Engine.run(1);
		Assert.Equal(sources, audio.components.OfType<AudioSource>().Count());
		sound.setListener(false);
		Assert.False(audio.GetComponent<AudioListener>().enabled);
		sound.setListener(true);
	}

	[Fact]
	public void TheBackKeyReachesTheReceiverButNotWhileLockedNorWhenDestroyed()
	{
		open("map");
		LockScreen.getInstance().lockAll();
		play("back");
		Assert.Equal("map", Engine.scene);
		LockScreen.getInstance().unlockAll();
		// With the map object destroyed, back must neither change the scene nor log an error.
		Object.Destroy(find("map"));
		play("wait 0.1", "back", "wait 0.1");
		Assert.Equal("map", Engine.scene);
		Assert.DoesNotContain(Engine.lines, l => l.StartsWith("error"));
		open("map");
		play("back");
		Assert.Equal("home", Engine.scene);
		Object.Destroy(GameObject.FindGameObjectWithTag("locker"));
		// The tagged locker is replaced with a new one whose collider starts off. lockAll turning
		// that collider on shows that the lock reaches the replacement.
		GameObject locker = new GameObject("locker") { tag = "locker" };
		locker.AddComponent<BoxCollider>().enabled = false;
		locker.AddComponent<Itself>();
		play("wait 0.1");
		LockScreen.getInstance().lockAll();
		Assert.True(locker.GetComponent<BoxCollider>().enabled);
		LockScreen.getInstance().unlockAll();
		Assert.DoesNotContain(Engine.lines, l => l.StartsWith("error"));
	}

	[Fact]
	public void TheKeptLockerBlocksTapsAndTheMaskerShows()
	{
		open("map");
		LockScreen.getInstance().lockAll();
		play("tap map1");
		Assert.Equal(new[] { "locked" }, Engine.lines.Skip(Engine.lines.Count - 1));
		LockScreen.getInstance().unlockAll();
		PanelMask.getInstance().maskAll();
		Assert.True(GameObject.FindGameObjectWithTag("masker").GetComponent<MeshRenderer>().enabled);
		PanelMask.getInstance().unMaskAll();
		Assert.False(GameObject.FindGameObjectWithTag("masker").GetComponent<MeshRenderer>().enabled);
		play("tap map1");
		Assert.Equal("menu1", Engine.scene);
	}

	[Fact]
	public void UnlockFlagsAreSavedAndReadByMapAndLevel()
	{
		PaySys pay = PaySys.getInstance();
		Assert.Equal(string.Join("|", Enumerable.Repeat("0", 15)), PlayerPrefs.GetString("Pay"));
		pay.savePay("map2", 6, "1");
		// Level 6 of map2 is field 7 of the stored string. init runs again before getPay reads the
		// value back.
		Assert.Equal("1", PlayerPrefs.GetString("Pay").Split('|')[7]);
		pay.init();
		Assert.Equal("1", pay.getPay("map2", 6));
		Assert.Equal("0", pay.getPay("map3", 6));
	}

	[Fact]
	public void FreeLevelsAreNeverStoredAndOtherMapNamesGiveError()
	{
		PaySys pay = PaySys.getInstance();
		string stored = PlayerPrefs.GetString("Pay");
		pay.savePay("map1", 3, "0");
		Assert.Equal(stored, PlayerPrefs.GetString("Pay"));
		Assert.Equal("1", pay.getPay("map1", 0));
		Assert.Equal("error", pay.getPay("map4", 5));
	}

	[Fact]
	public void WideScreensStretchTheBackgroundAndButtonsStagger()
	{
		// 2160 / 1920 = 1.125, the expected stretch of bg. The width is put back even if opening
		// throws.
		Screen.width = 2160;
		try { open("map"); }
		finally { Screen.width = 1920; }
		Assert.Equal(1.125f, find("bg").transform.localScale.x, 4);
		open("map");
		Assert.Equal(1f, find("bg").transform.localScale.x);
		Assert.Equal(0.7f, ButtonAnimationSys.getInstance().getTime(0.5f, 3f), 4);
	}

	[Fact]
	public void VibrateReachesTheDevice()
	{
		// The stub's Handheld.Vibrate logs "vibrate", so this line shows that the call reached it.
		Vibrate.VibrateFunc();
		Assert.Contains("vibrate", Engine.lines);
	}
}
