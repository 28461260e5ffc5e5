/*
 * Adds one prefab row per ordered task to the grid, starting from the last task. Each row's icon
 * sprite is named by the task id. Each row is raised 10 units more than the one before it, and
 * then the grid repositions.
 */
using UnityEngine;

public class TaskLoader : MonoBehaviour
{

    public UIGrid taskGrid;
    public GameObject prefabTask;

    void Start()
    {
		float ups = 0;
        for(int i = GameState.orderedTasks.Length-1; i >= 0; i--)
        {
            GameObject task = NGUITools.AddChild(taskGrid.gameObject, prefabTask);

			Vector3 newPos = task.transform.position;
			newPos.y += ups;
			task.transform.position = newPos;
			ups += 10;

            task.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = GameState.orderedTasks[i];
        }
        taskGrid.Reposition();
    }
}
