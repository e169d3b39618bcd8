using UnityEngine;

public class OTScore : MonoBehaviour {

	public GUITexture popup;
	float width, height;

	void Awake(){
		width = Screen.width;
		height = Screen.height;
	}

	// Use this for initialization
	void Start () {

		popup.pixelInset = new Rect(0, 0, width/9, height/10);
		popup.transform.position = new Vector3(0.44F, 0.5F, 20);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
