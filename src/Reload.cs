/*
 * Loads the scene named LevelSelect, replacing the current scene.
 */
using UnityEngine;

public class Reload : MonoBehaviour {

	public void LoadLevelSelect () {

		Application.LoadLevel ("LevelSelect");
	}

}
