/*
 * Drives an opponent car that, on about half of spawns, makes one sideways lane change toward the
 * player's side of the road and flashes its turn signal while it moves. Awake makes the 50/50
 * choice and caches the indicator lights. Update starts the manoeuvre once the player is within 70
 * units. The lane change ends on the first of three events: 1.2 seconds of sliding, a Wall or
 * Enemy within 3 units ahead, or the shared checkAI flag being set. The lights are switched off
 * whenever the car is not steering.
 */
using UnityEngine;

public class AIControl : MonoBehaviour
{
    //other player moving car speed
    private float speed = 0.03f;
    /// <summary>
    /// Set in Awake by Random.Range(0, 2), so it holds 0 or 1.
    /// </summary>
    private int rand;
    private float time = 0;
    /// <summary>
    /// Shared by every opponent; while true, all of them stop steering and show unlit indicators.
    /// </summary>
    public static bool checkAI = false;

    /// <summary>
    /// Seconds spent sliding sideways; steering stops once this passes 1.2 s. At 5 units/s that is
    /// about 6 units of sideways travel.
    /// </summary>
    private float carAImoveTime = 0f;
    private Vector3 carAImoveDir;

    /// <summary>
    /// Starts true on roughly half of all cars. Once cleared in Update, nothing in this class sets
    /// it again, so each car changes lane at most once.
    /// </summary>
    private bool aiActive;
    private bool moveRight = false;
    private bool moveLeft = false;
    /// <summary>
    /// Makes the left/right choice happen only on the first frame the player is in range, so the
    /// car keeps one direction.
    /// </summary>
    private bool GetMoveDir = true;
    GameObject Player;

    Transform glowPlane_Left;
    Transform glowPlane_Right;

    Transform lightIndicator_Left;
    Transform lightIndicator_Right;

    void Awake()
    {
        Player = GameObject.Find("Player");
        // The integer overload of Random.Range excludes its upper bound, which gives 0 or 1 with
        // equal chance.
        rand = Random.Range(0, 2);
        if (rand == 1)
        {
            aiActive = true; //Can work for Opnent Car
        }
        else
        {
            aiActive = false; //Cannot work for Opponent Car
        }
        // The indicator children must exist under these exact paths, or the GetComponent calls
        // below have nothing to act on.
        lightIndicator_Left = transform.Find("LightIndicator_Left");
        glowPlane_Left = transform.Find("LightIndicator_Left/GlowPlane_Left");
        lightIndicator_Right = transform.Find("LightIndicator_Right");
        glowPlane_Right = transform.Find("LightIndicator_Right/GlowPlane_Right");
        // This dim red is the "off" colour used throughout the class.
        lightIndicator_Left.GetComponent<Renderer>().material.color = new Color(0.3f, 0, 0, 1);
        lightIndicator_Right.GetComponent<Renderer>().material.color = new Color(0.3f, 0, 0, 1);
        glowPlane_Left.GetComponent<Renderer>().enabled = false;
        glowPlane_Right.GetComponent<Renderer>().enabled = false;
    }
    void Update()
    {
        // A destroyed or missing Player counts as false here, which sends the car to the
        // lights-off branch.
        if (Player && aiActive && (!checkAI))
        {
            Vector3 direction = Player.transform.position - transform.position;
            // Only the sign of movement.x is read, so the speed factor does not affect the choice.
            // If x is exactly 0, neither flag is set and the car never moves.
            Vector3 movement = direction.normalized * speed;
            if (Vector3.Distance(Player.transform.position, transform.position) < 70)
            {
                if (GetMoveDir) { 
                    GetMoveDir = false;
                    if (movement.x < 0)//Move Left Direction
                    {
                        moveLeft = true;
                    }
                    else if (movement.x > 0)//Move Right Direction
                    {
                        moveRight = true;
                    }
                }
                if (moveLeft)
                {
                    // The blink period is 0.33 s. The lamp is lit when the phase is above 0.175,
                    // which is about 0.155 s of each period.
                    if ((Time.time % 0.33f) > 0.175f)
                    {
                        lightIndicator_Left.GetComponent<Renderer>().material.color = new Color(1f, 0.7f, 0, 1);
                        glowPlane_Left.GetComponent<Renderer>().enabled = true;
                    }
                    else
                    {
                        lightIndicator_Left.GetComponent<Renderer>().material.color = new Color(0.3f, 0, 0, 1);
                        glowPlane_Left.GetComponent<Renderer>().enabled = false;
                    }
                    // This moves the car in its own local left direction at 5 units per second,
                    // independent of frame rate.
                    transform.Translate(Vector3.left * Time.deltaTime * 5);
                    carAImoveTime += Time.deltaTime;

                    Vector3 moveDirection = transform.TransformDirection(Vector3.left);
                    RaycastHit hit;
                    // The 3-unit probe points the same way as the movement, so the car stops
                    // before reaching a wall or another car.
                    if (Physics.Raycast(transform.position, moveDirection, out hit, 3))
                    {
                        Debug.DrawLine(transform.position, hit.point);
                        if (hit.collider.tag == "Wall" || hit.collider.tag == "Enemy")
                        {
                            // aiActive is always true inside this branch, so the toggle clears it
                            // and ends the lane change.
                            aiActive = !aiActive;
                        }
                    }
                    // This caps the sideways travel whatever the raycast finds.
                    if (carAImoveTime > 1.2f)
                    {
                        aiActive = false;
                    }
                }
                else if (moveRight)
                {
                    if ((Time.time % 0.33f) > 0.175f)
                    {
                        lightIndicator_Right.GetComponent<Renderer>().material.color = new Color(1f, 0.7f, 0, 1);
                        glowPlane_Right.GetComponent<Renderer>().enabled = true;
                    }
                    else
                    {
                        lightIndicator_Right.GetComponent<Renderer>().material.color = new Color(0.3f, 0, 0, 1);
                        glowPlane_Right.GetComponent<Renderer>().enabled = false;
                    }
                    transform.Translate(Vector3.right * Time.deltaTime * 5);
                    carAImoveTime += Time.deltaTime;

                    Vector3 moveDirection = transform.TransformDirection(Vector3.right);
                    RaycastHit hit;
                    if (Physics.Raycast(transform.position, moveDirection, out hit, 3))
                    {
                        Debug.DrawLine(transform.position, hit.point);
                        if (hit.collider.tag == "Wall" || hit.collider.tag == "Enemy")
                        {
                            aiActive = !aiActive;
                        }
                    }
                    if (carAImoveTime > 1.2f)
                    {
                        aiActive = false;
                    }
                }
            }
        }
        else
        {
            // This runs every frame while the car is not steering, which keeps the indicators dark
            // after the manoeuvre ends.
            lightIndicator_Left.GetComponent<Renderer>().material.color = new Color(0.3f, 0, 0, 1);
            lightIndicator_Right.GetComponent<Renderer>().material.color = new Color(0.3f, 0, 0, 1);
            glowPlane_Left.GetComponent<Renderer>().enabled = false;
            glowPlane_Right.GetComponent<Renderer>().enabled = false;
        }
    }
}
