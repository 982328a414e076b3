// Plays the Unity engine's part: builds a level and sends the player's messages.
using UnityEngine;
using UnityEngine.UI;

public static class Level
{
    /// <summary>
    /// Assigns the handler, panels, rigidbody, text and marker objects before sending Start, so
    /// Start sees them set; stub objects begin inactive, so both panels start hidden.
    /// </summary>
    public static PlayerExtraTasks Load()
    {
        var handler = new GameObject().AddComponent<GamePlayHandler>();
        handler.levelFailedPanel = new GameObject();
        handler.levelCompletedPanel = new GameObject();
        var player = new GameObject().AddComponent<PlayerExtraTasks>();
        player.gameObject.AddComponent<Rigidbody>();
        player.uiHandler = handler.gameObject;
        player.dangerText = new GameObject().AddComponent<Text>();
        player.respawnButton = new GameObject();
        player.spawnPosition = new GameObject();
        player.Send("Start");
        return player;
    }

    /// <summary>
    /// GetChild(0) on the holder returns the empty object added first, not the trigger at index 1;
    /// the checkpoint test places the spawn point there.
    /// </summary>
    public static Collider Trigger(string tag)
    {
        var holder = new GameObject().transform;
        new GameObject().transform.parent = holder;
        var trigger = new GameObject { tag = tag }.AddComponent<Collider>();
        trigger.transform.parent = holder;
        return trigger;
    }

    static void Main()
    {
        var player = Load();
        player.Send("OnTriggerEnter", Trigger("FinishLine"));
        // Two seconds lets Update and any call the finish line queued with Invoke run before the
        // panel is read.
        player.Step(2);
        Console.WriteLine("Level completed: " + player.uiHandler.GetComponent<GamePlayHandler>().levelCompletedPanel.activeSelf);
    }
}
