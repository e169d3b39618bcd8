/*
 * Main menu that sizes its GUI textures from the screen and plays or stops music from
 * SpeedControl.BGmusic. On each click it swaps button textures and loads the chosen scene.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {

	public GUITexture Play, options, scores, bg;
	public AudioClip bgMusic, mnuSound;
	public Texture2D[] btnimages;

	float width, height;

	void Awake(){
		width = Screen.width;
		height = Screen.height;
	}

	// Use this for initialization
	void Start () {

		// The background is 1/40 larger than the screen each way. Buttons get a quarter of the
		// width and a ninth of the height, for example 320 by 80 on 1280 by 720.
		bg.pixelInset = new Rect(0, 0, width + width/40, height + height/40);
		Play.pixelInset = new Rect(0, 0, width/4, height/9);
		options.pixelInset = new Rect(0, 0, width/4, height/9);
			
		musicOn ();

	}

	void musicOn(){
		if (SpeedControl.BGmusic) {
			GetComponent<AudioSource> ().clip = bgMusic;
			GetComponent<AudioSource> ().Play();
		}else{
			GetComponent<AudioSource> ().clip = bgMusic;
			GetComponent<AudioSource> ().Stop();		
		}
	}	
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown(0)){

						Vector3 mousePos = Input.mousePosition;

						// Each button is tested on its own. A hit shows its pressed texture (odd
						// index) and loads a scene, and a miss restores its normal texture (even
						// index).
						if (Play.HitTest (mousePos)) {
								GetComponent<AudioSource> ().PlayOneShot(mnuSound);
								Play.texture = btnimages [1];
								Application.LoadLevelAsync ("CarSelectMenu");		
						} else {
								Play.texture = btnimages [0];	
						}

						if (options.HitTest (mousePos)) {
								GetComponent<AudioSource> ().PlayOneShot(mnuSound);
								options.texture = btnimages [3];
								Application.LoadLevel ("Options");
						} else {
								options.texture = btnimages [2];
						}

						if (!scores.HitTest (mousePos)) {
								scores.texture = btnimages [4];
						}
		}


		
	}

	IEnumerator LoadGamePlay(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevelAsync ("GamePlay");
	}
}
