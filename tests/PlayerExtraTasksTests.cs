/*
 * Tests drive the player through Level.Load and the stub's Send and Step, checking how tagged
 * triggers and collisions change its parent, rigidbody, position and the handler's panels. xUnit
 * builds a new class instance for each test, so each test starts with a fresh level.
 */
using UnityEngine;
using Xunit;

public class PlayerExtraTasksTests
{
    PlayerExtraTasks player = Level.Load();
    GamePlayHandler handler => player.uiHandler.GetComponent<GamePlayHandler>();

    [Fact]
    public void MovingPlatformCarriesThePlayer()
    {
        // The player must take the trigger's holder as its parent, so it rides along, and lose it
        // on exit.
        var trigger = Level.Trigger("MovingPlatformCollider");
        player.Send("OnTriggerEnter", trigger);
        Assert.Same(trigger.transform.parent, player.transform.parent);
        player.Send("OnTriggerExit", trigger);
        Assert.Null(player.transform.parent);
    }

    [Fact]
    public void HazardFailsTheLevel()
    {
        player.Send("OnTriggerEnter", Level.Trigger("LevelFailedCollider"));
        Assert.True(handler.levelFailedPanel.activeSelf);
    }

    [Fact]
    public void FinishLineCompletesTheLevel()
    {
        player.Send("OnTriggerEnter", Level.Trigger("FinishLine"));
        // Completion is delayed: at 0.5 s the body is kinematic but the panel hidden, and by 2 s
        // in total it shows.
        player.Step(0.5f);
        Assert.True(player.GetComponent<Rigidbody>().isKinematic);
        Assert.False(handler.levelCompletedPanel.activeSelf);
        player.Step(1.5f);
        Assert.True(handler.levelCompletedPanel.activeSelf);
    }

    [Fact]
    public void StuckPlayerRespawnsAtCheckpointOrFails()
    {
        player.Send("OnCollisionStay", new Collision { gameObject = new GameObject { tag = "Hurdles" } });
        Assert.False(player.respawnButton.activeSelf);
        var ground = new Collision { gameObject = new GameObject() };
        player.Send("OnCollisionStay", ground);
        player.Step(0.6f);
        Assert.Equal("4", player.dangerText.text);
        Assert.True(player.respawnButton.activeSelf);
        var checkpoint = Level.Trigger("SpawnPoint");
        checkpoint.transform.parent.GetChild(0).position = new Vector3 { x = 3 };
        player.Send("OnTriggerEnter", checkpoint);
        player.RespawnButtonHandler();
        Assert.Equal(3, player.transform.position.x);
        player.Send("OnCollisionStay", ground);
        player.Step(5);
        // Step(0) adds no time but runs Update again and any call queued during the previous Step,
        // which that Step had already listed past.
        player.Step(0);
        Assert.True(handler.levelFailedPanel.activeSelf);
        player.GetComponent<Rigidbody>().velocity.x = 1;
        player.Send("OnCollisionStay", ground);
        Assert.False(player.respawnButton.activeSelf);
    }
}
