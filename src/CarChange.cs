/*
 * Runs the car selection screen with legacy GUITexture buttons sized as fractions of the screen.
 * On each press, every button is hit-tested against the pointer position. A hit shows that
 * button's pressed image and performs its action, while a miss restores its normal image.
 * btnimages is read in pairs (normal even, pressed odd): 0/1 previous, 2/3 next, 4/5 go, 6/7 back,
 * so it needs at least eight textures.
 */
using UnityEngine;

public class CarChange : MonoBehaviour
{
    float width, height;
    public GUITexture next;
    public GUITexture prev;
    public GUITexture go;
    public GUITexture back;
    public Texture2D[] btnimages;
    public AudioClip mnuSound;
    // Use this for initialization
    void Start()
    {
        width = Screen.width;
        height = Screen.height;

        // On a 1920×1080 screen, next and previous become 192×108 px, go 480×120, and back about
        // 274×108. Each is anchored at its object's position.
        next.pixelInset = new Rect(0, 0, width / 10, height / 10);
        prev.pixelInset = new Rect(0, 0, width / 10, height / 10);
        go.pixelInset = new Rect(0, 0, width / 4, height / 9);
        back.pixelInset = new Rect(0, 0, width / 7, height / 10);
    }
    // Update is called once per frame
    void Update()
    {
        // Only the press frame is handled, so holding the button does not repeat an action.
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 touchPoint1 = Input.mousePosition;
            if (next.HitTest(touchPoint1))
            {
                next.texture = btnimages[3];
                GetComponent<AudioSource>().PlayOneShot(mnuSound);
                // Only a single step is made per press, and the index is not clamped here.
                CarSelectColor.CarTexture_Index++;
            }
            else
            {
                next.texture = btnimages[2];
            }
            if (prev.HitTest(touchPoint1))
            {
                prev.texture = btnimages[1];
                GetComponent<AudioSource>().PlayOneShot(mnuSound);
                CarSelectColor.CarTexture_Index--;
            }
            else
            {
                prev.texture = btnimages[0];
            }
            if (go.HitTest(touchPoint1))
            {
                go.texture = btnimages[5];
                GetComponent<AudioSource>().PlayOneShot(mnuSound);
                // This loads the scene at once; later checks in the same frame still run.
                Application.LoadLevel("GamePlay");
            }
            else
            {
                go.texture = btnimages[4];
            }
            if (back.HitTest(touchPoint1))
            {
                back.texture = btnimages[7];
                GetComponent<AudioSource>().PlayOneShot(mnuSound);
                Application.LoadLevel("MainMenu");
            }
            else
            {
                back.texture = btnimages[6];
            }
        }
    }
}
