/*
 * These tests check the game's speed tiers, top-ten saving, traffic warnings and waves, road
 * kinds, weapon damage and wall friction. Each case loads the GamePlay scene, sets static fields
 * such as SpeedControl.Score or AIControl.checkAI, steps frames or waits, and then asserts on
 * static values, named clones or PlayerPrefs. The static helpers set up each case and are shared
 * by the tests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, reached through the game's own scenes.</summary>
public class RuleTests : GameTest
{
	static void Pickup(int score, int x)
	{
		// Score is set before the message so the PlayerPickup handler reads the new value. With x
		// 1 the tests get scoreState 32; with x 0 they get 16.
		SpeedControl.Score = score;
		Player.SendMessage("PlayerPickup", x);
	}

	static void AssertSpeeds(int road, int traffic, float spawn)
	{
		Assert.Equal(road, SpeedControl.RoadSpeed);
		Assert.Equal(traffic, SpeedControl.EcarSpeed);
		// Spawn intervals are compared as exact floats, so the values must match the game's
		// literals exactly.
		Assert.Equal(spawn, SpeedControl.CarInstantiate);
	}

	[Fact]
	public void SpeedTiersAreTestedFromTheTopDownWithExactly1000InTheLowest()
	{
		Do("load GamePlay");
		Pickup(25001, 1);
		AssertSpeeds(175, 135, 0.4f);
		Assert.Equal(32, SpeedControl.scoreState);
		Assert.Equal(180f, CarControl.speed);
		Pickup(1001, 1);
		AssertSpeeds(120, 80, 1.1f);
		// Road and traffic speeds at 1000 match those at 1001, but the spawn interval rises from
		// 1.1 to 1.2, so 1000 falls in a lower tier.
		Pickup(1000, 1);
		AssertSpeeds(120, 80, 1.2f);
		// With x 0 a separate table applies: 22001 gives 125, 95 and 0.6, and 1000 gives 70, 40
		// and 1.5.
		Pickup(22001, 0);
		AssertSpeeds(125, 95, 0.6f);
		Assert.Equal(16, SpeedControl.scoreState);
		Assert.Equal(50f, CarControl.speed);
		Pickup(1000, 0);
		AssertSpeeds(70, 40, 1.5f);
	}

	[Fact]
	public void DuringTheZigZagTheSpeedsAreFixedWhateverTheScore()
	{
		Do("load GamePlay");
		// With checkAI set, the speeds stay at 100/60 or 40/30 whatever the score. The spawn
		// interval is passed back as its own value, so it goes unchecked here.
		AIControl.checkAI = true;
		Pickup(25001, 1);
		AssertSpeeds(100, 60, SpeedControl.CarInstantiate);
		Assert.Equal(32, SpeedControl.scoreState);
		Assert.Equal(50f, CarControl.speed);
		Pickup(25001, 0);
		AssertSpeeds(40, 30, SpeedControl.CarInstantiate);
		Assert.Equal(16, SpeedControl.scoreState);
	}

	/// <summary>Ends a game with the given score against a saved top ten of 1000, 900 ... 100.</summary>
	static int[] TopTenAfter(int score)
	{
		PlayerPrefs.SetInt("High Score", 1000);
		// For i from 1 to 10, 1100 - 100 * i seeds t1..t10 as 1000 down to 100.
		for (int i = 1; i <= 10; i++)
			PlayerPrefs.SetInt("t" + i, 1100 - 100 * i);
		Do("load GamePlay");
		SpeedControl.Score = score;
		Obj("GameOverPanel").SetActive(true);
		Frames(1);
		Assert.Equal("" + score, Label("score"));
		return Enumerable.Range(1, 10).Select(i => PlayerPrefs.GetInt("t" + i)).ToArray();
	}

	[Fact]
	public void GameOverPutsTheScoreInItsPlaceInTheTopTen()
	{
		Assert.Equal(new[] { 2000, 1000, 900, 800, 700, 600, 500, 400, 300, 200 }, TopTenAfter(2000));
		Assert.Equal(2000, PlayerPrefs.GetInt("High Score"));
		Assert.Equal("2000", Label("txthighscore"));
		// 550 goes in between 600 and 500, and 100 drops off the end. 150 replaces 100, and 50
		// leaves the list and the high score of 1000 unchanged.
		Assert.Equal(new[] { 1000, 900, 800, 700, 600, 550, 500, 400, 300, 200 }, TopTenAfter(550));
		Assert.Equal(new[] { 1000, 900, 800, 700, 600, 500, 400, 300, 200, 150 }, TopTenAfter(150));
		Assert.Equal(new[] { 1000, 900, 800, 700, 600, 500, 400, 300, 200, 100 }, TopTenAfter(50));
		Assert.Equal("1000", Label("txthighscore"));
	}

	/// <summary>GamePlay with the traffic running and the score held where the test puts it.</summary>
	static void TrafficAtScore(int score)
	{
		Do("load GamePlay");
		// Disabling SpeedControl stops it from changing the score the test sets.
		Player.GetComponent<SpeedControl>().enabled = false;
		TrafficPassesThrough();
		EnemyInstantiate.EnemyInstatiate = true;
		SpeedControl.Score = score;
		Frames(1);
	}

	[Fact]
	public void TrafficWarningsComeJustAboveEachThreshold()
	{
		foreach (var score in new[] { 500, 505, 2500, 20005 })
		{
			TrafficAtScore(score);
			Assert.Equal(0, Count("TraficPopup(Clone)"));
		}
		// 501 warns but 500 and 505 do not, so each warning fires only in a narrow band just past
		// its threshold.
		foreach (var score in new[] { 501, 3004, 20001 })
		{
			TrafficAtScore(score);
			Assert.Equal(1, Count("TraficPopup(Clone)"));
		}
	}

	[Fact]
	public void AWarningBringsARoadBlockThreeWavesOfTwelveAndTwelveSecondsOfFreeRoad()
	{
		TrafficAtScore(501);
		// 2500 gives no warning by itself, so any later spawns come from the warning already
		// raised at 501.
		SpeedControl.Score = 2500;
		var seen = new HashSet<GameObject>();
		// Road blocks are left out, so the set counts only traffic cars.
		System.Action look = () => seen.UnionWith(Engine.Objects.Where(o => o.tag == "Enemy" && o.name != "roadBlock(Clone)"));
		look();
		int before = seen.Count;
		// The road block appears between 5.7 and 5.9 seconds after the warning, and checkAI turns
		// on with it.
		Do("wait 5.7");
		Assert.Equal(0, Count("roadBlock(Clone)"));
		Do("wait 0.2");
		Assert.Equal(1, Count("roadBlock(Clone)"));
		Assert.True(AIControl.checkAI);
		for (int wave = 1; wave <= 3; wave++)
		{
			// Each run of 8.5 * 30 = 255 frames must add exactly twelve new cars, 36 in all after
			// three runs.
			for (int i = 0; i < 8.5 * 30; i++)
			{
				Frames(1);
				look();
			}
			Assert.Equal(before + 12 * wave, seen.Count);
		}
		// The next 180 frames add no car. Within 90 more, traffic resumes and checkAI is cleared.
		for (int i = 0; i < 6 * 30; i++)
		{
			Frames(1);
			look();
		}
		Assert.Equal(before + 36, seen.Count);
		for (int i = 0; i < 3 * 30; i++)
		{
			Frames(1);
			look();
		}
		Assert.True(seen.Count > before + 36);
		Assert.False(AIControl.checkAI);
	}

	[Fact]
	public void RoadKindFollowsTheTimeOfTheRace()
	{
		Do("load GamePlay");
		var road = Obj("Road").GetComponent<NewBaseApply>();
		// time is a private field, so it is set through reflection to jump the race to chosen
		// moments.
		var time = typeof(NewBaseApply).GetField("time", BindingFlags.NonPublic | BindingFlags.Instance);
		System.Func<float, string> segmentAt = t =>
		{
			time.SetValue(road, t);
			NewBaseApply.NewBase = true;
			var before = Engine.Objects.ToList();
			Frames(1);
			// Only one new object may end in "Road(Clone)", so a frame that makes two segments
			// fails Single.
			return Engine.Objects.Except(before).Single(o => o.name.EndsWith("Road(Clone)")).name;
		};
		Assert.Equal("dayRoad(Clone)", segmentAt(79.9f));
		Assert.Equal("nightRoad(Clone)", segmentAt(80.1f));
		Assert.Equal("nightRoad(Clone)", segmentAt(159.9f));
		Assert.Equal("snowRoad(Clone)", segmentAt(160.1f));
		Assert.Equal(1, Count("snowParticle(Clone)"));
		// Staying on snow must not add a second snowParticle.
		Assert.Equal("snowRoad(Clone)", segmentAt(236.5f));
		Assert.Equal(1, Count("snowParticle(Clone)"));
		Assert.Equal("snowRoad(Clone)", segmentAt(237.5f));
		// Past 237 the time wraps below 1, so 240.1 gives a day segment again.
		Assert.True((float)time.GetValue(road) < 1);
		Assert.Equal("dayRoad(Clone)", segmentAt(240.1f));
	}

	static GameObject Shot(string name, GameObject target)
	{
		var prefab = name == "Rocket" ? Obj("UI Root").GetComponent<HUDManagerScripts>().Rocket : Obj("UI Root").GetComponent<HUDManagerScripts>().Bullet;
		// The shot spawns 2 units behind the target on z.
		return Object.Instantiate(prefab, target.transform.position + new Vector3(0, 0, -2), Quaternion.identity);
	}

	[Fact]
	public void CarsFallToFiveBulletsOrOneRocketAndBlocksToFiveBulletsOrTwoRockets()
	{
		Do("load GamePlay");
		var car = CarAhead(450);
		for (int i = 0; i < 4; i++)
			Shot("Bullet", car);
		Do("wait 1");
		// A destroyed Unity object converts to false, so these asserts check whether the target
		// survived.
		Assert.True(car);
		Shot("Bullet", car);
		Do("wait 0.3");
		Assert.False(car);

		car = CarAhead(450);
		Shot("Rocket", car);
		Do("wait 0.1");
		// A rocket throws the car upward at 15 or more before destroying it.
		Assert.True(car.GetComponent<Rigidbody>().velocity.y >= 15);
		Do("wait 0.6");
		Assert.False(car);

		Do("load GamePlay");
		var block = Object.Instantiate(Traffic.roadBlock, new Vector3(0, 0, 450), Quaternion.identity);
		for (int i = 0; i < 4; i++)
			Shot("Bullet", block);
		// Four bullets plus one rocket leave a block standing, and a second rocket destroys it.
		Shot("Rocket", block);
		Do("wait 1");
		Assert.True(block);
		Shot("Rocket", block);
		Do("wait 0.3");
		Assert.False(block);
	}

	[Fact]
	public void WallFrictionResetsOnlyTwoToFourAwayAndKillsPastASecond()
	{
		Do("load GamePlay");
		Player.transform.position = new Vector3(8.1f, 0, 300);
		Do("wait 0.9");
		// A 0.9-second stay at x 8.1, a step to x 6, and another 0.9 seconds at 8.1 leave the
		// player alive. A 0.9-second stay at -8.1 kills it.
		Player.transform.position = new Vector3(6, 0, 300);
		Do("wait 0.1");
		Player.transform.position = new Vector3(8.1f, 0, 300);
		Do("wait 0.9");
		Player.transform.position = new Vector3(0, 0, 300);
		Do("wait 1");
		Assert.True(Player);
		Player.transform.position = new Vector3(-8.1f, 0, 300);
		Do("wait 0.5");
		Assert.True(Player);
		Do("wait 0.4");
		Assert.False(Player);
	}
}
