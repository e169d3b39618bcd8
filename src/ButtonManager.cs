/*
 * Button handlers for the car selection screen; each one plays the click sound through this
 * object's AudioSource before acting. Next and Previous step the shared
 * CarSelectColor.CarTexture_Index by one without bounding it here, while Back and Go load a scene
 * immediately.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour
{
    public AudioClip mnuSound;

    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }

    public void NextBtnClicked()
    {
        GetComponent<AudioSource>().PlayOneShot(mnuSound);
        CarSelectColor.CarTexture_Index++;
    }
    public void PreviousBtnClicked()
    {
        GetComponent<AudioSource>().PlayOneShot(mnuSound);
        CarSelectColor.CarTexture_Index--;
    }
    public void BackBtnClicked()
    {
        GetComponent<AudioSource>().PlayOneShot(mnuSound);
        Application.LoadLevel("MainMenu");
    }
    public void GOBtnClicked()
    {
        GetComponent<AudioSource>().PlayOneShot(mnuSound);
        Application.LoadLevel("GamePlay");
    }   
}
