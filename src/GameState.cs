using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Carries the level and the order of the tile line from the ordering scene to "TaskPlayback".
/// The fields are static so they outlive the level load.
/// </summary>
public class GameState : MonoBehaviour {

	public static string levelId;
	/// <summary>
	/// Task ids in tile order; null stands for an empty tile.
	/// </summary>
	public static string[] orderedTasks;

	public void LoadTaskPlayback(string level){
		levelId = level;
		List<string> tareas = new List<string>();
		GameObject tile;
		for(int index = 0; (tile = GameObject.Find("TaskTile" + index)) != null; index++){
			TaskDragDropItem item = tile.GetComponent<SnapSurface>().TaskItem;
			tareas.Add(item != null ? item.taskId : null);
		}
		orderedTasks = tareas.ToArray();
		Application.LoadLevel("TaskPlayback");
	}
}
