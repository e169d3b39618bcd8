/*
 * Drives the gameplay scene's music and game-over screen through static flags that other scripts
 * set. PlayMusic reapplies the music setting once. PlayerState starts a delayed switch from the
 * HUD to the game-over panel, and that switch freezes time.
 */
using UnityEngine;
using System.Collections;

public class GamePlayMenu : MonoBehaviour {

	public GameObject GamePauseMenu, GameOver, HUDPanel, gameOverMenuPanel;
	public GUIText Score; 
		
	public static bool enableMenu, PlayerState;
	public AudioClip bgMusic;
	public static bool PlayMusic, isPause;

	float width, height;

	void Awake(){
		width = Screen.width;
		height = Screen.height;
		HUDPanel = GameObject.Find ("HUDPanel");
		gameOverMenuPanel = GameObject.Find ("GameOverPanel");
		
	}
	// Use this for initialization
	void Start ()
	{		

		 enableMenu = true;
		 PlayerState = false;
		 PlayMusic = false;
		 musicOn ();
		 isPause = true;
		

	}
	
	// Update is called once per frame
	void Update () {

		if(PlayerState){
			// ShowGameOver clears PlayerState before its first yield, so this starts one coroutine
			// per request rather than one per frame.
			StartCoroutine (ShowGameOver(0.8f));
		}		
		
		if (PlayMusic) {
						musicOn ();
						PlayMusic = false;
				}
	}

	/// <summary>
	/// The clip is assigned in both branches, so the source holds bgMusic whether it plays or is
	/// stopped.
	/// </summary>
	void musicOn(){
		if (SpeedControl.BGmusic) {
			GetComponent<AudioSource> ().clip = bgMusic;
			GetComponent<AudioSource> ().Play ();
		} 
		else {
			GetComponent<AudioSource> ().clip = bgMusic;
			GetComponent<AudioSource> ().Stop ();		
		}
	}

	IEnumerator ShowGameOver(float waitTime) {				
		PlayerState = false;			
		yield return new WaitForSeconds(waitTime);	
		isPause = false;		
		HUDPanel.SetActive(false);
		gameOverMenuPanel.SetActive(true);
		Time.timeScale = 0;		    
	}
}
