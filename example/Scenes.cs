// The game's scenes, built in code as Unity's loader builds them from the scene files: each
// GameObject with the scripts that belong there, their fields wired by name. Textures and clips are
// named placeholders; GUITextures stand at screen fractions, apart from each other.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>A uGUI or NGUI button: a click sends its message to its target object.</summary>
public class Button : MonoBehaviour
{
	/// <summary>
	/// The object that receives the message when Game.Click presses this button through
	/// SendMessage.
	/// </summary>
	public GameObject target;
	public string message;
}

public static class Scenes
{
	/// <summary>
	/// GamePlay prefabs by name. GamePlay clears it each time it is built, and Wire searches it
	/// last, after the script's own children and the scene's objects.
	/// </summary>
	static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	/// <summary>
	/// One static array shared by the select-menu car and the race player, so both index the same
	/// four textures. CarSelectColor wraps its index to this length.
	/// </summary>
	static readonly Texture2D[] carTextures = Textures("car_red car_blue car_green car_yellow");
	/// <summary>
	/// A single clip handed to the bgMusic fields of every menu scene, so those fields share one
	/// instance instead of each getting a new clip from Wire.
	/// </summary>
	static readonly AudioClip menuMusic = new AudioClip { name = "menu music" };

	public static void Register()
	{
		// Keys are the names Engine.Load looks up, and loading any other name throws at the
		// dictionary lookup.
		Engine.scenes["Preload"] = Preload;
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["CarSelectMenu"] = CarSelectMenu;
		Engine.scenes["Options"] = Options;
		Engine.scenes["Credits"] = Credits;
		Engine.scenes["TopScores"] = TopScores;
		Engine.scenes["GamePlay"] = GamePlay;
	}

	static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var o = new GameObject(name);
		// The parent is set first, so the coordinates are local to it: NewBasePoint at z 450 is
		// placed relative to Road.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static T Add<T>(string name, Transform parent, float x, float y) where T : Component, new()
	{
		return Go(name, parent, x, y).AddComponent<T>();
	}

	static GUITexture Gui(string name, Transform parent, float x, float y, Texture texture)
	{
		var g = Add<GUITexture>(name, parent, x, y);
		g.texture = texture;
		return g;
	}

	static Texture2D Texture(string name)
	{
		return new Texture2D { name = name };
	}

	static Texture2D[] Textures(string names)
	{
		// Names keep their order, so indices follow them: in MainMenu, images[0] is play_off,
		// images[2] options_off and images[4] scores_off, with each on image right after its off
		// image.
		return names.Split(' ').Select(Texture).ToArray();
	}

	static void Button(string name, Transform parent, float x, float y, GameObject target, string message)
	{
		var b = Add<Button>(name, parent, x, y);
		b.target = target;
		b.message = message;
	}

	static GameObject Prefab(string name)
	{
		// A second prefab of the same name replaces the first in the dictionary.
		return prefabs[name] = new GameObject(name);
	}

	/// <summary>
	/// Sets the named fields, then fills each empty public reference field by its name: an object of
	/// that name under the script's object, else in the scene, else a prefab; a clip is named after it.
	/// </summary>
	static T Wire<T>(T script, params object[] pairs) where T : Component
	{
		// Public instance fields, inherited ones included. Pairs alternate name and value, and a
		// name that matches no field makes First throw.
		var fields = script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
		for (int i = 0; i < pairs.Length; i += 2)
			fields.First(f => f.Name == (string)pairs[i]).SetValue(script, pairs[i + 1]);
		// Only fields still null after the pairs are filled, so an explicit pair always wins; a
		// value-type field is never null here.
		foreach (var f in fields.Where(f => f.GetValue(script) == null))
		{
			// An unset clip field gets a new clip named after the field, so an unset bgMusic
			// becomes a clip called bgMusic.
			if (f.FieldType == typeof(AudioClip))
			{
				f.SetValue(script, new AudioClip { name = f.Name });
				continue;
			}
			// Search order is the script object's descendants depth first, then every scene
			// object, then the prefabs. The first object of that name that has the field's
			// component type wins, or the object itself for a GameObject field. Only objects built
			// so far can match, so moving a Wire call above the objects it needs leaves those
			// fields null.
			var found = Below(script.transform).Concat(Engine.Objects).Concat(prefabs.Values)
				.Where(o => o.name == f.Name)
				.Select(o => f.FieldType == typeof(GameObject) ? o : (object)o.GetComponent(f.FieldType))
				.FirstOrDefault(v => v != null);
			// No match leaves the field null without any error.
			if (found != null)
				f.SetValue(script, found);
		}
		return script;
	}

	static IEnumerable<GameObject> Below(Transform t)
	{
		// Pre-order: each child and then its whole subtree, before the next child. Under Player,
		// the Sparks below FrictionSpark_Left is reached before the one below FrictionSpark_Right,
		// so a lookup for Sparks finds the left one.
		return Enumerable.Range(0, t.childCount).Select(t.GetChild).SelectMany(c => new[] { c.gameObject }.Concat(Below(c)));
	}

	static void Preload()
	{
		var o = Go("Preload");
		Gui("bg", o.transform, 0, 0, Texture("splash"));
		// With no pairs, every reference field comes from name lookup, and the bg texture is built
		// first so that it can be found.
		Wire(o.AddComponent<preLoad>());
		o.AddComponent<PreventSleep>();
	}

	static void MainMenu()
	{
		var o = Go("MainMenu");
		var t = o.transform;
		o.AddComponent<AudioSource>();
		var images = Textures("play_off play_on options_off options_on scores_off");
		Gui("bg", t, 0, 0, Texture("menu_background"));
		var play = Gui("play", t, 0.05f, 0.6f, images[0]);
		Gui("options", t, 0.05f, 0.4f, images[2]);
		Gui("scores", t, 0.05f, 0.2f, images[4]);
		// Play is passed the play texture explicitly, because the case-sensitive lookup would not
		// match the texture named play.
		Wire(o.AddComponent<MainMenu>(), "Play", play, "btnimages", images, "bgMusic", menuMusic);
		Wire(o.AddComponent<ButtonManagerMainMenu>(), "bgMusic", menuMusic);
		// The buttons target the MainMenu object, so each click message goes to the scripts on it.
		// They are built after both Wire calls, so no field is filled with a button object.
		Button("Play", t, 0.6f, 0.6f, o, "PlayBtnClicked");
		Button("Exit", t, 0.6f, 0.4f, o, "ExitBtnClicked");
		Button("Sound", t, 0.6f, 0.2f, o, "SoundToggleBtnClicked");
	}

	static void CarSelectMenu()
	{
		var o = Go("CarSelectMenu");
		var t = o.transform;
		o.AddComponent<AudioSource>();
		// Indices: 0 prev_off, 2 next_off, 4 go_off and 6 back_off, each followed by its on image;
		// the four textures start on their off images.
		var images = Textures("prev_off prev_on next_off next_on go_off go_on back_off back_on");
		Gui("prev", t, 0.1f, 0.45f, images[0]);
		Gui("next", t, 0.8f, 0.45f, images[2]);
		Gui("go", t, 0.375f, 0.1f, images[4]);
		Gui("back", t, 0.02f, 0.85f, images[6]);
		Wire(o.AddComponent<CarChange>(), "btnimages", images);
		Wire(o.AddComponent<LoadCar>());
		Wire(o.AddComponent<ButtonManager>());
		o.AddComponent<ExitToMainMenu>();
		Button("Next", t, 0.8f, 0.3f, o, "NextBtnClicked");
		Button("Previous", t, 0.1f, 0.3f, o, "PreviousBtnClicked");
		Button("Back", t, 0.02f, 0.7f, o, "BackBtnClicked");
		Button("GO", t, 0.6f, 0.1f, o, "GOBtnClicked");
		// The car stands at the scene root, and its Renderer is added before CarSelectColor, whose
		// Update writes the chosen texture into that renderer's material.
		var car = Go("Car", null, 0, 0, 10);
		car.AddComponent<Renderer>();
		Wire(car.AddComponent<CarSelectColor>(), "carTextures", carTextures);
	}

	static void Options()
	{
		var o = Go("Options");
		var t = o.transform;
		o.AddComponent<AudioSource>();
		// Indices: 0 sound_on, 1 sound_off, 2 back_off, 4 accelerometer, 5 analog and 6
		// credits_off.
		var sounds = Textures("sound_on sound_off back_off back_on accelerometer analog credits_off credits_on");
		Gui("bg", t, 0, 0, Texture("options_background"));
		Gui("soundState", t, 0.25f, 0.7f, sounds[0]);
		Gui("Credits", t, 0.25f, 0.5f, sounds[6]);
		Gui("accel", t, 0.25f, 0.3f, sounds[4]);
		Gui("back", t, 0.02f, 0.85f, sounds[2]);
		Wire(o.AddComponent<Options>(), "sounds", sounds, "bgMusic", menuMusic);
		o.AddComponent<ExitToMainMenu>();
	}

	static void Credits()
	{
		var o = Go("Credits");
		var t = o.transform;
		o.AddComponent<AudioSource>();
		var pages = Textures("credits_page_0 credits_page_1 credits_page_2");
		Gui("bg", t, 0, 0, Texture("credits_background"));
		Gui("cbg", t, 0, 0, Texture("credits_frame"));
		Gui("display", t, 0, 0, pages[0]);
		Gui("Back", t, 0.02f, 0.85f, Texture("back_off"));
		Wire(o.AddComponent<CreditsMenu>(), "bgMusic", menuMusic);
		Wire(o.AddComponent<creditsDisplay>(), "pages", pages);
		o.AddComponent<ExitToMainMenu>();
	}

	static void TopScores()
	{
		var o = Go("TopScores");
		var t = o.transform;
		// The root stays inactive while its children and scripts are added, and Engine.Wake skips
		// inactive objects. It is switched back on only after the ten labels exist and Wire has
		// set the TopScores fields.
		o.SetActive(false);
		o.AddComponent<AudioSource>();
		var images = Textures("back_off back_on");
		Gui("bg", t, 0, 0, Texture("scores_background"));
		Gui("tableBG", t, 0.33f, 0, Texture("scores_table"));
		Gui("Back", t, 0.02f, 0.85f, images[0]);
		// Ten labels, t1 to t10, spaced 0.09 apart from y 0.86 down to 0.05.
		for (int i = 1; i <= 10; i++)
			Add<GUIText>("t" + i, t, 0.6f, 0.95f - 0.09f * i);
		Wire(o.AddComponent<TopScores>(), "images", images, "bgMusic", menuMusic);
		o.AddComponent<ExitToMainMenu>();
		o.SetActive(true);
	}

	static void GamePlay()
	{
		// Every object made until prefabMode is cleared is a prefab outside the scene, children
		// included. The Clear drops prefabs left from an earlier GamePlay, since loading GamePlay
		// again rebuilds them all.
		Engine.prefabMode = true;
		prefabs.Clear();
		foreach (var name in new[] { "Explosion", "Explosion_AICar", "Explosion_RoadBlock", "Car_Debris" })
			Prefab(name).AddComponent<DestroyAlert>().Life = 2;
		var bonus10 = Popup("OTScorePopup10", "bonus_10", 1);
		Wire(bonus10.gameObject.AddComponent<OTScore>(), "popup", bonus10);
		var bonus5 = Popup("OTScorePopup5", "bonus_5", 1);
		Wire(bonus5.gameObject.AddComponent<OTScore>(), "popup", bonus5);
		var warning = Popup("TraficPopup", "traffic_warning", 5);
		// Only the traffic warning is moved; the two score popups keep (0, 0).
		warning.transform.localPosition = new Vector3(0.25f, 0.75f);
		Wire(warning.gameObject.AddComponent<WarnningMenu>(), "warnning", warning);
		foreach (var name in new[] { "Bullet", "Rocket" })
		{
			var shot = Prefab(name);
			shot.tag = name;
			shot.transform.localScale = new Vector3(0.2f, 0.2f, 1);
			shot.AddComponent<Rigidbody>();
			shot.AddComponent<Collider>();
			shot.AddComponent<DestroyAlert>().Life = 3;
		}
		foreach (var name in new[] { "dayRoad", "nightRoad", "snowRoad" })
			Prefab(name).AddComponent<baseControl>();
		Prefab("snowParticle").AddComponent<DestroyAlert>().Life = 77;
		var block = Prefab("roadBlock");
		block.tag = "Enemy";
		block.transform.localScale = new Vector3(8, 2, 1);
		block.AddComponent<Collider>();
		block.AddComponent<RoadBlockControl>();
		Wire(block.AddComponent<DestroyRoadBlock>());
		foreach (var name in new[] { "enemyCar1", "enemyCar2", "enemyCar3", "enemyCar4" })
			Enemy(name, 2, 4);
		foreach (var name in new[] { "enemyBus1", "enemyBus2", "enemyBus3" })
			Enemy(name, 2.5f, 10);
		foreach (var name in new[] { "enemyTruck1", "enemyTruck2" })
			Enemy(name, 2.5f, 12);
		Engine.prefabMode = false;

		// The camera stands 15 units behind and 5 above the player, who is at z 300.
		var camera = Go("Main Camera", null, 0, 5, 285);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraShake>();
		foreach (var x in new[] { -10f, 10f })
		{
			var wall = Go("Wall", null, x, 0, 300);
			wall.tag = "Wall";
			wall.transform.localScale = new Vector3(1, 2, 1000);
			wall.AddComponent<Collider>();
		}

		var player = Go("Player", null, 0, 0, 300);
		player.tag = "Player";
		player.transform.localScale = new Vector3(2, 1, 4);
		player.AddComponent<CharacterController>();
		player.AddComponent<Collider>();
		player.AddComponent<CarControl>();
		Wire(player.AddComponent<SpeedControl>());
		// Kept aside to be wired last, once the game-over panel exists.
		var health = player.AddComponent<PlayerHealth>();
		player.AddComponent<MessageTransfer>();
		Wire(player.AddComponent<CarSelectColor>(), "carTextures", carTextures);
		player.AddComponent<AudioSource>();
		player.AddComponent<Renderer>();
		foreach (var side in new[] { "Left", "Right" })
			Go("Sparks", Go("FrictionSpark_" + side, player.transform, side == "Left" ? -0.5f : 0.5f).transform).AddComponent<ParticleEmitter>();
		// Kept so that HUDManagerScripts can be given them as Turret_Rocket1 and Turret_Rocket2,
		// names that the lookup would never match.
		var turret1 = Go("Turret_Bullet1", player.transform, -0.3f, 0, 0.45f).transform;
		var turret2 = Go("Turret_Bullet2", player.transform, 0.3f, 0, 0.45f).transform;
		Go("Bullet1_MuzzleFlash", turret1).AddComponent<Renderer>();
		Go("Bullet2_MuzzleFlash", turret2).AddComponent<Renderer>();
		Go("Exhaust_Flame", player.transform, 0, 0, -0.5f).AddComponent<Renderer>();

		var road = Go("Road");
		Go("NewBasePoint", road.transform, 0, 0, 450);
		Go("SnowBasePoint", road.transform, 0, 20, 400);
		// Wired after both base points exist, so the lookup can find them under Road.
		Wire(road.AddComponent<NewBaseApply>());
		for (int z = 50; z <= 350; z += 100)
			Object.Instantiate(prefabs["dayRoad"], new Vector3(0, 0, z), Quaternion.identity);
		var tunnel = Go("Tunnel", null, 0, 0, 500);
		tunnel.transform.localRotation = Quaternion.Euler(0, 180, 0);
		tunnel.AddComponent<TunnelTransform>();

		var traffic = Go("EnemyInstantiate");
		for (int i = 1; i <= 18; i++)
			Go("enemy_P" + i, traffic.transform, -6 + 4 * (i % 4), 0, 450 + 4 * i);
		for (int i = 0; i < 12; i++)
			Go("zig_" + (i + 1), traffic.transform, (i / 2 % 2 == 0 ? -6 : -2) + 8 * (i % 2), 0, 420 + 20 * (i / 2));
		Go("blockPoint", traffic.transform, -4, 0, 450);
		Wire(traffic.AddComponent<EnemyInstantiate>());

		var signal = Go("SignalToStartGame");
		for (int i = 1; i <= 3; i++)
			Go("signal_" + i, signal.transform, 0, 3, 310).AddComponent<Renderer>();
		Wire(signal.AddComponent<SignalToStartGame>());

		var ui = Go("UI Root");
		var pause = Go("PausePanel", ui.transform);
		// The game-over panel sits at the scene root, not under UI Root.
		var over = Go("GameOverPanel");
		var ot = over.transform;
		var images = Textures("replay_off replay_on menu_off menu_on");
		Gui("bg", ot, 0, 0, Texture("game_over_background"));
		Gui("GameOverSticker", ot, 0.15f, 0.78f, Texture("game_over"));
		Gui("replay", ot, 0.02f, 0.3f, images[0]);
		Gui("mainMenu", ot, 0.02f, 0.15f, images[2]);
		Gui("YourScore", ot, 0.53f, 0.55f, Texture("your_score"));
		Gui("HighScoreLabel", ot, 0.53f, 0.4f, Texture("high_score"));
		var score = Add<GUIText>("score", ot, 0.8f, 0.58f);
		Add<GUIText>("txthighscore", ot, 0.8f, 0.43f);
		Add<GUIText>("You", ot, 0.6f, 0.7f);

		var hud = Go("HUDPanel");
		Add<Text>("ShowScoreLabel", hud.transform, 0.45f, 0.92f);
		for (int i = 1; i <= 5; i++)
			Add<Image>("Rocket_" + i, hud.transform, 0.65f + 0.05f * i, 0.92f);
		for (int i = 1; i <= 3; i++)
			Add<Image>("spriteLife_" + i, hud.transform, 0.05f * i, 0.92f);
		// Both HUD buttons target UI Root, so their messages go to the scripts that are added to
		// it below.
		Button("Fire", hud.transform, 0.85f, 0.1f, ui, "FireRocket");
		Button("Pause", hud.transform, 0.95f, 0.8f, ui, "PauseBtnClicked");

		var menu = Go("GamePlayMenu");
		menu.AddComponent<AudioSource>();
		Wire(menu.AddComponent<GamePlayMenu>(), "GamePauseMenu", pause, "GameOver", over, "Score", score,
			"bgMusic", new AudioClip { name = "race music" });
		// Hidden only after GamePlayMenu holds it. Wire still finds objects under it, because
		// Below walks children whatever their active state.
		over.SetActive(false);
		Wire(over.AddComponent<gameOver>(), "images", images);
		Wire(health, "gameOverMenu", over, "GameOver", over);

		ui.AddComponent<UIPanel>().height = Screen.height;
		Wire(ui.AddComponent<PauseMenuBtnManager>(), "pauseMenuPanel", pause);
		// scoreToShowAfterGameOver gets the score label's object, and PlayerGO gets the player.
		Wire(ui.AddComponent<HUDManagerScripts>(), "pauseMenuPanel", pause, "Turret_Rocket1", turret1, "Turret_Rocket2", turret2,
			"scoreToShowAfterGameOver", score.gameObject, "PlayerGO", player);
		Gui("control", ui.transform, 0.45f, 0.02f, Texture("tilt_to_steer"));
		Wire(ui.AddComponent<ControlCheck>());
		Add<GUIText>("txt", ui.transform, 0.02f, 0.02f);
		Wire(ui.AddComponent<touchSpeed>());
		// These buttons sit under PausePanel, so Click finds them only while that panel is active.
		Button("Resume", pause.transform, 0.1f, 0.8f, ui, "ResumeBtnClicked");
		Button("Retry", pause.transform, 0.1f, 0.6f, ui, "RetryBtnClicked");
		Button("MainMenu", pause.transform, 0.1f, 0.4f, ui, "MainMenuBtnClicked");
		var inGame = Go("inGameMenu", pause.transform);
		// Indices: 0 sound_on, 1 sound_off, 2 resume_off, 4 retry_off and 6 menu_off, each
		// followed by its on image.
		var sounds = Textures("sound_on sound_off resume_off resume_on retry_off retry_on menu_off menu_on");
		Gui("bg", inGame.transform, 0, 0, Texture("pause_background"));
		Gui("resume", inGame.transform, 0.3f, 0.75f, sounds[2]);
		Gui("retry", inGame.transform, 0.3f, 0.6f, sounds[4]);
		// A second object named mainMenu besides the one on the game-over panel; Click takes the
		// first one that is active, on screen and enabled.
		Gui("mainMenu", inGame.transform, 0.3f, 0.45f, sounds[6]);
		Gui("soundState", inGame.transform, 0.3f, 0.3f, sounds[0]);
		inGame.AddComponent<MessageTransfer>();
		Wire(inGame.AddComponent<inGameMenu>(), "sounds", sounds);
	}

	static GUITexture Popup(string name, string texture, float life)
	{
		var popup = Prefab(name).AddComponent<GUITexture>();
		popup.texture = Texture(texture);
		popup.gameObject.AddComponent<DestroyAlert>().Life = life;
		return popup;
	}

	static void Enemy(string name, float width, float length)
	{
		var e = Prefab(name);
		e.tag = "Enemy";
		e.transform.localScale = new Vector3(width, 1.5f, length);
		e.AddComponent<Rigidbody>();
		e.AddComponent<Collider>();
		e.AddComponent<Renderer>();
		Wire(e.AddComponent<EnemyControl>());
		e.AddComponent<AIControl>();
		foreach (var side in new[] { "Left", "Right" })
		{
			// Lights stand at x -0.5 or 0.5 and z -0.5 in the enemy's local space, each with its
			// own GlowPlane child.
			var light = Go("LightIndicator_" + side, e.transform, side == "Left" ? -0.5f : 0.5f, 0, -0.5f);
			light.AddComponent<Renderer>();
			Go("GlowPlane_" + side, light.transform).AddComponent<Renderer>();
		}
	}
}
