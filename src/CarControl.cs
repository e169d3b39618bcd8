/*
 * Steers the player sideways using device tilt, or the horizontal axis in the editor, and moves it
 * through its CharacterController. Nothing happens until the static SetCarControl flag is true.
 * The vertical axis chooses the speed and reports a PlayerPickup value of 1 or 0 to the same
 * object.
 */
using UnityEngine;

public class CarControl : MonoBehaviour
{
    enum PLATFORM { IPHONE, EDITOR, ANDROID };
    PLATFORM Platform;
    /// <summary>
    /// Shared by all instances. The value 50 only lasts until the first active Update, which
    /// replaces it with 40 or 30.
    /// </summary>
    public static float speed = 50f;
    static bool enableCarControl;
    private Vector3 moveDirection = Vector3.zero;
    public static bool SetCarControl
    {
        get { return enableCarControl; }
        set { enableCarControl = value; }
    }
    void Start()
    {
        // The platform is fixed here, so only the tilt branch can run. The EDITOR branch needs
        // this line changed.
        Platform = PLATFORM.ANDROID;
        print(Platform);

    }
    void Update()
    {
        if (!enableCarControl)
            return;

        CharacterController controller = GetComponent<CharacterController>();
        if (Platform == PLATFORM.IPHONE && !SpeedControl.analog)
        {
            moveDirection = new Vector3(Input.acceleration.x, 0, 0);
        }
        if (Platform == PLATFORM.ANDROID && !SpeedControl.analog)
        {
            {
                moveDirection = new Vector3(Input.acceleration.x, 0, 0);
            }
        }
        if (Platform == PLATFORM.EDITOR)
        {
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, 0);
        }
        // The tilt value is converted from the car's local axes to world space before scaling. For
        // example, tilt 0.5 at speed 40 gives 20 units per second.
        moveDirection = transform.TransformDirection(moveDirection);
        moveDirection *= speed;
        // The speed is chosen after moveDirection has been scaled, so a change of speed takes
        // effect on the next frame.
        if (Input.GetAxis("Vertical") != 0)
        {
            // SendMessage expects a PlayerPickup receiver on this object.
            gameObject.SendMessage("PlayerPickup", 1);
            speed = 40f;
        }
        else
        {
            gameObject.SendMessage("PlayerPickup", 0);
            speed = 30f;
        }
        controller.Move(moveDirection * Time.deltaTime);
    }
}
