/*
 * Tests menus, the door trigger, regeneration, enemy groups, followers and sound in rooms built in
 * code; menu buttons are called directly, and their result is read from the active scene's build
 * index or the quitting event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneTests : Room
{
    [Fact]
    public void MainMenuLoadsGameAndCreditsAndQuits()
    {
        var menu = new GameObject("Main menu").AddComponent<MenuController>();
        bool quit = false;
        Application.quitting += () => quit = true;

        menu.CreditsOnClick();
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        menu.StartButtonOnClick();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        menu.QuitButtonOnClick();
        Assert.True(quit);
    }

    [Fact]
    public void DeathMenuLoadsMainMenuAndRetriesAndQuits()
    {
        var menu = new GameObject("Death menu").AddComponent<DeathMenuManager>();
        bool quit = false;
        Application.quitting += () => quit = true;

        menu.MainMenuBtnOnClick();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        menu.RetryBtnOnClick();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        menu.QuitBtnOnClick();
        Assert.True(quit);
    }

    [Fact]
    public void DoorAppearsWhenThePlayerWalksInAndNotForAnEnemy()
    {
        var door = new GameObject("Door");
        door.SetActive(false);
        // A 2 by 2 trigger box at the origin overlaps both bodies placed at x ±0.5, so each gets
        // an enter message; only the player's shows the door.
        Body("Untagged", 0, 0, 2, 2, true).AddComponent<DoorTrigger>().Door = door;

        Body("OffensiveEnemy", 0.5f, 0);
        Play(1);
        Assert.False(door.activeSelf);
        Body("Player", -0.5f, 0);
        Play(1);
        Assert.True(door.activeSelf);
    }

    [Fact]
    public void PlayerRegeneratesUpToItsMaximum()
    {
        var player = new GameObject("Player").AddComponent<PlayerController>();
        player.playerHealth = 90;
        player.playerHealthMax = 100;
        player.playerHealthRegen = 5;

        // Ten frames of 0.1 s at 5 per second add 5, from 90 to 95; twenty more would reach 105
        // but are capped at 100.
        Play(10);
        Assert.Equal(95, player.playerHealth, 3);
        Play(20);
        Assert.Equal(100, player.playerHealth);
    }

    [Fact]
    public void EnemyGroupGoesWhenOneOfItsEnemiesDies()
    {
        var group = new GameObject("Group");
        group.AddComponent<EnemyParentScript>();
        var dying = new GameObject("Enemy");
        var other = new GameObject("Enemy");
        dying.transform.SetParent(group.transform);
        other.transform.SetParent(group.transform);

        Play(2);
        Assert.True(group);
        // Destroy takes effect after the frame's LateUpdate; the other enemy goes with the group,
        // since destroying an object destroys its children.
        Object.Destroy(dying);
        Play(2);
        Assert.False(group);
        Assert.False(other);
    }

    [Fact]
    public void FollowerKeepsToTheObjectItFollows()
    {
        var leader = new GameObject("Player");
        var follower = new GameObject("Follower").AddComponent<Follower>();
        follower.objToFollow = leader;

        leader.transform.position = new Vector3(3, 4);
        // Asserted after one frame, so the follower matches the leader's new position within that
        // frame.
        Play(1);
        Assert.Equal((3f, 4f), (follower.transform.position.x, follower.transform.position.y));
    }

    [Fact]
    public void WindPlaysAtTheStart()
    {
        var sound = new GameObject("Sound").AddComponent<SoundScripts>();
        sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.wind = new AudioClip();

        // isPlaying turns true only when PlayOneShot gets a non-null clip, so the wind clip must
        // be set before the first frame.
        Play(1);
        Assert.True(sound.audioSource.isPlaying);
    }
}
