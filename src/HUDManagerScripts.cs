/*
 * Runs the in-game HUD. Rocket presses pass a 0.2-second fire-rate gate and a limited rocket
 * count, and each accepted press can spawn a pair of rockets with muzzle flashes. The score label
 * is refreshed every frame. The pause panel is slid in and out with iTween, and Time.timeScale
 * changes when the tweens complete. Retry and main menu clear the static start flags before
 * loading a scene.
 */
using UnityEngine;
using System.Collections;

public class HUDManagerScripts : MonoBehaviour
{
	
	public GameObject Bullet,Rocket;
	public Transform Turret_Rocket1,Turret_Rocket2;
	
	private float speed;
	private float time;
	private float FireRateMaxTime = 0.2f;
	private float FireRateTime;
	
	public Transform Turret_Bullet1,Turret_Bullet2;
	private GameObject rocketSprite_1,rocketSprite_2,rocketSprite_3,rocketSprite_4,rocketSprite_5;

	private Renderer Bullet1_MuzzleFlash_renderer, Bullet2_MuzzleFlash_renderer;
	
	private Renderer CarExhaustFlame_renderer;

	public GameObject HUDPanel, pauseMenuPanel, scoreToShowAfterGameOver , PlayerGO;
	private GameObject scoreWhenGameRunningLabel;

	private float uiRootWidth,  uiRootHeight, tweenTime=0.3f;

	private int totalNoRocket = 10;
	
	// Use this for initialization
	void Start ()
	{
		speed = 60;
		time = 0;
		FireRateTime = 0;
		rocketSprite_1 = GameObject.Find ("Rocket_1");
		rocketSprite_2 = GameObject.Find ("Rocket_2");
		rocketSprite_3 = GameObject.Find ("Rocket_3");
		rocketSprite_4 = GameObject.Find ("Rocket_4");
		rocketSprite_5 = GameObject.Find ("Rocket_5");
		Bullet1_MuzzleFlash_renderer = GameObject.Find ("Bullet1_MuzzleFlash").GetComponent<Renderer> ();
		Bullet2_MuzzleFlash_renderer = GameObject.Find ("Bullet2_MuzzleFlash").GetComponent<Renderer> ();
		Bullet1_MuzzleFlash_renderer.enabled = false;
		Bullet2_MuzzleFlash_renderer.enabled = false;

		CarExhaustFlame_renderer = GameObject.Find ("Exhaust_Flame").GetComponent<Renderer> ();
		CarExhaustFlame_renderer.enabled = false;

		scoreWhenGameRunningLabel = GameObject.Find ("ShowScoreLabel");
		uiRootHeight = GameObject.Find ("UI Root").GetComponent<UIPanel> ().height;
		// The pause panel starts one UI-root height above its rest position. PauseBtnClicked
		// tweens it down to y 0, and ResumeBtnClicked tweens it back up to this height.
		pauseMenuPanel.transform.localPosition = new Vector3(0f,uiRootHeight,0f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// This is scaled time, so the fire-rate gate does not advance while Time.timeScale is 0.
		FireRateTime += Time.deltaTime;				
		scoreWhenGameRunningLabel.GetComponent<UnityEngine.UI.Text> ().text = "" + SpeedControl.Score;
	}	
	
	public void FireRocket()
	{
		// Presses are accepted at most every 0.2 s of game time. From 10, the first press spawns
		// rockets and leaves 9. The second leaves 8, and HideRocketSprite hides Rocket_5. One
		// sprite goes per two shots, and Rocket_1 goes at 0.
		if(FireRateTime > FireRateMaxTime){
			if(totalNoRocket > 0)
				InstantiateRocket();
			FireRateTime = 0;
			totalNoRocket--;
			HideRocketSprite();
		}
	}

	private void InstantiateRocket(){
		// Each rocket spawns 0.25 units behind its turret's origin in local space. It moves at
		// speed (60) along the turret's local forward axis, converted to world space.
		GameObject rocket1 = Instantiate(Rocket,Turret_Rocket1.TransformPoint(0,0,-0.25f), Turret_Rocket1.rotation);
		rocket1.GetComponent<Rigidbody>().velocity = Turret_Rocket1.TransformDirection(new Vector3(0, 0, speed));

		GameObject rocket2 = Instantiate(Rocket,Turret_Rocket2.TransformPoint(0,0,-0.25f), Turret_Rocket2.rotation);
		rocket2.GetComponent<Rigidbody>().velocity = Turret_Rocket2.TransformDirection(new Vector3(0, 0, speed));

		StartCoroutine(ShowMuzzleFlash(Bullet1_MuzzleFlash_renderer));
		StartCoroutine(ShowMuzzleFlash(Bullet2_MuzzleFlash_renderer));

}
	
	IEnumerator ShowMuzzleFlash(Renderer renderer) {
		// A random Z turn is added each time, so successive flashes look different. The flash
		// shows for 0.05 s of scaled time.
		renderer.transform.localRotation *= Quaternion.Euler(0,0,Random.Range(-360,360));
		renderer.enabled = true;
		yield return new WaitForSeconds(.05f);
		renderer.enabled = false;
	}
	
	public void PauseBtnClicked(){
		HUDPanel.SetActive (false);
		// Time is frozen only in the tween's onComplete callback, after the panel has slid into
		// view.
		iTween.MoveTo (pauseMenuPanel, iTween.Hash ("y",0, "time", tweenTime, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "ScaleTimeToZero", "onCompleteTarget", gameObject));
		PlayerGO.GetComponent<AudioSource> ().Stop ();
	}
	
	void ScaleTimeToZero(){
		Time.timeScale =0;
	}

	void ScaleTimeToOne(){
		Time.timeScale = 1;
	}

	public void ResumeBtnClicked(){
		// Time is restored before the tween starts, and ScaleTimeToOne sets it again once the
		// panel has moved away.
		Time.timeScale = 1;	
		iTween.MoveTo (pauseMenuPanel, iTween.Hash ("y", uiRootHeight, "time", tweenTime, "islocal", true, "easetype", iTween.EaseType.easeInSine, "onComplete", "ScaleTimeToOne", "onCompleteTarget", gameObject));
		HUDPanel.SetActive(true);
		PlayerGO.GetComponent<AudioSource> ().Play ();
	}

	public void RetryBtnClicked(){
		// Time.timeScale persists across scene loads, so it is reset to 1 before loading.
		Time.timeScale = 1;
		StopEveryMovingThing ();
		Application.LoadLevel ("GamePlay");
			
	}
	
	public void MainMenuBtnClicked(){
		Time.timeScale = 1;
		StopEveryMovingThing ();
		Application.LoadLevel ("MainMenu");		
	}

	private void HideRocketSprite(){
		switch (totalNoRocket) {
		case 0:
			rocketSprite_1.SetActive(false);
			break;
		case 2:
			rocketSprite_2.SetActive(false);
			break;		
		case 4:
			rocketSprite_3.SetActive(false);
			break;		
		case 6:
			rocketSprite_4.SetActive(false);
			break;		
		case 8:
			rocketSprite_5.SetActive(false);
			break;
			
		}
	}
	private void StopEveryMovingThing(){
		// These are the static flags that SignalToStartGame sets when its countdown ends, so a
		// newly loaded scene waits for its own countdown.
		baseControl.SetStartMovingGround = false;
		EnemyInstantiate.EnemyInstatiate = false;
		CarControl.SetCarControl = false;
	}
}
