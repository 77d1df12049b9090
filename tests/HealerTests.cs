/*
 * Sets a healer with speed 1 at the origin and the player at (0, 10), then asserts the healer's
 * moves and its heal bullet's effect on a wounded enemy.
 */
using UnityEngine;
using Xunit;

public class HealerTests : Room
{
    readonly GameObject player;

    public HealerTests()
    {
        player = Body("Player", 0, 10);
    }

    HealEnemy Healer(float healCooldown)
    {
        var healer = Body("BasicEnemy", 0, 0).AddComponent<HealEnemy>();
        healer.Player = player;
        healer.playerLayer = Everything;
        healer.moveSpeed = 1;
        healer.healCooldown = healCooldown;
        return healer;
    }

    [Fact]
    public void HealBulletHealsAWoundedEnemyHitAgainWhileItFlies()
    {
        Body("Wall", 0, 12, 20, 1);
        var healer = Healer(0.45f);
        healer.healthPrefab = Prefab("Healing", 0.2f);
        healer.healthPrefab.layer = 3;
        var bullet = healer.healthPrefab.AddComponent<HealBullet>();
        bullet.moveSpeed = 10;
        bullet.disappearIn = 5;
        var enemy = Body("OffensiveEnemy", 5, 0).AddComponent<EnemyDamageScript>();
        enemy.health = 100;
        enemy.healLayer = 1;
        enemy.HealEnemy = healer;
        enemy.healEnemyGO = healer.gameObject;

        Play(1);
        // Health drops after a first frame, and to 40 while the bullet flies; five frames on, 55
        // and no bullet are asserted.
        enemy.health = 50;
        Play(7);
        Assert.True(healer.spawnedHealthBullet);
        enemy.health = 40;
        Play(5);
        Assert.Equal(55, enemy.health);
        Assert.False(healer.spawnedHealthBullet);
    }

    [Fact]
    public void HealerBacksAwayFromANearPlayerOrSidestepsAWallBehindIt()
    {
        player.transform.position = new Vector3(0, 3);
        var healer = Healer(999).transform;

        Play(1);
        // Speed 1 for 0.1 s gives a 0.1 step down, away from the player at (0, 3); once a wall box
        // spans y -2 to -1 below, the step is to the left.
        Assert.Equal((0f, -0.1f), (healer.position.x, healer.position.y));
        Body("Wall", 0, -1.5f, 20, 1);
        Play(1);
        Assert.Equal((-0.1f, -0.1f), (healer.position.x, healer.position.y));
    }
}
