/*
 * Watches the player's triggers and collisions to drive the level outcome and a stuck-player
 * countdown. Triggers attach the player to moving platforms, fail or complete the level through
 * the GamePlayHandler on uiHandler, and record a checkpoint. Resting almost still against any
 * collider not tagged "Hurdles" starts a 5-second countdown, shown in dangerText, that fails the
 * level when it runs out. Moving again or leaving that collider resets it, and the respawn handler
 * moves the player back to the checkpoint.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerExtraTasks : MonoBehaviour
{
    public GameObject uiHandler;

    private float dangerTimer = 5;
    private bool startDangerTimer;
    public Text dangerText;
    public GameObject respawnButton;
    public GameObject spawnPosition;
    // Start is called before the first frame update
    void Start()
    {
        // Detached at start, so the player only follows a platform while inside that platform's
        // trigger.
        transform.parent = null;
        dangerText.text = string.Empty;
    }

    // Update is called once per frame
    void Update()
    {
        if (startDangerTimer)
        {
            if (dangerTimer > 0)
            {
                dangerTimer -= Time.deltaTime;
                // The "0" format rounds, so 4.6 seconds left shows as "5".
                dangerText.text = dangerTimer.ToString("0");
            }
            else
            {
                startDangerTimer = false;
                // Clearing the flag stops LevelFailed from being called again each frame, and the
                // reset gives the next countdown a full 5 seconds.
                dangerTimer = 5;

                uiHandler.GetComponent<GamePlayHandler>().LevelFailed();
            }
        }
    }

    void LevelCompleted()
    {
        uiHandler.GetComponent<GamePlayHandler>().LevelCompleted();
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "MovingPlatformCollider")
        {
            transform.parent = other.gameObject.transform.parent.transform;
        }

        if(other.tag == "LevelFailedCollider")
        {
            uiHandler.GetComponent<GamePlayHandler>().LevelFailed();
        }

        if(other.tag == "FinishLine")
        {
            // The body freezes after 0.3 seconds, and completion is reported after 2 seconds.
            Invoke("LevelCompleted", 2f);
            Invoke("FreezePosition", 0.3f);
        }

        if(other.tag == "SpawnPoint")
        {
            // The checkpoint is the first child of the trigger's parent, not the trigger itself.
            spawnPosition = other.gameObject.transform.parent.GetChild(0).gameObject;
        }
    }

    void FreezePosition()
    {
        transform.GetComponent<Rigidbody>().isKinematic = true;
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "MovingPlatformCollider")
        {
            transform.parent = other.gameObject.transform.parent.transform;
        }
    }


    private void OnCollisionStay(Collision other)
    {
        if(other.gameObject.tag != "Hurdles")
        {
            // Below 0.5 units per second counts as stuck; faster contact runs the exit reset, so
            // the countdown restarts from 5.
            if(GetComponent<Rigidbody>().velocity.magnitude < 0.5f)
            {
                startDangerTimer = true;
                respawnButton.SetActive(true);
            }
            else
            {
                OnCollisionExit(other);
            }
        } 
    }


    private void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag != "Hurdles")
        {
            startDangerTimer = false;
            dangerTimer = 5;
            dangerText.text = string.Empty;

            respawnButton.SetActive(false);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "MovingPlatformCollider")
        {
            transform.parent = null;
        }
    }

    public void RespawnButtonHandler()
    {
        // Uses spawnPosition from the inspector until a SpawnPoint trigger replaces it.
        transform.position = spawnPosition.transform.position;
        transform.rotation = spawnPosition.transform.rotation;


        startDangerTimer = false;
        dangerText.text = string.Empty;
        dangerTimer = 5;

        respawnButton.SetActive(false);
    }
}
