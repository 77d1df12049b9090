// Plays the host's part: builds one room in code, as its scene would, and runs its frames.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Layer of the weapon; the enemy's mask ~(1 &lt;&lt; 7) sets every bit but bit 7, so a
    /// Physics2D.Raycast given it passes over the weapon's box.
    /// </summary>
    const int WeaponLayer = 7;

    /// <summary>
    /// Makes a tagged object at (x, y, 0) with a box collider of the given width and height.
    /// </summary>
    static GameObject Body(string name, string tag, float x, float y, float width, float height)
    {
        var body = new GameObject(name) { tag = tag };
        body.transform.position = new Vector3(x, y);
        body.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return body;
    }

    public static void Main()
    {
        Body("Left wall", "Wall", -10, 0, 1, 20);
        Body("Right wall", "Wall", 10, 0, 1, 20);

        var player = Body("Player", "Player", 0, 0, 1, 1);
        var playerController = player.AddComponent<PlayerController>();
        playerController.playerHealthMax = 100;
        playerController.playerHealth = 60;
        var weapon = Body("Weapon", "PlayerWeapon", 1, 0, 1, 1);
        weapon.layer = WeaponLayer;
        // A trigger box, so its overlaps send OnTriggerEnter2D instead of OnCollisionEnter2D.
        weapon.GetComponent<BoxCollider2D>().isTrigger = true;
        weapon.transform.SetParent(player.transform);
        var weaponScript = weapon.AddComponent<WeaponScript>();
        weaponScript.damage = 25;

        var panel = new GameObject("Room clear");
        // While hidden, the panel gets no Start or Update from the engine until something shows
        // it.
        panel.SetActive(false);
        var roomClear = panel.AddComponent<RoomClear>();
        roomClear.roomClear = panel;
        roomClear.typeText = panel.AddComponent<TextMeshProUGUI>();
        roomClear.absorbBtn = new GameObject("Absorb");
        roomClear.subjuBtn = new GameObject("Subjugate");
        roomClear.playerController = playerController;
        roomClear.weaponScript = weaponScript;
        roomClear.Player = player;
        var absorb = roomClear.absorbBtn.AddComponent<Button>();
        absorb.onClick.AddListener(roomClear.absorbBtnOnClick);

        var enemy = Body("Offensive enemy", "OffensiveEnemy", 6, 0, 1, 1);
        var movement = enemy.AddComponent<EnemyMovement>();
        movement.Player = player;
        movement.playerLayer = ~(1 << WeaponLayer);
        movement.moveSpeed = 4;
        var enemyDamage = enemy.AddComponent<EnemyDamageScript>();
        // Health 20 is below the weapon's damage of 25.
        enemyDamage.health = 20;
        enemyDamage.weaponScript = weaponScript;
        var bigEnemy = enemy.AddComponent<BigEnemyScript>();
        bigEnemy.RoomClearScript = roomClear;
        bigEnemy.roomClear = panel;

        // Frames of 0.1 s run until one ends with the panel shown; frame only numbers the printed
        // lines.
        for (int frame = 1; !panel.activeSelf; frame++)
        {
            Engine.Step(0.1f);
            // enemy reads as false once the engine has destroyed it, which picks the second
            // message.
            Console.WriteLine(enemy
                ? $"frame {frame}: enemy at {enemy.transform.position}, health {enemyDamage.health}"
                : $"frame {frame}: the enemy died at health {enemyDamage.health}; room-clear panel open: {panel.activeSelf}");
        }
        // RoomClear's first Start and Update come in this frame, after its panel was shown, so
        // typeText is read only afterwards.
        Engine.Step(0.1f);
        Console.WriteLine($"panel: {roomClear.typeText.text}");
        Console.WriteLine($"weapon damage before absorbing: {weaponScript.damage}");
        // Invoking onClick calls absorbBtnOnClick at once, outside any frame.
        absorb.onClick.Invoke();
        Console.WriteLine($"absorbed: weapon damage {weaponScript.damage}, player health {playerController.playerHealth}, panel open: {panel.activeSelf}");
    }
}
