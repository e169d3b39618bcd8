/*
 * Runs the start countdown. A coroutine reads the time counted in Update and hides the signals at
 * 1, 2 and 3 seconds. At 3 seconds it sets the static flags that start the ground, enemies, car
 * control and car sounds.
 */
using UnityEngine;
using System.Collections;

public class SignalToStartGame : MonoBehaviour {
	
	public GameObject signal_1 , signal_2 , signal_3;
	private float startTime;
	private bool start = true;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine ("ShowSignal");
	}
	
	// Update is called once per frame
	void Update ()
	{	
		startTime += Time.deltaTime;	
	}
	
	IEnumerator ShowSignal()
	{
		while(startTime < 3.5f){
			if(startTime > 1){
				signal_3.SetActive(false);			
			}
			if(startTime > 2){
				signal_2.SetActive(false);			
			}
			if(startTime > 3 ){
				signal_1.SetActive(false);
				baseControl.SetStartMovingGround = true;
				EnemyInstantiate.EnemyInstatiate = true;
				CarControl.SetCarControl = true;
				PlayerHealth.isplayCarSound = true;
				PlayerHealth.isPlayStartUpSound = true;
				// Deactivating this object stops its coroutine, so the start flags are set only
				// once.
				gameObject.SetActive(false);
			}

			yield return null;
		}
	}
}
