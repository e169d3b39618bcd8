using UnityEngine;

/// <summary>
/// Shows the chosen texture on the car. ButtonManager and CarChange step CarTexture_Index, which
/// wraps both ways, and being static it carries the choice from the car select menu into the race.
/// </summary>
public class CarSelectColor : MonoBehaviour {

	public static int CarTexture_Index;
	public Texture2D[] carTextures;

	// Update is called once per frame
	void Update () {
		if (CarTexture_Index >= carTextures.Length) {
			CarTexture_Index = 0;
		} else if (CarTexture_Index < 0) {
			CarTexture_Index = carTextures.Length - 1;
		}
		GetComponent<Renderer> ().material.mainTexture = carTextures [CarTexture_Index];
	}
}
