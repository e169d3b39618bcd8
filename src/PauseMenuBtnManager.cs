/*
 * Pause-menu buttons that set Time.timeScale back to 1, and for retry or main menu also load that
 * scene. Start sets the panel's world x position to the UI root height.
 */
using UnityEngine;

public class PauseMenuBtnManager : MonoBehaviour {

	public GameObject pauseMenuPanel;
	private float uiRootWidth ;
	private float uiRootHeight;

	// Use this for initialization
	void Start () {
		uiRootHeight = GameObject.Find ("UI Root").GetComponent<UIPanel> ().height;
		pauseMenuPanel.transform.position = new Vector3(uiRootHeight,0f,0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ResumeBtnClicked(){
		Time.timeScale = 1;
	}
	
	public void RetryBtnClicked(){
		Time.timeScale = 1;		
		Application.LoadLevel ("GamePlay");
		
	}
	
	public void MainMenuBtnClicked(){
		Time.timeScale = 1;		
		Application.LoadLevel ("MainMenu");		
	}
}
