using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh, as a new run of the example with no saved scores.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		UnityEngine.Random.InitState(7);
		Input.acceleration = Vector3.zero;
		Input.axes.Clear();
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		SpeedControl.BGmusic = false;
		baseControl.SetStartMovingGround = false;
		EnemyInstantiate.EnemyInstatiate = false;
		CarControl.SetCarControl = false;
		AIControl.checkAI = false;
		CarSelectColor.CarTexture_Index = 0;
		Engine.quitRequested = false;
		Game.Start();
	}

	protected static void Do(params string[] lines)
	{
		foreach (var line in lines)
			Game.Do(line);
	}

	/// <summary>What the commands print.</summary>
	protected static string Printed(params string[] lines)
	{
		var was = Console.Out;
		var text = new StringWriter();
		Console.SetOut(text);
		try { Do(lines); }
		finally { Console.SetOut(was); }
		return text.ToString();
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Do("wait 0.034");
	}

	protected static GameObject Obj(string name)
	{
		return Engine.Objects.FirstOrDefault(o => o.name == name);
	}

	protected static int Count(string name)
	{
		return Engine.Objects.Count(o => o.name == name && o.activeInHierarchy);
	}

	protected static string Texture(string name)
	{
		return Obj(name).GetComponent<GUITexture>().texture.name;
	}

	protected static string Label(string name)
	{
		return Obj(name).GetComponent<GUIText>().text;
	}

	protected static bool Shown(string image)
	{
		return Obj(image).GetComponent<Image>().enabled;
	}

	protected static string Playing(string name)
	{
		var audio = Obj(name).GetComponent<AudioSource>();
		return audio.isPlaying ? audio.clip.name : null;
	}

	protected static GameObject Player { get { return Obj("Player"); } }

	protected static EnemyInstantiate Traffic { get { return Obj("EnemyInstantiate").GetComponent<EnemyInstantiate>(); } }

	/// <summary>Lets the traffic pass through the Player, for tests that watch the traffic and not the crashes.</summary>
	protected static void TrafficPassesThrough()
	{
		UnityEngine.Object.Destroy(Player.GetComponent<Collider>());
	}

	/// <summary>A car of the traffic's own kind, placed on the road ahead.</summary>
	protected static GameObject CarAhead(float z)
	{
		return UnityEngine.Object.Instantiate(Traffic.enemyCar1, new Vector3(0, 0, z), Quaternion.identity);
	}

	/// <summary>Three cars straight into the Player, then the game over's delay.</summary>
	protected static void CrashThreeTimes()
	{
		for (int i = 0; i < 3; i++)
		{
			CarAhead(Player.transform.position.z + 8);
			Do("wait 0.3");
		}
		Do("wait 1");
	}
}
