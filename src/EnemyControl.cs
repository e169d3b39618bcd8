/*
 * Moves an oncoming enemy car toward negative z at the shared SpeedControl.EcarSpeed. Once per
 * car, on passing z 290, it awards an overtake score of 10 in gear speed or 5 otherwise and shows
 * a popup. It removes itself below z 245 and clears the score. Rockets launch the car and destroy
 * it half a second later, the fifth bullet destroys it at once, and touching the player explodes
 * it immediately.
 */
using UnityEngine;

public class EnemyControl : MonoBehaviour
{

    public GameObject Explosion_AICar;
    public GameObject Car_Debris;
    public GameObject OTScorePopup10;
    public GameObject OTScorePopup5;

    float time = 0;
    /// <summary>
    /// Only the z components of DestroyPos and ScoreOT are set and compared.
    /// </summary>
    Vector3 newPos, DestroyPos, ScoreOT;
    int bulletHit = 0;
    int rocketHit = 0;
    bool checkPoint;
    void Start()
    {
        DestroyPos.z = 245;
        ScoreOT.z = 290;
        checkPoint = true;
        // Each enemy that spawns resets the shared overtake score.
        SpeedControl.OTScore = 0;
    }
    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        // The position is moved directly each frame, on top of any Rigidbody motion.
        transform.position -= new Vector3(0, 0, Time.deltaTime * SpeedControl.EcarSpeed);
        newPos = transform.position;
        if (ScoreOT.z > newPos.z)
        {
            if(checkPoint)
            {
                if (SpeedControl.GearInSpeed)
                {
                    SpeedControl.OTScore = 10;
                    Instantiate(OTScorePopup10);
                }
                else
                {
                    SpeedControl.OTScore = 5;
                    Instantiate(OTScorePopup5);
                }
                checkPoint = false;
            }
        }
        if (DestroyPos.z > newPos.z)
        {
            SpeedControl.OTScore = 0;
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.CompareTag("Rocket"))
        {
            rocketHit++;
            // The count is always at least 1 after the increment, so the first rocket triggers
            // this. IsInvoking stops a second rocket from scheduling another destruction.
            if (rocketHit >= 1 && !IsInvoking("DestroyAICar"))
            {
                // The integer Random.Range excludes its maximum, giving x -5 to 4, y 15 to 24 and
                // z 20 to 34.
                transform.GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-5, 5), Random.Range(15, 25), Random.Range(20, 35));
                transform.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, Random.Range(-5, 5));
                Invoke("DestroyAICar", 0.5f);
                rocketHit = 0;
            }

        }
        if (collision.gameObject.name == "Bullet(Clone)")
        {
            // As with road blocks, the fifth bullet reaches this branch. A zero delay runs
            // DestroyAICar on a later frame.
            if (bulletHit >= 4)
            {
                transform.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, Random.Range(-5, 5));
                Invoke("DestroyAICar", 0);
                bulletHit = 0;
            }
            bulletHit++;
        }
        if (collision.gameObject.tag == "Player")
        {
            Instantiate(Explosion_AICar, transform.position + new Vector3(0.0f, 0.1f, 0.0f), transform.rotation);
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Spawns the explosion and the debris 0.1 above the car and removes the car 0.12 s later.
    /// </summary>
    void DestroyAICar()
    {
        Instantiate(Explosion_AICar, transform.position + new Vector3(0.0f, 0.1f, 0.0f), transform.rotation);
        Destroy(gameObject, 0.12f);
        Instantiate(Car_Debris, transform.position + new Vector3(0.0f, 0.1f, 0.0f), transform.rotation);
    }
}
