/*
 * Builds rooms from tagged boxes, plays 0.1 s frames and asserts enemy positions, health, the
 * static target lists and whether objects still live; distances are speed times 0.1 s per frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Room
{
    [Fact]
    public void ChaserWalksToThePlayerInSightAndNotThroughAWall()
    {
        var player = Body("Player", 0, 0);
        var chaser = Body("OffensiveEnemy", 5, 0).AddComponent<EnemyMovement>();
        chaser.Player = player;
        chaser.playerLayer = Everything;
        chaser.moveSpeed = 2;

        Play(1);
        // Speed 2 for 0.1 s moves the chaser 0.2 closer, from x 5 to 4.8; the wall added next
        // spans x 2 to 3 between the two, and the chaser must stay put.
        Assert.Equal(4.8f, chaser.transform.position.x, 3);
        Body("Wall", 2.5f, 0, 1, 4);
        Play(1);
        Assert.Equal(4.8f, chaser.transform.position.x, 3);
    }

    [Fact]
    public void BossWalksStopsChargesStopsAndWalksOn()
    {
        var boss = Body("TankEnemy", 0, 0).AddComponent<BossScript>();
        boss.Player = Body("Player", -100, 0);
        boss.playerLayer = Everything;
        boss.startingMoveSpeed = 1;
        boss.cooldownMax = 0.25f;
        boss.preChargeStopMax = 0.25f;
        boss.chargeLength = 0.25f;
        boss.chargeSpeed = 10;
        boss.postChargeStopMax = 0.25f;

        // The query is lazy: its frames are played only when string.Join walks it, once and in
        // order. Each entry is the boss's leftward step in one frame: 0.1 at speed 1 and 1.0 at
        // charge speed 10.
        var steps = Enumerable.Range(0, 12).Select(_ =>
        {
            float before = boss.transform.position.x;
            Play(1);
            return (before - boss.transform.position.x).ToString("0.0");
        });
        Assert.Equal("0.1 0.1 0.1 0.0 0.0 1.0 1.0 0.0 0.0 0.1 0.1 0.1", string.Join(" ", steps));
    }

    [Fact]
    public void RangedEnemyShootsABulletToTheWallBehindThePlayer()
    {
        var player = Body("Player", 0, 0);
        Body("Wall", 0, -5, 20, 1);
        var bullet = Prefab("EnemyBullet", 0.2f);
        bullet.AddComponent<BulletScript>().bulletMoveSpeed = 20;
        var shooter = Body("RangedEnemy", 0, 5).AddComponent<RangedEnemyScript>();
        shooter.player = player;
        shooter.playerLayer = Everything;
        shooter.wallLayer = 1 << WallLayer;
        shooter.bullet = bullet;
        shooter.shootingCooldownMax = 0.15f;

        // At a 0.15 s cooldown the shot is asserted within two frames; a ray from (0, 5) past the
        // player first meets the wall box's top face at y -4.5.
        Play(2);
        // Prefabs are inactive, so FindObjectOfType finds only the copy the shot made.
        var shot = Object.FindObjectOfType<BulletScript>();
        Assert.Equal((0f, -4.5f), (RangedEnemyScript.bulletTargets.Single().x, RangedEnemyScript.bulletTargets.Single().y));
        Object.Destroy(player);
        // At 20 per second the bullet covers 2 per frame, so five frames span the 9.5 from the
        // shooter's y 5 to -4.5.
        Play(5);
        Assert.True(shot);
        Assert.Equal(-4.5f, shot.transform.position.y);
        Play(1);
        Assert.False(shot);
    }

    [Fact]
    public void EnemyTakesEachHitsDamageOncePerCooldownAndDiesAtZero()
    {
        var enemy = Body("OffensiveEnemy", 0, 0).AddComponent<EnemyDamageScript>();
        enemy.health = 200;
        enemy.damageCooldownMax = 0.15f;
        enemy.weaponScript = new GameObject("Weapon").AddComponent<WeaponScript>();
        enemy.weaponScript.damage = 25;
        // Hit bodies stay in place, so each call adds one more overlapping box; only the new box
        // gets an enter message, as pairs already touching are not sent again.
        float HitBy(string tag, bool trigger = false, int framesAfter = 1)
        {
            Body(tag, 0, 0, 1, 1, trigger);
            Play(framesAfter);
            return enemy.health;
        }

        Play(2);
        Assert.Equal(175, HitBy("PlayerWeapon", true));
        Assert.Equal(175, HitBy("Subjugated"));
        Assert.Equal(115, HitBy("Subjugated", framesAfter: 2));
        Assert.Equal(85, HitBy("SubjugatedTank", framesAfter: 2));
        Assert.Equal(50, HitBy("SubjuBullet", true, 2));
        Assert.True(enemy);
        HitBy("Subjugated");
        Assert.False(enemy);
    }

    [Fact]
    public void RangedFollowerShootsAnEnemyInSight()
    {
        Body("Wall", 10, 0, 1, 20);
        var enemy = Body("OffensiveEnemy", 5, 0).AddComponent<EnemyDamageScript>();
        enemy.health = 100;
        var bullet = Prefab("SubjuBullet", 0.2f);
        bullet.AddComponent<FriendBullet>().bulletMoveSpeed = 10;
        var friend = new GameObject("Ranged follower").AddComponent<FriendRanged>();
        friend.enemyLayer = Everything;
        friend.wallLayer = 1 << WallLayer;
        friend.bullet = bullet;
        friend.shootingCooldownMax = 0.45f;

        Play(5);
        var shot = Object.FindObjectOfType<FriendBullet>();
        Assert.Equal((9.5f, 0f), (FriendRanged.bulletTargets.Single().x, FriendRanged.bulletTargets.Single().y));
        Play(6);
        Assert.Equal(65, enemy.health);
        Assert.False(shot);
    }
}
