/*
 * Adds playerHealthRegen times the frame's length to playerHealth every frame, then caps it at
 * playerHealthMax.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float playerHealth;
    public float playerHealthMax;
    public float playerHealthRegen;
    public bool becomeAmerican;

    private void Update()
    {
        playerHealth += playerHealthRegen * Time.deltaTime;

        if (playerHealth > playerHealthMax)
        {
            playerHealth = playerHealthMax;
        }
    }
}
