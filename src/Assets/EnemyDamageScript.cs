/*
 * Tracks an enemy's health and takes damage from player and follower hits through one shared
 * cooldown. Each frame it first destroys the enemy at zero health. It then raycasts toward
 * healEnemyGO, and while the first hit is tagged BasicEnemy it appends its health, position and
 * max health to HealEnemy's static lists, which HealEnemy trims and HealBullet reads by index.
 */
using UnityEngine;

public class EnemyDamageScript : MonoBehaviour
{
    public LayerMask healLayer;
    public HealEnemy HealEnemy;
    public GameObject healEnemyGO;
    float overheal;
    float maxHealth;
    BoxCollider2D boxCollider;
    public float health;
    float damageCooldownTimer;
    public float damageCooldownMax;
    public WeaponScript weaponScript;
    bool hasRequested;

    private void Start()
    {
        // The health set in the Inspector becomes the cap that healing checks against.
        maxHealth = health;
        overheal = health + 25;
        boxCollider = GetComponent<BoxCollider2D>();
    }
    void Update()
    {
        if (health <= 0)
        {
            // Destroy takes effect at the end of the frame, so the rest of this Update still runs
            // once.
            Destroy(gameObject);
        }

        damageCooldownTimer += Time.deltaTime;

        if (healEnemyGO != null)
        {
            RaycastHit2D hitHeal = Physics2D.Raycast(transform.position, healEnemyGO.transform.position - transform.position, 999, healLayer);
            Debug.DrawLine(transform.position, hitHeal.point, Color.green);

            // Only the first frame with a clear line to the healer adds one to closeEnemies,
            // because hasRequested blocks later frames from counting again; a Wall blocking the
            // ray later removes that count.
            if (hitHeal.collider.gameObject.tag == "BasicEnemy" && !hasRequested)
            {               
                HealEnemy.closeEnemies += 1;
                HealEnemy.healthList.Add(health);
                HealEnemy.enemyLocations.Add(transform.position);
                HealEnemy.maxHealthList.Add(maxHealth);
                hasRequested = true;
            }
            else if (hitHeal.collider.gameObject.tag == "BasicEnemy")
            {
                HealEnemy.healthList.Add(health);
                HealEnemy.enemyLocations.Add(transform.position);
                HealEnemy.maxHealthList.Add(maxHealth);
            }
            else if (hasRequested && hitHeal.collider.gameObject.tag == "Wall")
            {
                HealEnemy.closeEnemies -= 1;
                hasRequested = false;
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Every damage source shares damageCooldownTimer, so a hit from any one of them blocks all
        // others until damageCooldownMax seconds pass.
        if (collision.gameObject.CompareTag("Subjugated") && damageCooldownTimer > damageCooldownMax)
        {
            health -= 60;
            damageCooldownTimer = 0;
        }

        if (collision.gameObject.CompareTag("SubjugatedTank") && damageCooldownTimer > damageCooldownMax)
        {
            health -= 30;
            damageCooldownTimer = 0;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("PlayerWeapon") && damageCooldownTimer > damageCooldownMax)
        {
            health -= weaponScript.damage;
            damageCooldownTimer = 0;
        }

        // The cap is checked before adding 15, so health can pass it: at max 100 and health 95 a
        // heal gives 110, and further heals are refused until health is back at 100 or below.
        if (collision.gameObject.CompareTag("Healing") && health <= maxHealth)
        {
            health += 15;
        }

        if (collision.gameObject.CompareTag("SubjuBullet") && damageCooldownTimer > damageCooldownMax)
        {
            health -= 35;
            damageCooldownTimer = 0;
        }
    }
}
