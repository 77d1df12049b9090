/*
 * Drives a choice panel where chosenEnemy picks which buttons and description show: 0 offensive, 1
 * defensive, 2 healer, 3 ranged, as set by BigEnemyScript when a tagged enemy is destroyed.
 * Absorbing applies a lasting bonus to the player or weapon, and subjugating spawns a follower
 * prefab at the player. Either choice refills player health to its max and hides roomClear, so the
 * panel closes after one pick.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class RoomClear : MonoBehaviour
{
    public GameObject roomClear;
    public GameObject absorbBtn;
    public GameObject subjuBtn;
    public TextMeshProUGUI typeText;
    public PlayerController playerController;
    public WeaponScript weaponScript;
    public int chosenEnemy;
    public GameObject Player;

    public GameObject offensiveSubj;
    public GameObject tankSubj;
    public GameObject healSubj;
    public GameObject rangedSubj;

    int subjugatedOff;
    int subjugatedDef;
    int subjugatedHeal;
    int subjugatedRange;

    // Update is called once per frame
    void Update()
    {
        // This runs every frame, so the panel follows chosenEnemy changes at once; a value outside
        // 0 to 3 leaves the buttons and text as they were.
        if(chosenEnemy == 0)
        {
            absorbBtn.SetActive(true);
            subjuBtn.SetActive(true);
            typeText.text = "Type: Offensive            Absorbtion: +15 Damage               Subjugation: Attack Follower";
        }
        else if (chosenEnemy == 1)
        {
            absorbBtn.SetActive(true);
            subjuBtn.SetActive(true);
            typeText.text = "Type: Defensive            Absorbtion: +20 Health               Subjugation: Defence Follower";
        }
        else if (chosenEnemy == 2)
        {
            absorbBtn.SetActive(true);
            // The healer choice offers only absorbing, and the ranged choice below offers only
            // subjugating.
            subjuBtn.SetActive(false);
            typeText.text = "Type: Healer            Absorbtion: +12.5 Health Regen               Subjugation: Healing Follower";
        }
        else if (chosenEnemy == 3)
        {
            absorbBtn.SetActive(false);
            subjuBtn.SetActive(true);
            typeText.text = "Type: Ranged            Absorbtion: Ranged Weapon               Subjugation: Ranger Follower";
        }
    }

    public void absorbBtnOnClick()
    {
        // Absorb bonuses stack across rooms because each one adds to the current value on the
        // player or weapon.
        if(chosenEnemy == 0)
        {
            weaponScript.damage += 15;
            playerController.playerHealth = playerController.playerHealthMax;
            roomClear.SetActive(false);
        }
        else if (chosenEnemy == 1)
        {
            // Max health is raised before the refill, so max 100 becomes 120 and health is set to
            // 120 as well.
            playerController.playerHealthMax += 20;
            playerController.playerHealth = playerController.playerHealthMax;
            roomClear.SetActive(false);
        }
        else if (chosenEnemy == 2)
        {
            playerController.playerHealthRegen += 12.5f;
            playerController.playerHealth = playerController.playerHealthMax;
            roomClear.SetActive(false);
        }
        else if (chosenEnemy == 3)
        {
            playerController.becomeAmerican = true;
            playerController.playerHealth = playerController.playerHealthMax;
            roomClear.SetActive(false);
        }
    }

    public void subjuBtnOnClick()
    {
        if (chosenEnemy == 0)
        {
            // Followers spawn on top of the player with no rotation.
            Instantiate(offensiveSubj, Player.transform.position, Quaternion.identity);
            subjugatedOff += 1;
            playerController.playerHealth = playerController.playerHealthMax;
            roomClear.SetActive(false);
        }
        else if (chosenEnemy == 1)
        {
            Instantiate(tankSubj, Player.transform.position, Quaternion.identity);
            subjugatedDef += 1;
            playerController.playerHealth = playerController.playerHealthMax;
            roomClear.SetActive(false);
        }
        else if (chosenEnemy == 2)
        {
            Instantiate(healSubj, Player.transform.position, Quaternion.identity);
            subjugatedHeal += 1;
            playerController.playerHealth = playerController.playerHealthMax;
            roomClear.SetActive(false);
        }
        else if (chosenEnemy == 3)
        {
            Instantiate(rangedSubj, Player.transform.position, Quaternion.identity);
            subjugatedRange += 1;
            playerController.playerHealth = playerController.playerHealthMax;
            roomClear.SetActive(false);
        }
    }
}
