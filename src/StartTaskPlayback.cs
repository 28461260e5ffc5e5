using UnityEngine;

public class StartTaskPlayback : MonoBehaviour
{
    /// <summary>
    /// OnPress fires on both press and release, and either one loads the playback scene.
    /// </summary>
    void OnPress(bool pressed)
    {
        Application.LoadLevel("TaskPlayback");
    }
}
