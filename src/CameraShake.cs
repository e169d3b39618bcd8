using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public static bool IsCameraNeedToShake;
    Vector3 CameraOldPos;
    float time, cameraShake_time, c, c2;
    void Awake()
    {
        time = 0f;
        c = 60f;
        c2 = 0.25f;
        cameraShake_time = 0.5f;
        IsCameraNeedToShake = false;
        CameraOldPos = Camera.main.transform.position;
    }
    void Update()
    {
        if (IsCameraNeedToShake)
        {
            Camera.main.transform.position = CameraOldPos + new Vector3(c2 * Mathf.Cos(c * time), c2 * Mathf.Sin(c * time), c2 * Mathf.Cos(c * time));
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
