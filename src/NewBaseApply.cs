/*
 * Spawns the next road piece each time another script sets the static NewBase flag. A timer that
 * wraps after about 237 seconds chooses between the day, night and snow road.
 */
using UnityEngine;

public class NewBaseApply : MonoBehaviour {

	public static bool NewBase;
	public GameObject NewBasePoint, dayRoad, nightRoad, snowRoad, snowParticle, SnowBasePoint;

	private float time = 0;
	private bool isSnow = true;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		time += Time.deltaTime;

		if(NewBase){

				// The bounds are strict, so at exactly 80 or 160 seconds the day road is used. The
				// snow particle spawns once per snow stretch and is rearmed after 236 s.
				if (time > 80 && time < 160) {
						Instantiate (nightRoad, NewBasePoint.transform.position, NewBasePoint.transform.rotation);				
				} else if (time > 160 && time < 240) {
						if (isSnow) {
								Instantiate (snowParticle, SnowBasePoint.transform.position, SnowBasePoint.transform.rotation);
								isSnow = false;
						}
		
						Instantiate (snowRoad, NewBasePoint.transform.position, NewBasePoint.transform.rotation);

						if (time > 236)
								isSnow = true;
		
						if (time > 237)
								time = 0;					
		
				} else {
						Instantiate (dayRoad, NewBasePoint.transform.position, NewBasePoint.transform.rotation);				
				}

			NewBase = false;
		}
	}
}
