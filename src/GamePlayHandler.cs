/*
 * Shows the failed or completed panel by activating its object, so both fields must be set first.
 */
using UnityEngine;

public class GamePlayHandler : MonoBehaviour
{
    public GameObject levelFailedPanel;
    public GameObject levelCompletedPanel;

    public void LevelFailed()
    {
        levelFailedPanel.SetActive(true);
    }

    public void LevelCompleted()
    {
        levelCompletedPanel.SetActive(true);
    }
}
