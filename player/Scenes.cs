/*
 * Builds every scene of the console player in code and registers each builder with Engine under
 * the name the scripts load, so a later Engine.load plus one frame destroys the unkept root
 * objects and runs the builder. register has to run before startIn, because startIn only queues a
 * name that the frame then looks up among the registered builders. The helpers obj, button, clip,
 * anim, animator, camera and particles make the single pieces, while exitDialog and the
 * Engine.prefab objects stay outside the scene until a panel copies them. kept builds the audio,
 * locker, masker and helper objects, either through boot or straight from startIn when the run
 * opens on another scene.
 */
using System.Linq;
using GAF.Core;
using UnityEngine;

/// <summary>
/// The scenes, built in code with just the objects, components, tags and fields that the scripts
/// use, wired as the inspector would, and registered under the names that the code loads.
/// </summary>
public static class Scenes
{
	/// <summary>The content buttons of menu1 to menu3, named by their numbers; each has a bundle.</summary>
	public static readonly int[][] contents = { new[] { 101, 102, 103 }, new[] { 201, 202, 203 }, new[] { 301, 302 } };

	public static void register()
	{
		Engine.register("boot", boot);
		Engine.register("home", home);
		Engine.register("map", map);
		// The loop variable is copied into menuNum because a for loop has one n for all its
		// passes. Without the copy, the three lambdas would all see n as 4 after the loop and call
		// menu(4), and contents[3] is out of range.
		for (int n = 1; n <= 3; n++) { int menuNum = n; Engine.register("menu" + n, () => menu(menuNum)); }
		Engine.register("game", game);
		Engine.register("door", door);
		Engine.register("select", select);
	}

	/// <summary>Opens the first scene: boot, or door or select (which no scene of the code opens) after the kept objects alone.</summary>
	public static void startIn(string sceneName)
	{
		// boot builds the kept objects itself, so they are made here only for another first scene;
		// making them for boot as well would give two of each.
		if (sceneName != "boot") kept();
		Engine.load(sceneName);
		// load only queues the name. This frame builds the scene at its end, so the new scene's
		// scripts get Start on the following frame.
		Engine.frame();
	}

	static GameObject obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static GameObject button(string name, GameObject parent, GameObject target, string message)
	{
		// The tk2dButton sends message to target when clicked. The BoxCollider is what Player.tap
		// checks, so disabling it stops taps on this button.
		GameObject go = obj(name, parent);
		tk2dButton b = go.AddComponent<tk2dButton>();
		b.targetObject = target;
		b.messageName = message;
		go.AddComponent<BoxCollider>();
		return go;
	}

	static AudioClip clip(string name, float length = 0.5f) { return new AudioClip { name = name, length = length }; }

	static tk2dSpriteAnimator animator(GameObject go, params tk2dSpriteAnimationClip[] clips)
	{
		tk2dSpriteAnimator a = go.AddComponent<tk2dSpriteAnimator>();
		a.clips.AddRange(clips);
		return a;
	}

	static tk2dSpriteAnimationClip anim(string name, bool loops = false) { return new tk2dSpriteAnimationClip { name = name, frames = 15, loops = loops }; }

	static GameObject exitDialog()
	{
		// The dialog is a prefab, kept out of the scene until a panel copies it. Engine.clone then
		// points the copied close and quit buttons' target at the copied dialog, since both
		// referred to this one. The tuichu, xiuxi and fanhui children are the parts that
		// PanelExit.initDelegate looks up by name.
		GameObject d = Engine.prefab("dialog");
		d.AddComponent<PanelExit>();
		foreach (string kind in new[] { "tuichu", "xiuxi", "fanhui" }) obj(kind, d);
		button("close", d, d, "onClose");
		button("quit", d, d, "onQuit");
		return d;
	}

	static GameObject camera(bool tk2d)
	{
		GameObject go = obj("camera");
		// Camera.main finds the camera by this tag.
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		if (tk2d) go.AddComponent<tk2dCamera>();
		return go;
	}

	/// <summary>The objects that the boot scene keeps for the whole run.</summary>
	static void kept()
	{
		GameObject audio = obj("audio");
		audio.tag = "audio";
		ItselfAudio a = audio.AddComponent<ItselfAudio>();
		a.m_AudioBG = audio.AddComponent<AudioSource>();
		// The music clip lasts 3600 seconds, so once it is played AudioSource.isPlaying stays true
		// for an hour of engine time.
		a.m_AudioBG.clip = clip("music", 3600f);
		a.m_AudioEffect = audio.AddComponent<AudioSource>();
		a.win = clip("win");
		a.buttonPress = clip("button");
		a.smile = clip("smile");
		a.acOmaButton = clip("omaButton");
		a.acFindButton = clip("findButton");
		a.acOmaMapButton = clip("omaMapButton");
		// Both effect slots hold null.
		a.effects = new AudioClip[2];
		audio.AddComponent<AudioListener>();
		GameObject locker = obj("locker");
		locker.tag = "locker";
		locker.AddComponent<BoxCollider>().enabled = false;
		locker.AddComponent<Itself>();
		GameObject masker = obj("masker");
		masker.tag = "masker";
		masker.AddComponent<MeshRenderer>().enabled = false;
		masker.AddComponent<ItselfMask>();
		obj("keys").AddComponent<ItselfKeyMonitor>();
		obj("messenger").AddComponent<MessengerHelper>();
		obj("preload").AddComponent<PreLoad>();
	}

	static void boot()
	{
		kept();
		GameObject key = obj("key");
		key.tag = Exchange.soundKey;
		obj("boot").AddComponent<AndroidUnityInteraction>().go = key;
	}

	static void home()
	{
		GameObject panel = obj("home");
		Panel_Home h = panel.AddComponent<Panel_Home>();
		h.panelExitInstantiate = exitDialog();
		// The video player sits on a prefab with its renderer hidden.
		h.videoControlInstantiate = Engine.prefab("video");
		h.videoControlInstantiate.AddComponent<MediaPlayerCtrl>();
		h.videoControlInstantiate.AddComponent<MeshRenderer>().enabled = false;
		h.bg = obj("bg", panel);
		h.buttonStart = button("start", panel, panel, "onStart");
		button("exit", panel, panel, "onQuit");
		h.buttonIcon = button("icon", panel, panel, "showIconAD");
		obj("sprite", h.buttonIcon).AddComponent<SpriteRenderer>();
		h.buttonParent = button("parents", panel, panel, "showParentsCenter");
		h.buttonOma = button("oma", panel, panel, "showGameCenter");
		h.buttonApps = button("apps", panel, panel, "showGameRecommend");
	}

	static void map()
	{
		GameObject panel = obj("map");
		PanelMap m = panel.AddComponent<PanelMap>();
		m.panelExitInstantiate = exitDialog();
		m.bg = obj("bg", panel);
		// map1 to map3 send onMap1 to onMap3 to the panel.
		for (int i = 1; i <= 3; i++) button("map" + i, panel, panel, "onMap" + i);
		button("back", panel, panel, "onButtonBack");
	}

	static void menu(int menuNum)
	{
		GameObject panel = obj("menu");
		PanelMenu m = panel.AddComponent<PanelMenu>();
		m.menuNum = menuNum;
		m.panelExitInstantiate = exitDialog();
		m.panelLoadingInstantiate = Engine.prefab("loading");
		m.panelLoadingInstantiate.AddComponent<PanelLoading>();
		m.bg = obj("bg", panel);
		m.bg2 = obj("bg2", panel);
		// The area object is named scroll so that Player.scroll finds it, and Player.scroll reads
		// the content child's y as the list position. ContentLength 2000 against VisibleAreaLength
		// 800 makes the content longer than the view. scrollTarget and scrollMessage name the
		// panel's onScrollCallBack as the receiver.
		m.panel_map = obj("scroll", panel);
		tk2dUIScrollableArea area = m.panel_map.AddComponent<tk2dUIScrollableArea>();
		area.contentContainer = obj("content", m.panel_map);
		area.ContentLength = 2000;
		area.VisibleAreaLength = 800;
		area.scrollTarget = panel;
		area.scrollMessage = "onScrollCallBack";
		// Menu 2 takes contents[1] and gets buttons named 201, 202 and 203 under the content
		// object, so they move with the list. Player.tap clicks them through their tk2dUIItem.
		m.buttons = contents[menuNum - 1].Select(n =>
		{
			GameObject b = obj(n.ToString(), area.contentContainer);
			b.AddComponent<tk2dUIItem>();
			b.AddComponent<BoxCollider>();
			return b;
		}).ToArray();
		button("back", panel, panel, "onButtonBack");
	}

	static GameObject particles(GameObject go)
	{
		go.AddComponent<ParticleEmitter>();
		go.AddComponent<ParticleRenderer>();
		return go;
	}

	static void game()
	{
		camera(false);
		GameObject panel = obj("game");
		PanelGame g = panel.AddComponent<PanelGame>();
		g.panelExitInstantiate = exitDialog();
		// The particle prefab's SortOrderPar holds its children tx1 to tx3. When the prefab is
		// copied, Engine.clone repoints child1 to child3 at the copied children.
		g.txInstantiate = particles(Engine.prefab("tx"));
		SortOrderPar tx = g.txInstantiate.AddComponent<SortOrderPar>();
		tx.child1 = particles(obj("tx1", g.txInstantiate));
		tx.child2 = particles(obj("tx2", g.txInstantiate));
		tx.child3 = particles(obj("tx3", g.txInstantiate));
		particles(obj("stars", g.txInstantiate)).AddComponent<SortOrder>().sortOrder = 5;
		g.winInstantiate = Engine.prefab("win");
		g.winInstantiate.AddComponent<tk2dCameraAnchor>();
		g.winInstantiate.AddComponent<tk2dSprite>();
		// The win animator has a one-shot an1 and a looping an2.
		animator(g.winInstantiate, anim("an1"), anim("an2", true));
		foreach (string part in new[] { "light", "p", "s" }) obj(part, g.winInstantiate).AddComponent<tk2dSprite>();
		// The p part starts inactive, so Engine.find and the frame loop pass it by until a script
		// turns it on.
		g.winInstantiate.transform.Find("p").gameObject.SetActive(false);
		g.bg = obj("bg", panel);
		g.bgIner = obj("bgIner", panel);
		g.buttonNext = button("next", panel, panel, "onButtonNext");
		g.buttonPre = button("pre", panel, panel, "onButtonPre");
		button("menu", panel, panel, "onButtonMenu");
		GameObject clipObject = obj("clip", panel);
		g.movieClip = clipObject.AddComponent<GAFMovieClip>();
		clipObject.AddComponent<LoadFromBundle>();
	}

	/// <summary>The door home screen; its parent stands for the select screen that takes onShowSelect.</summary>
	static void door()
	{
		GameObject parent = obj("doors screen");
		GameObject home = obj("door home", parent);
		InstantiateHome d = home.AddComponent<InstantiateHome>();
		d.panelExitInstantiate = exitDialog();
		d.panel_door = obj("doors", home);
		d.panel_door.transform.localPosition = new Vector3(0, -1, 0);
		d.panel_bg = obj("bg", home);
		// Both doors send onGoIn to the door home, not to the doors holder they sit under.
		d.door1 = button("door1", d.panel_door, home, "onGoIn");
		d.door2 = button("door2", d.panel_door, home, "onGoIn");
		d.role1 = button("role", home, home, "onRole");
		animator(d.role1, anim("normal", true), anim("smile"));
		d.white = obj("white", home);
		// The white sprite starts with alpha 0, fully transparent.
		d.white.AddComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		d.p = Enumerable.Range(0, 6).Select(i => obj("p" + i, home)).ToArray();
		// The field takes the camera's tk2dCamera component rather than its object.
		d.camera = camera(true).GetComponent<tk2dCamera>();
	}

	/// <summary>The select panel; its button's down sprite is not the data folder's name.</summary>
	static void select()
	{
		GameObject panel = obj("select");
		panel.AddComponent<tk2dButton>().buttonDownSprite = "select";
		PanelSelectHard s = panel.AddComponent<PanelSelectHard>();
		// select gives the panel the camera object itself, while door keeps its tk2dCamera.
		s.ca = camera(true);
		s.fish = obj("fish", panel);
		// The fish animator is set to play automatically, and only its an3 clip loops.
		animator(s.fish, anim("an1"), anim("an2"), anim("an3", true)).playAutomatically = true;
		s.fish.AddComponent<tk2dButton>().enabled = false;
		s.fishContain = obj("fishContain", panel);
		s.role1 = obj("role1", panel);
		s.role1.transform.localPosition = new Vector3(-3.18f, -0.3f, 0);
		s.role2 = obj("role2", panel);
		s.role2.transform.localPosition = new Vector3(3.17f, -0.6f, 0);
	}
}
