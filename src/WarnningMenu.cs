using UnityEngine;

public class WarnningMenu : MonoBehaviour {

	public GUITexture warnning;

	private float width;
	private float height;
	// Use this for initialization
	void Start () {
		width=Screen.width;
		height=Screen.height;		
		// The size is half the width and a tenth of the height, so 800x480 gives 400x48. It is set
		// only once, in Start.
		warnning.pixelInset = new Rect(0, 0, width/2, height/10);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
