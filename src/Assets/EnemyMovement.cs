/*
 * Chases Player at moveSpeed, but only in frames where the first collider the ray meets within
 * playerLayer is tagged Player, so any other collider on that mask blocks the chase.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    public GameObject Player;
    public LayerMask playerLayer;

    public float moveSpeed;
    private void Update()
    {
        if (Player.gameObject != null)
        {
            RaycastHit2D hitPlayer = Physics2D.Raycast(transform.position, Player.transform.position - transform.position, 999, playerLayer);
            Debug.DrawLine(transform.position, hitPlayer.point, Color.magenta);


            if (hitPlayer.collider.gameObject.tag == "Player")
            {
                transform.position = Vector3.MoveTowards(transform.position, Player.transform.position,
                                      moveSpeed * Time.deltaTime);
            }
        }
    }
}
