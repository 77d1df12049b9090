/*
 * A projectile that steers toward the lowest-health entry in HealEnemy's shared lists and is
 * destroyed after disappearIn seconds or on touching a non-healer enemy or the player. It relies
 * on healthList, maxHealthList and enemyLocations staying parallel, since one index reads all
 * three.
 */
using UnityEngine;

public class HealBullet : MonoBehaviour
{
    public HealEnemy HealEnemy;
    public float moveSpeed;
    Vector3 target;
    public Vector3 moveTo;
    float targetHealth = 1e+12f;
    public float disappearIn;
    float disappearTimer;

    private void Start()
    {
        HealEnemy = FindObjectOfType<HealEnemy>();
    }

    void Update()
    {
        disappearTimer += Time.deltaTime;

        for (int i = 0; i < HealEnemy.healthList.Count; i++)
        {
            // targetHealth only ever falls over the bullet's life, so the bullet keeps its pick
            // unless a lower entry under max health plus 25 appears. Any entry failing both checks
            // sets everyoneHealed, which stops HealEnemy spawning.
            if (HealEnemy.healthList[i] < targetHealth && HealEnemy.healthList[i] < HealEnemy.maxHealthList[i])
            {
                targetHealth = HealEnemy.healthList[i];
                target = HealEnemy.enemyLocations[i];
            }
            else if (HealEnemy.healthList[i] < targetHealth && HealEnemy.healthList[i] < HealEnemy.maxHealthList[i] + 25)
            {
                targetHealth = HealEnemy.healthList[i];
                target = HealEnemy.enemyLocations[i];
            }
            else
            {
                HealEnemy.everyoneHealed = true;
            }
        }

        if (disappearIn < disappearTimer)
        {
            Destroy(gameObject);
            disappearTimer = 0;
        }

        // Until any entry qualifies, target keeps its default of the world origin.
        moveTo = target - transform.position;

        transform.position += moveTo.normalized * moveSpeed * Time.deltaTime;

        transform.up = moveTo;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("OffensiveEnemy") || collision.gameObject.CompareTag("TankEnemy") ||
            collision.gameObject.CompareTag("RangedEnemy") || collision.gameObject.CompareTag("Player"))
        {
            Destroy(gameObject);
        }
    }
}
