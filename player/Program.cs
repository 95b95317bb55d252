using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The console player: it does Unity's part. It builds the scenes, runs the frames and takes one
/// command a line: tap NAME, scroll DY, back, wait SECONDS, and ad ... for what the ad service sends.
/// </summary>
public static class Player
{
	public static void Main(string[] args)
	{
		Scenes.register();
		Scenes.startIn(args.Length > 0 ? args[0] : "boot");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) command(line);
	}

	public static void command(string line)
	{
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try
		{
			if (w[0] == "wait") { Engine.run(float.Parse(w[1], CultureInfo.InvariantCulture)); return; }
			if (w[0] == "tap") { string name = w[1]; Engine.input(() => tap(name)); }
			else if (w[0] == "scroll") { float dy = float.Parse(w[1], CultureInfo.InvariantCulture); Engine.input(() => scroll(dy)); }
			else if (w[0] == "back") Engine.press(KeyCode.Escape);
			else if (w[0] == "ad") Engine.input(() => ad(w));
			else Engine.error("unknown command " + w[0]);
			Engine.frame();
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) { Engine.error("usage: " + line); }
	}

	/// <summary>A touch on the object of that name: not while the locker is on, nor on a collider that is off.</summary>
	public static void tap(string name)
	{
		GameObject go = Engine.find(name);
		BoxCollider collider = go == null ? null : go.GetComponent<BoxCollider>();
		if (go == null) Engine.error("nothing named " + name);
		else if (LockScreen.getInstance().isLocking()) Engine.print("locked");
		else if (collider != null && !collider.enabled) Engine.print(name + " does not take taps");
		else if (go.GetComponent<tk2dButton>() != null) go.GetComponent<tk2dButton>().click();
		else if (go.GetComponent<tk2dUIItem>() != null) go.GetComponent<tk2dUIItem>().click();
	}

	/// <summary>A drag of the scene's scroll area by dy, through the area's own scroll; then where the list stands.</summary>
	public static void scroll(float dy)
	{
		GameObject go = Engine.find("scroll");
		tk2dUIScrollableArea area = go == null ? null : go.GetComponent<tk2dUIScrollableArea>();
		if (area == null) Engine.error("nothing scrolls here");
		else if (LockScreen.getInstance().isLocking()) Engine.print("locked");
		else
		{
			area.scroll(area.contentContainer.transform.localPosition.y + dy);
			Engine.print("scroll " + area.contentContainer.transform.localPosition.y.ToString(CultureInfo.InvariantCulture));
		}
	}

	// ad rest | ad minigame RESULT | ad button NAME VALUE | ad icon
	static void ad(string[] w)
	{
		ADControl service = ADControl.getInstance();
		Sprite blank = new Sprite { name = "blank", texture = new Texture2D { width = 194, height = 194 } };
		if (w[1] == "rest") service.sendRest();
		else if (w[1] == "minigame") service.sendMiniGame(w[2]);
		else if (w[1] == "button") service.sendHomeButton(w[2], new object[] { w[2] == "leftBottom" ? blank : w[3] });
		else if (w[1] == "icon") service.sendIcon(blank);
		else Engine.error("unknown ad message " + w[1]);
	}
}
