/*
 * Shows the ten stored scores on a high-score screen and returns to the main menu when Back is
 * pressed. Awake sizes the background, table and button from the screen size, and Start sets music
 * from SpeedControl.BGmusic before filling the labels from PlayerPrefs.
 */
using UnityEngine;

public class TopScores : MonoBehaviour {
	public GUITexture Back;
	public GUITexture bg;

	public GUIText t1;
	public GUIText t2;
	public GUIText t3;
	public GUIText t4;
	public GUIText t5;
	public GUIText t6;
	public GUIText t7;
	public GUIText t8;
	public GUIText t9;
	public GUIText t10;
		
	public GUITexture tableBG;
	
	public AudioClip bgMusic;
	public AudioClip mnuSound;

	public Texture2D[] images;
	
	private float width;
	private float height;

	void Awake()
	{		
		width=Screen.width;
		height=Screen.height;
		// The background is one fortieth larger than the screen each way; for example, 800 by 480
		// gives 820 by 492.
		bg.pixelInset = new Rect(0, 0, width+width/40, height+height/40);
		// The table takes two thirds of the screen width and its full height.
		tableBG.pixelInset = new Rect(0, 0, width-width/3, height);
		Back.pixelInset = new Rect(0, 0, width/7, height/10);

	}
	// Use this for initialization
	void Start () {
		musicOn();
		CheckTopValue();
	}

	void musicOn(){
		if(SpeedControl.BGmusic){
			GetComponent<AudioSource>().clip=bgMusic;
			GetComponent<AudioSource>().Play();
		}
		else{
			// With music off, any clip playing on this object's AudioSource is stopped.
			GetComponent<AudioSource>().clip=bgMusic;
			GetComponent<AudioSource>().Stop();
		}
	}
	
	void CheckTopValue()
	{
		int  w1= PlayerPrefs.GetInt("t1");
		int  w2= PlayerPrefs.GetInt("t2");
		int  w3= PlayerPrefs.GetInt("t3");
		int  w4= PlayerPrefs.GetInt("t4");
		int  w5= PlayerPrefs.GetInt("t5");
		int  w6= PlayerPrefs.GetInt("t6");
		int  w7= PlayerPrefs.GetInt("t7");
		int  w8= PlayerPrefs.GetInt("t8");
		int  w9= PlayerPrefs.GetInt("t9");
		int  w10= PlayerPrefs.GetInt("t10");

		// A stored value of 0 or less, including a key never saved, shows an empty label rather
		// than 0.
		if(w1>0){t1.text=string.Empty+PlayerPrefs.GetInt("t1");}else{	t1.text=string.Empty;		}
		if(w2>0){t2.text=string.Empty+PlayerPrefs.GetInt("t2");}else{	t2.text=string.Empty;		}
		if(w3>0){t3.text=string.Empty+PlayerPrefs.GetInt("t3");	}else{	t3.text=string.Empty;		}
		if(w4>0){t4.text=string.Empty+PlayerPrefs.GetInt("t4");	}else{	t4.text=string.Empty;		}
		if(w5>0){t5.text=string.Empty+PlayerPrefs.GetInt("t5");	}else{	t5.text=string.Empty;		}
		if(w6>0){t6.text=string.Empty+PlayerPrefs.GetInt("t6");	}else{	t6.text=string.Empty;		}
		if(w7>0){t7.text=string.Empty+PlayerPrefs.GetInt("t7");	}else{	t7.text=string.Empty;		}
		if(w8>0){t8.text=string.Empty+PlayerPrefs.GetInt("t8");	}else{	t8.text=string.Empty;		}
		if(w9>0){t9.text=string.Empty+PlayerPrefs.GetInt("t9");	}else{	t9.text=string.Empty;		}
		if(w10>0){t10.text=string.Empty+PlayerPrefs.GetInt("t10");}else{ t10.text=string.Empty;	}
	}

	// Update is called once per frame
	void Update () {
		// Only presses of mouse button 0 are checked, and any press outside Back resets its
		// texture to images[0].
		if (Input.GetMouseButtonDown (0))
		{
			Vector3 mousePos = Input.mousePosition;
			if (Back.HitTest (mousePos))
			{
				GetComponent<AudioSource>().PlayOneShot(mnuSound);
				// images needs at least two textures, since index 1 is used here and index 0
				// otherwise.
				Back.texture = images[1]; //On
				Application.LoadLevel("MainMenu");
			}
			else
			{
				Back.texture = images[0]; //Off			
			}
		}		
	}
}
