/*
 * Records which TaskDragDropItem is snapped onto this tile, and the returnTarget (set by TileGrid)
 * that an item is reparented to when it leaves.
 */
using UnityEngine;

public class SnapSurface : MonoBehaviour
{
	public Transform returnTarget;
	private TaskDragDropItem taskItem;

	public TaskDragDropItem TaskItem {
		get {
			return this.taskItem;
		}
		set {
			taskItem = value;
		}
	}

	public void ClearTaskItem()
	{
		this.taskItem = null;
	}
}
