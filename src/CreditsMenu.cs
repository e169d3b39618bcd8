/*
 * Shows the credits background and a Back button that plays a click and returns to the main menu.
 * Start sizes the GUI textures from the screen and starts or stops the background music according
 * to the shared SpeedControl.BGmusic flag.
 */
using UnityEngine;

public class CreditsMenu : MonoBehaviour
{
    float width, height;
    public GUITexture Back;
    public GUITexture bg;
    public GUITexture cbg;
    public AudioClip mnuSound;
    public AudioClip bgMusic;
    // Use this for initialization
    void Start()
    {
        width = Screen.width;
        height = Screen.height;

        Back.pixelInset = new Rect(0, 0, width / 7, height / 10);
        // The backgrounds are made 1/40 larger than the screen, for example 1025×1025 on
        // 1000×1000, so no edge strip is left uncovered.
        bg.pixelInset = new Rect(0, 0, width + width / 40, height + height / 40);
        cbg.pixelInset = new Rect(0, 0, width + width / 40, height + height / 40);
        musicOn();
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 touchPoint = Input.mousePosition;
            if (Back.HitTest(touchPoint))
            {
                GetComponent<AudioSource>().PlayOneShot(mnuSound);
                Application.LoadLevel("MainMenu");
                // This runs after the level load has been requested.
                Back.color = Color.white;
            }
        }
    }
    void musicOn()
    {
        // The clip is played without setting loop, so it plays once unless the AudioSource is set
        // to loop.
        if (SpeedControl.BGmusic)
        {
            GetComponent<AudioSource>().clip = bgMusic;
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().clip = bgMusic;
            GetComponent<AudioSource>().Stop();
        }
    }
}
