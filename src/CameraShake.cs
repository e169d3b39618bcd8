/*
 * Shakes the main camera for about half a second whenever any code sets the static
 * IsCameraNeedToShake flag. The offset traces a circle of radius 0.25 at 60 rad/s, about 9.5 turns
 * per second. When the time is up, the camera goes back to the position recorded in Awake.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public static bool IsCameraNeedToShake;
    Vector3 CameraOldPos;
    float time, cameraShake_time, shakeSpeed, shakeAmount;
    void Awake()
    {
        time = 0f;
        shakeSpeed = 60f;
        shakeAmount = 0.25f;
        cameraShake_time = 0.5f;
        IsCameraNeedToShake = false;
        // The rest position is captured only once, so any camera movement made after Awake is lost
        // when a shake ends.
        CameraOldPos = Camera.main.transform.position;
    }
    void Update()
    {
        if (IsCameraNeedToShake)
        {
            Camera.main.transform.position = CameraOldPos + new Vector3(shakeAmount * Mathf.Cos(shakeSpeed * time), shakeAmount * Mathf.Sin(shakeSpeed * time), shakeAmount * Mathf.Cos(shakeSpeed * time));
            // Time is added after this check, so the last offset is applied on the frame where
            // time first exceeds 0.5.
            if (time > cameraShake_time)
            {
                IsCameraNeedToShake = false;
                Camera.main.transform.position = CameraOldPos;
                time = 0f;
            }
            time += Time.deltaTime;
        }
    }

    void ShakeCamera()
    {
        IsCameraNeedToShake = true;
    }
}
