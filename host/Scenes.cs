// The build list: each scene laid out in code in place of Unity's scene files, with the game's scripts on plain objects,
// blank placeholder textures named after what they show, silent clips and the text data of src/Resources.
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Builds each scene in code: Register pairs every scene name with an Action that creates its
/// objects, and the helpers below place them so that Host's look, which lists only objects with a
/// TextMesh, Renderer or Collider, shows them.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order of the Add calls is the build order, so Splash is index 0, the scene Host.Start
	/// loads. Clearing first keeps a repeated Host.Start from appending a second copy of the list.
	/// </summary>
	public static void Register()
	{
		Application.scenes.Clear();
		Add("Splash", Splash);
		Add("MenuScene", MenuScene);
		Add("Loading", Loading);
		Add("LevelMap01", () => LevelMap(1));
		Add("LevelMap02", () => LevelMap(2));
		Add("CutScene1-1", () => CutScene(1, "LevelMap01"));
		Add("CutScene2-1", () => CutScene(2, "LevelMap02"));
		Add("CutScene3-1", CutSceneEnd);
		Add("Options", Options);
		Add("Credits", BackOnly);
		Add("MilkyWayTeaser", BackOnly);
		Add("Scene1", BackOnly);
		Add("Help", Help);
		Add("Records-World01", () => Records(1));
		Add("Records-World02", () => Records(2));
		Add("ExtraChallenges", ExtraChallenges);
		while (Application.scenes.Count < 21) Add(null, null);
		for (int world = 1; world <= Constants.MAX_WORLD; world++)
			for (int level = 1; level <= Constants.MAX_LEVEL_PER_WORLD; level++) Add(string.Format("World{0:D2}-Level{1:D2}", world, level), Level);
		for (int level = 1; level <= 3; level++) Add(string.Format("Extra-Level{0:D2}", level), Level);
	}

	static void Add(string name, Action layout) { Application.scenes.Add((name, layout)); }

	static GameObject Make(string name, float x, float y, float z, string tag = "Untagged")
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// A blank 64 by 64 texture whose name alone tells it apart; look prints that name after
	/// texture.
	/// </summary>
	static Texture2D Texture(string name) { return new Texture2D(64, 64) { name = name }; }

	/// <summary>
	/// Textures("gauge", 7) gives gauge0 to gauge6.
	/// </summary>
	static Texture2D[] Textures(string name, int count)
	{
		Texture2D[] all = new Texture2D[count];
		for (int i = 0; i < count; i++) all[i] = Texture(name + i);
		return all;
	}

	static GUIStyle Style(int fontSize) { return new GUIStyle { fontSize = fontSize }; }

	static void Textured(GameObject o, string texture) { o.AddComponent<Renderer>().material.mainTexture = Texture(texture); }

	static void Box(GameObject o, float x, float y, float z) { o.AddComponent<Collider>().size = new Vector3(x, y, z); }

	/// <summary>
	/// localPosition is set after parenting, so dx and dy count from the parent's place rather than
	/// from the world origin.
	/// </summary>
	static TextMesh Text(GameObject parent, string name, string text, float dx = 0, float dy = 0)
	{
		GameObject o = Make(name, 0, 0, 0);
		o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(dx, dy, 0);
		TextMesh mesh = o.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	/// <summary>
	/// Reads from a Resources folder beside the program; a missing file throws when the layout
	/// runs, not when Register does.
	/// </summary>
	static TextAsset Resource(string file)
	{
		return new TextAsset { text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", file)) };
	}

	// Menus: a camera looking ahead in which a world unit is a pixel, so a button's place is its screen point.
	static void MenuCamera()
	{
		GameObject camera = Make("Main Camera", 0, 0, -10, "MainCamera");
		// A size of half the screen height makes one world unit one pixel, with world 0,0 at the
		// screen centre.
		camera.AddComponent<Camera>().orthographicSize = Screen.height / 2;
	}

	// The level map and the levels: a camera looking down on the x-z plane.
	static GameObject TopCamera(float size)
	{
		GameObject camera = Make("Main Camera", 0, 10, 0, "MainCamera");
		// A pitch of 90 degrees turns the camera's forward from +z to -y, straight down, and its
		// up from +y to +z.
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		camera.AddComponent<Camera>().orthographicSize = size;
		return camera;
	}

	static GameObject Button(string name, float screenX, float screenY, float width = 200, float height = 80)
	{
		// Pixels from the top left become world units from the centre, with y flipped: on a 1024
		// by 768 screen, (800, 250) gives world (288, 134).
		GameObject o = Make(name, screenX - Screen.width / 2, Screen.height / 2 - screenY, 0);
		Box(o, width, height, 10);
		Textured(o, "button");
		Text(o, name + " text", name);
		return o;
	}

	static void Back(string scene, bool showLoading = false)
	{
		// A bare object with no collider, renderer or text, so look does not list it.
		BackMenuBehaviour back = new GameObject("Back").AddComponent<BackMenuBehaviour>();
		back.backSceneName = scene;
		back.showLoading = showLoading;
	}

	/// <summary>
	/// The component is returned so callers can set fields only that use needs, such as resetData,
	/// confirmationButton or nextGalaxy.
	/// </summary>
	static T Next<T>(string name, float x, float y, string scene) where T : MenuNextBehaviour, new()
	{
		T next = Button(name, x, y).AddComponent<T>();
		next.nextScene = scene;
		next.selectedTexture = Texture("button-selected");
		return next;
	}

	static void Splash()
	{
		MenuCamera();
		SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
		// Silent clips named sfx0 to sfx6 and music0 to music3; look prints these names for a
		// sound that is playing.
		sound.sfxClips = new AudioClip[7];
		sound.bgmClips = new AudioClip[4];
		for (int i = 0; i < 7; i++) sound.sfxClips[i] = new AudioClip { name = "sfx" + i };
		for (int i = 0; i < 4; i++) sound.bgmClips[i] = new AudioClip { name = "music" + i };
		new GameObject("Splash").AddComponent<SplashScene>();
	}

	static void MenuScene()
	{
		MenuCamera();
		MenuGUI menu = new GameObject("MenuGUI").AddComponent<MenuGUI>();
		menu.leftSelector = Texture("cow-left");
		menu.rightSelector = Texture("cow-right");
		menu.skin = new GUISkin();
		menu.skin.button.fixedWidth = 200;
		menu.skin.button.fixedHeight = 60;
		menu.cow1Size = menu.cow2Size = 60;
		menu.buttonGroupWidth = 300;
		menu.buttonGroupHeight = 400;
		menu.buttonGroupXPercent = 10;
		menu.buttonGroupYPercent = 20;
		menu.buttonXOffset = 40;
		menu.buttonYOffset = 70;
		string[,] buttons = { { "Play", "CutScene1-1" }, { "Records", "Records-World01" }, { "Help", "Help" } };
		for (int i = 0; i < 3; i++)
		{
			MenuSelection selection = Button(buttons[i, 0], 800, 250 + 150 * i).AddComponent<MenuSelection>();
			selection.nextScene = buttons[i, 1];
			selection.normalTexture = Texture("button");
			selection.selectedTexture = Texture("button-selected");
		}
		// An empty back scene name, unlike the MenuScene that every other screen passes.
		Back(string.Empty);
	}

	static void Loading()
	{
		MenuCamera();
		LoadingBehaviour loading = new GameObject("Loading").AddComponent<LoadingBehaviour>();
		loading.tips = Resource("tips.txt");
		loading.minimumLoadingTime = 2;
		// Tagged TipText, 200 units below the centre, with a TextMesh and a Renderer so look lists
		// it.
		GameObject tip = Make("TipText", 0, -200, 0, "TipText");
		tip.AddComponent<TextMesh>();
		tip.AddComponent<Renderer>();
	}

	static void LevelMap(int galaxy)
	{
		TopCamera(4);
		for (int i = 0; i < Constants.MAX_LEVEL_PER_WORLD; i++)
		{
			// One star per level, placed from Constants; world and level go to LevelSelector as
			// strings.
			Vector3 p = Constants.LEVEL_MAP_STARS_POSITION[i];
			GameObject star = Make("Level " + (i + 1), p.x, p.y, p.z);
			Box(star, 0.8f, 0.8f, 0.8f);
			star.AddComponent<Renderer>();
			Text(star, "Level " + (i + 1) + " number", (i + 1).ToString());
			LevelSelector selector = star.AddComponent<LevelSelector>();
			selector.world = galaxy.ToString();
			selector.level = (i + 1).ToString();
			selector.textureGold = Texture("gold");
			selector.textureSilver = Texture("silver");
			selector.textureBronze = Texture("bronze");
			selector.textureIncomplete = Texture("incomplete");
		}
		DrawLine lines = new GameObject("Lines").AddComponent<DrawLine>();
		lines.galaxy = galaxy;
		lines.shader = Shader.Find("Particles/Additive");
		Back("MenuScene");
	}

	/// <summary>
	/// bgmId is 1 or 2, with a Next button to that galaxy's map; the closing cut scene below has
	/// music 3 and no Next button.
	/// </summary>
	static void CutScene(int bgmId, string next)
	{
		MenuCamera();
		new GameObject("CutScene").AddComponent<SoundCutScene>().bgmId = bgmId;
		Next<MenuNextBehaviour>("Next", 850, 680, next);
	}

	static void CutSceneEnd()
	{
		MenuCamera();
		new GameObject("CutScene").AddComponent<SoundCutScene>().bgmId = 3;
		CongratulationsGUI end = new GameObject("Congratulations").AddComponent<CongratulationsGUI>();
		end.background = Texture("congratulations");
		end.stars = Texture("stars");
		end.btnRestart = Texture("restart");
		end.btnBackToMenu = Texture("menu");
	}

	static void Options()
	{
		MenuCamera();
		// Row 0 is music at screen y 200 and row 1 effects at 350, each with a seven-texture gauge
		// and - and + buttons at x 274 and 750.
		for (int i = 0; i < 2; i++)
		{
			bool music = i == 0;
			float y = 200 + 150 * i;
			GameObject gauge = Make(music ? "Music" : "Effects", 0, Screen.height / 2 - y, 0);
			gauge.AddComponent<Renderer>();
			GaugeBehaviour behaviour = gauge.AddComponent<GaugeBehaviour>();
			behaviour.gaugeTextures = Textures("gauge", 7);
			behaviour.isBGM = music;
			for (int plus = 0; plus < 2; plus++)
			{
				GameObject button = Button(plus == 1 ? "+" : "-", plus == 1 ? 750 : 274, y, 80, 80);
				GaugeButtonBehaviour gaugeButton = button.AddComponent<GaugeButtonBehaviour>();
				gaugeButton.increaseValue = plus == 1;
				gaugeButton.isBGM = music;
			}
		}
		Next<MenuNextBehaviour>("Reset data", 512, 520, null).resetData = true;
		// At z -1 the popup is nearer the menu camera at z -10 than the buttons at z 0.
		GameObject popup = Make("ConfirmationPopup", 0, 0, -1, "ConfirmationPopup");
		popup.AddComponent<ConfirmationPopup>();
		Text(popup, "Question", "Clear all progress?", 0, 100);
		MenuNextBehaviour yes = Next<MenuNextBehaviour>("Yes", 400, 384, null);
		yes.confirmationButton = true;
		// Yes and No are placed by screen point first, then made children of the popup.
		yes.transform.parent = popup.transform;
		MenuBackBehaviour no = Button("No", 624, 384).AddComponent<MenuBackBehaviour>();
		no.confirmationButton = true;
		no.selectedTexture = Texture("button-selected");
		no.transform.parent = popup.transform;
		MenuBackBehaviour back = Button("Back", 150, 680).AddComponent<MenuBackBehaviour>();
		back.previousScene = "MenuScene";
		back.selectedTexture = Texture("button-selected");
	}

	/// <summary>
	/// Used by Credits, MilkyWayTeaser and Scene1: only a camera and a way back to MenuScene.
	/// </summary>
	static void BackOnly()
	{
		MenuCamera();
		Back("MenuScene");
	}

	static void Help()
	{
		MenuCamera();
		GameObject help = new GameObject("Help");
		help.AddComponent<SwipeControlXY>();
		MenuHelp menu = help.AddComponent<MenuHelp>();
		menu.helpTexts = Resource("help.txt");
		menu.backgroundHelp = Texture("help-background");
		menu.helpTextStyle = Style(20);
		menu.buttonFlippedStyle = Style(20);
		menu.debugBoxStyle = Style(12);
	}

	static void Records(int galaxy)
	{
		MenuCamera();
		for (int level = 1; level <= Constants.MAX_LEVEL_PER_WORLD; level++)
		{
			// Levels 1 to 5 sit at x -357 and later ones at -1850, off screen unless the screen is
			// about 3700 pixels wide.
			float x = level <= 5 ? -357.2458f : -1850.129f;
			// y steps down 110 from 260 and restarts every five levels: levels 1 to 5 at 260, 150,
			// 40, -70 and -180, level 6 at 260 again.
			GameObject row = Make("Row " + level, x, 260 - 110 * ((level - 1) % 5), 0, "LevelDataRow");
			Textured(row, "row");
			RecordsInfo info = row.AddComponent<RecordsInfo>();
			info.galaxy = galaxy;
			info.phaseLevel = level;
			info.collider = row.AddComponent<MeshCollider>();
			info.collider.size = new Vector3(300, 90, 10);
			// Empty texts 40 and 120 units right of the row.
			info.playerRecord = Text(row, "Row " + level + " time", string.Empty, 40);
			info.record = Text(row, "Row " + level + " record", string.Empty, 120);
			MenuNextBehaviour play = row.AddComponent<MenuNextBehaviour>();
			// Each row is also a MenuNextBehaviour aimed at its own level, named in the
			// World02-Level03 style.
			play.nextScene = string.Format("World{0:D2}-Level{1:D2}", galaxy, level);
			play.showLoading = true;
		}
		GameObject swipe = Button("More", 850, 400);
		swipe.AddComponent<SwipeRecord>();
		// 3 - galaxy swaps 1 and 2.
		Next<ChangeGalaxyRecord>("Galaxy " + (3 - galaxy), 850, 600, null).nextGalaxy = 3 - galaxy;
		Back("MenuScene");
	}

	static void ExtraChallenges()
	{
		MenuCamera();
		for (int level = 1; level <= 3; level++)
		{
			// Buttons at screen y 350, 520 and 690, leading to Extra-Level01 to Extra-Level03.
			MenuNextBehaviour play = Next<MenuNextBehaviour>("Extra " + level, 512, 180 + 170 * level, string.Format("Extra-Level{0:D2}", level));
			play.showLoading = true;
			ExtraChallengesInfo info = play.gameObject.AddComponent<ExtraChallengesInfo>();
			info.phaseLevel = level;
			info.playerRecord = Text(play.gameObject, "Extra " + level + " time", string.Empty, 150);
		}
		Back("MenuScene");
	}

	// One plain layout for every level, on the x-z plane under a camera looking down (screen up is +z):
	// the ship at the bottom with three stars straight ahead, the planet right, the sun left, the tick on a jump spot below the planet.
	static void Level()
	{
		// Size 10 shows 20 units along z.
		TopCamera(10).AddComponent<SepiaToneEffect>();

		GameObject player = Make("Player", 0, 0, -8, "Player");
		player.AddComponent<Rigidbody>();
		Box(player, 1, 1, 1);
		player.AddComponent<Animation>();
		Textured(player, "ship");
		player.AddComponent<ShipMovement>();
		// Stays off until CollisionChecker enables it when the ship enters a planet or sun
		// trigger.
		player.AddComponent<OrbitMovement>().enabled = false;
		player.AddComponent<CollisionChecker>();

		for (int i = 0; i < 3; i++)
		{
			// Stars at z -4, 0 and 4, ahead of the ship at -8; the star tag makes CollisionChecker
			// pass an entered star to GameController.CatchStar.
			GameObject star = Make("Star " + (i + 1), 0, 0, -4 + 4 * i, "star");
			Box(star, 1, 1, 1);
			star.AddComponent<Animation>();
			Textured(star, "star");
			star.AddComponent<StarBehaviour>();
		}

		GameObject planet = Make("Planet", 8, 0, 0, "planet");
		Box(planet, 6, 2, 6);
		Textured(planet, "planet");
		// Its id "1" is the same string as the jump spot's targetId.
		planet.AddComponent<PlanetBehaviour>().id = "1";

		GameObject explosion = new GameObject("Explosion");
		GameObject sun = Make("Sun", -8, 0, 0, "sun");
		Box(sun, 6, 2, 6);
		Textured(sun, "sun");
		// Must follow Textured, which adds the Renderer; because this colour is not white, look
		// prints it.
		sun.renderer.material.color = new Color(1, 0.9f, 0.2f);
		SunBehaviour sunBehaviour = sun.AddComponent<SunBehaviour>();
		sunBehaviour.colorEnd = new Color(1, 0.4f, 0);
		sunBehaviour.explosion = explosion.transform;

		GameObject jumpSpot = Make("Jump spot", 8, 0, -8, "jumpSpot");
		Box(jumpSpot, 1, 1, 1);
		Textured(jumpSpot, "jump-spot");
		jumpSpot.AddComponent<JumpSpotBehaviour>().targetId = "1";

		// Starts on the jump spot's point with its orbit off, turning at half the default 90
		// degrees per second.
		GameObject tick = Make("Tick", 8, 0, -8, "Tick");
		tick.AddComponent<Rigidbody>();
		Box(tick, 0.8f, 0.8f, 0.8f);
		tick.AddComponent<Animation>();
		Textured(tick, "tick");
		OrbitMovement tickOrbit = tick.AddComponent<OrbitMovement>();
		tickOrbit.enabled = false;
		tickOrbit.angularSpeed = 45;
		tick.AddComponent<TickBehaviour>().triggerDistance = 2.5f;

		// The bird and NPCSpaceship tags trigger CollisionChecker's bird and extra-time calls.
		GameObject bird = Make("Bird", 4, 0, -8, "bird");
		Box(bird, 1, 1, 1);
		Textured(bird, "bird");
		GameObject npc = Make("NPC spaceship", -4, 0, 7, "NPCSpaceship");
		Box(npc, 1, 1, 1);
		Textured(npc, "npc-spaceship");
		GameObject satellite = Make("Satellite", 8, 0, 7);
		Textured(satellite, "satellite");
		satellite.AddComponent<SatelliteBehaviour>();
		// A 28 by 22 box at the origin; CollisionChecker matches this exact name when the ship
		// leaves it and sends the ship to orbit the planet that FindClosestPlanet returns.
		Box(Make("WorldBoundaries", 0, 0, 0), 28, 4, 22);

		HUDBehaviour hud = new GameObject("HUD").AddComponent<HUDBehaviour>();
		hud.starImage = Texture("star");
		hud.style = Style(40);
		MenuIngamePopup popup = new GameObject("MenuIngamePopup").AddComponent<MenuIngamePopup>();
		popup.backMenuVictoryTexture = Texture("victory-background");
		popup.backgroundTryAgainTexture = Texture("try-again-background");
		popup.backgroundPauseTexture = Texture("pause-background");
		popup.buttonNextTexture = Texture("button");
		popup.buttonNextSelectedTexture = Texture("button-selected");
		popup.starTextureGold = Texture("gold");
		popup.starTextureSilver = Texture("silver");
		popup.starTextureBronze = Texture("bronze");
		popup.buttonStyle = Style(20);
		popup.buttonFlippedStyle = Style(20);
		popup.textStyle = Style(30);
		popup.textBigStyle = Style(60);
	}
}
