using UnityEngine;

public class RoadBlockControl : MonoBehaviour {

	private float time ;
	Vector3 oldPos;
	
	Vector3 newPos;
	
	Vector3 DestroyPos;
	
	// Use this for initialization
	void Start () {
		
		oldPos.z = 350;

		DestroyPos.z = 38;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		
		transform.Translate(Vector3.back * Time.deltaTime * SpeedControl.RoadSpeed);
		newPos =transform.position ;
		if(oldPos.z > newPos.z && DestroyPos.z > newPos.z ){
			
			Destroy(gameObject);
		}
		
	}
}
