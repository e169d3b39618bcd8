using UnityEngine;

public class MessageTransfer : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	void change(bool state){

	}

	void gameOver(int x)
	{
		GamePlayMenu.PlayerState = true;	
	}

	void SoundOn(int x)
	{
		GamePlayMenu.PlayMusic = true;
	}


}
