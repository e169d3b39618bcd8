/*
 * Main menu buttons that start the car selection scene, quit, or switch the background music.
 * SoundToggleBtnClicked flips a local toggle and writes the shared SpeedControl.BGmusic flag,
 * which other scenes read. MusicOn then plays or stops the clip to match that flag.
 */
using UnityEngine;

public class ButtonManagerMainMenu : MonoBehaviour
{
    public AudioClip bgMusic;
    public AudioClip mnuSound;

    /// <summary>
    /// This starts false, so the first press turns music on and each later press alternates the
    /// setting.
    /// </summary>
    bool toggle;
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }

    public void PlayBtnClicked()
    {
        GetComponent<AudioSource>().PlayOneShot(mnuSound);
        Application.LoadLevelAsync("CarSelectMenu");


    }
    public void ExitBtnClicked()
    {
        Application.Quit();
    }
    public void SoundToggleBtnClicked()
    {
        if (toggle)
        {
            SpeedControl.BGmusic = false;
            MusicOn();
            
            toggle = !toggle;
        }
        else
        {
            SpeedControl.BGmusic = true;
            MusicOn();
            toggle = !toggle;
        }
    }
    void MusicOn()
    {
        if (SpeedControl.BGmusic)
        {
            GetComponent<AudioSource>().clip = bgMusic;
            GetComponent<AudioSource>().Play();
            // Looping is set after Play starts the clip, and it still applies when the clip ends.
            GetComponent<AudioSource>().loop = true;
        }
        else
        {
            GetComponent<AudioSource>().clip = bgMusic;
            GetComponent<AudioSource>().Stop();
        }
    }
}
