/*
 * Tracks the player car's lives and wall contact. It creates the ad banner and interstitial at
 * start and sequences the startup and engine sounds. Rays to the left and right warn when a wall
 * is within 4 units, and a wall held closer than 2 units for over a second triggers Kill. Enemy
 * hits use up three lives before EndGame runs. Both end paths spawn an explosion, destroy the
 * player and show the interstitial.
 */
using UnityEngine;
using System.Collections;

public class PlayerHealth : MonoBehaviour {

	int maxLife = 3;
	public AudioClip WarnningSound,startupSound,carSound;
	public GameObject spriteLife_1,spriteLife_2,spriteLife_3, HUDPanel, gameOverMenu;
	float friction_time;
	int collide;
	bool warned;
	ParticleEmitter FrictionSparkLeft;
	ParticleEmitter FrictionSparkRight;
	public GameObject GameOver, Explosion;	
	public RaycastHit hit;
	float playtime;
	public static bool isplayCarSound, isPlayStartUpSound;
	AdmobUnity admobUnityBanner,admobUnityInterstitial;

	// Use this for initialization
	void Start () {
		gameOverMenu.SetActive(false);
		FrictionSparkLeft = transform.Find("FrictionSpark_Left/Sparks").GetComponent<ParticleEmitter>();
		FrictionSparkRight = transform.Find("FrictionSpark_Right/Sparks").GetComponent<ParticleEmitter>();

		//initialize admob banner
		admobUnityBanner = new AdmobUnity();
		admobUnityBanner.CreateBannerView();

		//Initialize admob interstitial
		admobUnityInterstitial = new AdmobUnity();
		admobUnityInterstitial.CreateInterstitial();


	}
	
	// Update is called once per frame
	void Update (){

		playtime += Time.deltaTime;
		// playtime wraps every 7.9 s. Before a wrap, the startup sound plays once when its flag is
		// set. At a wrap, the car sound starts looping if its flag is set.
		if(playtime > 7.9){
			if(isplayCarSound){
				GetComponent<AudioSource>().clip = carSound;
				GetComponent<AudioSource>().loop = true;
				GetComponent<AudioSource>().Play();
				isplayCarSound = false;
			}
			playtime = 0f;
		}else if(isPlayStartUpSound){
			GetComponent<AudioSource>().clip = startupSound;
			GetComponent<AudioSource>().Play();
			isPlayStartUpSound = false;
		}

		Vector3 leftDirection = transform.TransformDirection (Vector3.left);
		Vector3 rightDirection = transform.TransformDirection (Vector3.right);
		
		// the warning sounds once as a wall comes within reach, not again each frame
		bool wasWarned = warned;
		// warned is rebuilt each frame from both rays, so the warning plays again only after no
		// wall has been within 4 units for a frame.
		warned = false;

		//right
		if(Physics.Raycast (transform.position,rightDirection ,out hit, 4f)){
			Debug.DrawLine(transform.position, hit.point);
			if(hit.collider.gameObject.tag=="Wall"){
				if(!wasWarned)
					GetComponent<AudioSource> ().PlayOneShot(WarnningSound);
				warned = true;
				if (hit.distance < 2.0f) {//right wall
						// Both sides share friction_time. It grows while a wall is closer than 2
						// units and resets when a wall ray hits farther away. Past 1 second it
						// starts Kill on each such frame.
						friction_time +=Time.deltaTime;
						if(friction_time >1.0f){
							StartCoroutine (Kill (0.6f));
						}
				} else {
						friction_time = 0f;
				}
			}
						     					
		}

		//left
		if(Physics.Raycast (transform.position,leftDirection ,out hit, 4f)){

			Debug.DrawLine(transform.position, hit.point);

			if(hit.collider.gameObject.tag=="Wall"){
				if(!wasWarned)
					GetComponent<AudioSource> ().PlayOneShot(WarnningSound);
				warned = true;

				if (hit.distance < 2.0f) {//left wall
					friction_time +=Time.deltaTime;
					if(friction_time >1.0f){
						StartCoroutine(Kill(0.6f) );
					}
				} else {
					friction_time =0;
				}
			}
		}
	}


	void OnCollisionEnter(Collision   collision){
		
		if (collision.gameObject.tag == "Enemy") {

			maxLife--;
			// Lives go from 3 to 2 to 1 to 0, hiding spriteLife_3, then spriteLife_2, then
			// spriteLife_1. At 0, EndGame runs after 0.9 s.
			switch(maxLife){
			case 0: 
				spriteLife_1.GetComponent<UnityEngine.UI.Image>().enabled = false;				
				break;
			case 1: 
				spriteLife_2.GetComponent<UnityEngine.UI.Image>().enabled = false;			
				break;
			case 2: 
				spriteLife_3.GetComponent<UnityEngine.UI.Image>().enabled = false;			
				break;
			}

			if(maxLife < 1){
				StartCoroutine (EndGame(0.9f));
			}
		}
	}

	IEnumerator Kill(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		 Instantiate(Explosion,transform.position+new Vector3(0,2,0), transform.rotation);	
		// SendMessage reaches components on this GameObject, and MessageTransfer.gameOver sets
		// GamePlayMenu.PlayerState for the game-over screen. Destroy takes effect at the end of
		// the frame, so the interstitial call still runs.
		SendMessage ("gameOver",1);
		Destroy (this.gameObject);
		admobUnityInterstitial.ShowInterstitial();
	}

	IEnumerator EndGame(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		 Instantiate(Explosion,transform.position+new Vector3(0,2,0), transform.rotation);
		HUDPanel .SetActive (false);
		gameOverMenu .SetActive (true);
		isplayCarSound = false; isPlayStartUpSound = false;				
		Destroy (this.gameObject);
				
		Time.timeScale = 0;		
		
		admobUnityInterstitial.ShowInterstitial();
	}
}
