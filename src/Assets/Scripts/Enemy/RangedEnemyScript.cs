/*
 * Shoots at the player while it is visible. Each shot records in the static bulletTargets list
 * where a ray toward the player meets wallLayer, then spawns a bullet that reads that list to find
 * its point, so the bullet flies past the player to the wall behind.
 */
using System.Collections.Generic;
using UnityEngine;

public class RangedEnemyScript : MonoBehaviour
{
    public float shootingCooldownMax;
    float shotTimer;
    Vector3 lookDir;
    public static List<Vector3> bulletTargets = new List<Vector3>();
    public GameObject player;
    public LayerMask playerLayer;
    public GameObject bullet;
    public LayerMask wallLayer;

    // Update is called once per frame
    void Update()
    {
        if(player.gameObject != null)
        {
            RaycastHit2D hitPlayer = Physics2D.Raycast(transform.position, player.transform.position - transform.position, 999, playerLayer);
            RaycastHit2D hitWall = Physics2D.Raycast(transform.position, player.transform.position - transform.position, 999, wallLayer);
            Debug.DrawLine(transform.position, hitPlayer.point, Color.magenta);
            Debug.DrawLine(transform.position, hitWall.point, Color.red);

            if (hitPlayer.collider.gameObject.tag == "Player")
            {
                lookDir = player.transform.position - transform.position;
                transform.up = lookDir;
                // The shot timer only advances while the player is visible, and it keeps its value
                // while the player is hidden.
                shotTimer += Time.deltaTime;
                if (shotTimer > shootingCooldownMax)
                {
                   // The point must be added before Instantiate, because the bullet uses the list
                   // size as its index.
                   bulletTargets.Add(hitWall.point);
                    Instantiate(bullet, transform.position, Quaternion.identity);
                    shotTimer = 0;
                }
            }
        }
        
    }
}
