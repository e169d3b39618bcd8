using UnityEngine;

public class preLoad : MonoBehaviour {

	public GUITexture bg;
	float width, height;

	void Awake(){
		width = Screen.width;
		height = Screen.height;
	}

	// Use this for initialization
	void Start () {
		
		bg.pixelInset = new Rect(0, 0, width + width/40, height + height/40);	
		SpeedControl.BGmusic = true;
		SpeedControl.analog = false;
		Application.LoadLevelAsync ("MainMenu");				
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
