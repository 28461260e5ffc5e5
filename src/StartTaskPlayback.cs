using UnityEngine;

public class StartTaskPlayback : MonoBehaviour
{
    public GameState gameState;
    public string levelId;

    /// <summary>
    /// Runs on both press and release, since pressed is not checked.
    /// </summary>
    void OnPress(bool pressed)
    {
        gameState.LoadTaskPlayback(levelId);
    }
}
