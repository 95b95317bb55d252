using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<Booted> { }

/// <summary>Boots the game once, as the player does, with its prefs in a temporary folder.</summary>
public class Booted : IDisposable
{
	public readonly List<string> bootLines;
	public readonly int effectAtBoot, bgAtBoot;

	public Booted()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"), "files");
		PlayerPrefs.SetInt("bgSound", 0);
		Scenes.register();
		Scenes.startIn("boot");
		Engine.frame();
		bootLines = new List<string>(Engine.lines);
		effectAtBoot = Exchange.effectSound;
		bgAtBoot = Exchange.bgSound;
		Engine.run(2);
	}

	public void Dispose() { Directory.Delete(Path.GetDirectoryName(Application.persistentDataPath), true); }
}

/// <summary>Each test starts after the last one's frame, with the switches on, no lock, no ad-service subscribers and no lines.</summary>
[Collection("game")]
public abstract class GameTest
{
	protected readonly Booted booted;

	protected GameTest(Booted booted)
	{
		this.booted = booted;
		Engine.frame();
		ADControl ad = ADControl.getInstance();
		ad.PanelRestShowCallBack = null;
		ad.MiniGameCallBack = null;
		ad.IconShowCallBack = null;
		ad.HomeButtonCallBack = null;
		LockScreen.getInstance().unlockAll();
		Exchange.effectSound = 1;
		Exchange.bgSound = 1;
		Engine.quit = false;
		Engine.lines.Clear();
	}

	protected static List<string> play(params string[] commands)
	{
		foreach (string c in commands) Player.command(c);
		return Engine.lines;
	}

	protected static void open(string scene)
	{
		Engine.load(scene);
		Engine.frame();
		Engine.frame();
	}

	protected static GameObject find(string name) { return Engine.find(name); }
}
