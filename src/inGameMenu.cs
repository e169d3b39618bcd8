/*
 * In-game menu built from GUI textures that it sizes from the screen. It shows the sound state,
 * and on click it resumes, reloads, goes to the main menu or toggles the music setting.
 */
using UnityEngine;

public class inGameMenu : MonoBehaviour {

	public GUITexture bg, resume, retry, mainMenu, soundState;
	public Texture2D[] sounds;
	float width, height;

	void Awake(){
		width = Screen.width;
		height = Screen.height;
	}

	// Use this for initialization
	void Start () {

		// The background is 1/10 larger than the screen, and each of the four buttons is half the
		// width and a ninth of the height.
		bg.pixelInset = new Rect(0, 0, width + width/10 ,height + height/10);	
		resume.pixelInset = new Rect(0, 0, width/2, height/9);	
		retry.pixelInset = new Rect(0, 0, width/2, height/9);			
		mainMenu.pixelInset = new Rect(0, 0, width/2, height/9);	
		soundState.pixelInset = new Rect(0, 0, width/2, height/9);

		if (SpeedControl.BGmusic) {
			soundState.texture = sounds[0];		
		}else{

			soundState.texture = sounds[1];		
		}


	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {
						Vector3 mousePos = Input.mousePosition;
						if (resume.HitTest (mousePos)) {
								// Textures pair per button as normal/pressed: 2/3 resume, 4/5
								// retry, 6/7 main menu, with 0/1 for sound on/off. Resume restores
								// time and destroys this menu object.
								resume.texture = sounds [3];
								Time.timeScale = 1;	
								Destroy(this.gameObject);
								GamePlayMenu.enableMenu = true;		
						} else {
								resume.texture = sounds [2];		
						}
		
						if (retry.HitTest (mousePos)) {
								retry.texture = sounds [5];
								Time.timeScale = 1;	
								GamePlayMenu.enableMenu = true;	
								Application.LoadLevel ("GamePlay");
						} else {
								retry.texture = sounds [4];			
						}
		
						if (mainMenu.HitTest (mousePos)) {
								mainMenu.texture = sounds [7];
								Time.timeScale = 1;	
								Application.LoadLevel ("MainMenu");			
						} else {
								mainMenu.texture = sounds [6];
						}	

			if (soundState.HitTest (mousePos)) {
						soundState.color = Color.cyan;
						if (SpeedControl.BGmusic) {
						SpeedControl.BGmusic = false;
						soundState.texture = sounds[1];		
						soundState.color = Color.white;
				} else {
						soundState.texture = sounds[0];		
						SpeedControl.BGmusic = true;
						soundState.color = Color.white;
				}

				// This reaches components on this GameObject. MessageTransfer.SoundOn sets
				// GamePlayMenu.PlayMusic, so GamePlayMenu reapplies the new music setting.
				SendMessage ("SoundOn", 1);
			} 
		}
	}
}
