/*
 * Runs the game-over screen: it reads the finished run's score and the stored high score from
 * SpeedControl, scales its GUI textures to the screen, and shows the Game Center player alias.
 * checkScoreUpdate saves a new high score and inserts the run into a ten-slot ranking kept in
 * PlayerPrefs under keys "t1" to "t10", mirrored by SpeedControl.t1 to t10. Update then watches
 * for taps on the replay and main-menu buttons, swaps their textures and loads the chosen scene.
 * Awake must run before Start because Start's ranking code relies on the scores Awake copied.
 */
using UnityEngine;



public class gameOver : MonoBehaviour {

	/// <summary>
	/// images holds the button textures: index 0 and 1 for replay idle and pressed, 2 and 3 for
	/// main menu idle and pressed, so it needs at least four entries.
	/// </summary>
	public GUITexture bg,GameOverSticker,replay,mainMenu;
	public GUIText score,You;

	public Texture2D[] images;
	public GUIText txthighscore;
	public GUITexture YourScore,HighScoreLabel;

	/// <summary>
	/// Snapshots taken in Awake; the ranking compares against these rather than rereading
	/// SpeedControl.Score.
	/// </summary>
	private float time,width,height;
	private int highScore,currentScore;






	/// <summary>
	/// Awake caches the screen size and both scores so that Start can lay out and rank them.
	/// </summary>
	void Awake (){
		width = Screen.width;
		height = Screen.height;

		highScore = SpeedControl.HighScore;
		currentScore = SpeedControl.Score;

		score.text = "" + currentScore;
	}

	void Start () {

		// Sizes are fractions of the screen, e.g. on 1280x720 the background is 1408x792 (10
		// percent larger), the sticker 853x144 and each button 640x90.
		bg.pixelInset = new Rect (0.0f,0.0f, width +  width / 10, height +  height / 10);
		GameOverSticker.pixelInset = new Rect (0.0f,0.0f, width - width / 3, height / 5);
		replay.pixelInset = new Rect (0.0f,0.0f, width / 2, height / 8);
		mainMenu.pixelInset = new Rect (0.0f,0.0f, width / 2, height / 8);
		YourScore.pixelInset = new Rect (0.0f,0.0f, width / 2, height / 9);
		HighScoreLabel.pixelInset = new Rect (0.0f,0.0f, width / 2, height / 9);

		string playerAlias = GameCenterBinding.playerAlias();
		You.text = playerAlias;

		// An empty alias falls back to placeholder text.
		if (You.text == "") {
			You.text = "Your Name";
		}
		checkScoreUpdate();
	}

	/// <summary>
	/// Saves a new best score first, then finds the highest ranking slot the run beats, shifts the
	/// lower slots down one key and writes the score into that slot; finally shows the high score.
	/// </summary>
	void checkScoreUpdate(){

// 		 high score update
		if (currentScore > highScore) {
			
			// The saved value is read back so SpeedControl.HighScore matches what PlayerPrefs
			// holds.
			PlayerPrefs.SetInt ("High Score", currentScore);
			SpeedControl.HighScore = PlayerPrefs.GetInt ("High Score");
		}

		// This branch compares the possibly updated HighScore, not currentScore, with t1; "t1" to
		// "t10" are rewritten from the old t1 to t9, so the old t10 is dropped.
		if (SpeedControl.HighScore > SpeedControl.t1) {

			PlayerPrefs.SetInt("t1",SpeedControl.HighScore);
			PlayerPrefs.SetInt("t2",SpeedControl.t1);
			PlayerPrefs.SetInt("t3",SpeedControl.t2);
			PlayerPrefs.SetInt("t4",SpeedControl.t3);
			PlayerPrefs.SetInt("t5",SpeedControl.t4);
			PlayerPrefs.SetInt("t6",SpeedControl.t5);
			PlayerPrefs.SetInt("t7",SpeedControl.t6);
			PlayerPrefs.SetInt("t8",SpeedControl.t7);
			PlayerPrefs.SetInt("t9",SpeedControl.t8);
			PlayerPrefs.SetInt("t10",SpeedControl.t9);
		}

		else if (currentScore > SpeedControl.t2){

			// Values are copied from SpeedControl fields rather than PlayerPrefs, so overwriting a
			// key here never changes the source of the next copy.
			PlayerPrefs.SetInt("t3",SpeedControl.t2);
			PlayerPrefs.SetInt("t4",SpeedControl.t3);
			PlayerPrefs.SetInt("t5",SpeedControl.t4);
			PlayerPrefs.SetInt("t6",SpeedControl.t5);
			PlayerPrefs.SetInt("t7",SpeedControl.t6);
			PlayerPrefs.SetInt("t8",SpeedControl.t7);
			PlayerPrefs.SetInt("t9",SpeedControl.t8);
			PlayerPrefs.SetInt("t10",SpeedControl.t9);

			PlayerPrefs.SetInt("t2",currentScore);
			// Only the inserted slot's SpeedControl field is reread in this method; the shifted
			// values are updated in PlayerPrefs only.
			SpeedControl.t2 = PlayerPrefs.GetInt ("t2");

		}

		else if (currentScore > SpeedControl.t3){

			// Example: with t2 = 800 and t3 = 600, a score of 700 fails the t2 test, passes this
			// one, moves 600 to "t4" and stores 700 as "t3".
			PlayerPrefs.SetInt("t4",SpeedControl.t3);
			PlayerPrefs.SetInt("t5",SpeedControl.t4);
			PlayerPrefs.SetInt("t6",SpeedControl.t5);
			PlayerPrefs.SetInt("t7",SpeedControl.t6);
			PlayerPrefs.SetInt("t8",SpeedControl.t7);
			PlayerPrefs.SetInt("t9",SpeedControl.t8);
			PlayerPrefs.SetInt("t10",SpeedControl.t9);

			PlayerPrefs.SetInt("t3",currentScore);
			SpeedControl.t3 = PlayerPrefs.GetInt ("t3");

		}

		else if (currentScore > SpeedControl.t4){

			PlayerPrefs.SetInt("t5",SpeedControl.t4);
			PlayerPrefs.SetInt("t6",SpeedControl.t5);
			PlayerPrefs.SetInt("t7",SpeedControl.t6);
			PlayerPrefs.SetInt("t8",SpeedControl.t7);
			PlayerPrefs.SetInt("t9",SpeedControl.t8);
			PlayerPrefs.SetInt("t10",SpeedControl.t9);

			PlayerPrefs.SetInt("t4",currentScore);
			SpeedControl.t4 = PlayerPrefs.GetInt ("t4");

		}

		else if (currentScore > SpeedControl.t5){

			PlayerPrefs.SetInt("t6",SpeedControl.t5);
			PlayerPrefs.SetInt("t7",SpeedControl.t6);
			PlayerPrefs.SetInt("t8",SpeedControl.t7);
			PlayerPrefs.SetInt("t9",SpeedControl.t8);
			PlayerPrefs.SetInt("t10",SpeedControl.t9);

			PlayerPrefs.SetInt("t5",currentScore);
			SpeedControl.t5 = PlayerPrefs.GetInt ("t5");
		}

		else if (currentScore > SpeedControl.t6){

			PlayerPrefs.SetInt("t7",SpeedControl.t6);
			PlayerPrefs.SetInt("t8",SpeedControl.t7);
			PlayerPrefs.SetInt("t9",SpeedControl.t8);
			PlayerPrefs.SetInt("t10",SpeedControl.t9);

			PlayerPrefs.SetInt("t6",currentScore);
			SpeedControl.t6 = PlayerPrefs.GetInt ("t6");
		}

		else if (currentScore > SpeedControl.t7){

			PlayerPrefs.SetInt("t8",SpeedControl.t7);
			PlayerPrefs.SetInt("t9",SpeedControl.t8);
			PlayerPrefs.SetInt("t10",SpeedControl.t9);

			PlayerPrefs.SetInt("t7",currentScore);
			SpeedControl.t7 = PlayerPrefs.GetInt ("t7");
		}

		else if (currentScore > SpeedControl.t8){

			PlayerPrefs.SetInt("t9",SpeedControl.t8);
			PlayerPrefs.SetInt("t10",SpeedControl.t9);

			PlayerPrefs.SetInt("t8",currentScore);
			SpeedControl.t8 = PlayerPrefs.GetInt ("t8");

		}

		else if (currentScore > SpeedControl.t9){

			PlayerPrefs.SetInt("t10",SpeedControl.t9);
			PlayerPrefs.SetInt("t9",currentScore);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t9");

		}

		else if (currentScore > SpeedControl.t10){

			// All comparisons are strict, so a score equal to a slot does not take it, and a score
			// at or below t10 leaves the ranking unchanged.
			PlayerPrefs.SetInt("t10",currentScore);
			SpeedControl.t10 = PlayerPrefs.GetInt ("t10");

		}

		// Shows the value in SpeedControl.HighScore, which was refreshed above when the run set a
		// new best.
		txthighscore.text = "" + SpeedControl.HighScore;
	
	}


	/// <summary>
	/// Another way of placing currentScore: it writes the score into the first slot it beats, then
	/// writes each following key from the SpeedControl field of the slot above, rereading some
	/// fields from PlayerPrefs after each write.
	/// </summary>
	void ScoreCondition(){

		if (currentScore > SpeedControl.t1){
			
			PlayerPrefs.SetInt ("t1", currentScore);
			SpeedControl.t1 = PlayerPrefs.GetInt ("t1");

			PlayerPrefs.SetInt ("t2", SpeedControl.t1);
			SpeedControl.t2 = PlayerPrefs.GetInt ("t2");

			PlayerPrefs.SetInt ("t3", SpeedControl.t2);
			SpeedControl.t3 = PlayerPrefs.GetInt ("t3");

			PlayerPrefs.SetInt ("t4", SpeedControl.t3);
			SpeedControl.t4 = PlayerPrefs.GetInt ("t4");

			PlayerPrefs.SetInt ("t5", SpeedControl.t4);
			SpeedControl.t5 = PlayerPrefs.GetInt ("t5");

			PlayerPrefs.SetInt ("t6", SpeedControl.t5);
			SpeedControl.t6 = PlayerPrefs.GetInt ("t6");

			PlayerPrefs.SetInt ("t7", SpeedControl.t6);
			SpeedControl.t7 = PlayerPrefs.GetInt ("t7");

			PlayerPrefs.SetInt ("t8", SpeedControl.t7);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t8");

			PlayerPrefs.SetInt ("t9", SpeedControl.t8);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t9");

			PlayerPrefs.SetInt ("t10", SpeedControl.t9);

		} else if (currentScore > SpeedControl.t2){
			
			PlayerPrefs.SetInt ("t2", currentScore);
			SpeedControl.t2 = PlayerPrefs.GetInt ("t2");

			PlayerPrefs.SetInt ("t3", SpeedControl.t2);
			SpeedControl.t3 = PlayerPrefs.GetInt ("t3");

			PlayerPrefs.SetInt ("t4", SpeedControl.t3);
			SpeedControl.t4 = PlayerPrefs.GetInt ("t4");

			PlayerPrefs.SetInt ("t5", SpeedControl.t4);
			SpeedControl.t5 = PlayerPrefs.GetInt ("t5");

			PlayerPrefs.SetInt ("t6", SpeedControl.t5);
			SpeedControl.t6 = PlayerPrefs.GetInt ("t6");

			PlayerPrefs.SetInt ("t7", SpeedControl.t6);
			SpeedControl.t7 = PlayerPrefs.GetInt ("t7");

			PlayerPrefs.SetInt ("t8", SpeedControl.t7);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t8");

			PlayerPrefs.SetInt ("t9", SpeedControl.t8);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t9");

			PlayerPrefs.SetInt ("t10", SpeedControl.t9);

		} else if (currentScore > SpeedControl.t3){

			PlayerPrefs.SetInt ("t3", currentScore);
			SpeedControl.t3 = PlayerPrefs.GetInt ("t3");

			PlayerPrefs.SetInt ("t4", SpeedControl.t3);
			SpeedControl.t4 = PlayerPrefs.GetInt ("t4");

			PlayerPrefs.SetInt ("t5", SpeedControl.t4);
			SpeedControl.t5 = PlayerPrefs.GetInt ("t5");

			PlayerPrefs.SetInt ("t6", SpeedControl.t5);
			SpeedControl.t6 = PlayerPrefs.GetInt ("t6");

			PlayerPrefs.SetInt ("t7", SpeedControl.t6);
			SpeedControl.t7 = PlayerPrefs.GetInt ("t7");

			PlayerPrefs.SetInt ("t8", SpeedControl.t7);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t8");

			PlayerPrefs.SetInt ("t9", SpeedControl.t8);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t9");

			PlayerPrefs.SetInt ("t10", SpeedControl.t9);

		} else if (currentScore > SpeedControl.t4){

			PlayerPrefs.SetInt ("t4", currentScore);
			SpeedControl.t4 = PlayerPrefs.GetInt ("t4");

			PlayerPrefs.SetInt ("t5", SpeedControl.t4);
			SpeedControl.t5 = PlayerPrefs.GetInt ("t5");

			PlayerPrefs.SetInt ("t6", SpeedControl.t5);
			SpeedControl.t6 = PlayerPrefs.GetInt ("t6");

			PlayerPrefs.SetInt ("t7", SpeedControl.t6);
			SpeedControl.t7 = PlayerPrefs.GetInt ("t7");

			PlayerPrefs.SetInt ("t8", SpeedControl.t7);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t8");

			PlayerPrefs.SetInt ("t9", SpeedControl.t8);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t9");

			PlayerPrefs.SetInt ("t10", SpeedControl.t9);

		} else if (currentScore > SpeedControl.t5) {

			PlayerPrefs.SetInt ("t5", currentScore);
			SpeedControl.t5 = PlayerPrefs.GetInt ("t5");

			PlayerPrefs.SetInt ("t6", SpeedControl.t5);
			SpeedControl.t6 = PlayerPrefs.GetInt ("t6");

			PlayerPrefs.SetInt ("t7", SpeedControl.t6);
			SpeedControl.t7 = PlayerPrefs.GetInt ("t7");

			PlayerPrefs.SetInt ("t8", SpeedControl.t7);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t8");

			PlayerPrefs.SetInt ("t9", SpeedControl.t8);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t9");

			PlayerPrefs.SetInt ("t10", SpeedControl.t9);

		} else if (currentScore > SpeedControl.t6){

			PlayerPrefs.SetInt ("t6", currentScore);
			SpeedControl.t6 = PlayerPrefs.GetInt ("t6");

			PlayerPrefs.SetInt ("t7", SpeedControl.t6);
			SpeedControl.t7 = PlayerPrefs.GetInt ("t7");

			PlayerPrefs.SetInt ("t8", SpeedControl.t7);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t8");

			PlayerPrefs.SetInt ("t9", SpeedControl.t8);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t9");

			PlayerPrefs.SetInt ("t10", SpeedControl.t9);

		} else if (currentScore > SpeedControl.t7){

			PlayerPrefs.SetInt ("t7", currentScore);
			SpeedControl.t7 = PlayerPrefs.GetInt ("t7");

			PlayerPrefs.SetInt ("t8", SpeedControl.t7);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t8");

			PlayerPrefs.SetInt ("t9", SpeedControl.t8);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t9");

			PlayerPrefs.SetInt ("t10", SpeedControl.t9);

		} else if (currentScore > SpeedControl.t8){

			PlayerPrefs.SetInt ("t8", currentScore);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t8");

			PlayerPrefs.SetInt ("t9", SpeedControl.t8);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t9");

			PlayerPrefs.SetInt ("t10", SpeedControl.t9);

		} else if (currentScore > SpeedControl.t9){

			PlayerPrefs.SetInt ("t9", currentScore);
			SpeedControl.t9 = PlayerPrefs.GetInt ("t9");

			PlayerPrefs.SetInt ("t10", SpeedControl.t9);

		} else if (currentScore > SpeedControl.t10){
			
			PlayerPrefs.SetInt("t10",currentScore);
		} 
	}

		

	
	// Update is called once per frame
	void Update () {


		// Input.mousePosition is in screen pixels, the space HitTest takes, and a touch also
		// counts as mouse button 0.
		if (Input.GetMouseButtonDown (0)) {

			Vector3 point = Input.mousePosition;

			if (replay.HitTest(point)){

				// The pressed texture is set first; the scene load happens later, so the lines
				// after LoadLevel still run.
				replay.texture = images[1];
				// Time.timeScale is global and survives the scene load, so it is set back to 1
				// before gameplay restarts.
				Time.timeScale = 1;
				Application.LoadLevel("GamePlay");
				GamePlayMenu.isPause = true;

			}else {
				// Any tap outside the button restores its idle texture.
				replay.texture = images[0];
			}

			if (mainMenu.HitTest(point)){

				mainMenu.texture = images[3];
				Application.LoadLevel("MainMenu");
				Time.timeScale = 1;
				// Sets the same static pause flag as the replay path before the main menu loads.
				GamePlayMenu.isPause = true;
			}else {
				mainMenu.texture = images[2];
			}
		}
	}
}
