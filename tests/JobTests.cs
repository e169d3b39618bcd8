/*
 * Plays each job of the game through the example's text commands (load, click, wait, tilt, axis,
 * key) and checks the scenes, objects, sounds, saved scores and static flags that result. Each
 * test starts from the base class's fresh game. Waits are in game seconds. Where an event's time
 * can't be fixed, a test polls with Frames, 0.034 s at a time. Most GamePlay tests wait 3.2 s
 * first, which takes them past the start lights that the light test times.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of the game, each played through the example as a player would.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void StartUpReachesTheMainMenuWithMusicOnAndTheScreenAwake()
	{
		Assert.Equal("MainMenu", Engine.scene);
		Assert.True(SpeedControl.BGmusic);
		Assert.False(SpeedControl.analog);
		// Startup keeps the screen awake, overriding the SystemSetting value that the base class
		// sets before each test.
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal("menu music", Playing("MainMenu"));
	}

	[Fact]
	public void MainMenuSwitchesMusicAndOpensTheOtherScreens()
	{
		// The first click on Sound leaves the menu music playing; the second switches it off and
		// clears BGmusic.
		Do("click Sound");
		Assert.Equal("menu music", Playing("MainMenu"));
		Do("click Sound");
		Assert.False(SpeedControl.BGmusic);
		Assert.Null(Playing("MainMenu"));
		Do("click play");
		Assert.Equal("CarSelectMenu", Engine.scene);
		// Each button is tried under both spellings of its name, reloading the menu in between,
		// and both spellings reach the same scene.
		Do("load MainMenu", "click Play");
		Assert.Equal("CarSelectMenu", Engine.scene);
		Do("load MainMenu", "click options");
		Assert.Equal("Options", Engine.scene);
		Do("load MainMenu", "click Exit");
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void CarColourStepsBothWaysAndIsTheOneRaced()
	{
		Do("load CarSelectMenu", "click next");
		// next and Next each step the colour once, and three steps back from green end on yellow.
		Assert.Equal("car_blue", Obj("Car").GetComponent<Renderer>().material.mainTexture.name);
		Do("click Next");
		Assert.Equal("car_green", Obj("Car").GetComponent<Renderer>().material.mainTexture.name);
		Do("click prev", "click prev", "click Previous");
		Assert.Equal("car_yellow", Obj("Car").GetComponent<Renderer>().material.mainTexture.name);
		Do("click GO");
		Assert.Equal("GamePlay", Engine.scene);
		// The colour chosen in the menu carries into GamePlay as the Player's texture.
		Assert.Equal("car_yellow", Player.GetComponent<Renderer>().material.mainTexture.name);
		Do("load CarSelectMenu", "click go");
		Assert.Equal("GamePlay", Engine.scene);
		Do("load CarSelectMenu", "click back");
		Assert.Equal("MainMenu", Engine.scene);
		Do("load CarSelectMenu", "click Back");
		Assert.Equal("MainMenu", Engine.scene);
	}

	[Fact]
	public void OptionsSwitchMusicAndSteeringEverywhere()
	{
		Do("click options", "click soundState");
		Assert.Equal("sound_off", Texture("soundState"));
		Assert.Null(Playing("Options"));
		// With music off, the main menu's music stays off when that menu loads.
		Do("load MainMenu");
		Assert.Null(Playing("MainMenu"));
		Do("load Options", "click soundState");
		Assert.Equal("sound_on", Texture("soundState"));
		Assert.Equal("menu music", Playing("Options"));
		Do("click accel");
		Assert.True(SpeedControl.analog);
		Assert.Equal("analog", Texture("accel"));
		Do("click Credits");
		Assert.Equal("Credits", Engine.scene);
		Do("load Options", "click back");
		Assert.Equal("MainMenu", Engine.scene);
		// With analog steering chosen, the same tilt that takes the Player to x 8.5 in the driving
		// test leaves it at 0.
		Do("load GamePlay", "wait 3.2", "tilt 1", "wait 0.5");
		Assert.Equal(0f, Player.transform.position.x);
	}

	[Fact]
	public void CreditsShowThreePagesThenReturnToOptions()
	{
		Do("load Credits");
		Assert.Equal("credits_page_0", Texture("display"));
		// Pages change every 3 s; the extra 0.1 s puts each check just past a change, at 3.1 s,
		// 6.1 s and 9.1 s.
		Do("wait 3.1");
		Assert.Equal("credits_page_1", Texture("display"));
		Do("wait 3");
		Assert.Equal("credits_page_2", Texture("display"));
		Do("wait 3");
		Assert.Equal("Options", Engine.scene);
		Do("load Credits", "click Back");
		Assert.Equal("MainMenu", Engine.scene);
	}

	[Fact]
	public void TopScoresListTheSavedTenWithBlanks()
	{
		// The negative score at t3 shows as a blank, as do the unsaved t4, t5 and t10, for which
		// GetInt gives 0.
		PlayerPrefs.SetInt("t1", 900);
		PlayerPrefs.SetInt("t2", 400);
		PlayerPrefs.SetInt("t3", -5);
		Do("load TopScores");
		Assert.Equal(new[] { "900", "400", "", "", "" }, Enumerable.Range(1, 5).Select(i => Label("t" + i)));
		Assert.Equal("", Label("t10"));
		Do("click Back");
		Assert.Equal("MainMenu", Engine.scene);
	}

	[Fact]
	public void StartLightsGoOutThenTheRaceAndItsSoundsBegin()
	{
		// The lights go out one a second: signal_3 by 1.1 s, signal_2 by 2.1 s, and the ground
		// still stands while signal_1 is lit.
		Do("load GamePlay", "wait 1.1");
		Assert.False(Obj("signal_3").activeSelf);
		Assert.True(Obj("signal_2").activeSelf);
		Do("wait 1");
		Assert.False(Obj("signal_2").activeSelf);
		Assert.True(Obj("signal_1").activeSelf);
		Assert.False(baseControl.SetStartMovingGround);
		var road = Engine.Objects.Last(o => o.name == "dayRoad(Clone)").transform;
		Do("wait 1.2", "tilt 0.2", "wait 0.5", "tilt 0");
		Assert.False(Obj("signal_1").activeSelf);
		Assert.True(road.position.z < 340);
		Assert.True(Player.transform.position.x > 2);
		// The start-up sound plays first and gives way to the engine loop within 4.5 s, by which
		// time Enemy-tagged traffic is on the road.
		Assert.Equal("startupSound", Playing("Player"));
		Do("wait 4.5");
		Assert.Equal("carSound", Playing("Player"));
		Assert.Contains(Engine.Objects, o => o.tag == "Enemy");
	}

	[Fact]
	public void DrivingSteersAndThePickupDoublesTheScoreRate()
	{
		Do("load GamePlay");
		// Traffic is switched off so that no crash disturbs the driving checks.
		Traffic.enabled = false;
		Do("wait 3.2", "tilt 1", "wait 0.5");
		// Full tilt for 0.5 s brings the Player to x 8.5; the wall test reaches -8.5 with the
		// opposite tilt.
		Assert.Equal(8.5f, Player.transform.position.x, 2);
		Do("tilt -1", "wait 0.3", "tilt 0");
		int before = SpeedControl.Score;
		Do("wait 2");
		// Over 2 s the score gains 22 to 42 points before the Vertical axis is held and 54 to 74
		// after it. The midpoints, 32 and 64, show the doubled rate, with 10 points of slack
		// either way.
		Assert.InRange(SpeedControl.Score - before, 22, 42);
		Assert.Equal(70, SpeedControl.RoadSpeed);
		Do("axis Vertical 1", "wait 0.1");
		before = SpeedControl.Score;
		Do("wait 2");
		Assert.InRange(SpeedControl.Score - before, 54, 74);
		Assert.Equal(120, SpeedControl.RoadSpeed);
		Assert.Equal(80, SpeedControl.EcarSpeed);
		Assert.Equal("" + SpeedControl.Score, Obj("ShowScoreLabel").GetComponent<Text>().text);
	}

	[Fact]
	public void RoadSegmentsRollOnAndTurnToNightAndSnow()
	{
		Do("load GamePlay");
		Traffic.enabled = false;
		Do("wait 7.7");
		// By 7.7 s the Tunnel is gone and 4 or 5 day segments are active, one of them already
		// beyond z 350.
		Assert.False(Obj("Tunnel"));
		Assert.InRange(Count("dayRoad(Clone)"), 4, 5);
		Assert.Contains(Engine.Objects, o => o.name == "dayRoad(Clone)" && o.transform.position.z > 350);
		// 80 s more brings night segments, and another 80 s snow ones, with a single snow particle
		// object.
		Do("wait 80");
		Assert.True(Count("nightRoad(Clone)") > 0);
		Do("wait 80");
		Assert.True(Count("snowRoad(Clone)") > 0);
		Assert.Equal(1, Count("snowParticle(Clone)"));
	}

	[Fact]
	public void TrafficComesPassesTurnsInAndWarnsBeforeTheZigZag()
	{
		Do("load GamePlay");
		// The Player's collider is removed so that passing cars can't end the run.
		TrafficPassesThrough();
		Do("wait 3.7");
		bool bonus = false, turned = false, warned = false;
		// Polls for at most 1200 frames (about 40.8 s). It notes the 5-point overtake popup and
		// any lit right indicator, and stops when the traffic warning popup appears.
		for (int i = 0; i < 30 * 40 && !warned; i++)
		{
			Frames(1);
			bonus |= Count("OTScorePopup5(Clone)") > 0 && SpeedControl.OTScore == 5;
			turned |= Engine.Objects.Any(o => o.name == "GlowPlane_Right" && o.GetComponent<Renderer>().enabled);
			warned = Count("TraficPopup(Clone)") > 0;
		}
		Assert.True(bonus && turned && warned);
		// The warning arrives with the score between 501 and 515.
		Assert.InRange(SpeedControl.Score, 501, 515);
		Do("wait 6");
		// 6 s after the warning one road block is out; 2.8 s later twelve Enemy cars are beyond z
		// 400.
		Assert.Equal(1, Count("roadBlock(Clone)"));
		Do("wait 2.8");
		Assert.Equal(12, Engine.Objects.Count(o => o.tag == "Enemy" && o.transform.position.z > 400));
		// With the Vertical axis held, the loop waits up to 1800 frames (about 61 s) for the
		// 10-point overtake popup.
		Do("axis Vertical 1");
		for (int i = 0; i < 30 * 60 && Count("OTScorePopup10(Clone)") == 0; i++)
			Frames(1);
		Assert.Equal(10, SpeedControl.OTScore);
	}

	[Fact]
	public void FireSendsTenPairsOfRocketsAndOnePairDestroysACarOrABlock()
	{
		// Firing works 0.2 s after load, before the lights go out. One click sends two rockets at
		// z velocity 60 and lights the muzzle flash.
		Do("load GamePlay", "wait 0.2", "click Fire");
		Assert.Equal(2, Count("Rocket(Clone)"));
		Assert.Equal(60f, Obj("Rocket(Clone)").GetComponent<Rigidbody>().velocity.z);
		Assert.True(Obj("Bullet1_MuzzleFlash").GetComponent<Renderer>().enabled);
		// A click 0.1 s later fires nothing, and the flash is off by then. At 0.2 s the next pair
		// flies and the Rocket_5 icon hides.
		Do("click Fire", "wait 0.1");
		Assert.Equal(2, Count("Rocket(Clone)"));
		Assert.False(Obj("Bullet1_MuzzleFlash").GetComponent<Renderer>().enabled);
		Do("wait 0.1", "click Fire");
		Assert.False(Obj("Rocket_5").activeSelf);
		Assert.True(Obj("Rocket_4").activeSelf);
		// Nine more clicks, 0.2 s apart, make eleven that pass the wait between shots, yet 20
		// rockets are active and every Rocket_ icon is hidden.
		for (int i = 0; i < 9; i++)
			Do("wait 0.2", "click Fire");
		Assert.Equal(20, Count("Rocket(Clone)"));
		Assert.DoesNotContain(Engine.Objects, o => o.name.StartsWith("Rocket_") && o.activeSelf);

		Do("load GamePlay", "wait 0.2");
		// A car at z 400 is destroyed by one shot within 1.6 s, 96 units of flight at 60 a second.
		// It leaves one explosion and one debris object.
		var car = CarAhead(400);
		Do("click Fire", "wait 1.6");
		Assert.False(car);
		Assert.Equal(1, Count("Explosion_AICar(Clone)"));
		Assert.Equal(1, Count("Car_Debris(Clone)"));
		var block = UnityEngine.Object.Instantiate(Traffic.roadBlock, new Vector3(0, 0, 400), Quaternion.identity);
		Do("click Fire", "wait 1.5");
		Assert.False(block);
		Assert.Equal(1, Count("Explosion_RoadBlock(Clone)"));
	}

	[Fact]
	public void EachCrashTakesALifeAndTheThirdEndsTheGame()
	{
		string printed = Printed("load GamePlay");
		Assert.Contains("banner ad would show", printed);
		// Each car placed at z 308 hits the Player within 0.3 s and hides one life icon, from
		// spriteLife_3 down.
		CarAhead(308);
		Do("wait 0.3");
		Assert.False(Shown("spriteLife_3"));
		Assert.True(Shown("spriteLife_2"));
		CarAhead(308);
		Do("wait 0.3");
		Assert.False(Shown("spriteLife_2"));
		Assert.True(Shown("spriteLife_1"));
		CarAhead(308);
		// After the third crash, 1.2 s is enough for the Player to be destroyed in one explosion
		// and for the game over panel to replace the HUD. Time stops and the interstitial ad line
		// is printed.
		printed = Printed("wait 1.2");
		Assert.False(Shown("spriteLife_1"));
		Assert.False(Player);
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.False(Obj("HUDPanel").activeSelf);
		Assert.True(Obj("GameOverPanel").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("interstitial ad would show", printed);
	}

	[Fact]
	public void ScrapingAWallForOverASecondEndsTheGame()
	{
		Do("load GamePlay", "wait 3.2", "tilt -1", "wait 0.5");
		Assert.Equal(-8.5f, Player.transform.position.x, 2);
		// Hitting the wall plays one one-shot sound; staying against it 3 s longer ends the game
		// as a crash does.
		Assert.Equal(1, Player.GetComponent<AudioSource>().oneShots);
		string printed = Printed("wait 3");
		Assert.False(Player);
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.Contains("interstitial ad would show", printed);
		Assert.False(Obj("HUDPanel").activeSelf);
		Assert.True(Obj("GameOverPanel").activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void GameOverShowsAndSavesTheScoreOfTheGameJustEnded()
	{
		Do("load GamePlay", "wait 5");
		CrashThreeTimes();
		// The score, above 80, shows in both the score and high score labels. As the first save it
		// is written as t1 in PlayerPrefs.txt, with a tab between key and value.
		string score = "" + SpeedControl.Score;
		Assert.True(SpeedControl.Score > 80);
		Assert.Equal(score, Label("score"));
		Assert.Equal(score, Label("txthighscore"));
		Assert.Equal("Your Name", Label("You"));
		Assert.Contains("t1\t" + score, File.ReadAllText("PlayerPrefs.txt"));
		// Replay reloads GamePlay with time running and the lights lit again, and then the second
		// game's own score is shown.
		Do("click replay");
		Assert.Equal("GamePlay", Engine.scene);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Obj("signal_1").activeSelf);
		CrashThreeTimes();
		Assert.Equal("" + SpeedControl.Score, Label("score"));
		Do("click mainMenu");
		Assert.Equal("MainMenu", Engine.scene);

		// Clearing PlayerPrefs' private cache makes the restarted game reread PlayerPrefs.txt, so
		// t1 must come from the file.
		typeof(PlayerPrefs).GetField("values", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		Game.Start();
		Do("load TopScores");
		Assert.Equal(score, Label("t1"));
	}

	[Fact]
	public void PauseSlidesThePanelInAndItsButtonsResumeRetryOrLeave()
	{
		Do("load GamePlay", "wait 3.2", "click Pause");
		Assert.False(Obj("HUDPanel").activeSelf);
		// The pause panel starts above y 300 and reaches 0 within 0.5 s, with Time.timeScale at 0
		// and the engine sound stopped.
		Assert.True(Obj("PausePanel").transform.localPosition.y > 300);
		Do("wait 0.5");
		Assert.Equal(0f, Obj("PausePanel").transform.localPosition.y);
		Assert.Equal(0, Time.timeScale);
		Assert.Null(Playing("Player"));
		Do("click soundState", "wait 0.1");
		Assert.False(SpeedControl.BGmusic);
		Assert.Null(Playing("GamePlayMenu"));
		// Resume restarts time and sound, brings the HUD back and slides the panel up to
		// Screen.height.
		Do("click Resume", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(Screen.height, Obj("PausePanel").transform.localPosition.y, 0);
		Assert.True(Obj("HUDPanel").activeSelf);
		Assert.NotNull(Playing("Player"));

		Do("click Pause", "wait 0.5", "click resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Obj("inGameMenu"));
		// Retry and mainMenu, under both spellings, leave the pause with time running. After Retry
		// the ground waits for the lights again, and after MainMenu car control is off.
		Do("load GamePlay", "wait 3.2", "click Pause", "wait 0.5", "click retry");
		Assert.Equal("GamePlay", Engine.scene);
		Assert.Equal(1, Time.timeScale);
		Do("wait 3.2", "click Pause", "wait 0.5", "click mainMenu");
		Assert.Equal("MainMenu", Engine.scene);
		Do("load GamePlay", "wait 3.2", "click Pause", "wait 0.5", "click Retry");
		Assert.Equal("GamePlay", Engine.scene);
		Assert.False(baseControl.SetStartMovingGround);
		Do("wait 3.2", "click Pause", "wait 0.5", "click MainMenu");
		Assert.Equal("MainMenu", Engine.scene);
		Assert.Equal(1, Time.timeScale);
		Assert.False(CarControl.SetCarControl);
	}

	[Fact]
	public void EscapeGoesBackToTheMainMenu()
	{
		// Escape in each of the other menu scenes loads the main menu.
		foreach (var scene in new[] { "CarSelectMenu", "Options", "Credits", "TopScores" })
		{
			Do("load " + scene, "key escape");
			Assert.Equal("MainMenu", Engine.scene);
		}
	}
}
