/*
 * Holds game-wide speed and score state in static fields that other scripts read and write. Awake
 * loads the saved high score and ten stored scores, Start resets speeds and the scoring rate, and
 * Update turns elapsed time into Score. PlayerPickup switches between a fast and a normal mode,
 * picking road speed, enemy car speed and CarInstantiate from the current Score, so pickups at
 * higher scores give faster roads.
 */
using UnityEngine;

public class SpeedControl : MonoBehaviour
{
	public static int speed;
	/// <summary>
	/// Also drives TunnelTransform, which moves each tunnel piece forward by EcarSpeed units per
	/// second.
	/// </summary>
	public static int EcarSpeed;
	public static int RoadSpeed;
	public static float CarInstantiate; 
	public static int FXsound;	
	public static bool BGmusic;

	public static int Score;
	public static int HighScore;
	public static int PlayerCarSpeedStatus;

	/// <summary>
	/// Loaded from the PlayerPrefs keys "t1" to "t10", the same keys TopScores displays.
	/// </summary>
	public static int t1,t2,t3,t4,t5,t6,t7,t8,t9,t10;

	public static int OTScore;
	public static bool analog;	
	bool isSpeed;
	public static bool GameReady;
	/// <summary>
	/// Running score accumulator; it grows by scoreState points per second while GameReady is true.
	/// </summary>
	float time;
	float stime;
	public static int scoreState;
	public static bool GearInSpeed;
	public AudioClip startupSound;
	public AudioClip carSound;
	public static bool isHighSpeed;

	void Awake()
	{
		// PlayerPrefs.GetInt returns 0 for keys never saved, so a fresh install starts with the
		// high score and all ten slots at 0.
		HighScore=PlayerPrefs.GetInt("High Score");
		t1=PlayerPrefs.GetInt("t1");
		t2=PlayerPrefs.GetInt("t2");
		t3=PlayerPrefs.GetInt("t3");
		t4=PlayerPrefs.GetInt("t4");
		t5=PlayerPrefs.GetInt("t5");
		t6=PlayerPrefs.GetInt("t6");
		t7=PlayerPrefs.GetInt("t7");
		t8=PlayerPrefs.GetInt("t8");
		t9=PlayerPrefs.GetInt("t9");
		t10=PlayerPrefs.GetInt("t10");
	}

	void Start ()
	{
		EcarSpeed=50;
		RoadSpeed=80;
		GameReady=true;		
		scoreState=16;
		OTScore=0;
		GearInSpeed=false;				
	}

	void Update ()
	{
		if(GameReady==true)
		{
			time+=Time.deltaTime*scoreState;
			// Example: with scoreState 16 and 2.5 seconds elapsed, time is 40 and Score is 40 plus
			// OTScore.
			Score=(int)Mathf.Round(time)+OtScore;
		}
		else
		{
			// Only time is cleared; Score keeps its last value until GameReady is true again.
			time=0; 
		}		
	}
	/// <summary>
	/// x equal to 1 selects the fast mode and any other value the normal mode; scoreState 32
	/// doubles how fast Score grows compared with 16.
	/// </summary>
	void PlayerPickup(int x)
	{		
		PlayerCarSpeedStatus=x;		
		// With AIControl.checkAI set, speeds are fixed regardless of Score, and CarInstantiate is
		// left unchanged.
		if(AIControl.checkAI==true)
		{
			if(x==1)
			{
				isSpeed=true;
				RoadSpeed=100;
				EcarSpeed=60;
				FXsound=0;
				scoreState=32;	
				GearInSpeed=true;
			}
			else
			{
				isSpeed=false;
				RoadSpeed=40;
				EcarSpeed=30;
				FXsound=0;
				scoreState=16;	
				GearInSpeed=true;
			}

			CarControl.speed=50;
		}
		else if(x==1)
		{
			isHighSpeed=true;					
			isSpeed=true;				
			FXsound=0;
			scoreState=32;	
			GearInSpeed=true;				
			CarControl.speed=180;
			// Tiers are checked from the highest down with strict comparisons, so the first match
			// wins: a Score of exactly 25000 lands in the 20000 tier, and a Score of 15000 gives
			// RoadSpeed 155, EcarSpeed 115, CarInstantiate 0.8.
			if(Score>25000)
			{				
				RoadSpeed=175;
				EcarSpeed=135;
				CarInstantiate=0.4f;
			}
			else if(Score>20000)
			{								
				RoadSpeed=170;
				EcarSpeed=130;
				CarInstantiate=0.5f;
			}
			else if(Score>18000)
			{								
				RoadSpeed=165;
				EcarSpeed=125;
				CarInstantiate=0.6f;
			}
			else if(Score>16000)
			{								
				RoadSpeed=160;
				EcarSpeed=120;
				CarInstantiate=0.7f;
			}
			else if(Score>14000)
			{								
				RoadSpeed=155;
				EcarSpeed=115;
				CarInstantiate=0.8f;
			}
			else if(Score>12000)
			{								
				RoadSpeed=150;
				EcarSpeed=110;
				CarInstantiate=0.9f;
			}
			else if(Score>10000)
			{								
				RoadSpeed=145;
				EcarSpeed=105;
				CarInstantiate=1f;
			}
			else if(Score>8000)
			{								
				RoadSpeed=140;
				EcarSpeed=100;
				CarInstantiate=1.1f;
			}
			else if(Score>6000)
			{								
				RoadSpeed=135;
				EcarSpeed=95;
				CarInstantiate=1.0f;
			}
			else if(Score>4000)
			{								
				RoadSpeed=130;
				EcarSpeed=90;
				CarInstantiate=0.9f;
			}
			else if(Score>2000)
			{								
				RoadSpeed=125;
				EcarSpeed=85;
				CarInstantiate=1f;
			}
			else if(Score>1000)
			{								
				RoadSpeed=120;
				EcarSpeed=80;
				CarInstantiate=1.1f;
			}
			else{
				CarInstantiate=1.2f;
				RoadSpeed=120;
				EcarSpeed=80;
			}
		}
		else
		{
			isHighSpeed=false;
			isSpeed=false;	
			scoreState=16;	
			GearInSpeed=false;				
			CarControl.speed=50;			
			// Same descending tiers at lower speeds; for Score 15000 this gives RoadSpeed 105,
			// EcarSpeed 75, CarInstantiate 1.
			if(Score>25000)
			{				
				RoadSpeed=130;
				EcarSpeed=100;
				CarInstantiate=0.5f;
			}
			else if(Score>22000)
			{								
				RoadSpeed=125;
				EcarSpeed=95;
				CarInstantiate=0.6f;
			}
			else if(Score>20000)
			{								
				RoadSpeed=120;
				EcarSpeed=90;
				CarInstantiate=0.7f;
			}
			else if(Score>18000)
			{								
				RoadSpeed=115;
				EcarSpeed=85;
				CarInstantiate=0.8f;
			}
			else if(Score>16000)
			{								
				RoadSpeed=110;
				EcarSpeed=80;
				CarInstantiate=0.9f;
			}
			else if(Score>14000)
			{								
				RoadSpeed=105;
				EcarSpeed=75;
				CarInstantiate=1f;
			}
			else if(Score>12000)
			{								
				RoadSpeed=100;
				EcarSpeed=70;
				CarInstantiate=1.1f;
			}
			else if(Score>10000)
			{								
				RoadSpeed=95;
				EcarSpeed=66;
				CarInstantiate=1.2f;
			}
			else if(Score>8000)
			{								
				RoadSpeed=90;
				EcarSpeed=60;
				CarInstantiate=1.3f;
			}
			else if(Score>6000)
			{								
				RoadSpeed=85;
				EcarSpeed=55;
				CarInstantiate=1.1f;
			}
			else if(Score>4000)
			{								
				RoadSpeed=80;
				EcarSpeed=50;
				CarInstantiate=1.2f;
			}
			else if(Score>2000)
			{								
				RoadSpeed=75;
				EcarSpeed=45;
				CarInstantiate=1.3f;
			}
			else if(Score>1000)
			{								
				RoadSpeed=70;
				EcarSpeed=40;				
				CarInstantiate=1.4f;
			}
			else{			
				RoadSpeed=70;
				EcarSpeed=40;
				CarInstantiate=1.5f;
			}
		}
	}
	public static int EcarSpeedSet
	{
		get 
		{
			return EcarSpeed;
		}
		set 
		{
			EcarSpeed=value;
		}
	}
	public static int RoadSpeedSet
	{
		get 
		{
			return RoadSpeed;
		}
		set 
		{
			RoadSpeed=value;
		}
	}
	public static bool BG_music
	{
		get 
		{
			return BGmusic;
		}
		set 
		{
			BGmusic=value;
		}
	}		
	/// <summary>
	/// Update reads OTScore through this property when building Score.
	/// </summary>
	public static int OtScore
	{
		get 
		{
			return OTScore;
		}
		set 
		{
			OTScore=value;
		}
	}
	
	public static int CurrentScore
	{
		get 
		{
			return Score;
		}
		set 
		{
			Score=value;
		}
	}
	
}
