/*
 * Spawns enemy traffic in two alternating modes, both driven from Update once the static
 * EnemyInstatiate flag is set. In the normal mode callInstantiate drops one randomly chosen
 * vehicle at one of eighteen spawn points whenever the timer passes SpeedControl.CarInstantiate.
 * When SpeedControl.Score enters a narrow window just above 500 or any multiple of 1000 from 3000
 * to 20000, a popup is shown and the zigzag mode starts. That mode places a road block, then fires
 * three timed waves of twelve cars, toggling AIControl.checkAI. It then hands back to normal mode
 * through the NormalWave coroutine after a 12 second pause.
 */
using UnityEngine;
using System.Collections;

public class EnemyInstantiate : MonoBehaviour {

	/// <summary>
	/// enemy_P1 to enemy_P18 are the normal-mode spawn points, one per switch case; zig_1 to zig_12
	/// are the zigzag-wave spawn points; the car, bus and truck fields are the prefabs placed
	/// there, and roadBlock is placed at blockPoint.
	/// </summary>
	public GameObject 	enemy_P1, enemy_P2, enemy_P3, enemy_P4, enemy_P5, enemy_P6, enemy_P7, enemy_P8, enemy_P9,enemy_P10,enemy_P11,enemy_P12,enemy_P13,enemy_P14,enemy_P15,enemy_P16,enemy_P17,enemy_P18,
		zig_1,zig_2,zig_3,zig_4,zig_5,zig_6,zig_7,zig_8,zig_9,zig_10,zig_11,zig_12,
		enemyCar1, enemyCar2, enemyCar3 ,enemyCar4 ,enemyBus1 ,enemyBus2 ,enemyBus3 ,enemyTruck1 ,enemyTruck2,TraficPopup,roadBlock,blockPoint;

	/// <summary>
	/// time counts seconds since the last normal spawn; zigzagTime counts seconds within the
	/// current zigzag wave and is reset to 0 after each wave.
	/// </summary>
	private float time,zigzagTime;

	/// <summary>
	/// True while in the random single-spawn mode, false during the zigzag waves.
	/// </summary>
	private bool isZigzag;

	/// <summary>
	/// Cleared when a zigzag phase ends so normal spawns stay paused until NormalWave sets it
	/// again.
	/// </summary>
	private bool waitForFree;

	/// <summary>
	/// Number of zigzag waves placed in the current phase; the phase ends after the third.
	/// </summary>
	private int countZigZag;

	/// <summary>
	/// Lets the road block be placed only once per zigzag phase, since zigzagTime passes 5.8 again
	/// in every wave.
	/// </summary>
	private bool isBlock;

	/// <summary>
	/// Static so other scripts can start or stop spawning without a reference to this component;
	/// Update returns at once while it is false.
	/// </summary>
	private static bool startInstatiateEnemy;

	public static bool EnemyInstatiate {
		get {
			return startInstatiateEnemy;
		}
		set {
			startInstatiateEnemy = value;
		}
	}

	// Use this for initialization
	void Start () {
		isZigzag = true;
		waitForFree = true;
		isBlock = true;

	}

// Update is called once per frame
	void Update () {

		if (startInstatiateEnemy == false) {
			return;
		} 

		if (isZigzag) {


			if (waitForFree){
				callInstantiate ();
			}

				

			// time keeps advancing even while waitForFree is false, so the spawn in NormalWave
			// usually finds the interval already passed and places a vehicle at once.
			time += Time.deltaTime;

			// Each window is exclusive at both ends, so a score of 502 triggers it but 500 or 505
			// do not; the windows do not overlap, so at most one popup is made per frame.
			if (SpeedControl.Score > 500 && SpeedControl.Score < 505) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 3000 && SpeedControl.Score < 3005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 4000 && SpeedControl.Score < 4005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 5000 && SpeedControl.Score < 5005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 6000 && SpeedControl.Score < 6005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 7000 && SpeedControl.Score < 7005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 8000 && SpeedControl.Score < 8005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 9000 && SpeedControl.Score < 9005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 10000 && SpeedControl.Score < 10005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 11000 && SpeedControl.Score < 11005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 12000 && SpeedControl.Score < 12005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 13000 && SpeedControl.Score < 13005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 14000 && SpeedControl.Score < 14005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 15000 && SpeedControl.Score < 15005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 16000 && SpeedControl.Score < 16005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 17000 && SpeedControl.Score < 17005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 18000 && SpeedControl.Score < 18005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 19000 && SpeedControl.Score < 19005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

			if (SpeedControl.Score > 20000 && SpeedControl.Score < 20005) {
				isZigzag = false;
				Instantiate (TraficPopup);
			}

		} 

		else {

			// zigzagTime only advances in this branch, so the 5.8 and 8.5 second marks are
			// measured from the start of each wave.
			zigzagTime += Time.deltaTime;

			if (zigzagTime > 5.8f) {

				AIControl.checkAI = true;

				if (isBlock){
					
					// Placed using blockPoint's position and rotation, and only on the first wave
					// because isBlock is cleared here.
					Instantiate (roadBlock, blockPoint.transform.position, blockPoint.transform.rotation);
					isBlock = false;

				}
			}

			// With zigzagTime reset after each wave, the three waves land at about 8.5, 17 and
			// 25.5 seconds into the phase, with the block at 5.8.
			if (zigzagTime > 8.5f) {

				Instantiate (enemyCar1, zig_1.transform.position, zig_1.transform.rotation);
				Instantiate (enemyCar2, zig_2.transform.position, zig_2.transform.rotation);
				Instantiate (enemyCar3, zig_3.transform.position, zig_3.transform.rotation);
				Instantiate (enemyCar4, zig_4.transform.position, zig_4.transform.rotation);

				Instantiate (enemyCar1, zig_5.transform.position, zig_5.transform.rotation);
				Instantiate (enemyCar2, zig_6.transform.position, zig_6.transform.rotation);
				Instantiate (enemyCar1, zig_7.transform.position, zig_7.transform.rotation);
				Instantiate (enemyCar4, zig_8.transform.position, zig_8.transform.rotation);

				Instantiate (enemyCar1, zig_9.transform.position, zig_9.transform.rotation);
				Instantiate (enemyCar2, zig_10.transform.position, zig_10.transform.rotation);
				Instantiate (enemyCar4, zig_11.transform.position, zig_11.transform.rotation);
				Instantiate (enemyCar4, zig_12.transform.position, zig_12.transform.rotation);

				AIControl.checkAI = true;
				zigzagTime = 0;
				countZigZag++;
			}

			// countZigZag reaches 3 after the third wave, which returns to normal mode, rearms the
			// block and resets the counter for the next phase.
			if (countZigZag > 2){
				isZigzag = true;
				waitForFree = false;
				isBlock = true;
				StartCoroutine(NormalWave(12f));
				countZigZag = 0;
			}

	
		}


	}

	/// <summary>
	/// Waits the given seconds, forces one normal spawn attempt, then reopens the per-frame
	/// spawning that Update had paused.
	/// </summary>
	IEnumerator NormalWave (float wait){
		yield return new WaitForSeconds (wait);
		callInstantiate ();
		waitForFree = true;
	}


	void callInstantiate (){
		
		// checkAI is cleared on every call, undoing the true value the zigzag waves set.
		AIControl.checkAI = false;

		if (time > SpeedControl.CarInstantiate) {

			// The integer Random.Range excludes its upper bound, so this picks 1 to 18, matching
			// the eighteen cases and spawn points.
			switch (Random.Range(1,19)){

			case 1: Instantiate (enemyCar1, enemy_P1.transform.position, enemy_P1.transform.rotation);
				break;

			case 2: Instantiate (enemyCar2, enemy_P2.transform.position, enemy_P2.transform.rotation);
				break;

			case 3: Instantiate (enemyCar3, enemy_P3.transform.position, enemy_P3.transform.rotation);
				break;

			case 4: Instantiate (enemyCar4, enemy_P4.transform.position, enemy_P4.transform.rotation);
				break;

			case 5: Instantiate (enemyBus1, enemy_P5.transform.position, enemy_P5.transform.rotation);
				break;

			case 6: Instantiate (enemyBus2, enemy_P6.transform.position, enemy_P6.transform.rotation);
				break;

			case 7: Instantiate (enemyBus3, enemy_P7.transform.position, enemy_P7.transform.rotation);
				break;

			case 8: Instantiate (enemyTruck1, enemy_P8.transform.position, enemy_P8.transform.rotation);
				break;

			case 9: Instantiate (enemyTruck2, enemy_P9.transform.position, enemy_P9.transform.rotation);
				break;

			case 10: Instantiate (enemyCar4, enemy_P10.transform.position, enemy_P10.transform.rotation);
				break;

			case 11: Instantiate (enemyCar3, enemy_P11.transform.position, enemy_P11.transform.rotation);
				break;

			case 12: Instantiate (enemyCar2, enemy_P12.transform.position, enemy_P12.transform.rotation);
				break;

			case 13: Instantiate (enemyCar1, enemy_P13.transform.position, enemy_P13.transform.rotation);
				break;

			case 14: Instantiate (enemyCar4, enemy_P14.transform.position, enemy_P14.transform.rotation);
				break;

			case 15: Instantiate (enemyCar3, enemy_P15.transform.position, enemy_P15.transform.rotation);
				break;

			case 16: Instantiate (enemyCar2, enemy_P16.transform.position, enemy_P16.transform.rotation);
				break;

			case 17: Instantiate (enemyCar1, enemy_P17.transform.position, enemy_P17.transform.rotation);
				break;

			case 18: Instantiate (enemyTruck2, enemy_P18.transform.position, enemy_P18.transform.rotation);
				break;

			}
			// Resetting only after a spawn means the interval is counted from the last vehicle,
			// not from the last call.
			time = 0;

		}

	}

}
