/*
 * Options screen that sizes its GUI textures from the screen and toggles the static
 * SpeedControl.BGmusic and SpeedControl.analog settings on click. It also moves to the main menu
 * or credits scene.
 */
using UnityEngine;

public class Options : MonoBehaviour {
	
	public GUITexture soundState, Credits, accel, bg, back;
	public Texture2D[] sounds;
	public AudioClip bgMusic, mnuSound;

	float width, height;
	
	void Awake(){
		width = Screen.width;
		height = Screen.height;
	}

	// Use this for initialization
	void Start () {
		
		bg.pixelInset = new Rect(0, 0, width + width/40, height + height/40);
		soundState.pixelInset = new Rect(0, 0, width/2, height/8);	
		Credits.pixelInset = new Rect(0, 0, width/2, height/8);	
		accel.pixelInset = new Rect(0, 0, width/2, height/8);		
		back.pixelInset = new Rect(0, 0, width/7, height/10);		

		MusicOn ();

		// Textures in sounds pair up per button: 0/1 sound on/off, 2/3 back normal/pressed, 4/5
		// analog off/on, 6/7 credits normal/pressed.
		if (SpeedControl.analog) {
						accel.texture = sounds [5];
				} else {
						accel.texture = sounds [4];		
				}
	}
	
	void MusicOn(){
		if (SpeedControl.BGmusic) {
						GetComponent<AudioSource> ().clip = bgMusic;
						GetComponent<AudioSource> ().Play ();
						GetComponent<AudioSource> ().loop = true;
		} else {
						GetComponent<AudioSource> ().clip = bgMusic;
						GetComponent<AudioSource> ().Stop ();		
				}
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {
						Vector3 mousePos = Input.mousePosition;							

						if (back.HitTest (mousePos)) {
								back.texture = sounds [3];
								Application.LoadLevel ("MainMenu");
								GetComponent<AudioSource> ().PlayOneShot(mnuSound);
						} else {
								back.texture = sounds [2];
						}

						if (accel.HitTest (mousePos)) {	
								checkAnalog();
								GetComponent<AudioSource> ().PlayOneShot(mnuSound);
						}
		
						if (Credits.HitTest (mousePos)) {
								Credits.texture = sounds [7];
								GetComponent<AudioSource> ().PlayOneShot(mnuSound);
								Application.LoadLevel ("Credits");
						} else {
								Credits.texture = sounds [6];			
						}

						// Flips BGmusic and shows the matching texture (1 for off, 0 for on).
						// MusicOn then starts or stops the music to match.
						if (soundState.HitTest (mousePos)) {
								GetComponent<AudioSource> ().PlayOneShot(mnuSound);
								if (SpeedControl.BGmusic) {
										SpeedControl.BGmusic = false;
										soundState.texture = sounds [1];		
								} else {
										soundState.texture = sounds [0];		
										SpeedControl.BGmusic = true;
								}		
								MusicOn ();
						} 
				}
	}

	/// <summary>
	/// The setting lives in a static field, so it carries into later scenes.
	/// </summary>
	void checkAnalog(){
		if (SpeedControl.analog) {
			SpeedControl.analog = false;
			accel.texture = sounds[4];

		} else {
			SpeedControl.analog = true;
			accel.texture = sounds[5];
		}
	}
		

}
