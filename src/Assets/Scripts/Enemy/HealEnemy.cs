/*
 * Keeps this enemy facing a visible player, backs it away when the player is near, and spawns
 * healthPrefab every healCooldown seconds unless everyoneHealed is set. Damaged enemies append
 * their health, position and max health to the static lists on each frame they can see a healer.
 * LateUpdate, which runs after every Update of the frame, trims those lists back toward
 * closeEnemies entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class HealEnemy : MonoBehaviour
{
    /// <summary>
    /// These lists are static, so every healer and every reporting enemy share one set; the three
    /// are appended and trimmed together so that one index matches across them.
    /// </summary>
    public static List<Vector3> enemyLocations = new List<Vector3>();

    public static List<float> healthList = new List<float>();

    public static List<float> maxHealthList = new List<float>();

    public int closeEnemies;

    public GameObject healthPrefab;
    public GameObject spawnedHealthBullet;

    public GameObject Player;
    public LayerMask playerLayer;
    public float moveSpeed;
    Vector3 lookDir;

    public float healTimer;
    public float healCooldown;

    public bool everyoneHealed;

    private void Update()
    {
        healTimer += Time.deltaTime;

        if (Player.gameObject != null)
        {
            RaycastHit2D hitPlayer = Physics2D.Raycast(transform.position, Player.transform.position - transform.position, 999, playerLayer);
            // The down ray reaches only 1 unit behind, so it only flags an obstacle close at the
            // back.
            RaycastHit2D hitDown = Physics2D.Raycast(transform.position, (transform.up * -1), 1f, playerLayer);
            RaycastHit2D hitLeft = Physics2D.Raycast(transform.position, (transform.right * -1), 999, playerLayer);
            RaycastHit2D hitRight = Physics2D.Raycast(transform.position, transform.right, 999, playerLayer);
            Debug.DrawLine(transform.position, hitPlayer.point, Color.magenta);
            Debug.DrawLine(transform.position, hitDown.point, Color.yellow);
            Debug.DrawLine(transform.position, hitLeft.point, Color.blue);
            Debug.DrawLine(transform.position, hitRight.point, Color.red);

            if (hitPlayer.collider.gameObject.tag == "Player")
            {
                lookDir = Player.transform.position - transform.position;

                transform.up = lookDir;
            }

            // Within 6 units of a visible player it backs straight away; if something lies within
            // 1 unit behind, it sidesteps instead.
            if (hitPlayer.collider.gameObject.tag == "Player" && hitPlayer.distance < 6 && !hitDown)
            {
                transform.position -= transform.up * moveSpeed * Time.deltaTime;
            }
            else if (hitPlayer.collider.gameObject.tag == "Player" && hitPlayer.distance < 6 && hitDown && hitRight.distance <= hitLeft.distance)
            {
                // It slides toward the side whose ray reached farther: a right hit at 2 and a left
                // hit at 5 moves it left. A ray that hits nothing reports distance 0.
                transform.position -= (transform.right) * moveSpeed * Time.deltaTime;
            }
            else if (hitPlayer.collider.gameObject.tag == "Player" && hitPlayer.distance < 6 && hitDown)
            {
                transform.position += (transform.right) * moveSpeed * Time.deltaTime;
            }
        }

        if (healTimer > healCooldown && everyoneHealed == false)
        {
            spawnedHealthBullet = Instantiate(healthPrefab, transform.position, Quaternion.identity);
            healTimer = 0;
        }
    }

    private void LateUpdate()
    {
        // This removes closeEnemies entries from the front, then one more if the list is still
        // over: with closeEnemies 2, last frame's 2 entries plus this frame's 2 trim to the newest
        // 2, while 6 entries would only trim to 3.
        if (enemyLocations.Count > closeEnemies)
        {
            for (int i = 0; i < closeEnemies; i++)
            {
                enemyLocations.RemoveAt(0);
            }
            if (enemyLocations.Count > closeEnemies)
            {
                enemyLocations.RemoveAt(0);
            }
        }

        if (healthList.Count > closeEnemies)
        {
            for (int i = 0; i < closeEnemies; i++)
            {
                healthList.RemoveAt(0);
            }
            if (healthList.Count > closeEnemies)
            {
                healthList.RemoveAt(0);
            }
        }

        if (maxHealthList.Count > closeEnemies)
        {
            for (int i = 0; i < closeEnemies; i++)
            {
                maxHealthList.RemoveAt(0);
            }
            if (maxHealthList.Count > closeEnemies)
            {
                maxHealthList.RemoveAt(0);
            }
        }
    }
}
