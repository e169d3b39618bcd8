using UnityEngine;

public class LoadCar : MonoBehaviour {

	public GUITexture go;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {
			Vector3 mousePos = Input.mousePosition;
			if (go.HitTest (mousePos)) {
				Application.LoadLevel ("GamePlay");
			}	
		}
	}
}
