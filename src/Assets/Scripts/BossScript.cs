/*
 * Chases the player like a basic enemy and runs a repeating dash cycle: idle cooldown, a stop, a
 * charge at chargeSpeed, a second stop, then a reset. The movement at the top of Update uses the
 * speed left by the previous frame. The phase blocks below run in order each frame, so a later
 * block overwrites the moveSpeed set by an earlier one.
 */
using UnityEngine;

public class BossScript : MonoBehaviour
{
    public GameObject Player;
    //dash attack
    public LayerMask playerLayer;
    public float cooldownMax;
    public float cooldownTimer;
    public float preChargeStopMax;
    public float preChargeStopTimer;
    bool charging = false;
    bool preChargeStop = false;
    public float chargeLength;
    public float chargeTimer;
    public float chargeSpeed;
    public float postChargeStopMax;
    public float postChargeStopTimer;
    bool postChargeStop = false;

    float moveSpeed;
    public float startingMoveSpeed;

    // Start is called before the first frame update
    void Start()
    {
        moveSpeed = startingMoveSpeed;
    }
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

            //dash attack
            if (charging == false && preChargeStop == false && postChargeStop == false)
            {
                // The cooldown only advances while no phase is active, and it stays above
                // cooldownMax until the final reset, so preChargeStop is set again on every frame
                // of the cycle.
                cooldownTimer += Time.deltaTime;
            }
            if (cooldownTimer > cooldownMax)
            {
                preChargeStop = true;
            }
            if (preChargeStop == true)
            {
                moveSpeed = 0;
                preChargeStopTimer += Time.deltaTime;
            }
            if (preChargeStopTimer > preChargeStopMax)
            {
                // Setting moveSpeed to 1 before the multiply keeps the charge speed from
                // compounding: with chargeSpeed 8, every charging frame sets moveSpeed to 8.
                moveSpeed = 1;
                preChargeStop = false;
                charging = true;
            }
            if (charging == true)
            {
                moveSpeed = moveSpeed * chargeSpeed;
                chargeTimer += Time.deltaTime;
            }
            if (chargeTimer > chargeLength)
            {
                charging = false;
                postChargeStop = true;
            }
            if (postChargeStop == true)
            {
                moveSpeed = 0;
                postChargeStopTimer += Time.deltaTime;
            }
            // Clearing every timer returns the boss to idle, and from here on the chase speed is 1
            // rather than startingMoveSpeed.
            if (postChargeStopTimer > postChargeStopMax)
            {
                postChargeStop = false;
                moveSpeed = 1;
                postChargeStopTimer = 0;
                cooldownTimer = 0;
                chargeTimer = 0;
                preChargeStopTimer = 0;
            }

        }
    }
}
