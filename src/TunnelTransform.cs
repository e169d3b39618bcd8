using UnityEngine;

public class TunnelTransform : MonoBehaviour
{
	private float time;
	private Vector3 newPos;
	private Vector3 DestroyPos;
	
	// Use this for initialization
	void Start () {
		DestroyPos.z=185f;
	}
	
	// Update is called once per frame
	void Update () {
		time+=Time.deltaTime;
		transform.Translate (Vector3.forward * Time.deltaTime * SpeedControl.EcarSpeed);	
		newPos=transform.position;		
		// The object is destroyed on the first frame its world z is below 185. Each frame it moves
		// along its own forward axis at EcarSpeed units per second.
		if(DestroyPos.z>newPos.z)
		{
			Destroy(this.gameObject);
		}
	}
}
