/*
 * Scrolls a road segment backward at SpeedControl.RoadSpeed once the static SetStartMovingGround
 * flag is true. The first time the segment's z drops below 350, it sets the shared
 * NewBaseApply.NewBase flag one time. Below z 38 it destroys itself.
 */
using UnityEngine;

public class baseControl : MonoBehaviour
{
    float time = 0;
    Vector3 oldPos, newPos, DestroyPos;
    bool CheckPoint;

    static bool startMovingGround;
    public static bool SetStartMovingGround
    {
        get { return startMovingGround; }
        set { startMovingGround = value; }
    }

    void Start()
    {
        oldPos.z = 350;
        DestroyPos.z = 38;
        CheckPoint = true;
    }
    void Update()
    {
        if (!startMovingGround)
            return;
        time += Time.deltaTime;
        // The segment moves along its own local back axis.
        transform.Translate(Vector3.back * Time.deltaTime * SpeedControl.RoadSpeed);
        newPos = transform.position;
        
        if (oldPos.z > newPos.z)
        {
            if(CheckPoint)
            {
                CheckPoint = false;
                NewBaseApply.NewBase = true;
            }
            // This check sits inside the 350 check, which works because 38 is smaller, so any z
            // below 38 is also below 350.
            if (DestroyPos.z > newPos.z)
            {
                Destroy(gameObject);
            }
        }    
    }
}
