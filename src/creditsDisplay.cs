/*
 * Shows full-screen credit pages, advancing every 3 seconds from page 0 to page 1 to page 2, then
 * loads the Options scene. Starting on page 0, that takes about 9 seconds. pages needs at least
 * three entries.
 */
using UnityEngine;

public class creditsDisplay : MonoBehaviour
{
    public GUITexture display;
    public Texture2D[] pages;
    float width, height, time;
    // Use this for initialization
    void Start()
    {
        width = Screen.width;
        height = Screen.height;
        // The display is made 1/40 larger than the screen in each dimension.
        display.pixelInset = new Rect(0, 0, width + width / 40, height + height / 40);
    }
    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > 3)
        {
            if (display.texture == pages[0])
            {
                display.texture = pages[1];
            }
            else if (display.texture == pages[1])
            {
                display.texture = pages[2];
            }
            else
            {
                // Any texture other than page 0 or 1, including page 2, ends the sequence.
                Application.LoadLevel("Options");
            }
            time = 0;
        }
    }
}
