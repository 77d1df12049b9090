/*
 * Each frame, aims at the first enemy damage script found. While a ray on enemyLayer reaches that
 * enemy first, it adds up time until the cooldown passes, then copies the bullet at its own
 * position. Each shot stores, in a list shared by all instances, where the ray meets wallLayer.
 */
using System.Collections.Generic;
using UnityEngine;

public class FriendRanged : MonoBehaviour
{
    public float shootingCooldownMax;
    float shotTimer;
    Vector3 lookDir;
    public static List<Vector3> bulletTargets = new List<Vector3>();
    public LayerMask enemyLayer;
    public GameObject bullet;
    public LayerMask wallLayer;

    // Update is called once per frame
    void Update()
    {
        EnemyDamageScript enemy = FindObjectOfType<EnemyDamageScript>();

        if (enemy != null)
        {
            RaycastHit2D hitEnemy = Physics2D.Raycast(transform.position, enemy.transform.position - transform.position, 999, enemyLayer);
            RaycastHit2D hitWall = Physics2D.Raycast(transform.position, enemy.transform.position - transform.position, 999, wallLayer);
            Debug.DrawLine(transform.position, hitEnemy.point, Color.magenta);
            Debug.DrawLine(transform.position, hitWall.point, Color.red);

            if (hitEnemy && hitEnemy.collider.gameObject == enemy.gameObject)
            {
                lookDir = enemy.transform.position - transform.position;
                transform.up = lookDir;
                shotTimer += Time.deltaTime;
                // With a 0.45 s cooldown and 0.1 s frames, the fifth frame in sight fires, at 0.5
                // s.
                if (shotTimer > shootingCooldownMax)
                {
                    bulletTargets.Add(hitWall.point);
                    Instantiate(bullet, transform.position, Quaternion.identity);
                    shotTimer = 0;
                }
            }
        }
    }
}
