/*
 * Moves an enemy bullet toward the point its shooter recorded in RangedEnemyScript's static
 * bulletTargets list, and destroys it on walls, the player or any follower. The bullet finds its
 * point through the list size at Start, which it stores as its number and name.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{
    public RangedEnemyScript RangedEnemyScript;
    public float bulletMoveSpeed;
    public string bulletName;
    public int bulletNumber;

    // Start is called before the first frame update
    void Start()
    {
        RangedEnemyScript = FindObjectOfType<RangedEnemyScript>();
        // The shooter adds the target before spawning, so with one recorded point this bullet gets
        // number 1 and the name Bullet(1).
        bulletNumber = RangedEnemyScript.bulletTargets.Count;
        bulletName = "Bullet(" + bulletNumber.ToString() + ")";
        gameObject.name = bulletName;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target(), bulletMoveSpeed * Time.deltaTime);
        transform.up = target() - transform.position;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Wall") ||
            collision.CompareTag("Player") ||
            collision.CompareTag("Subjugated") ||
            collision.CompareTag("SubjugatedTank") ||
            collision.CompareTag("SubjugatedHealer") ||
            collision.CompareTag("SubjugatedRanged"))
        {
            
            Destroy(gameObject);
        }
    }

    Vector3 target()
    {
        // Only i equal to bulletNumber matches, so Bullet(1) returns bulletTargets[0]; with no
        // match the bullet stays where it is.
        for(int i = 0; i <= bulletNumber; i++)
        {
            if (bulletName == "Bullet(" + i.ToString() + ")")
            {
                return RangedEnemyScript.bulletTargets[i - 1];
            }
        }
        return transform.position;
    }
}
