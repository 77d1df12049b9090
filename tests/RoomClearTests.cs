/*
 * Tests room-clear rewards for a player at (2, 3) with 50 of 100 health and a weapon of damage 10,
 * made anew for each test. Small enemies reward within one frame; the panel's buttons are called
 * directly, outside any frame.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class RoomClearTests : Room
{
    readonly GameObject player;
    readonly PlayerController playerController;
    readonly WeaponScript weapon;

    public RoomClearTests()
    {
        player = new GameObject("Player");
        player.transform.position = new Vector3(2, 3);
        playerController = player.AddComponent<PlayerController>();
        playerController.playerHealth = 50;
        playerController.playerHealthMax = 100;
        weapon = new GameObject("Weapon").AddComponent<WeaponScript>();
        weapon.damage = 10;
    }

    EnemyDamageScript Dying(string tag)
    {
        var enemy = new GameObject(tag) { tag = tag };
        return enemy.AddComponent<EnemyDamageScript>();
    }

    RoomClear Panel()
    {
        var panel = new GameObject("Room clear");
        panel.SetActive(false);
        var roomClear = panel.AddComponent<RoomClear>();
        roomClear.roomClear = panel;
        roomClear.typeText = panel.AddComponent<TextMeshProUGUI>();
        roomClear.absorbBtn = new GameObject("Absorb");
        roomClear.subjuBtn = new GameObject("Subjugate");
        roomClear.playerController = playerController;
        roomClear.weaponScript = weapon;
        roomClear.Player = player;
        return roomClear;
    }

    [Fact]
    public void SmallEnemiesRewardThePlayerByTheirTag()
    {
        foreach (var tag in new[] { "OffensiveEnemy", "TankEnemy", "BasicEnemy" })
        {
            var reward = Dying(tag).gameObject.AddComponent<SmallEnemyDeathScript>();
            reward.playerController = playerController;
            reward.weaponScript = weapon;
        }

        // Objects run in creation order, so the player's Update comes before the enemies' scripts
        // in that frame; the totals come to damage 15, health 60, maximum 110 and regeneration
        // 7.5.
        Play(1);
        Assert.Equal((15f, 60f, 110f, 7.5f), (weapon.damage, playerController.playerHealth, playerController.playerHealthMax, playerController.playerHealthRegen));
    }

    /// <summary>
    /// Each row gives the tag, its expected index 0 to 3, the start of the text and which of the
    /// absorb and subjugate buttons show: the healer cannot be subjugated and the ranged one cannot
    /// be absorbed.
    /// </summary>
    [Theory]
    [InlineData("OffensiveEnemy", 0, "Type: Offensive ", true, true)]
    [InlineData("TankEnemy", 1, "Type: Defensive ", true, true)]
    [InlineData("BasicEnemy", 2, "Type: Healer ", true, false)]
    [InlineData("RangedEnemy", 3, "Type: Ranged ", false, true)]
    public void BigEnemysDeathOpensThePanelForItsType(string tag, int chosen, string text, bool absorb, bool subjugate)
    {
        var roomClear = Panel();
        // -1 is none of the indices 0 to 3 in the data, so the assertion shows the death set
        // chosenEnemy; Play(2) lets the enemy scripts run before the panel is read.
        roomClear.chosenEnemy = -1;
        var bigEnemy = Dying(tag).gameObject.AddComponent<BigEnemyScript>();
        bigEnemy.RoomClearScript = roomClear;
        bigEnemy.roomClear = roomClear.roomClear;

        Play(2);
        Assert.True(roomClear.roomClear.activeSelf);
        Assert.Equal(chosen, roomClear.chosenEnemy);
        Assert.StartsWith(text, roomClear.typeText.text);
        Assert.Equal((absorb, subjugate), (roomClear.absorbBtn.activeSelf, roomClear.subjuBtn.activeSelf));
    }

    /// <summary>
    /// Per index, absorbing raises damage from 10 to 25, maximum health from 100 to 120 or
    /// regeneration from 0 to 12.5, or sets becomeAmerican; both buttons refill health to the
    /// maximum and hide the panel.
    /// </summary>
    [Theory]
    [InlineData(0, 25, 100, 0, false)]
    [InlineData(1, 10, 120, 0, false)]
    [InlineData(2, 10, 100, 12.5f, false)]
    [InlineData(3, 10, 100, 0, true)]
    public void AbsorbUpgradesAndSubjugateSpawnsTheFollowerBothRefillingHealth(int chosen, float damage, float healthMax, float regen, bool ranged)
    {
        var roomClear = Panel();
        roomClear.chosenEnemy = chosen;
        var followers = new[] { "Attack", "Defence", "Healing", "Ranger" };
        var prefabs = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            prefabs[i] = new GameObject(followers[i]);
            prefabs[i].SetActive(false);
            // The prefabs are inactive, so FindObjectOfType below sees only the copy the subjugate
            // button makes, which keeps objToFollow set to the player.
            prefabs[i].AddComponent<Follower>().objToFollow = player;
        }
        (roomClear.offensiveSubj, roomClear.tankSubj, roomClear.healSubj, roomClear.rangedSubj) = (prefabs[0], prefabs[1], prefabs[2], prefabs[3]);

        roomClear.roomClear.SetActive(true);
        roomClear.absorbBtnOnClick();
        Assert.Equal((damage, healthMax, regen, ranged), (weapon.damage, playerController.playerHealthMax, playerController.playerHealthRegen, playerController.becomeAmerican));
        Assert.Equal(healthMax, playerController.playerHealth);
        Assert.False(roomClear.roomClear.activeSelf);

        playerController.playerHealth = 50;
        roomClear.roomClear.SetActive(true);
        roomClear.subjuBtnOnClick();
        var follower = Object.FindObjectOfType<Follower>().gameObject;
        Assert.Equal(followers[chosen] + "(Clone)", follower.name);
        // Read right after the call, without a frame, (2, 3) is where the copy was made: the
        // player's position.
        Assert.Equal((2f, 3f), (follower.transform.position.x, follower.transform.position.y));
        Assert.Equal(healthMax, playerController.playerHealth);
        Assert.False(roomClear.roomClear.activeSelf);
    }
}
