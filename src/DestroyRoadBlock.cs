/*
 * Destroys a road block after two rocket hits, five bullet hits or one contact with the player.
 * Each of these spawns an explosion slightly above its position. Projectiles are recognised by
 * their instantiated clone names.
 */
using UnityEngine;

public class DestroyRoadBlock : MonoBehaviour
{

    public GameObject Explosion_RoadBlock;
    float time = 0;
    int bulletHit = 0;
    int rocketHit = 0;
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "Rocket(Clone)")
        {
            rocketHit++;
            // The count is increased before this check, so the second rocket destroys the block.
            if (rocketHit >= 2)
            {
                {
                    Instantiate(Explosion_RoadBlock, transform.position + new Vector3(0.0f, 0.1f, 0.0f), transform.rotation);
                    Destroy(gameObject, 0.12f);
                    rocketHit = 0;
                }
            }
        }
        if (collision.gameObject.name == "Bullet(Clone)")
        {
            // This check runs before the increment, so the first four bullets see counts 0 to 3
            // and the fifth sees 4.
            if (bulletHit >= 4)
            {
                {
                    Instantiate(Explosion_RoadBlock, transform.position + new Vector3(0.0f, 0.1f, 0.0f), transform.rotation);                    
                    // The short delay lets the explosion appear before the block disappears.
                    Destroy(gameObject,0.12f);
                    bulletHit = 0;
                }
            }
            bulletHit++;
           
        }
        if (collision.gameObject.tag == "Player")
        {
            Instantiate(Explosion_RoadBlock, transform.position + new Vector3(0.0f, 0.1f, 0.0f), transform.rotation);
            Destroy(gameObject);
        }
    }
}
