/*
 * On destruction grants the player a bonus by tag: +5 weapon damage for OffensiveEnemy, +10 health
 * and max health for TankEnemy, +7.5 regen for BasicEnemy; any other tag gives nothing.
 */
using UnityEngine;

public class SmallEnemyDeathScript : MonoBehaviour
{
    public PlayerController playerController;
    public WeaponScript weaponScript;

    private void OnDestroy()
    {
        if(gameObject.tag == "OffensiveEnemy")
        {
            weaponScript.damage += 5;
        }
        else if(gameObject.tag == "TankEnemy")
        {
            playerController.playerHealth += 10;
            playerController.playerHealthMax += 10;
        }
        else if(gameObject.tag == "BasicEnemy")
        {
            playerController.playerHealthRegen += 7.5f;
        }
    }
}
