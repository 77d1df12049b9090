/*
 * Resets shared state before every test: xUnit makes a new instance per test, and the constructor
 * ends the last scene and empties the scripts' static lists. Body makes a tagged box, on layer 6
 * only when tagged Wall; Prefab makes an inactive trigger box.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its room in code on a fresh scene, as the game's scenes would, and plays frames of 0.1 s.
public abstract class Room
{
    /// <summary>
    /// -1 has every bit set, so as a layer mask it matches any layer.
    /// </summary>
    protected const int Everything = -1;
    protected const int WallLayer = 6;

    protected Room()
    {
        SceneManager.LoadScene(1);
        RangedEnemyScript.bulletTargets.Clear();
        FriendRanged.bulletTargets.Clear();
        HealEnemy.enemyLocations.Clear();
        HealEnemy.healthList.Clear();
        HealEnemy.maxHealthList.Clear();
    }

    protected static GameObject Body(string tag, float x, float y, float width = 1, float height = 1, bool trigger = false)
    {
        var body = new GameObject(tag) { tag = tag, layer = tag == "Wall" ? WallLayer : 0 };
        body.transform.position = new Vector3(x, y);
        var box = body.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return body;
    }

    protected static GameObject Prefab(string tag, float size = 1)
    {
        var prefab = Body(tag, 0, 0, size, size, true);
        prefab.SetActive(false);
        return prefab;
    }

    protected static void Play(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Step(0.1f);
        }
    }
}
